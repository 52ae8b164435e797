/*
 * Holds the A/R payment module's two confirmation delegate types and the enum whose members key
 * its localizable texts, each member carrying its default wording in a DefaultString attribute.
 * Nothing here runs. Callers pick a member and fill its composite-format slots, so the number of
 * {n} placeholders in a default text sets how many arguments a formatter must receive. Most
 * validation messages end in a bare {0}. The audit messages instead start with {0} and name the
 * payment in {1}.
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

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    /// <summary>
    /// Takes no arguments and returns a bool, so the raiser can branch on the handler's answer. A
    /// handler that needs context must get it from its own state.
    /// </summary>
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    /// <summary>
    /// Hands the handler the database setting, a DataTable and a Tax.TaxTransSeverity, and expects
    /// a bool back. The ARRefund namespace declares a delegate with the same name and signature,
    /// but the two are distinct types. One method can be wrapped in either, yet an instance of one
    /// cannot be assigned to the other.
    /// </summary>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, Tax.TaxTransSeverity taxTransSeverity);

    /// <summary>
    /// No member has an explicit value, so each takes its number from its position, starting at
    /// zero. Inserting or removing a member renumbers every member after it, which matters wherever
    /// the numeric value is kept rather than the name.
    /// </summary>
    [LocalizableString]
    public enum ARPaymentString
    {
        [DefaultString("A/R Payment")]
        ARPayment,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("Or No.")]
        OrNo,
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
        [DefaultString("FOREIGN CURRENCY GAIN")]
        ForeignCurrencyGain,
        [DefaultString("FOREIGN CURRENCY LOSS")]
        ForeignCurrencyLoss,
        [DefaultString("POSTED FROM A/R PAYMENT - {0}")]
        PostFromARPayment,
        /// <summary>
        /// From here the validation messages end in a {0} placed straight after the text with no
        /// space, so whatever fills it must bring its own leading space. ARPaymentID, which starts
        /// with a space, has that shape.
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
        [DefaultString("Payment method is empty in detail record.{0}")]
        EmptyPaymentMethodInDtl,
        [DefaultString("ToBankRate <= 0 in detail record{0}")]
        ToBankRateSmallerEqualZeroInDtl,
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
        /// Takes three arguments in order: the withholding total, the payment total and the
        /// trailing suffix. With String.Format, passing fewer than three throws a FormatException.
        /// </summary>
        [DefaultString("Total of withholding payment amount {0} cannot greater than total payment amount {1}.{2}")]
        WithholdingAmtCannotGreaterThanPaymentAmt,
        [DefaultString("Withholding tax amount {0} is not equal to total of withholding tax amount {1}.{2}")]
        WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt,
        /// <summary>
        /// Has two slots: {0} takes the expected payment amount and {1} the suffix, which follows
        /// the number directly.
        /// </summary>
        [DefaultString("PaymentAmt should be {0}{1}")]
        PaymentAmtShouldBeCorrect,
        [DefaultString("Amount of ARPaymentKnockOffDetail <= 0{0}")]
        AmtOfARPaymentKODtlSmallerEqualZero,
        /// <summary>
        /// Has three slots: {0} identifies the knock-off, {1} is the expected amount and {2} is the
        /// suffix.
        /// </summary>
        [DefaultString("Amount of ARPaymentKnockOff: {0} should be {1}{2}")]
        AmtOfARPaymentKOShouldBe,
        [DefaultString("Can't have knockoff records for payment that is cancelled.{0}")]
        UnableHaveKOForPaymentCancelled,
        [DefaultString("KnockOffAmt should be {0}{1}")]
        KOAmtShouldBeCorrect,
        [DefaultString("RefundAmt < 0{0}")]
        RefundAmtSmallerThanZero,
        [DefaultString("KnockOff amount > Payment amount{0}")]
        KOAmtLargerThanPaymentAmt,
        [DefaultString("Cannot cancel payment that has refund amount.{0}")]
        UnableCancelPaymentHasRefundAmt,
        [DefaultString("Can't change debtor when has refund amount.{0}")]
        UnableChangeDebtorHasRefundAmt,
        [DefaultString("Can't change currency code when has refund amount.{0}")]
        UnableChangeCurrCodeHasRefundAmt,
        [DefaultString("Can't change ProjNo when has refund amount.{0}")]
        UnableChangeProjNoHasRefundAmt,
        [DefaultString("Can't change DeptNo when has refund amount.{0}")]
        UnableChangeDeptNoHasRefundAmt,
        [DefaultString("Can't change ToHomeRate when has refund amount.{0}")]
        UnableChangeToHomeRateHasRefundAmt,
        [DefaultString("Can't change ToDebtorRate when has refund amount.{0}")]
        UnableChangeToDebtorRateHasRefundAmt,
        [DefaultString("ARInvoice: {0} belongs to different debtor.{1}")]
        ARIVBelongsDifferentDebtor,
        [DefaultString("ARDN: {0} belongs to different debtor.{1}")]
        ARDNBelongsDifferentDebtor,
        [DefaultString("Can't change A/R Payment that is revalued.{0}")]
        UnableChangeARPaymentRevalued,
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevalueDate,
        [DefaultString("Cannot change local payment amount when has refund amount.{0}")]
        UnableChangeLocalPaymentAmtHasRefundAmt,
        /// <summary>
        /// Unlike the validation texts above, these lookup messages have no trailing suffix slot;
        /// {0} here takes the kind of record that ran short.
        /// </summary>
        [DefaultString("Not enough {0} to knock off.")]
        NotEnoughDocDetailToKO,
        [DefaultString("Some of the ARInvoice records being knocked off are missing.")]
        SomeARIVKOMissing,
        [DefaultString("Some of the ARDN records being knocked off are missing.")]
        SomeARDNKOMissing,
        /// <summary>
        /// Where there is an identifier slot it sits inside the parentheses, e.g. a key of 15 reads
        /// "(DocKey=15)".
        /// </summary>
        [DefaultString("ARPayment record not found (DocKey={0}).")]
        ARPaymentNotFound,
        [DefaultString("Can't uncancel A/R Payment that is revalued.")]
        UnableUncancelARPaymentRevalued,
        [DefaultString("Can't cancel A/R Payment that is revalued.")]
        UnableCancelARPaymentRevalued,
        [DefaultString("Can't delete A/R Payment that is revalued.")]
        UnableDeleteARPaymentRevalued,
        [DefaultString("Can't delete payment that has refund amount.")]
        UnableDeletePaymentHasRefundAmt,
        [DefaultString("Debtor record not found (AccNo={0}).")]
        DebtorRecordNotFound,
        [DefaultString("Debtor's currency record not found (AccNo={0}).")]
        DebtorCurrencyRecordNotFound,
        [DefaultString("Bank account's currency record not found (AccNo={0}).")]
        BankAccCurrencyRecordNotFound,
        [DefaultString("Tranfered amount overflow in updating ARDeposit (DocKey={0})")]
        TranferedAmtOverFlowInUpdatingARDeposit,
        [DefaultString("Cannot change amount of revalued knockoff record.")]
        UnableChangeAmtRevaluedKO,
        [DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevaluedKO,
        /// <summary>
        /// This heading and DocKeyException both end in a newline. A heading followed by several
        /// appended DocKeyException texts therefore gives one error per line.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        /// <summary>
        /// Has three slots, with {1} and {2} printed either side of the hyphen. With values 1, 42
        /// and X it reads "1. DocKey: 42-X" followed by a newline.
        /// </summary>
        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        [DefaultString("Please set default discount account.")]
        SetDefaultDiscountAcc,
        /// <summary>
        /// Begins with a space and wraps {0} in ARPayment[...], so 42 gives " (ARPayment[42])".
        /// That is the shape the bare trailing {0} of the validation texts expects.
        /// </summary>
        [DefaultString(" (ARPayment[{0}])")]
        ARPaymentID,
        [DefaultString("No detail record found.")]
        NoDetailRecordFound,
        /// <summary>
        /// From here the audit-style texts put {0} first and the payment in {1}; the listing texts
        /// have only {0}.
        /// </summary>
        [DefaultString("{0} opened A/R Payment List window.")]
        OpenedARPaymentListWindow,
        [DefaultString("{0} viewed A/R Payment {1} in edit mode.")]
        ViewARPaymentInEditMode,
        [DefaultString("{0} viewed A/R Payment {1}.")]
        ViewARPayment,
        [DefaultString("{0} cancels A/R Payment {1}.")]
        CancelARPayment,
        [DefaultString("{0} un-cancels A/R Payment {1}.")]
        UncancelARPayment,
        [DefaultString("{0} edited A/R Payment {1}.")]
        EditedARPayment,
        [DefaultString("{0} opened Print A/R Payment Listing window.")]
        OpenedPrintARPaymentListingWindow,
        [DefaultString("{0} inquired on Print A/R Payment Listing.")]
        InquiredPrintARPaymentListing,
        [DefaultString("Print A/R Payment Listing")]
        PrintARPaymentListing,
        [DefaultString("{0} created new A/R Payment {1}.")]
        CreateNewARPayment,
        [DefaultString("{0} updated A/R Payment {1}.")]
        UpdatedARPayment,
        [DefaultString("{0} deleted A/R Payment {1}.")]
        DeleteARPayment,
        /// <summary>
        /// Has three slots and no trailing suffix: {0} follows the word knock-off, {1} sits in
        /// parentheses after it and {2} is the knock-off date.
        /// </summary>
        [DefaultString("Unable to update knock-off {0} ({1}) which has claimed Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffARInvoiceOrARDN,
    }
}
