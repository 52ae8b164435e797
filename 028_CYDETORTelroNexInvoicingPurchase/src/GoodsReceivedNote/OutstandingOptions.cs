/*
 * An internal two-value choice between outstanding and completed Goods Received Notes. Outstanding
 * is 0 and Completed is 1.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote {
    [global::CYDETOR.Localization.LocalizableString]
    internal enum OutstandingOptions 
    {
        [global::CYDETOR.Localization.DefaultString("Outstanding Goods Received Note")]
        Outstanding,

        [global::CYDETOR.Localization.DefaultString("Completed Goods Received Note")]
        Completed,
    }
}
