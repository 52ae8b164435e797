/*
 * Carries a partial-transfer event for a purchase invoice, passing the invoice, panels, grid, tab
 * control and transfer table to the base unchanged. PurchaseInvoice reads the base document back
 * through an as cast, giving null for any other document type.
 */
using System;
using System.Data;

using CYDETOR;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    [Serializable]
    public class FormPurchaseInvoicePartialTransferEventArgs : FormPartialTransferEventArgs
    {
        public FormPurchaseInvoicePartialTransferEventArgs(PurchaseInvoice doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable partialTransferTable)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
        {
        }

        public PurchaseInvoice PurchaseInvoice
        {
            get { return myDocument as PurchaseInvoice; }
        }
    }
}
