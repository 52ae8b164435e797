/*
 * Lists nine stock function identifiers, each carrying DefaultString text, under an enum marked
 * LocalizableString, numbered 0 to 8 by position.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum DEFAULTSTOCKFUNCTIONSStringId
    {
        /// <summary>
        /// Names, texts and order match ALLSTOCKFUNCTIONSStringId, so Item is 0 and StockAssembly
        /// is 8 in both. Reordering either enum alone breaks that match.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Item")]
        Item,
        [CYDETOR.Localization.DefaultString("Stock Adjustment")]
        StockAdjustment,
        [CYDETOR.Localization.DefaultString("Stock Issue")]
        StockIssue,
        [CYDETOR.Localization.DefaultString("Stock Receive")]
        StockReceive,
        [CYDETOR.Localization.DefaultString("Stock Write-Off")]
        StockWriteOff,
        [CYDETOR.Localization.DefaultString("Stock Update Cost")]
        StockUpdateCost,
        [CYDETOR.Localization.DefaultString("Stock UOM Conversion")]
        StockUOMConversion,
        [CYDETOR.Localization.DefaultString("Stock Transfer")]
        StockTransfer,
        [CYDETOR.Localization.DefaultString("Stock Assembly")]
        StockAssembly
    }
}
