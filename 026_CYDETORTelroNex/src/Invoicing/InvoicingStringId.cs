/*
 * Defines the invoicing documents' localizable message and caption keys as one enum. Each member
 * with its own text carries that default in a DefaultString attribute, and LocalizableString marks
 * the whole enum for localized lookup. Members take implicit values in declaration order, starting
 * at 0 and ending at 193. The closing block only adds aliases, extra names assigned to an earlier
 * member, so each alias is the same number as the member it names and adds no new value. Members
 * declared separately keep distinct values even when their default texts are identical.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Messages and captions of the invoicing documents. The member name is the key for localized
    /// lookup; each default text was worked out from the member's name and, where the callers pass
    /// values, ends with their placeholders in the order passed.
    /// </summary>
    [LocalizableString]
    public enum InvoicingStringId
    {
        /// <summary>
        /// Implicit numbering starts here: Code_Discount is 0 and each following member is one
        /// more, so Code_PreviewReceipt is 1 and Done, with ten members before it, is 10. Inserting
        /// or removing a member anywhere above the alias block shifts the number of every later
        /// member. The aliases still follow their targets, because they are assigned by name rather
        /// than by number.
        /// </summary>
        [DefaultString("Discount")]
        Code_Discount,

        [DefaultString("Preview receipt")]
        Code_PreviewReceipt,

        [DefaultString("Print receipt")]
        Code_PrintReceipt,

        /// <summary>
        /// Nothing from Code_Discount to ErrorMessage_DifferentItemCode has a placeholder, so the
        /// key alone gives the whole text.
        /// </summary>
        [DefaultString("Commiting update")]
        CommitingUpdate,

        [DefaultString("Currency rate")]
        CurrencyRate,

        [DefaultString("Data entry purchase records")]
        DataEntryPurchaseRecords,

        [DefaultString("Data entry sales records")]
        DataEntrySalesRecords,

        [DefaultString("Detail item deleted")]
        DetailItemDeleted,

        [DefaultString("Detail item not found")]
        DetailItemNotFound,

        [DefaultString("Document contains accrual and payment basis tax code")]
        DocumentContainsAccrualAndPaymentBasisTaxCode,

        [DefaultString("Done")]
        Done,

        [DefaultString("Different item code.")]
        ErrorMessage_DifferentItemCode,

        /// <summary>
        /// The first text here with a placeholder: {0} shows the one value passed, and a localized
        /// text keeps {0} to show that same value.
        /// </summary>
        [DefaultString("FOC qty less than partially transferred qty ({0}).")]
        ErrorMessage_FOCQtyLessThanPartiallyTransferredQty,

        /// <summary>
        /// A separate member from the one above, with its own number, even though the two texts
        /// differ only in the words "to PO".
        /// </summary>
        [DefaultString("FOC qty less than partially transferred qty to PO ({0}).")]
        ErrorMessage_FOCQtyLessThanPartiallyTransferredQtyToPO,

        [DefaultString("Footer index.")]
        ErrorMessage_FooterIndex,

        [DefaultString("From doc has partial transferred ({0}).")]
        ErrorMessage_FromDocHasPartialTransferred,

        [DefaultString("From doc not transferable ({0}).")]
        ErrorMessage_FromDocNotTransferable,

        [DefaultString("From doc transferred ({0}).")]
        ErrorMessage_FromDocTransferred,

        [DefaultString("From doc transferred was cancelled ({0}).")]
        ErrorMessage_FromDocTransferredWasCancelled,

        /// <summary>
        /// Takes two values, {0} then {1}, in the order passed. The number-format message below has
        /// the same shape.
        /// </summary>
        [DefaultString("Invalid date format ({0}, {1}).")]
        ErrorMessage_InvalidDateFormat,

        [DefaultString("Invalid number format ({0}, {1}).")]
        ErrorMessage_InvalidNumberFormat,

        /// <summary>
        /// The first two item-code-cannot-partial texts take one value, and the two after them take
        /// two. This gives a caller a different argument count within the same family of names.
        /// </summary>
        [DefaultString("Item code cannot partial cause detail record not transferable ({0}).")]
        ErrorMessage_ItemCodeCannotPartialCauseDetailRecordNotTransferable,

        [DefaultString("Item code cannot partial cause FOC qty over transferred ({0}).")]
        ErrorMessage_ItemCodeCannotPartialCauseFOCQtyOverTransferred,

        [DefaultString("Item code cannot partial cause full transferable ({0}, {1}).")]
        ErrorMessage_ItemCodeCannotPartialCauseFullTransferable,

        [DefaultString("Item code cannot partial cause not transferable ({0}, {1}).")]
        ErrorMessage_ItemCodeCannotPartialCauseNotTransferable,

        /// <summary>
        /// Two values, like the other item-code texts around it that end in "({0}, {1})".
        /// </summary>
        [DefaultString("Item code cannot partial transfer due to source document was cancelled ({0}, {1}).")]
        ErrorMessage_ItemCodeCannotPartialTransferDueToSourceDocumentWasCancelled,

        [DefaultString("Item code not same ({0}, {1}).")]
        ErrorMessage_ItemCodeNotSame,

        [DefaultString("Item code qty less than partially transferred qty ({0}).")]
        ErrorMessage_ItemCodeQtyLessThanPartiallyTransferredQty,

        [DefaultString("Item code qty less than partially transferred qty to PO ({0}).")]
        ErrorMessage_ItemCodeQtyLessThanPartiallyTransferredQtyToPO,

        /// <summary>
        /// Has no placeholder, while ErrorMessage_UnableGetFullTrasnferFormDocList below takes
        /// three values and its list2 form takes two. All three are separate members.
        /// </summary>
        [DefaultString("Missing full trasnfer form doc list.")]
        ErrorMessage_MissingFullTrasnferFormDocList,

        [DefaultString("Transfered doc not allow change creditor.")]
        ErrorMessage_TransferedDocNotAllowChangeCreditor,

        [DefaultString("Transfered doc not allow change debtor.")]
        ErrorMessage_TransferedDocNotAllowChangeDebtor,

        /// <summary>
        /// In the unable-cancel and unable-delete group, the plain and GST versions take no value.
        /// Only the two sales-order versions take {0}.
        /// </summary>
        [DefaultString("Unable cancel cause doc was transfered.")]
        ErrorMessage_UnableCancelCauseDocWasTransfered,

        [DefaultString("Unable cancel cause GST on delivery order.")]
        ErrorMessage_UnableCancelCauseGSTOnDeliveryOrder,

        [DefaultString("Unable cancel cause sales order was transfered ({0}).")]
        ErrorMessage_UnableCancelCauseSalesOrderWasTransfered,

        [DefaultString("Unable delete cause doc was transfered.")]
        ErrorMessage_UnableDeleteCauseDocWasTransfered,

        [DefaultString("Unable delete cause GST on delivery order.")]
        ErrorMessage_UnableDeleteCauseGSTOnDeliveryOrder,

        [DefaultString("Unable delete cause sales order was transfered ({0}).")]
        ErrorMessage_UnableDeleteCauseSalesOrderWasTransfered,

        /// <summary>
        /// Both unable-find texts take two values, {0} and {1}.
        /// </summary>
        [DefaultString("Unable find asm order dtl ({0}, {1}).")]
        ErrorMessage_UnableFindAsmOrderDtl,

        [DefaultString("Unable find SO dtl ({0}, {1}).")]
        ErrorMessage_UnableFindSODtl,

        /// <summary>
        /// The only member in the enum with three placeholders, {0} through {2}.
        /// </summary>
        [DefaultString("Unable get full trasnfer form doc list ({0}, {1}, {2}).")]
        ErrorMessage_UnableGetFullTrasnferFormDocList,

        [DefaultString("Unable get full trasnfer form doc list2 ({0}, {1}).")]
        ErrorMessage_UnableGetFullTrasnferFormDocList2,

        [DefaultString("Unable load doc list ({0}).")]
        ErrorMessage_UnableLoadDocList,

        [DefaultString("Unable match detail record ({0}, {1}).")]
        ErrorMessage_UnableMatchDetailRecord,

        /// <summary>
        /// Each of the four unable-to-delete texts from here down takes exactly one value.
        /// </summary>
        [DefaultString("Unable to delete full transferred item ({0}).")]
        ErrorMessage_UnableToDeleteFullTransferredItem,

        [DefaultString("Unable to delete partial transferred item ({0}).")]
        ErrorMessage_UnableToDeletePartialTransferredItem,

        [DefaultString("Unable to delete transferred item ({0}).")]
        ErrorMessage_UnableToDeleteTransferredItem,

        [DefaultString("Unable to delete value transferred item ({0}).")]
        ErrorMessage_UnableToDeleteValueTransferredItem,

        [DefaultString("Wrong type.")]
        ErrorMessage_WrongType,

        /// <summary>
        /// FindAndFixCN is 49. The FindAndFix, Fixing and PutingFromDocIn groups repeat one phrase
        /// per two-letter code, but they do not cover the same codes. FindAndFix has 16 members
        /// including QT and RQ. Fixing has neither of those but adds two FromDocTypeError members.
        /// PutingFromDocIn has 14 members and no QT or RQ.
        /// </summary>
        [DefaultString("Find and fix CN")]
        FindAndFixCN,

        [DefaultString("Find and fix CP")]
        FindAndFixCP,

        [DefaultString("Find and fix CS")]
        FindAndFixCS,

        [DefaultString("Find and fix DO")]
        FindAndFixDO,

        [DefaultString("Find and fix DR")]
        FindAndFixDR,

        [DefaultString("Find and fix GR")]
        FindAndFixGR,

        [DefaultString("Find and fix GT")]
        FindAndFixGT,

        [DefaultString("Find and fix IV")]
        FindAndFixIV,

        [DefaultString("Find and fix PI")]
        FindAndFixPI,

        [DefaultString("Find and fix PO")]
        FindAndFixPO,

        [DefaultString("Find and fix PR")]
        FindAndFixPR,

        [DefaultString("Find and fix QT")]
        FindAndFixQT,

        [DefaultString("Find and fix RQ")]
        FindAndFixRQ,

        [DefaultString("Find and fix SO")]
        FindAndFixSO,

        [DefaultString("Find and fix XP")]
        FindAndFixXP,

        [DefaultString("Find and fix XS")]
        FindAndFixXS,

        /// <summary>
        /// FixingCN is 65, the first of the Fixing group, which runs in code order.
        /// </summary>
        [DefaultString("Fixing CN")]
        FixingCN,

        [DefaultString("Fixing CP")]
        FixingCP,

        [DefaultString("Fixing CS")]
        FixingCS,

        [DefaultString("Fixing DO")]
        FixingDO,

        [DefaultString("Fixing DR")]
        FixingDR,

        [DefaultString("Fixing GR")]
        FixingGR,

        [DefaultString("Fixing GT")]
        FixingGT,

        [DefaultString("Fixing IV")]
        FixingIV,

        [DefaultString("Fixing PI")]
        FixingPI,

        [DefaultString("Fixing PO")]
        FixingPO,

        [DefaultString("Fixing PR")]
        FixingPR,

        /// <summary>
        /// FixingPR is 75 and this FromDocTypeError variant is 76. FixingXS and its variant are
        /// likewise declared one after the other.
        /// </summary>
        [DefaultString("Fixing PR from doc type error")]
        FixingPRFromDocTypeError,

        [DefaultString("Fixing SO")]
        FixingSO,

        [DefaultString("Fixing XP")]
        FixingXP,

        [DefaultString("Fixing XS")]
        FixingXS,

        [DefaultString("Fixing XS from doc type error")]
        FixingXSFromDocTypeError,

        [DefaultString("IRAS tax code for customer accounting")]
        IRASTaxCodeForCustomerAccounting,

        [DefaultString("Info message add at least one item into list")]
        InfoMessage_AddAtLeastOneItemIntoList,

        [DefaultString("Info message select load data option")]
        InfoMessage_SelectLoadDataOption,

        /// <summary>
        /// Takes one value in {0}. It is the only placeholder between the Fixing and ShowMessage_
        /// groups.
        /// </summary>
        [DefaultString("Key down pay ({0})")]
        KeyDownPay,

        [DefaultString("Missing some details tax type")]
        MissingSomeDetailsTaxType,

        [DefaultString("Not allow zero or negative rate")]
        NotAllowZeroOrNegativeRate,

        /// <summary>
        /// PutingFromDocInCN is 87, starting the last of the three per-code groups.
        /// </summary>
        [DefaultString("Puting from doc in CN")]
        PutingFromDocInCN,

        [DefaultString("Puting from doc in CP")]
        PutingFromDocInCP,

        [DefaultString("Puting from doc in CS")]
        PutingFromDocInCS,

        [DefaultString("Puting from doc in DO")]
        PutingFromDocInDO,

        [DefaultString("Puting from doc in DR")]
        PutingFromDocInDR,

        [DefaultString("Puting from doc in GR")]
        PutingFromDocInGR,

        [DefaultString("Puting from doc in GT")]
        PutingFromDocInGT,

        [DefaultString("Puting from doc in IV")]
        PutingFromDocInIV,

        [DefaultString("Puting from doc in PI")]
        PutingFromDocInPI,

        [DefaultString("Puting from doc in PO")]
        PutingFromDocInPO,

        [DefaultString("Puting from doc in PR")]
        PutingFromDocInPR,

        [DefaultString("Puting from doc in SO")]
        PutingFromDocInSO,

        [DefaultString("Puting from doc in XP")]
        PutingFromDocInXP,

        [DefaultString("Puting from doc in XS")]
        PutingFromDocInXS,

        /// <summary>
        /// ShowMessage_EnterApprovalCode through ShowMessage_SelectAccount take no value.
        /// ShowMessage_TotalRowsUpdated is the only ShowMessage_ member with {0}.
        /// </summary>
        [DefaultString("Show message enter approval code")]
        ShowMessage_EnterApprovalCode,

        [DefaultString("Show message enter cash amount")]
        ShowMessage_EnterCashAmount,

        [DefaultString("Show message enter payment amount")]
        ShowMessage_EnterPaymentAmount,

        [DefaultString("Show message invalid qty")]
        ShowMessage_InvalidQty,

        [DefaultString("Show message item more than max purchase price or less than min purchase price")]
        ShowMessage_ItemMoreThanMaxPurchasePriceOrLessThanMinPurchasePrice,

        [DefaultString("Show message item more than max sales price or less than min sales price")]
        ShowMessage_ItemMoreThanMaxSalesPriceOrLessThanMinSalesPrice,

        [DefaultString("Show message payment cannot larger than final total")]
        ShowMessage_PaymentCannotLargerThanFinalTotal,

        [DefaultString("Show message payment cannot smaller than final total")]
        ShowMessage_PaymentCannotSmallerThanFinalTotal,

        [DefaultString("Show message payment less than zero")]
        ShowMessage_PaymentLessThanZero,

        [DefaultString("Show message select account")]
        ShowMessage_SelectAccount,

        [DefaultString("Show message total rows updated ({0})")]
        ShowMessage_TotalRowsUpdated,

        [DefaultString("Starting to fix")]
        StartingToFix,

        [DefaultString("Unit price greater than max price")]
        UnitPriceGreaterThanMaxPrice,

        /// <summary>
        /// UnitPriceLessThanMinPrice is 114. Numbering simply continues past it, so
        /// MessageError_FieldValueNotMatch is 115 and MessageError_FieldDateValueNotMatch is 116.
        /// </summary>
        [DefaultString("Unit price less than min price")]
        UnitPriceLessThanMinPrice,

        // The sales documents' (019) import checks and their listings' printed-document access
        // messages ({0} is the document number).
        [DefaultString("The value of column '{0}' in row {1} does not match the column's type.")]
        MessageError_FieldValueNotMatch,
        /// <summary>
        /// Like the value-mismatch text above it, this takes the column name as {0} and the row as
        /// {1}. That is the same order the spreadsheet-copy texts use further down.
        /// </summary>
        [DefaultString("The value of column '{0}' in row {1} is not a valid date.")]
        MessageError_FieldDateValueNotMatch,
        /// <summary>
        /// From here to SomePrintedXSDocExportCannotAccessWhenAccessingThis, many names share one
        /// default text, yet each is its own member: PrintedDocumentAccessRight is 117,
        /// MessageHavePrintDocument is 118 and ConfirmMessage_DocumentHasBeenPrinted is 119. Since
        /// the member name is the lookup key, each needs its own localized entry.
        /// </summary>
        [DefaultString("Document {0} has been printed. You have no access right to the printed document.")]
        PrintedDocumentAccessRight,
        [DefaultString("Document {0} has been printed. You have no access right to the printed document.")]
        MessageHavePrintDocument,
        [DefaultString("Document {0} has been printed. You have no access right to the printed document.")]
        ConfirmMessage_DocumentHasBeenPrinted,
        /// <summary>
        /// Nine members share this print text, from PrintedDocumentPrintAccessRight at 120 to
        /// ConfirmMessage_DocumentHasBeenPrintedWithoutPreview at 128.
        /// </summary>
        [DefaultString("Document {0} has been printed. You have no access right to print a printed document.")]
        PrintedDocumentPrintAccessRight,
        [DefaultString("Document {0} has been printed. You have no access right to print a printed document.")]
        PrintedPrintMessage,
        [DefaultString("Document {0} has been printed. You have no access right to print a printed document.")]
        MessageHavePrintDocumentPrint,
        [DefaultString("Document {0} has been printed. You have no access right to print a printed document.")]
        StatementNoPrintRight,
        [DefaultString("Document {0} has been printed. You have no access right to print a printed document.")]
        MSG_CannotPrintPrintedDocument,
        [DefaultString("Document {0} has been printed. You have no access right to print a printed document.")]
        AbortPrintPrintedDocument,
        [DefaultString("Document {0} has been printed. You have no access right to print a printed document.")]
        AuthenticationPrintedDocumentPrint,
        [DefaultString("Document {0} has been printed. You have no access right to print a printed document.")]
        CantPrintedDocumentPrintingWarning,
        [DefaultString("Document {0} has been printed. You have no access right to print a printed document.")]
        ConfirmMessage_DocumentHasBeenPrintedWithoutPreview,
        /// <summary>
        /// Six members share the preview text, numbered 129 to 134.
        /// </summary>
        [DefaultString("Document {0} has been printed. You have no access right to preview a printed document.")]
        PrintedPreviewMessage,
        [DefaultString("Document {0} has been printed. You have no access right to preview a printed document.")]
        StatementNoPreviewRight,
        [DefaultString("Document {0} has been printed. You have no access right to preview a printed document.")]
        MSG_CannotPreviewPrintedDocument,
        [DefaultString("Document {0} has been printed. You have no access right to preview a printed document.")]
        AbortPreviewPrintedDocument,
        [DefaultString("Document {0} has been printed. You have no access right to preview a printed document.")]
        AuthenticationPrintedDocumentPreview,
        [DefaultString("Document {0} has been printed. You have no access right to preview a printed document.")]
        CantPrintedDocumentPreviewingWarning,
        /// <summary>
        /// Eight members share the export text, numbered 135 to 142.
        /// </summary>
        [DefaultString("Document {0} has been printed. You have no access right to export a printed document.")]
        PrintedDocumentExportAccessRight,
        [DefaultString("Document {0} has been printed. You have no access right to export a printed document.")]
        PrintedExportMessage,
        [DefaultString("Document {0} has been printed. You have no access right to export a printed document.")]
        MessageHavePrintDocumentExport,
        [DefaultString("Document {0} has been printed. You have no access right to export a printed document.")]
        StatementNoExportRight,
        [DefaultString("Document {0} has been printed. You have no access right to export a printed document.")]
        MSG_CannotExportPrintedDocument,
        [DefaultString("Document {0} has been printed. You have no access right to export a printed document.")]
        AbortExportPrintedDocument,
        [DefaultString("Document {0} has been printed. You have no access right to export a printed document.")]
        AuthenticationPrintedDocumentExport,
        [DefaultString("Document {0} has been printed. You have no access right to export a printed document.")]
        CantPrintedDocumentExportingWarning,
        /// <summary>
        /// The three later-cash-sale texts differ only in the verb: print, preview and export in
        /// that order, numbered 143 to 145. Each takes the document number as {0}.
        /// </summary>
        [DefaultString("A later cash sale of document {0} has been printed. You have no access right to print it.")]
        ExceptionYouAreAttemptingToPrintWhenSubsequentCashSaleDocIsPrinted,
        [DefaultString("A later cash sale of document {0} has been printed. You have no access right to preview it.")]
        ExceptionYouAreAttemptingToPreviewWhenSubsequentCashSaleDocIsPrinted,
        [DefaultString("A later cash sale of document {0} has been printed. You have no access right to export it.")]
        ExceptionYouAreAttemptingToExportWhenSubsequentCashSaleDocIsPrinted,
        /// <summary>
        /// The three some-documents texts take one example document number as {0}. The first covers
        /// printed documents in general, the second covers print or preview together, and the third
        /// covers export. They are numbered 146 to 148.
        /// </summary>
        [DefaultString("Some of the documents, e.g. {0}, have been printed. You have no access right to printed documents.")]
        SomePrintedXSDocCannotAccessWhenAccessingThis2,
        [DefaultString("Some of the documents, e.g. {0}, have been printed. You have no access right to print or preview printed documents.")]
        SomePrintedXSDocPrintOrPreviewCannotAccessWhenAccessingThis,
        [DefaultString("Some of the documents, e.g. {0}, have been printed. You have no access right to export printed documents.")]
        SomePrintedXSDocExportCannotAccessWhenAccessingThis,
        /// <summary>
        /// A document date outside the transaction dates the fiscal year allows: {0} and {1} are
        /// the first and last valid dates, formatted by the caller.
        /// </summary>
        [DefaultString("The date must fall between {0} and {1}.")]
        DateMustFallBetweenFiscalYearDate,

        /// <summary>The same, when the fiscal year gives no valid range (no open period).</summary>
        [DefaultString("The date must fall within an open period of the fiscal year.")]
        DateMustFallBetweenFiscalYear,

        // The purchase documents' (028) listing reports: the reason asked of a user with the
        // printed-document access right before a document already printed ({0}, its number) is
        // previewed, printed or exported again; each report names the message its own way.
        [DefaultString("Document {0} has been printed before. Preview it again?")]
        InaccesibleString_PrintedPreview,

        /// <summary>
        /// AccessRightMessage_PreviewPrintedDocument is 152. It follows
        /// DateMustFallBetweenFiscalYearDate (149), DateMustFallBetweenFiscalYear (150) and
        /// InaccesibleString_PrintedPreview (151). The sales aliases
        /// ConfirmMessage_PreviewPrintedDocument and ErrMsg_NoAccessRight_PreviewDocument point
        /// here and not at the other members with the same text.
        /// </summary>
        [DefaultString("Document {0} has been printed before. Preview it again?")]
        AccessRightMessage_PreviewPrintedDocument,

        /// <summary>
        /// InaccesibleString_Printed (153) and AccessRightMessage_PrintPrintedDocument (154) carry
        /// the same print-again text, and only the second has aliases.
        /// </summary>
        [DefaultString("Document {0} has been printed before. Print it again?")]
        InaccesibleString_Printed,

        [DefaultString("Document {0} has been printed before. Print it again?")]
        AccessRightMessage_PrintPrintedDocument,

        /// <summary>
        /// InaccesibleString_PrintedExport is 155 and AccessRightMessage_ExportPrintedDocument is
        /// 156. Only 156 has aliases.
        /// </summary>
        [DefaultString("Document {0} has been printed before. Export it again?")]
        InaccesibleString_PrintedExport,

        [DefaultString("Document {0} has been printed before. Export it again?")]
        AccessRightMessage_ExportPrintedDocument,

        /// <summary>
        /// The preview, print and export questions now repeat in three runs of eight members each,
        /// in that order. The runs go from AccessRightBatchPreviewPrintedMessage at 157 to
        /// ExportPrintedDocumentReasonText at 180.
        /// </summary>
        [DefaultString("Document {0} has been printed before. Preview it again?")]
        AccessRightBatchPreviewPrintedMessage,

        [DefaultString("Document {0} has been printed before. Preview it again?")]
        MsgSureToPreview,

        [DefaultString("Document {0} has been printed before. Preview it again?")]
        CertainDocInvoicingPurchaseGRPreviewPrintedDocWarning,

        [DefaultString("Document {0} has been printed before. Preview it again?")]
        PrintedRptPreviewRight,

        [DefaultString("Document {0} has been printed before. Preview it again?")]
        PrintCountPreviewAccessRightCaption,

        [DefaultString("Document {0} has been printed before. Preview it again?")]
        InvoicingPrintedDocPreviewConfirmation,

        [DefaultString("Document {0} has been printed before. Preview it again?")]
        PrintedDocCheckPreview,

        [DefaultString("Document {0} has been printed before. Preview it again?")]
        ShowPrintedDocumentReasonText,

        /// <summary>
        /// The print run of eight begins here at 165.
        /// </summary>
        [DefaultString("Document {0} has been printed before. Print it again?")]
        AccessRightBatchPrintPrintedMessage,

        [DefaultString("Document {0} has been printed before. Print it again?")]
        MsgSureToPrint,

        [DefaultString("Document {0} has been printed before. Print it again?")]
        CertainDocInvoicingPurchaseGRPrintPrintedDocWarning,

        [DefaultString("Document {0} has been printed before. Print it again?")]
        PrintedRptPrintRight,

        [DefaultString("Document {0} has been printed before. Print it again?")]
        PrintCountPrintAccessRightCaption,

        [DefaultString("Document {0} has been printed before. Print it again?")]
        InvoicingPrintedConfirmation,

        [DefaultString("Document {0} has been printed before. Print it again?")]
        PrintedDocCheckPrint,

        [DefaultString("Document {0} has been printed before. Print it again?")]
        PrintPrintedDocumentReasonText,

        /// <summary>
        /// The export run of eight begins here at 173.
        /// </summary>
        [DefaultString("Document {0} has been printed before. Export it again?")]
        AccessRightBatchExportPrintedMessage,

        [DefaultString("Document {0} has been printed before. Export it again?")]
        MsgSureToExport,

        [DefaultString("Document {0} has been printed before. Export it again?")]
        CertainDocInvoicingPurchaseGRExportPrintedDocWarning,

        [DefaultString("Document {0} has been printed before. Export it again?")]
        PrintedRptExportRight,

        [DefaultString("Document {0} has been printed before. Export it again?")]
        PrintCountExportAccessRightCaption,

        [DefaultString("Document {0} has been printed before. Export it again?")]
        InvoicingPrintedExportConfirmation,

        [DefaultString("Document {0} has been printed before. Export it again?")]
        PrintedDocCheckExport,

        [DefaultString("Document {0} has been printed before. Export it again?")]
        ExportPrintedDocumentReasonText,

        // Copying lines in from a spreadsheet (the supplier consignment): {0} the column, {1} the row.
        [DefaultString("Column {0} of row {1} is not a date.")]
        CopyFromIsIgnoredDateFormatMismatch1,

        /// <summary>
        /// Uses the same column-then-row order as the import checks above. The date text is 181 and
        /// this number text is 182.
        /// </summary>
        [DefaultString("Column {0} of row {1} is not a number.")]
        CopyFromIgnoredAmountTypeMismatch1,

        // The cash sale entries' (019) texts: rounding method changes ({0} the chosen method),
        // the copy/save of lines and the suspended debtor ({0} the debtor's block message).
        [DefaultString("Rounding method {0} may increase the conversion loss. Change to it?")]
        IncreasedConversionLossWarning,

        /// <summary>
        /// RoundingMethodChangedInfo (184) and RoundingMethodChangedUnrecommendedInfo (185) both
        /// take the chosen method as {0}. IncreasedConversionLossWarning is 183. The aliases below
        /// choose between 184 and 185 by name.
        /// </summary>
        [DefaultString("The rounding method will change to {0}. Continue?")]
        RoundingMethodChangedInfo,

        [DefaultString("The rounding method will change to {0}, which is not recommended. Continue?")]
        RoundingMethodChangedUnrecommendedInfo,

        /// <summary>
        /// InfoMessage_DataCopiedToClipboard is 186. CopiedInClipboard,
        /// CopiedToClipboardTabDelimiter and MessageDescription_SuccessCopyToClipboard below all
        /// equal it.
        /// </summary>
        [DefaultString("The data has been copied to the clipboard.")]
        InfoMessage_DataCopiedToClipboard,

        /// <summary>
        /// SavedAsTabDelimited is 187, a separate member from the copied-to-clipboard text just
        /// above.
        /// </summary>
        [DefaultString("The data has been saved as a tab delimited file.")]
        SavedAsTabDelimited,

        /// <summary>
        /// Label_AccountSuspended is 188. ACC_SUSPENDED, AccountSuspended and
        /// InfoMessage_AccountSuspendedWithReason all equal it, so they share its text and its {0}.
        /// </summary>
        [DefaultString("Account suspended: {0}")]
        Label_AccountSuspended,

        /// <summary>
        /// ErrorMessage_CannotPasteStructureMismatch is 189. Four aliases below resolve to it, from
        /// the cash purchase, consignment, supplier consignment and goods received note entries.
        /// </summary>
        [DefaultString("Cannot paste: the copied data does not have the structure of the detail lines.")]
        ErrorMessage_CannotPasteStructureMismatch,

        [DefaultString("Incorrect document format.")]
        ErrorMessage_Incorrectdocumentformat,

        /// <summary>
        /// ConfirmModify_PartialTransfer is 191 and takes no value, while ConfirmModify_Transfer
        /// (192) takes the target as {0}. ConfirmMessage_ItemTransferred and the long
        /// partial-transfer-qty alias point at 191.
        /// </summary>
        [DefaultString("This line has been partially transferred. Do you want to modify it?")]
        ConfirmModify_PartialTransfer,

        [DefaultString("This document has been transferred to {0}. Do you want to modify it?")]
        ConfirmModify_Transfer,

        /// <summary>
        /// At 193 this is the highest value in the enum. Every name declared after it is an alias
        /// of an earlier member, so no value above 193 exists.
        /// </summary>
        [DefaultString("Copy as tab delimited text copies only the master record.")]
        CopiedAsTabDelimitedTextWillOnlyCopyTheMasterRecord,

        // New members with their own text go above this line: the names below are aliases (same
        // values), the ones the other stock documents' (012) date checks use for the two above.
        TransactionDateEntryErrorMessage = DateMustFallBetweenFiscalYearDate, TransactionDateClosed = DateMustFallBetweenFiscalYear,
        /// <summary>
        /// In each pair here, the first name resolves to 149, whose text shows two values, {0} and
        /// {1}. The second name resolves to 150, whose text shows none.
        /// </summary>
        MessageValidTransactionDateFromTo1 = DateMustFallBetweenFiscalYearDate, MessageValidTransactionDateOpenDocumentPeriod = DateMustFallBetweenFiscalYear,
        InvalidTransactionDatePrompt = DateMustFallBetweenFiscalYearDate, NoValidTransactionDate = DateMustFallBetweenFiscalYear,
        FormInvoiceEntry_DateMustBeWithinRange = DateMustFallBetweenFiscalYearDate, FormInvoiceEntry_NoFiscalYearIsOpened = DateMustFallBetweenFiscalYear,
        InvalidTransactionDate = DateMustFallBetweenFiscalYearDate, InvalidTransactionDateNoAccountBook = DateMustFallBetweenFiscalYear,
        /// <summary>
        /// The same pair shape again: ErrorMsgInvalidTransactionDateSpecifiedWithRange is 149 and
        /// ErrorMsgInvalidTransactionDateSpecified is 150.
        /// </summary>
        ErrorMsgInvalidTransactionDateSpecifiedWithRange = DateMustFallBetweenFiscalYearDate, ErrorMsgInvalidTransactionDateSpecified = DateMustFallBetweenFiscalYear,
        // The stock assembly and assembly order entries' (010) names for the same two texts.
        ValidationError_ValidFYDatePeriod = DateMustFallBetweenFiscalYearDate, ValidationError_NoValidFYDatePeriod = DateMustFallBetweenFiscalYear,
        /// <summary>
        /// As above, the first name of the pair is 149 and the second is 150.
        /// </summary>
        ErrorMessage_InvalidTransactionDateWithRange = DateMustFallBetweenFiscalYearDate, ErrorMessage_LockedFiscalYearTransactionDate = DateMustFallBetweenFiscalYear,
        // The sales (019) print listings' and list windows' names for the printed-document questions.
        ConfirmMessage_PreviewPrintedDocument = AccessRightMessage_PreviewPrintedDocument, ErrMsg_NoAccessRight_PreviewDocument = AccessRightMessage_PreviewPrintedDocument,
        /// <summary>
        /// ErrMsg_NoAccessRight_PrintDocument is an alias, so it is 154 and gives the print-again
        /// question. It is not one of the no-access-right texts such as
        /// PrintedDocumentPrintAccessRight at 120.
        /// </summary>
        ConfirmMessage_PrintPrintedDocument = AccessRightMessage_PrintPrintedDocument, ErrMsg_NoAccessRight_PrintDocument = AccessRightMessage_PrintPrintedDocument,
        ConfirmMessage_ExportPrintedDocument = AccessRightMessage_ExportPrintedDocument, ErrMsg_NoAccessRight_ExportDocument = AccessRightMessage_ExportPrintedDocument,
        /// <summary>
        /// ConfirmMessage_DocumentHasBeenExported equals 156, the export-again question. The
        /// similarly named ConfirmMessage_DocumentHasBeenPrinted is a member of its own at 119 with
        /// a no-access-right text.
        /// </summary>
        ConfirmMessage_DocumentHasBeenExported = AccessRightMessage_ExportPrintedDocument,
        // The cash sale entries' (019) names: the suspended label, the conversion loss question
        // and the two date checks.
        ACC_SUSPENDED = Label_AccountSuspended, ConversionLossWarning = IncreasedConversionLossWarning,
        /// <summary>
        /// The cash sale's date names are also 149 then 150 on each pair.
        /// </summary>
        ErrorMessage_TransactionDateOutOfRange = DateMustFallBetweenFiscalYearDate, ErrorMessage_MissingFiscalYear = DateMustFallBetweenFiscalYear,
        ErrorMessage_ExpectTransDateBetween = DateMustFallBetweenFiscalYearDate, ErrorMessage_ExpectTransDateNotBeforeFiscalYearAndCannotUpdateFiscalYear = DateMustFallBetweenFiscalYear,
        // The purchase order entry's (028) names for the two date checks.
        ErrorMessage_DocDateOutRangeOfTransDateRange = DateMustFallBetweenFiscalYearDate, ErrorMessage_NoValidTransactionDateRange = DateMustFallBetweenFiscalYear,
        // The cash purchase entry's (028) names: the rounding questions, the suspended label, the
        // date checks, the clipboard messages and the transfer questions.
        QuestionRoundingMethodChanged_Ver1 = RoundingMethodChangedUnrecommendedInfo, QuestionRoundingMethodChanged = RoundingMethodChangedInfo,
        /// <summary>
        /// AccountSuspended and ACC_SUSPENDED are different names for the same value, 188, and
        /// CopiedInClipboard is 186.
        /// </summary>
        AccountSuspended = Label_AccountSuspended, CopiedInClipboard = InfoMessage_DataCopiedToClipboard,
        DateNotWithinFiscalPeriodFormat = DateMustFallBetweenFiscalYearDate, DateNotWithinFiscalPeriod = DateMustFallBetweenFiscalYear,
        ErrorMessage_PasteFromClipboardFail = ErrorMessage_CannotPasteStructureMismatch,
        /// <summary>
        /// ConfirmMessage_DebitNoteIssued is 192, so its text shows whatever {0} the caller passes.
        /// ConfirmMessage_ItemTransferred is 191 and takes none.
        /// </summary>
        ConfirmMessage_ItemTransferred = ConfirmModify_PartialTransfer, ConfirmMessage_DebitNoteIssued = ConfirmModify_Transfer,
        // The consignment entry's (019) names: the date check and the paste of clipboard data
        // that is not detail lines.
        InvalidTransactionDateMinMax = DateMustFallBetweenFiscalYearDate, ShowMessage_InvalidClipboardData = ErrorMessage_CannotPasteStructureMismatch,
        // The cancel sales order entry's (019) names: the rounding method question and the date checks.
        ConfirmChangeDocumentRoundingMethod = RoundingMethodChangedInfo, ConfirmChangeDocumentRoundingMethodToWholeDocument = RoundingMethodChangedInfo,
        /// <summary>
        /// ConfirmChangeDocumentRoundingMethod and
        /// ConfirmChangeDocumentRoundingMethodToWholeDocument both resolve to 184, so the two
        /// cannot be told apart by value. The date names that follow are 149 and 150.
        /// </summary>
        ValidDateIsBetweenAndInformation = DateMustFallBetweenFiscalYearDate, NoValidDateRangeInformation = DateMustFallBetweenFiscalYear,
        // The supplier consignment entry's (028) names: the date checks and the clipboard messages.
        INVALID_TRANSACTION_DATE_WITH_RANGE = DateMustFallBetweenFiscalYearDate, INVALID_TRANSACTION_DATE_NO_PREV_FY = DateMustFallBetweenFiscalYear,
        /// <summary>
        /// CopiedToClipboardTabDelimiter is 186, the copied-to-clipboard text, not
        /// SavedAsTabDelimited at 187.
        /// </summary>
        CopiedToClipboardTabDelimiter = InfoMessage_DataCopiedToClipboard, Message_DataInClipboardIsNotCopiedFromInvoicingSystem = ErrorMessage_CannotPasteStructureMismatch,
        // The goods received note entry's (028) names: the rounding questions (ver 1 is the one not
        // recommended, as in the cash purchase), the date checks, the suspended label, the clipboard
        // messages and the transfer questions ({0} the document type transferred to).
        ConfirmChangeRoundingMethod = RoundingMethodChangedUnrecommendedInfo, ConfirmChangeRoundingMethodForConsignment = RoundingMethodChangedInfo,
        /// <summary>
        /// The goods received note takes 185 for ConfirmChangeRoundingMethod and 184 for its
        /// consignment variant. Its date names follow as 149 and 150.
        /// </summary>
        ErrorMessage_TransactionDateOutRangeWithDate = DateMustFallBetweenFiscalYearDate, ErrorMessage_TransactionDateOutRange = DateMustFallBetweenFiscalYear,
        InfoMessage_AccountSuspendedWithReason = Label_AccountSuspended, MessageDescription_SuccessCopyToClipboard = InfoMessage_DataCopiedToClipboard,
        ErrorMessage_FailToParseDataDuringPaste = ErrorMessage_CannotPasteStructureMismatch,
        /// <summary>
        /// This name is 191 with no value. The next alias is 192, which shows {0}.
        /// </summary>
        ConfirmMessage_ItemDataHasPartialTransferQtyMightCauseItemQtyCheckError = ConfirmModify_PartialTransfer,
        ConfirmMessage_ItemDataAlreadyTransferMightCauseItemQtyCheckError = ConfirmModify_Transfer,
        // The cancel purchase order entry's (028) names: the date checks.
        FiscalYearValidTransactionDate = DateMustFallBetweenFiscalYearDate, FiscalYearNotConfigure = DateMustFallBetweenFiscalYear,
    }
}
