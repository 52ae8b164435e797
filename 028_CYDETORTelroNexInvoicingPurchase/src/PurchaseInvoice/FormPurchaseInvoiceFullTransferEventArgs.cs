/*
 * Carries a full-transfer event for a purchase invoice, adding the transfer source to the base
 * arguments built from the invoice, panels, grid, tab control and transfer table. PurchaseInvoice
 * casts the base document with as, so it yields null if that document is not a PurchaseInvoice.
 */
using System;
using System.Data;

using CYDETOR;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    [Serializable]
    public class FormPurchaseInvoiceFullTransferEventArgs : FormFullTransferEventArgs
    {
        protected TransferFrom myTransferFrom;
        public FormPurchaseInvoiceFullTransferEventArgs(PurchaseInvoice doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable fullTransferTable, TransferFrom transferFrom)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
        {
            myTransferFrom = transferFrom;
        }
        public PurchaseInvoice PurchaseInvoice
        {
            get { return myDocument as PurchaseInvoice; }
        }
        public TransferFrom TransferFrom
        {
            get { return myTransferFrom; }
        }
    }
}
