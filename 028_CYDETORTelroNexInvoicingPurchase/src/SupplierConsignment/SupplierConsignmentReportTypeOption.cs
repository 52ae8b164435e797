/*
 * Offers the two supplier consignment report types, each with display text: batch printing of
 * documents at 0 and the listing report at 1.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    #region SupplierConsignmentReportTypeOption

    [LocalizableString]
    public enum SupplierConsignmentReportTypeOption
    {
        [DefaultString("Batch Print Supplier Consignment")]
        BatchPrintSupplierConsignment,										// "Batch Print Supplier Consignment"

        [DefaultString("Print Supplier Consignment Listing")]
        PrintSupplierConsignmentListing,									// "Print Supplier Consignment Listing"
    }

    #endregion
}
