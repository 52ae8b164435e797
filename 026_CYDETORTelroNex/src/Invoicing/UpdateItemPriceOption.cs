/*
 * Four choices for the source of item price updates, with sentence captions for localization.
 * DoNotUpdate is zero and so is the default value. The last member accepts either kind of price
 * book.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [LocalizableString()]
    public enum UpdateItemPriceOption
    {
        [DefaultString("Do not update item price.")]
        DoNotUpdate,

        [DefaultString("Update item price from Price Book.")]
        UpdateItemPriceFromPriceBook,

        [DefaultString("Update item price from Multi-Dimensional Price Book.")]
        UpdateItemPriceFromMultiPriceBook,

        [DefaultString("Update item price from Price Book or Multi-Dimensional Price Book.")]
        UpdateItemPriceFromPriceBookOrMultiPriceBook,
    }
}
