/*
 * Defines two localizable report-type choices, each with a default caption;
 * BatchPrintDeliveryReturn is value 0 and therefore the enum's default.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    using CYDETOR.Localization;

    [LocalizableString]
    public enum DeliveryReturnListingReportTypeOption
    {
        [DefaultString("Batch Print Delivery Return")]
        BatchPrintDeliveryReturn,
        [DefaultString("Print Delivery Return Listing")]
        PrintDeliveryReturnListing,
    }
}
