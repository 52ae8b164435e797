/*
 * Holds the English default texts for A/R invoice captions, validation errors and activity-log
 * lines in one localizable enum. It also declares three bool-returning delegates through which a
 * handler can confirm tax code choices. No member sets a value, so each takes its position
 * counting from 0: ARInvoice is 0 and InvoiceNo is 2. Texts with {0}, {1} or {2} are format
 * patterns that need that many arguments, and texts with none take no argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    [LocalizableString()]
    public enum ARInvoiceString
    {
        /// <summary>
        /// Adding, removing or moving a member renumbers every member after it, which matters
        /// wherever the numeric value rather than the name is kept.
        /// </summary>
        [DefaultString("A/R Invoice")]
        ARInvoice,
		[DefaultString("GL Transaction ID")]
        GLTransactionID,
		[DefaultString("Invoice No.")]
        InvoiceNo,
		[DefaultString("Debtor")]
        Debtor,
		[DefaultString("Journal Type")]
        JournalType,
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
		[DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
		[DefaultString("Rounding Method")]
		RoundingMethod,
		[DefaultString("Detail")]
		Detail,
		[DefaultString("Sales A/C")]
        SalesAC,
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
		[DefaultString("Tax")]
        Tax,
		[DefaultString("Amount")]
        Amount,
		[DefaultString("Tax Adjustment")]
        TaxAdjustment,
		[DefaultString("Local Tax Adjustment")]
		LocalTaxAdjustment,
		/// <summary>
		/// Most validation texts from here end in a bare {0}, so the single argument they take is
		/// joined straight after the sentence with no separator.
		/// </summary>
		[DefaultString("DocNo is empty.{0}")]
        EmptyDocNo,
		[DefaultString("DebtorCode is empty.{0}")]
        EmptyDebtorCode,
		[DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,		
		[DefaultString("DisplayTerm is empty.{0}")]
        EmptyDisplayTerm,
		[DefaultString("CurrencyCode is emtpy.{0}")]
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
		[DefaultString("KnockOffAmount of detail record < 0{0}")]
        KnockOffAmtOfDtlSmallerThanZero,
		[DefaultString("Can't change ProjNo of detail record which has knock off amount.{0}")]
        UnableChangeProjNoDtlHasKOAmt,
		[DefaultString("Can't change DeptNo of detail record which has knock off amount.{0}")]
        UnableChangeDeptNoDtlHasKOAmt,
		[DefaultString("Can't set amount for detail record which AccNo is empty.{0}")]
        UnableSetAmtForDtlWhichAccNoEmpty,		
		[DefaultString("ToAccountRate <= 0 in detail record.{0}")]
        ToAccRateSmallerEqualZeroInDtl,
		/// <summary>
		/// This text has no slot, unlike the knock-off texts around it, so it takes no argument.
		/// </summary>
		[DefaultString("KnockOffAmount > NetAmount in detail record")]
        KOAmtLargerThanNetAmtInDtl,
		[DefaultString("Can't set tax without a TaxType in detail record.{0}")]
        UnableSetTaxWithoutTaxTypeInDtl,
		[DefaultString("Can't set tax adjustment without a TaxType in detail record{0}")]
        UnableSetTaxAdjustmentWithoutTaxTypeInDtl,
		[DefaultString("Can't set local tax adjustment without a TaxType in detail record{0}")]
        UnableSetLocalTaxAdjustmentWithoutTaxTypeInDtl,
		[DefaultString("TaxType must be selected.{0}")]
        TaxTypeMustBeSelected,
        /// <summary>
        /// This text has no slot. It says a document mixing accrual-basis and payment-basis tax
        /// codes cannot be saved.
        /// </summary>
        [DefaultString("This document does not allow to save, because it contains accrual and payment basis tax code.")]
        DocumentContainsAccrualAndPaymentBasisTaxCode,
		/// <summary>
		/// Each totals text takes two arguments: {0} is the value the total should be, and {1} is
		/// joined right after it.
		/// </summary>
		[DefaultString("NetTotal should be {0}{1}")]
        NetTotalShouldBeCorrect,
		[DefaultString("Tax should be {0}{1}")]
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
		[DefaultString("Can't change debtor when has payment.{0}")]
        UnableChangeDebtorWhenHasPayment,
		[DefaultString("Can't change currency code when has payment.{0}")]
        UnableChangeCurrCodeWhenHasPayment,
		[DefaultString("Can't change currency rate when has payment.{0}")]
        UnableChangeCurrRateWhenHasPayment,
		[DefaultString("LocalPaymentAmt < 0{0}")]
        LocalPaymentAmtLessThanZero,
		[DefaultString("Outstanding should be {0}{1}")]
        OutstandingShouldBeCorrect,
		[DefaultString("Can't cancel A/R Invoice that is revalued.{0}")]
        UnableCancelARIVRevalued,
		[DefaultString("Can't uncancel A/R Invoice that is revalued.{0}")]
        UnableUncancelARIVRevalued,
		[DefaultString("Can't change A/R Invoice that is revalued.{0}")]
        UnableChangeARIVRevalued,
		/// <summary>
		/// Both date texts take two arguments: {0} is the date the document date is compared with,
		/// and {1} follows it directly.
		/// </summary>
		[DefaultString("Document date cannot before the revalued date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,
		[DefaultString("Document date cannot after the Tax date: {0}{1}")]
        DocDateCantAfterTaxDate,		
		/// <summary>
		/// This is the only deferred tax account text in this enum. It takes no argument.
		/// </summary>
		[DefaultString("Empty Deferred Output Tax Account in Tax Setting.")]
        EmptyDeferredOutputTaxAccount,
		[DefaultString("Cannot change local net total when has payment amount.{0}")]
        UnableChangeLocalNetTotalWhenHasPaymentAmt,
		[DefaultString("Cannot cancel ARInvoice that has bad debt relief.")]
        CannotCancelARInvoiceThatHasBadDebtRelief,
		[DefaultString("Cannot change ARInvoice document date that has bad debt or bad debt relief.")]
        CannotChangeARInvoiceThatHasBadDebtOrBadDebtRelief,
		/// <summary>
		/// {0} receives the DocKey or AccNo that was looked up and not found.
		/// </summary>
		[DefaultString("ARInvoice record not found (DocKey={0}).")]
        ARIVRecordNotFound,
		[DefaultString("Debtor record not found (AccNo={0}).")]
        DebtorRecordNotFound,
		/// <summary>
		/// The header ends in a newline and each DocKeyException line does too, so the two can be
		/// concatenated into a multi-line list. DocKeyException puts {0} before ". DocKey: " and
		/// joins {1} and {2} with a hyphen.
		/// </summary>
		[DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
		[DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
		/// <summary>
		/// This cancel text has no slot, so unlike most error texts here it takes no argument.
		/// </summary>
		[DefaultString("Cannot cancel invoice that has payments.")]
        UnableCancelIVHasPayment,
		/// <summary>
		/// In the log sentences, {0} is the sentence subject and {1} names the invoice.
		/// </summary>
		[DefaultString("{0} opened A/R Invoice List window.")]
        OpenedARInvoiceListWindow,
		[DefaultString("{0} viewed A/R Invoice {1} in edit mode.")]
        ViewARInvoiceInEditMode,
		[DefaultString("{0} viewed A/R Invoice {1}.")]
        ViewARInvoice,
		[DefaultString("{0} cancels A/R Invoice {1}.")]
        CancelARInvoice,
		[DefaultString("{0} un-cancels A/R Invoice {1}.")]
        UncancelARInvoice,
		[DefaultString("{0} edited A/R Invoice {1}.")]
        EditedARInvoice,
		[DefaultString("{0} opened Print A/R Invoice Listing window.")]
        OpenedPrintARInvoiceListingWindow,
		[DefaultString("{0} inquired on Print A/R Invoice Listing.")]
        InquiredPrintARInvoiceListing,
		[DefaultString("Print A/R Invoice Listing")]
        PrintARInvoiceListing,
		[DefaultString("{0} created new A/R Invoice {1}.")]
        CreateNewARInvoice,
		[DefaultString("{0} updated A/R Invoice {1}.")]
        UpdatedARInvoice,
		[DefaultString("{0} deleted A/R Invoice {1}.")]
        DeleteARInvoice
    }

    /// <summary>
    /// The handler receives the account number, the tax code and whether that code is a capital
    /// goods code, and returns the yes/no answer. With several handlers attached, only the last
    /// result is returned.
    /// </summary>
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);

    /// <summary>
    /// This delegate takes no arguments, so the handler answers yes or no from its own state.
    /// </summary>
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    /// <summary>
    /// The handler receives the database setting, a DataTable and a TaxTransSeverity, and its bool
    /// result is the caller's answer.
    /// </summary>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
