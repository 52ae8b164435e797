/*
 * Holds the Stock Value Maintenance window's save confirmation, save caption, activity text and
 * report title.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum StockValueMaintenanceStringId {
        /// <summary>
        /// {0} is the fiscal year whose stock value would be saved.
        /// </summary>
        [DefaultString("Do you want to save the Stock Value of Fiscal Year {0}?")]
        ConfirmMessage_SaveStockValue,    
  
        [DefaultString("Save")]
        Code_Save,
        [DefaultString("{0} opened Stock Value Maintenance window.")]
        OpenedStockValueMaintenanceWindow,
        [DefaultString("{0} saved Stock Value.")]
        SavedStockValue,

        [DefaultString("Stock Value Report")]
        StockValueReport,
    }
}
