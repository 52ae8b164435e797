/*
 * Holds the A/R refund module's form-action enum, its delegate types and the enum that keys its
 * localizable texts, with default wording in DefaultString attributes. Nothing here runs. Callers
 * choose a member and fill its composite-format slots, so the count of {n} placeholders in a
 * default text sets how many arguments a formatter needs. The two confirmation delegates repeat
 * the ARPayment ones by name and signature, but because they are declared in this namespace they
 * are separate types.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;
using CYDETOR.Data;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using CYDETOR.TelroNex.ARAP;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    /// <summary>
    /// The five actions take implicit values 0 through 4 in declaration order, with New as 0, so
    /// reordering them changes those numbers.
    /// </summary>
    public enum ARRefundFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print,
    }

    /// <summary>
    /// Returns nothing, so a handler can pass a result back only through the
    /// ARRefundGetGainLossEventArgs it receives or through state it shares with the raiser. It
    /// follows the standard sender/args event shape.
    /// </summary>
    public delegate void ARRefundGetGainLossEventHandler(object sender, ARRefundGetGainLossEventArgs e);

    /// <summary>
    /// Has the same name and signature as the ARPayment delegate but is a distinct type. One method
    /// fits both, but a delegate instance of one does not convert to the other.
    /// </summary>
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    /// <summary>
    /// Gets the database setting, a DataTable and a Tax.TaxTransSeverity, and answers with a bool
    /// the raiser can branch on.
    /// </summary>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, Tax.TaxTransSeverity taxTransSeverity);

    /// <summary>
    /// No member has an explicit value, so each one's number is its position counted from zero.
    /// This list shares many names with ARPaymentString, but as a separate enum its values cannot
    /// be compared with those of ARPaymentString without a cast.
    /// </summary>
    [LocalizableString]
    public enum ARRefundString
    {
        [DefaultString("A/R Refund")]
        ARRefund,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("PV No.")]
        PVNo,
        [DefaultString("Debtor")]
        Debtor,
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
        [DefaultString("To Debtor Rate")]
        ToDebtorRate,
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
        /// <summary>
        /// ARPaymentString has no member with this name, so from here on same-named members of the
        /// two enums hold different numbers. For example, ForeignCurrencyGain is 32 in
        /// ARPaymentString but 33 here.
        /// </summary>
        [DefaultString("BANK CHARGES")]
        BankCharges,
        [DefaultString("FOREIGN CURRENCY GAIN")]
        ForeignCurrencyGain,
        [DefaultString("FOREIGN CURRENCY LOSS")]
        ForeignCurrencyLoss,
        /// <summary>
        /// Validation messages end in a bare {0} that directly follows the text, so its filler must
        /// bring any leading space. ARRefundID, which opens with a space, has that shape.
        /// </summary>
        [DefaultString("DocNo is empty.{0}")]
        EmptyDocNo,
        [DefaultString("DebtorCode is empty.{0}")]
        EmptyDebtorCode,
        [DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,
        [DefaultString("ToDebtorRate <= 0{0}")]
        ToDebtorRateSmallerEqualZero,
        [DefaultString("ToHomeRate <= 0{0}")]
        ToHomeRateSmallerEqualZero,
        [DefaultString("ToDebtorRate != 1{0}")]
        ToDebtorRateNotEqualToOne,
        [DefaultString("ToHomeRate != 1{0}")]
        ToHomeRateNotEqualToOne,
        [DefaultString("ToHomeRate != ToDebtorRate{0}")]
        ToHomeRateNotEqualToToDebtorRate,
        /// <summary>
        /// Sits among the validation texts with no trailing {0}, whereas ARPaymentString places its
        /// NoDetailRecordFound later, among the audit texts.
        /// </summary>
        [DefaultString("No detail record found.")]
        NoDetailRecordFound,
        [DefaultString("Payment method is empty in detail record.{0}")]
        PaymentMethodIsEmptyInDtl,
        [DefaultString("ToBankRate <= 0 in detail record{0}")]
        ToBankRateSmallerEqualZero,
        [DefaultString("PaymentAmt < 0 in detail record.{0}")]
        PaymentAmtSmallerThanZeroInDtl,
        [DefaultString("Can't have RCHQ date for detail record that is not a returned cheque.{0}")]
        UnableHaveRCHQDateForDtlNotReturnedCheque,
        [DefaultString("RCHQ date is empty for returned cheque.{0}")]
        RCHQDateIsEmptyForReturnedCheque,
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
        /// Takes three slots in order: the withholding total, the payment total and the suffix.
        /// String.Format given fewer arguments throws a FormatException.
        /// </summary>
        [DefaultString("Total of withholding payment amount {0} cannot greater than total payment amount {1}.{2}")]
        WithholdingAmtCannotGreaterThanPaymentAmt,
        [DefaultString("Withholding tax amount {0} is not equal to total of withholding tax amount {1}.{2}")]
        WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt,
        [DefaultString("PaymentAmt should be {0}{1}")]
        PaymentAmtShouldBeCorrect,
        [DefaultString("Amount of ARRefundKnockOffDetail <= 0{0}")]
        AmtOfARRefundKODtlSmallerThanZero,
        [DefaultString("Amount of ARRefundKnockOffDetail <= 0{0}")]
        AmtOfARRefundKODtlSmallerEqualZero,
        /// <summary>
        /// {0} identifies the knock-off record, {1} is the expected amount and {2} is the suffix.
        /// </summary>
        [DefaultString("Amount of ARRefundKnockOff: {0} should be {1}{2}")]
        AmtOfARRefundKOShouldBe,
        [DefaultString("Can't have knockoff records for refund that is cancelled.{0}")]
        UnableHaveKOForRefundCancelled,
        [DefaultString("KnockOffAmt should be {0}{1}")]
        KOAmtShouldBeCorrect,
        [DefaultString("KnockOff amount > Payment amount{0}")]
        KOAmtLargerThanPaymentAmt,
        [DefaultString("ARPayment: {0} belongs to different debtor.{1}")]
        ARPaymentBelongsDifferentDebtor,
        [DefaultString("ARCN: {0} belongs to different debtor.{1}")]
        ARCNBelongsDifferentDebtor,
        [DefaultString("Can't change A/R Refund that is revalued.{0}")]
        UnableChangeARRefundRevalued,
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevalueDate,
        /// <summary>
        /// Unlike its neighbours it has no suffix slot: {0} follows "in" and {1} follows the colon,
        /// so values A and 5 end the text with "in A : 5".
        /// </summary>
        [DefaultString("RefundAmt > Unapplied amount in {0} : {1}")]
        RefundAmtLargerThanUnappliedAmtIn,
        [DefaultString("Not enough {0} to knock off.")]
        NotEnoughDtlToKO,
        [DefaultString("Some of the ARPayment records being knocked off are missing.")]
        SomeARPaymentKOMissing,
        [DefaultString("Some of the ARCN records being knocked off are missing.")]
        SomeARCNKOMissing,
        [DefaultString("ARRefund record not found (DocKey={0}).")]
        ARRefundRecordNotFound,
        [DefaultString("Can't uncancel A/R Refund that is revalued.")]
        UnableUncancelARRefundRevalued,
        [DefaultString("Can't cancel A/R Refund that is revalued.")]
        UnableCancelARRefundRevalued,
        [DefaultString("Can't delete A/R Refund that is revalued.")]
        UnableDeleteARRefundRevalued,
        [DefaultString("Debtor record not found (AccNo={0}).")]
        DebtorRecordNotFound,
        [DefaultString("Debtor's currency record not found (AccNo={0}).")]
        DebtorCurrencyRecordNotFound,
        [DefaultString("Bank account's currency record not found (AccNo={0}).")]
        BankAccCurrencyRecordNotFound,
        [DefaultString("Cannot change amount of revalued knockoff record.")]
        UnableChangeAmtRevaluedKO,
        [DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevaluedKO,
        /// <summary>
        /// Ends in a newline like DocKeyException, so the heading and the DocKeyException texts
        /// appended after it come out one per line.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        /// <summary>
        /// Opens with a space, so 7 gives " (ARRefund[7])", the shape the trailing {0} of the
        /// validation texts expects.
        /// </summary>
        [DefaultString(" (ARRefund[{0}])")]
        ARRefundID,
        /// <summary>
        /// From here the audit-style texts put {0} first and the refund in {1}; the listing texts
        /// have only {0}.
        /// </summary>
        [DefaultString("{0} opened A/R Refund List window.")]
        OpenedARRefundListWindow,
        [DefaultString("{0} viewed A/R Refund {1} in edit mode.")]
        ViewARRefundInEditMode,
        [DefaultString("{0} viewed A/R Refund {1}.")]
        ViewARRefund,
        [DefaultString("{0} cancels A/R Refund {1}.")]
        CancelARRefund,
        [DefaultString("{0} un-cancels A/R Refund {1}.")]
        UncancelARRefund,
        [DefaultString("{0} edited A/R Refund {1}.")]
        EditedARRefund,
        [DefaultString("{0} opened Print A/R Refund Listing window.")]
        OpenedPrintARRefundListingWindow,
        [DefaultString("{0} inquired on Print A/R Refund Listing.")]
        InquiredPrintARRefundListing,
        [DefaultString("Print A/R Refund Listing")]
        PrintARRefundListing,
        [DefaultString("{0} created new A/R Refund {1}.")]
        CreateNewARRefund,
        [DefaultString("{0} updated A/R Refund {1}.")]
        UpdatedARRefund,
        [DefaultString("{0} deleted A/R Refund {1}.")]
        DeleteARRefund,
        // The refund's voucher report name (the {0} of CashBookString.CashBook).
        [DefaultString("Payment Voucher")]
        PaymentVoucherReport,
    }
}
