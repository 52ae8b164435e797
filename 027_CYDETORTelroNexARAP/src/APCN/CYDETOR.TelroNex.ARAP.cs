/*
 * Declares enums whose members act as string identifiers for the A/P Credit Note and A/P Debit
 * Note modules. Each member carries its default English text in a DefaultString attribute, and
 * that text is a field caption, a validation or error message with composite-format placeholders,
 * or an activity-log sentence. Sibling namespaces add small action enums and delegate types, whose
 * boolean result lets a caller-supplied callback accept or refuse a tax-related change. The credit
 * and debit sides repeat the same delegate names in separate namespaces, so each one must be
 * referenced through its own namespace. Nothing here holds state or runs logic.
 */
namespace CYDETOR.TelroNex.ARAP.APCN {
    
    
    /// <summary>
    /// Represents the String Id of resource strings used in APCN.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum APCNString {
        
        /// <summary>
        /// Members take implicit integer values from zero upward in declaration order, so DocType
        /// is 0, DocKey is 1 and DocNo is 2. Inserting, removing or reordering a member shifts
        /// every later value, which matters anywhere the number rather than the name is stored or
        /// compared.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Doc Type")]
        DocType,
        
        [CYDETOR.Localization.DefaultString("Doc Key")]
        DocKey,
        
        [CYDETOR.Localization.DefaultString("Doc No")]
        DocNo,
        
        /// <summary>
        /// The members from here down to RoundingMethod carry plain captions with no placeholders,
        /// so their text can be shown as it stands without formatting.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Gain Loss Date")]
        GainLossDate,
        
        [CYDETOR.Localization.DefaultString("Credit A/C")]
        CreditAC,
        
        /// <summary>
        /// GainLossDate is 3 and CreditAC is 4, which makes this member 5. The debit-note enum
        /// further down gives a member of the same name a different number.
        /// </summary>
        [CYDETOR.Localization.DefaultString("To Account Rate")]
        ToAccRate,
        
        [CYDETOR.Localization.DefaultString("Project No.")]
        ProjNo,
        
        [CYDETOR.Localization.DefaultString("Department No.")]
        DeptNo,
        
        /// <summary>
        /// The identifier is TaxType while the displayed text reads Tax Code. Changing the text
        /// alters only what the user sees, whereas renaming the member breaks every reference to
        /// it.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Tax Code")]
        TaxType,
        
        [CYDETOR.Localization.DefaultString("Tax Rate")]
        TaxRate,
        
        [CYDETOR.Localization.DefaultString("Supply/Purchase")]
        SupplyPurchase,
        
        [CYDETOR.Localization.DefaultString("Tax")]
        Tax,
        
        [CYDETOR.Localization.DefaultString("Amount")]
        Amount,
        
        [CYDETOR.Localization.DefaultString("Tax Adjustment")]
        TaxAdjustment,
        
        [CYDETOR.Localization.DefaultString("Local Tax Adjustment")]
        LocalTaxAdjustment,
        
        [CYDETOR.Localization.DefaultString("A/P Credit Note")]
        APCreditNote,
        
        [CYDETOR.Localization.DefaultString("GL Transaction ID")]
        GLTransactionID,
        
        [CYDETOR.Localization.DefaultString("CN No.")]
        CNNo,
        
        [CYDETOR.Localization.DefaultString("Creditor")]
        Creditor,
        
        [CYDETOR.Localization.DefaultString("Journal Type")]
        JournalType,
        
        [CYDETOR.Localization.DefaultString("CN Type")]
        CNType,
        
        [CYDETOR.Localization.DefaultString("Ref")]
        Ref,
        
        [CYDETOR.Localization.DefaultString("Date")]
        Date,
        
        /// <summary>
        /// Date2 is the identifier whose caption reads Original Doc Date. The later message
        /// DocDateCantBeforeDocDate2 refers to this same date by that name.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Original Doc Date")]
        Date2,
        
        [CYDETOR.Localization.DefaultString("Tax Date")]
        TaxDate,
        
        [CYDETOR.Localization.DefaultString("Description")]
        Description,
        
        [CYDETOR.Localization.DefaultString("Currency Rate")]
        CurrencyRate,
        
        /// <summary>
        /// The debit-note enum has a member with the same name, IsJournal, whose text says Debit
        /// instead of Credit. The two stay separate because they belong to different enum types.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Is Credit Journal")]
        IsJournal,
        
        /// <summary>
        /// Unlike the neighbouring captions, this text repeats the identifier exactly, with no
        /// spaces between the words.
        /// </summary>
        [CYDETOR.Localization.DefaultString("ToTaxCurrencyRate")]
        ToTaxCurrencyRate,
        
        [CYDETOR.Localization.DefaultString("Rounding Method")]
        RoundingMethod,
        
