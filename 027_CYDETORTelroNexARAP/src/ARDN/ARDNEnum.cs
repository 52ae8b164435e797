/*
 * Holds the English default texts for A/R debit note captions, validation errors and activity-log
 * lines in one localizable enum. It also declares three bool-returning delegates through which a
 * handler can answer tax code confirmations. Each member carries its text in a DefaultString
 * attribute. Texts containing {0}, {1} or {2} are format patterns that need that many arguments,
 * and texts with no slot take none. The System.Data, CYDETOR.Data and Tax imports are here for the
 * delegate parameter types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Tax;
namespace CYDETOR.TelroNex.ARAP.ARDN
{
    [LocalizableString()]
    public enum ARDNString
    {
        /// <summary>
        /// Only this member has an explicit value, and each later one is one more than the member
        /// before it, so GLTransactionID is 1, DNNo is 2 and Debtor is 3. Inserting, removing or
        /// reordering a member changes the number of every member after it.
        /// </summary>
        [DefaultString("A/R Debit Note")]
        ARDebitNote = 0,
		[DefaultString("GL Transaction ID")]
        GLTransactionID,
		[DefaultString("DN No.")]
        DNNo,
		[DefaultString("Debtor")]
        Debtor,
		[DefaultString("Journal Type")]
        JournalType,
		[DefaultString("DN Type")]
        DNType,
		[DefaultString("Ref")]
        Ref,
		[DefaultString("Date")]
        Date,
		[DefaultString("Tax Date")]
        TaxDate,
		[DefaultString("Credit Term")]
        CreditTerm,
		[DefaultString("Description")]
		Description,
		[DefaultString("Agent")]
		Agent,
		[DefaultString("Currency Rate")]
        CurrencyRate,
		[DefaultString("Is Debit Journal")]
        IsDebitJournal,
		[DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
		[DefaultString("Rounding Method")]
		RoundingMethod,
		[DefaultString("Detail")]
		Detail,
		[DefaultString("Credit A/C")]
        CreditAC,
		[DefaultString("To Account Rate")]
		ToAccountRate,
		[DefaultString("Project No.")]
        ProjNo,
		[DefaultString("Department No.")]
        DeptNo,
		[DefaultString("Tax Code")]
        TaxType,
		[DefaultString("Tax Rate")]
        TaxRate,
        [DefaultString("Supply/Purchase")]
        SupplyPurchase,
		[DefaultString("Tax")]
        Tax,
		[DefaultString("Amount")]
        Amount,
		[DefaultString("Tax Adjustment")]
        TaxAdjustment,
		[DefaultString("Local Tax Adjustment")]
		LocalTaxAdjustment,
        [DefaultString("Posted from A/R Debit Note")]
        PostedFromARCN,
		/// <summary>
		/// Most validation texts from here end in a bare {0}, so each expects one argument, which
		/// is joined straight onto the sentence with no separator.
		/// </summary>
		[DefaultString("DocNo is empty.{0}")]
        EmptyDocNo,
		[DefaultString("DebtorCode is emtpy.{0}")]
        EmptyDebtorCode,
		[DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,		
		[DefaultString("DisplayTerm is empty.{0}")]
        EmptyDisplayTerm,
		[DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,
		[DefaultString("CurrencyCode must follow debtor's currency.{0}")]
        CurrencyCodeMustFollowDebtorCurrency,
		/// <summary>
		/// These rate texts name their cases by condition: a currency or to-tax rate of zero or
		/// less, a rate other than 1, and a to-tax rate that differs from the currency rate.
		/// </summary>
		[DefaultString("CurrencyRate <= 0{0}")]
        CurrencyRateSmallerEqualZero,
		[DefaultString("ToTaxCurrencyRate <= 0{0}")]
        ToTaxCurrencyRateSmallerEqualZero,
		[DefaultString("CurrencyRate != 1{0}")]
        CurrencyRateNotEqualToOne,
		[DefaultString("ToTaxCurrencyRate != 1{0}")]
        ToTaxCurrencyRateNotEqualToOne,
		[DefaultString("ToTaxCurrencyRate != CurrencyRate{0}")]
        ToTaxCurrencyRateNotEqualToCurrencyRate,		
		[DefaultString("Can't delete detail record which has knocked off amount.{0}")]
        UnableDeleteDtlHasKOAmt,
		/// <summary>
		/// This text has no slot and takes no argument, and the same holds for
		/// LocalPaymentAmtSmallerThanZero further down.
		/// </summary>
		[DefaultString("KnockOffAmount > NetAmount in detail record")]
        KOAmtLargerThanNetAmtInDtl,
		[DefaultString("KnockOffAmount of detail record < 0{0}")]
        KOAmtDtlSmallerEqualZero,
		[DefaultString("Can't change ProjNo of detail record which has knock off amount.{0}")]
        UnableChangeProjNoDtlHasKOAmt,
		[DefaultString("Can't change DeptNo of detail record which has knock off amount.{0}")]
        UnableChangeDeptNoDtlHasKOAmt,
		[DefaultString("Can't set amount for detail record which AccNo is empty.{0}")]
        UnableSetAmtForDtlAccNoEmpty,
		[DefaultString("ToAccountRate <= 0 in detail record.{0}")]
        ToAccountRateSmallerEqualZeroInDtl,
		[DefaultString("Can't set tax without a TaxType in detail record.{0}")]
        UnableSetTaxWithoutTaxTypeInDtl,
		[DefaultString("Can't set tax adjustment without a TaxType in detail record{0}")]
        UnableSetTaxAdjustmentWithoutTaxTypeInDtl,
		[DefaultString("Can't set local tax adjustment without a TaxType in detail record{0}")]
        UnableSetLocalTaxAdjustmentWithoutTaxTypeInDtl,
		[DefaultString("TaxType must be selected.{0}")]
        TaxTypeMustSelected,
        /// <summary>
        /// This text has no slot. It says a document mixing accrual-basis and payment-basis tax
        /// codes cannot be saved.
        /// </summary>
        [DefaultString("This document does not allow to save, because it contains accrual and payment basis tax code.")]
        DocumentContainsAccrualAndPaymentBasisTaxCode,
		/// <summary>
		/// Each totals text takes two arguments: {0} is the value the total should be, and {1}
		/// follows it. TaxShouldBeCorrect alone puts a space between the two.
		/// </summary>
		[DefaultString("NetTotal should be {0}{1}")]
        NetTotalShouldBeCorrect,
		[DefaultString("Tax should be {0} {1}")]
        TaxShouldBeCorrect,
		[DefaultString("Total should be {0}{1}")]
        TotalShouldBeCorrect,
		[DefaultString("LocalNetTotal should be {0}{1}")]
        LocalNetTotalShouldBeCorrect,
		[DefaultString("LocalTax should be {0}{1}")]
        LocalTaxShouldBeCorrect,
		[DefaultString("LocalTotal should be {0}{1}")]
        LocalTotalShouldBeCorrect,
		[DefaultString("PaymentAmt should be {0}{1}")]
        PaymentAmtShouldBeCorrect,
		[DefaultString("Outstanding should be {0}{1}")]
        OutstandingShouldBeCorrect,
		[DefaultString("Can't change debtor when has payment.{0}")]
        UnableChangeDebtorWhenHasPayment,
		[DefaultString("Can't change currency code when has payment.{0}")]
        UnableChangeCurrCodeWhenHasPayment,
		[DefaultString("Can't change currency rate when has payment.{0}")]
        UnableChangeCurrencyRateWhenHasPayment,
		[DefaultString("LocalPaymentAmt < 0")]
        LocalPaymentAmtSmallerThanZero,
		[DefaultString("Cannot cancel debit note that has payments.{0}")]
        UnableCancelDNHasPayment,
		[DefaultString("Can't cancel A/R Debit Note that is revalued.{0}")]
        UnableCancelARDNRevalued,
		[DefaultString("Can't uncancel A/R Debit Note that is revalued.{0}")]
        UnableUncancelARDNRevalued,
		[DefaultString("Can't change A/R Debit Note that is revalued.{0}")]
        UnableChangeARDNRevalued,
		[DefaultString("Cannot change local net total when has payment amount.{0}")]
        UnableChangeLocalNetTotalWhenHasPaymentAmt,
		[DefaultString("Cannot cancel ARInvoice that has bad debt relief.")]
        CannotCancelARDNThatHasBadDebtRelief,
		[DefaultString("Cannot change AR Debit Note document date that has bad debt or bad debt relief.")]
        CannotChangeARDNThatHasBadDebtOrBadDebtRelief,
		/// <summary>
		/// Both date texts take two arguments: {0} is the date the document date is compared with,
		/// and {1} follows it directly.
		/// </summary>
		[DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevalueDate,
		[DefaultString("Document date cannot after the Tax date: {0}{1}")]
        DocDateCantAfterTaxDate,
		[DefaultString("Empty Deferred Input Tax Account in Tax Setting.")]
        EmptyDeferredInputTaxAccount,
        [DefaultString("Empty Deferred Output Tax Account in Tax Setting.")]
        EmptyDeferredOutputTaxAccount,
        /// <summary>
        /// {0} receives the DocKey or AccNo that was looked up and not found.
        /// </summary>
        [DefaultString("ARDN record not found (DocKey={0}).")]
        ARDNRecordNotFound,
		[DefaultString("Debtor record not found (AccNo={0}).")]
        DebtorRecordNotFound,
		[DefaultString("Can't delete A/R debit note that is revalued.")]
        UnableDeleteARDNRevalued,
		[DefaultString("Can't delete A/R debit note that has payment.")]
        UnableDeleteARDNHasPayment,
		/// <summary>
		/// The header ends in a newline, and each DocKeyException line also ends in one, so the two
		/// can be concatenated into a multi-line list. DocKeyException puts {0} before ". DocKey: "
		/// and joins {1} and {2} with a hyphen.
		/// </summary>
		[DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
		[DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
		/// <summary>
		/// The remaining texts are window captions and activity-log lines. In sentences such as
		/// ViewARDN, {0} is the sentence subject and {1} names the debit note.
		/// </summary>
		[DefaultString("{0} opened A/R Debit Note List window.")]
        OpenedARDNListWindow,
		[DefaultString("A/R Debit Note {0}")]
        ARDN,
		[DefaultString("{0} viewed A/R Debit Note {1} in edit mode.")]
        ViewARDNInEditMode,
		[DefaultString("{0} viewed A/R Debit Note {1}.")]
        ViewARDN,
		[DefaultString("{0} cancels A/R Debit Note {1}.")]
        CancelARDN,
		[DefaultString("{0} un-cancels A/R Debit Note {1}.")]
        UncancelARDN,
		[DefaultString("{0} edited A/R Debit Note {1}.")]
        EditedARDN,
		[DefaultString("{0} opened Print A/R Debit Note Listing window.")]
        OpenedPrintARDNListingWindow,
		[DefaultString("{0} inquired on Print A/R Debit Note Listing.")]
        InquiredPrintARDNListing,
        [DefaultString("Batch Print A/R Debit Note")]
        BatchPrintARDN,
		[DefaultString("Print A/R Debit Note Listing")]
        PrintARDNListing,
		[DefaultString("{0} created new A/R Debit Note {1}.")]
        CreateNewARDN,
		[DefaultString("{0} updated A/R Debit Note {1}.")]
        UpdatedARDN,
		[DefaultString("{0} deleted A/R Debit Note {1}.")]
        DeleteARDN
    }

    /// <summary>
    /// The handler receives the account number, the tax code and whether that code is a capital
    /// goods code, and returns the yes/no answer. With several handlers attached, the call returns
    /// only the last handler's result.
    /// </summary>
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);

    /// <summary>
    /// This delegate takes no arguments, so the handler answers yes or no from its own state. With
    /// several handlers attached, only the last result comes back.
    /// </summary>
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    /// <summary>
    /// The handler receives the database setting, a DataTable and a TaxTransSeverity, and its bool
    /// result is the answer returned to the caller.
    /// </summary>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
