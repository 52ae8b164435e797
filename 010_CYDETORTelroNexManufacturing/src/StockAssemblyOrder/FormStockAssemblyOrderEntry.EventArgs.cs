/*
 * Nested helper types for the stock assembly order entry form and two small settings classes. A
 * filter option for the detail grid decides which rows may be deleted. A family of event-argument
 * classes gives handlers the form, its order document and its header panel, tree list and tab
 * control. Each argument reads these from the form or document when a property is accessed, so
 * handlers always see the current objects. Two copy-related argument classes also carry the source
 * document of a copy. Beside them sit an edit option whose one flag defaults on, and a
 * serializable holder for window settings kept after saving.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using static CYDETOR.Application.EnterKeyMessageFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public partial class FormStockAssemblyOrderEntry : XtraForm
    {
        #region MyFilterOption
        /// <summary>
        /// Filter option for the detail grid. The constructor registers the grid by name and
        /// excludes the external-link and note tab pages from filtering.
        /// </summary>
        private class MyFilterOption : FilterOption
        {
            private TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder myDocument;

            public TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }

            public MyFilterOption()
            {
                AddGridControl("myGridControl");
                SetNoFilterTabPage("tabPageExternalLink");
                SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// Deletion rule. When the document is in View mode, no row can be deleted. Otherwise
            /// only blank rows qualify: no item code, an empty description and a zero subtotal. For
            /// example, ItemCode DBNull, Description "" and SubTotal 0 gives true, while the same
            /// row with SubTotal 5 gives false. A DBNull description becomes "" through ToString,
            /// so it counts as empty. If Document was never set, the View check is skipped and only
            /// the blank-row test applies.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                if (myDocument != null && myDocument.Action == TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrderAction.View)
                {
                    return false;
                }
                else
                {
                    return (row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0
                        && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0M);
                }
            }
        }
        #endregion

        #region FormEventArgs
        /// <summary>
        /// Event argument that keeps references to the form and its order document. The control
        /// properties reach into the form's private fields, which a nested class can read. They
        /// return the form's live controls, so handlers can change the form's layout directly.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockAssemblyOrderEntry myForm;
            private TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder myStockAssemblyOrder;

            public FormEventArgs(FormStockAssemblyOrderEntry form, TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder doc)
            {
                myForm = form;
                myStockAssemblyOrder = doc;
            }

            public TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder StockAssemblyOrder
            {
                get { return this.myStockAssemblyOrder; }
            }

            public FormStockAssemblyOrderEntry Form
            {
                get { return myForm; }
            }

            public PanelControl HeaderPanel
            {
                get { return myForm.panelHeader; }
            }

            public TreeList TreeList
            {
                get { return myForm.treeListDetail; }
            }

            public XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public DataTable MasterTable
            {
                get { return myStockAssemblyOrder.DataTableMaster; }
            }

            public DataTable DetailTable
            {
                get { return myStockAssemblyOrder.DataTableDetail; }
            }

            /// <summary>
            /// Maps the document action to a window mode. New maps to New and Edit maps to Edit.
            /// Every other action, including View, falls through to View.
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get
                {
                    if (myStockAssemblyOrder.Action == TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrderAction.New)
                        return EditWindowMode.New;
                    else if (myStockAssemblyOrder.Action == TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrderAction.Edit)
                        return EditWindowMode.Edit;
                    else
                        return EditWindowMode.View;
                }
            }

            /// <summary>
            /// Taken from the form's own setting field, not from the document.
            /// </summary>
            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }
        #endregion

        #region FormInitializeEventArgs
        /// <summary>
        /// This class and the following Show, DataBinding, Closed and BeforeSave arguments add no
        /// members. Each differs from FormEventArgs only by its type.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockAssemblyOrderEntry form, TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder doc)
                : base(form, doc)
            {
            }
        }
        #endregion

        #region FormDataBindingEventArgs
        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormStockAssemblyOrderEntry form, TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder doc)
                : base(form, doc)
            {
            }
        }
        #endregion

        #region FormShowEventArgs
        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormStockAssemblyOrderEntry form, TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder doc)
                : base(form, doc)
            {
            }
        }
        #endregion

        #region FormClosedEventArgs
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockAssemblyOrderEntry form, TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder doc)
                : base(form, doc)
            {
            }
        }
        #endregion

        #region FormBeforeSaveEventArgs
        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormStockAssemblyOrderEntry form, TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder doc)
                : base(form, doc)
            {
            }
        }
        #endregion


        #region AfterCopyToNewDocumentEventArgs
        /// <summary>
        /// Argument raised after a copy into a new document. The base class receives the new
        /// document, and the source document is kept here.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : StockAssemblyOrderEventArgs
        {
            TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder myFromStock;

            /// <summary>
            /// The internal constructor means only code in this assembly can create this argument.
            /// </summary>
            internal AfterCopyToNewDocumentEventArgs(TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder doc, TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Each read wraps the source document in a fresh StockAssemblyOrderRecord, so repeated
            /// reads return different wrapper instances.
            /// </summary>
            public StockAssemblyOrderRecord FromMasterRecord
            {
                get { return new StockAssemblyOrderRecord(myFromStock); }
            }
        }
        #endregion

        #region AfterCopyFromOtherDocumentEventArgs
        /// <summary>
        /// Same shape as the copy-to-new argument, but for content copied into the current document
        /// from another one. The base class holds the target document and this class holds the
        /// source.
        /// </summary>
        public class AfterCopyFromOtherDocumentEventArgs : StockAssemblyOrderEventArgs
        {
            TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder doc, TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            public StockAssemblyOrderRecord FromMasterRecord
            {
                get { return new StockAssemblyOrderRecord(myFromStock); }
            }
        }
        #endregion
    }

    /// <summary>
    /// Edit options for the form. ShowProceedNewStockAssemblyOrder is set to true by the
    /// constructor, so it stays on unless a caller turns it off.
    /// </summary>
    public class FormStockAssemblyOrderEditOption
    {
        public bool ShowProceedNewStockAssemblyOrder { get; set; }

        public FormStockAssemblyOrderEditOption()
        {
            ShowProceedNewStockAssemblyOrder = true;
        }
    }

    /// <summary>
    /// Serializable holder for settings kept after saving. Unset fields keep their defaults: both
    /// flags false and InstantInfoHeight 0.
    /// </summary>
    [Serializable]
    public class StockAssemblyKeepAfterSave
    {
        public bool CheckKeepAfterSave = false;
        public int InstantInfoHeight;
        public bool MaximizeWindow = false;
    }
}