        /// <summary>
        /// Most members from here on are messages. A trailing {0} placed directly after the final
        /// period receives a suffix with no separating space, so formatting this text with "
        /// (APCN[7])" yields "DocNo is empty. (APCN[7])".
        /// </summary>
        [CYDETOR.Localization.DefaultString("DocNo is empty.{0}")]
        EmptyDocumentNo,
        
        [CYDETOR.Localization.DefaultString("CreditorCode is empty.{0}")]
        EmptyCreditorCode,
        
        /// <summary>
        /// Here the placeholder sits mid-sentence and there is no trailing suffix slot, so the
        /// single argument is the supplier note number inserted after "Supplier CN No. : ".
        /// </summary>
        [CYDETOR.Localization.DefaultString("Supplier CN No. : {0} is already exist. Please enter another value.")]
        SupplierCNNoExist,
        
        [CYDETOR.Localization.DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,
        
        [CYDETOR.Localization.DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,
        
        /// <summary>
        /// In a C# string literal the sequence \' is just an apostrophe, so the displayed text
        /// reads "creditor's currency".
        /// </summary>
        [CYDETOR.Localization.DefaultString("CurrencyCode must follow creditor\'s currency.{0}")]
        CurrencyCodeMustEqualCreditorCurrency,
        
        /// <summary>
        /// The rule spelled out in the text is "&lt;= 0", so this message covers a rate of exactly
        /// zero as well as a negative rate.
        /// </summary>
        [CYDETOR.Localization.DefaultString("CurrencyRate <= 0{0}")]
        CurrencyRateSmallerThanZero,
        
        [CYDETOR.Localization.DefaultString("ToTaxCurrencyRate <= 0{0}")]
        ToTaxCurrencyRateSmallerThanZero,
        
        /// <summary>
        /// These three messages express equality rules between rates, either equal to one or equal
        /// to each other. Each one still ends with the same suffix placeholder.
        /// </summary>
        [CYDETOR.Localization.DefaultString("CurrencyRate != 1{0}")]
        CurrencyRateNotEqualToOne,
        
        [CYDETOR.Localization.DefaultString("ToTaxCurrencyRate != 1{0}")]
        ToTaxCurrencyRateNotEqualToOne,
        
        [CYDETOR.Localization.DefaultString("ToTaxCurrencyRate != CurrencyRate{0}")]
        ToTaxCurrencyRateNotEqualToCurrencyRate,
        
        /// <summary>
        /// The knock-off messages that follow all refer to a detail record that already carries a
        /// knocked-off amount. Each one ends with a suffix slot.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Can\'t delete detail record which has knocked off amount.{0}")]
        UnableDeleteRecordHasKnockedOffAmt,
        
        [CYDETOR.Localization.DefaultString("KnockOffAmount of detail record < 0{0}")]
        KnockOffAmtDetailSmallerThanZero,
        
        [CYDETOR.Localization.DefaultString("Can\'t change ProjNo of detail record which has knock off amount.{0}")]
        UnableChangeProjNoHasKnockedOffAmt,
        
        [CYDETOR.Localization.DefaultString("Can\'t change DeptNo of detail record which has knock off amount.{0}")]
        UnableChangeDeptNoHasKnockedOffAmt,
        
        /// <summary>
        /// This message concerns setting an amount on a detail record whose AccNo is empty.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Can\'t set amount for detail record which AccNo is empty.{0}")]
        UnableSetAmtDetailEmptyAccNo,
        
        [CYDETOR.Localization.DefaultString("ToAccountRate <= 0 in detail record.{0}")]
        ToAccRateSmallerEqualThanZeroInDetail,
        
        /// <summary>
        /// The three TaxType messages below share one pattern: a tax, tax adjustment or local tax
        /// adjustment value present on a detail row that has no TaxType.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Can\'t set tax without a TaxType in detail record.{0}")]
        UnableSetTaxWithoutTaxTypeInDetail,
        
        [CYDETOR.Localization.DefaultString("Can\'t set tax adjustment without a TaxType in detail record{0}")]
        UnableSetTaxAdjustWithoutTaxTypeDetail,
        
        [CYDETOR.Localization.DefaultString("Can\'t set local tax adjustment without a TaxType in detail record{0}")]
        UnableSetLocalTaxAdjustWithoutTaxTypeDetail,
        
        [CYDETOR.Localization.DefaultString("TaxType must be selected.{0}")]
        TaxTypeMustSelected,
        
        /// <summary>
        /// This text has no braces at all, so composite formatting with any number of arguments
        /// returns it unchanged.
        /// </summary>
        [CYDETOR.Localization.DefaultString("This document does not allow to save, because it contains accrual and payment basis tax code.")]
        DocumentContainsAccrualAndPaymentBasisTaxCode,
        
        /// <summary>
        /// These two messages bound the detail amounts against each other in a chain. Unapplied
        /// must not exceed net, and knock-off must not exceed unapplied.
        /// </summary>
        [CYDETOR.Localization.DefaultString("UnappliedAmount > NetAmount in detail record.{0}")]
        UnappliedAmtLargerThanNetAmtDetail,
        
        [CYDETOR.Localization.DefaultString("KnockoffAmount > UnappliedAmount in detail record.{0}")]
        KnockoffAmtLargerThanUnappliedAmtDetail,
        
        /// <summary>
        /// This message takes two arguments, the expected value followed by the suffix. Formatted
        /// with "150.00" and "" it reads "NetTotal should be 150.00". Under String.Format,
        /// supplying only one argument throws a FormatException because index 1 is missing.
        /// </summary>
        [CYDETOR.Localization.DefaultString("NetTotal should be {0}{1}")]
        NetTotalShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("Tax should be {0}{1}")]
        TaxShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("Total should be {0}{1}")]
        TotalShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("Amount of APCNKnockOffDetail <= 0{0}")]
        AmtOfKnockOffDetailSmallerEqualZero,
        
        /// <summary>
        /// Three placeholders appear here, in the order knock-off identifier, expected amount and
        /// suffix, so all three arguments are required when the text is formatted.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Amount of APCNKnockOff: {0} should be {1}{2}")]
        AmtOfKnockOff,
        
        /// <summary>
        /// This message concerns knock-off records that exist on a credit note that is cancelled.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Can\'t have knockoff records for credit note that is cancelled.{0}")]
        UnableHaveKnockOffRecordsCNCancelled,
        
        [CYDETOR.Localization.DefaultString("KnockOffAmt should be {0}{1}")]
        KnockOffAmtShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("RefundAmt should be {0}{1}")]
        RefundAmtShouldBeCorrect,
        
        /// <summary>
        /// This message reports a total knock-off that is greater than NetTotal.
        /// </summary>
        [CYDETOR.Localization.DefaultString("KnockOff amount > NetTotal{0}")]
        KnockOffAmtLargerThanNetTotal,
        
        /// <summary>
        /// The refund-amount messages from here to UnableChangeCurrRateHasRefundAmt list the
        /// operations this text reports as blocked once a refund exists.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Cannot cancel credit note that has refund amount.{0}")]
        UnableCancelCNHasRefundAmt,
        
        [CYDETOR.Localization.DefaultString("Can\'t change creditor when has refund amount.{0}")]
        UnableChangeCreditorHasRefundAmt,
        
        [CYDETOR.Localization.DefaultString("Can\'t change currency code when has refund amount.{0}")]
        UnableChangeCurrCodeHasRefundAmt,
        
        [CYDETOR.Localization.DefaultString("Can\'t change currency rate when has refund amount.{0}")]
        UnableChangeCurrRateHasRefundAmt,
        
        /// <summary>
        /// {0} is the other document's identifier and {1} is the suffix. The next member follows
        /// the same two-slot layout for a debit note.
        /// </summary>
        [CYDETOR.Localization.DefaultString("APInvoice: {0} belongs to different creditor.{1}")]
        APInvBelongsDiffCreditor,
        
        [CYDETOR.Localization.DefaultString("APDN: {0} belongs to different creditor.{1}")]
        APDNBelongsDiffCreditor,
        
        [CYDETOR.Localization.DefaultString("Can\'t change A/P Credit Note that is revalued.{0}")]
        UnableChangeAPCNRevalued,
        
        /// <summary>
        /// The three date messages each take the limiting date in {0} and the suffix in {1}. The
        /// limit is a lower bound for the first two and an upper bound for the third.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,
        
        [CYDETOR.Localization.DefaultString("Document date cannot before the original document date: {0}{1}")]
        DocDateCantBeforeDocDate2,
        
        [CYDETOR.Localization.DefaultString("Document date cannot after the Tax date: {0}{1}")]
        DocDateCantAfterTaxDate,
        
        /// <summary>
        /// These two messages have no placeholder. They name a missing account in the tax setting,
        /// not a problem with a field on the document.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Empty Deferred Input Tax Account in Tax Setting.")]
        EmptyDeferredInputTaxAccount,
        
        [CYDETOR.Localization.DefaultString("Empty Deferred Output Tax Account in Tax Setting.")]
        EmptyDeferredOutputTaxAccount,
        
        [CYDETOR.Localization.DefaultString("Cannot change local net total when has refund amount.{0}")]
        UnableChangeLocalNetTotalHasRefundAmt,
        
        /// <summary>
        /// The single placeholder sits mid-sentence and receives the name of whatever is short.
        /// There is no suffix slot.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Not enough {0} to knock off.")]
        NotEnoughDetailToKnockOff,
        
        /// <summary>
        /// These two captions are uppercase, unlike the mixed-case captions earlier in this enum.
        /// </summary>
        [CYDETOR.Localization.DefaultString("FOREIGN CURRENCY GAIN")]
        ForeignCurrGain,
        
        [CYDETOR.Localization.DefaultString("FOREIGN CURRENCY LOSS")]
        ForeignCurrLoss,
        
        [CYDETOR.Localization.DefaultString("Posted from A/P Credit Note")]
        PostFromAPCN,
        
        /// <summary>
        /// These missing-record messages take no argument, while APCNRecordNotFound below takes the
        /// DocKey in its only slot.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Some of the APInvoice records being knocked off are missing.")]
        SomeAPINVRecordKnockOffMissing,
        
        [CYDETOR.Localization.DefaultString("Some of the APDN records being knocked off are missing.")]
        SomeAPDNRecordKnockOffMissing,
        
        [CYDETOR.Localization.DefaultString("APCN record not found (DocKey={0}).")]
        APCNRecordNotFound,
        
        /// <summary>
        /// These three revaluation messages have no trailing placeholder, unlike
        /// UnableChangeAPCNRevalued above, so a suffix passed to them is ignored.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Can\'t uncancel A/P Credit Note that is revalued.")]
        UnableUncancelAPCNRevalued,
        
        [CYDETOR.Localization.DefaultString("Can\'t cancel A/P Credit Note that is revalued.")]
        UnableCancelAPCNRevalued,
        
        [CYDETOR.Localization.DefaultString("Can\'t delete A/P Credit Note that is revalued.")]
        UnableDeleteAPCNRevalued,
        
        [CYDETOR.Localization.DefaultString("Can\'t delete credit note that has refund amount.")]
        UnableDeleteCNHasRefundAmt,
        
        [CYDETOR.Localization.DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorNotFound,
        
        [CYDETOR.Localization.DefaultString("Creditor\'s currency record not found (AccNo={0}).")]
        CreditorCurrencyNotFound,
        
        /// <summary>
        /// These two messages apply to a knock-off record that has been revalued rather than to the
        /// whole note.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Cannot change amount of revalued knockoff record.")]
        UnableChangeRevaluedKOAmt,
        
        [CYDETOR.Localization.DefaultString("Cannot delete revalued knockoff record.")]
        UnableDeleteRevaluedKO,
        
        /// <summary>
        /// The activity-log sentences from here on put their first argument at the start of the
        /// sentence. Where a second slot exists, it follows the words "A/P Credit Note".
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} opened A/P Credit Note List window.")]
        OpenedAPCNListWindow,
        
        [CYDETOR.Localization.DefaultString("A/P Credit Note {0}")]
        APCN,
        
        [CYDETOR.Localization.DefaultString("Detail")]
        Detail,
        
        [CYDETOR.Localization.DefaultString("KnockOff")]
        KnockOff,
        
        /// <summary>
        /// The \n escape ends this text with a newline, so whatever is appended after it begins on
        /// a fresh line.
        /// </summary>
        [CYDETOR.Localization.DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        
        /// <summary>
        /// The leading space lets this text be appended directly to a message ending in a period.
        /// Formatting it with 7 gives " (APCN[7])".
        /// </summary>
        [CYDETOR.Localization.DefaultString(" (APCN[{0}])")]
        APCNID,
        
        /// <summary>
        /// Formatted with 3, 25 and "text", this gives "3. DocKey: 25-text" followed by a newline.
        /// Because of that newline, consecutive entries each take their own line, just as the
        /// header above does.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        
        [CYDETOR.Localization.DefaultString("{0} viewed A/P Credit Note {1} in edit mode.")]
        ViewAPCNInEditMode,
        
        [CYDETOR.Localization.DefaultString("{0} viewed A/P Credit Note {1}.")]
        ViewAPCN,
        
        [CYDETOR.Localization.DefaultString("{0} cancels A/P Credit Note {1}.")]
        CancelAPCN,
        
        [CYDETOR.Localization.DefaultString("{0} un-cancels A/P Credit Note {1}.")]
        UncancelAPCN,
        
        [CYDETOR.Localization.DefaultString("{0} edited A/P Credit Note {1}.")]
        EditedAPCN,
        
        [CYDETOR.Localization.DefaultString("{0} opened Print A/P Credit Note Listing window.")]
        OpenedPrintAPCNListingWindow,
        
        [CYDETOR.Localization.DefaultString("{0} inquired on Print A/P Credit Note Listing.")]
        InquiredPrintAPCNListing,
        
        /// <summary>
        /// These two captions have no placeholder, unlike the log sentences that surround them.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Batch Print A/P Credit Note")]
        BatchPrintAPCN,
        
        [CYDETOR.Localization.DefaultString("Print A/P Credit Note Listing")]
        PrintAPCNListing,
        
        [CYDETOR.Localization.DefaultString("{0} created new A/P Credit Note {1}.")]
        CreateNewAPCN,
        
        [CYDETOR.Localization.DefaultString("{0} updated A/P Credit Note {1}.")]
        UpdatedAPCN,
        
        [CYDETOR.Localization.DefaultString("{0} deleted A/P Credit Note {1}.")]
        DeleteAPCN,
        
        /// <summary>
        /// The three slots are, in order, the document being knocked off, a second value shown in
        /// parentheses, and the knock-off date shown in parentheses.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Unable to update knock-off {0} ({1}) which has paid Bad Debt Relief due to the knock-off date ({2}) was inside a processed GST period.")]
        UnableUpdateKnockOffAPInvoiceOrAPDN,
        
        /// <summary>
        /// The global:: prefix resolves CYDETOR from the root namespace, so a nested namespace of
        /// the same name cannot capture the lookup. It is the same attribute the other members use,
        /// and this text has no placeholder.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("This document was posted from A/P Payment, you must go A/P Payment to delete it.")]
        ErrorMsg_NotAllowToDeleteDocFromAPPayment,
    }
    
    
    /// <summary>
    /// Represents callback function for GST perform when user making changes on tax.
    /// </summary>
    /// <param name="dbSetting">Database setting.</param>
    /// <param name="table">The table object contains the changes made.</param>
    /// <param name="taxTransSeverity">The severity of change.</param>
    /// <returns>True to allow the changes.</returns>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(CYDETOR.Data.DBSetting dbSetting, System.Data.DataTable table, CYDETOR.TelroNex.Tax.TaxTransSeverity taxTransSeverity);

    #region Core Class

    /// <summary>
    /// Represents callback function for handling user change creditor or supplier tax code.
    /// </summary>
    /// <param name="accNo">The creditor account no.</param>
    /// <param name="taxCode">The new tax code.</param>
    /// <param name="isCapitalGoodsTaxCode">Determine the tax code is capital goods or not.</param>
    /// <returns>True indicating to apply default tax code.</returns>
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);

    /// <summary>
    /// Represents callback function for handling user change tax code.
    /// </summary>
    /// <returns>True indicating to apply default tax code.</returns>
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    #endregion Core Class
}

