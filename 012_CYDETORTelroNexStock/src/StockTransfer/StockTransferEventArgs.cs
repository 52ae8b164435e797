/*
 * Declares top-level form argument types marked Obsolete, each pointing callers to the matching
 * type nested in FormStockTransferEntry. Unlike those, this FormEventArgs holds no form reference.
 * The header panel, grid and tab control are passed in separately and stored at construction, and
 * the document supplies the tables, window mode and database setting. FormInitializeEventArgs and
 * FormClosedEventArgs only forward their arguments to the base.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    [Obsolete("Use FormStockTransferEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        private StockTransfer myStockTransfer = null;
        private PanelControl myHeaderPanel;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabControl myTabControl;

        /// <summary>
        /// Stores the arguments as given, with no checks. MasterTable, DetailTable, EditWindowMode
        /// and DBSetting fail later if doc is null.
        /// </summary>
        public FormEventArgs(StockTransfer doc, PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl,
            DevExpress.XtraTab.XtraTabControl tabControl)
        {
            myStockTransfer = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public PanelControl HeaderPanel
        {
            get { return myHeaderPanel; }
        }

        public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return myGridControl; }
        }

        public DevExpress.XtraTab.XtraTabControl TabControl
        {
            get { return myTabControl; }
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
        /// Same mapping as the nested version: New and Edit pass through, and any other action
        /// becomes View.
        /// </summary>
        public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
        {
            get
            {
                switch (myStockTransfer.Action)
                {
                    case StockTransferAction.New:
                        return TelroNex.Document.EditWindowMode.New;
                    case StockTransferAction.Edit:
                        return TelroNex.Document.EditWindowMode.Edit;
                    default:
                        return TelroNex.Document.EditWindowMode.View;
                }
            }
        }

        /// <summary>
        /// Read through the document's Command, so both the document and its Command must be
        /// non-null here.
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myStockTransfer.Command.myDBSetting; }
        }
    }

    [Obsolete("Use FormStockTransferEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs  : FormEventArgs
    {
        public FormInitializeEventArgs(StockTransfer doc, PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl,
            DevExpress.XtraTab.XtraTabControl tabControl) : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    [Obsolete("Use FormStockTransferEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(StockTransfer doc, PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl,
            DevExpress.XtraTab.XtraTabControl tabControl) : base(doc, headerPanel, gridControl, tabControl)
        {
            
        }
    }
}
