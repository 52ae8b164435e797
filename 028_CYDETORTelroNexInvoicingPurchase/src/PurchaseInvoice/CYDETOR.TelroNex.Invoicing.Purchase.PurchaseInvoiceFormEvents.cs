/*
 * Event-argument objects that hand a purchase invoice and the header panel, detail grid and tab
 * control of its entry window to event handlers. The base class keeps the four references given to
 * its constructor. MasterTable, DetailTable, EditWindowMode and DBSetting are worked out from the
 * invoice each time they are read. The initialize and closed variants add nothing, so only their
 * type tells a handler which moment it is in.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.Application;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    [Obsolete("Use FormPurchaseInvoiceEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        /// <summary>
        /// Stored as given, with no null checks; a null invoice only throws later, when a derived
        /// property such as MasterTable is read.
        /// </summary>
        private PurchaseInvoice myPurchaseInvoice;
        private PanelControl myHeaderPanel;
        private GridControl myGridControl;
        private XtraTabControl myTabControl;

        public FormEventArgs(PurchaseInvoice doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
        {
            myPurchaseInvoice = doc;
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
        public PurchaseInvoice PurchaseInvoice
        {
            get { return myPurchaseInvoice; }
        }
        public DataTable MasterTable
        {
            get { return myPurchaseInvoice.DataTableMaster; }
        }
        public DataTable DetailTable
        {
            get { return myPurchaseInvoice.DataTableDetail; }
        }
        /// <summary>
        /// Maps the invoice Action onto the window mode: Create and Edit map directly, and every
        /// other Action value falls through to View.
        /// </summary>
        public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
        {
            get
            {
                if (myPurchaseInvoice.Action == Action.Create)
                {
                    return CYDETOR.TelroNex.Document.EditWindowMode.Create;
                }
                else if (myPurchaseInvoice.Action == Action.Edit)
                {
                    return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                }

                else//view
                {
                    return CYDETOR.TelroNex.Document.EditWindowMode.View;
                }
            }
        }
        /// <summary>
        /// Not stored here but read through the invoice's Command on each call, so it reflects
        /// whatever setting that command holds at the time.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myPurchaseInvoice.Command.DBSetting; }
        }
    }

    [Obsolete("Use FormPurchaseInvoiceEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(PurchaseInvoice doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    [Obsolete("Use FormPurchaseInvoiceEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(PurchaseInvoice doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }
}
