/*
 * Holds the A/P payment texts as one enum tagged LocalizableString. Each member carries a
 * DefaultString attribute with its English wording. The members fall into column captions, posting
 * descriptions, validation messages, refusals for revalued or refunded records, and activity-log
 * lines. Placeholders follow the composite-format style {0}, {1}, so changing a member's
 * placeholders changes what anyone formatting it must supply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    /// <summary>
    /// Members have no explicit values, so each takes its position from zero: BankCharges is 0,
    /// APPayment 1, GLTransactionID 2. Inserting a member anywhere but the end renumbers every
    /// member after it, which matters if these numbers are ever stored or compared.
    /// </summary>
    [LocalizableString]
    public enum APPaymentString
    {
        /// <summary>
        /// This text and the two FOREIGN CURRENCY members are all upper case, unlike the title-case
        /// captions around them, so any text built from them keeps that casing.
        /// </summary>
        [DefaultString("BANK CHARGES")]
        BankCharges,
        [DefaultString("A/P Payment")]
        APPayment,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("PV No.")]
        PVNo,
        [DefaultString("Creditor")]
        Creditor,
        [DefaultString("Date")]
        Date,
        [DefaultString("Description")]
        Description,
        [DefaultString("Project No.")]
        ProjNo,
        [DefaultString("Department No.")]
        DeptNo,
        [DefaultString("Currency")]
        Currency,
        [DefaultString("To Creditor Rate")]
        ToCreditorRate,
        [DefaultString("To Home Rate")]
        ToHomeRate,
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Payment Method")]
        PaymentMethod,
        [DefaultString("Payment By")]
        PaymentBy,
        [DefaultString("To Bank Rate")]
        ToBankRate,
        [DefaultString("Cheque No.")]
        ChequeNo,
        [DefaultString("Float Day")]
        FloatDay,
        [DefaultString("Bank Charge")]
        BankCharge,
        [DefaultString("Bank Charge Tax Code")]
        BankChargeTaxCode,
        [DefaultString("Bank Charge Tax Rate")]
        BankChargeTaxRate,
        [DefaultString("Bank Charge Tax")]
        BankChargeTax,
        [DefaultString("Bank Charge Tax Ref No.")]
        BankChargeTaxRefNo,
        [DefaultString("Payment Amount")]
        PaymentAmt,
        [DefaultString("Withholding Tax")]
        WithholdingTax,
        /// <summary>
        /// These captions pair with the two RCHQ date messages below, which state the rule both
        /// ways: a returned cheque needs a date, and a detail record that is not one may not carry
        /// one.
        /// </summary>
        [DefaultString("Is RCHQ")]
        IsRCHQ,
        [DefaultString("RCHQ Date")]
        RCHQDate,
        [DefaultString("KnockOff")]
        KnockOff,
        [DefaultString("Doc Type")]
        DocType,
        [DefaultString("Doc Key")]
        DocKey,
        [DefaultString("Doc No")]
        DocNo,
        [DefaultString("Amount")]
        Amount,
        [DefaultString("Gain Loss Date")]
        GainLossDate,
        [DefaultString("FOREIGN CURRENCY GAIN")]
        ForeignCurrencyGain,
        [DefaultString("FOREIGN CURRENCY LOSS")]
        ForeignCurrencyLoss,
        [DefaultString("No detail record found.")]
        NoDtlRecordFound,

        /// <summary>
        /// From here to SomeAPDNRecordKOMissing are validation messages. Most end with a {0} slot
        /// after the fixed text, so context can be appended. If one is passed to string.Format, it
        /// needs at least one argument or a FormatException follows.
        /// </summary>
        [DefaultString("DocNo is empty.{0}")]
        EmptyDocNo,
        [DefaultString("CreditorCode is emtpy.{0}")]
        EmptyCreditorCode,
        [DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,
        /// <summary>
        /// ToCreditorRate and ToHomeRate each get a lower bound here (above zero), and the next
        /// three members add equality rules: equal to 1, or equal to each other.
        /// </summary>
        [DefaultString("ToCreditorRate <= 0{0}")]
        ToCreditorRateSmallerEqualZero,
        [DefaultString("ToHomeRate <= 0{0}")]
        ToHomeRateSmallerEqualZero,
        [DefaultString("ToCreditorRate != 1{0}")]
        ToCreditorRateNotEqualToOne,
        [DefaultString("ToHomeRate != 1{0}")]
        ToHomeRateNotEqualToOne,
        [DefaultString("ToHomeRate != ToCreditorRate{0}")]
        ToHomeRateNotEqualToToCreditorRate,
        /// <summary>
        /// Messages worded "in detail record" concern a single detail line, while those without it,
        /// such as the bank charge bounds, carry no such wording.
        /// </summary>
        [DefaultString("ToBankRate <= 0 in detail record.{0}")]
        DetailToBankRateSmallerEqualZero,
        [DefaultString("PaymentAmt < 0 in detail record.{0}")]
        DetailPaymentAmtSmallerThanZero,
        [DefaultString("Payment method is empty in detail record.{0}")]
        DetailEmptyPaymentMethod,
        [DefaultString("Can't have RCHQ date for detail record that is not a returned cheque.{0}")]
        DetailUnableHaveRCHQDate,
        [DefaultString("RCHQ date is empty for returned cheque.{0}")]
        EmptyRCHQDateForReturnedCheque,
        /// <summary>
        /// The bank charge messages form a chain of bounds: 0 &lt;= charge &lt;= payment amount and
        /// 0 &lt;= charge tax &lt;= charge. With a payment of 100, a charge of 120 matches
        /// BankChargeLargerThanPaymentAmt, and tax of 5 on a charge of 3 matches
        /// BankChargeTaxLargerThanBankCharge.
        /// </summary>
        [DefaultString("Bank charge < 0{0}")]
        BankChargeSmallerThanZero,
        [DefaultString("Bank charge > Payment amount{0}")]
        BankChargeLargerThanPaymentAmt,
        [DefaultString("Bank charge tax < 0{0}")]
        BankChargeTaxSmallerThanZero,
        [DefaultString("Bank charge tax > Bank charge{0}")]
        BankChargeTaxLargerThanBankCharge,
        [DefaultString("Can't set tax without a BankChargeTaxType in detail record.{0}")]
        UnableSetTaxWithoutBankChargeTaxTypeInDtl,
        [DefaultString("TaxType must be selected.{0}")]
        BankChargeTaxTypeMustBeSelected,
        [DefaultString("Withholding Amount < 0 in detail record.{0}")]
        WithholdingAmtSmallerThanZeroInDtl,
        [DefaultString("Withholding Tax Code must be selected.{0}")]
        WithholdingTaxCodeMustBeSelected,
        /// <summary>
        /// This message has three slots: {0} and {1} take the two totals being compared, and {2} is
        /// the trailing slot. For example, totals of 150 and 100 read "Total of withholding payment
        /// amount 150 cannot greater than total payment amount 100." followed by the third
        /// argument.
        /// </summary>
        [DefaultString("Total of withholding payment amount {0} cannot greater than total payment amount {1}.{2}")]
        WithholdingAmtCannotGreaterThanPaymentAmt,
        [DefaultString("Withholding tax amount {0} is not equal to total of withholding tax amount {1}.{2}")]
        WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt,
        [DefaultString("RefundAmt < 0{0}")]
        RefundAmtSmallerThanZero,
        [DefaultString("KnockOff amount > Payment amount{0}")]
        KOAmtLargerThanPaymentAmt,
        [DefaultString("Cannot cancel payment that has refund amount.{0}")]
        UnableCancelPaymentHaveRefundAmt,
        /// <summary>
        /// {0} takes the value the amount should have and {1} is the trailing slot, so a first
        /// argument of 250 gives "PaymentAmt should be 250".
        /// </summary>
        [DefaultString("PaymentAmt should be {0}{1}")]
        PaymentAmtShouldBeCorrect,
        [DefaultString("KnockOffAmt should be {0}{1}")]
        KOAmtShouldBeCorrect,
        /// <summary>
        /// Unlike the two messages above, {0} identifies the knock-off entry and {1} carries its
        /// expected amount, so the trailing slot moves to {2}.
        /// </summary>
        [DefaultString("Amount of APPaymentKnockOff: {0} should be {1}{2}")]
        APPaymentKOAmtShouldBe,
        [DefaultString("Amount of APPaymentKnockOffDetail <= 0{0}")]
        APPaymentKODtlAmtSmallerEqualZero,
        [DefaultString("Can't have knockoff records for payment that is cancelled.{0}")]
        PaymentCancelledUnableHaveKO,
        /// <summary>
        /// The "when has refund amount" messages list the header fields that stay fixed once a
        /// refund amount exists: creditor, currency, ProjNo, DeptNo and both rates.
        /// UnableChangeLocalPaymentAmtHasRefundAmt adds the local payment amount.
        /// </summary>
        [DefaultString("Can't change creditor when has refund amount.{0}")]
        UnableChangeCreditorHasRefundAmt,
        [DefaultString("Can't change currency code when has refund amount.{0}")]
        UnableChangeCurrCodeHasRefundAmt,
        [DefaultString("Can't change ProjNo when has refund amount.{0}")]
        UnableChangeProjNoHasRefundAmt,
        [DefaultString("Can't change DeptNo when has refund amount.{0}")]
        UnableChangeDeptNoHasRefundAmt,
        [DefaultString("Can't change ToHomeRate when has refund amount.{0}")]
        UnableChangeToHomeRateHasRefundAmt,
        [DefaultString("Can't change ToCreditorRate when has refund amount.{0}")]
        UnableChangeToCreditorRateHasRefundAmt,
        [DefaultString("Can't change A/P Payment that is revalued.{0}")]
        UnableChangeAPPaymentRevalued,
        [DefaultString("Cannot change local payment amount when has refund amount.{0}")]
        UnableChangeLocalPaymentAmtHasRefundAmt,
        /// <summary>
        /// {0} holds the revalue date and {1} is the trailing slot; only a document date earlier
        /// than the revalue date fits this message.
        /// </summary>
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCannotBeforeRevalueDate,
        [DefaultString("APInvoice: {0} belongs to different creditor.{1}")]
        APIVBelongsDifferentCreditor,
        [DefaultString("APDN: {0} belongs to different creditor.{1}")]
        APDNBelongsDifferentCreditor,
        [DefaultString("Please set default purchase discount account.")]
        SetDefaultPurchaseDiscountAcc,
        [DefaultString("Some of the APInvoice records being knocked off are missing.")]
        SomeAPIVRecordKOMissing,
        [DefaultString("Some of the APDN records being knocked off are missing.")]
        SomeAPDNRecordKOMissing,

        /// <summary>
        /// This block has no trailing slot. The record-not-found messages take an account number or
        /// DocKey as their only argument.
        /// </summary>
        [DefaultString("Can't uncancel A/P Payment that is revalued.")]
        UnableUncancelAPPaymentRevalued,
        [DefaultString("Can't cancel A/P Payment that is revalued.")]
        UnableCancelAPPaymentRevalued,
        [DefaultString("Can't delete A/P Payment that is revalued.")]
        UnableDeleteAPPaymentRevalued,
        [DefaultString("Can't delete payment that has refund amount.")]
        UnableDeletePaymentHasRefundAmt,
        [DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorRecordNotFound,
        [DefaultString("Creditor's currency record not found (AccNo={0}).")]
        CreditorCurrRecordNotFound,
        [DefaultString("Bank account's currency record not found (AccNo={0}).")]
        BankAccCurrRecordNotFound,
        [DefaultString("Cannot change amount of revalued knockoff record.")]
        RevaluedKORecordUnableChangeAmt,
        [DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevaluedKO,

        /// <summary>
        /// The text begins with a space and wraps {0} in brackets, so it reads as a suffix after
        /// another message; for example, {0} = 42 gives " (APPayment[42])".
        /// </summary>
        [DefaultString(" (APPayment[{0}])")]
        APPaymentID,
        /// <summary>
        /// Unlike the A/P Refund version, this text does not end in a newline, so several formatted
        /// entries joined back to back stay on one line.
        /// </summary>
        [DefaultString("{0}. DocKey: {1}-{2}")]
        DocKeyException,
        [DefaultString("{0} opened A/P Payment List window.")]
        OpenedAPPaymentListWindow,
        [DefaultString("Not enough {0} to knock off.")]
        NotEnoughDocDtlToKO,
        [DefaultString("APPayment record not found (DocKey={0}).")]
        APPaymentRecordNotFound,
        /// <summary>
        /// The text ends with a newline, so whatever follows starts on its own line under this
        /// header.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        /// <summary>
        /// In the log lines from here down, {0} is the subject who acted and {1}, where present, is
        /// the A/P payment acted on.
        /// </summary>
        [DefaultString("{0} viewed A/P Payment {1} in edit mode.")]
        ViewAPPaymentInEditMode,
        [DefaultString("{0} viewed A/P Payment {1}.")]
        ViewAPPayment,
        [DefaultString("{0} cancels A/P Payment {1}.")]
        CancelAPPayment,
        [DefaultString("{0} un-cancels A/P Payment {1}.")]
        UncancelAPPayment,
        [DefaultString("{0} edited A/P Payment {1}.")]
        EditedAPPayment,
        [DefaultString("{0} opened Print A/P Payment Listing window.")]
        OpenedPrintAPPaymentListingWindow,
        [DefaultString("{0} inquired on Print A/P Payment Listing.")]
        InquiredPrintAPPaymentListing,
        [DefaultString("Print A/P Payment Listing")]
        PrintAPPaymentListing,
        [DefaultString("{0} created new A/P Payment {1}.")]
        CreateNewAPPayment,
        [DefaultString("{0} updated A/P Payment {1}.")]
        UpdatedAPPayment,
        [DefaultString("{0} deleted A/P Payment {1}.")]
        DeleteAPPayment,
        /// <summary>
        /// These are upper-case posting descriptions with {0} after the dash; for example, {0} = X
        /// yields "IMPORTED SERVICES POSTED FROM A/P PAYMENT - X".
        /// </summary>
        [DefaultString("IMPORTED SERVICES POSTED FROM A/P PAYMENT - {0}")]
        ImportedServicesPostedFromAPPayment,
        [DefaultString("IMPORTED SERVICES POSTED FROM A/P INVOICE - {0}")]
        ImportedServicesPostedFromAPInvoice,
        /// <summary>
        /// The embedded \r\n puts the settings path on a second line; this message has no
        /// placeholder.
        /// </summary>
        [DefaultString("Imported Service Sales account no is empty or invalid.\r\nPlease maintain Imported Service Sales account no at GST Settings -> Imported Service -> Sales Account No.")]
        ImportedServiceSalesAccNoIsEmptyOrInvalid,
        /// <summary>
        /// {0} and {1} describe the knocked-off document, with the second shown in parentheses, and
        /// {2} is the knock-off date.
        /// </summary>
        [DefaultString("Unable to update knock-off {0} ({1}) which has paid Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffAPInvoiceOrAPDN,
        [DefaultString("Customer Accounting posted from A/P Payment - {0}")]
        CustomerAccountingPostedFromAPPayment,
        [DefaultString("Customer Accounting posted from A/P Invoice - {0}")]
        CustomerAccountingPostedFromAPInvoice,
    }
}
