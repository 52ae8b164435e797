/*
 * Obsolete event argument classes for the cash purchase entry form, replaced by the nested classes
 * in FormCashPurchaseEntry. Here the base class receives the header panel, grid control and tab
 * control as constructor arguments instead of reading them from a form. It takes the database
 * setting from the document's command object. The two derived classes only forward their
 * constructor arguments.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    [Obsolete("Use FormCashPurchaseEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        private CashPurchase myCashPurchase;
        private DevExpress.XtraEditors.PanelControl myHeaderPanel;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabControl myTabControl;

        /// <summary>
        /// Stores the references as given without checking them, so a null document surfaces only
        /// when MasterTable, DetailTable, EditWindowMode or DBSetting is read.
        /// </summary>
        public FormEventArgs(CashPurchase doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
        {
            myCashPurchase = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public DevExpress.XtraEditors.PanelControl HeaderPanel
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

        public CashPurchase CashPurchase
        {
            get { return myCashPurchase; }
        }

        public DataTable MasterTable
        {
            get { return myCashPurchase.DataTableMaster; }
        }

        public DataTable DetailTable
        {
            get { return myCashPurchase.DataTableDetail; }
        }

        /// <summary>
        /// Same mapping as the nested version: New gives New, Update gives Modify, and anything
        /// else gives View.
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                if (myCashPurchase.Action == Action.New)
                    return EditWindowMode.New;
                else if (myCashPurchase.Action == Action.Update)
                    return EditWindowMode.Modify;
                else
                    return EditWindowMode.View;
            }
        }

        /// <summary>
        /// Reached through the document's Command, unlike the nested replacement, which reads the
        /// form's own setting.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myCashPurchase.Command.DBSetting; }
        }

    }

    [Obsolete("Use FormCashPurchaseEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(CashPurchase doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
        
    }

    [Obsolete("Use FormCashPurchaseEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(CashPurchase doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
       
    }
}
