/*
 * Gives every caption, validation message and activity text of the A/R credit note an enum member,
 * each paired through DefaultString with its default English text. Field and column captions come
 * first and take no arguments. Most validation texts end in a placeholder with no space before it,
 * so whatever is passed there is joined straight onto the sentence. The activity texts that follow
 * use {0} as the subject of the sentence and, where present, {1} as the credit note. Every
 * placeholder must get an argument when formatted, counted from {0} up to the highest index in
 * that text.
 */
using System;
using CYDETOR.Localization;
using System.Collections.Generic;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    [LocalizableString()]
    public enum ARCNString
    {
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
        /// The caption reads Tax Code while the member is TaxType, so code must look it up by the
        /// member name.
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
        [DefaultString("FOREIGN CURRENCY GAIN")]
        ForeignCurrencyGain,
        [DefaultString("FOREIGN CURRENCY LOSS")]
        ForeignCurrencyLoss,
        /// <summary>
        /// Validation texts start here. In these single-slot texts, {0} is the only argument and is
        /// appended after the sentence's final character.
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
        /// Rate checks name the broken rule as a comparison. For example, a currency rate of 0 or
        /// -1 matches CurrencyRateSmallerEqualZero, and 1.05 matches CurrencyRateNotEqualToOne.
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
        /// <summary>
        /// This text has no trailing slot and needs no argument. The same holds for the two
        /// deferred-tax-account texts, NotEnoughDtlToKO's single {0}, and the missing-record and
        /// revalued-document texts further down.
        /// </summary>
        [DefaultString("This document does not allow to save, because it contains accrual and payment basis tax code.")]
        DocumentContainsAccrualAndPaymentBasisTaxCode,
        [DefaultString("UnappliedAmount > NetAmount in detail record.{0}")]
        UnappliedAmtLargerThanNetAmtInDtl,
        [DefaultString("KnockoffAmount > UnappliedAmount in detail record.{0}")]
        KOAmtLargerThanUnappliedAmtInDtl,
        /// <summary>
        /// These four totals checks and the refund check take two slots: {0} is the expected value
        /// and {1} the trailing text. For example, passing "100.00" gives "NetTotal should be
        /// 100.00" followed by whatever {1} holds.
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
        /// Three slots: {0} names the knock-off record, {1} is its expected amount, and {2} is the
        /// trailing text.
        /// </summary>
        [DefaultString("Amount of ARCNKnockOff: {0} should be {1}{2}")]
        AmtARCNKOShouldBe,
        [DefaultString("Can't have knockoff records for credit note that is cancelled.{0}")]
        UnableHaveKOForCNCancelled,
        [DefaultString("KnockOff amount > NetTotal{0}")]
        KOAmtLargerThanNetTotal,
        [DefaultString("Cannot cancel credit note that has refund amount.{0}")]
        UnableCancelCNHasRefundAmt,
        [DefaultString("Can't change debtor when has refund amount.{0}")]
        UnableChangeDebtorHasRefundAmt,
        [DefaultString("Can't change currency code when has refund amount.{0}")]
        UnableChangeCurrCodeHasRefundAmt,
        [DefaultString("Can't change currency rate when has refund amount.{0}")]
        UnableChangeCurrRateHasRefundAmt,
        /// <summary>
        /// {0} identifies the invoice, or the debit note in the next text, and {1} is the trailing
        /// text.
        /// </summary>
        [DefaultString("ARInvoice: {0} belongs to different debtor.{1}")]
        ARIVBelongsDifferentDebtor,
        [DefaultString("ARDN: {0} belongs to different debtor.{1}")]
        ARDNBelongsDifferentDebtor,
        [DefaultString("Can't change A/R Credit Note that is revalued.{0}")]
        UnableChangeARCNRevalued,
        /// <summary>
        /// {0} is the limiting date, and {1} is the trailing text joined directly after it.
        /// </summary>
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevalueDate,
        [DefaultString("Document date cannot after the Tax date: {0}{1}")]
        DocDateCantAfterTaxDate,
        [DefaultString("Empty Deferred Input Tax Account in Tax Setting.")]
        EmptyDeferredInputTaxAccount,
        [DefaultString("Empty Deferred Output Tax Account in Tax Setting.")]
        EmptyDeferredOutputTaxAccount,
        [DefaultString("Cannot change local net total when has refund amount.{0}")]
        UnableChangeLocalNetTotalHasRefundAmt,
        /// <summary>
        /// {0} names what is short, and no trailing slot follows.
        /// </summary>
        [DefaultString("Not enough {0} to knock off.")]
        NotEnoughDtlToKO,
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
        /// <summary>
        /// Here {0} sits inside the parentheses after "AccNo=" instead of at the end.
        /// </summary>
        [DefaultString("Debtor record not found (AccNo={0}).")]
        DebtorRecordNotFound,
        [DefaultString("Debtor's currency record not found (AccNo={0}).")]
        DebtorCurrencyRecordNotFound,
        [DefaultString("Cannot change amount of revalued knockoff record.")]
        UnableChangeAmtRevaluedKO,
        [DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevaluedKO,
        /// <summary>
        /// Header for a combined error report. It ends in a newline so the messages that follow
        /// start on their own line.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        /// <summary>
        /// Starts with a space and wraps {0} in ARCN[...], so it reads correctly when appended
        /// directly after another sentence.
        /// </summary>
        [DefaultString(" (ARCN[{0}])")]
        ARCNID,
        /// <summary>
        /// Three slots and a closing newline: {0} comes before the period, then {1} and {2} are
        /// joined by a hyphen after "DocKey:".
        /// </summary>
        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        [DefaultString("Posted from A/R Credit Note")]
        PostedFromARCN,
        /// <summary>
        /// Activity texts. {0} is the subject of each sentence, and {1}, where present, is the
        /// credit note number.
        /// </summary>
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
        /// Titles with no slots, followed by three more activity texts.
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
        /// Three slots: {0} and {1} identify the knocked-off document and {2} is the knock-off
        /// date. The next text is the same check for payment-basis tax in an SST period.
        /// </summary>
        [DefaultString("Unable to update knock-off {0} ({1}) which has claimed Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffARInvoiceOrARDN,
        [DefaultString("Unable to update knock-off {0} ({1}) which has paid tax (payment basis) due to the knock-off date ({2}) was inside a processed SST period.")]
        UnableUpdateKnockOffPaymentBasisARInvoiceOrARDN,
        /// <summary>
        /// Fixed sentence with no slots.
        /// </summary>
        [DefaultString("This document was posted from A/R Payment, you must go A/R Payment to delete it.")]
        ErrorMsg_NotAllowToDeleteDocFromARPayment
    }
}
