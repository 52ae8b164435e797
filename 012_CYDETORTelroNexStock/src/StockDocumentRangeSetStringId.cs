using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Stock Document Range Set Report stirng id
    /// </summary>
    [LocalizableString]   
    public enum StockDocumentRangeSetStringId
    {
        /// <summary>
        /// [Info Message](If apply, total {0} row(s) will be updated.)
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        InfoMessage_TotalRowsUpdated = 0,

        /// <summary>
        /// [Info Message]Please check at least one check box to update the column.
        /// </summary>
        [DefaultString("Please check at least one check box to update the column.")]
        ErrorMessage_CheckBox = 1,

        /// <summary>
        /// [Info Message]Invalid Qty.
        /// </summary>
        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty = 2,

        /// <summary>
        /// [Info Message]Invalid Unit Cost.
        /// </summary>
        [DefaultString("Invalid Unit Cost.")]
        ErrorMessage_InvalidUnitCost = 3
    }   
}
