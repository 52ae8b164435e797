/*
 * Defines the argument types that carry the stock transfer entry form and its document, plus a
 * filter option for EnterKeyMessageFilter. FormEventArgs stores only the form and the document,
 * and reads controls, tables and the database setting from them on every access, so callers always
 * see the live objects. The Initialize, DataBinding, Show, Closed, BeforeSave and serial-number
 * types build on it. The two copy argument types derive from StockTransferEventArgs instead and
 * hold the source document. MyFilterOption decides, row by row, whether a grid row may be deleted,
 * and it refuses every row in view mode once a document is set on it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    public partial class FormStockTransferEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Registers the grid by its control name and names three tab pages with
        /// SetNoFilterTabPage.
        /// </summary>
        private class MyFilterOption : EnterKeyMessageFilter.FilterOption
        {
            private StockTransfer myDocument = null;
            /// <summary>
            /// Must be set for CanDelete to block deletion in view mode; while it stays null, only
            /// the row-content test applies.
            /// </summary>
            public StockTransfer Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }

            public MyFilterOption()
            {
                AddGridControl("myGridControl");
                SetNoFilterTabPage("tabPageMoreHeader");
                SetNoFilterTabPage("tabPageExternalLink");
                SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A row may be deleted only when it is blank: ItemCode is DBNull, Description converts
            /// to an empty string (a DBNull description also gives an empty string), and SubTotal
            /// converts to zero. For example, a row with no item, no description and SubTotal 0
            /// returns true, while the same row with SubTotal 5 returns false.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                if (myDocument != null && myDocument.Action == StockTransferAction.View)
                    return false;
                return row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 &&
                    CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0;
            }
        }

        #region FormEventArgs

        /// <summary>
        /// Keeps references only. Form, HeaderPanel, GridControl, TabControl and DBSetting are read
        /// from the form on each access, and MasterTable, DetailTable and EditWindowMode
        /// dereference the document, so those three need a document that is not null.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockTransferEntry myForm;
            private StockTransfer myStockTransfer = null;

            public FormEventArgs(FormStockTransferEntry form, StockTransfer doc)
            {
                myForm = form;
                myStockTransfer = doc;
            }

            public FormStockTransferEntry Form
            {
                get { return myForm; }
            }

            public PanelControl HeaderPanel
            {
                get { return myForm.panelHeader; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.myGridControl; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public StockTransfer StockTransfer
            {
                get { return myStockTransfer; }
            }

            public DataTable MasterTable
            {
                get { return myStockTransfer.DataTableMaster; }
            }

            public DataTable DetailTable
            {
                get { return myStockTransfer.DataTableDetail; }
            }

            /// <summary>
            /// Maps the document's action to a window mode: New and Edit map directly, and every
            /// other action, View included, gives View.
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get
                {
                    switch (myStockTransfer.Action)
                    {
                        case StockTransferAction.New:
                            return EditWindowMode.New;
                        case StockTransferAction.Edit:
                            return EditWindowMode.Edit;
                        default:
                            return EditWindowMode.View;
                    }
                }
            }

            /// <summary>
            /// Taken from the form's own DBSetting field, not from the document's Command as the
            /// top-level obsolete FormEventArgs does.
            /// </summary>
            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        #endregion

        #region FormInitializeEventArgs

        /// <summary>
        /// Adds nothing to FormEventArgs; it only gives this form stage its own argument type, as
        /// do the DataBinding, Show, Closed and BeforeSave types below.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockTransferEntry form, StockTransfer doc)
                : base(form, doc)
            {
            }
        }

        #endregion

        #region FormDataBindingEventArgs

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormStockTransferEntry form, StockTransfer doc)
                : base(form, doc)
            {
            }
        }

        #endregion

        #region FormShowEventArgs

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormStockTransferEntry form, StockTransfer doc)
                : base(form, doc)
            {
            }
        }

        #endregion

        #region FormClosedEventArgs

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockTransferEntry form, StockTransfer doc)
                : base(form, doc)
            {
            }
        }

        #endregion

        #region FormBeforeSaveEventArgs

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormStockTransferEntry form, StockTransfer doc)
                : base(form, doc)
            {
            }
        }

        #endregion

        #region CopyFromAndToEventArgs

        /// <summary>
        /// Derives from StockTransferEventArgs, not FormEventArgs, so it carries no form; it holds
        /// the source document alongside the new one.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : StockTransferEventArgs
        {
            private StockTransfer myFromStock;

            internal AfterCopyToNewDocumentEventArgs(StockTransfer doc, StockTransfer fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Builds a new StockTransferRecord over the source document on each read, so two reads
            /// return two distinct wrapper objects.
            /// </summary>
            public StockTransferRecord FromMasterRecord
            {
                get { return new StockTransferRecord(myFromStock); }
            }
        }

        public class AfterCopyFromOtherDocumentEventArgs : StockTransferEventArgs
        {
            private StockTransfer myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(StockTransfer doc, StockTransfer fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Like the copy-to case, each read wraps the source document in a fresh
            /// StockTransferRecord.
            /// </summary>
            public StockTransferRecord FromMasterRecord
            {
                get { return new StockTransferRecord(myFromStock); }
            }
        }

        #endregion

        #region BeforePromptSerialNumberEntryEventArgs
        /// <summary>
        /// Lets a handler take over serial number entry for one detail row by setting Handled to
        /// true; Handled starts as false.
        /// </summary>
        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            private bool myHandled = false;
            /// <summary>
            /// -1 is only the field initializer; the constructor always overwrites it with the
            /// given detail key.
            /// </summary>
            private long myDtlkey = -1;
            /// <summary>
            /// Fixed value; no constructor or setter changes it.
            /// </summary>
            private string myDocType = "ST";

            public BeforePromptSerialNumberEntryEventArgs(FormStockTransferEntry form, StockTransfer doc, long dtlKey)
                : base(form, doc)
            {
                myDtlkey = dtlKey;
            }

            public bool Handled
            {
                get { return myHandled; }
                set { myHandled = value; }
            }

            public long SelectedDetailRowDtlKey { get { return myDtlkey; } }

            public string DocType { get { return myDocType; } }
        }
        #endregion
    }
}
