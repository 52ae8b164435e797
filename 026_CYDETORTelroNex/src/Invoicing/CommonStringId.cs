/*
 * Holds the message texts for invoicing documents: save confirmations, errors, exception texts and
 * a few captions. Each is an enum member whose text is the string in its DefaultString attribute.
 * Items such as {0} and {1} are composite format items, so the caller must pass that many
 * arguments in that order. Members without an explicit value number upward from zero in
 * declaration order. The names at the end are aliases set equal to earlier members; they carry no
 * text of their own and hold the same value as the member they name.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Marks the enum for the localization library; only members that carry a DefaultString
    /// attribute have a text here.
    /// </summary>
    [LocalizableString]
    public enum CommonStringId
    {
        /// <summary>
        /// The three ConfirmMessage_ texts repeat the wording of ErrorMessage_OurIVNoCannotBeEmpty
        /// and its two siblings further down, then ask whether to go on saving; the ErrorMessage_
        /// forms state the refusal with no question.
        /// </summary>
        [DefaultString("Our Invoice No cannot be empty.\nAre you sure want to continue save?")]
        ConfirmMessage_OurIVNoCannotBeEmpty,

        /// <summary>
        /// {0} is one format argument, so several numbers must arrive already joined into one
        /// string: passing "IV-001, IV-002" gives 'Our Invoice No(s) (IV-001, IV-002) does not
        /// exist.' followed by the question on a new line.
        /// </summary>
        [DefaultString("Our Invoice No(s) ({0}) does not exist.\nAre you sure want to continue save?")]
        ConfirmMessage_OurIVNoDoesNotExist,

        [DefaultString("Supplier Invoice No(s) ({0}) does not exist.\nAre you sure want to continue save?")]
        ConfirmMessage_SupplierIVNoDoesNotExist,

        [DefaultString("This is not a discount row")]
        ErrorMessage_NotDiscountRow,

        /// <summary>
        /// {0} is the UDF name and {1} the item code; the next member takes a document number in
        /// {1} instead.
        /// </summary>
        [DefaultString("Unable to copy UDF name: {0} in item code {1}")]
        ErrorMessage_UnableCopyInItemCode,

        [DefaultString("Unable to copy UDF name: {0} From Doc No {1}")]
        ErrorMessage_UnableCopyFromDocNo,

        /// <summary>
        /// The \n is followed by a literal space, so the second line of the shown text begins with
        /// ' (Quantity'.
        /// </summary>
        [DefaultString("Invalid quantity want to transfer. \n (Quantity want to transfer > available qty)")]
        ErrorMessage_InvalidQtyToTransfer,

        [DefaultString("Invalid FOC Quantity")]
        ErrorMessage_InvalidFOCQty,

        /// <summary>
        /// Several texts, this one included, begin and end with a space, and that space stays in
        /// the message wherever it is joined or formatted.
        /// </summary>
        [DefaultString(" Every item need to be assigned a location. ")]
        ErrorMessage_AssignedLocation,

        [DefaultString("Invalid Account No")]
        ErrorMessage_InvalidAccountNo,

        [DefaultString("Invalid Account No when post to GL. ")]
        ErrorMessage_InvalidAccountNoWhenPostGL,

        [DefaultString(" Item Code of the row that transfered from other document not allow to change. ")]
        ErrorMessage_NotAllowChange,

        [DefaultString(" Invalid transfer item. ")]
        ErrorMessage_InvalidTransferItem,

        [DefaultString(" Delivery date is not allow to early than document date. ")]
        ErrorMessage_DeliveryDateCannotEarlyThanDocDate,

        [DefaultString("The document ({0}) you want to transfer is not found.")]
        ErrorMessage_DocumentNotFound,

        [DefaultString("The document(s) you want to transfer is been transfered by others. \nPlease close this entry and try again other documents later \n or un-transfer the document(s) you want to transfer in Transferable Window.")]
        ErrorMessage_DocumentTransferedByOthers,

        /// <summary>
        /// The ErrorMessage_UnableFullTransferCause... texts share one shape, with {0} the source
        /// document: passing "SO-100" here gives 'Cannot full transfer from SO-100 because the
        /// source document has been fully transferred.'
        /// ErrorMessage_UnablePartialTransferCauseCancelled is the only partial transfer form.
        /// </summary>
        [DefaultString("Cannot full transfer from {0} because the source document has been fully transferred.")]
        ErrorMessage_UnableFullTransferCauseFullyTransferred,

        [DefaultString("Cannot full transfer from {0} because the Debtor Code does not match.")]
        ErrorMessage_UnableFullTransferCauseDebtorCodeNotMatch,

        [DefaultString("Cannot full transfer from {0} because the Creditor Code does not match.")]
        ErrorMessage_UnableFullTransferCauseCreditorCodeNotMatch,

        [DefaultString("Cannot full transfer from {0} because the source document has not been approved.")]
        ErrorMessage_UnableFullTransferCauseNotYetApproved,

        [DefaultString("Cannot full transfer from {0} because the source document's Transferable property has been set to false.")]
        ErrorMessage_UnableFullTransferCauseTransferablePropertyFalse,

        [DefaultString("Cannot full transfer from {0} because the source document is cancelled.")]
        ErrorMessage_UnableFullTransferCauseCancelled,

        [DefaultString("Cannot partial transfer from {0} because the source document is cancelled.")]
        ErrorMessage_UnablePartialTransferCauseCancelled,

        [DefaultString("Cannot full transfer from {0} because the source document has been partially transferred.")]
        ErrorMessage_UnableFullTransferCausePartiallyTransferred,

        /// <summary>
        /// {0} is the suspension reason; the double \n leaves a blank line, so the text shows as
        /// the first sentences, an empty line, then '(Reason: ...)'.
        /// </summary>
        [DefaultString("This account has been suspended. Save aborted.\n\n(Reason: {0})")]
        ErrorMessage_SaveAborted,

        [DefaultString("This account had violated the credit limit. You are not allow to save.")]
        ErrorMessage_UnableSaveCauseViolatedCreditLimit,

        [DefaultString("This account had violated the overdue limit. You are not allow to save.")]
        ErrorMessage_UnableSaveCauseViolatedOverdueLimit,

        [DefaultString("Qty and FOC Qty must both are positive value or negative value.")]
        ErrorMessage_QtyMustPositiveOrNegativeValue,

        [DefaultString("Net Total must positive.")]
        ErrorMessage_NetTotalMustPositive,

        [DefaultString("Font Style not found.")]
        ErrorMessage_FontStyleNotFound,

        [DefaultString("Duplicate Font Style Name")]
        ErrorMessage_DuplicateFontStyleName,

        [DefaultString("Cannot Cancel Invoice with Payment")]
        ErrorMessage_UnableCancelInvoice,

        [DefaultString("Document with Payment is not allow to change Debtor Code.")]
        ErrorMessage_NotAllowChangeDebtorCode,

        [DefaultString("Document with Payment is not allow to change Creditor Code.")]
        ErrorMessage_NotAllowChangeCreditorCode,

        /// <summary>
        /// {0} is the item code and {1} the batch number, in that order.
        /// </summary>
        [DefaultString("Document Date is past the Last Sale Date for ItemCode : {0} with Batch No {1}")]
        ErrorMessage_DocumentDatePastTheLastSalesDate,

        [DefaultString("Cannot Cancel/Uncancel, Transfered From Document is deleted")]
        ErrorMessage_UnableCancelCauseDeleted,

        /// <summary>
        /// The only uncancel text with two arguments, printed as '{0} : {1}' after 'transfered to';
        /// the other ErrorMessage_UnableCancelCause... texts take none.
        /// </summary>
        [DefaultString("Cannot uncancel the document because the Transfer From Document has been transfered to {0} : {1}")]
        ErrorMessage_UnableCancelCauseTransfered,

        [DefaultString("Cannot Uncancel, Transfered From Document is Full transfered to other Document(s)")]
        ErrorMessage_UnableCancelCauseFullTransfered,

        [DefaultString("Cannot Uncancel, Transfered From Document is partial transfered to other document(s)")]
        ErrorMessage_UnableCancelCausePartialTransfered,

        [DefaultString("Cannot Uncancel, Transfered From Document Detail record is modified")]
        ErrorMessage_UnableCancelCauseModified,

        [DefaultString("Cannot Uncancel, Transfered From Document is cancelled")]
        ErrorMessage_UnableCancelCauseCancelled,

        [DefaultString("Cannot Uncancel, Transfered From Document is set to not transferable")]
        ErrorMessage_UnableCancelCauseNotTransferable,

        [DefaultString("Cannot Uncancel, Transfered From Document Detail Record is set to not transferable")]
        ErrorMessage_UnableCancelCauseDetailRecordNotTransferable,

        [DefaultString("Cannot Uncancel, Transfered From Document is set to value transfer")]
        ErrorMessage_UnableCancelCauseValueTransfer,

        [DefaultString("Cannot Uncancel, Transfered From Document is not set to value transfer")]
        ErrorMessage_UnableCancelCauseNotValueTransfer,

        /// <summary>
        /// This form names the item in {0}; ErrorMessage_EntryQtyNotSameWithSerialNoQty below says
        /// the same thing with no argument.
        /// </summary>
        [DefaultString("Quantity in document is not same with Quantity in serial No, Save Aborted.\n(Item Code : {0} )")]
        ErrorMessage_DocQtyNotSameWithSerialNoQty,

        [DefaultString("Quantity in entry not same with serial No Quantity, Save Aborted.")]
        ErrorMessage_EntryQtyNotSameWithSerialNoQty,

        [DefaultString("Invalid Discount, Save Aborted. (Item Code : {0} )")]
        ErrorMessage_InvalidDiscount,

        [DefaultString("This Temp doc is created in older version. It is not possible to edit this doc anymore.")]
        ErrorMessage_TempDocIsOlderVersion,

        [DefaultString("Quantity must be larger than 0. Save aborted.")]
        ErrorMessage_QtyLargerThan0,

        /// <summary>
        /// The four ErrorMessage_DocumentNoExistInAR... texts fix the ledger in the wording and
        /// take only the number in {0}; ErrorMessage_DocumentNoExist instead takes the place
        /// checked as {1}.
        /// </summary>
        [DefaultString("Document No.: {0} is already exist in A/R Invoice")]
        ErrorMessage_DocumentNoExistInARInvoice,

        [DefaultString("Document No.: {0} is already exist in A/R Payment")]
        ErrorMessage_DocumentNoExistInARPayment,

        [DefaultString("Document No.: {0} is already exist in A/R Credit Note")]
        ErrorMessage_DocumentNoExistInARCreditNote,

        [DefaultString("Document No.: {0} is already exist in A/R Debit Note")]
        ErrorMessage_DocumentNoExistInARDebitNote,

        [DefaultString("Document No.: {0} is not exist in {1}")]
        ErrorMessage_DocumentNoExist,

        [DefaultString("Error while updating {0}. Save aborted.")]
        ErrorMessage_UpdatingError,

        [DefaultString("There is a Discount applied to Multiple Type of TaxType. Save Abort. \n(Please make sure all TaxType is same for the discount)")]
        ErrorMessage_DiscountAppliedToMultipleType,

        [DefaultString("There is not payment method which have payment type as 'Cash'. Please create at least 1 in order to use Cash Payment.")]
        ErrorMessage_PaymentTypeAsCash,

        [DefaultString("There is not payment method entered to this Document, save aborted.")]
        ErrorMessage_NotPaymentMethodEntered,

        [DefaultString("Payment is less than net total. Save aborted.")]
        ErrorMessage_PaymentLessThanNetTotal,

        /// <summary>
        /// {0} can list several inactive codes in one string, as with the invoice numbers above.
        /// </summary>
        [DefaultString("The following item codes are already inactive, save aborted.\n(Inactive Item Code: {0})")]
        ErrorMessage_ItemCodeInactive,

        [DefaultString("The Account No.: {0} already inactive, save aborted.")]
        ErrorMessage_AccNoInactive,

        [DefaultString("Your P/O No. {0} already exists in document {1}, save aborted.")]
        ErrorMessage_DuplicateYourPONo,

        /// <summary>
        /// These are the ErrorMessage_ counterparts of the ConfirmMessage_ texts at the top, with
        /// the same {0} and no closing question.
        /// </summary>
        [DefaultString("Our Invoice No cannot be empty.")]
        ErrorMessage_OurIVNoCannotBeEmpty,

        [DefaultString("Our Invoice No(s) ({0}) does not exist.")]
        ErrorMessage_OurIVNoDoesNotExist,

        [DefaultString("Supplier Invoice No(s) ({0}) does not exist.")]
        ErrorMessage_SupplierIVNoDoesNotExist,

        [DefaultString("{0} is in Business Flow Processing. Delete is not allow")]
        ErrorMessage_UnableDeleteCauseBusinessFlowProcessing,

        [DefaultString("{0} do not contains any detail. Save is not allow")]
        ErrorMessage_UnableSaveCauseNothingDetail,

        [DefaultString("{0} is the last detail in {1}. delete is not allow")]
        ErrorMessage_UnableDeleteCauseLastDetail,

        [DefaultString("Error while Importing, DocNo {0} is Full Transfered. Save aborted.")]
        ErrorMessage_ImportingErrorCauseFullTransfered,

        [DefaultString("Error while Importing, DocNo {0} is Partial Transfered. Save aborted.")]
        ErrorMessage_ImportingErrorCausePartialTransfered,

        /// <summary>
        /// {0} and {1} carry no format string, so DateTime arguments print in the current culture's
        /// general date and time form; preformatted strings control the layout.
        /// </summary>
        [DefaultString("Tax document number is invalid. Date range {0} to {1}.")]
        ErrorMessage_InvalidTaxDocumentNo,

        [DefaultString("This tax document {0} no exist.")]
        ErrorMessage_TaxDocumentNoExist,

        [DefaultString("This tax document cant use.")]
        ErrorMessage_TaxDocumentCantUse,

        [DefaultString("Unable to generate a new tax document number from default set.")]
        ErrorMessage_RequiredGenerateNewTaxDocumentNo,

        [DefaultString("No default tax document number found.")]
        ErrorMessage_NoDefaultTaxDocumentNoFound,

        [DefaultString("Unable uncancel document.")]
        ErrorMessage_UnableUncancel,

        [DefaultString("Unable cancel document.")]
        ErrorMessage_UnableCancel,

        [DefaultString("Unable to update tax transaction record as it has been processed by GST processor.")]
        ErrorMessage_UnableToUpdateTaxTrans,

        [DefaultString("Epson/Samsung Printer")]
        Code_Printer,

        /// <summary>
        /// [DocumentNo] is not a composite format item, so String.Format leaves it in the text
        /// untouched; putting a number there means replacing that literal token. The overdue form
        /// below works the same way.
        /// </summary>
        [DefaultString("Approval of credit limit of [DocumentNo]")]
        Message_ApprovalOfCreditLimit,

        [DefaultString("Approval of overdue limit of [DocumentNo]")]
        Message_ApprovalOfOverdueLimit,

        [DefaultString("Extra Discount Amount cannot be negative.\n(Item Code: {0})")]
        ErrorMessage_ExtraDiscountAmtMustPositive,

        [DefaultString("Total Footer Discount Amount is not tally with Extra Discount Amount.)")]
        ErrorMessage_TotalFooterDiscountNotTallyWithExtraDiscount,

        /// <summary>
        /// Three alias names at the end hold this member's value, so code that receives any of them
        /// cannot tell it from DocDateCantBeforeDocDate2.
        /// </summary>
        [DefaultString("Document date cannot before the original document date: {0}")]
        DocDateCantBeforeDocDate2,

        /// <summary>
        /// A document date after the tax date is the same condition as a tax date before the
        /// document date: a document dated the 10th with a tax date of the 8th fits this text, with
        /// {0} the 8th. Seven alias names at the end hold this member's value.
        /// </summary>
        [DefaultString("Document date cannot after the GST date: {0}")]
        DocDateCantAfterTaxDate,

        /// <summary>
        /// The input and output forms differ only in the account they name; neither takes an
        /// argument.
        /// </summary>
        [DefaultString("Empty Deferred Output Tax Account in GST Setting.")]
        EmptyDeferredOutputTaxAccount,

        [DefaultString("Empty Deferred Input Tax Account in GST Setting.")]
        EmptyDeferredInputTaxAccount,

        /// <summary>
        /// Texts of 019's sales exceptions and credit limit approval. {0} is the Your P/O No. and
        /// {1} the document that already uses it; {0} in ExceptionOurInvoiceNoDoesNotExist is the
        /// invoice number.
        /// </summary>
        [DefaultString("Your P/O No. {0} has already been used in {1}.")]
        ExceptionDuplicateYourPONo,

        /// <summary>
        /// This is the singular 'No.' form and takes one number; the ConfirmMessage_ and
        /// ErrorMessage_ forms above use the No(s) wording with a list.
        /// </summary>
        [DefaultString("Our Invoice No. {0} does not exist.")]
        ExceptionOurInvoiceNoDoesNotExist,

        [DefaultString("Our Invoice No. cannot be empty.")]
        ExceptionOurInvoiceNoCannotBeEmpty,

        [DefaultString("Approve Credit Limit")]
        ApproveCreditLimit,

        // The sales documents' (019) tax date checks. A tax date that differs from the document
        // date is refused when the GST setting the document checks is empty.
        [DefaultString("The tax date may differ from the document date only when the GST setting allows it.")]
        TaxDateDifferentFromDocDateNotAllowed,
        // Copying a sales order's UDF values into a purchase order: a value the purchase order's
        // UDF of the same name cannot hold is left out. {0} the UDF's caption, {1} the item code
        // (a line) or the sales order number (the header).
        [DefaultString("UDF \"{0}\" of item {1} was not copied: the value does not fit the purchase order's field.")]
        UDFUtilityUI_UDFTransferWarning,

        [DefaultString("UDF \"{0}\" of sales order {1} was not copied: the value does not fit the purchase order's field.")]
        UDFUtilityUI_UDFMasterTransferWarning,

        // The purchase return's supplier invoice numbers: {0} the numbers (comma separated) that
        // no purchase invoice of the creditor carries; the entry asks whether to go on.
        [DefaultString("Supplier invoice no. {0} cannot be found. Do you want to continue?")]
        MessageSupplierInvoiceNoNotFound,

        /// <summary>
        /// The number sits in single quotes here. PleaseEnterSupplierInvoiceNo at the end holds
        /// this member's value, not the value of MessageSupplierInvoiceNoNotFound above.
        /// </summary>
        [DefaultString("The supplier invoice no. '{0}' does not exist.")]
        SupplierInvoiceNoDoesNotExist,

        /// <summary>
        /// This is the last member with its own value. An implicitly numbered member takes the
        /// previous value plus one, so a new text belongs before the aliases: one placed after
        /// PleaseEnterSupplierInvoiceNo would get ApproveOverdueLimit's value and clash with it.
        /// </summary>
        [DefaultString("Approve Overdue Limit")]
        ApproveOverdueLimit,
        // The sales documents' names for TaxDateDifferentFromDocDateNotAllowed and for
        // DocDateCantAfterTaxDate ({0} the tax date).
        ErrorMessage_InvalidTaxDateAsGSTVersionIsLow = TaxDateDifferentFromDocDateNotAllowed,
        /// <summary>
        /// Several names share TaxDateDifferentFromDocDateNotAllowed's value, so Enum.ToString and
        /// Enum.GetName on that value may return any one of them; compare values, not name strings.
        /// </summary>
        ExceptionMessage_GSTSelectedIndicatorA = TaxDateDifferentFromDocDateNotAllowed,
        TaxDateDifferentRefDocListExist = TaxDateDifferentFromDocDateNotAllowed,
        NoGSTSettingExceptionMessage = TaxDateDifferentFromDocDateNotAllowed,
        /// <summary>
        /// This and the next three names share DocDateCantAfterTaxDate's value; a switch cannot
        /// list two of them as separate case labels, because they are the same constant.
        /// </summary>
        ErrorMessage_TaxDateMustNotBeEarlierThanDocDate = DocDateCantAfterTaxDate,
        ExceptionMessage_TaxDateGreaterThanDocDate = DocDateCantAfterTaxDate,
        TaxDateLesserThanCurrentDocLmt = DocDateCantAfterTaxDate,
        TaxDateCannotEarlierThanDocDateMessage = DocDateCantAfterTaxDate,
        // The purchase documents' (028) names for the same date checks: a second document date
        // later than the document date ({0} the second date); a tax date before the document date
        // ({0} the tax date); a tax date that differs from the document date while the GST setting
        // the document checks is empty; and the twin supplier invoice exception's name.
        ErrorMessage_DocDate2MustSameOrBeforeThatDocDate = DocDateCantBeforeDocDate2,
        ErrorMessage_DocumentDate2MustBeGreaterThanDocumentDate = DocDateCantBeforeDocDate2,
        ValidationMessage_InvalidMultiTaxDocDate = DocDateCantBeforeDocDate2,
        /// <summary>
        /// ErrorMessage_TaxDateMustSameOrAfterThatDocDate and the next two names bind to
        /// DocDateCantAfterTaxDate, and the three after them bind to
        /// TaxDateDifferentFromDocDateNotAllowed.
        /// </summary>
        ErrorMessage_TaxDateMustSameOrAfterThatDocDate = DocDateCantAfterTaxDate,
        ErrorMessage_TaxDateMustBeGreaterThanDocumentDate = DocDateCantAfterTaxDate,
        ValidationMessage_InvalidTaxDate = DocDateCantAfterTaxDate,
        ErrorMessage_TaxDateNotAllowedBecauseNoTaxRegistrationDateSet = TaxDateDifferentFromDocDateNotAllowed,
        ErrorMessage_TaxDateNotEqualToDocumentDate = TaxDateDifferentFromDocDateNotAllowed,
        ValidationMessage_InvalidTaxDateTaxPeriod = TaxDateDifferentFromDocDateNotAllowed,
        /// <summary>
        /// Alias of SupplierInvoiceNoDoesNotExist; with no trailing comma here, adding a name after
        /// it needs a comma first.
        /// </summary>
        PleaseEnterSupplierInvoiceNo = SupplierInvoiceNoDoesNotExist
    }
}