namespace CYDETOR.TelroNex.ARAP.APCNAnalysis {
    
    
    /// <summary>
    /// Represents action type.
    /// </summary>
    public enum ActionType {
        
        /// <summary>
        /// User initiative control.
        /// </summary>
        MainControl,
    }
}

namespace CYDETOR.TelroNex.ARAP.APDN {
    
    
    /// <summary>
    /// Represents action type of A/P Debit Note.
    /// </summary>
    public enum APDNFormAction
    {
        /// <summary>
        /// The new action.
        /// </summary>
        New,

        /// <summary>
        /// The edit action.
        /// </summary>
        Edit,

        /// <summary>
        /// The view action.
        /// </summary>
        View,

        /// <summary>
        /// The delete action.
        /// </summary>
        Delete,

        /// <summary>
        /// The print action.
        /// </summary>
        Print,
    }
    
    
    /// <summary>
    /// Represents the String Id of resource strings used in APDN.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum APDNString {
        
        /// <summary>
        /// This enum restarts numbering at zero, so Detail is 0, DebitAC is 1 and ToAccRate is 2,
        /// whereas ToAccRate in APCNString is 5. The two enums are distinct types, so a value from
        /// one cannot be passed where the other is expected without a cast.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Detail")]
        Detail,
        
        /// <summary>
        /// The debit-side counterpart of CreditAC holds the same position in the debit enum's
        /// caption list, but with a different member name and text.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Debit A/C")]
        DebitAC,
        
