/*
 * Holds each text the A/P invoice code can show or record as a member of one enum, with
 * DefaultString supplying its default English wording. Members cover field captions, validation
 * messages, activity-log lines and posting descriptions. Slots such as {0} follow .NET composite
 * formatting and are filled by index from the caller's arguments. Members take implicit values
 * from 0 in declaration order, so inserting one shifts the value of every member after it.
 */
namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    using CYDETOR.Localization;

    [LocalizableString]
    public enum APInvoiceString
    {
        [DefaultString("A/P Invoice")]
        APInvoice,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("Invoice No")]
        InvoiceNo,
        [DefaultString("Creditor")]
        Creditor,
        [DefaultString("Journal Type")]
        JournalType,
        [DefaultString("Date")]
        Date,
        /// <summary>
        /// Date2 is captioned Original Doc Date, the date that DocDateCantBeforeDocDate2's message
        /// names.
        /// </summary>
        [DefaultString("Original Doc Date")]
        Date2,
        [DefaultString("Tax Date")]
        TaxDate,
        [DefaultString("Credit Term")]
        CreditTerm,
        [DefaultString("Description")]
        Desciption,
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
        [DefaultString("Purchase A/C")]
        PurchaseAC,
        [DefaultString("To Account Rate")]
        ToAccRate,
        [DefaultString("Project No.")]
        ProjNo,
        [DefaultString("Department No.")]
        DeptNo,
        /// <summary>
        /// Member name TaxType carries the caption Tax Code, so searching by the visible wording
        /// won't find it.
        /// </summary>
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
        /// Validation texts like this end with a slot placed right after the sentence with no
        /// space, so the argument has to supply its own leading separator.
        /// </summary>
        [DefaultString("DocNo is empty.{0}")]
        EmptyDocNo,
        [DefaultString("CreditorCode is empty.{0}")]
        EmptyCreditorCode,
        [DefaultString("JournalType is empty.{0}")]
        EmptyJournalType,
        [DefaultString("DisplayTerm is empty.{0}")]
        EmptyDisplayTerm,
        [DefaultString("CurrencyCode is emtpy.{0}")]
        EmptyCurrencyCode,
        [DefaultString("CurrencyCode must follow creditor's currency.{0}")]
        CurrencyCodeMustEqualCreditorCurrency,
        /// <summary>
        /// The wording says &lt;= 0, so this message also covers a rate of exactly zero.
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
        [DefaultString("UnappliedAmount > NetAmount in detail record.{0}")]
        UnappliedAmtLargerThanNetAmtDetail,
        [DefaultString("KnockoffAmount > UnappliedAmount in detail record.{0}")]
        KnockoffAmtLargerThanUnappliedAmtDetail,
        /// <summary>
        /// First slot is the expected value, second the suffix; "250.00" and " (APInvoice[7])" give
        /// "NetTotal should be 250.00 (APInvoice[7])". The seven texts that follow share this
        /// shape.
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
        [DefaultString("Outstanding should be {0}{1}")]
        OutstandingShouldBeCorrect,
        [DefaultString("Amount of APCNKnockOffDetail <= 0{0}")]
        AmtOfKnockOffDetailSmallerEqualZero,
        /// <summary>
        /// Three slots: the text after "APCNKnockOff:", the expected amount, then the suffix; "A",
        /// "50.00" and "." give "Amount of APCNKnockOff: A should be 50.00.".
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
        [DefaultString("Can't change creditor when has payment.{0}")]
        UnableChangeCreditorHasPayment,
        [DefaultString("Can't change currency code when has payment.{0}")]
        UnableChangeCurrCodeHasPayment,
        [DefaultString("Can't change currency rate when has payment.{0}")]
        UnableChangeCurrRateHasPayment,
        [DefaultString("Cannot cancel invoice that has payments.{0}")]
        UnableCancelIVHasPayments,
        /// <summary>
        /// Like several later texts, this has no slot, so any suffix argument passed with it does
        /// not appear in the result.
        /// </summary>
        [DefaultString("Cant' delete A/P Invoice that has payment.")]
        UnableDeleteAPIVHasPayment,
        [DefaultString("Can't delete A/P invoice that has bad debt relief.")]
        UnableDeleteAPIVHasBadDebtRelief,
        [DefaultString("Can't change A/P Invoice that is revalued.{0}")]
        UnableChangeAPIVRevalued,
        [DefaultString("Can't cancel A/P Invoice that is revalued.{0}")]
        UnableCancelAPIVRevalued,
        [DefaultString("Can't uncancel A/P Invoice that is revalued.{0}")]
        UnableUncancelAPIVRevalued,
        [DefaultString("Can't delete A/P Invoice that is revalued.")]
        UnableDeleteAPIVRevalued,
        [DefaultString("LocalPaymentAmt < 0{0}")]
        LocalPaymentAmtSmallerThanZero,
        [DefaultString("KnockOffAmount > NetAmount in detail record")]
        KnockOffAmtLargerThanNetAmtDetail,
        /// <summary>
        /// Its single slot holds the supplier invoice number, and no suffix slot follows.
        /// </summary>
        [DefaultString("Supplier IV No. : {0} is already exist. Please enter another value.")]
        SupplierIVNoExist,
        /// <summary>
        /// {0} is the limiting date and {1} the usual suffix; the two texts after it keep the same
        /// order.
        /// </summary>
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,
        [DefaultString("Document date cannot before the original document date: {0}{1}")]
        DocDateCantBeforeDocDate2,
        [DefaultString("Document date cannot after the GST date: {0}{1}")]
        DocDateCantAfterTaxDate,
        [DefaultString("Empty Deferred Input Tax Account in GST Setting.")]
        EmptyDeferredInputTaxAccount,
        [DefaultString("Cannot change local net total when has payment amount.{0}")]
        UnableChangeLocalNetTotalHasPaymentAmt,
        [DefaultString("Cannot cancel APInvoice that has bad debt relief.")]
        CannotCancelAPInvoiceThatHasBadDebtRelief,
        [DefaultString("Cannot change APInvoice document date that has bad debt or bad debt relief.")]
        CannotChangeAPInvoiceThatHasBadDebtOrBadDebtRelief,
        /// <summary>
        /// The slot sits inside the parentheses after DocKey=, e.g. 12 gives "(DocKey=12)".
        /// </summary>
        [DefaultString("APInvoice record not found (DocKey={0}).")]
        APInvoiceRecordNotFound,
        [DefaultString("Creditor record not found (AccNo={0}).)")]
        CreditorRecordNotFound,
        /// <summary>
        /// Ends in a line break, so whatever is appended next starts on a new line; each
        /// DocKeyException line also ends in one, so appended entries stack one per line.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        /// <summary>
        /// Three slots; 1, 42 and "X" give "1. DocKey: 42-X" followed by a line break.
        /// </summary>
        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,
        /// <summary>
        /// Begins with a space so it fits the trailing slot of the validation texts: 12 yields "
        /// (APInvoice[12])", and "DocNo is empty.{0}" then reads "DocNo is empty. (APInvoice[12])".
        /// </summary>
        [DefaultString(" (APInvoice[{0}])")]
        APInvoiceID,
        /// <summary>
        /// Activity-log lines: {0} begins each sentence, and {1} follows the document wording; this
        /// one and the two about the Print Listing window have only {0}.
        /// </summary>
        [DefaultString("{0} opened A/P Invoice List window.")]
        OpenedAPInvoiceListWindow,
        [DefaultString("{0} viewed A/P Invoice {1} in edit mode.")]
        ViewAPInvoiceInEditMode,
        [DefaultString("{0} viewed A/P Invoice {1}.")]
        ViewAPInvoice,
        [DefaultString("{0} cancels A/P Invoice {1}.")]
        CancelAPInvoice,
        [DefaultString("{0} un-cancels A/P Invoice {1}.")]
        UncancelAPInvoice,
        [DefaultString("{0} edited A/P Invoice {1}.")]
        EditedAPInvoice,
        [DefaultString("{0} opened Print A/P Invoice Listing window.")]
        OpenedPrintAPInvoiceListingWindow,
        [DefaultString("{0} inquired on Print A/P Invoice Listing.")]
        InquiredPrintAPInvoiceListing,
        [DefaultString("Print A/P Invoice Listing")]
        PrintAPInvoiceListing,
        [DefaultString("{0} created new A/P Invoice {1}.")]
        CreateNewAPInvoice,
        [DefaultString("{0} updated A/P Invoice {1}.")]
        UpdatedAPInvoice,
        [DefaultString("{0} deleted A/P Invoice {1}.")]
        DeleteAPInvoice,
        /// <summary>
        /// Uppercase posting description with one trailing slot; the Imported Services and Customer
        /// Accounting texts below end with the same kind of slot.
        /// </summary>
        [DefaultString("APPROVED TOLL MANUFACTURER SCHEME (ATMS) POSTED FROM A/P INVOICE - {0}")]
        ApprovedTollManufacturerSchemePostedFromAPInvoice,
        /// <summary>
        /// \r\n splits this into two lines, the second giving the settings path; there is no slot,
        /// and the Imported Service message at the end is built the same way.
        /// </summary>
        [DefaultString("ATMS Sales account no is empty or invalid.\r\nPlease maintain ATMS Sales account no at GST Settings -> ATMS -> Sales Account No.")]
        ATMSSalesAccNoIsEmptyOrInvalid,
        [DefaultString("IMPORTED SERVICES POSTED FROM A/P INVOICE - {0}")]
        ImportedServicesPostedFromAPInvoice,
        [DefaultString("Customer Accounting posted From A/P Invoice - {0}")]
        CustomerAccountingPostedFromAPInvoice,
        [DefaultString("Imported Service Sales account no is empty or invalid.\r\nPlease maintain Imported Service Sales account no at GST Settings -> Imported Service -> Sales Account No.")]
        ImportedServiceSalesAccNoIsEmptyOrInvalid,
    }
}
