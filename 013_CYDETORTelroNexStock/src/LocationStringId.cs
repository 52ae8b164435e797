/*
 * Names the messages and captions of a location screen and pairs each with its English default
 * text. Most are prompts for a required location code, payment method or account code.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum LocationStringId
    {
        [DefaultString("No records found.")]
        ErrorMessage_RecordsNotExist,
        /// <summary>
        /// The "\n" escape splits this text into two lines, the second in parentheses, telling the
        /// user the grid will be refreshed.
        /// </summary>
        [DefaultString("The data was either updated or deleted by other user.\n(Note: The data grid will be refreshed now.)")]
        ErrorRowUpdatedOrDeleted,
        [DefaultString("Do you want to delete this Location {0}?")]
        ConfirmMessage_DeleteLocation,
        [DefaultString("You must enter a Location Code.")]
        ShowMessage_LocationCode,
        [DefaultString("You must choose a Cash Payment Method.")]
        ShowMessage_ChooseCashPaymentMethod,
        [DefaultString("You must choose a Cheque Payment Method.")]
        ShowMessage_ChooseChequePaymentMethod,
        /// <summary>
        /// The text under this member asks for a Voucher Forfeited AccNo.
        /// </summary>
        [DefaultString("You must choose a Voucher Forfeited AccNo.")]
        ShowMessage_ChooseVoucherPaymentMethod,
        [DefaultString("You must choose a Debit Card Payment Method.")]
        ShowMessage_ChooseDebitCardPaymentMethod,
        /// <summary>
        /// Either one of the two settings is enough for this rule: a point payment method or a
        /// point payment account.
        /// </summary>
        [DefaultString("You must set either Point Payment Method or Point Payment Account.")]
        ShowMessage_ChoosePointPaymentMethod,
        [DefaultString("You must choose a Rounding Adjustment Account Code.")]
        ShowMessage_ChooseRoundingAdjustmentAccNo,
        [DefaultString("You must choose a Deposit Account Code.")]
        ShowMessage_ChooseDepositAccNo,
        [DefaultString("You must choose a Forfeited Account Code.")]
        ShowMessage_ChooseForfeitedAccNo,
        [DefaultString("You must choose a Credit Card Customer Charges Account Code.")]
        ShowMessage_ChooseCreditCardChargeAccNo,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// As the last member it has value 15. Placing new members at the end, as here, leaves the
        /// values of all earlier members unchanged.
        /// </summary>
        [DefaultString("You must choose a Service Charge Account Code.")]
        ShowMessage_ChooseServiceChargeAccNo
    }
}
