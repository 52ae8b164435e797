/*
 * Enumerates the localizable texts for A/P invoice work: field captions, validation and integrity
 * messages, a multi-error report format, activity lines and descriptions for tax postings made
 * from an invoice. Each member's DefaultString attribute holds the English text, and {0}, {1} and
 * {2} are positional slots. Only APInvoice is pinned to 0 and every later member takes the
 * previous value plus one, so inserting a member shifts the number of every member after it, which
 * matters wherever the numeric value is stored or compared.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    [LocalizableString]
    public enum APInvoiceString
    {
        [DefaultString("A/P Invoice")]
        APInvoice = 0,

        [DefaultString("GL Transaction ID")]
        GLTransactionID,

        /// <summary>
        /// Captions from here down to LocalTaxAdjustment take no arguments; member names and shown
        /// captions differ in places, so match a screen label by its caption text.
        /// </summary>
        [DefaultString("Invoice No")]
        InvoiceNo,

        [DefaultString("Creditor")]
        Creditor,

        [DefaultString("Journal Type")]
        JournalType,

        [DefaultString("Date")]
        Date,

        /// <summary>
        /// Date2 is shown as the original document date, the same date that
        /// DocDateCantBeforeDocDate2's message names.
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
        /// TaxType is captioned "Tax Code", while the later TaxType messages use the member's
        /// wording rather than this caption.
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
        /// Counting from APInvoice = 0, EmptyDocNo is 25. It opens the run of messages ending in a
        /// bare {0}: that argument lands straight after the sentence with no space added, so any
        /// separator has to come from the argument itself.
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
        /// The rate messages cover three rules: rates above zero, rates equal to 1, and
        /// ToTaxCurrencyRate equal to CurrencyRate. Despite its name, CurrencyRateSmallerThanZero's
        /// text also covers a rate of exactly 0.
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

        /// <summary>
        /// Detail records with a knocked-off amount cannot be deleted and cannot change project or
        /// department, and the knock-off amount itself must not be negative.
        /// </summary>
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

        [DefaultString("This document does not allow to save, because it contains accrual and payment basis tax code.")]
        DocumentContainsAccrualAndPaymentBasisTaxCode,

        /// <summary>
        /// Read with KnockoffAmtLargerThanUnappliedAmtDetail, these bound a detail line as 0 &lt;=
        /// KnockoffAmount &lt;= UnappliedAmount &lt;= NetAmount; e.g. net 100 and unapplied 60
        /// allow a knock-off from 0 to 60.
        /// </summary>
        [DefaultString("UnappliedAmount > NetAmount in detail record.{0}")]
        UnappliedAmtLargerThanNetAmtDetail,

        [DefaultString("KnockoffAmount > UnappliedAmount in detail record.{0}")]
        KnockoffAmtLargerThanUnappliedAmtDetail,

        /// <summary>
        /// The should-be messages take two arguments, {0} the expected value and {1} the trailing
        /// suffix, so they report what a total ought to be rather than what it is.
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
        /// AmtOfKnockOff takes three arguments: {0} identifies the knock-off, {1} is its expected
        /// amount and {2} is the suffix.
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

        /// <summary>
        /// Once payments exist, the messages block changes to creditor, currency code and currency
        /// rate, as well as cancellation; the matching delete message further down takes no
        /// placeholder.
        /// </summary>
        [DefaultString("Can't change creditor when has payment.{0}")]
        UnableChangeCreditorHasPayment,

        [DefaultString("Can't change currency code when has payment.{0}")]
        UnableChangeCurrCodeHasPayment,

        [DefaultString("Can't change currency rate when has payment.{0}")]
        UnableChangeCurrRateHasPayment,

        [DefaultString("Cannot cancel invoice that has payments.{0}")]
        UnableCancelIVHasPayments,

        [DefaultString("Cant' delete A/P Invoice that has payment.")]
        UnableDeleteAPIVHasPayment,

        [DefaultString("Can't delete A/P invoice that has bad debt relief.")]
        UnableDeleteAPIVHasBadDebtRelief,

        /// <summary>
        /// Revaluation blocks change, cancel and uncancel with a suffix slot, while
        /// UnableDeleteAPIVRevalued takes no arguments.
        /// </summary>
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
        /// SupplierIVNoExist takes only the duplicate supplier invoice number, in {0}.
        /// </summary>
        [DefaultString("Supplier IV No. : {0} is already exist. Please enter another value.")]
        SupplierIVNoExist,

        /// <summary>
        /// These date messages take the limiting date in {0} and the suffix in {1}. Together they
        /// bound the document date: it must not fall before either the revaluation date or the
        /// original document date, nor after the tax date.
        /// </summary>
        [DefaultString("Document date cannot before the revalue date: {0}{1}")]
        DocDateCantBeforeRevaluedDate,

        [DefaultString("Document date cannot before the original document date: {0}{1}")]
        DocDateCantBeforeDocDate2,

        [DefaultString("Document date cannot after the Tax date: {0}{1}")]
        DocDateCantAfterTaxDate,
        
        [DefaultString("Empty Deferred Input Tax Account in Tax Setting.")]
        EmptyDeferredInputTaxAccount,

        [DefaultString("Cannot change local net total when has payment amount.{0}")]
        UnableChangeLocalNetTotalHasPaymentAmt,

        [DefaultString("Cannot cancel APInvoice that has bad debt relief.")]
        CannotCancelAPInvoiceThatHasBadDebtRelief,

        [DefaultString("Cannot change APInvoice document date that has bad debt or bad debt relief.")]
        CannotChangeAPInvoiceThatHasBadDebtOrBadDebtRelief,

        [DefaultString("APInvoice record not found (DocKey={0}).")]
        APInvoiceRecordNotFound,

        [DefaultString("Creditor record not found (AccNo={0}).)")]
        CreditorRecordNotFound,

        /// <summary>
        /// TheFollowingErrorAreFound and DocKeyException both end in a newline, so a header
        /// followed by one DocKeyException line per error can be joined into a multi-line report;
        /// DocKeyException takes three arguments.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,

        [DefaultString("{0}. DocKey: {1}-{2}\n")]
        DocKeyException,

        /// <summary>
        /// APInvoiceID starts with a space and wraps {0} in brackets, e.g. an argument of 5 gives "
        /// (APInvoice[5])".
        /// </summary>
        [DefaultString(" (APInvoice[{0}])")]
        APInvoiceID,

        /// <summary>
        /// Activity lines take {0} before the verb and, except for the list and listing ones, the
        /// invoice in {1}.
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
        /// Posting descriptions take the source invoice in {0} after the dash.
        /// </summary>
        [DefaultString("APPROVED TOLL MANUFACTURER SCHEME (ATMS) POSTED FROM A/P INVOICE - {0}")]
        ApprovedTollManufacturerSchemePostedFromAPInvoice,

        /// <summary>
        /// Account setup messages take no arguments and use \r\n to separate the problem from the
        /// settings path where the account is maintained.
        /// </summary>
        [DefaultString("ATMS Sales account no is empty or invalid.\r\nPlease maintain ATMS Sales account no at GST Settings -> ATMS -> Sales Account No.")]
        ATMSSalesAccNoIsEmptyOrInvalid,

        [DefaultString("IMPORTED SERVICES POSTED FROM A/P INVOICE - {0}")]
        ImportedServicesPostedFromAPInvoice,

        [DefaultString("SALES TAX DEDUCTION POSTED FROM A/P INVOICE - {0}")]
        SalesTaxDeductionPostedFromAPInvoice,

        [DefaultString("Customer Accounting posted From A/P Invoice - {0}")]
        CustomerAccountingPostedFromAPInvoice,
        
        [DefaultString("Imported Service Sales account no is empty or invalid.\r\nPlease maintain Imported Service Sales account no at GST Settings -> Imported Service -> Sales Account No.")]
        ImportedServiceSalesAccNoIsEmptyOrInvalid,

        [DefaultString("Imported Service Debit account no is invalid.\r\nPlease maintain Imported Service Debit account no at SST Settings -> Imported Service -> Debit Account No.")]
        SSTImportedServiceAccNoIsInvalid,

        [DefaultString("Imported Service Sales account no is empty or invalid.\r\nPlease maintain Imported Service Sales account no at SST Settings -> Imported Service -> Credit Account No.")]
        SSTImportedServiceSalesAccNoIsEmptyOrInvalid,

        [DefaultString("Sales Tax Deduction Debit account no is invalid.\r\nPlease maintain Sales Tax Deduction Debit account no at SST Settings -> Sales Tax Deduction -> Debit Account No.")]
        SSTSalesTaxDeductionAccNoIsInvalid,

        [DefaultString("Sales Tax Deduction Credit account no is empty or invalid.\r\nPlease maintain Sales Tax Deduction Credit account no at SST Settings -> Sales Tax Deduction -> Credit Account No.")]
        SSTSalesTaxDeductionSalesAccNoIsEmptyOrInvalid,
    }
}
