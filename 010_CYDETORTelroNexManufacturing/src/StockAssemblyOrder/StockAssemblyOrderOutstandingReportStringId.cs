/*
 * Report title text; with no access modifier this enum is internal to its assembly.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    [LocalizableString]
    enum StockAssemblyOrderOutstandingReportStringId
    {
        [DefaultString("Outstanding Stock Assembly Order Listing")]
        OutstandingStockAssemblyOrderListingReportTitle
    }
}
