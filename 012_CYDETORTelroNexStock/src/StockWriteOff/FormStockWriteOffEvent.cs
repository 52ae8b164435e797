/*
 * Keeps the older, obsolete form event argument types, which take the header panel, grid and tab
 * control as separate values instead of a form. Their control properties return the stored values.
 * The table, mode and setting properties read the document at access time. The Initialize and
 * Closed subclasses only forward to the base constructor.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    [Obsolete("Use FormStockWriteOff.FormEventArgs instead")]
    public class FormEventArgs
    {
        private StockWriteOff myStockWriteOff;
        private DevExpress.XtraEditors.PanelControl myHeaderPanel;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabControl myTabControl;

        /// <summary>
        /// The controls are stored exactly as passed; none of them is checked for null here.
        /// </summary>
        public FormEventArgs(StockWriteOff doc, DevExpress.XtraEditors.PanelControl headerPanel,
            DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
        {
            this.myStockWriteOff = doc;
            this.myHeaderPanel = headerPanel;
            this.myGridControl = gridControl;
            this.myTabControl = tabControl;
        }

        public DevExpress.XtraEditors.PanelControl HeaderPanel { get { return this.myHeaderPanel; } }
        public DevExpress.XtraGrid.GridControl GridControl { get { return this.myGridControl; } }
        public DevExpress.XtraTab.XtraTabControl TabControl { get { return this.myTabControl; } }
        public System.Data.DataTable MasterTable { get { return this.myStockWriteOff.DataTableMaster; } }
        public System.Data.DataTable DetailTable { get { return this.myStockWriteOff.DataTableDetail; } }
        /// <summary>
        /// Uses the same mapping as the nested form arguments: New and Edit keep their mode, and
        /// every other action becomes View.
        /// </summary>
        public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
        {
            get
            {
                if (this.myStockWriteOff.Action == StockWriteOffAction.New)
                    return CYDETOR.TelroNex.Document.EditWindowMode.New;
                else if (this.myStockWriteOff.Action == StockWriteOffAction.Edit)
                    return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                else
                    return CYDETOR.TelroNex.Document.EditWindowMode.View;
            }
        }
        /// <summary>
        /// Reaches the setting through the document's Command object, whereas the nested
        /// FormEventArgs takes it from the form.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting { get { return this.myStockWriteOff.Command.myDBSetting; } }
    }

    [Obsolete("Use FormStockWriteOff.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(StockWriteOff doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    [Obsolete("Use FormStockWriteOff.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(StockWriteOff doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }
}
