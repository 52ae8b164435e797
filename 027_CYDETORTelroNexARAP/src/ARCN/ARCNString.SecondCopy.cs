/*
 * Localizable string table for the A/R credit note module, holding field captions, validation
 * messages, log sentences and window titles. Most validation messages end with a final placeholder
 * placed right after the sentence's punctuation with no space. Whatever fills that placeholder
 * must bring its own spacing, as the ARCNID format does with its leading space. Messages that
 * carry values put them in the earlier placeholders and keep the last one for that trailing text.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    [LocalizableString()]
    public enum ARCNString
    {
        /// <summary>
        /// Captions from here through KnockOff label header, detail and knock-off fields and take
        /// no placeholders.
        /// </summary>
        [DefaultString("A/R Credit Note")]
        ARCreditNote,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("CN No.")]
        CNNo,
        [DefaultString("Debtor")]
        Debtor,
        [DefaultString("Journal Type")]
        JournalType,
        [DefaultString("CN Type")]
        CNType,
        [DefaultString("Ref")]
        Ref,
        [DefaultString("Date")]
        Date,
        [DefaultString("Tax Date")]
        TaxDate,
        [DefaultString("Description")]
        Description,
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("Is Credit Journal")]
        IsCreditJournal,
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultString("Rounding Method")]
        RoundingMethod,
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Debit A/C")]
        DebitAC,
        [DefaultString("To Account Rate")]
        ToAccountRate,
        [DefaultString("Project No.")]
        ProjNo,
        [DefaultString("Department No.")]
        DeptNo,
        /// <summary>
        /// The member is named TaxType but its caption reads Tax Code, so a search by either word
        /// finds only one of them.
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
        [DefaultString("KnockOff")]
        KnockOff,
        [DefaultString("Doc Type")]
        DocType,
        [DefaultString("Doc Key")]
        DocKey,
        [DefaultString("Doc No")]
        DocNo,
        [DefaultString("Gain Loss Date")]
        GainLossDate,
        /// <summary>
        /// Gain and loss texts are upper case, unlike the captions above them.
        /// </summary>
        [DefaultString("FOREIGN CURRENCY GAIN")]
        ForeignCurrencyGain,
        [DefaultString("FOREIGN CURRENCY LOSS")]
        ForeignCurrencyLoss,
        /// <summary>
        /// Validation messages begin here, each with one placeholder after the sentence that holds
        /// only the trailing text.
        /// </summary>
        [DefaultString("DocNo is empty.{0}")]
        EmptyDocNo,
        [DefaultString("DebtorCode is empty.{0}")]
        EmptyDebtorCode,
        [DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,
        [DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,
        [DefaultString("CurrencyCode must follow debtor's currency.{0}")]
        CurrencyCodeMustFollowDebtorCurrency,
        /// <summary>
        /// Rate messages state the failed comparison as an operator, so CurrencyRate &lt;= 0 means
        /// the rate was zero or negative.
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
        /// Detail-record rules, covering knocked-off amounts, missing accounts and tax fields
        /// without a tax code.
        /// </summary>
        [DefaultString("Can't delete detail record which has knocked off amount.{0}")]
        UnableDeleteDtlHasKOAmt,
        [DefaultString("Can't change ProjNo of detail record which has knock off amount.{0}")]
        UnableChangeProjNoDtlHasKOAmt,
        [DefaultString("Can't change DeptNo of detail record which has knock off amount.{0}")]
        UnableChangeDeptNoDtlHasKOAmt,
        [DefaultString("Can't set amount for detail record which AccNo is empty.{0}")]
        UnableSetAmtDtlWhichAccNoEmpty,
        [DefaultString("ToAccountRate <= 0 in detail record.{0}")]
        ToAccRateSmallerEqualZero,
        [DefaultString("Can't set tax without a TaxType in detail record{0}")]
        UnableSetTaxWithoutTaxTypeInDtl,
        [DefaultString("Can't set tax adjustment without a TaxType in detail record{0}")]
        UnableSetTaxAdjustmentWithoutTaxTypeInDtl,
        [DefaultString("Can't set local tax adjustment without a TaxType in detail record{0}")]
        UnableSetLocalTaxAdjustmentWithoutTaxTypeInDtl,
        [DefaultString("TaxType must be selected.{0}")]
        TaxTypeMustSelected,
        [DefaultString("UnappliedAmount > NetAmount in detail record.{0}")]
        UnappliedAmtLargerThanNetAmtInDtl,
        [DefaultString("KnockoffAmount > UnappliedAmount in detail record.{0}")]
        KOAmtLargerThanUnappliedAmtInDtl,
        /// <summary>
        /// Total checks put the expected value in {0} and the trailing text in {1}. For example,
        /// filling them with 100.00 and an empty suffix gives NetTotal should be 100.00.
        /// </summary>
        [DefaultString("NetTotal should be {0}{1}")]
        NetTotalShouldBeCorrect,
        [DefaultString("Tax should be {0}{1}")]
        TaxShouldBeCorrect,
        [DefaultString("Total should be {0}{1}")]
        TotalShouldBeCorrect,
        [DefaultString("KnockOffAmt should be {0}{1}")]
        KOAmtShouldBeCorrect,
        [DefaultString("RefundAmt should be {0}{1}")]
        RefundAmtShouldBeCorrect,
        [DefaultString("Amount of ARCNKnockOffDetail <= 0{0}")]
        AmtARCNKODtlSmallerEqualZero,
        /// <summary>
        /// Three placeholders: {0} identifies the knock-off, {1} is the expected amount, and {2} is
        /// the trailing text.
        /// </summary>
        [DefaultString("Amount of ARCNKnockOff: {0} should be {1}{2}")]
        AmtARCNKOShouldBe,
        [DefaultString("Can't have knockoff records for credit note that is cancelled.{0}")]
        UnableHaveKOForCNCancelled,
        [DefaultString("KnockOff amount > NetTotal{0}")]
        KOAmtLargerThanNetTotal,
        /// <summary>
        /// Refund rules, which block cancelling and changing debtor, currency code or currency rate
        /// while a refund amount exists.
        /// </summary>
        [DefaultString("Cannot cancel credit note that has refund amount.{0}")]
        UnableCancelCNHasRefundAmt,
        [DefaultString("Can't change debtor when has refund amount.{0}")]
        UnableChangeDebtorHasRefundAmt,
        [DefaultString("Can't change currency code when has refund amount.{0}")]
        UnableChangeCurrCodeHasRefundAmt,
        [DefaultString("Can't change currency rate when has refund amount.{0}")]
        UnableChangeCurrRateHasRefundAmt,
        /// <summary>
        /// {0} identifies the invoice or debit note from the other debtor, and {1} is the trailing
        /// text.
        /// </summary>
        [DefaultString("ARInvoice: {0} belongs to different debtor.{1}")]
        ARIVBelongsDifferentDebtor,
        [DefaultString("ARDN: {0} belongs to different debtor.{1}")]
        ARDNBelongsDifferentDebtor,
        [DefaultString("Can't change A/R Credit Note that is revalued.{0}")]
        UnableChangeARCNRevalued,
        /// <summary>
        /// {0} is the limiting date and {1} the trailing text. The GST in the text corresponds to
        /// Tax in the next member's name.
        /// </summary>
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevalueDate,
        [DefaultString("Document date cannot after the GST date: {0}{1}")]
        DocDateCantAfterTaxDate,
        /// <summary>
        /// These two setting messages take no placeholder, so they format without arguments.
        /// </summary>
        [DefaultString("Empty Deferred Input Tax Account in GST Setting.")]
        EmptyDeferredInputTaxAccount,
        [DefaultString("Empty Deferred Output Tax Account in GST Setting.")]
        EmptyDeferredOutputTaxAccount,
        [DefaultString("Cannot change local net total when has refund amount.{0}")]
        UnableChangeLocalNetTotalHasRefundAmt,
        /// <summary>
        /// Here {0} sits mid-sentence and names what is short, rather than carrying trailing text.
        /// </summary>
        [DefaultString("Not enough {0} to knock off.")]
        NotEnoughDtlToKO,
        /// <summary>
        /// From here through UnableDeleteRevaluedKO the messages take no placeholder, except the
        /// two debtor-not-found texts, which put the AccNo in {0}.
        /// </summary>
        [DefaultString("Some of the ARInvoice records being knocked off are missing.")]
        SomeARIVKOMissing,
        [DefaultString("Some of the ARDN records being knocked off are missing.")]
        SomeARDNKOMissing,
        [DefaultString("Can't uncancel A/R Credit Note that is revalued.")]
        UnableUncancelARCNRevalued,
        [DefaultString("Can't cancel A/R Credit Note that is revalued.")]
        UnableCancelARCNRevalued,
        [DefaultString("Can't delete A/R Credit Note that is revalued.")]
        UnableDeleteARCNRevalued,
        [DefaultString("Can't delete credit note that has refund amount.")]
        UnableDeleteCNHasRefundAmt,
        [DefaultString("Debtor record not found (AccNo={0}).")]
        DebtorRecordNotFound,
        [DefaultString("Debtor's currency record not found (AccNo={0}).")]
        DebtorCurrencyRecordNotFound,
        [DefaultString("Cannot change amount of revalued knockoff record.")]
        UnableChangeAmtRevaluedKO,
        [DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevaluedKO,
        /// <summary>
        /// Header and line format for a combined error list. The header ends with a newline, and
        /// each DocKeyException line ends with one too. For example, 1, 42 and X give 1. DocKey:
        /// 42-X followed by a newline.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        /// <summary>
        /// Starts with a space, so it can be appended straight after a message that ends in a
        /// placeholder.
        /// </summary>
        [DefaultString(" (ARCN[{0}])")]
        ARCNID,
        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        /// <summary>
        /// Log and window texts follow; in the log sentences, {0} is the sentence subject and {1}
        /// names the credit note.
        /// </summary>
        [DefaultString("Posted from A/R Credit Note")]
        PostedFromARCN,
        [DefaultString("{0} opened A/R Credit Note List window.")]
        OpenedARCNListWindow,
        [DefaultString("A/R Credit Note {0}")]
        ARCN,
        [DefaultString("{0} viewed A/R Credit Note {1} in edit mode.")]
        ViewARCNInEditMode,
        [DefaultString("{0} viewed A/R Credit Note {1}.")]
        ViewARCN,
        [DefaultString("{0} cancels A/R Credit Note {1}.")]
        CancelARCN,
        [DefaultString("{0} un-cancels A/R Credit Note {1}.")]
        UncancelARCN,
        [DefaultString("{0} edited A/R Credit Note {1}.")]
        EditedARCN,
        [DefaultString("{0} opened Print A/R Credit Note Listing window.")]
        OpenedPrintARCNListingWindow,
        [DefaultString("{0} inquired on Print A/R Credit Note Listing.")]
        InquiredPrintARCNListing,
        /// <summary>
        /// Window titles, which take no placeholders.
        /// </summary>
        [DefaultString("Batch Print A/R Credit Note")]
        BatchPrintARCN,
        [DefaultString("Print A/R Credit Note Listing")]
        PrintARCNListing,
        [DefaultString("{0} created new A/R Credit Note {1}.")]
        CreateNewARCN,
        [DefaultString("{0} updated A/R Credit Note {1}.")]
        UpdatedARCN,
        [DefaultString("{0} deleted A/R Credit Note {1}.")]
        DeleteARCN,
        /// <summary>
        /// {0} and {1} identify the knock-off document and {2} its knock-off date, all mid-sentence
        /// with no trailing placeholder.
        /// </summary>
        [DefaultString("Unable to update knock-off {0} ({1}) which has claimed Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffARInvoiceOrARDN,
        /// <summary>
        /// Takes no placeholder, so it can be shown without formatting.
        /// </summary>
        [DefaultString("This document was posted from A/R Payment, you must go A/R Payment to delete it." )]
        ErrorMsg_NotAllowToDeleteDocFromARPayment
    }
}
