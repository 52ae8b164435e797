using System;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    /// <summary>
    /// The choices of the "transfer from sales order" dialog of the purchase order, kept between
    /// runs in PurchaseOrderTransferFromSalesOrderCriteria.setting: whether the master and detail
    /// UDF values go across, and whether the sales orders are filtered by date; all off at first,
    /// as the dialog's check boxes are.
    /// </summary>
    [Serializable]
    public class PurchaseOrderTransferFromSalesOrderCriteria
    {
        public bool TransferMasterUDF { get; set; }
        public bool TransferDetailUDF { get; set; }
        public bool FilterDate { get; set; }
    }
}
