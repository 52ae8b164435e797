/*
 * Standalone form event arguments that receive the order document and the header panel, tree list
 * and tab control as constructor arguments instead of reading them from a form. Both classes are
 * marked obsolete and point to the matching nested types in FormStockAssemblyOrderEntry. Table,
 * mode and database-setting properties read the document when accessed, not when the argument is
 * built.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTab;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    [Obsolete("Use FormStockAssemblyOrderEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        private StockAssemblyOrder myStockAssemblyOrder;
        private PanelControl myHeaderPanel;
        private TreeList myTreeList;
        private XtraTabControl myTabControl;

        /// <summary>
        /// The controls are stored as passed in. The document is only dereferenced later, so its
        /// tables, action and setting reflect its state when each property is read.
        /// </summary>
        public FormEventArgs(StockAssemblyOrder doc, PanelControl headerPanel, TreeList treeList, XtraTabControl tabControl)
        {
            myStockAssemblyOrder = doc;
            myHeaderPanel = headerPanel;
            myTreeList = treeList;
            myTabControl = tabControl;
        }

        public PanelControl HeaderPanel
        {
            get { return this.myHeaderPanel; }
        }

        public TreeList TreeList
        {
            get { return this.myTreeList; }
        }

        public XtraTabControl TabControl
        {
            get { return this.myTabControl; }
        }
        public DataTable MasterTable
        {
            get { return this.myStockAssemblyOrder.DataTableMaster; }
        }

        public DataTable DetailTable
        {
            get { return this.myStockAssemblyOrder.DataTableDetail; }
        }

        /// <summary>
        /// Same mapping as the nested version: New and Edit map directly, and every other action
        /// gives View.
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                if (myStockAssemblyOrder.Action == StockAssemblyOrderAction.New)
                    return EditWindowMode.New;
                else if (myStockAssemblyOrder.Action == StockAssemblyOrderAction.Edit)
                    return EditWindowMode.Edit;
                else
                    return EditWindowMode.View;
            }
        }

        /// <summary>
        /// Reaches the setting through the document's Command rather than through a form.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return this.myStockAssemblyOrder.Command.DBSetting; }
        }
    }

    /// <summary>
    /// Adds no members and only forwards all four arguments to the base constructor.
    /// </summary>
    [Obsolete("Use FormStockAssemblyOrderEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(StockAssemblyOrder doc, PanelControl headerPanel, TreeList treeList, XtraTabControl tabControl)
            : base(doc, headerPanel, treeList, tabControl)
        {
        }
    }
}
