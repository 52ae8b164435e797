using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Inventory Physical Worksheet stirng id
    /// </summary>
    [LocalizableString]   
    public enum InventoryPhysicalWorksheetStringId
    {
        /// <summary>
        /// [Code]Switch To Basic Options
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions = 0,

        /// <summary>
        /// [Code]Switch To Advanced Options
        /// </summary>
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions = 1,

        /// <summary>
        /// [Code]Hide &Options
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions = 2,

        /// <summary>
        /// [Code]Show &Options
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions = 3,

        /// <summary>
        /// [Audit Trail Message]{0} opened Inventory Physical Worksheet window.
        /// </summary>
        [DefaultString("{0} opened Inventory Physical Worksheet window.")]
        OpenedInventoryPhysicalWorksheetWindow = 4,

        /// <summary>
        /// [Audit Trail Message]{0} inquired on Inventory Physical Worksheet.
        /// </summary>
        [DefaultString("{0} inquired on Inventory Physical Worksheet.")]
        InquiredInventoryPhysicalWorksheet = 5,

        /// <summary>
        /// [Audit Trail Message]Inventory Physical Worksheet Report
        /// </summary>
        [DefaultString("Inventory Physical Worksheet Report")]
        InventoryPhysicalWorksheetReport = 6         
    }   
}
