/*
 * Two item package report choices, batch print or listing, with localizable captions.
 * BatchPrintItemPackage is zero.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    [LocalizableString()]
    public enum ItemPackageListingReportTypeOption
    {
        [DefaultString("Batch Print Item Package")]
        BatchPrintItemPackage,

        [DefaultString("Print Item Package Listing")]
        PrintItemPackageListing,
    }
}
