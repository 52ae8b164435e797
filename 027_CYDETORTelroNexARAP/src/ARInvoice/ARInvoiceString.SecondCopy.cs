/*
 * Defines the localizable texts for the A/R invoice module as an enum marked LocalizableString,
 * with each member's English default text given in a DefaultString attribute. The members cover
 * field captions, header and detail validation, totals and payment checks, revaluation and
 * bad-debt locks, error-list framing, and activity sentences. Texts with {0} or {1} are composite
 * format strings that need matching arguments when formatted. Shared names such as Debtor or Date
 * belong to a separate enum type from ARDNString, so their numeric values are independent.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    [LocalizableString]
    public enum ARInvoiceString
    {
        /// <summary>
        /// Members are numbered from 0 in order. Debtor is 3 and JournalType is 4, the same as in
        /// ARDNString, but Date is 5 here while it is 7 there, so a value from one enum must never
        /// be cast to the other.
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
        /// Header checks append their {0} slot straight after the sentence; formatted with " (row
        /// 2)", this gives "DocNo is empty. (row 2)".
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
        /// Separate members for each rate test: a rate &lt;= 0, a rate != 1, and the tax rate
        /// differing from the currency rate.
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

        /// <summary>
        /// Detail rules on knocked-off amounts, ProjNo and DeptNo changes, an empty AccNo and
        /// ToAccountRate.
        /// </summary>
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
        /// This text has no slot, so String.Format ignores any argument passed with it.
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
        /// Totals texts place {0} after "should be" and {1} right after it. Formatted with "88.50"
        /// and " (DocKey 9)", this gives "Tax should be 88.50 (DocKey 9)" under TaxShouldBeCorrect.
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

        /// <summary>
        /// This text does carry a trailing {0} slot, so it needs an argument under String.Format.
        /// </summary>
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
        /// Date-limit texts take {0} after the colon and {1} immediately after it.
        /// </summary>
        [DefaultString("Document date cannot before the revalued date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,

        [DefaultString("Document date cannot after the GST date: {0}{1}")]
        DocDateCantAfterTaxDate,

        /// <summary>
        /// The GST-setting and bad-debt texts take no slots.
        /// </summary>
        [DefaultString("Empty Deferred Output Tax Account in GST Setting.")]
        EmptyDeferredOutputTaxAccount,

        [DefaultString("Cannot change local net total when has payment amount.{0}")]
        UnableChangeLocalNetTotalWhenHasPaymentAmt,

        [DefaultString("Cannot cancel ARInvoice that has bad debt relief.")]
        CannotCancelARInvoiceThatHasBadDebtRelief,

        [DefaultString("Cannot change ARInvoice document date that has bad debt or bad debt relief.")]
        CannotChangeARInvoiceThatHasBadDebtOrBadDebtRelief,

        /// <summary>
        /// Not-found texts show the key inside parentheses; DocKey 42 gives "ARInvoice record not
        /// found (DocKey=42).".
        /// </summary>
        [DefaultString("ARInvoice record not found (DocKey={0}).")]
        ARIVRecordNotFound,

        [DefaultString("Debtor record not found (AccNo={0}).")]
        DebtorRecordNotFound,

        /// <summary>
        /// This header and each DocKeyException entry end in a newline; formatting the entry with
        /// 2, 300 and "IV-0010" yields "2. DocKey: 300-IV-0010" on its own line.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,

        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,

        /// <summary>
        /// No slot here, unlike most of the other payment-related texts.
        /// </summary>
        [DefaultString("Cannot cancel invoice that has payments.")]
        UnableCancelIVHasPayment,

        /// <summary>
        /// Activity sentences open with the {0} slot and put {1} after "A/R Invoice" where a
        /// document is named; with "admin" and "IV-0010", EditedARInvoice gives "admin edited A/R
        /// Invoice IV-0010.".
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
        DeleteARInvoice,
    }
}
