/*
 * Names the two Goods Received Note report kinds, batch print and listing, each with default
 * English display text from DefaultString.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    [global::CYDETOR.Localization.LocalizableString]
    public enum GoodsReceivedNoteReportTypeOption
    {
        [global::CYDETOR.Localization.DefaultString("Batch Print Goods Received Note")]
        BatchPrintGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Print Goods Received Note Listing")]
        PrintGoodsReceivedNoteListing,
    }
}
