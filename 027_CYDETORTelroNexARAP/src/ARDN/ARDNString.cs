/*
 * Defines the localizable texts for the A/R debit note module as an enum. Each member carries its
 * English default text in a DefaultString attribute, and the enum itself is marked
 * LocalizableString. The members fall into field captions, validation messages, totals and payment
 * checks, error-list framing, and activity sentences. Many texts contain composite format slots
 * such as {0} and {1}, so any code that formats a member must pass enough arguments to fill its
 * highest slot.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    [LocalizableString]
    public enum ARDNString
    {
        /// <summary>
        /// Captions with no format slots. Members take implicit int values in declaration order:
        /// ARDebitNote is 0, GLTransactionID is 1, DNNo is 2, and so on. Adding a member anywhere
        /// but the end shifts the value of every later member, which matters wherever a value is
        /// stored or compared as a number.
        /// </summary>
        [DefaultString("A/R Debit Note")]
        ARDebitNote,
                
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
        /// From here on, most validation texts end in a bare {0} slot placed right after the
        /// sentence. Under String.Format, supplying no argument for it throws FormatException. A
        /// supplied value is appended with no separator, so " (row 3)" turns this text into "DocNo
        /// is empty. (row 3)".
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
        /// Each rate comparison has its own member, so the caller picks the one that names the
        /// failed test: &lt;= 0, != 1, or the two rates not being equal.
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
        /// Detail-level rules covering knocked-off amounts, ProjNo and DeptNo changes, an empty
        /// AccNo, ToAccountRate, and tax without a TaxType.
        /// </summary>
        [DefaultString("Can't delete detail record which has knocked off amount.{0}")]
        UnableDeleteDtlHasKOAmt,

        /// <summary>
        /// Unlike its neighbours, this text has no slot, so String.Format ignores any argument
        /// passed with it.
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
        /// Totals texts take two slots: {0} follows "should be" and {1} follows {0} directly.
        /// Formatted with "150.00" and " (DocKey 7)", this gives "NetTotal should be 150.00 (DocKey
        /// 7)".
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

        /// <summary>
        /// Locks that apply once payment exists, covering the debtor, the currency code and the
        /// currency rate.
        /// </summary>
        [DefaultString("Can't change debtor when has payment.{0}")]
        UnableChangeDebtorWhenHasPayment,

        [DefaultString("Can't change currency code when has payment.{0}")]
        UnableChangeCurrCodeWhenHasPayment,

        [DefaultString("Can't change currency rate when has payment.{0}")]
        UnableChangeCurrencyRateWhenHasPayment,

        /// <summary>
        /// This text has no slot either, so any extra arguments are dropped.
        /// </summary>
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

        /// <summary>
        /// The bad-debt texts and the GST-setting texts take no slots, while the two document-date
        /// texts take {0} after the colon and {1} directly after it.
        /// </summary>
        [DefaultString("Cannot cancel ARInvoice that has bad debt relief.")]
        CannotCancelARDNThatHasBadDebtRelief,

        [DefaultString("Cannot change AR Debit Note document date that has bad debt or bad debt relief.")]
        CannotChangeARDNThatHasBadDebtOrBadDebtRelief,

        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevalueDate,

        [DefaultString("Document date cannot after the GST date: {0}{1}")]
        DocDateCantAfterTaxDate,

        [DefaultString("Empty Deferred Input Tax Account in GST Setting.")]
        EmptyDeferredInputTaxAccount,

        [DefaultString("Empty Deferred Output Tax Account in GST Setting.")]
        EmptyDeferredOutputTaxAccount,

        /// <summary>
        /// Not-found texts embed the lookup key in parentheses; DocKey 42 gives "ARDN record not
        /// found (DocKey=42).".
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
        /// This header and DocKeyException both end in a line break, so entries appended after the
        /// header each land on their own line.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,

        /// <summary>
        /// Three slots: formatted with 1, 120 and "DN-0005", this gives "1. DocKey: 120-DN-0005"
        /// followed by a newline.
        /// </summary>
        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,

        /// <summary>
        /// Activity sentences open with the {0} slot. Where a document is named, {1} follows "A/R
        /// Debit Note"; formatted with "admin" and "DN-0005", ViewARDN gives "admin viewed A/R
        /// Debit Note DN-0005.".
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

        /// <summary>
        /// Plain titles with no slots, used as they stand.
        /// </summary>
        [DefaultString("Batch Print A/R Debit Note")]
        BatchPrintARDN,

        [DefaultString("Print A/R Debit Note Listing")]
        PrintARDNListing,

        [DefaultString("{0} created new A/R Debit Note {1}.")]
        CreateNewARDN,

        [DefaultString("{0} updated A/R Debit Note {1}.")]
        UpdatedARDN,

        [DefaultString("{0} deleted A/R Debit Note {1}.")]
        DeleteARDN,
    }
}
