/*
 * Holds the display texts for the A/R and A/P contra module as one enum. Each member carries its
 * default English text through DefaultString, and the LocalizableString mark ties the enum to
 * CYDETOR.Localization. The members cover field captions, validation and not-found messages, and
 * sentences describing user actions. Many texts are composite format templates with numbered
 * placeholders, so whoever formats a member must pass one argument for each distinct index. Member
 * values come from declaration order, so a member's position matters as much as its name.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Contra
{
    [LocalizableString]
    public enum ContraString
    {

        /// <summary>
        /// The explicit zero starts the numbering, and each later member takes the previous value
        /// plus one, so GLTransactionID is 1 and ContraNo is 2. Inserting a member anywhere but the
        /// end renumbers every member after it, which matters wherever values are stored or
        /// compared as numbers. Adding new members at the end keeps the existing values.
        /// </summary>
        [DefaultString("A/R A/P Contra")]
        AR_APContra = 0,

        [DefaultString("GL Transaction ID")]
        GLTransactionID,

        [DefaultString("Contra No.")]
        ContraNo,

        [DefaultString("Debtor")]
        Debtor,

        [DefaultString("Creditor")]
        Creditor,

        [DefaultString("Journal Type")]
        JournalType,

        [DefaultString("Ref")]
        Ref,

        [DefaultString("Date")]
        Date,

        [DefaultString("Description")]
        Description,

        [DefaultString("Project No.")]
        ProjNo,

        [DefaultString("Department No.")]
        DeptNo,

        [DefaultString("Currency Rate")]
        CurrencyRate,

        [DefaultString("Contra Amount")]
        ContraAmount,

        [DefaultString("A/R KnockOff")]
        ARKnockOff,

        [DefaultString("A/P KnockOff")]
        APKnockOff,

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

        /// <summary>
        /// From here the validation messages end in a placeholder joined to the sentence with no
        /// space, so any extra text has to be passed as the last argument. If String.Format formats
        /// one of these with no arguments, it throws a FormatException rather than leaving the
        /// placeholder blank.
        /// </summary>
        [DefaultString("DocNo is empty.{0}")]
        EmptyDocNo,

        [DefaultString("DebtorCode is empty.{0}")]
        EmptyDebtorCode,

        [DefaultString("CreditorCode is empty.{0}")]
        EmptyCreditorCode,

        [DefaultString("TempAccNo is empty.{0}")]
        EmptyTempAccNo,

        [DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,

        [DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,

        [DefaultString("Debtor and creditor must be in the same currency.{0}")]
        DebtorAndCreditorMustSameCurrency,

        [DefaultString("CurrencyCode must follow debtor/creditor's currency.{0}")]
        CurrencyCodeMustFollowDebtorCreditorCurrency,

        [DefaultString("Temp Acc.'s currency must be local currency.{0}")]
        TempAccCurrencyMustBeLocal,

        /// <summary>
        /// The comparison is written into the text itself: a rate of 0 or -1.5 matches
        /// 'CurrencyRate &lt;= 0', and the placeholder follows the 0 directly.
        /// </summary>
        [DefaultString("CurrencyRate <= 0{0}")]
        CurrencyRateSmallerEqualZero,

        [DefaultString("CurrencyRate != 1{0}")]
        CurrencyRateNotEqualToOne,

        [DefaultString("Amount of ARContraKnockOffDetail <= 0{0}")]
        AmtOfARContraKODtlSmallerEqualZero,

        /// <summary>
        /// By its wording, {0} is the amount found, {1} the amount expected and {2} the trailing
        /// text, so formatting needs all three arguments. The A/P text below has the same shape.
        /// </summary>
        [DefaultString("Amount of ARContraKnockOff: {0} should be {1}{2}")]
        AmtOfARContraKOShouldBe,

        [DefaultString("Amount of APContraKnockOff: {0} should be {1}{2}")]
        AmtOfAPContraKOShouldBe,

        [DefaultString("Amount of APContraKnockOffDetail <= 0{0}")]
        AmtOfAPContraKODtlSmallerEqualZero,

        [DefaultString("Can't have knockoff records for contra that is cancelled.{0}")]
        UnableHaveKOForContraCancelled,

        [DefaultString("ARKnockOffAmt should be {0}{1}")]
        ARKOAmtShouldBeCorrect,

        [DefaultString("ARKnockOffAmt > NetTotal{0}")]
        ARKOAmtLargerThanNetTotal,

        [DefaultString("APKnockOffAmt > NetTotal{0}")]
        APKOAmtLargerThanNetTotal,

        /// <summary>
        /// {0} names the document and {1} is the trailing text, and the four 'belongs to different'
        /// messages share this shape, so the same two arguments fit each of them.
        /// </summary>
        [DefaultString("ARInvoice: {0} belongs to different debtor.{1}")]
        ARIVBelongsDifferentDebtor,

        [DefaultString("ARDN: {0} belongs to different debtor.{1}")]
        ARDNBelongsDifferentDebtor,

        [DefaultString("APInvoice: {0} belongs to different creditor.{1}")]
        APIVBelongsDifferentCreditor,

        [DefaultString("APDN: {0} belongs to different creditor.{1}")]
        APDNBelongsDifferentCreditor,

        [DefaultString("Can't change contra that is revalued.{0}")]
        UnableChangeContraRevalued,

        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,

        /// <summary>
        /// These four missing-record messages, and most of the later ones, have no trailing
        /// placeholder, so they read as complete sentences. String.Format ignores any extra
        /// arguments passed with them.
        /// </summary>
        [DefaultString("Some of the ARInvoice records being knocked off are missing.")]
        SomeARIVKOMissing,

        [DefaultString("Some of the ARDN records being knocked off are missing.")]
        SomeARDNKOMissing,

        [DefaultString("Some of the APInvoice records being knocked off are missing.")]
        SomeAPIVKOMissing,

        [DefaultString("Some of the APDN records being knocked off are missing.")]
        SomeAPDNKOMissing,

        /// <summary>
        /// {0} sits inside the parentheses after 'DocKey=', so a key of 15 reads 'ARAPContra record
        /// not found (DocKey=15).'
        /// </summary>
        [DefaultString("ARAPContra record not found (DocKey={0}).")]
        ARAPContraRecordNotFound,

        [DefaultString("Can't uncancel contra that is revalued.")]
        UnableUncancelContraRevalued,

        [DefaultString("Can't cancel contra that is revalued.")]
        UnableCancelContraRevalued,

        [DefaultString("Can't delete contra that is revalued.")]
        UnableDeleteContraRevalued,

        [DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorRecordNotFound,

        [DefaultString("Debtor Record not found (AccNo={0}).")]
        DebtorRecordNotFound,

        [DefaultString("Debtor or Creditor Record not found (AccNo={0}).")]
        DebtorOrCreditorRecordNotFound,

        [DefaultString("Debtor's currency record not found (AccNo={0}).")]
        DebtorCurrencyRecordNotFound,

        [DefaultString("Cannot change amount of revalued knockoff record.")]
        UnableChangeAmountRevaluedKO,

        [DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevaluedKO,

        /// <summary>
        /// From here the action sentences put {0} as the subject of the sentence and, in most of
        /// them, {1} where the contra is named. The listing-window texts and ARAPContra have only
        /// {0}.
        /// </summary>
        [DefaultString("{0} opened A/R and A/P Contra List window.")]
        OpenedARAPContraListWindow,

        [DefaultString("A/R and A/P Contra {0}")]
        ARAPContra,

        [DefaultString("{0} viewed A/R and A/P Contra {1} in edit mode.")]
        ViewARAPContraInEditMode,

        [DefaultString("{0} viewed A/R and A/P Contra {1}.")]
        ViewARAPContra,

        [DefaultString("{0} cancels A/R and A/P Contra {1}.")]
        CancelARAPContra,

        [DefaultString("{0} un-cancels A/R and A/P Contra {1}.")]
        UncancelARAPContra,

        [DefaultString("{0} edited A/R and A/P Contra {1}.")]
        EditedARAPContra,

        [DefaultString("{0} opened Print A/R and A/P Contra Listing window.")]
        OpenedPrintARAPContraListingWindow,

        [DefaultString("{0} inquired on Print A/R and A/P Contra Listing.")]
        InquiredPrintARAPContraListing,

        [DefaultString("Batch Print A/R and A/P Contra")]
        BatchPrintARAPContra,

        [DefaultString("Print A/R and A/P Contra Listing")]
        PrintARAPContraListing,

        [DefaultString("{0} created new A/R and A/P Contra {1}.")]
        CreateNewARAPContra,

        [DefaultString("{0} updated A/R and A/P Contra {1}.")]
        UpdatedARAPContra,

        [DefaultString("{0} deleted A/R and A/P Contra {1}.")]
        DeleteARAPContra,
        /// <summary>
        /// {0} names the knock-off, {1} goes in the brackets after it, and {2} is the knock-off
        /// date inside the second brackets. This text and the next differ only in 'claimed' versus
        /// 'paid'.
        /// </summary>
        [DefaultString("Unable to update knock-off {0} ({1}) which has claimed Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffARInvoiceOrARDN,

        [DefaultString("Unable to update knock-off {0} ({1}) which has paid Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffAPInvoiceOrAPDN,

        /// <summary>
        /// It takes the same three placeholders as the two GST texts above, but the sentence speaks
        /// of payment-basis tax and an SST period.
        /// </summary>
        [DefaultString("Unable to update knock-off {0} ({1}) which has paid tax (payment basis) due to the knock-off date ({2}) was inside a processed SST period.")]
        UnableUpdateKnockOffPaymentBasisARInvoiceOrARDN
    }
}
