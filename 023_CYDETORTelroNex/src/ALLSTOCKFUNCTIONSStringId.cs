/*
 * Lists nine stock function identifiers, each carrying DefaultString text, under an enum marked
 * LocalizableString, numbered 0 to 8 by position.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum ALLSTOCKFUNCTIONSStringId
    {
        /// <summary>
        /// Names, texts and order match DEFAULTSTOCKFUNCTIONSStringId, so equal names carry equal
        /// numbers, from Item at 0 through StockAssembly at 8. Reordering either enum alone breaks
        /// that match.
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