        [CYDETOR.Localization.DefaultString("To Account Rate")]
        ToAccRate,
        
        [CYDETOR.Localization.DefaultString("Project No.")]
        ProjNo,
        
        [CYDETOR.Localization.DefaultString("Department No.")]
        DeptNo,
        
        [CYDETOR.Localization.DefaultString("Tax Code")]
        TaxType,
        
        [CYDETOR.Localization.DefaultString("Tax Rate")]
        TaxRate,
        
        [CYDETOR.Localization.DefaultString("Supply/Purchase")]
        SupplyPurchase,
        
        [CYDETOR.Localization.DefaultString("Tax")]
        Tax,
        
        [CYDETOR.Localization.DefaultString("Amount")]
        Amount,
        
        [CYDETOR.Localization.DefaultString("Tax Adjustment")]
        TaxAdjustment,
        
        [CYDETOR.Localization.DefaultString("Local Tax Adjustment")]
        LocalTaxAdjustment,
        
        [CYDETOR.Localization.DefaultString("A/P Debit Note")]
        APDebitNote,
        
        [CYDETOR.Localization.DefaultString("GL Transaction ID")]
        GLTransactionID,
        
        [CYDETOR.Localization.DefaultString("DN No.")]
        DNNo,
        
        [CYDETOR.Localization.DefaultString("Creditor")]
        Creditor,
        
