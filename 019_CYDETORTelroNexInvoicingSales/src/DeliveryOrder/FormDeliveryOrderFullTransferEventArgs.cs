/*
 * Bundles a delivery order with its entry form's button panel, grid, tab control, bottom panel and
 * full-transfer table for event handlers, and also keeps the transfer source, which the base event
 * arguments do not take.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using CYDETOR.Data;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    [Serializable]
    public class FormDeliveryOrderFullTransferEventArgs : FormFullTransferEventArgs
    {
        /// <summary>
        /// Held only here, set once in the constructor and exposed read-only through TransferFrom.
        /// </summary>
        protected TransferFrom myTransferFrom;

        public FormDeliveryOrderFullTransferEventArgs(DeliveryOrder doc, PanelControl buttonPanel, 
            GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable fullTransferTable, TransferFrom transferFrom)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
        {
            myTransferFrom = transferFrom;
        }

        public DeliveryOrder DeliveryOrder
        {
            get
            {
                // The as cast yields null instead of throwing when the document held by the base
                // is not a DeliveryOrder.
                return this.myDocument as DeliveryOrder;
            }
        }

        public TransferFrom TransferFrom
        {
            get
            {
                return myTransferFrom;
            }
        }
    }
}
