/*
 * Lists the sort keys for batch output, from batch number to last sale date, each labelled by its
 * localizable DefaultString text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]   
    public enum BatchSortOption
    {
        [DefaultString("Batch No")]
        BatchNo = 0,
        [DefaultString("Bal Qty")]
        BalQty = 1,
        [DefaultString("Manufactured Date")]
        ManufacturedDate = 2,
        [DefaultString("Expiry Date")]
        ExpiryDate = 3,
        [DefaultString("Last Sale Date")]
        LastSaleDate = 4
    }   
}
