/*
 * Declares three localizable enums for debit notes: sentences about what a person did with a debit
 * note or its windows, the two choices of the debit note listing report, and a large set of
 * message, caption and field-label texts. Each member carries its default English text in a
 * DefaultString attribute. Some texts have {0} and {1} placeholders in the .NET composite format
 * style, which callers fill with arguments. Members have no explicit values, so each one's number
 * is its position from zero; inserting or reordering members renumbers every later member in that
 * enum.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    /// <summary>
    /// Sentences about actions on debit notes. Where an entry has two placeholders, {0} comes
    /// before the verb and {1} follows the words Debit Note, so arguments must be passed in that
    /// order. For example, ViewDebitNote with two arguments yields the first argument, then "viewed
    /// Debit Note", then the second.
    /// </summary>
    [LocalizableString()]
    public enum DebitNoteString
    {
        [DefaultString("{0} opened Debit Note List window.")]
        OpenedDebitNoteListWindow,
        /// <summary>
        /// The single placeholder follows the words Debit Note, so this entry forms a title from
        /// one argument.
        /// </summary>
        [DefaultString("Debit Note {0}")]
        DebitNote,
        [DefaultString("{0} viewed Debit Note {1} in edit mode.")]
        ViewDebitNoteInEditMode,
        [DefaultString("{0} viewed Debit Note {1}.")]
        ViewDebitNote,
        /// <summary>
        /// Cancel and un-cancel use present-tense verbs, while the other entries use past tense; a
        /// translation should keep each text as written.
        /// </summary>
        [DefaultString("{0} cancels Debit Note {1}.")]
        CancelDebitNote,
        [DefaultString("{0} un-cancels Debit Note {1}.")]
        UncancelDebitNote,
        [DefaultString("{0} edited Debit Note {1}.")]
        EditedDebitNote,
        /// <summary>
        /// The window and inquiry entries for the two print listings take only {0}, because no
        /// single debit note is involved.
        /// </summary>
        [DefaultString("{0} opened Print Debit Note Detail Listing window.")]
        OpenedPrintDebitNoteDetailListingWindow,
        [DefaultString("{0} inquired on Print Debit Note Detail Listing.")]
        InquiredPrintDebitNoteDetailListing,
        /// <summary>
        /// The entries from here to PrintDebitNoteListing have no placeholders, so they read the
        /// same whatever arguments are passed.
        /// </summary>
        [DefaultString("Debit Note Detail Listing")]
        DebitNoteDetailListing,
        [DefaultString("{0} opened Print Debit Note Listing window.")]
        OpenedPrintDebitNoteListingWindow,
        [DefaultString("{0} inquired on Print Debit Note Listing.")]
        InquiredPrintDebitNoteListing,
        /// <summary>
        /// The default text reads Batch Debit Note and not the member name. The same member name
        /// also appears in DebitNoteListingReportTypeOption with a different text, so the two can
        /// only be told apart by their enum type.
        /// </summary>
        [DefaultString("Batch Debit Note")]
        BatchPrintDebitNote,
        [DefaultString("Debit Note Listing")]
        PrintDebitNoteListing,
        [DefaultString("{0} created new Debit Note {1}.")]
        CreateNewDebitNote,
        [DefaultString("{0} updated Debit Note {1}.")]
        UpdatedDebitNote,
        [DefaultString("{0} deleted Debit Note {1}.")]
        DeletedDebitNote,
    }

    /// <summary>
    /// The two report choices of the debit note listing. BatchPrintDebitNote is 0 and
    /// PrintDebitNoteListing is 1 by position, and 0 is also the enum's default value.
    /// </summary>
    [LocalizableString()]
    public enum DebitNoteListingReportTypeOption
    {
        [DefaultString("Batch Print Debit Note")]
        BatchPrintDebitNote,
        [DefaultString("Print Debit Note Listing")]
        PrintDebitNoteListing,
    }

    /// <summary>
    /// Message and label texts grouped by name prefix: InfoMessage_, ErrorMessage_, ShowMessage_
    /// and ConfirmMessage_ hold prompts, Code_ holds captions and field labels, and ToolTip holds
    /// hover texts. A few members, such as Cancelled and ToTaxCurrencyRate, have no prefix. The
    /// prefixes mix together in the member order, so they do not mark numeric ranges.
    /// </summary>
    [LocalizableString()]
    public enum DebitNoteStringId
    {   
        [DefaultString("Document Style Report Control")]
        DocumentStyleReportControl,
        [DefaultString("Cancelled")]
        Cancelled,
        [DefaultString("Retrieve Discount")]
        RetrieveDiscount,
        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,
        /// <summary>
        /// The \r\n escape ends the sentence, and {0} then follows a space on the next line, ready
        /// for a list of items.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,
        [DefaultString("Cannot cancel read-only DebitNote.")]
        ErrorMessage_UnableCancel,
        [DefaultString("Cannot save read-only DebitNote.")]
        ErrorMessage_UnableSave,
        [DefaultString("Cannot edit read-only DebitNote.")]
        ErrorMessage_UnableEdit,
        /// <summary>
        /// Unlike its neighbours, this text refers to an invoice and not a debit note.
        /// </summary>
        [DefaultString("Cannot edit read-only invoice.")]
        ErrorMessage_UnableEditinvoice,
        [DefaultString("Cannot import into read-only DebitNote.")]
        ErrorMessage_UnableImport,
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,
        [DefaultString("No Debtor, cannot pump in testing records.")]
        ErrorMessage_NoDebtor,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        /// <summary>
        /// In these three entries {0} is the debit note being viewed, printed or previewed.
        /// </summary>
        [DefaultString("Unable to find Debit Note {0} to view.")]
        ErrorMessage_UnableToViewDebitNote,
        [DefaultString("Unable to find Debit Note {0} to print.")]
        ErrorMessage_UnableToPrintDebitNote,
        [DefaultString("Unable to find Debit Note {0} to preview.")]
        ErrorMessage_UnableToPreviewDebitNote,
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableToFindDocument,
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// The {0} here and in the next entry goes inside the phrase A/R Debit Note.
        /// </summary>
        [DefaultString("Knockoff amount is more than net amount in A/R Debit Note {0}, if you still want to save this document, please un-knockoff the A/R Debit Note.")]
        ErrorMessage_KnockoffAmountmorethanNetAmount,
        [DefaultString("The A/R Debit Note {0} was knocked off, to cancel this Debit Note, you must go to un-knockoff the A/R Debit Note.")]
        ErrorMessage_ARDebitNoteKnockoff,
        /// <summary>
        /// {0} takes a whole other message, and a \n line break then adds the retry request below
        /// it.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        [DefaultString("No Debit Note is selected.")]
        ErrorMessage_DebitNoteDoesNotSelected,
        [DefaultString("No Debit Note Detail record was selected.")]
        ErrorMessage_DebitNoteDetailRecordDoesNotSelected,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,
        [DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,
        /// <summary>
        /// {0} is a row count placed inside parentheses. For example, passing 3 gives a note that 3
        /// rows will be updated.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,
        /// <summary>
        /// {0} is the number of deleted records.
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,
        /// <summary>
        /// The first sentence matches InfoMessage_Reason; this version adds, after a \n line break,
        /// a question asking whether to keep saving.
        /// </summary>
        [DefaultString("Please Fill in the Reason.\nAre you sure want to continue save?")]
        ConfirmMessage_Reason,
        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,
        [DefaultString("Do you really want to delete Debit Note {0} ?")]
        ConfirmMessage_DeleteDebitNote,
        [DefaultString("The Debit Note address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_DebitNoteAddressNotSame, 
        [DefaultString("The Delivery address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_DeliveryAddressNotSame, 
        /// <summary>
        /// After a \n line break, {0} goes inside parentheses, after the label Inactive Item Code.
        /// </summary>
        [DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_InactiveItemCode, 
        [DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic,
        [DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_updateItemUnitPriceandDiscountBase, 
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified, 
        [DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount, 
        /// <summary>
        /// These two confirmations write DebitNote as one word before the {0} placeholder.
        /// </summary>
        [DefaultString("Do you really want to uncancel DebitNote {0} ?")]
        ConfirmMessage_UncanceledDebitNote,
        [DefaultString("Do you really want to cancel DebitNote {0} ?")]
        ConfirmMessage_CancelDebitNote,
        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_SerialNumberWillRemoved, 
        /// <summary>
        /// In the three entries starting here, a \n line break and a space come before {0}, so the
        /// argument appears on its own line.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Debit Note?\n {0}")]
        ConfirmMessage_EditfollowingDebitNote,
        [DefaultString("Are you sure you want to view the following Debit Note?\n {0}")]
        ConfirmMessage_ViewfollowingDebitNote,
        [DefaultString("Are you sure you want to delete the following Debit Note?\n {0}")]
        ConfirmMessage_DeletefollowingDebitNote,
        [DefaultString("Are you sure you want to make changes for tax document number?")]
        ConfirmMessage_ChangeTaxDocumentNo,
        [DefaultString("Show Footer")]
        Code_ShowFooter,
        [DefaultString("Please Select A Record To Apply To ..")]
        Code_SelectRecordToApply,
        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// The ampersand marks the access-key letter for this caption and the next one, as in Hide
        /// &amp;Options and Show &amp;Options further down. A translation keeps one ampersand
        /// before its chosen letter.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        /// <summary>
        /// Takes two placeholders: {0} comes before the word Date and {1} after it, all inside
        /// parentheses.
        /// </summary>
        [DefaultString("({0} Date: {1})")]
        Code_TaxDateDisplay,
        [DefaultString("View Debit Note")]
        Code_ViewDebitNote,
        [DefaultString("Edit Debit Note")]
        Code_EditDebitNote,
        [DefaultString("New Debit Note")]
        Code_NewDebitNote,
        /// <summary>
        /// {0} comes first and {1} goes inside the brackets after Next Possible No.
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        [DefaultString("Confirm")]
        Code_Confirm,
        [DefaultString("Show Instant Info")]
        Code_ShowInstantInfo,
        /// <summary>
        /// Basic and advanced options are a pair of captions for the two states of one switch; the
        /// Hide and Show Options pair below works the same way.
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("Batch Print Debit Note / Print Debit Note Listing")]
        Code_BatchPrintDebitNote_PrintDebitNoteListing,
        [DefaultString("Print Debit Note Detail Listing")]
        Code_PrintDebitNoteDetailListing,
        /// <summary>
        /// InfoMessage_ entries appear again here, between Code_ members, so the prefixes do not
        /// group the members by number.
        /// </summary>
        [DefaultString("Please Select A Debtor Code.")]
        InfoMessage_DebtorCode,
        [DefaultString("Please Fill in the Debtor Name.")]
        InfoMessage_DebtorName, 
        [DefaultString("Please Fill in a DebitNote No.")]
        InfoMessage_DebitNoteNo,
        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,
        [DefaultString("Please Fill in the Reason.")]
        InfoMessage_Reason, 
        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate, 
        /// <summary>
        /// A \n line break puts the note in parentheses on its own line.
        /// </summary>
        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem, 
        [DefaultString("Please select A Debtor first")]
        InfoMessage_SelectDebtor, 
        [DefaultString("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,
        [DefaultString("There is no item(s) to apply!")]
        InfoMessage_NoItem,
        [DefaultString("Please check at least one check box to update the column.")]
        InfoMessage_TickCheckBoxToUpdate,
        /// <summary>
        /// The tooltip members have no underscore after ToolTip, unlike the other prefixes.
        /// </summary>
        [DefaultString("Edit Discount Line")]
        ToolTipEditDiscountLine, 
        [DefaultString("Add Discount Line")]
        ToolTipAddDiscountLine,
        /// <summary>
        /// After this Master Search Fields caption come labels for document-level fields. Detail
        /// Search Fields, further down, starts the labels for item lines.
        /// </summary>
        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields,
        [DefaultString("Debit Note")]
        Code_DebitNote,
        [DefaultString("Debit Note No")]
        Code_DebitNoteNo,
        [DefaultString("Debit Note Date")]
        Code_DebitNoteDate,
        [DefaultString("Debtor Code")]
        Code_DebtorCode,
        [DefaultString("Credit Term")]
        Code_CreditTerm,
        [DefaultString("Sales Agent")]
        Code_SalesAgent,
        [DefaultString("Debtor Name")]
        Code_DebtorName,
        [DefaultString("Phone")]
        Code_Phone,
        [DefaultString("Fax")]
        Code_Fax,
        [DefaultString("Attention")]
        Code_Attention,
        [DefaultString("Ref.")]
        Code_Ref,
        [DefaultString("Description")]
        Code_Description,
        [DefaultString("D/N Type")]
        Code_DebitNoteType,
        [DefaultString("Branch Code")]
        Code_BranchCode,
        /// <summary>
        /// The InvAddr members show plain Address 1 to 4, while the DeliverAddr members add the
        /// word Delivery.
        /// </summary>
        [DefaultString("Address 1")]
        Code_InvAddr1,
        [DefaultString("Address 2")]
        Code_InvAddr2,
        [DefaultString("Address 3")]
        Code_InvAddr3,
        [DefaultString("Address 4")]
        Code_InvAddr4,
        [DefaultString("Delivery Address 1")]
        Code_DeliverAddr1,
        [DefaultString("Delivery Address 2")]
        Code_DeliverAddr2,
        [DefaultString("Delivery Address 3")]
        Code_DeliverAddr3,
        [DefaultString("Delivery Address 4")]
        Code_DeliverAddr4,
        [DefaultString("Delivery Phone")]
        Code_DeliverPhone,
        [DefaultString("Delivery Fax")]
        Code_DeliverFax,
        [DefaultString("Delivery Contact")]
        Code_DeliverContact,
        [DefaultString("Sales Exemption No.")]
        Code_SalesExemptionNo,
        [DefaultString("Sales Exemption Expiry Date")]
        Code_SalesExemptionExpiryDate,
        [DefaultString("Total")]
        Code_Total,
        [DefaultString("Footer 1")]
        Code_Footer1Amount,
        [DefaultString("Footer 2")]
        Code_Footer2Amount,
        [DefaultString("Footer 3")]
        Code_Footer3Amount,
        [DefaultString("Currency Code")]
        Code_CurrencyCode,
        [DefaultString("Currency Rate")]
        Code_CurrencyRate, 
        /// <summary>
        /// This label has no Code_ prefix, so any lookup must use the name exactly as written.
        /// </summary>
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultString("Net Total")]
        Code_NetTotal, 
        [DefaultString("Local Net Total")]
        Code_LocalNetTotal, 
        [DefaultString("Tax")]
        Code_Tax,
        /// <summary>
        /// The member name says TaxType but the text says Tax Code; code refers to the member name
        /// and the user sees the text.
        /// </summary>
        [DefaultString("Tax Code")]
        Code_TaxType,
        [DefaultString("Tax Rate")]
        Code_TaxRate,
        [DefaultString("Note")]
        Code_Note,
        [DefaultString("Our Invoice No.")]
        Code_OurInvoiceNo,
        [DefaultString("Remark 1")]
        Code_Remark1,
        [DefaultString("Remark 2")]
        Code_Remark2,
        [DefaultString("Remark 3")]
        Code_Remark3,
        [DefaultString("Remark 4")]
        Code_Remark4,
        [DefaultString("Ref. Doc. No.")]
        Code_RefDocNo,
        [DefaultString("Sales Location")]
        Code_SalesLocation,
        [DefaultString("Created User")]
        Code_CreatedUser,
        [DefaultString("Last Modified User")]
        Code_LastModifiedUser,
        [DefaultString("Created Timestamp")]
        Code_CreatedTimestamp,
        [DefaultString("Last Modified Time")]
        Code_LastModifiedTime,
        [DefaultString("Cancelled Document")]
        Code_CancelledDocument,
        [DefaultString("Post To Stock")]
        Code_PostToStock,
        [DefaultString("Post To G/L")]
        Code_PostToGL,
        /// <summary>
        /// This caption starts the labels for item lines, which run to the end of the enum.
        /// </summary>
        [DefaultString("Detail Search Fields")]
        Code_DetailSearchFields,
        [DefaultString("Item Code")]
        Code_ItemCode,
        [DefaultString("Item Description")]
        Code_ItemDescription,
        [DefaultString("Item Further Description")]
        Code_ItemFurtherDescription,
        [DefaultString("Location")]
        Code_Location,
        [DefaultString("Project")]
        Code_Project,
        [DefaultString("Department")]
        Code_Department,
        [DefaultString("UOM")]
        Code_UOM,
        [DefaultString("Quantity")]
        Code_Quantity,
        [DefaultString("Unit Cost")]
        Code_UnitCost,
        [DefaultString("Sub-Total")]
        Code_SubTotal,
        [DefaultString("Batch No.")]
        Code_BatchNo,
        /// <summary>
        /// As the last member, it can be followed by new entries without renumbering any existing
        /// one.
        /// </summary>
        [DefaultString("Numbering")]
        Code_Numbering
    }
}
