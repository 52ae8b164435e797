/*
 * Nested helper types for the stock adjustment entry form. MyFilterOption configures the Enter-key
 * message filter: it registers the detail grid, excludes three tab pages and decides which detail
 * rows count as deletable. FormEventArgs and its empty subclasses give event handlers the form's
 * DB setting and controls, read through the form, and the document's tables and mode. The copy
 * event arguments carry a source document. BeforePromptSerialNumberEntryEventArgs carries the
 * selected detail row and a Handled flag that a handler can set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.Serialization;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.UDF.UI;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    public partial class FormStockAdjustmentEntry : DevExpress.XtraEditors.XtraForm
    {
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            private CYDETOR.TelroNex.Stock.StockAdjustment.StockAdjustment myDocument;
            /// <summary>
            /// May remain null. CanDelete then skips the View-mode check and judges the row alone.
            /// </summary>
            public CYDETOR.TelroNex.Stock.StockAdjustment.StockAdjustment Document { get { return myDocument; } set { myDocument = value; } }

            public MyFilterOption()
            {
                // Registers the grid by name. The string matches the myGridControl field that
                // FormEventArgs.GridControl returns.
                this.AddGridControl("myGridControl");
                SetNoFilterTabPage("tabPageMoreHeader");
                SetNoFilterTabPage("tabPageExternalLink");
                SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// Returns false whenever the document is in View mode. Otherwise a row qualifies only
            /// when all of these hold: ItemCode is DBNull, Description is empty, and SubTotal is
            /// zero. DBNull.ToString gives an empty string, so a null Description also counts as
            /// empty. Example: ItemCode DBNull, Description "", SubTotal 0 returns true, while the
            /// same row with SubTotal 5 returns false.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                if (myDocument != null && myDocument.Action == StockAdjustmentAction.View)
                    return false;

                return row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0;
            }
        }
        /// <summary>
        /// Unlike the top-level FormEventArgs, it holds the form itself and reads the controls and
        /// DB setting from the form's fields on each access.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockAdjustmentEntry myForm;

            private CYDETOR.TelroNex.Stock.StockAdjustment.StockAdjustment myStockAdjustment;
            public FormEventArgs(FormStockAdjustmentEntry form, StockAdjustment doc) { myForm = form; myStockAdjustment = doc; }
            public FormStockAdjustmentEntry Form { get { return myForm; } }
            /// <summary>
            /// A nested class may read the form's private myDBSetting field directly.
            /// </summary>
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
            public PanelControl HeaderPanel { get { return myForm.panelHeader; } }
            public GridControl GridControl { get { return myForm.myGridControl; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.tabControl1; } }
            public System.Data.DataTable MasterTable { get { return myStockAdjustment.DataTableMaster; } }
            public System.Data.DataTable DetailTable { get { return myStockAdjustment.DataTableDetail; } }
            public CYDETOR.TelroNex.Stock.StockAdjustment.StockAdjustment StockAdjustment { get { return myStockAdjustment; } }
            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
            {
                get
                {
                    // Same mapping as the top-level class: New and Edit map across, and every
                    // other action becomes View.
                    if (myStockAdjustment.Action == StockAdjustmentAction.New)
                        return CYDETOR.TelroNex.Document.EditWindowMode.New;
                    else if (myStockAdjustment.Action == StockAdjustmentAction.Edit)
                        return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                    return CYDETOR.TelroNex.Document.EditWindowMode.View;
                }
            }
        }

        /// <summary>
        /// These subclasses differ only in type and add no members.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs { public FormInitializeEventArgs(FormStockAdjustmentEntry form, StockAdjustment doc) : base(form, doc) { } }
        public class FormDataBindingEventArgs : FormEventArgs { public FormDataBindingEventArgs(FormStockAdjustmentEntry form, StockAdjustment doc) : base(form, doc) { } }
        public class FormShowEventArgs : FormEventArgs { public FormShowEventArgs(FormStockAdjustmentEntry form, StockAdjustment doc) : base(form, doc) { } }
        public class FormClosedEventArgs : FormEventArgs { public FormClosedEventArgs(FormStockAdjustmentEntry form, StockAdjustment doc) : base(form, doc) { } }
        public class FormBeforeSaveEventArgs : FormEventArgs { public FormBeforeSaveEventArgs(FormStockAdjustmentEntry form, StockAdjustment doc) : base(form, doc) { } }

        /// <summary>
        /// Keeps the document that was copied from alongside the new document passed to the base.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : StockAdjustmentEventArgs
        {
            private CYDETOR.TelroNex.Stock.StockAdjustment.StockAdjustment myFromStock;
            internal AfterCopyToNewDocumentEventArgs(StockAdjustment doc, StockAdjustment fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Builds a new StockAdjustmentRecord wrapper on each access, so two reads return two
            /// separate objects over the same source document.
            /// </summary>
            public StockAdjustmentRecord FromMasterRecord { get { return new StockAdjustmentRecord(myFromStock); } }
        }
        /// <summary>
        /// Same shape as AfterCopyToNewDocumentEventArgs, with fromDoc as the other document the
        /// data came from.
        /// </summary>
        public class AfterCopyFromOtherDocumentEventArgs : StockAdjustmentEventArgs
        {
            private CYDETOR.TelroNex.Stock.StockAdjustment.StockAdjustment myFromStock;
            internal AfterCopyFromOtherDocumentEventArgs(StockAdjustment doc, StockAdjustment fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            public StockAdjustmentRecord FromMasterRecord { get { return new StockAdjustmentRecord(myFromStock); } }
        }

        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Starts false. A handler can set it through the Handled property.
            /// </summary>
            private bool myHandled = false;
            private DataRow mySelectedDetailRow;

            /// <summary>
            /// The selected row is fixed at construction and exposed read-only.
            /// </summary>
            public BeforePromptSerialNumberEntryEventArgs(FormStockAdjustmentEntry form, StockAdjustment doc, DataRow selectedDetailRow) :
                base(form, doc) { mySelectedDetailRow = selectedDetailRow; }

            public bool Handled { get { return myHandled; } set { myHandled = value; } }
            public DataRow SelectedDetailRow { get { return mySelectedDetailRow; } }
        }
    }
}
