/*
 * Default texts for the multi-dimensional sales analysis screen: confirmation prompts, two
 * selection errors and show/hide option captions.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalSalesAnalysis
{
    [LocalizableString]
    public enum MultiDimensionalSalesAnalysisStringId
    {
        [DefaultString("Do you want to open {0}?")]
        Confirm_OpenFile,
        /// <summary>
        /// The 10,000 figure is part of the message only; the enum defines no such threshold.
        /// </summary>
        [DefaultString("Total Cells is more than 10,000, the system may take longer to process, do you still want to continue?")]
        Confirm_TotalCellsMoreThan10000,
        [DefaultString("Do you want export to excel by using native format?")]
        Confirm_ExcelNativeFormat,
        [DefaultString("You must choose at least one of the Document options.")]
        ErrorMessage_SelectDocument,
        [DefaultString("You must choose at least one of the Data Area options.")]
        ErrorMessage_SelectDataArea,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions
    }
}
