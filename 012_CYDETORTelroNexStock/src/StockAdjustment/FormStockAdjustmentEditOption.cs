/*
 * Defines option and saved-state types for the stock adjustment entry window, plus a set of
 * top-level form event argument classes. FormEventArgs keeps a StockAdjustment document and three
 * DevExpress controls exactly as the caller passes them, and exposes them read-only. The database
 * setting, master and detail tables and window mode are read from the document on every access.
 * Its two subclasses add only constructors.
 */
using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    public class FormStockAdjustmentEditOption
    {
        /// <summary>
        /// Starts as true, so it stays on unless a caller sets it to false.
        /// </summary>
        public bool ShowProceedNewStockAdjustment { get; set; } = true;
    }

    /// <summary>
    /// The Serializable attribute lets runtime serializers that honour it include the three public
    /// fields below.
    /// </summary>
    [Serializable]
    public class StockAdjustmentKeepAfterSave
    {
        public bool CheckKeepAfterSave;

        public int InstantInfoHeight;

        public bool MaximizeWindow;
    }

    [Obsolete("Use FormStockAdjustmentEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        private StockAdjustment myStockAdjustment;
        private DevExpress.XtraEditors.PanelControl myHeaderPanel;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabControl myTabControl;
        /// <summary>
        /// Stores references only. Every document-based property below reads through
        /// myStockAdjustment when called, so it reflects the document's current state rather than a
        /// snapshot.
        /// </summary>
        public FormEventArgs(StockAdjustment doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl) { myStockAdjustment = doc; myHeaderPanel = headerPanel; myGridControl = gridControl; myTabControl = tabControl; }

        /// <summary>
        /// The setting is reached through the document's Command object, not passed in separately.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting { get { return myStockAdjustment.Command.myDBSetting; } }
        public DevExpress.XtraEditors.PanelControl HeaderPanel { get { return myHeaderPanel; } }
        public DevExpress.XtraGrid.GridControl GridControl { get { return myGridControl; } }
        public DevExpress.XtraTab.XtraTabControl TabControl { get { return myTabControl; } }
        public System.Data.DataTable MasterTable { get { return myStockAdjustment.DataTableMaster; } }
        public System.Data.DataTable DetailTable { get { return myStockAdjustment.DataTableDetail; } }
        public CYDETOR.TelroNex.Stock.StockAdjustment.StockAdjustment StockAdjustment { get { return myStockAdjustment; } }
        public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
        {
            get
            {
                // Maps New to New and Edit to Edit. Any other action, such as View, falls through
                // to View.
                if (myStockAdjustment.Action == StockAdjustmentAction.New)
                    return CYDETOR.TelroNex.Document.EditWindowMode.New;
                else if (myStockAdjustment.Action == StockAdjustmentAction.Edit)
                    return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                return CYDETOR.TelroNex.Document.EditWindowMode.View;
            }
        }
    }

    /// <summary>
    /// Both subclasses only forward their four arguments to the base constructor. The Obsolete
    /// attribute makes the compiler warn callers and names the nested types in
    /// FormStockAdjustmentEntry.
    /// </summary>
    [Obsolete("Use FormStockAdjustmentEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs { public FormInitializeEventArgs(StockAdjustment doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl) : base(doc, headerPanel, gridControl, tabControl) { } }
    [Obsolete("Use FormStockAdjustmentEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs { public FormClosedEventArgs(StockAdjustment doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl) : base(doc, headerPanel, gridControl, tabControl) { } }
}
