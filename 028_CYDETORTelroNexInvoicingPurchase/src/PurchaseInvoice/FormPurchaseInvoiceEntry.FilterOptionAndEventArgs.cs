/*
 * A key-filter option nested in the purchase invoice entry form decides when an empty detail row
 * may be removed, and event-argument classes are what the form passes to its handlers. The filter
 * option needs Document and GridView assigned before CanDelete runs, since it reads the invoice's
 * Action and the grid's visible columns. FormEventArgs keeps only the form and the invoice, and
 * reads panelHeader, gridControlDetail, tabControl1 and the form's DBSetting on each access. Most
 * subclasses add nothing but a distinct type. The before-add-detail and serial-number variants add
 * a flag for the handler to set, and the two copy variants derive from PurchaseInvoiceEventArgs
 * instead and carry the source invoice.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice {
    public partial class FormPurchaseInvoiceEntry : DevExpress.XtraEditors.XtraForm {

        #region Event
        private class MyFilterOption : EnterKeyMessageFilter.FilterOption {
            private PurchaseInvoice myDocument;
            private GridView myGridView;

            public PurchaseInvoice Document {
                get { return myDocument; }
                set { myDocument = value; }
            }
            public GridView GridView {
                get { return myGridView; }
                set { myGridView = value; }
            }

            /// <summary>
            /// Registers the detail grid by control name and marks the pages named tabPageExtLink
            /// and tabPageNote as no-filter tab pages.
            /// </summary>
            public MyFilterOption()
                : base() {
                this.AddGridControl("gridControlDetail");
                this.SetNoFilterTabPage("tabPageExtLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// Returns true only for a row that holds nothing. It is always false in View mode, and
            /// otherwise needs a null ItemCode, an empty Description, a SubTotal of zero and an
            /// empty first visible grid column. The row must have the ItemCode, Description and
            /// SubTotal columns.
            /// </summary>
            protected override bool CanDelete(DataRow row) {
                if (myDocument != null && myDocument.Action == Action.View) {
                    return false;
                }
                // Despite its name, canDelete becomes true when the first visible column is bound
                // to a field of the row and that field has text, and a true value blocks deletion
                // below. No visible columns, or a column not in the table, leaves it false.
                bool canDelete = false;
                if (myGridView.VisibleColumns.Count > 0) {
                    if (row.Table.Columns.Contains(myGridView.VisibleColumns[0].FieldName)) {
                        if (row[myGridView.VisibleColumns[0].FieldName].ToString().Length > 0) {
                            canDelete = true;
                        }
                    }
                }

                // Example: a freshly added row with no item, no description and SubTotal 0 returns
                // true. The same row with text typed in the first visible column returns false, as
                // does a row with SubTotal 5.
                return row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0
                    && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0 && canDelete == false;

            }
        }

        #region ------- Form Event Classes ------
        public class FormEventArgs {
            private FormPurchaseInvoiceEntry myForm;
            protected PurchaseInvoice myPurchaseInvoice;

            public FormEventArgs(FormPurchaseInvoiceEntry form, PurchaseInvoice doc) {
                myForm = form;
                myPurchaseInvoice = doc;
            }

            public FormPurchaseInvoiceEntry Form {
                get { return myForm; }
            }
            public DevExpress.XtraEditors.PanelControl HeaderPanel {
                get { return myForm.panelHeader; }
            }
            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myForm.gridControlDetail; }
            }
            public DevExpress.XtraTab.XtraTabControl TabControl {
                get { return myForm.tabControl1; }
            }
            public PurchaseInvoice PurchaseInvoice {
                get { return myPurchaseInvoice; }
            }
            public DataTable MasterTable {
                get { return myPurchaseInvoice.DataTableMaster; }
            }
            public DataTable DetailTable {
                get { return myPurchaseInvoice.DataTableDetail; }
            }
            /// <summary>
            /// Create and Edit map directly; View and any other Action value give View.
            /// </summary>
            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode {
                get {
                    if (myPurchaseInvoice.Action == Action.Create) {
                        return CYDETOR.TelroNex.Document.EditWindowMode.Create;
                    } else if (myPurchaseInvoice.Action == Action.Edit) {
                        return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                    } else {//view
                        return CYDETOR.TelroNex.Document.EditWindowMode.View;
                    }
                }
            }
            /// <summary>
            /// Taken from the form's own field, not from the invoice's command.
            /// </summary>
            public DBSetting DBSetting {
                get { return myForm.myDBSetting; }
            }
        }
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormPurchaseInvoiceEntry form, PurchaseInvoice doc)
                : base(form, doc) {
            }
        }
        public class FormDataBindingEventArgs : FormEventArgs {
            public FormDataBindingEventArgs(FormPurchaseInvoiceEntry form, PurchaseInvoice doc)
                : base(form, doc) {
            }
        }
        public class FormShowEventArgs : FormEventArgs {
            public FormShowEventArgs(FormPurchaseInvoiceEntry form, PurchaseInvoice doc)
                : base(form, doc) {
            }
        }
        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(FormPurchaseInvoiceEntry form, PurchaseInvoice doc)
                : base(form, doc) {
            }
        }
        public class FormBeforeSaveEventArgs : FormEventArgs {
            public FormBeforeSaveEventArgs(FormPurchaseInvoiceEntry form, PurchaseInvoice doc)
                : base(form, doc) {
            }
        }
        public class FormBeforeAddDetailEventArgs : FormEventArgs {
            private bool myCancel = false;

            public FormBeforeAddDetailEventArgs(FormPurchaseInvoiceEntry form, PurchaseInvoice doc)
                : base(form, doc) {
            }

            /// <summary>
            /// Starts false and changes only when a handler sets it.
            /// </summary>
            public bool Cancel {
                get { return myCancel; }
                set { myCancel = value; }
            }
        }
        public class AfterCopyToNewDocumentEventArgs : PurchaseInvoiceEventArgs {
            private PurchaseInvoice myFromStock = null;

            internal AfterCopyToNewDocumentEventArgs(PurchaseInvoice doc, PurchaseInvoice fromDoc)
                : base(doc) {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Builds a new PurchaseInvoiceRecord around the source invoice on every read, so two
            /// reads give two distinct wrapper objects.
            /// </summary>
            public PurchaseInvoiceRecord FromMasterRecord {
                get { return new PurchaseInvoiceRecord(myFromStock); }
            }
        }
        public class AfterCopyFromOtherDocumentEventArgs : PurchaseInvoiceEventArgs {
            private PurchaseInvoice myFromStock = null;

            internal AfterCopyFromOtherDocumentEventArgs(PurchaseInvoice doc, PurchaseInvoice fromDoc)
                : base(doc) {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// As in the copy-to-new variant, each read wraps the source invoice in a new record
            /// object.
            /// </summary>
            public PurchaseInvoiceRecord FromMasterRecord {
                get { return new PurchaseInvoiceRecord(myFromStock); }
            }
        }

        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs {
            private bool myHandled = false;
            /// <summary>
            /// Starts at -1, but the only constructor replaces it with the caller's detail key.
            /// </summary>
            private long myDtlkey = -1;

            public BeforePromptSerialNumberEntryEventArgs(FormPurchaseInvoiceEntry form, PurchaseInvoice doc, long dtlKey)
                : base(form, doc) {
                this.myDtlkey = dtlKey;
            }
            /// <summary>
            /// Starts false and changes only when a handler sets it.
            /// </summary>
            public bool Handled {
                get { return myHandled; }
                set { myHandled = value; }
            }
            public long SelectedDetailRowDtlKey {
                get { return myDtlkey; }
            }
            public DataRow SelectedDetailRow {
                // DataRowCollection.Find needs a primary key on the detail table and returns null
                // when no row has this key.
                get { return myPurchaseInvoice.DataTableDetail.Rows.Find(myDtlkey); }
            }
        }
        #endregion ------- Form Event Classes ------
        #endregion Event
    }
}
