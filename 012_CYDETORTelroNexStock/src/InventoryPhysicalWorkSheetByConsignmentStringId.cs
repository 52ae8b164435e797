using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Inventory Physical Worksheet by Consignment stirng id
    /// </summary>
    [LocalizableString]   
    public enum InventoryPhysicalWorkSheetByConsignmentStringId
    {
        /// <summary>
        /// [Error Message]Please select at least 1 Debtor or creditor.
        /// </summary>
        [DefaultString("Please select at least 1 Debtor or creditor.")]
        ErrorMessage_SelectDebtorOrCreditor = 0,

        /// <summary>
        /// [Error Message]Please select either 1 of the checked.
        /// </summary>
        [DefaultString("Please select either 1 of the checked.")]
        ErrorMessage_CheckBox = 1,

        /// <summary>
        /// [Error Message]Please set the Report Date.
        /// </summary>
        [DefaultString("Please set the Report Date.")]
        ErrorMessage_SetReportDate = 2,

        /// <summary>
        /// [Code]Switch To Basic Options
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions = 3,

        /// <summary>
        /// [Code]Switch To Advanced Options
        /// </summary>
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions = 4,

        /// <summary>
        /// [Code]Hide &Options
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions = 5,

        /// <summary>
        /// [Code]Show &Options
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions = 6,

        /// <summary>
        /// [Audit Trail Message]{0} opened Inventory Physical Worksheet by Consignment window.
        /// </summary>
        [DefaultString("{0} opened Inventory Physical Worksheet by Consignment window.")]
        OpenedInventoryPhysicalWorkSheetByConsignmentWindow = 7,

        /// <summary>
        /// [Audit Trail Message]{0} inquired on Inventory Physical Worksheet by Consignment.
        /// </summary>
        [DefaultString("{0} inquired on Inventory Physical Worksheet by Consignment.")]
        InquiredInventoryPhysicalWorkSheetByConsignment = 8,

        /// <summary>
        /// [Audit Trail Message]Inventory Physical Worksheet by Consignment Report
        /// </summary>
        [DefaultString("Inventory Physical Worksheet by Consignment Report")]
        InventoryPhysicalWorksheetByConsignmentReport = 9       
    }   
}
