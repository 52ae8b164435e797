/*
 * Supplies the localizable messages and captions for editing POS price plans. These cover
 * validation errors for duplicate data, empty row selection and missing or invalid prices, plus
 * column captions and a change-line format.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonAccounting.Stock
{
    #region POSPricePlanStringID
    [LocalizableString]
    public enum POSPricePlanStringID
    {
        [DefaultString("Price Plan cannot have duplicate data.")]
        ErrorMsg_DuplicateData,
        [DefaultString("Please select at least one row.")]
        SelectAtLeastOneRowMsg,
        [DefaultString("Please enter the price.")]
        EnterPriceMsg,
        [DefaultString("Please enter correct number.")]
        EnterCorrectNumMsg,
        [DefaultString("Number must be larger than zero.")]
        NumMustLargeThanZeroMsg,
        /// <summary>
        /// Takes three values and ends in CR LF, so consecutive entries stack on separate lines;
        /// with Price, 10 and 12 it gives "Price: 10 to 12" followed by a line break.
        /// </summary>
        [DefaultString("{0}: {1} to {2}\r\n")]
        FromTo,
        [DefaultString("NULL")]
        Null,
        [DefaultString("Price Plan")]
        PricePlan,
        [DefaultString("From Date")]
        FromDate,
        [DefaultString("Location")]
        Location,
        [DefaultString("Price")]
        Price,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Edit Price Plan Item {0}")]
        EditPricePlanItem_,
        
    }
    #endregion
}
