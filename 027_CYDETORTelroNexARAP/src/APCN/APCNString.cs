/*
 * Supplies the default English texts for the A/P credit note module as one enum, APCNString. A
 * DefaultString attribute pairs each member with its text. Field captions, validation messages,
 * posting labels and activity-log sentences all sit side by side in it. Many texts carry numbered
 * placeholders such as {0}, so code that fills a text must pass a value for every index the text
 * uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APCN {
    /// <summary>
    /// Members carry no explicit numbers, so each takes its position as its value. Inserting or
    /// removing one renumbers every member after it, which matters to anything that keeps these
    /// values as integers rather than as names.
    /// </summary>
    [LocalizableString]
    public enum APCNString {
        [DefaultString("Doc Type")]
        DocType,
        [DefaultString("Doc Key")]
        DocKey,
        [DefaultString("Doc No")]
        DocNo,
        [DefaultString("Gain Loss Date")]
        GainLossDate,
        [DefaultString("Credit A/C")]
        CreditAC,
        [DefaultString("To Account Rate")]
        ToAccRate,
        [DefaultString("Project No.")]
        ProjNo,
        [DefaultString("Department No.")]
        DeptNo,
        /// <summary>
        /// The member is named TaxType while its text reads "Tax Code". Code refers to the member
        /// name; the text is what is shown.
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
        [DefaultString("A/P Credit Note")]
        APCreditNote,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("CN No.")]
        CNNo,
        [DefaultString("Creditor")]
        Creditor,
        [DefaultString("Journal Type")]
        JournalType,
        [DefaultString("CN Type")]
        CNType,
        [DefaultString("Ref")]
        Ref,
        [DefaultString("Date")]
        Date,
        /// <summary>
        /// Date2 is the member whose text reads "Original Doc Date". The DocDateCantBeforeDocDate2
        /// message further down uses this date as its lower bound.
        /// </summary>
        [DefaultString("Original Doc Date")]
        Date2,
        [DefaultString("Tax Date")]
        TaxDate,
        [DefaultString("Description")]
        Description,
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("Is Credit Journal")]
        IsJournal,
        /// <summary>
        /// The default text here is the bare identifier ToTaxCurrencyRate with no spaces, unlike
        /// the captions around it.
        /// </summary>
        [DefaultString("ToTaxCurrencyRate")]
        ToTaxCurrencyRate,
        [DefaultString("Rounding Method")]
        RoundingMethod,
        /// <summary>
        /// Here and in most messages below, {0} follows the period with no space. Whatever is
        /// formatted into it must therefore bring its own leading space, as APCNID further down
        /// does. Formatting an empty string leaves just the sentence.
        /// </summary>
        [DefaultString("DocNo is empty.{0}")]
        EmptyDocumentNo,
        [DefaultString("CreditorCode is empty.{0}")]
        EmptyCreditorCode,
        [DefaultString("Supplier CN No. : {0} is already exist. Please enter another value.")]
        SupplierCNNoExist,
        [DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,
        [DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,
        [DefaultString("CurrencyCode must follow creditor's currency.{0}")]
        CurrencyCodeMustEqualCreditorCurrency,
        /// <summary>
        /// The text reads "&lt;= 0", so the condition it reports includes a rate of exactly 0, even
        /// though the member name says only "smaller".
        /// </summary>
        [DefaultString("CurrencyRate <= 0{0}")]
        CurrencyRateSmallerThanZero,
        [DefaultString("ToTaxCurrencyRate <= 0{0}")]
        ToTaxCurrencyRateSmallerThanZero,
        /// <summary>
        /// These three texts state the required rate relationships without numbers: a rate of
        /// exactly 1, or a tax rate equal to the currency rate.
        /// </summary>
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
        [DefaultString("UnappliedAmount > NetAmount in detail record.{0}")]
        UnappliedAmtLargerThanNetAmtDetail,
        [DefaultString("KnockoffAmount > UnappliedAmount in detail record.{0}")]
        KnockoffAmtLargerThanUnappliedAmtDetail,
        /// <summary>
        /// These texts have two slots: {0} for the expected value and {1} for the trailing suffix.
        /// For example, 100.00 and " (APCN[5])" give "NetTotal should be 100.00 (APCN[5])".
        /// </summary>
        [DefaultString("NetTotal should be {0}{1}")]
        NetTotalShouldBeCorrect,
        [DefaultString("Tax should be {0}{1}")]
        TaxShouldBeCorrect,
        [DefaultString("Total should be {0}{1}")]
        TotalShouldBeCorrect,
        [DefaultString("Amount of APCNKnockOffDetail <= 0{0}")]
        AmtOfKnockOffDetailSmallerEqualZero,
        /// <summary>
        /// This text has three slots in order: {0} identifies the knock-off entry, {1} is its
        /// expected amount and {2} is the suffix.
        /// </summary>
        [DefaultString("Amount of APCNKnockOff: {0} should be {1}{2}")]
        AmtOfKnockOff,
        [DefaultString("Can't have knockoff records for credit note that is cancelled.{0}")]
        UnableHaveKnockOffRecordsCNCancelled,
        [DefaultString("KnockOffAmt should be {0}{1}")]
        KnockOffAmtShouldBeCorrect,
        [DefaultString("RefundAmt should be {0}{1}")]
        RefundAmtShouldBeCorrect,
        [DefaultString("KnockOff amount > NetTotal{0}")]
        KnockOffAmtLargerThanNetTotal,
        [DefaultString("Cannot cancel credit note that has refund amount.{0}")]
        UnableCancelCNHasRefundAmt,
        [DefaultString("Can't change creditor when has refund amount.{0}")]
        UnableChangeCreditorHasRefundAmt,
        [DefaultString("Can't change currency code when has refund amount.{0}")]
        UnableChangeCurrCodeHasRefundAmt,
        [DefaultString("Can't change currency rate when has refund amount.{0}")]
        UnableChangeCurrRateHasRefundAmt,
        [DefaultString("APInvoice: {0} belongs to different creditor.{1}")]
        APInvBelongsDiffCreditor,
        [DefaultString("APDN: {0} belongs to different creditor.{1}")]
        APDNBelongsDiffCreditor,
        [DefaultString("Can't change A/P Credit Note that is revalued.{0}")]
        UnableChangeAPCNRevalued,
        /// <summary>
        /// The three date rules bound the document date from below by the revalue date and the
        /// original document date, and from above by the GST date. Each puts that date in {0} and
        /// the suffix in {1}.
        /// </summary>
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,
        [DefaultString("Document date cannot before the original document date: {0}{1}")]
        DocDateCantBeforeDocDate2,
        [DefaultString("Document date cannot after the GST date: {0}{1}")]
        DocDateCantAfterTaxDate,
        /// <summary>
        /// These two texts have no placeholder, so they carry no record suffix.
        /// </summary>
        [DefaultString("Empty Deferred Input Tax Account in GST Setting.")]
        EmptyDeferredInputTaxAccount,
        [DefaultString("Empty Deferred Output Tax Account in GST Setting.")]
        EmptyDeferredOutputTaxAccount,		
        [DefaultString("Cannot change local net total when has refund amount.{0}")]
        UnableChangeLocalNetTotalHasRefundAmt,
        [DefaultString("Not enough {0} to knock off.")]
        NotEnoughDetailToKnockOff,
        /// <summary>
        /// The next three texts are plain labels with no placeholders.
        /// </summary>
        [DefaultString("FOREIGN CURRENCY GAIN")]
        ForeignCurrGain,
        [DefaultString("FOREIGN CURRENCY LOSS")]
        ForeignCurrLoss,
        [DefaultString("Posted from A/P Credit Note")]
        PostFromAPCN,
        /// <summary>
        /// These missing-record texts end without a suffix slot. The not-found ones put the key
        /// itself in {0}.
        /// </summary>
        [DefaultString("Some of the APInvoice records being knocked off are missing.")]
        SomeAPINVRecordKnockOffMissing,
        [DefaultString("Some of the APDN records being knocked off are missing.")]
        SomeAPDNRecordKnockOffMissing,
        [DefaultString("APCN record not found (DocKey={0}).")]
        APCNRecordNotFound,
        [DefaultString("Can't uncancel A/P Credit Note that is revalued.")]
        UnableUncancelAPCNRevalued,
        [DefaultString("Can't cancel A/P Credit Note that is revalued.")]
        UnableCancelAPCNRevalued,
        [DefaultString("Can't delete A/P Credit Note that is revalued.")]
        UnableDeleteAPCNRevalued,
        [DefaultString("Can't delete credit note that has refund amount.")]
        UnableDeleteCNHasRefundAmt,
        [DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorNotFound,
        [DefaultString("Creditor's currency record not found (AccNo={0}).")]
        CreditorCurrencyNotFound,
        [DefaultString("Cannot change amount of revalued knockoff record.")]
        UnableChangeRevaluedKOAmt,
        [DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevaluedKO,

        /// <summary>
        /// From here the texts are activity sentences that open with {0} as their subject. Those
        /// that also have {1} place a second value after the words "A/P Credit Note".
        /// </summary>
        [DefaultString("{0} opened A/P Credit Note List window.")]
        OpenedAPCNListWindow,
        [DefaultString("A/P Credit Note {0}")]
        APCN,
        [DefaultString("Detail")]
        Detail,
        [DefaultString("KnockOff")]
        KnockOff,
        /// <summary>
        /// The heading ends in a newline, and DocKeyException also ends in one, so each formatted
        /// error lands on its own line. For example, the values 1, 12 and "X" give "1. DocKey:
        /// 12-X" followed by a newline.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        /// <summary>
        /// This text starts with a space so it can fill a message's trailing {0} directly. An id of
        /// 7 formats as " (APCN[7])".
        /// </summary>
        [DefaultString(" (APCN[{0}])")]
        APCNID,
        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        [DefaultString("{0} viewed A/P Credit Note {1} in edit mode.")]
        ViewAPCNInEditMode,
        [DefaultString("{0} viewed A/P Credit Note {1}.")]
        ViewAPCN,
        [DefaultString("{0} cancels A/P Credit Note {1}.")]
        CancelAPCN,
        [DefaultString("{0} un-cancels A/P Credit Note {1}.")]
        UncancelAPCN,
        [DefaultString("{0} edited A/P Credit Note {1}.")]
        EditedAPCN,
        [DefaultString("{0} opened Print A/P Credit Note Listing window.")]
        OpenedPrintAPCNListingWindow,
        [DefaultString("{0} inquired on Print A/P Credit Note Listing.")]
        InquiredPrintAPCNListing,
        [DefaultString("Batch Print A/P Credit Note")]
        BatchPrintAPCN,
        [DefaultString("Print A/P Credit Note Listing")]
        PrintAPCNListing,
        [DefaultString("{0} created new A/P Credit Note {1}.")]
        CreateNewAPCN,
        [DefaultString("{0} updated A/P Credit Note {1}.")]
        UpdatedAPCN,
        [DefaultString("{0} deleted A/P Credit Note {1}.")]
        DeleteAPCN,
        /// <summary>
        /// Three slots in order: {0} and {1} identify the knocked-off document, and {2} is the
        /// knock-off date.
        /// </summary>
        [DefaultString("Unable to update knock-off {0} ({1}) which has paid Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffAPInvoiceOrAPDN,
        /// <summary>
        /// This is the last member and has no placeholder. A member added after it takes the next
        /// value without shifting any existing member.
        /// </summary>
        [DefaultString("This document was posted from A/P Payment, you must go A/P Payment to delete it.")]
        ErrorMsg_NotAllowToDeleteDocFromAPPayment
    }
}