        [CYDETOR.Localization.DefaultString("Journal Type")]
        JournalType,
        
        [CYDETOR.Localization.DefaultString("DN Type")]
        DNType,
        
        [CYDETOR.Localization.DefaultString("Ref")]
        Ref,
        
        [CYDETOR.Localization.DefaultString("Date")]
        Date,
        
        [CYDETOR.Localization.DefaultString("Original Doc Date")]
        Date2,
        
        [CYDETOR.Localization.DefaultString("Tax Date")]
        TaxDate,
        
        [CYDETOR.Localization.DefaultString("Description")]
        Description,
        
        /// <summary>
        /// Agent and CreditTerm are captions that appear only in this enum. The credit-note enum
        /// has no members with these names.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Agent")]
        Agent,
        
        [CYDETOR.Localization.DefaultString("Credit Term")]
        CreditTerm,
        
        [CYDETOR.Localization.DefaultString("Currency Rate")]
        CurrencyRate,
        
        /// <summary>
        /// This member shares the name IsJournal with the credit-note enum, but its text says Debit
        /// Journal.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Is Debit Journal")]
        IsJournal,
        
        [CYDETOR.Localization.DefaultString("ToTaxCurrencyRate")]
        ToTaxCurrencyRate,
        
        [CYDETOR.Localization.DefaultString("Rounding Method")]
        RoundingMethod,
        
