/*
 * Defines the shared vocabulary for A/P refunds: the modes a refund form can open in, the delegate
 * signature for gain/loss handlers, and the localizable message enum. APRefundString repeats many
 * APPaymentString texts, but several members carry different names or positions for the same text.
 * Refund messages are therefore looked up through this enum. Most validation texts end in a {0}
 * slot, while not-found and log messages take their data in {0} and {1}.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.ARAP.APPayment;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    /// <summary>
    /// There are no explicit values, so New is 0 through Print 4. Appending a member keeps existing
    /// numbers stable; inserting one shifts them.
    /// </summary>
    public enum APRefundFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print
    }

    /// <summary>
    /// The delegate follows the sender-plus-args event shape and returns void, so a handler can
    /// hand anything back only through e or by side effects.
    /// </summary>
    public delegate void APRefundGetGainLossEventHandler(object sender, APRefundGetGainLossEventArgs e);


    /// <summary>
    /// Members are numbered from 0 in declaration order like the payment enum, but the two orders
    /// differ. The numeric value of a refund member therefore says nothing about the payment member
    /// with the same text.
    /// </summary>
    [LocalizableString]
    public enum APRefundString
    {
        [DefaultString("A/P Refund")]
        APRefund,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("OR No.")]
        ORNo,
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
        PaymentAmount,
        [DefaultString("Withholding Tax")]
        WithholdingTax,
        [DefaultString("Is RCHQ")]
        IsRCHQ,
        [DefaultString("RCHQ Date")]
        RCQHDate,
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
        /// <summary>
        /// These three texts match their APPaymentString counterparts, but here they sit after the
        /// column captions, whereas BankCharges comes first in the payment enum.
        /// </summary>
        [DefaultString("BANK CHARGES")]
        BankCharges,
        [DefaultString("FOREIGN CURRENCY GAIN")]
        ForeignCurrencyGain,
        [DefaultString("FOREIGN CURRENCY LOSS")]
        ForeignCurrencyLoss,

        /// <summary>
        /// The returned-cheque pair states the rule both ways: a returned cheque needs an RCHQ
        /// date, and any other detail record must have none.
        /// </summary>
        [DefaultString("RCHQ date is empty for returned cheque.{0}")]
        RCHQDateEmptyForReturnedCheque,
        [DefaultString("Can't have RCHQ date for detail record that is not a returned cheque.{0}")]
        UnableHaveRCHQDateForDtlNotReturnedCheque,
        /// <summary>
        /// The bank charge bounds are 0 &lt;= charge &lt;= payment amount and 0 &lt;= tax &lt;=
        /// charge; the upper checks are listed after NoDtlRecordFound.
        /// </summary>
        [DefaultString("Bank charge < 0{0}")]
        BankChargeSmallerThanZero,
        [DefaultString("DocNo is empty.{0}")]
        EmptyDocNo,
        [DefaultString("CreditorCode is empty.{0}")]
        EmptyCreditorCode,
        [DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,
        [DefaultString("ToCreditorRate <= 0{0}")]
        ToCreditorRateSmallerEqualZero,
        [DefaultString("ToHomeRate <= 0{0}")]
        ToHomeRateSmallerEqualZero,
        /// <summary>
        /// After the above-zero bounds, these three state equality rules for the rates: each equal
        /// to 1, or equal to each other.
        /// </summary>
        [DefaultString("ToCreditorRate != 1{0}")]
        ToCreditorRateNotEqualToOne,
        [DefaultString("ToHomeRate != 1{0}")]
        ToHomeRateNotEqualToOne,
        [DefaultString("ToHomeRate != ToCreditorRate{0}")]
        ToHomeRateNotEqualToToCreditorRate,
        [DefaultString("Payment method is empty in detail record.{0}")]
        EmptyPaymentMethodDetail,
        [DefaultString("ToBankRate <= 0 in detail record.{0}")]
        ToBankRateSmallerEqualZeroDetail,
        [DefaultString("PaymentAmt < 0 in detail record.{0}")]
        PaymentAmtSmallerZeroDetail,
        [DefaultString("No detail record found.")]
        NoDtlRecordFound,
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
        /// {0} and {1} take the two totals being compared and {2} is the trailing slot; for
        /// example, 150 against 100 fills the first two slots.
        /// </summary>
        [DefaultString("Total of withholding payment amount {0} cannot greater than total payment amount {1}.{2}")]
        WithholdingAmtCannotGreaterThanPaymentAmt,
        [DefaultString("Withholding tax amount {0} is not equal to total of withholding tax amount {1}.{2}")]
        WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt,
        [DefaultString("PaymentAmt should be {0}{1}")]
        PaymentAmtShouldBeCorrect,
        [DefaultString("KnockOffAmt should be {0}{1}")]
        KnockOffAmtShouldBeCorrect,
        /// <summary>
        /// A single knock-off detail amount must be above zero; {0} is the trailing slot.
        /// </summary>
        [DefaultString("Amount of APRefundKnockOffDetail <= 0{0}")]
        AmtOfAPRefundKODtlSmallerEqualZero,
        /// <summary>
        /// {0} identifies the knock-off entry, {1} the amount it should have, and {2} is the
        /// trailing slot.
        /// </summary>
        [DefaultString("Amount of APRefundKnockOff: {0} should be {1}{2}")]
        AmtOfAPRefundKOShouldBe,
        [DefaultString("Can't have knockoff records for refund that is cancelled.{0}")]
        UnableHaveKOForRefundCancelled,
        [DefaultString("KnockOff amount > Payment amount{0}")]
        KOAmtLargerThanPaymentAmt,
        /// <summary>
        /// Refund knock-offs are checked against A/P payments and APCN records, per these two
        /// messages and the missing-record messages below.
        /// </summary>
        [DefaultString("APPayment: {0} belongs to different creditor.{1}")]
        APPaymentBelongsDifferentCreditor,
        [DefaultString("APCN: {0} belongs to different creditor.{1}")]
        APCNBelongsDifferentCreditor,
        [DefaultString("Can't change A/P Payment that is revalued.{0}")]
        UnableChangeAPPaymentRevalued,
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,
        /// <summary>
        /// This message has no trailing slot: {0} and {1} both describe the document whose
        /// unapplied amount is exceeded. For example, a refund of 500 against 300 unapplied fits
        /// this message.
        /// </summary>
        [DefaultString("RefundAmt > Unapplied amount in {0} : {1}")]
        RefundAmtLargerThanUnappliedAmt,
        [DefaultString("Some of the APPayment records being knocked off are missing.")]
        SomeAPPaymentKnockedOffMissing,
        [DefaultString("Some of the APCN records being knocked off are missing.")]
        SomeAPCNKnockedOffMissing,

        /// <summary>
        /// From here, the messages have no trailing slot; the not-found texts take a DocKey or
        /// account number as their only argument.
        /// </summary>
        [DefaultString("APRefund record not found (DocKey={0}).")]
        APRefundRecordNotFound,
        [DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorRecordNotFound,
        [DefaultString("Can't uncancel A/P Refund that is revalued.")]
        UnableUncancelAPRefundRevalued,
        [DefaultString("Can't cancel A/P Refund that is revalued.")]
        UnableCancelAPRefundRevalued,
        [DefaultString("Can't delete A/P Refund that is revalued.")]
        UnableDeleteAPRefundRevalued,
        [DefaultString("Creditor's currency record not found (AccNo={0}).")]
        CreditorCurrencyRecordNotFound,
        [DefaultString("Bank account's currency record not found (AccNo={0}).")]
        BankAccCurrencyRecordNotFound,
        [DefaultString("Cannot change amount of revalued knockoff record.")]
        UnableChangeAmtRevaluedKO,
        [DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevalueKO,

        /// <summary>
        /// The text ends with a newline, so the listed errors start on the line below this header.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        /// <summary>
        /// Unlike the payment version, this text ends with a newline, so entries appended in turn
        /// each take their own line; for example, {0}=Bad rate, {1}=12, {2}=7 gives "Bad rate.
        /// DocKey: 12-7" and a line break.
        /// </summary>
        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        /// <summary>
        /// In the log lines from here down, {0} is the subject who acted and {1}, where present, is
        /// the A/P refund acted on.
        /// </summary>
        [DefaultString("{0} opened A/P Refund List window.")]
        OpenedAPRefundListWindow,
        [DefaultString("{0} viewed A/P Refund {1} in edit mode.")]
        ViewAPRefundInEditMode,
        [DefaultString("{0} viewed A/P Refund {1}.")]
        ViewAPRefund,
        [DefaultString("{0} cancels A/P Refund {1}.")]
        CancelAPRefund,
        [DefaultString("{0} un-cancels A/P Refund {1}.")]
        UncancelAPRefund,
        [DefaultString("{0} edited A/P Refund {1}.")]
        EditedAPRefund,
        [DefaultString("{0} opened Print A/P Refund Listing window.")]
        OpenedPrintAPRefundListingWindow,
        [DefaultString("{0} inquired on Print A/P Refund Listing.")]
        InquiredPrintAPRefundListing,
        [DefaultString("Print A/P Refund Listing")]
        PrintAPRefundListing,
        [DefaultString("{0} created new A/P Refund {1}.")]
        CreateNewAPRefund,
        [DefaultString("{0} updated A/P Refund {1}.")]
        UpdatedAPRefund,
        [DefaultString("{0} deleted A/P Refund {1}.")]
        DeleteAPRefund,
    }
}
