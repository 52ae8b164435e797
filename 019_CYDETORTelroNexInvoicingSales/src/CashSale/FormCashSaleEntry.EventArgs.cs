/*
 * Declares nested helper types of FormCashSaleEntry. MyFilterOption tells the Enter-key filter
 * which grid to handle and which tab pages to leave alone, and decides when a detail row counts as
 * blank and may be deleted. The FormEventArgs family stores only the form and the CashSale. It
 * reads the header panel, detail grid, tab control and DBSetting from the form's fields each time
 * they are accessed. Derived classes add values for handlers to set (Cancel, Handled,
 * CreditControl) or read (the source document on copy, the detail key for serial number entry).
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GeneralMaint;
using DevExpress.XtraPrinting;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Inquiry;
using DevExpress.XtraPivotGrid;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Document and GridView must be assigned before CanDelete runs: GridView is dereferenced
        /// without a null check, while a null Document only skips the New-action test.
        /// </summary>
        internal class MyFilterOption : EnterKeyMessageFilter.FilterOption {
            CashSale myDocument;
            public CashSale Document {
                get { return myDocument; }
                set { myDocument = value; }
            }
            GridView myGridView;
            public GridView GridView {
                get { return myGridView; }
                set { myGridView = value; }
            }

            /// <summary>
            /// Controls are registered by name, so these strings must match the form's control
            /// names for the grid and the two excluded tab pages.
            /// </summary>
            public MyFilterOption() {
                AddGridControl("gridControlDetail");
                SetNoFilterTabPage("tabPageExtLink");
                SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// While the document's Action is New, no row is deletable. Otherwise a row is
            /// deletable only if every check shows it blank. For example, a row with no ItemCode,
            /// an empty Description, SubTotal 0 and an empty first visible column returns true. The
            /// same row with text in the first visible column returns false.
            /// </summary>
            protected override bool CanDelete(DataRow row) {
                if (myDocument != null && myDocument.Action == TelroNex.Invoicing.Action.New)
                    return false;

                bool firstVisibleColumnHasValue = false;
                // The first visible column is tested only when its FieldName exists in the row's
                // table, so an unbound column is skipped. DBNull.ToString() gives an empty string,
                // so a null cell counts as having no value.
                if (myGridView.VisibleColumns.Count > 0 && row.Table.Columns.Contains(myGridView.VisibleColumns[0].FieldName) && row[myGridView.VisibleColumns[0].FieldName].ToString().Length > 0)
                    firstVisibleColumnHasValue = true;
                return row["ItemCode"] == DBNull.Value
                    && row["Description"].ToString().Length == 0
                    && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == decimal.Zero
                    && !firstVisibleColumnHasValue;
            }
        }

        #region Form Event Args

        // START BUILT-IN EVENT ARGS SPECIFICATION

        public class FormEventArgs {
            /// <summary>
            /// Protected so derived classes can reach the document and form, as
            /// BeforePromptSerialNumberEntryEventArgs does through myCashSale.
            /// </summary>
            protected FormCashSaleEntry myForm;
            protected CashSale myCashSale;

            public FormEventArgs(FormCashSaleEntry form, CashSale doc) {
                myForm = form;
                myCashSale = doc;
            }
            
            public FormCashSaleEntry Form {
                get { return myForm; }
            }
            
            /// <summary>
            /// Read from the form at each access, not captured at construction, so handlers see the
            /// form's current control instances.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl HeaderPanel {
                get { return myForm.panelHeader; }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myForm.gridControlDetail; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl {
                get { return myForm.tabControl1; }
            }

            public CashSale CashSale {
                get { return myCashSale; }
            }

            public DataTable MasterTable {
                get { return myCashSale.DataTableMaster; }
            }

            public DataTable DetailTable {
                get { return myCashSale.DataTableDetail; }
            }

            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode {
                get {
                    if (myCashSale.Action == Invoicing.Action.View)
                        return CYDETOR.TelroNex.Document.EditWindowMode.View;
                    else if (myCashSale.Action == Invoicing.Action.Update)
                        return CYDETOR.TelroNex.Document.EditWindowMode.Update;
                    else
                        return CYDETOR.TelroNex.Document.EditWindowMode.Add;
                }
            }

            /// <summary>
            /// Comes from the form's myDBSetting field, not from the document's command.
            /// </summary>
            public DBSetting DBSetting {
                get { return myForm.myDBSetting; }
            }
        }
        
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }

        public class FormDataBindingEventArgs : FormEventArgs {
            public FormDataBindingEventArgs(FormCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }

        public class FormShowEventArgs : FormEventArgs {
            public FormShowEventArgs(FormCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }
        
        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(FormCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs {
            public FormBeforeSaveEventArgs(FormCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }

        public class FormBeforeAddDetailEventArgs : FormEventArgs {
            /// <summary>
            /// Starts false, and a handler sets it true; the caller has to read Cancel after
            /// raising the event for it to take effect.
            /// </summary>
            bool myCancel = false;
            public FormBeforeAddDetailEventArgs(FormCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
            
            public bool Cancel {
                get { return myCancel; }
                set { myCancel = value; }
            }
        }

        /// <summary>
        /// The target document goes to the base CashSaleEventArgs, and the source document is kept
        /// separately for FromMasterRecord.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : CashSaleEventArgs {
            CashSale myFromStock;

            internal AfterCopyToNewDocumentEventArgs(CashSale doc, CashSale fromDoc)
                : base(doc) {
                    myFromStock = fromDoc;
            }
                
            /// <summary>
            /// Each read builds a new CashSaleRecord around the source document, so two reads
            /// return distinct wrapper objects.
            /// </summary>
            public CashSaleRecord FromMasterRecord {
                get { return new CashSaleRecord(myFromStock); }
            }
        }

        public class AfterCopyFromOtherDocumentEventArgs : CashSaleEventArgs {
            CashSale myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(CashSale doc, CashSale fromDoc)
                : base(doc) {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// As in AfterCopyToNewDocumentEventArgs, a new CashSaleRecord wraps the source
            /// document on every access.
            /// </summary>
            public CashSaleRecord FromMasterRecord {
                get { return new CashSaleRecord(myFromStock); }
            }
        }

        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs {
            bool myHandled;

            public BeforePromptSerialNumberEntryEventArgs(FormCashSaleEntry form, CashSale doc,
                                                          long dtlKey)
                : base(form, doc) {
                myDtlkey = dtlKey;
            }

            /// <summary>
            /// Starts false; a handler sets it true for the caller to read after the event.
            /// </summary>
            public bool Handled {
                get { return myHandled; }
                set { myHandled = value; }
            }

            /// <summary>
            /// The -1 initializer runs before the constructor body, which always replaces it with
            /// the dtlKey argument.
            /// </summary>
            long myDtlkey = -1;
            public long SelectedDetailRowDtlKey {
                get { return myDtlkey; }
            }

            /// <summary>
            /// DataRowCollection.Find looks the key up in the detail table's primary key: it
            /// returns null when no row has that key and throws MissingPrimaryKeyException if the
            /// table has no primary key.
            /// </summary>
            public DataRow SelectedDetailRow {
                get { return myCashSale.DataTableDetail.Rows.Find(myDtlkey); }
            }
        }

        public class SetCreditControlEventArgs: FormEventArgs {
            CreditControl myCreditControl;

            public SetCreditControlEventArgs(FormCashSaleEntry form, CashSale doc, CreditControl creditControl)
                : base(form, doc) {
                    myCreditControl = creditControl;
            }

            /// <summary>
            /// Has a setter so a handler can supply a different CreditControl for the caller to use
            /// after the event.
            /// </summary>
            public CreditControl CreditControl {
                get { return myCreditControl; }
                set { myCreditControl = value; }
            }
        }
        #endregion

    }
}
