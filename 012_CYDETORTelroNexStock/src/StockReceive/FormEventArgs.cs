/*
 * Bundles a stock receive document with the header panel, grid and tab control it is shown in, so
 * form event handlers get them as one object. The base class stores the four references passed to
 * its constructor and exposes them read-only. MasterTable, DetailTable and DBSetting read through
 * the document on every access instead of caching, so they reflect its current state.
 * EditWindowMode is derived from the document's Action. The two subclasses add no members and
 * serve only to tell initialize events from closed events by type. All three classes are marked
 * obsolete in favour of the nested argument types of the entry form.
 */
using System;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    [Obsolete("Use FormStockReceivedEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        /// <summary>
        /// Set once in the constructor and never changed. Nothing is null-checked, so a null
        /// document makes every property that reads through it throw a NullReferenceException.
        /// </summary>
        private StockReceive myStockReceive;
        private PanelControl myHeaderPanel;
        private GridControl myGridControl;
        private XtraTabControl myTabControl;

        public FormEventArgs(StockReceive doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
        {
            myStockReceive = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;

        }

        public PanelControl HeaderPanel
        {
            get { return myHeaderPanel; }
        }

        public GridControl GridControl
        {
            get { return myGridControl; }
        }

        public XtraTabControl TabControl
        {
            get { return myTabControl; }
        }

        public StockReceive StockReceive
        {
            get { return myStockReceive; }
        }

        public DataTable MasterTable
        {
            get { return myStockReceive.DataTableMaster; }
        }

        public DataTable DetailTable
        {
            get { return myStockReceive.DataTableDetail; }
        }

        public EditWindowMode EditWindowMode
        {
            get
            {
                // New maps to New and Edit maps to Edit. Any other action, View included, falls
                // through to View.
                if (myStockReceive.Action == StockReceiveAction.New) return EditWindowMode.New;
                else if (myStockReceive.Action == StockReceiveAction.Edit) return EditWindowMode.Edit;
                else return EditWindowMode.View;
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                // Goes through the document's Command on each call, so it returns whatever setting
                // that command currently holds.
                return myStockReceive.Command.myDBSetting;
            }
        }
    }

    [Obsolete("Use FormStockReceivedEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(StockReceive doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    [Obsolete("Use FormStockReceivedEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(StockReceive doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }
}
