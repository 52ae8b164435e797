/*
 * Lists the keys of localizable texts: each member with a DefaultString attribute carries its own
 * default text, and the members after ToolTipCreditLimitInfo are aliases set to the value of a
 * named member. Members without an initializer are numbered from 0 in declaration order, so
 * ErrorSaveData_DataRowWasUpdatedOrDeleted is 0 and ToolTipCreditLimitInfo, the last member with
 * its own text, is 370. Many own-text members repeat the same default text under separate values,
 * while each alias carries no attribute and shares only the value of its target. Reordering or
 * inserting members changes the integer behind every later name, and aliases follow their target's
 * name.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// The attribute marks the whole enum; own-text members each pair with a DefaultString, alias
    /// members have none.
    /// </summary>
    [LocalizableString]
    public enum BaseStringId
    {        
        /// <summary>
        /// First member, value 0. Members then take consecutive values (1, 2, 3, ...), and aliases
        /// near the end such as ConcurrencyError, SaveConflict and Fail_to_save_Fiscal_year are set
        /// to this value.
        /// </summary>
        [DefaultString("Unable to save the record because the record was either modified or deleted by other user.")]
        ErrorSaveData_DataRowWasUpdatedOrDeleted,
        [DefaultString("Unable to delete the record because the record was deleted by other user.")]
        ErrorDeleteData_DataRowWasDeleted,
        /// <summary>
        /// Value 2, for a taken document number; a clash on a master-data code uses
        /// ErrorDuplicateMasterData, 3, which names the kind and the value.
        /// </summary>
        [DefaultString("The document number is already exists in the system, please enter other value.")]
        ErrorDuplicateDocumentNo,
        /// <summary>
        /// Value 3. The text has the two placeholders {0} and {1}, so whoever formats it must
        /// supply at least two arguments; with String.Format, fewer throw FormatException.
        /// </summary>
        [DefaultString("The {0} '{1}' is already exists in the system, please enter other value.")]
        ErrorDuplicateMasterData,
        /// <summary>
        /// Value 4. The text holds three placeholders, {0} to {2}, and a \n escape that puts the
        /// bracketed note, the rule that only an unreferenced record can be deleted, on its own
        /// line.
        /// </summary>
        [DefaultString("Unable to delete the record because the {0} '{1}' has been referenced by {2}.\n(Note: A record can be deleted if and only if it is no more referenced by other records.)")]
        ErrorMissingMasterData,
        /// <summary>
        /// Values 5 and 6 are the two returned-cheque date checks: one for an empty date, one for a
        /// date before the document date.
        /// </summary>
        [DefaultString("Returned Cheque Date does not allow null value.")]
        ErrorNullRCHQDate,
        [DefaultString("Returned Cheque Date can not earlier than Document Date.")]
        ErrorRCHQDateEarlierThanDocDate,
        /// <summary>
        /// Values 7 to 12 are the six printed-document refusals in the order edit, delete,
        /// cancel/uncancel, preview, print, export. Most aliases below point at one of these six,
        /// so their position fixes the numbers a great many names resolve to.
        /// </summary>
        [DefaultString("You do not have the permission to edit a printed document.")]
        ErrorAccessDeniedEditPrintedDocument,
        [DefaultString("You do not have the permission to delete a printed document.")]
        ErrorAccessDeniedDeletePrintedDocument,
        [DefaultString("You do not have the permission to cancel / uncancel a printed document.")]
        ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        [DefaultString("You do not have the permission to preview a printed document.")]
        ErrorAccessDeniedPreviewPrintedDocument,
        [DefaultString("You do not have the permission to print a printed document.")]
        ErrorAccessDeniedPrintPrintedDocument,
        [DefaultString("You do not have the permission to export a printed document.")]
        ErrorAccessDeniedExportPrintedDocument,
        /// <summary>
        /// Value 13, the one own-text refusal for transferred documents; aliases such as
        /// Cannot_edit_transferred_document and NotAllowEditOrDeleteDocumentErrorMessage resolve to
        /// 13.
        /// </summary>
        [DefaultString("You do not have the permission to edit a transferred document.")]
        ErrorAccessDeniedEditTransferredDocument,
        /// <summary>
        /// Values 14 to 103 are this run of Code_ names for master data and document types, each
        /// numbered by position: Code_CurrencyCode is 14, Code_Project 27, Code_Location 34.
        /// </summary>
        [DefaultString("Currency Code")]
        Code_CurrencyCode,
        [DefaultString("Currency Rate")]
        Code_CurrencyRate,
        [DefaultString("C/N Type")]
        Code_CNType,
        [DefaultString("Credit Term")]
        Code_DisplayTerm,
        [DefaultString("Stock Group")]
        Code_ItemGroup,
        [DefaultString("Item Type")]
        Code_ItemType,
        [DefaultString("Item Brand")]
        Code_ItemBrand,
        [DefaultString("Item Category")]
        Code_ItemCategory,
        [DefaultString("D/N Type")]
        Code_DNType,
        [DefaultString("Journal Type")]
        Code_JournalType,
        [DefaultString("Payment Method")]
        Code_PaymentMethod,
        [DefaultString("Posting Account Group")]
        Code_PostingAccountGroup,
        [DefaultString("Price Category")]
        Code_PriceCategory,
        /// <summary>
        /// Value 27; Code_Department follows at 28.
        /// </summary>
        [DefaultString("Project")]
        Code_Project,
        [DefaultString("Department")]
        Code_Department,
        [DefaultString("Sales Agent")]
        Code_SalesAgent,
        [DefaultString("Purchase Agent")]
        Code_PurchaseAgent,
        [DefaultString("Shipping Method")]
        Code_ShippingMethod,
        [DefaultString("Tax Type")]
        Code_TaxType,
        [DefaultString("Account Type")]
        Code_AccType,
        [DefaultString("Location")]
        Code_Location,
        [DefaultString("Debtor")]
        Code_Debtor,
        [DefaultString("Creditor")]
        Code_Creditor,
        [DefaultString("Bonus Point Account")]
        Code_BonusPointAccount,
        [DefaultString("User")]
        Code_User,
        [DefaultString("User Group")]
        Code_UserGroup,
        [DefaultString("Document Number Format")]
        Code_DocNoFormat,
        /// <summary>
        /// Value 41. StockAdjustment further down has the same text but value 163, and
        /// FormText_StockAdjustment aliases that later member, not this one.
        /// </summary>
        [DefaultString("Stock Adjustment")]
        Code_StockAdjustment,
        [DefaultString("Stock Issue")]
        Code_StockIssue,
        [DefaultString("Stock Receive")]
        Code_StockReceive,
        [DefaultString("Stock Transfer")]
        Code_StockTransfer,
        [DefaultString("Stock Transit")]
        Code_StockTransit,
        [DefaultString("Stock Take")]
        Code_StockTake,
        [DefaultString("Stock UOM Conversion")]
        Code_StockUOMConversion,
        [DefaultString("Stock Update Cost")]
        Code_StockUpdateCost,
        [DefaultString("Stock Write Off")]
        Code_StockWriteOff,
        [DefaultString("Stock Assembly")]
        Code_StockAssembly,
        [DefaultString("Stock Assembly Order")]
        Code_StockAssemblyOrder,
        [DefaultString("Stock Disassembly")]
        Code_StockDisassembly,
        [DefaultString("Opening Balance")]
        Code_OpeningBalance,
        /// <summary>
        /// Value 54. Quotation, in the document-name block, shares the text "Quotation" but has
        /// value 144.
        /// </summary>
        [DefaultString("Quotation")]
        Code_Quotation,
        [DefaultString("Blanket Order")]
        Code_BlanketOrder,
        [DefaultString("Sales Order")]
        Code_SalesOrder,
        [DefaultString("Delivery Order")]
        Code_DeliveryOrder,
        [DefaultString("Invoice")]
        Code_Invoice,
        [DefaultString("Cash Sale")]
        Code_CashSale,
        [DefaultString("Credit Note")]
        Code_CreditNote,
        [DefaultString("Debit Note")]
        Code_DebitNote,
        [DefaultString("Cancel S/O")]
        Code_CancelSO,
        [DefaultString("Delivery Return")]
        Code_DeliveryReturn,
        [DefaultString("Consignment")]
        Code_Consignment,
        [DefaultString("Consignment Return")]
        Code_ConsignmentReturn,
        [DefaultString("Purchase Request")]
        Code_PurchaseRequest,
        [DefaultString("Request Quotation")]
        Code_RequestQuotation,
        [DefaultString("Purchase Order")]
        Code_PurchaseOrder,
        [DefaultString("Goods Received Note")]
        Code_GoodsReceivedNote,
        [DefaultString("Purchase Invoice")]
        Code_PurchaseInvoice,
        [DefaultString("Cash Purchase")]
        Code_CashPurchase,
        [DefaultString("Purchase Return")]
        Code_PurchaseReturn,
        [DefaultString("Cancel P/O")]
        Code_CancelPO,
        [DefaultString("Goods Return")]
        Code_GoodsReturn,
        [DefaultString("Supplier Consignment")]
        Code_SupplierConsignment,
        [DefaultString("Purchase Consignment")]
        Code_PurchaseConsignment,
        [DefaultString("Purchase Consignment Return")]
        Code_PurchaseConsignmentReturn,
        [DefaultString("Cash Book Entry")]
        Code_CashBookEntry,
        [DefaultString("Cash Receipt")]
        Code_CashReceipt,
        [DefaultString("Cash Payment")]
        Code_CashPayment,
        /// <summary>
        /// Value 81. JournalEntry further down has the same text, "Journal Entry", but its own
        /// value, 132, so the two are not interchangeable wherever the integer matters.
        /// </summary>
        [DefaultString("Journal Entry")]
        Code_JournalEntry,
        /// <summary>
        /// Value 82, with the same text as ARInvoice, 133.
        /// </summary>
        [DefaultString("A/R Invoice")]
        Code_ARInvoice,
        [DefaultString("A/R Debit Note")]
        Code_ARDebitNote,
        [DefaultString("A/R Credit Note")]
        Code_ARCreditNote,
        [DefaultString("A/R Payment")]
        Code_ARPayment,
        [DefaultString("A/R Refund")]
        Code_ARRefund,
        [DefaultString("A/R and A/P Contra")]
        Code_ARAPContra,
        [DefaultString("A/R Deposit")]
        Code_ARDeposit,
        [DefaultString("A/R Deposit Forfeit")]
        Code_ARDepositForfeit,
        [DefaultString("A/R Deposit Refund")]
        Code_ARDepositRefund,
        [DefaultString("A/P Invoice")]
        Code_APInvoice,
        [DefaultString("A/P Debit Note")]
        Code_APDebitNote,
        [DefaultString("A/P Credit Note")]
        Code_APCreditNote,
        [DefaultString("A/P Payment")]
        Code_APPayment,
        [DefaultString("A/P Refund")]
        Code_APRefund,
        [DefaultString("A/P Deposit")]
        Code_APDeposit,
        [DefaultString("A/P Deposit Forfeit")]
        Code_APDepositForfeit,
        [DefaultString("A/P Deposit Refund")]
        Code_APDepositRefund,
        [DefaultString("Bonus Point Redemption")]
        Code_BonusPointRedemption,
        [DefaultString("Bonus Point Adjustment")]
        Code_BonusPointAdjustment,
        [DefaultString("Bank Slip")]
        Code_BankSlip,
        [DefaultString("Gift Rule")]
        Code_GiftRule,
        /// <summary>
        /// Value 103, the last of this Code_ run; the tooltip members start at 104.
        /// </summary>
        [DefaultString("Serial Number Format")]
        Code_SerialNumberFormat,
        /// <summary>
        /// Value 104. The numbered aliases MSG0104 and Code_104_PVItemRecord_AddRecordButton are
        /// both set to this member, so the number in their names equals its value; moving this
        /// member would break that match.
        /// </summary>
        [DefaultString("Add (Insert)")]
        ToolTipAddDetail,
        /// <summary>
        /// Value 105, target of MSG0105, Code_105_PVItemRecord_InsertRecordButton and the
        /// insert-before aliases.
        /// </summary>
        [DefaultString("Insert Before (Ctrl+Insert)")]
        ToolTipInsertBefore,
        [DefaultString("Delete (Ctrl+Delete)")]
        ToolTipDeleteDetail,
        /// <summary>
        /// Values 107 and 108 are move up and move down; Redo, further down, is set to 108.
        /// </summary>
        [DefaultString("Move Up (Alt+Shift+Up)")]
        ToolTipMoveUp,
        [DefaultString("Move Down (Alt+Shift+Down)")]
        ToolTipMoveDown,
        [DefaultString("Undo (Ctrl+Z)")]
        ToolTipUndoDetail,
        [DefaultString("Select All Details (Ctrl+Alt+A)")]
        ToolTipSelectAllDetail,
        /// <summary>
        /// Value 111, followed by item search 112, add item package 113 and the account, debtor and
        /// creditor searches at 114, 115 and 116. Code_116_APDocEntry_FindCreditor aliases the
        /// creditor search, 116.
        /// </summary>
        [DefaultString("Range Set (F12)")]
        ToolTipRangeSet,
        [DefaultString("Item Search (F9)")]
        ToolTipItemSearch,
        [DefaultString("Add Item Package (Ctrl+P)")]
        ToolTipAddItemPackage,
        [DefaultString("Account Search (Ctrl-F9)")]
        ToolTipAccountSearch,
        [DefaultString("Debtor Search (Ctrl-F9)")]
        ToolTipDebtorSearch,
        [DefaultString("Creditor Search (Ctrl-F9)")]
        ToolTipCreditorSearch,
        /// <summary>
        /// Values 117 to 121: indent left, indent right, font style, group total and discount item,
        /// targets of LeftIndent, RightIndent, FontStyle, GroupTotal and DiscountFormula.
        /// </summary>
        [DefaultString("Indent Left (Alt+Shift+Left)")]
        ToolTipIndentLeft,
        [DefaultString("Indent Right (Alt+Shift+Right)")]
        ToolTipIndentRight,
        [DefaultString("Font Style (Ctrl+2)")]
        ToolTipFontStyle,
        [DefaultString("Group Total (Ctrl+3)")]
        ToolTipGroupTotal,
        [DefaultString("Discount Item (Ctrl+4)")]
        ToolTipDiscountItem,
        /// <summary>
        /// Value 122. Toggle instant info is the target of aliases such as ShowInstantInformation
        /// and ShowItemCostAndBalance.
        /// </summary>
        [DefaultString("Toggle Instant Info (Ctrl+1)")]
        ToolTipToggleInstantInfo,
        [DefaultString("Item Package (Ctrl+I)")]
        ToolTipItemPackage,
        /// <summary>
        /// Value 124, the serial number tooltip, target of SerialNo and Enter_Serial_No.
        /// </summary>
        [DefaultString("Serial Number (Ctrl+S)")]
        ToolTipSerialNumber,
        /// <summary>
        /// Value 125, target of MSG0125. Its text is just the key "F3", the same text
        /// ToolTipSearchKeyword (130) has; the two remain separate values.
        /// </summary>
        [DefaultString("F3")]
        ToolTipSave,
        [DefaultString("F7")]
        ToolTipSaveAndPrint,
        [DefaultString("F8")]
        ToolTipSaveAndPreview,
        /// <summary>
        /// Value 128, the cancel-or-close tooltip, target of MSG0128 and of the cancel and close
        /// button aliases below.
        /// </summary>
        [DefaultString("Esc")]
        ToolTipCancelOrClose,
        /// <summary>
        /// Values 129 and 130 end the first numbered run; CashBook continues at 131.
        /// </summary>
        [DefaultString("F5")]
        ToolTipReinquiry,
        [DefaultString("F3")]
        ToolTipSearchKeyword,
        /// <summary>
        /// Document names, as DataError names the document whose number is already taken (the
        /// same texts as DataErrorStringId's).
        /// </summary>
        [DefaultString("Cash Book")]
        CashBook,
        [DefaultString("Journal Entry")]
        JournalEntry,
        [DefaultString("A/R Invoice")]
        ARInvoice,
        [DefaultString("A/R Debit Note")]
        ARDebitNote,
        [DefaultString("A/R Credit Note")]
        ARCreditNote,
        [DefaultString("A/R Payment")]
        ARPayment,
        [DefaultString("A/R Refund")]
        ARRefund,
        [DefaultString("A/R and A/P Contra")]
        ARAPContra,
        [DefaultString("A/P Invoice")]
        APInvoice,
        [DefaultString("A/P Debit Note")]
        APDebitNote,
        [DefaultString("A/P Credit Note")]
        APCreditNote,
        [DefaultString("A/P Payment")]
        APPayment,
        [DefaultString("A/P Refund")]
        APRefund,
        [DefaultString("Quotation")]
        Quotation,
        [DefaultString("Sales Order")]
        SalesOrder,
        [DefaultString("Delivery Order")]
        DeliveryOrder,
        [DefaultString("Invoice")]
        Invoice,
        [DefaultString("Cash Sale")]
        CashSale,
        [DefaultString("Credit Note")]
        CreditNote,
        [DefaultString("Debit Note")]
        DebitNote,
        [DefaultString("Cancel S/O")]
        CancelSO,
        [DefaultString("Delivery Return")]
        DeliveryReturn,
        [DefaultString("Consignment")]
        Consignment,
        [DefaultString("Request Quotation")]
        RequestQuotation,
        [DefaultString("Purchase Order")]
        PurchaseOrder,
        /// <summary>
        /// Value 156, text "Goods Receive"; Code_GoodsReceivedNote (69) has the longer text "Goods
        /// Received Note".
        /// </summary>
        [DefaultString("Goods Receive")]
        GoodsReceive,
        [DefaultString("Purchase Invoice")]
        PurchaseInvoice,
        [DefaultString("Cash Purchase")]
        CashPurchase,
        [DefaultString("Purchase Return")]
        PurchaseReturn,
        [DefaultString("Cancel P/O")]
        CancelPO,
        [DefaultString("Goods Return")]
        GoodsReturn,
        [DefaultString("Supplier Consignment")]
        SupplierConsignment,
        /// <summary>
        /// Value 163, the target of FormText_StockAdjustment, the one alias that points into the
        /// document-name block.
        /// </summary>
        [DefaultString("Stock Adjustment")]
        StockAdjustment,
        [DefaultString("Stock Issue")]
        StockIssue,
        [DefaultString("Stock Receive")]
        StockReceive,
        [DefaultString("Stock Transfer")]
        StockTransfer,
        [DefaultString("Stock Write Off")]
        StockWriteOff,
        [DefaultString("Stock UOM Conversion")]
        UOMConversion,
        [DefaultString("Stock Update Cost")]
        UpdateCost,
        [DefaultString("Stock Assembly")]
        StockAssembly,
        /// <summary>
        /// Value 171, text "Assembly Order", unlike Code_StockAssemblyOrder (51), which reads
        /// "Stock Assembly Order".
        /// </summary>
        [DefaultString("Assembly Order")]
        AssemblyOrder,
        /// <summary>
        /// Values 172 to 174 are generic update failures; unlike
        /// ErrorSaveData_DataRowWasUpdatedOrDeleted (0), no alias points at them.
        /// </summary>
        [DefaultString("Some other user has updated the record. Please reload it and try again.")]
        MsgSomeOtherUsersHasUpdateTheRecord,
        [DefaultString("The record is not found; it may have been deleted by other user.")]
        SystemErrorMsg_RecordNotFound,
        [DefaultString("An error occurred while updating the database.")]
        Error_UpdatingDatabase,
        /// <summary>
        /// {0} is the duplicated key (callers may pass the record kind first and the key after it).
        /// </summary>
        [DefaultString("Duplicate key: {0}")]
        DuplicateKey,
        /// <summary>
        /// Values 176 and 177: an item-search caption and a re-inquiry tooltip, separate from
        /// ToolTipItemSearch (112) and ToolTipReinquiry (129).
        /// </summary>
        [DefaultString("Search Item")]
        SearchItem,
        [DefaultString("Inquire again")]
        ButtonTooltip_ReInquiry,
        /// <summary>The reasons the bank reconciliation (021) gives when it asks for the right to print or export a printed document again.</summary>
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        HintDocumentHasBeenPrintedUnableToPerformAction,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        HintDocumentHasBeenPrintedUnableToExport,
        [DefaultString("Reprinting a printed document is not allowed.")]
        ReprintNotAllowed,
        [DefaultString("Exporting a printed document again is not allowed.")]
        ReexportNotAllowed,
        // The purchase documents' (028) own names: what their printed-document access rights ask
        // for, the transferred-document refusals and their entry windows' button tips. Each is a
        // member of its own (each text written from where the name is used).
        [DefaultString("Items of this document have been transferred to another document. You are not allowed to edit them.")]
        TransferredDocumentCannotEditErrorMessage,
        /// <summary>
        /// Value 183, the print-again sentence; the same text recurs under 184, 185, 191, 192 and
        /// more, and none of these equals ErrorAccessDeniedPrintPrintedDocument (11), whose text
        /// differs.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        SurePrintPrinted,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        AuditTrail_Message_PrintAlreadyPrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        Warning_This_document_is_already_printed_Printing_is_not_allowed,
        [DefaultString("Items of this document have been transferred to another document. You are not allowed to edit them.")]
        UnableToModifyDocumentAfterTransf,
        [DefaultString("Items of this document have been transferred to another document. You are not allowed to edit them.")]
        TransferredDocumentCannotBeUpdated,
        [DefaultString("Items of this document have been transferred to another document. You are not allowed to edit them.")]
        TransferredDocumentCannotBeEdited,
        /// <summary>
        /// Value 189, the edit sentence, which recurs under OpenedDocument (193) and several later
        /// members.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        SureWantToPrintedEdit,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        SurePreviewPrinted,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        Printed_Document_Print,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        PrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        OpenedDocument,
        [DefaultString("Items of this document have been transferred to another document. You are not allowed to edit them.")]
        ItemsAreTransferedToOtherDocument,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        Form_Print,
        [DefaultString("Items of this document have been transferred to another document. You are not allowed to edit them.")]
        EditTransferredItems,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        Document_HaveBeenPrinted_ToPrint,
        [DefaultString("Items of this document have been transferred to another document. You are not allowed to edit them.")]
        DocumentAfterConvertionCanNotBeModify,
        /// <summary>
        /// Value 199; the preview and export members with the same prefix are 346 and 347.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        Code_NAME_INV_PURCHASE_PI_PRINTED_PRINT,
        [DefaultString("Items of this document have been transferred to another document. You are not allowed to edit them.")]
        CanEditTransferredDocument,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        AuditTrail_Message_PreviewAlreadyPrintedDocument,
        [DefaultString("Items of this document have been transferred to another document. You are not allowed to edit them.")]
        AuditTrail_Message_EditTransferredDocumentItems,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        AccessDenied_Print_Printed_Field,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        AccessDenied_PrintPrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        Warning_This_document_is_already_printed_Previewing_is_not_allowed,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        Warning_This_document_is_already_printed_Exporting_is_not_allowed,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        ViewedDocumentAccessRight,
        /// <summary>
        /// Value 208. Tooltip_Undo and ToolTip_Undo (215) differ only in the case of one letter; C#
        /// names are case-sensitive, so they are two members with two values.
        /// </summary>
        [DefaultString("Undo the changes to the current line")]
        Tooltip_Undo,
        [DefaultString("Save and print")]
        Tooltip_SaveAndPrint,
        [DefaultString("Save and preview")]
        Tooltip_SaveAndPreview,
        [DefaultString("Save")]
        Tooltip_Save,
        [DefaultString("Find a creditor")]
        Tooltip_FindCreditor,
        [DefaultString("Delete the selected lines")]
        Tooltip_DeleteDTL,
        [DefaultString("Cancel and close the window")]
        Tooltip_Cancel,
        /// <summary>
        /// Value 215, start of the ToolTip_ run that ends with ToolTip_AddDetail at 236.
        /// </summary>
        [DefaultString("Undo the changes to the current line")]
        ToolTip_Undo,
        [DefaultString("Show or hide the instant information panel")]
        ToolTip_ShowInstantInfo,
        [DefaultString("Insert a serial number line")]
        ToolTip_SerialNo,
        [DefaultString("Select all lines")]
        ToolTip_SelectAll,
        [DefaultString("Save and print")]
        ToolTip_SavePrint,
        [DefaultString("Save and preview")]
        ToolTip_SavePreview,
        /// <summary>
        /// Value 221; Tooltip_Save (211), Name_Save (290) and the alias Save (125) have the same
        /// text but four different values.
        /// </summary>
        [DefaultString("Save")]
        ToolTip_Save,
        [DefaultString("Indent the line to the right")]
        ToolTip_RightIndent,
        [DefaultString("Set a value for a range of lines")]
        ToolTip_RangeSet,
        [DefaultString("Move the selected line up")]
        ToolTip_MoveUp,
        [DefaultString("Move the selected line down")]
        ToolTip_MoveDown,
        [DefaultString("Indent the line to the left")]
        ToolTip_LeftIndent,
        [DefaultString("Search for items")]
        ToolTip_ItemSearch,
        [DefaultString("Insert an item package")]
        ToolTip_ItemPackage,
        [DefaultString("Insert a new line before the current line")]
        ToolTip_InsertBefore,
        [DefaultString("Insert a group total line")]
        ToolTip_GroupTotal,
        [DefaultString("Set the font style of the line")]
        ToolTip_FontStyle,
        /// <summary>
        /// Value 232, with the same text as Tooltip_FindCreditor (212) and FindCreditor (325).
        /// </summary>
        [DefaultString("Find a creditor")]
        ToolTip_FindCreditor,
        /// <summary>
        /// Value 233, the only member of the ToolTip_ run that an alias, Format_Discount, points
        /// at; DiscountFormula instead takes ToolTipDiscountItem, 121.
        /// </summary>
        [DefaultString("Insert a discount line")]
        ToolTip_Discount,
        [DefaultString("Delete the selected lines")]
        ToolTip_DeleteDetail,
        [DefaultString("Cancel and close the window")]
        ToolTip_Cancel,
        [DefaultString("Add a new line")]
        ToolTip_AddDetail,
        /// <summary>
        /// Values 237 and 238 are the edit and delete sentences; the same two recur under
        /// ThePrintedDocumentEditRightMessage (239) and ThePrintedDocumentDeleteRightMessage (240).
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        ThisDocumentHasBeenPrinted_YouAreNotAllowedToEditIt,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        ThisDocumentHasBeenPrinted_YouAreNotAllowedToDeleteIt,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        ThePrintedDocumentEditRightMessage,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        ThePrintedDocumentDeleteRightMessage,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        SureWantToPrintedDelete,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        SureExportPrinted,
        /// <summary>
        /// Values 243 to 245: select all, save and print, save and preview, with the same texts as
        /// ToolTip_SelectAll (218), ToolTip_SavePrint (219) and ToolTip_SavePreview (220).
        /// </summary>
        [DefaultString("Select all lines")]
        SelectAll,
        [DefaultString("Save and print")]
        SaveAndPrint,
        [DefaultString("Save and preview")]
        SaveAndPreview,
        /// <summary>
        /// Values 246 to 257 are the Sale_ names in the order undo, show instant info, select all,
        /// range set, move up, move down, insert before, add line, item search, find creditor,
        /// delete line, cancel.
        /// </summary>
        [DefaultString("Undo the changes to the current line")]
        Sale_Undo,
        [DefaultString("Show or hide the instant information panel")]
        Sale_ShowInstantInfo,
        [DefaultString("Select all lines")]
        Sale_SelectAll,
        [DefaultString("Set a value for a range of lines")]
        Sale_RangeSet,
        [DefaultString("Move the selected line up")]
        Sale_MoveLine_Up,
        [DefaultString("Move the selected line down")]
        Sale_MoveLine_Down,
        [DefaultString("Insert a new line before the current line")]
        Sale_InputNewLine_Before,
        [DefaultString("Add a new line")]
        Sale_InputNewLine,
        [DefaultString("Search for items")]
        Sale_InputItemCodeBySearch,
        [DefaultString("Find a creditor")]
        Sale_FindCreditor,
        [DefaultString("Delete the selected lines")]
        Sale_DeleteLine,
        [DefaultString("Cancel and close the window")]
        Sale_Cancel,
        /// <summary>
        /// Value 258. The range-set aliases, such as RangeSetButton and RangeSelect, take
        /// ToolTipRangeSet (111), not this member.
        /// </summary>
        [DefaultString("Set a value for a range of lines")]
        RangeSet,
        /// <summary>
        /// Values 259 and 260 carry the edit and delete sentences.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        Prompt_Confirm_To_Edit_PrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        Prompt_Confirm_To_Delete_PrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        Printing,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        Printed_Document_Preview,
        /// <summary>
        /// Value 263 carries the cancel-or-uncancel sentence; Printed_Document_Export follows at
        /// 264 and Printed_Document_Edit_Permission at 265.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to cancel or uncancel it.")]
        Printed_Document_Permission,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        Printed_Document_Export,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        Printed_Document_Edit_Permission,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        Printed_Document_Edit,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        Printed_Document_Delete_Permission,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        Printed_Document_Delete,
        /// <summary>
        /// Values 269 and 270 carry the print and preview sentences.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        PrintedPrintEditAccessRightFeatureName,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        PrintedPreviewEditAccessRightFeatureName,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        PrintedEdit,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        PrintedDocumentMenuNameEdit,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        PrintedDocumentMenuNameDelete,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        PrintedDocumentEditKeyCaption,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        PrintedDocumentDeleteKeyCaption,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        PrintedDocumentCannotBeDeleted,
        [DefaultString("This document has been printed. You are not allowed to cancel or uncancel it.")]
        PrintedDocumentCancelKeyCaption,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        PrintedDocumentAccessRight,
        [DefaultString("This document has been printed. You are not allowed to print it again.")]
        PrintCount,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        Previewing,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        PreviewCount,
        /// <summary>
        /// Values 282 to 284: PRINTED_EDIT, PRINTED_DELETED and PRINTED_CANCELLED, separate from
        /// the mixed-case Printed_Document_ members.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        PRINTED_EDIT,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        PRINTED_DELETED,
        [DefaultString("This document has been printed. You are not allowed to cancel or uncancel it.")]
        PRINTED_CANCELLED,
        /// <summary>
        /// Values 285 to 306 are the Name_ tooltips, from Name_Undo to Name_AddDetail.
        /// </summary>
        [DefaultString("Undo the changes to the current line")]
        Name_Undo,
        [DefaultString("Show or hide the instant information panel")]
        Name_ShowHideFooter,
        [DefaultString("Select all lines")]
        Name_SelectAll,
        [DefaultString("Save and print")]
        Name_SaveAndPrint,
        [DefaultString("Save and preview")]
        Name_SaveAndPreview,
        [DefaultString("Save")]
        Name_Save,
        [DefaultString("Indent the line to the right")]
        Name_RightIndent,
        [DefaultString("Set a value for a range of lines")]
        Name_RangeSet,
        [DefaultString("Move the selected line up")]
        Name_MoveUp,
        [DefaultString("Move the selected line down")]
        Name_MoveDown,
        [DefaultString("Indent the line to the left")]
        Name_LeftIndent,
        [DefaultString("Search for items")]
        Name_ItemSearch,
        [DefaultString("Insert an item package")]
        Name_ItemPackage,
        [DefaultString("Insert a serial number line")]
        Name_InsertSerialLine,
        [DefaultString("Insert a group total line")]
        Name_InsertGroupTotal,
        [DefaultString("Insert a discount line")]
        Name_InsertDiscountLine,
        [DefaultString("Insert a new line before the current line")]
        Name_InsertBefore,
        [DefaultString("Set the font style of the line")]
        Name_FontSettings,
        [DefaultString("Find a creditor")]
        Name_FindCreditor,
        [DefaultString("Delete the selected lines")]
        Name_DeleteDetail,
        [DefaultString("Cancel and close the window")]
        Name_Cancel,
        [DefaultString("Add a new line")]
        Name_AddDetail,
        /// <summary>
        /// Value 307, followed by MoveDown at 308. The aliases Up, Move_Up and the move-up button
        /// names point at ToolTipMoveUp (107), not at this member.
        /// </summary>
        [DefaultString("Move the selected line down")]
        MoveUp,
        [DefaultString("Move the selected line up")]
        MoveDown,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        ModifyHasBeenPrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        Message_ModifyPrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        Message_DeletePrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to cancel or uncancel it.")]
        MessageDescription_PrintedDocumentCannotBeCancelled,
        /// <summary>
        /// Value 313, separate from ToolTipItemSearch (112), which the item-search aliases take.
        /// </summary>
        [DefaultString("Search for items")]
        ItemSearch,
        [DefaultString("Show or hide the instant information panel")]
        InstantInfoTips,
        [DefaultString("Insert a new line before the current line")]
        InsertAboveDetail,
        /// <summary>
        /// Values 316 to 322 are the InfoMessage_Button_ToolTip_ names; each keeps its own value
        /// even where its text matches a Name_ or ToolTip_ member.
        /// </summary>
        [DefaultString("Undo the changes to the current line")]
        InfoMessage_Button_ToolTip_Undo,
        [DefaultString("Save")]
        InfoMessage_Button_ToolTip_Save_F8,
        [DefaultString("Save and print")]
        InfoMessage_Button_ToolTip_SaveAndPrint,
        [DefaultString("Save and preview")]
        InfoMessage_Button_ToolTip_SaveAndPreview,
        [DefaultString("Find a creditor")]
        InfoMessage_Button_ToolTip_FindCreditor,
        [DefaultString("Delete the selected lines")]
        InfoMessage_Button_ToolTip_DeleteDTLRecord,
        [DefaultString("Cancel and close the window")]
        InfoMessage_Button_ToolTip_Cancel,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        Form_Preview,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        Form_Export,
        [DefaultString("Find a creditor")]
        FindCreditor,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        ExportedDocument,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        Editing,
        /// <summary>
        /// Value 328. Edit and Delete (337) are own-text members; action aliases such as
        /// ACTION_EDIT and ACTION_DELETE take 7 and 8 instead.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        Edit,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        Document_HaveBeenPrinted_ToPreview,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        Document_HaveBeenPrinted_ToExport,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        Document_HaveBeenPrinted_ToDelete,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        Document_HaveBeenPrinted,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        DocumentPrintedItem,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        DeletedDocument,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        DeleteHasBeenPrintedDocument,
        [DefaultString("Delete the selected lines")]
        DeleteDetail,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        Delete,
        /// <summary>
        /// Values 338 to 359 are the Code_...ToolTip names, with the two
        /// Code_NAME_INV_PURCHASE_PI_PRINTED members at 346 and 347 among them.
        /// </summary>
        [DefaultString("Move the selected line up")]
        Code_UpToolTip,
        [DefaultString("Cancel and close the window")]
        Code_UnlockToolTip,
        [DefaultString("Undo the changes to the current line")]
        Code_UndoToolTip,
        [DefaultString("Show or hide the instant information panel")]
        Code_ShowInstantInfoToolTip,
        [DefaultString("Insert a serial number line")]
        Code_SerialNoToolTip,
        [DefaultString("Select all lines")]
        Code_SelectAllToolTip,
        [DefaultString("Indent the line to the right")]
        Code_RightIndentToolTip,
        [DefaultString("Set a value for a range of lines")]
        Code_RangeSetToolTip,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        Code_NAME_INV_PURCHASE_PI_PRINTED_PREVIEW,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        Code_NAME_INV_PURCHASE_PI_PRINTED_EXPORT,
        [DefaultString("Indent the line to the left")]
        Code_LeftIndentToolTip,
        [DefaultString("Search for items")]
        Code_ItemSearchToolTip,
        [DefaultString("Insert an item package")]
        Code_ItemPackageToolTip,
        /// <summary>
        /// Value 351, beside Code_ItemPackageToolTip (350) with the same text; the aliases
        /// ItemPackage and ItemPackageWindow take ToolTipItemPackage, 123.
        /// </summary>
        [DefaultString("Insert an item package")]
        Code_ItemPackage,
        [DefaultString("Insert a new line before the current line")]
        Code_InsertBeforeToolTip,
        [DefaultString("Insert a group total line")]
        Code_GroupTotalToolTip,
        [DefaultString("Set the font style of the line")]
        Code_FormatStyleByRowToolTip,
        [DefaultString("Find a creditor")]
        Code_FindCreditorToolTip,
        [DefaultString("Move the selected line down")]
        Code_DownToolTip,
        [DefaultString("Insert a discount line")]
        Code_DiscountToolTip,
        [DefaultString("Delete the selected lines")]
        Code_DeleteDTLToolTip,
        [DefaultString("Add a new line")]
        Code_AddDTLToolTip,
        /// <summary>
        /// Value 360. CancelButton, BtnCancel and the other cancel-button aliases take
        /// ToolTipCancelOrClose, 128.
        /// </summary>
        [DefaultString("Cancel and close the window")]
        Cancel,
        /// <summary>
        /// Values 361 to 363 are the audit-trail names for export, edit and delete; their texts
        /// read like the refusals, but their values are not 12, 7 or 8.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        AuditTrail_Message_ExportAlreadyPrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to edit it.")]
        AuditTrail_Message_EditAlreadyPrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to delete it.")]
        AuditTrail_Message_DeleteAlreadyPrintedDocument,
        [DefaultString("Add a new line")]
        AddItemDetail,
        /// <summary>
        /// Values 365 to 369 carry the preview and export sentences under AccessRight_ and
        /// AccessDenied_ names.
        /// </summary>
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        AccessRight_Preview,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        AccessDenied_Preview_Printed_Field,
        [DefaultString("This document has been printed. You are not allowed to preview it again.")]
        AccessDenied_PreviewPrintedDocument,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        AccessDenied_Export_Printed_Field,
        [DefaultString("This document has been printed. You are not allowed to export it.")]
        AccessDenied_ExportPrintedDocument,
        /// <summary>
        /// Value 370, the highest value in the enum; every alias below falls within 0 to 370.
        /// </summary>
        [DefaultString("Credit Limit Info")]
        ToolTipCreditLimitInfo,
        // New members with their own text go above this line: the names below are aliases
        // (same values), and a member written after them would take the value after the last.
        /// <summary>
        /// The names the GL's (021) cash book and journal entry give the printed-document messages
        /// (the access right they ask for is named beside each: edit, delete, cancel, preview,
        /// print, export) and their detail buttons' tooltips.
        /// </summary>
        YouAreNotAuthorizedToAlterPrintedDocument = ErrorAccessDeniedEditPrintedDocument, PrintedDocumentNoEdit = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// These resolve to 7, the edit refusal, as do the two names listed first in the group.
        /// </summary>
        AccessRightMsg_TheDocumentWasPrintedClickOKToAskForAccessRight = ErrorAccessDeniedEditPrintedDocument, AccessRight_ManagerPrintedEdit = ErrorAccessDeniedEditPrintedDocument,
        Common_AccessDenied_DocumentPrintedEdit = ErrorAccessDeniedEditPrintedDocument, Message_PrintedDocumentWarnMsg = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// Delete aliases, all 8.
        /// </summary>
        YouAreNotAuthorizedToDeletePrintedDocument = ErrorAccessDeniedDeletePrintedDocument, PrintedDocumentNoDelete = ErrorAccessDeniedDeletePrintedDocument,
        ActionOnPrintedDocument_Delete = ErrorAccessDeniedDeletePrintedDocument, Common_AccessDenied_DocumentPrintedDelete = ErrorAccessDeniedDeletePrintedDocument,
        DeleteDisabled = ErrorAccessDeniedDeletePrintedDocument, Message_PrintedDocumentWarnMsg2 = ErrorAccessDeniedDeletePrintedDocument,
        /// <summary>
        /// Cancel aliases, 9.
        /// </summary>
        ActionOnPrintedDocument_Cancel = ErrorAccessDeniedCancelOrUncancelPrintedDocument, CancelDisabled = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        /// <summary>
        /// Preview aliases, 10, including Parameter_SkippingReprintPreview.
        /// </summary>
        YouAreNotAuthorizedToPreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument, YouHaveNoRightsToPreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        PrintedDocumentNoPreview = ErrorAccessDeniedPreviewPrintedDocument, AccessMessagePrintedPreview = ErrorAccessDeniedPreviewPrintedDocument,
        AccessRight_ManagerPrintedPreview = ErrorAccessDeniedPreviewPrintedDocument, Parameter_SkippingReprintPreview = ErrorAccessDeniedPreviewPrintedDocument,
        /// <summary>
        /// Print aliases, 11, including Parameter_SkippingReprintPrint and PreviewPrintDisabled.
        /// </summary>
        YouAreNotAuthorizedToPrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument, YouHaveNoRightsToPrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument,
        PrintedDocumentNoPrint = ErrorAccessDeniedPrintPrintedDocument, AccessMessagePrintedAgain = ErrorAccessDeniedPrintPrintedDocument,
        AccessRightMsg_TheDocumentWasPrintedClickOKToAskForAccessRightToPrint = ErrorAccessDeniedPrintPrintedDocument, AccessRight_ManagerPrintedPrint = ErrorAccessDeniedPrintPrintedDocument,
        ActionOnPrintedDocument_Print = ErrorAccessDeniedPrintPrintedDocument, Parameter_SkippingReprintPrint = ErrorAccessDeniedPrintPrintedDocument,
        PreviewPrintDisabled = ErrorAccessDeniedPrintPrintedDocument,
        /// <summary>
        /// Export aliases, 12.
        /// </summary>
        YouAreNotAuthorizedToExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument, YouHaveNoRightsToExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument,
        PrintedDocumentNoExport = ErrorAccessDeniedExportPrintedDocument, ActionOnPrintedDocument_Export = ErrorAccessDeniedExportPrintedDocument,
        ExportDisabled = ErrorAccessDeniedExportPrintedDocument,
        /// <summary>
        /// From here the aliases come in pairs, a _Text name and an Sbtn name per button, both
        /// equal to one tooltip member: Add_Text and SbtnAdd are 104, InsertBefore_Text and
        /// SbtnInsert 105.
        /// </summary>
        Add_Text = ToolTipAddDetail, SbtnAdd = ToolTipAddDetail, InsertBefore_Text = ToolTipInsertBefore, SbtnInsert = ToolTipInsertBefore,
        /// <summary>
        /// Delete 106, up 107.
        /// </summary>
        Delete_Text = ToolTipDeleteDetail, SbtnDelete = ToolTipDeleteDetail, Up_Text = ToolTipMoveUp, SbtnUp = ToolTipMoveUp,
        /// <summary>
        /// Down 108, undo 109.
        /// </summary>
        Down_Text = ToolTipMoveDown, SbtnDown = ToolTipMoveDown, Undo_Text = ToolTipUndoDetail, SbtnUndo = ToolTipUndoDetail,
        /// <summary>
        /// Select all 110, range set 111.
        /// </summary>
        SelectAll_Text = ToolTipSelectAllDetail, SbtnSelectAll = ToolTipSelectAllDetail, RangeSet_Text = ToolTipRangeSet, SbtnRangeSet = ToolTipRangeSet,
        /// <summary>
        /// Save 125, save and preview 127.
        /// </summary>
        Save_Text = ToolTipSave, SbtnSave = ToolTipSave, SavePreview_Text = ToolTipSaveAndPreview, SbtnSavePreview = ToolTipSaveAndPreview,
        /// <summary>
        /// Save and print 126, cancel 128.
        /// </summary>
        SavePrint_Text = ToolTipSaveAndPrint, SbtnSavePrint = ToolTipSaveAndPrint, Cancel_Text = ToolTipCancelOrClose, SbtnCancel = ToolTipCancelOrClose,
        // The names 026's item package entry gives its detail and bottom buttons' tooltips
        // (aliases, same values).
        AddButton = ToolTipAddDetail, InsertButton = ToolTipInsertBefore, DeleteButton = ToolTipDeleteDetail,
        /// <summary>
        /// MoveUpButton 107, MoveDownButton 108, UndolastChangesButton 109.
        /// </summary>
        MoveUpButton = ToolTipMoveUp, MoveDownButton = ToolTipMoveDown, UndolastChangesButton = ToolTipUndoDetail,
        /// <summary>
        /// SelectAllButton 110, RangeSetButton 111, ItemSearchButton 112.
        /// </summary>
        SelectAllButton = ToolTipSelectAllDetail, RangeSetButton = ToolTipRangeSet, ItemSearchButton = ToolTipItemSearch,
        /// <summary>
        /// SaveButton 125 and CancelButton 128; this set has no save-and-print or save-and-preview
        /// names.
        /// </summary>
        SaveButton = ToolTipSave, CancelButton = ToolTipCancelOrClose,
        // Names the A/R and A/P bad-debt commands read when a save or a delete meets another user's change.
        ConcurrencyError = ErrorSaveData_DataRowWasUpdatedOrDeleted, ConcurrencyUpdateFail = ErrorSaveData_DataRowWasUpdatedOrDeleted,
        /// <summary>
        /// Both 1, the delete message; ConcurrencyError and ConcurrencyUpdateFail are 0.
        /// </summary>
        ConcurrencyDeleteFail = ErrorDeleteData_DataRowWasDeleted, Record_Be_Deleted_By_Other_User = ErrorDeleteData_DataRowWasDeleted,
        // The same two messages under the names part 006's GST and gift rule commands read.
        SaveConflict = ErrorSaveData_DataRowWasUpdatedOrDeleted, RecordsInTableChanged = ErrorSaveData_DataRowWasUpdatedOrDeleted,
        /// <summary>
        /// Both 0, the save message.
        /// </summary>
        TableCommand_Message_ErrorTableChanged = ErrorSaveData_DataRowWasUpdatedOrDeleted, ErrorMessage_NoRecordCanBeSave = ErrorSaveData_DataRowWasUpdatedOrDeleted,
        /// <summary>
        /// Both 1.
        /// </summary>
        DeleteConflict = ErrorDeleteData_DataRowWasDeleted, RecordDeletedByOtherUser = ErrorDeleteData_DataRowWasDeleted,
        // The numbered names the GST capital goods entry (part 006) gives its detail and bottom
        // buttons' tooltips, each mapped by the button it is set on.
        MSG0104 = ToolTipAddDetail, MSG0105 = ToolTipInsertBefore, MSG0106 = ToolTipDeleteDetail, MSG0107 = ToolTipMoveUp,
        /// <summary>
        /// MSG0108 is 108, MSG0109 109, MSG0110 110 and MSG0125 125, matching ToolTipMoveDown,
        /// ToolTipUndoDetail, ToolTipSelectAllDetail and ToolTipSave; MSG0104 to MSG0107 likewise
        /// equal 104 to 107.
        /// </summary>
        MSG0108 = ToolTipMoveDown, MSG0109 = ToolTipUndoDetail, MSG0110 = ToolTipSelectAllDetail, MSG0125 = ToolTipSave,
        /// <summary>
        /// MSG0128 is 128, the cancel tooltip; 111 to 124, 126 and 127 have no MSG name.
        /// </summary>
        MSG0128 = ToolTipCancelOrClose,
        // The names the stock assembly and assembly order (010) windows give the printed-document
        // messages (the access right asked for is named beside each call).
        WarningMessage_PleaseRecallPrintedDocument = ErrorAccessDeniedEditPrintedDocument, Constant_CannotEditPrintedDocument_ReasonParameter = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// Edit names, all 7.
        /// </summary>
        Message_PrintedDocumentModifyConfirmation = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// Delete names, 8.
        /// </summary>
        WarningMessage_Delete = ErrorAccessDeniedDeletePrintedDocument, Constant_CannotDeletePrintedDocument_ReasonParameter = ErrorAccessDeniedDeletePrintedDocument,
        Message_PrintedDocumentDeleteConfirmation = ErrorAccessDeniedDeletePrintedDocument,
        /// <summary>
        /// Preview 10 and print 11; WarningMessage_Export is 12.
        /// </summary>
        WarningMessage_Preview = ErrorAccessDeniedPreviewPrintedDocument, WarningMessage_Print = ErrorAccessDeniedPrintPrintedDocument,
        WarningMessage_Export = ErrorAccessDeniedExportPrintedDocument,
        /// <summary>
        /// EditPrintedDocument is 7 and DeletePrintedDocument 8.
        /// </summary>
        EditPrintedDocument = ErrorAccessDeniedEditPrintedDocument, DeletePrintedDocument = ErrorAccessDeniedDeletePrintedDocument,
        /// <summary>
        /// Printed is 9, the cancel-or-uncancel refusal; RePreviewConfirm is 10.
        /// </summary>
        Printed = ErrorAccessDeniedCancelOrUncancelPrintedDocument, RePreviewConfirm = ErrorAccessDeniedPreviewPrintedDocument,
        /// <summary>
        /// Both 11.
        /// </summary>
        RePrintConfirm = ErrorAccessDeniedPrintPrintedDocument, UserAccessPrintedPrint = ErrorAccessDeniedPrintPrintedDocument,
        UserAccessPrintedExport = ErrorAccessDeniedExportPrintedDocument,
        /// <summary>
        /// The assembly-order names map to 7 and 8, and the cancel one to 9.
        /// </summary>
        AccessRightString_EditPrintedAssemblyOrder = ErrorAccessDeniedEditPrintedDocument, AccessRightString_DeletePrintedAssemblyOrder = ErrorAccessDeniedDeletePrintedDocument,
        AccessRightString_CancelPrintedAssemblyOrder = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        /// <summary>
        /// Preview 10 and print 11; AccessRight_Print is 11 and AccessRight_Export 12.
        /// </summary>
        Document_PrintedRight_Preview = ErrorAccessDeniedPreviewPrintedDocument, Document_PrintedRight_Print = ErrorAccessDeniedPrintPrintedDocument,
        AccessRight_Print = ErrorAccessDeniedPrintPrintedDocument, AccessRight_Export = ErrorAccessDeniedExportPrintedDocument,
        // Their detail and bottom buttons' tooltips (the stock assembly sets Undo and then Redo on
        // its move-down button, so Redo reads as the move-down tooltip it shows).
        Add = ToolTipAddDetail, Insert = ToolTipInsertBefore, Remove = ToolTipDeleteDetail, Undo = ToolTipUndoDetail, Redo = ToolTipMoveDown,
        /// <summary>
        /// UndoSelectComponent 109, SelectAllMainComponent 110, RangeSetting 111.
        /// </summary>
        UndoSelectComponent = ToolTipUndoDetail, SelectAllMainComponent = ToolTipSelectAllDetail, RangeSetting = ToolTipRangeSet,
        /// <summary>
        /// SearchComponent 112, ShowItemCostAndBalance 122, Save 125.
        /// </summary>
        SearchComponent = ToolTipItemSearch, ShowItemCostAndBalance = ToolTipToggleInstantInfo, Save = ToolTipSave,
        /// <summary>
        /// 127, 126 and 128.
        /// </summary>
        SaveAndShowPreview = ToolTipSaveAndPreview, SaveAndShowPrintDialogBox = ToolTipSaveAndPrint, ExitStockAssembly = ToolTipCancelOrClose,
        /// <summary>
        /// The TOOLTIP_ names map in button order to 104, 105 and 106.
        /// </summary>
        TOOLTIP_AddDetailItem = ToolTipAddDetail, TOOLTIP_InsertDetailItem = ToolTipInsertBefore, TOOLTIP_RemoveDetailItem = ToolTipDeleteDetail,
        /// <summary>
        /// 107, 108, 109.
        /// </summary>
        TOOLTIP_MoveUpDetailItem = ToolTipMoveUp, TOOLTIP_MoveDownDetailItem = ToolTipMoveDown, TOOLTIP_UndoDetailItem = ToolTipUndoDetail,
        /// <summary>
        /// 110, 111, 112.
        /// </summary>
        TOOLTIP_SelectMainAssemblyMaterial = ToolTipSelectAllDetail, TOOLTIP_RangeSetting = ToolTipRangeSet, TOOLTIP_StockItemCodeSearch = ToolTipItemSearch,
        /// <summary>
        /// 122, 125, 127.
        /// </summary>
        BtnShowInstantInventory = ToolTipToggleInstantInfo, BtnSave = ToolTipSave, BtnSaveAndPreview = ToolTipSaveAndPreview,
        /// <summary>
        /// 126 and 128.
        /// </summary>
        BtnSaveAndPrint = ToolTipSaveAndPrint, BtnCancel = ToolTipCancelOrClose,
        // The names the stock documents (012: adjustment, issue, receive, transfer, UOM conversion,
        // update cost, write-off) give the printed-document messages (the access right each call asks
        // for is named beside it: STK_*_PRINTED_EDIT, _DELETE, _CANCEL, _PREVIEW, _PRINT, _EXPORT),
        // their detail and bottom buttons' tooltips (by the button each is set on) and the stock
        // adjustment's name in its delete prompt (aliases, same values).
        PrintReason = ErrorAccessDeniedPrintPrintedDocument, OrPrintedDocumentPrint = ErrorAccessDeniedPrintPrintedDocument,
        /// <summary>
        /// Print names, all 11 like PrintReason.
        /// </summary>
        PrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument,
        PrintDocumentThatHasBeenPrinted = ErrorAccessDeniedPrintPrintedDocument,
        AccessRightMessage_PrintedDocument_Print = ErrorAccessDeniedPrintPrintedDocument,
        AccessDeniedTitle_Print = ErrorAccessDeniedPrintPrintedDocument,
        CannotPrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument,
        ReprintPrintedDocWarning = ErrorAccessDeniedPrintPrintedDocument,
        Caption_PrintedDocPrint = ErrorAccessDeniedPrintPrintedDocument,
        Printed_Document = ErrorAccessDeniedPrintPrintedDocument,
        /// <summary>
        /// Still 11.
        /// </summary>
        PromptToEnterAdminPassword_PrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument,
        PrintPrintedDocumentConfirmMessage = ErrorAccessDeniedPrintPrintedDocument,
        YouCannotPrintThePrintedDocument = ErrorAccessDeniedPrintPrintedDocument,
        AccessRightPrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument,
        Accessrights_Printing_Reprint_Document = ErrorAccessDeniedPrintPrintedDocument,
        /// <summary>
        /// Preview names from here, all 10.
        /// </summary>
        PreviewReason = ErrorAccessDeniedPreviewPrintedDocument,
        OrPrintedDocumentPreview = ErrorAccessDeniedPreviewPrintedDocument,
        PreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        PreviewDocumentThatHasBeenPrinted = ErrorAccessDeniedPreviewPrintedDocument,
        AccessRightMessage_PrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        AccessDeniedTitle_Preview = ErrorAccessDeniedPreviewPrintedDocument,
        CannotPreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        PreviewPrintedDocWarning = ErrorAccessDeniedPreviewPrintedDocument,
        Caption_PrintedDocPreview = ErrorAccessDeniedPreviewPrintedDocument,
        Previewed_Document = ErrorAccessDeniedPreviewPrintedDocument,
        /// <summary>
        /// Still 10.
        /// </summary>
        PromptToEnterAdminPassword_PrintPreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        ViewPrintedDocumentConfirmMessage = ErrorAccessDeniedPreviewPrintedDocument,
        YouCannotPreviewThePrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        AccessRightPreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        Accessrights_Printing_Repreview_Document = ErrorAccessDeniedPreviewPrintedDocument,
        /// <summary>
        /// Edit names from here, all 7.
        /// </summary>
        EditReason = ErrorAccessDeniedEditPrintedDocument,
        EditDocumentThatHasBeenPrinted = ErrorAccessDeniedEditPrintedDocument,
        AlreadyPrinted = ErrorAccessDeniedEditPrintedDocument,
        AccessDeniedTitle_EditPrintedDocument = ErrorAccessDeniedEditPrintedDocument,
        ErrorMessage_NoAccessRightToEdit = ErrorAccessDeniedEditPrintedDocument,
        EditPrintedDocWarning = ErrorAccessDeniedEditPrintedDocument,
        ShowMessage_EditPrintedDocument = ErrorAccessDeniedEditPrintedDocument,
        Edited_Document = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// Still 7.
        /// </summary>
        PromptToEnterAdminPassword_EditPrintedDocument = ErrorAccessDeniedEditPrintedDocument,
        Accessright_Edit_Printed_Document = ErrorAccessDeniedEditPrintedDocument,
        EditPrintedDocumentConfirmMessage = ErrorAccessDeniedEditPrintedDocument,
        YouCannotEditThePrintedDocument = ErrorAccessDeniedEditPrintedDocument,
        ShowMessage_AskEditPrintedDoc = ErrorAccessDeniedEditPrintedDocument,
        AccessRightEditPrintedDocument = ErrorAccessDeniedEditPrintedDocument,
        ErrorMessage_CauseEditPrintedRecord = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// Delete names from here, all 8.
        /// </summary>
        DeleteReason = ErrorAccessDeniedDeletePrintedDocument,
        DeleteDocumentThatHasBeenPrinted = ErrorAccessDeniedDeletePrintedDocument,
        AlreadyPrintedDelete = ErrorAccessDeniedDeletePrintedDocument,
        AccessDeniedTitle_DeletePrintedDocument = ErrorAccessDeniedDeletePrintedDocument,
        ErrorMessage_NoAccessRightToDelete = ErrorAccessDeniedDeletePrintedDocument,
        DeletePrintedDocWarning = ErrorAccessDeniedDeletePrintedDocument,
        ShowMessage_DeletePrintedDocument = ErrorAccessDeniedDeletePrintedDocument,
        Deleted_Document = ErrorAccessDeniedDeletePrintedDocument,
        /// <summary>
        /// Still 8.
        /// </summary>
        PromptToEnterAdminPassword_DeletePrintedDocument = ErrorAccessDeniedDeletePrintedDocument,
        Accessright_Delete_Printed_Document = ErrorAccessDeniedDeletePrintedDocument,
        DeletePrintedDocumentConfirmMessage = ErrorAccessDeniedDeletePrintedDocument,
        YouCannotDeleteThePrintedDocument = ErrorAccessDeniedDeletePrintedDocument,
        ShowMessage_AskDeletePrintedDoc = ErrorAccessDeniedDeletePrintedDocument,
        AccessRightDeletePrintedDocument = ErrorAccessDeniedDeletePrintedDocument,
        ErrorMessage_CauseDeletePrintedRecord = ErrorAccessDeniedDeletePrintedDocument,
        /// <summary>
        /// Cancel names from here, all 9.
        /// </summary>
        CancelReason = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        CancelDocumentThatHasBeenPrinted = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        AccessDeniedTitle_CancelPrintedDocument = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        CancelPrintedDocWarning = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        PromptToEnterAdminPassword_CancelPrintedDocument = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        YouCannotCancelThePrintedDocument = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        AccessRightCancelPrintedDocument = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        /// <summary>
        /// Export names from here, all 12.
        /// </summary>
        OrPrintedDocumentExport = ErrorAccessDeniedExportPrintedDocument,
        ExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument,
        AccessRightMessage_PrintedDocument_Export = ErrorAccessDeniedExportPrintedDocument,
        CannotExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument,
        Caption_PrintedDocExport = ErrorAccessDeniedExportPrintedDocument,
        Exported_Document = ErrorAccessDeniedExportPrintedDocument,
        PromptToEnterAdminPassword_ExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument,
        ExportPrintedDocumentConfirmMessage = ErrorAccessDeniedExportPrintedDocument,
        YouCannotExportThePrintedDocument = ErrorAccessDeniedExportPrintedDocument,
        Accessrights_Printing_Reexport_Document = ErrorAccessDeniedExportPrintedDocument,
        /// <summary>
        /// Add-line tooltip names, 104.
        /// </summary>
        ToolTips_AddNewDetailLine = ToolTipAddDetail, Code_FormStockDet_TButtonAdd = ToolTipAddDetail,
        Tip_AddNewDetail = ToolTipAddDetail, Code_AddDetailRecord = ToolTipAddDetail,
        ItemDetail_AddNewItemDetail = ToolTipAddDetail, FormStockAdjustment_AddDetail = ToolTipAddDetail,
        /// <summary>
        /// The last add name is 104 and the insert-before names begin, 105.
        /// </summary>
        Code_ClickHereToAddNewItem = ToolTipAddDetail, ToolTips_InsertDetailLineBefore = ToolTipInsertBefore,
        Code_FormStockDet_TButtonInsB = ToolTipInsertBefore, Tip_InsertDetailBefore = ToolTipInsertBefore,
        Code_InsertDetailRecord = ToolTipInsertBefore, ItemDetail_InsertItemDetailBefore = ToolTipInsertBefore,
        FormStockAdjustment_InsertDetailItem = ToolTipInsertBefore,
        /// <summary>
        /// The last insert name is 105 and the delete names begin, 106.
        /// </summary>
        Code_ClickHereToInsertNewItemBeforeSelectedLine = ToolTipInsertBefore, ToolTips_DeleteDetailLine = ToolTipDeleteDetail,
        Code_FormStockDet_TButtonDel = ToolTipDeleteDetail, Tip_RemoveSelDetail = ToolTipDeleteDetail,
        Code_DeleteDetailRecord = ToolTipDeleteDetail, ItemDetail_DeleteSelectedItemDetail = ToolTipDeleteDetail,
        FormStockAdjustment_DeleteDetail = ToolTipDeleteDetail, Code_ClickHereToDeleteSelectedItem = ToolTipDeleteDetail,
        /// <summary>
        /// Move-up names, 107.
        /// </summary>
        ToolTips_MoveUp = ToolTipMoveUp, Code_FormStockDet_TButtonUp = ToolTipMoveUp, Tip_MoveDetailUp = ToolTipMoveUp,
        Code_MoveUp = ToolTipMoveUp, ItemDetail_MoveItemDetailUp = ToolTipMoveUp, FormStockAdjustment_DetailUp = ToolTipMoveUp,
        /// <summary>
        /// The last move-up name is 107 and move-down begins, 108.
        /// </summary>
        Code_ClickHereToMoveUpItem = ToolTipMoveUp, ToolTips_MoveDown = ToolTipMoveDown,
        Code_FormStockDet_TButtonDown = ToolTipMoveDown, Tip_MoveDetailDown = ToolTipMoveDown, Code_MoveDown = ToolTipMoveDown,
        ItemDetail_MoveItemDetailDown = ToolTipMoveDown, FormStockAdjustment_DetailDown = ToolTipMoveDown,
        /// <summary>
        /// The last move-down name is 108 and undo begins, 109.
        /// </summary>
        Code_ClickHereToMoveDownItem = ToolTipMoveDown, ToolTips_Undo = ToolTipUndoDetail,
        Code_FormStockDet_TButtonUndo = ToolTipUndoDetail, Tip_UndoDetail = ToolTipUndoDetail, Code_Undo = ToolTipUndoDetail,
        ItemDetail_UndoItemDetailChange = ToolTipUndoDetail, FormStockAdjustment_UndoDetail = ToolTipUndoDetail,
        /// <summary>
        /// The last undo name is 109 and select all begins, 110.
        /// </summary>
        Code_ClickHereToUndo = ToolTipUndoDetail, ToolTips_SelectAll = ToolTipSelectAllDetail,
        Code_FormStockDet_TButtonSelectAll = ToolTipSelectAllDetail, Tip_SelectAllDetail = ToolTipSelectAllDetail,
        Code_SelectAll = ToolTipSelectAllDetail, ItemDetail_SelectAllItemDetail = ToolTipSelectAllDetail,
        FormStockAdjustment_SelectAllDetail = ToolTipSelectAllDetail, Code_ClickHereToSelectAll = ToolTipSelectAllDetail,
        /// <summary>
        /// Range-set names, 111.
        /// </summary>
        ToolTips_RangeSet = ToolTipRangeSet, Code_FormStockDet_TButtonRangeEdit = ToolTipRangeSet,
        Tip_CreateRangeSet = ToolTipRangeSet, Code_RangeSet = ToolTipRangeSet, ItemDetail_BatchEditItemDetail = ToolTipRangeSet,
        FormStockAdjustment_BatchChangeDetail = ToolTipRangeSet, Code_ClickHereToRangeSet = ToolTipRangeSet,
        /// <summary>
        /// Item search names, 112.
        /// </summary>
        ToolTips_ItemSearch = ToolTipItemSearch, Code_FormStockDet_TButtonSearchItem = ToolTipItemSearch,
        Tip_RangeSetFromSearch = ToolTipItemSearch, Code_ItemSearch = ToolTipItemSearch,
        ItemDetail_SearchItem = ToolTipItemSearch, FormStockAdjustment_AdvancedSearchItem = ToolTipItemSearch,
        /// <summary>
        /// The last item-search name is 112 and instant info begins, 122.
        /// </summary>
        Code_ClickHereToShowProductSearch = ToolTipItemSearch, ToolTips_ShowInstantInfoPanel = ToolTipToggleInstantInfo,
        ShowOrHideInstantInfo = ToolTipToggleInstantInfo, Tip_ShowInstantInfo = ToolTipToggleInstantInfo,
        Code_ShowHideInfo = ToolTipToggleInstantInfo, Code_ClickHereToToggleShowInstantInfo = ToolTipToggleInstantInfo,
        /// <summary>
        /// Save names, 125, including ToolTips_SaveAndClose and CommonMessage_SaveAndClose.
        /// </summary>
        ToolTips_SaveAndClose = ToolTipSave, Code_FormStockDet_BtnSaveItem = ToolTipSave, Tip_Save = ToolTipSave,
        Code_Save = ToolTipSave, CommonMessage_SaveAndClose = ToolTipSave, FormStockAdjustment_Save = ToolTipSave,
        /// <summary>
        /// The last save name is 125 and save and preview begins, 127.
        /// </summary>
        Code_ClickHereToSave = ToolTipSave, ToolTips_SaveAndPreview = ToolTipSaveAndPreview,
        Code_FormStockDet_BtnPrevItem = ToolTipSaveAndPreview, Tip_SavePreview = ToolTipSaveAndPreview,
        Code_PreviewAfterSave = ToolTipSaveAndPreview, CommonMessage_SaveAndPreview = ToolTipSaveAndPreview,
        FormStockAdjustment_SavePreview = ToolTipSaveAndPreview, Code_ClickHereToSavePreview = ToolTipSaveAndPreview,
        /// <summary>
        /// Save and print names, 126.
        /// </summary>
        ToolTips_SaveAndPrint = ToolTipSaveAndPrint, Code_FormStockDet_BtnPrintItem = ToolTipSaveAndPrint,
        Tip_SavePrint = ToolTipSaveAndPrint, Code_PrintAfterSave = ToolTipSaveAndPrint,
        CommonMessage_SaveAndPrint = ToolTipSaveAndPrint, FormStockAdjustment_SavePrint = ToolTipSaveAndPrint,
        /// <summary>
        /// The last save-and-print name is 126 and close begins, 128.
        /// </summary>
        Code_ClickHereToSavePrint = ToolTipSaveAndPrint, ToolTips_Close = ToolTipCancelOrClose,
        Code_FormStockDet_BtnCancelItem = ToolTipCancelOrClose, Tip_Cancel = ToolTipCancelOrClose,
        Code_Cancel = ToolTipCancelOrClose, CommonMessage_CancelAndClose = ToolTipCancelOrClose,
        FormStockAdjustment_Cancel = ToolTipCancelOrClose, Code_ClickHereToAbortAndCloseWindow = ToolTipCancelOrClose,
        /// <summary>
        /// 163, the document name StockAdjustment, not Code_StockAdjustment (41).
        /// </summary>
        FormText_StockAdjustment = StockAdjustment,
        // Part 027's A/R and A/P document windows' names for the printed-document access messages
        // (each beside the access right it is shown with; aliases, same texts).
        CancelPrintedDoc = ErrorAccessDeniedCancelOrUncancelPrintedDocument, PrintedCancel = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        /// <summary>
        /// All 8. AccessRight_PrintOriginalNotAccessibleMsg3 is 8 while ...Msg2 in the next group
        /// is 7; the digits in these names are not values.
        /// </summary>
        AccessRight_PrintOriginalNotAccessibleMsg3 = ErrorAccessDeniedDeletePrintedDocument, BaseMsg_DeletePrintedDocAccessDenied = ErrorAccessDeniedDeletePrintedDocument, Common_DeletePrintedDocumentRight = ErrorAccessDeniedDeletePrintedDocument, DeletionOfPrintedDoc = ErrorAccessDeniedDeletePrintedDocument, MesSubMsg_PrintedDocumentAccessRight_DoYouStillWantToDelete = ErrorAccessDeniedDeletePrintedDocument, PrintedDelete = ErrorAccessDeniedDeletePrintedDocument,
        /// <summary>
        /// All 7.
        /// </summary>
        AccessRight_PrintOriginalNotAccessibleMsg2 = ErrorAccessDeniedEditPrintedDocument, BaseMsg_EditPrintedDocAccessDenied = ErrorAccessDeniedEditPrintedDocument, Common_EditPrintedDocumentRight = ErrorAccessDeniedEditPrintedDocument, EditPrintedDoc = ErrorAccessDeniedEditPrintedDocument, MesSubMsg_PrintedDocumentAccessRight_WhatToEdit = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// All 12.
        /// </summary>
        Already_Been_Exported = ErrorAccessDeniedExportPrintedDocument, Common_ExportPrintedDocumentRight = ErrorAccessDeniedExportPrintedDocument, DoThisActionNotAllowedUnlessGranted_Export = ErrorAccessDeniedExportPrintedDocument, ErrorMsg_AccessRightNotSufficientToExportReexportDocument = ErrorAccessDeniedExportPrintedDocument, ExportAttachment = ErrorAccessDeniedExportPrintedDocument, ExportDocumentPrinted = ErrorAccessDeniedExportPrintedDocument, IsAccessibleMessage_ExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument, MesSubMsg_PrintedDocumentAccessRight_DoYouStillWantToExport = ErrorAccessDeniedExportPrintedDocument, ReExportDocument = ErrorAccessDeniedExportPrintedDocument, ShowMsg_NoAccessRightToExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument, SysMsg_This_document_has_been_printed_2 = ErrorAccessDeniedExportPrintedDocument,
        /// <summary>
        /// All 10.
        /// </summary>
        Already_Been_Previewed = ErrorAccessDeniedPreviewPrintedDocument, Caption_PrintedDocument = ErrorAccessDeniedPreviewPrintedDocument, Code_PreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument, Common_PreviewPrintedDocumentRight = ErrorAccessDeniedPreviewPrintedDocument, ConfirmMessage_PreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument, DescReportAccessRight = ErrorAccessDeniedPreviewPrintedDocument, DoThisActionNotAllowedUnlessGranted = ErrorAccessDeniedPreviewPrintedDocument, IsAccessibleMessage_PreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument, MesSubMsg_PrintedDocumentAccessRight_DoYouStillWantToPreview = ErrorAccessDeniedPreviewPrintedDocument, PreviewAttachment = ErrorAccessDeniedPreviewPrintedDocument, PreviewDocumentPrinted = ErrorAccessDeniedPreviewPrintedDocument, PreviewPrintedDoc = ErrorAccessDeniedPreviewPrintedDocument, ShowMsg_NoAccessRightToPreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        /// <summary>
        /// All 11.
        /// </summary>
        Already_Been_Printed = ErrorAccessDeniedPrintPrintedDocument, Code_PrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument, Common_PrintPrintedDocumentRight = ErrorAccessDeniedPrintPrintedDocument, ConfirmMessage_PrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument, DoThisActionNotAllowedUnlessGranted_Print = ErrorAccessDeniedPrintPrintedDocument, ErrorMsg_AccessRightNotSufficientToPrintReprintDocument = ErrorAccessDeniedPrintPrintedDocument, IsAccessibleMessage_PrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument, MesSubMsg_PrintedDocumentAccessRight_DoYouStillWantToPrint = ErrorAccessDeniedPrintPrintedDocument, PrintAttachment = ErrorAccessDeniedPrintPrintedDocument, PrintDocumentPrinted = ErrorAccessDeniedPrintPrintedDocument, PrintPrintedDoc = ErrorAccessDeniedPrintPrintedDocument, ReprintDocument = ErrorAccessDeniedPrintPrintedDocument, ShowMsg_NoAccessRightToPrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument, SysMsg_This_document_has_been_printed_1 = ErrorAccessDeniedPrintPrintedDocument,
        // The A/P deposit entry's detail button tool tips (aliases, same texts).
        Code_104_PVItemRecord_AddRecordButton = ToolTipAddDetail, Code_105_PVItemRecord_InsertRecordButton = ToolTipInsertBefore,
        /// <summary>
        /// Code_106 to Code_109 equal 106 to 109, as Code_104 and Code_105 equal 104 and 105.
        /// </summary>
        Code_106_PVItemRecord_DelRecordButton = ToolTipDeleteDetail, Code_107_PVItemRecord_UpRecordButton = ToolTipMoveUp,
        Code_108_PVItemRecord_DownRecordButton = ToolTipMoveDown, Code_109_PVItemRecord_UndoRecordButton = ToolTipUndoDetail,
        /// <summary>
        /// 116, ToolTipCreditorSearch, so the number in each Code_1nn name here matches its value.
        /// </summary>
        Code_116_APDocEntry_FindCreditor = ToolTipCreditorSearch,
        // The A/R refund's name for the preview message of a printed payment voucher.
        Wording_Payment = ErrorAccessDeniedPreviewPrintedDocument,
        // 019 (sales) documents' names for the printed-document and transferred-document access-right
        // reasons (by the action each asks the right for) and for the entry windows' detail buttons.
        ACTION_EDIT = ErrorAccessDeniedEditPrintedDocument, AccessRightDescription_EditPrintedDocument = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// Edit names, all 7.
        /// </summary>
        AdditionalAccessRight_EditPrintedDocument = ErrorAccessDeniedEditPrintedDocument, EditCode = ErrorAccessDeniedEditPrintedDocument,
        EditDocument = ErrorAccessDeniedEditPrintedDocument, Edit_printed_document = ErrorAccessDeniedEditPrintedDocument,
        ErrorMessage_EditingCannotBeSaved = ErrorAccessDeniedEditPrintedDocument,
        FullControlReason_EditPrintedDocument = ErrorAccessDeniedEditPrintedDocument, FunctionName_Edit = ErrorAccessDeniedEditPrintedDocument,
        PleaseEnterSupervisorAccessIDAndSupervisorPasswordForEditingDocumentAlreadyBeenPrinted = ErrorAccessDeniedEditPrintedDocument, PrintedDocumentMessage_KEY_Edit = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// Still 7; PromptForPasword is spelled as written and must be referenced that way.
        /// </summary>
        RemindTypeNameEdit = ErrorAccessDeniedEditPrintedDocument, PromptForPasword = ErrorAccessDeniedEditPrintedDocument,
        HaveBeenPrintedOrEmailedOrFaxed = ErrorAccessDeniedEditPrintedDocument,
        /// <summary>
        /// Delete names, all 8.
        /// </summary>
        ACTION_DELETE = ErrorAccessDeniedDeletePrintedDocument, AccessRightDescription_DeletePrintedDocument = ErrorAccessDeniedDeletePrintedDocument,
        AdditionalAccessRight_DeletePrintedDocument = ErrorAccessDeniedDeletePrintedDocument, DeleteCode = ErrorAccessDeniedDeletePrintedDocument,
        DeleteDocument = ErrorAccessDeniedDeletePrintedDocument, Delete_printed_document = ErrorAccessDeniedDeletePrintedDocument,
        Deleting = ErrorAccessDeniedDeletePrintedDocument, ErrorMessage_DeletionCannotBeSaved = ErrorAccessDeniedDeletePrintedDocument,
        FullControlReason_DeletePrintedDocument = ErrorAccessDeniedDeletePrintedDocument, FunctionName_Delete = ErrorAccessDeniedDeletePrintedDocument,
        PleaseEnterSupervisorAccessIDAndSupervisorPasswordForDeletingDocumentAlreadyBeenPrinted = ErrorAccessDeniedDeletePrintedDocument, PrintedDocumentMessage_KEY_Delete = ErrorAccessDeniedDeletePrintedDocument,
        PrintedRecordDeleteAccessRightDescription = ErrorAccessDeniedDeletePrintedDocument, RemindTypeNameDelete = ErrorAccessDeniedDeletePrintedDocument,
        HaveBeenPrintedOrEmailedOrFaxedDelete = ErrorAccessDeniedDeletePrintedDocument,
        /// <summary>
        /// Cancel names, 9.
        /// </summary>
        AccessRightDescription_CancelPrintedDocument = ErrorAccessDeniedCancelOrUncancelPrintedDocument, CancelPrintedDocument = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        PrintedDocumentMessage_KEY_Cancel = ErrorAccessDeniedCancelOrUncancelPrintedDocument, RemindTypeNameCancel = ErrorAccessDeniedCancelOrUncancelPrintedDocument,
        /// <summary>
        /// Preview names, 10.
        /// </summary>
        ACTION_PREVIEW = ErrorAccessDeniedPreviewPrintedDocument, AccessDeniedToPreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        AccessRight_Deny_Repreview = ErrorAccessDeniedPreviewPrintedDocument, AccessRight_PrintPreview = ErrorAccessDeniedPreviewPrintedDocument,
        AdditionalAccessRight_PreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument, FullControlReason_PreviewPrintedDocument = ErrorAccessDeniedPreviewPrintedDocument,
        FunctionName_PreView = ErrorAccessDeniedPreviewPrintedDocument, PleaseEnterSupervisorAccessIDAndSupervisorPasswordForPreviewingDocumentAlreadyBeenPrinted = ErrorAccessDeniedPreviewPrintedDocument,
        Preview_printed_document = ErrorAccessDeniedPreviewPrintedDocument, Preview_Printed_Document = ErrorAccessDeniedPreviewPrintedDocument,
        PrintedRecordPreviewAccessRightDescription = ErrorAccessDeniedPreviewPrintedDocument, RepreviewDocument = ErrorAccessDeniedPreviewPrintedDocument,
        ViewingCode = ErrorAccessDeniedPreviewPrintedDocument, DocReportPreview = ErrorAccessDeniedPreviewPrintedDocument,
        Preview = ErrorAccessDeniedPreviewPrintedDocument,
        /// <summary>
        /// Print names, 11, including AccessRight_PrintToPrinter.
        /// </summary>
        ACTION_PRINT = ErrorAccessDeniedPrintPrintedDocument, AccessDeniedToPrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument,
        AccessRight_Deny_Reprint = ErrorAccessDeniedPrintPrintedDocument, AccessRight_PrintToPrinter = ErrorAccessDeniedPrintPrintedDocument,
        AdditionalAccessRight_PrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument, FullControlReason_PrintPrintedDocument = ErrorAccessDeniedPrintPrintedDocument,
        FunctionName_Print = ErrorAccessDeniedPrintPrintedDocument, PleaseEnterSupervisorAccessIDAndSupervisorPasswordForPrintingDocumentAlreadyBeenPrinted = ErrorAccessDeniedPrintPrintedDocument,
        Print_printed_document = ErrorAccessDeniedPrintPrintedDocument, PrintedRecordPrintAccessRightDescription = ErrorAccessDeniedPrintPrintedDocument,
        PrintedRecordPrintToPrinterAccessRightDescription = ErrorAccessDeniedPrintPrintedDocument, PrintingCode = ErrorAccessDeniedPrintPrintedDocument,
        DocReportPrint = ErrorAccessDeniedPrintPrintedDocument,
        Print = ErrorAccessDeniedPrintPrintedDocument,
        /// <summary>
        /// Export names, 12, including AccessRight_ExportToPdf.
        /// </summary>
        ACTION_EXPORT = ErrorAccessDeniedExportPrintedDocument, AccessDeniedToExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument,
        AccessRight_Deny_Reexport = ErrorAccessDeniedExportPrintedDocument, AccessRight_ExportToPdf = ErrorAccessDeniedExportPrintedDocument,
        AdditionalAccessRight_ExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument, ExportingCode = ErrorAccessDeniedExportPrintedDocument,
        Export_printed_document = ErrorAccessDeniedExportPrintedDocument, FullControlReason_ExportPrintedDocument = ErrorAccessDeniedExportPrintedDocument,
        FunctionName_Export = ErrorAccessDeniedExportPrintedDocument, PleaseEnterSupervisorAccessIDAndSupervisorPasswordForExportingDocumentAlreadyBeenPrinted = ErrorAccessDeniedExportPrintedDocument,
        PrintedRecordExportAccessRightDescription = ErrorAccessDeniedExportPrintedDocument, 
        /// <summary>
        /// Transferred-document names, all 13.
        /// </summary>
        Cannot_edit_transferred_document = ErrorAccessDeniedEditTransferredDocument, CantEditTransferredDocuments = ErrorAccessDeniedEditTransferredDocument,
        ErrorMessage_EditTransferredDocumentNotAllowed = ErrorAccessDeniedEditTransferredDocument, NotAllowEditOrDeleteDocumentErrorMessage = ErrorAccessDeniedEditTransferredDocument,
        SystemOption_DoNotAllowEditTransferredDocument = ErrorAccessDeniedEditTransferredDocument, TransferredToOtherDocument = ErrorAccessDeniedEditTransferredDocument,
        /// <summary>
        /// Add 104.
        /// </summary>
        Toolbar_AddItem = ToolTipAddDetail, AddDetail = ToolTipAddDetail,
        Add_Item_Detail = ToolTipAddDetail,
        /// <summary>
        /// Insert before 105.
        /// </summary>
        InsertBefore = ToolTipInsertBefore, Insert_Before = ToolTipInsertBefore,
        Toolbar_InsertItem = ToolTipInsertBefore,
        /// <summary>
        /// Delete 106.
        /// </summary>
        RemoveDetail = ToolTipDeleteDetail, Delete_Item_Detail = ToolTipDeleteDetail,
        Toolbar_DeleteItem = ToolTipDeleteDetail,
        /// <summary>
        /// Up 107.
        /// </summary>
        Up = ToolTipMoveUp, Move_Up = ToolTipMoveUp,
        Toolbar_MoveUpItem = ToolTipMoveUp,
        /// <summary>
        /// Down 108.
        /// </summary>
        Down = ToolTipMoveDown, Move_Down = ToolTipMoveDown,
        Toolbar_MoveDownItem = ToolTipMoveDown,
        /// <summary>
        /// Undo 109; select all follows at 110.
        /// </summary>
        Toolbar_UndoItem = ToolTipUndoDetail,
        Toolbar_SelectAllItems = ToolTipSelectAllDetail,
        /// <summary>
        /// Range set 111; item search 112.
        /// </summary>
        RangeSelect = ToolTipRangeSet,
        Toolbar_RangeSet = ToolTipRangeSet,
        Toolbar_ItemSearch = ToolTipItemSearch,
        /// <summary>
        /// Debtor search, 115.
        /// </summary>
        FindDebtor = ToolTipDebtorSearch, Toolbar_FindDebtor = ToolTipDebtorSearch,
        /// <summary>
        /// Indent left 117; indent right 118.
        /// </summary>
        LeftIndent = ToolTipIndentLeft, Left_Indent = ToolTipIndentLeft,
        RightIndent = ToolTipIndentRight, Right_Indent = ToolTipIndentRight,
        /// <summary>
        /// Font style 119; group total 120.
        /// </summary>
        FontStyle = ToolTipFontStyle, Font_Form = ToolTipFontStyle,
        GroupTotal = ToolTipGroupTotal, Edit_GroupTotal = ToolTipGroupTotal,
        /// <summary>
        /// 121, ToolTipDiscountItem, unlike Format_Discount, which is 233.
        /// </summary>
        DiscountFormula = ToolTipDiscountItem,
        ShowInstantInformation = ToolTipToggleInstantInfo,
        /// <summary>
        /// Item package 123; serial number 124.
        /// </summary>
        ItemPackage = ToolTipItemPackage, ItemPackageWindow = ToolTipItemPackage,
        SerialNo = ToolTipSerialNumber, Enter_Serial_No = ToolTipSerialNumber,
        /// <summary>
        /// Cancel 128.
        /// </summary>
        Toolbar_Cancel = ToolTipCancelOrClose, CancelChanges = ToolTipCancelOrClose,
        Cancels_Any_Changes_you_have_made = ToolTipCancelOrClose,
        /// <summary>
        /// 370. Format_Discount after it is 233 and Fail_to_save_Fiscal_year is 0, so a member with
        /// no initializer added after that last entry would be 1, the value of
        /// ErrorDeleteData_DataRowWasDeleted.
        /// </summary>
        Toolbar_CreditLimitInfo = ToolTipCreditLimitInfo,
        // The POS cash sale entry's (019) name for the discount line's tooltip.
        Format_Discount = ToolTip_Discount,
        // 016's name for the save refused by a concurrency conflict (profiles, USB key config).
        Fail_to_save_Fiscal_year = ErrorSaveData_DataRowWasUpdatedOrDeleted
    }
}
