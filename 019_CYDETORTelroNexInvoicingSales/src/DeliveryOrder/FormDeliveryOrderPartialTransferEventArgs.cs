/*
 * Carries a delivery order with its form's panels, grid, tab control and partial-transfer table to
 * handlers; every argument goes straight to the base class, and this type only adds a typed
 * accessor.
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
    public class FormDeliveryOrderPartialTransferEventArgs : FormPartialTransferEventArgs
    {

        public FormDeliveryOrderPartialTransferEventArgs(DeliveryOrder doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable partialTransferTable)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
        {
        }

        public DeliveryOrder DeliveryOrder
        {
            get
            {
                // Returns null rather than throwing when the base document is not a DeliveryOrder.
                return this.myDocument as DeliveryOrder;
            }
        }
    }
}
