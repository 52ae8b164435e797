/*
 * Three unit-of-measure display choices with default text: ShowMultiUOM is 0, ShowDefaultReportUOM
 * is 1 and ShowSmallestUOM is 2.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis
{
    [LocalizableString]
    public enum MonthlySalesAnalysisUOMOption
    {
        [DefaultString("Show Multi-UOM")]
        ShowMultiUOM,
        [DefaultString("Show Default Report UOM")]
        ShowDefaultReportUOM,
        [DefaultString("Show Smallest UOM")]
        ShowSmallestUOM
    }
}
