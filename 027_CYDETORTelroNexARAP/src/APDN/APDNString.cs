/*
 * Supplies the default English texts for the A/P debit note module as the enum APDNString, with
 * each member tied to its text by a DefaultString attribute. It mirrors the credit note texts in
 * shape. It adds captions such as Agent and Credit Term, local-currency total checks, and payment
 * and bad-debt-relief rules where the credit note speaks of refunds. Texts with numbered
 * placeholders need a value for every index they use.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APDN {
    /// <summary>
    /// Members have implicit values by position, so inserting one anywhere but at the end renumbers
    /// every later member.
    /// </summary>
    [LocalizableString]
    public enum APDNString {
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Debit A/C")]
        DebitAC,
        [DefaultString("To Account Rate")]
        ToAccRate,
        [DefaultString("Project No.")]
        ProjNo,
        [DefaultString("Department No.")]
        DeptNo,
        /// <summary>
        /// The member is named TaxType but its text reads "Tax Code".
        /// </summary>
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
        [DefaultString("A/P Debit Note")]
        APDebitNote,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("DN No.")]
        DNNo,
        [DefaultString("Creditor")]
        Creditor,
        [DefaultString("Journal Type")]
        JournalType,
        [DefaultString("DN Type")]
        DNType,
        [DefaultString("Ref")]
        Ref,
        [DefaultString("Date")]
        Date,
        /// <summary>
        /// Date2's text reads "Original Doc Date". DocDateCantBeforeDocDate2 below uses that date
        /// as a lower bound.
        /// </summary>
        [DefaultString("Original Doc Date")]
        Date2,
        [DefaultString("Tax Date")]
        TaxDate,
        [DefaultString("Description")]
        Description,
        /// <summary>
        /// Agent and Credit Term are captions with no counterpart in the credit note texts.
        /// </summary>
        [DefaultString("Agent")]
        Agent,
        [DefaultString("Credit Term")]
        CreditTerm,
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("Is Debit Journal")]
        IsJournal,
        [DefaultString("ToTaxCurrencyRate")]
        ToTaxCurrencyRate,
        [DefaultString("Rounding Method")]
        RoundingMethod,

        /// <summary>
        /// The {0} follows the period with no space, so any suffix formatted into it must start
        /// with its own space, as APDNID does.
        /// </summary>
        [DefaultString("DocNo is empty.{0}")]
        EmptyDocumentNo,
        [DefaultString("CreditorCode is empty.{0}")]
        EmptyCreditorCode,
        [DefaultString("DisplayTerm is empty.{0}")]
        EmptyDisplayTerm,
        /// <summary>
        /// This text's {0} holds the supplier's DN number, and it has no trailing suffix slot.
        /// </summary>
        [DefaultString("Supplier DN No. : {0} is already exist. Please enter another value.)")]
        SupplierDNNoExist,
        [DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,
        [DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,
        [DefaultString("CurrencyCode must follow creditor's currency.{0}")]
        CurrencyCodeMustEqualCreditorCurrency,
        /// <summary>
        /// This text has no placeholder, unlike the validation messages around it.
        /// </summary>
        [DefaultString("KnockOffAmount > NetAmount in detail record")]
        KOAmtLargerThanNetAmtInDtl,
        /// <summary>
        /// The text reads "&lt;= 0", so a rate of exactly 0 also falls under this message.
        /// </summary>
        [DefaultString("CurrencyRate <= 0{0}")]
        CurrencyRateSmallerThanZero,
        [DefaultString("ToTaxCurrencyRate <= 0{0}")]
        ToTaxCurrencyRateSmallerThanZero,
        [DefaultString("CurrencyRate != 1{0}")]
        CurrencyRateNotEqualToOne,
        [DefaultString("ToTaxCurrencyRate != 1{0}")]
        ToTaxCurrencyRateNotEqualToOne,
        [DefaultString("ToTaxCurrencyRate != CurrencyRate{0}")]
        ToTaxCurrencyRateNotEqualToCurrencyRate,

        [DefaultString("Can't delete detail record which has knocked off amount.{0}")]
        UnableDeleteRecordHasKnockedOffAmt,
        [DefaultString("KnockOffAmount of detail record < 0{0}")]
        KnockOffAmtDetailSmallerThanZero,
        [DefaultString("Can't change ProjNo of detail record which has knock off amount.{0}")]
        UnableChangeProjNoHasKnockedOffAmt,
        [DefaultString("Can't change DeptNo of detail record which has knock off amount.{0}")]
        UnableChangeDeptNoHasKnockedOffAmt,
        [DefaultString("Can't set amount for detail record which AccNo is empty.{0}")]
        UnableSetAmtDetailEmptyAccNo,
        [DefaultString("ToAccountRate <= 0 in detail record.{0}")]
        ToAccRateSmallerEqualThanZeroInDetail,
        [DefaultString("Can't set tax without a TaxType in detail record.{0}")]
        UnableSetTaxWithoutTaxTypeInDetail,
        [DefaultString("Can't set tax adjustment without a TaxType in detail record{0}")]
        UnableSetTaxAdjustWithoutTaxTypeDetail,
        [DefaultString("Can't set local tax adjustment without a TaxType in detail record{0}")]
        UnableSetLocalTaxAdjustWithoutTaxTypeDetail,
        [DefaultString("TaxType must be selected.{0}")]
        TaxTypeMustSelected,

        /// <summary>
        /// Six total checks each take the expected value in {0} and the suffix in {1}. For example,
        /// 50.00 and " (APDN[3])" give "LocalTotal should be 50.00 (APDN[3])".
        /// </summary>
        [DefaultString("NetTotal should be {0}{1}")]
        NetTotalShouldBeCorrect,
        [DefaultString("Tax should be {0}{1}")]
        TaxShouldBeCorrect,
        [DefaultString("LocalTax should be {0}{1}")]
        LocalTaxShouldBeCorrect,
        [DefaultString("Total should be {0}{1}")]
        TotalShouldBeCorrect,
        [DefaultString("LocalTotal should be {0}{1}")]
        LocalTotalShouldBeCorrect,
        [DefaultString("LocalNetTotal should be {0}{1}")]
        LocalNetTotalShouldBeCorrect,

        /// <summary>
        /// The payment texts parallel the credit note's refund texts. A payment blocks cancelling
        /// and changing the creditor, currency code or currency rate.
        /// </summary>
        [DefaultString("PaymentAmt should be {0}{1}")]
        PaymentAmtShouldCorrect,
        [DefaultString("Outstanding should be {0}{1}")]
        OutstandingShouldBeCorrect,
        [DefaultString("Cannot cancel debit note that has payments.{0}")]
        UnableCancelDNHasPayment,
        [DefaultString("Can't change creditor when has payment.{0}")]
        UnableChangeCreditorWhenPayment,
        [DefaultString("Can't change currency code when has payment.{0}")]
        UnableChangeCurrCodeWhenPayment,
        [DefaultString("Can't change currency rate when has payment.{0}")]
        UnableChangeCurrRateWhenPayment,
        [DefaultString("LocalPaymentAmt < 0{0}")]
        LocalPaymentAmtSmallerThanZero,
        [DefaultString("Can't change A/P Debit Note that is revalued.{0}")]
        UnableChangeAPDNRevalued,
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,
        [DefaultString("Document date cannot before the original document date: {0}{1}")]
        DocDateCantBeforeDocDate2,
        [DefaultString("Document date cannot after the GST date: {0}{1}")]
        DocDateCantAfterTaxDate,
        [DefaultString("Empty Deferred Input Tax Account in GST Setting.")]
        EmptyDeferredInputTaxAccount,
        [DefaultString("Empty Deferred Output Tax Account in GST Setting.")]
        EmptyDeferredOutputTaxAccount,
        [DefaultString("Cannot change local net total when has payment amount.{0}")]
        UnableChangeLocalNetTotalHasPaymentAmt,

        /// <summary>
        /// These bad-debt texts have no placeholder. They cover cancelling and changing the
        /// document date.
        /// </summary>
        [DefaultString("Cannot cancel AP Debit Note that has bad debt relief.")]
        CannotCancelAPDNThatHasBadDebtRelief,
        [DefaultString("Cannot change AP Debit Note document date that has bad debt or bad debt relief.")]
        CannotChangeAPDNThatHasBadDebtOrBadDebtRelief,

        /// <summary>
        /// This text puts the document key itself in {0}. The delete texts that follow have no slot
        /// at all.
        /// </summary>
        [DefaultString("APDN record not found (DocKey={0}).")]
        APDNRecordNotFound,
        [DefaultString("Can't uncancel A/P Debit Note that is revalued.{0}")]
        UnableUncancelAPDNRevalued,
        [DefaultString("Can't cancel A/P Debit Note that is revalued.{0}")]
        UnableCancelAPDNRevalued,
        [DefaultString("Can't delete A/P debit note that is revalued.")]
        UnableDeleteAPDNRevalued,
        [DefaultString("Can't delete A/P debit note that has payment.")]
        UnableDeleteDNHasPayment,
        [DefaultString("Can't delete A/P debit note that has bad debt relief.")]
        UnableDeleteAPDNHasBadDebtRelief,
        [DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorNotFound,
        /// <summary>
        /// Both this heading and DocKeyException end in a newline, so each formatted error sits on
        /// its own line.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        /// <summary>
        /// The leading space lets this text fill a trailing {0} directly. An id of 3 gives "
        /// (APDN[3])".
        /// </summary>
        [DefaultString(" (APDN[{0}])")]
        APDNID,
        /// <summary>
        /// These activity sentences open with {0} as their subject.
        /// </summary>
        [DefaultString("{0} opened A/P Debit Note List window.")]
        OpenedAPDNListWindow,
        [DefaultString("A/P Debit Note {0}")]
        APDN,
        [DefaultString("{0} viewed A/P Debit Note {1} in edit mode.")]
        ViewAPDNInEditMode,
        [DefaultString("{0} viewed A/P Debit Note {1}.")]
        ViewAPDN,
        [DefaultString("{0} cancels A/P Debit Note {1}.")]
        CancelAPDN,
        [DefaultString("{0} un-cancels A/P Debit Note {1}.")]
        UncancelAPDN,
        [DefaultString("{0} edited A/P Debit Note {1}.")]
        EditedAPDN,
        [DefaultString("{0} opened Print A/P Debit Note Listing window.")]
        OpenedPrintAPDNListingWindow,
        [DefaultString("{0} inquired on Print A/P Debit Note Listing.")]
        InquiredPrintAPDNListing,
        [DefaultString("Batch Print A/P Debit Note")]
        BatchPrintAPDN,
        [DefaultString("Print A/P Debit Note Listing")]
        PrintAPDNListing,
        [DefaultString("{0} created new A/P Debit Note {1}.")]
        CreateNewAPDN,
        [DefaultString("{0} updated A/P Debit Note {1}.")]
        UpdatedAPDN,
        /// <summary>
        /// This is the last member. New members appended after it leave all existing values
        /// unchanged.
        /// </summary>
        [DefaultString("{0} deleted A/P Debit Note {1}.")]
        DeleteAPDN
    }
}
