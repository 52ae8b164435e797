using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Contra {
    /// <summary>
    /// Provides localizable strings for CYDETOR.TelroNex.ARAP.Contra module
    /// </summary>
    [LocalizableString]
    public enum ContraString {
        /// <summary>
        /// [Default String: A/R A/P Contra]
        /// </summary>
        [DefaultString("A/R A/P Contra")]
        AR_APContra,

        /// <summary>
        /// [Default String: GL Transaction ID]
        /// </summary>
        [DefaultString("GL Transaction ID")]
        GLTransactionID,

        /// <summary>
        /// [Default String: Contra No.]
        /// </summary>
        [DefaultString("Contra No.")]
        ContraNo,

        /// <summary>
        /// [Default String: Debtor]
        /// </summary>
        [DefaultString("Debtor")]
        Debtor,

        /// <summary>
        /// [Default String: Creditor]
        /// </summary>
        [DefaultString("Creditor")]
        Creditor,

        /// <summary>
        /// [Default String: Journal Type]
        /// </summary>
        [DefaultString("Journal Type")]
        JournalType,

        /// <summary>
        /// [Default String: Ref]
        /// </summary>
        [DefaultString("Ref")]
        Ref,

        /// <summary>
        /// [Default String: Date]
        /// </summary>
        [DefaultString("Date")]
        Date,

        /// <summary>
        /// [Default String: Description]
        /// </summary>
        [DefaultString("Description")]
        Description,

        /// <summary>
        /// [Default String: Project No.]
        /// </summary>
        [DefaultString("Project No.")]
        ProjNo,

        /// <summary>
        /// [Default String: Department No.]
        /// </summary>
        [DefaultString("Department No.")]
        DeptNo,

        /// <summary>
        /// [Default String: Currency Rate]
        /// </summary>
        [DefaultString("Currency Rate")]
        CurrencyRate,

        /// <summary>
        /// [Default String: Contra Amount]
        /// </summary>
        [DefaultString("Contra Amount")]
        ContraAmount,

        /// <summary>
        /// [Default String: A/R KnockOff]
        /// </summary>
        [DefaultString("A/R KnockOff")]
        ARKnockOff,

        /// <summary>
        /// [Default String: A/P KnockOff]
        /// </summary>
        [DefaultString("A/P KnockOff")]
        APKnockOff,

        /// <summary>
        /// [Default String: Doc Type]
        /// </summary>
        [DefaultString("Doc Type")]
        DocType,

        /// <summary>
        /// [Default String: Doc Key]
        /// </summary>
        [DefaultString("Doc Key")]
        DocKey,

        /// <summary>
        /// [Default String: Doc No]
        /// </summary>
        [DefaultString("Doc No")]
        DocNo,

        /// <summary>
        /// [Default String: Amount]
        /// </summary>
        [DefaultString("Amount")]
        Amount,

        /// <summary>
        /// [Default String: Gain Loss Date]
        /// </summary>
        [DefaultString("Gain Loss Date")]
        GainLossDate,

        /// <summary>
        /// [Default String: FOREIGN CURRENCY GAIN]
        /// </summary>
        [DefaultString("FOREIGN CURRENCY GAIN")]
        ForeignCurrencyGain,

        /// <summary>
        /// [Default String: FOREIGN CURRENCY LOSS]
        /// </summary>
        [DefaultString("FOREIGN CURRENCY LOSS")]
        ForeignCurrencyLoss,

        /// <summary>
        /// [Default String: DocNo is empty.{0}]
        /// </summary>
        [DefaultString("DocNo is empty.{0}")]
        EmptyDocNo,

        /// <summary>
        /// [Default String: DebtorCode is empty.{0}]
        /// </summary>
        [DefaultString("DebtorCode is empty.{0}")]
        EmptyDebtorCode,

        /// <summary>
        /// [Default String: CreditorCode is empty.{0}]
        /// </summary>
        [DefaultString("CreditorCode is empty.{0}")]
        EmptyCreditorCode,

        /// <summary>
        /// [Default String: TempAccNo is empty.{0}]
        /// </summary>
        [DefaultString("TempAccNo is empty.{0}")]
        EmptyTempAccNo,

        /// <summary>
        /// [Default String: JournalType is empty.{0}]
        /// </summary>
        [DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,

        /// <summary>
        /// [Default String: CurrencyCode is empty.{0}]
        /// </summary>
        [DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,

        /// <summary>
        /// [Default String: Debtor and creditor must be in the same currency.{0}]
        /// </summary>
        [DefaultString("Debtor and creditor must be in the same currency.{0}")]
        DebtorAndCreditorMustSameCurrency,

        /// <summary>
        /// [Default String: CurrencyCode must follow debtor/creditor's currency.{0}]
        /// </summary>
        [DefaultString("CurrencyCode must follow debtor/creditor's currency.{0}")]
        CurrencyCodeMustFollowDebtorCreditorCurrency,

        /// <summary>
        /// [Default String: Temp Acc.'s currency must be local currency.{0}]
        /// </summary>
        [DefaultString("Temp Acc.'s currency must be local currency.{0}")]
        TempAccCurrencyMustBeLocal,

        /// <summary>
        /// [Default String: CurrencyRate <= 0{0}]
        /// </summary>
        [DefaultString("CurrencyRate <= 0{0}")]
        CurrencyRateSmallerEqualZero,

        /// <summary>
        /// [Default String: CurrencyRate != 1{0}]
        /// </summary>
        [DefaultString("CurrencyRate != 1{0}")]
        CurrencyRateNotEqualToOne,

        /// <summary>
        /// [Default String: Amount of ARContraKnockOffDetail <= 0{0}]
        /// </summary>
        [DefaultString("Amount of ARContraKnockOffDetail <= 0{0}")]
        AmtOfARContraKODtlSmallerEqualZero,

        /// <summary>
        /// [Default String: Amount of ARContraKnockOff: {0} should be {1}{2}]
        /// </summary>
        [DefaultString("Amount of ARContraKnockOff: {0} should be {1}{2}")]
        AmtOfARContraKOShouldBe,

        /// <summary>
        /// [Default String: Amount of APContraKnockOff: {0} should be {1}{2}]
        /// </summary>
        [DefaultString("Amount of APContraKnockOff: {0} should be {1}{2}")]
        AmtOfAPContraKOShouldBe,

        /// <summary>
        /// [Default String: Amount of APContraKnockOffDetail <= 0{0}]
        /// </summary>
        [DefaultString("Amount of APContraKnockOffDetail <= 0{0}")]
        AmtOfAPContraKODtlSmallerEqualZero,

        /// <summary>
        /// [Default String: Can't have knockoff records for contra that is cancelled.{0}]
        /// </summary>
        [DefaultString("Can't have knockoff records for contra that is cancelled.{0}")]
        UnableHaveKOForContraCancelled,

        /// <summary>
        /// [Default String: ARKnockOffAmt should be {0}{1}]
        /// </summary>
        [DefaultString("ARKnockOffAmt should be {0}{1}")]
        ARKOAmtShouldBeCorrect,

        /// <summary>
        /// [Default String: ARKnockOffAmt > NetTotal{0}]
        /// </summary>
        [DefaultString("ARKnockOffAmt > NetTotal{0}")]
        ARKOAmtLargerThanNetTotal,

        /// <summary>
        /// [Default String: APKnockOffAmt > NetTotal{0}]
        /// </summary>
        [DefaultString("APKnockOffAmt > NetTotal{0}")]
        APKOAmtLargerThanNetTotal,

        /// <summary>
        /// [Default String: ARInvoice: {0} belongs to different debtor.{1}]
        /// </summary>
        [DefaultString("ARInvoice: {0} belongs to different debtor.{1}")]
        ARIVBelongsDifferentDebtor,

        /// <summary>
        /// [Default String: ARDN: {0} belongs to different debtor.{1}]
        /// </summary>
        [DefaultString("ARDN: {0} belongs to different debtor.{1}")]
        ARDNBelongsDifferentDebtor,

        /// <summary>
        /// [Default String: APInvoice: {0} belongs to different creditor.{1}]
        /// </summary>
        [DefaultString("APInvoice: {0} belongs to different creditor.{1}")]
        APIVBelongsDifferentCreditor,

        /// <summary>
        /// [Default String: APDN: {0} belongs to different creditor.{1}]
        /// </summary>
        [DefaultString("APDN: {0} belongs to different creditor.{1}")]
        APDNBelongsDifferentCreditor,

        /// <summary>
        /// [Default String: Can't change contra that is revalued.{0}]
        /// </summary>
        [DefaultString("Can't change contra that is revalued.{0}")]
        UnableChangeContraRevalued,

        /// <summary>
        /// [Default String: Document date cannot before the revalue date: {0}{1}]
        /// </summary>
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,

        /// <summary>
        /// [Default String: Some of the ARInvoice records being knocked off are missing.]
        /// </summary>
        [DefaultString("Some of the ARInvoice records being knocked off are missing.")]
        SomeARIVKOMissing,

        /// <summary>
        /// [Default String: Some of the ARDN records being knocked off are missing.]
        /// </summary>
        [DefaultString("Some of the ARDN records being knocked off are missing.")]
        SomeARDNKOMissing,

        /// <summary>
        /// [Default String: Some of the APInvoice records being knocked off are missing.]
        /// </summary>
        [DefaultString("Some of the APInvoice records being knocked off are missing.")]
        SomeAPIVKOMissing,

        /// <summary>
        /// [Default String: Some of the APDN records being knocked off are missing.]
        /// </summary>
        [DefaultString("Some of the APDN records being knocked off are missing.")]
        SomeAPDNKOMissing,

        /// <summary>
        /// [Default String: ARAPContra record not found (DocKey={0}).]
        /// </summary>
        [DefaultString("ARAPContra record not found (DocKey={0}).")]
        ARAPContraRecordNotFound,

        /// <summary>
        /// [Default String: Can't uncancel contra that is revalued.]
        /// </summary>
        [DefaultString("Can't uncancel contra that is revalued.")]
        UnableUncancelContraRevalued,

        /// <summary>
        /// [Default String: Can't cancel contra that is revalued.]
        /// </summary>
        [DefaultString("Can't cancel contra that is revalued.")]
        UnableCancelContraRevalued,

        /// <summary>
        /// [Default String: Can't delete contra that is revalued.]
        /// </summary>
        [DefaultString("Can't delete contra that is revalued.")]
        UnableDeleteContraRevalued,

        /// <summary>
        /// [Default String: Creditor record not found (AccNo={0}).]
        /// </summary>
        [DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorRecordNotFound,

        /// <summary>
        /// [Default String: Debtor Record not found (AccNo={0}).]
        /// </summary>
        [DefaultString("Debtor Record not found (AccNo={0}).")]
        DebtorRecordNotFound,

        /// <summary>
        /// [Default String: Debtor or Creditor Record not found (AccNo={0}).]
        /// </summary>
        [DefaultString("Debtor or Creditor Record not found (AccNo={0}).")]
        DebtorOrCreditorRecordNotFound,

        /// <summary>
        /// [Default String: Debtor's currency record not found (AccNo={0}).]
        /// </summary>
        [DefaultString("Debtor's currency record not found (AccNo={0}).")]
        DebtorCurrencyRecordNotFound,

        /// <summary>
        /// [Default String: Cannot change amount of revalued knockoff record.]
        /// </summary>
        [DefaultString("Cannot change amount of revalued knockoff record.")]
        UnableChangeAmountRevaluedKO,

        /// <summary>
        /// [Default String: Cannot delete revalued knockoff record.]
        /// </summary>
        [DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevaluedKO,

        /// <summary>
        /// [Default String: {0} opened A/R and A/P Contra List window.]
        /// </summary>
        [DefaultString("{0} opened A/R and A/P Contra List window.")]
        OpenedARAPContraListWindow,

        /// <summary>
        /// [Default String: A/R and A/P Contra {0}]
        /// </summary>
        [DefaultString("A/R and A/P Contra {0}")]
        ARAPContra,

        /// <summary>
        /// [Default String: {0} viewed A/R and A/P Contra {1} in edit mode.]
        /// </summary>
        [DefaultString("{0} viewed A/R and A/P Contra {1} in edit mode.")]
        ViewARAPContraInEditMode,

        /// <summary>
        /// [Default String: {0} viewed A/R and A/P Contra {1}.]
        /// </summary>
        [DefaultString("{0} viewed A/R and A/P Contra {1}.")]
        ViewARAPContra,

        /// <summary>
        /// [Default String: {0} cancels A/R and A/P Contra {1}.]
        /// </summary>
        [DefaultString("{0} cancels A/R and A/P Contra {1}.")]
        CancelARAPContra,

        /// <summary>
        /// [Default String: {0} un-cancels A/R and A/P Contra {1}.]
        /// </summary>
        [DefaultString("{0} un-cancels A/R and A/P Contra {1}.")]
        UncancelARAPContra,

        /// <summary>
        /// [Default String: {0} edited A/R and A/P Contra {1}.]
        /// </summary>
        [DefaultString("{0} edited A/R and A/P Contra {1}.")]
        EditedARAPContra,

        /// <summary>
        /// [Default String: {0} opened Print A/R and A/P Contra Listing window.]
        /// </summary>
        [DefaultString("{0} opened Print A/R and A/P Contra Listing window.")]
        OpenedPrintARAPContraListingWindow,

        /// <summary>
        /// [Default String: {0} inquired on Print A/R and A/P Contra Listing.]
        /// </summary>
        [DefaultString("{0} inquired on Print A/R and A/P Contra Listing.")]
        InquiredPrintARAPContraListing,

        /// <summary>
        /// [Default String: Batch Print A/R and A/P Contra]
        /// </summary>
        [DefaultString("Batch Print A/R and A/P Contra")]
        BatchPrintARAPContra,

        /// <summary>
        /// [Default String: Print A/R and A/P Contra Listing]
        /// </summary>
        [DefaultString("Print A/R and A/P Contra Listing")]
        PrintARAPContraListing,

        /// <summary>
        /// [Default String: {0} created new A/R and A/P Contra {1}.]
        /// </summary>
        [DefaultString("{0} created new A/R and A/P Contra {1}.")]
        CreateNewARAPContra,

        /// <summary>
        /// [Default String: {0} updated A/R and A/P Contra {1}.]
        /// </summary>
        [DefaultString("{0} updated A/R and A/P Contra {1}.")]
        UpdatedARAPContra,

        /// <summary>
        /// [Default String: {0} deleted A/R and A/P Contra {1}.]
        /// </summary>
        [DefaultString("{0} deleted A/R and A/P Contra {1}.")]
        DeleteARAPContra,

        /// <summary>
        /// [Default String: Unable to update knock-off {0} ({1}) which has claimed Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.]
        /// </summary>
        [DefaultString("Unable to update knock-off {0} ({1}) which has claimed Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffARInvoiceOrARDN,

        /// <summary>
        /// [Default String: Unable to update knock-off {0} ({1}) which has paid Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.]
        /// </summary>
        [DefaultString("Unable to update knock-off {0} ({1}) which has paid Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffAPInvoiceOrAPDN
    }
}
