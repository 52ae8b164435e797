/*
 * Defines the nested helper types of the AP payment edit form. These are an Enter-key filter
 * option for its grids, event argument classes and a typed wrapper over knock-off rows.
 * FormEventArgs and its two subclasses pass the payment entity, the header panel, both grids, the
 * tab control and the form action to handlers; the subclass type tells which event fired. The
 * discount and column-changed argument classes add one knock-off DataRow to the APPaymentEventArgs
 * base. Handlers reach that row through APPaymentKnockOffRecord, whose setters write straight into
 * the shared row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DataConvert = CYDETOR.Data.Convert;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.PlugIn;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using ICSharpCode.SharpZipLib.Zip;

namespace CYDETOR.TelroNex.ARAP.APPayment {
	public partial class FormAPPaymentEdit : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Configures the base Enter-key filter for this form: it registers the grid named
        /// gridControl1 and excludes the external-link and note tab pages.
        /// </summary>
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption {
            public MyFilterOption() : base() {
                this.AddGridControl("gridControl1");
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }
            /// <summary>
            /// A row may be deleted only while the view shows at least two rows and its
            /// PaymentMethod is empty. A sole remaining row is never deletable, and neither is a
            /// row whose method is filled in. DefaultView.Count counts rows passing the view's
            /// filter, not every row in the table.
            /// </summary>
            protected override bool CanDelete(DataRow row) {
                return (row.Table.DefaultView.Count > 1) && (row["PaymentMethod"].ToString().Length == 0);
            }
        }
        /// <summary>
        /// Holds references, not copies, so handlers that change the grids, panel or tables change
        /// the live form.
        /// </summary>
        public class FormEventArgs {
            #region Private Members
            private APPaymentEntity myPayment;
            private DevExpress.XtraEditors.PanelControl myHeaderPanel;
            private DevExpress.XtraGrid.GridControl myGridControlPayment;
            private DevExpress.XtraGrid.GridControl myGridControlKnockOff;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private APPaymentFormAction myAction;
            #endregion

            #region Constructor
            public FormEventArgs(APPaymentEntity doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.GridControl gridControlKnockOff, DevExpress.XtraTab.XtraTabControl tabControl, APPaymentFormAction action) {
                myPayment = doc;
                myHeaderPanel = headerPanel;
                myGridControlPayment = gridControl;
                myGridControlKnockOff = gridControlKnockOff;
                myTabControl = tabControl;
                myAction = action;
            }
            #endregion

            #region Public Properties
            public DevExpress.XtraEditors.PanelControl HeaderPanel {
                get { return myHeaderPanel; }
            }

            public DevExpress.XtraGrid.GridControl GridControlPayment {
                get { return myGridControlPayment; }
            }

            public DevExpress.XtraGrid.GridControl GridControlKnockOff {
                get { return myGridControlKnockOff; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl {
                get { return myTabControl; }
            }

            /// <summary>
            /// Read through the entity on each access, so it returns whatever table the entity
            /// holds at that moment.
            /// </summary>
            public DataTable MasterTable {
                get { return myPayment.APPaymentTable; }
            }

            public DataTable DetailTable {
                get { return myPayment.APPaymentDTLTable; }
            }

            public EditWindowMode EditWindowMode {
                get {
                    // Any action other than New or Edit, including values added later, is
                    // reported as View.
                    if (myAction == APPaymentFormAction.New) {
                        return EditWindowMode.New;
                    } else if (myAction == APPaymentFormAction.Edit) {
                        return EditWindowMode.Edit;
                    } else {
                        return EditWindowMode.View;
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Adds no members; only the type differs from FormClosedEventArgs.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            #region Constructor
            public FormInitializeEventArgs(APPaymentEntity doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.GridControl gridControlKnockOff, DevExpress.XtraTab.XtraTabControl tabControl, APPaymentFormAction action) : base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action) {
            }
            #endregion
        }
        /// <summary>
        /// Adds no members; only the type differs from FormInitializeEventArgs.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs {
            #region Constructor
            public FormClosedEventArgs(APPaymentEntity doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.GridControl gridControlKnockOff, DevExpress.XtraTab.XtraTabControl tabControl, APPaymentFormAction action) : base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action) {
            }
            #endregion
        }
        /// <summary>
        /// Carries the knock-off row that a discount event concerns, alongside the payment and
        /// DBSetting kept by the base.
        /// </summary>
        public class APPaymentWithDiscountEventArgs : APPaymentEventArgs {
            private DataRow myKnockOffRow;

            #region Constructor
            internal APPaymentWithDiscountEventArgs(APPaymentEntity payment, DataRow knockOffRow, DBSetting setting) : base(payment, setting) {
                myKnockOffRow = knockOffRow;
            }
            #endregion

            #region Public Properties
            /// <summary>
            /// A new wrapper is built on each get, but every wrapper points at the same DataRow, so
            /// values set through one are seen by all.
            /// </summary>
            public APPaymentKnockOffRecord CurrentKnockOffRecord {
                get { return new APPaymentKnockOffRecord(myKnockOffRow); }
            }
            #endregion
        }
        /// <summary>
        /// Gives typed access to one knock-off row's columns through myRow, which is inherited from
        /// BaseRecord. Getters convert the raw cell with DataConvert, and the four setters write
        /// values back unchanged.
        /// </summary>
        public class APPaymentKnockOffRecord : BaseRecord {
            internal APPaymentKnockOffRecord(DataRow row) : base(row) { }

            #region Public Properties
            /// <summary>
            /// The Select cell is parsed as text by TextToBoolean instead of being cast, so it
            /// works whatever the cell's stored form is.
            /// </summary>
            public bool Selected {
                get { return DataConvert.TextToBoolean(myRow["Select"]); }
            }

            public string KnockOffDocType {
                get { return myRow["Type"].ToString(); }
            }

            public long KnockOffDocKey {
                get { return DataConvert.ToInt64(myRow["DocKey"]); }
            }
            public DateTime KnockOffDocDate {
                get { return DataConvert.ToDateTime(myRow["DocDate"]); }
            }
            public string KnockOffDocNo {
                get { return myRow["DocNo"].ToString(); }
            }
            public decimal OriginalAmount {
                get { return DataConvert.ToDecimal(myRow["OrgAmt"]); }
            }
            public decimal OutstandingAmount {
                get { return DataConvert.ToDecimal(myRow["Outstanding"]); }
            }
            public DateTime KnockOffDueDate {
                get { return DataConvert.ToDateTime(myRow["DueDate"]); }
            }
            /// <summary>
            /// This setter and the three below it assign directly to the DataRow without range
            /// checks, which raises the DataTable's column change events for that column.
            /// </summary>
            public decimal DiscountPercent {
                get { return DataConvert.ToDecimal(myRow["DiscountPercent"]); }
                set { myRow["DiscountPercent"] = value; }
            }
            public decimal PaidAmount {
                get { return DataConvert.ToDecimal(myRow["PaidAmt"]); }
                set { myRow["PaidAmt"] = value; }
            }
            public bool WithDiscount {
                get { return DataConvert.TextToBoolean(myRow["WithDiscount"]); }
                set { myRow["WithDiscount"] = value; }
            }
            public decimal DiscountAmount {
                get { return DataConvert.ToDecimal(myRow["DiscountAmt"]); }
                set { myRow["DiscountAmt"] = value; }
            }
            #endregion
        }
        /// <summary>
        /// Pairs the name of the changed knock-off column with its row, so a handler can branch on
        /// which field the user edited.
        /// </summary>
        public class APPaymentKnockOffColumnChangedEventArgs : APPaymentEventArgs {
            private string myColumnName;
            private DataRow myKnockOffRow;

            #region Constructor
            internal APPaymentKnockOffColumnChangedEventArgs(string columnName, APPaymentEntity payment, DataRow knockOffRow, DBSetting setting): base(payment, setting) {
                myColumnName = columnName;
                myKnockOffRow = knockOffRow;
            }
            #endregion

            #region Public Properties
            public string ChangedColumnName {
                get { return myColumnName; }
            }

            /// <summary>
            /// As with the discount args, each get wraps the same row in a fresh record.
            /// </summary>
            public APPaymentKnockOffRecord CurrentKnockOffRecord {
                get { return new APPaymentKnockOffRecord(myKnockOffRow); }
            }
            #endregion
        }
    }
}