        [CYDETOR.Localization.DefaultString("DocNo is empty.{0}")]
        EmptyDocumentNo,
        
        [CYDETOR.Localization.DefaultString("CreditorCode is empty.{0}")]
        EmptyCreditorCode,
        
        /// <summary>
        /// EmptyDisplayTerm exists only in this enum and follows the same trailing-suffix layout as
        /// the other empty-field messages.
        /// </summary>
        [CYDETOR.Localization.DefaultString("DisplayTerm is empty.{0}")]
        EmptyDisplayTerm,
        
        [CYDETOR.Localization.DefaultString("Supplier DN No. : {0} is already exist. Please enter another value.)")]
        SupplierDNNoExist,
        
        [CYDETOR.Localization.DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,
        
        [CYDETOR.Localization.DefaultString("CurrencyCode is empty.{0}")]
        EmptyCurrencyCode,
        
        [CYDETOR.Localization.DefaultString("CurrencyCode must follow creditor\'s currency.{0}")]
        CurrencyCodeMustEqualCreditorCurrency,
        
        /// <summary>
        /// This message has no placeholder, unlike its neighbours, so a suffix supplied during
        /// composite formatting leaves the text unchanged.
        /// </summary>
        [CYDETOR.Localization.DefaultString("KnockOffAmount > NetAmount in detail record")]
        KOAmtLargerThanNetAmtInDtl,
        
        /// <summary>
        /// As on the credit-note side, the text spells out "&lt;= 0", so a rate of exactly zero is
        /// also reported.
        /// </summary>
        [CYDETOR.Localization.DefaultString("CurrencyRate <= 0{0}")]
        CurrencyRateSmallerThanZero,
        
        [CYDETOR.Localization.DefaultString("ToTaxCurrencyRate <= 0{0}")]
        ToTaxCurrencyRateSmallerThanZero,
        
        [CYDETOR.Localization.DefaultString("CurrencyRate != 1{0}")]
        CurrencyRateNotEqualToOne,
        
        [CYDETOR.Localization.DefaultString("ToTaxCurrencyRate != 1{0}")]
        ToTaxCurrencyRateNotEqualToOne,
        
        [CYDETOR.Localization.DefaultString("ToTaxCurrencyRate != CurrencyRate{0}")]
        ToTaxCurrencyRateNotEqualToCurrencyRate,
        
        [CYDETOR.Localization.DefaultString("Can\'t delete detail record which has knocked off amount.{0}")]
        UnableDeleteRecordHasKnockedOffAmt,
        
        [CYDETOR.Localization.DefaultString("KnockOffAmount of detail record < 0{0}")]
        KnockOffAmtDetailSmallerThanZero,
        
        [CYDETOR.Localization.DefaultString("Can\'t change ProjNo of detail record which has knock off amount.{0}")]
        UnableChangeProjNoHasKnockedOffAmt,
        
        [CYDETOR.Localization.DefaultString("Can\'t change DeptNo of detail record which has knock off amount.{0}")]
        UnableChangeDeptNoHasKnockedOffAmt,
        
        [CYDETOR.Localization.DefaultString("Can\'t set amount for detail record which AccNo is empty.{0}")]
        UnableSetAmtDetailEmptyAccNo,
        
        [CYDETOR.Localization.DefaultString("ToAccountRate <= 0 in detail record.{0}")]
        ToAccRateSmallerEqualThanZeroInDetail,
        
        [CYDETOR.Localization.DefaultString("Can\'t set tax without a TaxType in detail record.{0}")]
        UnableSetTaxWithoutTaxTypeInDetail,
        
        [CYDETOR.Localization.DefaultString("Can\'t set tax adjustment without a TaxType in detail record{0}")]
        UnableSetTaxAdjustWithoutTaxTypeDetail,
        
        [CYDETOR.Localization.DefaultString("Can\'t set local tax adjustment without a TaxType in detail record{0}")]
        UnableSetLocalTaxAdjustWithoutTaxTypeDetail,
        
        [CYDETOR.Localization.DefaultString("TaxType must be selected.{0}")]
        TaxTypeMustSelected,
        
        [CYDETOR.Localization.DefaultString("This document does not allow to save, because it contains accrual and payment basis tax code.")]
        DocumentContainsAccrualAndPaymentBasisTaxCode,
        
        /// <summary>
        /// The totals messages below add local-currency variants and the PaymentAmt and Outstanding
        /// checks. Each one takes the expected value in {0} and the suffix in {1}.
        /// </summary>
        [CYDETOR.Localization.DefaultString("NetTotal should be {0}{1}")]
        NetTotalShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("Tax should be {0}{1}")]
        TaxShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("LocalTax should be {0}{1}")]
        LocalTaxShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("Total should be {0}{1}")]
        TotalShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("LocalTotal should be {0}{1}")]
        LocalTotalShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("LocalNetTotal should be {0}{1}")]
        LocalNetTotalShouldBeCorrect,
        
        [CYDETOR.Localization.DefaultString("PaymentAmt should be {0}{1}")]
        PaymentAmtShouldCorrect,
        
        [CYDETOR.Localization.DefaultString("Outstanding should be {0}{1}")]
        OutstandingShouldBeCorrect,
        
        /// <summary>
        /// Where the credit-note enum speaks of refund amounts, these messages speak of payments,
        /// and they block cancelling the note and changing its creditor, currency code or currency
        /// rate.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Cannot cancel debit note that has payments.{0}")]
        UnableCancelDNHasPayment,
        
        [CYDETOR.Localization.DefaultString("Can\'t change creditor when has payment.{0}")]
        UnableChangeCreditorWhenPayment,
        
        [CYDETOR.Localization.DefaultString("Can\'t change currency code when has payment.{0}")]
        UnableChangeCurrCodeWhenPayment,
        
        [CYDETOR.Localization.DefaultString("Can\'t change currency rate when has payment.{0}")]
        UnableChangeCurrRateWhenPayment,
        
        /// <summary>
        /// Here the text states a strict "&lt; 0", so a local payment amount of zero is not covered
        /// by this message.
        /// </summary>
        [CYDETOR.Localization.DefaultString("LocalPaymentAmt < 0{0}")]
        LocalPaymentAmtSmallerThanZero,
        
        [CYDETOR.Localization.DefaultString("Can\'t change A/P Debit Note that is revalued.{0}")]
        UnableChangeAPDNRevalued,
        
        [CYDETOR.Localization.DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,
        
        [CYDETOR.Localization.DefaultString("Document date cannot before the original document date: {0}{1}")]
        DocDateCantBeforeDocDate2,
        
        [CYDETOR.Localization.DefaultString("Document date cannot after the Tax date: {0}{1}")]
        DocDateCantAfterTaxDate,
        
        [CYDETOR.Localization.DefaultString("Empty Deferred Input Tax Account in Tax Setting.")]
        EmptyDeferredInputTaxAccount,
        
        [CYDETOR.Localization.DefaultString("Empty Deferred Output Tax Account in Tax Setting.")]
        EmptyDeferredOutputTaxAccount,
        
        [CYDETOR.Localization.DefaultString("Cannot change local net total when has payment amount.{0}")]
        UnableChangeLocalNetTotalHasPaymentAmt,
        
        /// <summary>
        /// These bad-debt messages have no counterpart in the credit-note enum and take no
        /// arguments.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Cannot cancel AP Debit Note that has bad debt relief.")]
        CannotCancelAPDNThatHasBadDebtRelief,
        
        [CYDETOR.Localization.DefaultString("Cannot change AP Debit Note document date that has bad debt or bad debt relief.")]
        CannotChangeAPDNThatHasBadDebtOrBadDebtRelief,
        
        [CYDETOR.Localization.DefaultString("APDN record not found (DocKey={0}).")]
        APDNRecordNotFound,
        
        /// <summary>
        /// Unlike the matching credit-note messages, these two revaluation messages end with a
        /// suffix slot {0}, so formatting them requires one argument.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Can\'t uncancel A/P Debit Note that is revalued.{0}")]
        UnableUncancelAPDNRevalued,
        
        [CYDETOR.Localization.DefaultString("Can\'t cancel A/P Debit Note that is revalued.{0}")]
        UnableCancelAPDNRevalued,
        
        /// <summary>
        /// The three delete-refusal messages take no arguments and differ only in the condition
        /// they name: revalued, has payment, or has bad debt relief.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Can\'t delete A/P debit note that is revalued.")]
        UnableDeleteAPDNRevalued,
        
        [CYDETOR.Localization.DefaultString("Can\'t delete A/P debit note that has payment.")]
        UnableDeleteDNHasPayment,
        
        [CYDETOR.Localization.DefaultString("Can\'t delete A/P debit note that has bad debt relief.")]
        UnableDeleteAPDNHasBadDebtRelief,
        
        [CYDETOR.Localization.DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorNotFound,
        
        /// <summary>
        /// These three members repeat the credit-note error-formatting texts. Only the bracket
        /// label in APDNID differs, so formatting it with 7 gives " (APDN[7])".
        /// </summary>
        [CYDETOR.Localization.DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        
        [CYDETOR.Localization.DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        
        [CYDETOR.Localization.DefaultString(" (APDN[{0}])")]
        APDNID,
        
        /// <summary>
        /// The debit-note activity-log sentences mirror the credit-note ones, with the first
        /// argument at the start and any second argument after "A/P Debit Note".
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} opened A/P Debit Note List window.")]
        OpenedAPDNListWindow,
        
        [CYDETOR.Localization.DefaultString("A/P Debit Note {0}")]
        APDN,
        
        [CYDETOR.Localization.DefaultString("{0} viewed A/P Debit Note {1} in edit mode.")]
        ViewAPDNInEditMode,
        
        [CYDETOR.Localization.DefaultString("{0} viewed A/P Debit Note {1}.")]
        ViewAPDN,
        
        [CYDETOR.Localization.DefaultString("{0} cancels A/P Debit Note {1}.")]
        CancelAPDN,
        
        [CYDETOR.Localization.DefaultString("{0} un-cancels A/P Debit Note {1}.")]
        UncancelAPDN,
        
        [CYDETOR.Localization.DefaultString("{0} edited A/P Debit Note {1}.")]
        EditedAPDN,
        
        [CYDETOR.Localization.DefaultString("{0} opened Print A/P Debit Note Listing window.")]
        OpenedPrintAPDNListingWindow,
        
        [CYDETOR.Localization.DefaultString("{0} inquired on Print A/P Debit Note Listing.")]
        InquiredPrintAPDNListing,
        
        [CYDETOR.Localization.DefaultString("Batch Print A/P Debit Note")]
        BatchPrintAPDN,
        
        [CYDETOR.Localization.DefaultString("Print A/P Debit Note Listing")]
        PrintAPDNListing,
        
        [CYDETOR.Localization.DefaultString("{0} created new A/P Debit Note {1}.")]
        CreateNewAPDN,
        
        [CYDETOR.Localization.DefaultString("{0} updated A/P Debit Note {1}.")]
        UpdatedAPDN,
        
        /// <summary>
        /// This is the last member. C# allows the trailing comma after it, so a new member can be
        /// appended here without shifting any existing value.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} deleted A/P Debit Note {1}.")]
        DeleteAPDN,
    }
    
    
    /// <summary>
    /// Represents callback function for GST perform when user making changes on tax.
    /// </summary>
    /// <param name="dbSetting">Database setting.</param>
    /// <param name="table">The table object contains the changes made.</param>
    /// <param name="taxTransSeverity">The severity of change.</param>
    /// <returns>True to allow the changes.</returns>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(CYDETOR.Data.DBSetting dbSetting, System.Data.DataTable table, CYDETOR.TelroNex.Tax.TaxTransSeverity taxTransSeverity);

    #region Core Class

    /// <summary>
    /// Represents callback function for handling user change creditor or supplier tax code.
    /// </summary>
    /// <param name="accNo">The creditor account no.</param>
    /// <param name="taxCode">The new tax code.</param>
    /// <param name="isCapitalGoodsTaxCode">Determine the tax code is capital goods or not.</param>
    /// <returns>True indicating to apply default tax code.</returns>
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);

    /// <summary>
    /// Represents callback function for handling user change tax code.
    /// </summary>
    /// <returns>True indicating to apply default tax code.</returns>
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    #endregion Core Class
}

namespace CYDETOR.TelroNex.ARAP.APDNAnalysis {
    
    
    /// <summary>
    /// Represents action type.
    /// </summary>
    public enum ActionType {
        
        /// <summary>
        /// User initiative control.
        /// </summary>
        MainControl,
    }
}

namespace CYDETOR.TelroNex.ARAP.APDeposit {
    
    
    /// <summary>
    /// Represents action type of A/P Deposit.
    /// </summary>
    public enum APDepositAction {
        
        /// <summary>
        /// The new action.
        /// </summary>
        New,

        /// <summary>
        /// The view action.
        /// </summary>
        View,

        /// <summary>
        /// The edit action.
        /// </summary>
        Edit,
    }
}
