/*
 * Names the messages and option captions of a stock group screen and pairs each with its English
 * default text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum ItemGroupStringId
    {
        [DefaultString("No records found.")]
        ErrorMessage_RecordsNotExist,
        /// <summary>
        /// The eight "Please provide" texts name the group code and then one account code each for
        /// sales, cash sales, sales return, sales discount, purchase, purchase return and purchase
        /// discount.
        /// </summary>
        [DefaultString("Please provide a Stock Group Code.")]
        ShowMessage_StockGroupCode,
        [DefaultString("Please provide a Sales Account Code.")]
        ShowMessage_SalesAccountCode,
        [DefaultString("Please provide a Cash Sales Account Code.")]
        ShowMessage_CashSalesAccountCode,
        [DefaultString("Please provide a Sales Return Account Code.")]
        ShowMessage_SalesReturnAccountCode,
        [DefaultString("Please provide a Sales Discount Account Code.")]
        ShowMessage_SalesDiscountAccountCode,
        [DefaultString("Please provide a Purchase Account Code.")]
        ShowMessage_PurchaseAccountCode,
        [DefaultString("Please provide a Purchase Return Account Code.")]
        ShowMessage_PurchaseReturnAccountCode,
        [DefaultString("Please provide a Purchase Discount Account Code.")]
        ShowMessage_PurchaseDiscountAccountCode,
        /// <summary>
        /// {0} is the stock group code being deleted.
        /// </summary>
        [DefaultString("Do you want to delete Stock Group {0}?")]
        ConfirmMessage_DeleteStockGroup,
        /// <summary>
        /// In these two captions the '&amp;' sits before the O of Options, the usual marker for a
        /// keyboard access key in control text.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions
    }
}
