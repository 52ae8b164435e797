/*
 * Lists the user-facing texts of the quotation screens as members of one localizable enum. Each
 * member carries its default English text through DefaultStringAttribute. Regions group the
 * members by use: list columns, error messages, show and confirm messages, captions, info messages
 * and column names. Regions only group members and do not change values. Texts with
 * composite-format placeholders such as {0} need matching arguments whenever they are formatted.
 */
using System.Collections.Generic;
using CYDETOR.Localization;
using System.Resources;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation {
    /// <summary>
    /// LocalizableString marks the whole enum as a source of translatable text. Members keep
    /// implicit values counted from 0 in declaration order, so Cancelled is 0, FullTransferedTo 1
    /// and ErrorMessage_SaveAborted 6. Inserting a member anywhere shifts the value of every member
    /// after it.
    /// </summary>
    [LocalizableString]
    public enum QuotationStringId {
        /// <summary>
        /// Declared ahead of every region, so it holds the value 0.
        /// </summary>
        [DefaultStringAttribute("Cancelled")]
        Cancelled,

        #region List Columns
        /// <summary>
        /// Full and partial entries come in pairs with matching wording, and editing one text
        /// without its partner leaves the pair reading unevenly.
        /// </summary>
        [DefaultStringAttribute("Full Transfered To")]
        FullTransferedTo,
        [DefaultStringAttribute("Partial Transfered To")]
        PartialTransferedTo,
        [DefaultStringAttribute("Detail")]
        Detail,
        [DefaultStringAttribute("Full Transfer Status")]
        FullTransferStatus,
        [DefaultStringAttribute("Partial Transfer Status")]
        PartialTransferStatus,
        #endregion

        #region Own Error Message
        /// <summary>
        /// No error message in this region takes an argument, so each text can be shown as it
        /// stands, without formatting.
        /// </summary>
        [DefaultStringAttribute("Data was modified by other users. Save aborted.")]
        ErrorMessage_SaveAborted,

        [DefaultStringAttribute("Cannot cancel read-only Quotation.")]
        ErrorMessage_UnableCancel,

        [DefaultStringAttribute("Cannot save read-only Quotation.")]
        ErrorMessage_UnableSave,

        /// <summary>
        /// Unlike its neighbours, this text names a Delivery Order rather than a Quotation.
        /// </summary>
        [DefaultStringAttribute("Cannot edit read-only Delivery Order.")]
        ErrorMessage_UnableEditDeliveryOrder,

        [DefaultStringAttribute("Cannot edit read-only Quotation.")]
        ErrorMessage_UnableEdit,

        [DefaultStringAttribute("Cannot import into read-only Quotation.")]
        ErrorMessage_UnableImport,

        [DefaultStringAttribute("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,

        [DefaultStringAttribute("No Debtor, cannot pump in testing records.")]
        ErrorMessage_NoDebtor,

        [DefaultStringAttribute("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        #endregion

        #region Operation Pass
        /// <summary>
        /// From here on, several texts carry {0} in .NET composite format. String.Format throws
        /// FormatException when it gets fewer arguments than the highest index, so {0} needs at
        /// least one. For example, "QT-001" gives "Unable to find Quotation QT-001 to view."
        /// </summary>
        [DefaultStringAttribute("Unable to find Quotation {0} to view.")]
        ErrorMessage_UnableToViewQuotation,
        [DefaultStringAttribute("Unable to find Quotation {0} to edit.")]
        ErrorMessage_UnableToEditQuotation,
        [DefaultStringAttribute("Unable to find Quotation {0} to print.")]
        ErrorMessage_UnableToPrintQuotation,
        [DefaultStringAttribute("Unable to find Quotation {0} to preview.")]
        ErrorMessage_UnableToPreviewQuotation,
        [DefaultStringAttribute("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,
        [DefaultStringAttribute("Error occured, some of the quotations may not update.")]
        ErrorMessage_ErrorOccured,
        /// <summary>
        /// {0} fills the whole first line, and the newline escape puts "Please try again." on the
        /// next line. For example, "Save failed." becomes two lines.
        /// </summary>
        [DefaultStringAttribute("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        [DefaultStringAttribute("No Quotation is selected.")]
        ErrorMessage_QuotationDoesNotSelected,
        [DefaultStringAttribute("No Quotation Detail record was selected.")]
        ErrorMessage_QuotationDetailRecordDoesNotSelected,
        [DefaultStringAttribute("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        /// <summary>
        /// Covers the deleted case and needs only the quotation in {0}. The next entry covers
        /// modification and needs three arguments.
        /// </summary>
        [DefaultStringAttribute("Cannot approve Quotation {0} because it was deleted.")]
        ErrorMessage_CannotApproveCauseDeleted,
        /// <summary>
        /// The three placeholders come in a fixed order: {0} the quotation, {1} who modified it and
        /// {2} when. For example, "QT-001", "ADMIN" and "10:15" give "...modified by ADMIN at
        /// 10:15." A translation may reorder the indexes but must keep all three.
        /// </summary>
        [DefaultStringAttribute("Cannot approve Quotation {0} because it was modified by {1} at {2}.")]
        ErrorMessage_CannotApproveCauseModified,

        [DefaultStringAttribute("Invalid Qty.")]
        ErrorMessage_InvalidQty,

        [DefaultStringAttribute("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,

        /// <summary>
        /// The whole text sits inside parentheses. With {0} = 3 it reads "(If apply, total 3 row(s)
        /// will be updated.)".
        /// </summary>
        [DefaultStringAttribute("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        #endregion

        #region Show Message
        [DefaultStringAttribute("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,
        /// <summary>
        /// {0} is the count, so 5 gives "5 record(s) were successfully approved."; the "(s)"
        /// wording fits any count, so no plural choice is made.
        /// </summary>
        [DefaultStringAttribute("{0} record(s) were successfully approved.")]
        ShowMessage_ApprovedSuccessfully,
        [DefaultStringAttribute("This record was deleted.")]
        ShowMessage_RecordDeleted,
        /// <summary>
        /// {0} takes the user and {1} the time, in that order, as in the approval error above.
        /// </summary>
        [DefaultStringAttribute("This record was modified by {0} at {1}.")]
        ShowMessage_RecordModifiedBy,
        /// <summary>
        /// Unlike the two entries above, it takes no arguments and names neither cause.
        /// </summary>
        [DefaultStringAttribute("This record was either deleted or modified.")]
        ShowMessage_RecordDeletedOrModified,
        /// <summary>
        /// Counted form of the single-document message at the top of this region; {0} takes the
        /// number deleted.
        /// </summary>
        [DefaultStringAttribute("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,
        [DefaultStringAttribute("No Outstanding Quotation record was selected.")]
        ShowMessage_OutstandingQuotationDoesNotSelected,
        [DefaultStringAttribute("No Outstanding Quotation Detail record was selected.")]
        ShowMessage_OutstandingQuotationDetailDoesNotSelected,
        #endregion

        #region Confirm Message
        /// <summary>
        /// Every text here is phrased as a yes/no question. Those carrying {0} put it where the
        /// text names the quotation.
        /// </summary>
        [DefaultStringAttribute("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,
        [DefaultStringAttribute("Do you really want to delete Quotation {0} ?")]
        ConfirmMessage_DeleteQuotation,
        [DefaultStringAttribute("Do you really want to approve Quotation {0} ?")]
        ConfirmMessage_ApproveQuotation,
        [DefaultStringAttribute("The Quotation address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_QuotationAddressNotSame,
        [DefaultStringAttribute("The Delivery address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_DeliveryAddressNotSame,
        /// <summary>
        /// The newline escape moves the parenthesised list to a second line, and {0} receives the
        /// inactive codes as one string, for example "A01, B02".
        /// </summary>
        [DefaultStringAttribute("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_InactiveItemCode,
        [DefaultStringAttribute("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic,
        [DefaultStringAttribute("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_updateItemUnitPriceandDiscountBase,
        [DefaultStringAttribute("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified,
        [DefaultStringAttribute("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount,
        /// <summary>
        /// Uncancel and cancel prompts differ only in their verb, and each takes the quotation in
        /// {0}.
        /// </summary>
        [DefaultStringAttribute("Do you really want to uncancel Quotation {0} ?")]
        ConfirmMessage_UncanceledQuotation,
        [DefaultStringAttribute("Do you really want to cancel Quotation {0} ?")]
        ConfirmMessage_CancelQuotation,
        /// <summary>
        /// A newline escape followed by a space puts {0} on its own line, indented by one space.
        /// The view, approve and delete prompts below use the same layout.
        /// </summary>
        [DefaultStringAttribute("Are you sure you want to edit the following Quotation?\n {0}")]
        ConfirmMessage_EditfollowingQuotation,
        [DefaultStringAttribute("Are you sure you want to view the following Quotation?\n {0}")]
        ConfirmMessage_ViewfollowingQuotation,
        /// <summary>
        /// Holds two newline escapes, so the note sits on the second line and {0} on the third.
        /// </summary>
        [DefaultStringAttribute("Are you sure you want to approve the following Quotation?\n(Note: If the quotation already approved, then it will not approve again)\n {0}")]
        ConfirmMessage_ApprovefollowingQuotation,
        [DefaultStringAttribute("Are you sure you want to delete the following Quotation?\n {0}")]
        ConfirmMessage_DeletefollowingQuotation,
        #endregion

        #region Captions
        [DefaultStringAttribute("Open Main Listing Window")]
        Code_OpenMainListingWindow,
        [DefaultStringAttribute("Subsequent Open Edit Window")]
        Code_SubsequentOpenEditWindow,
        [DefaultStringAttribute("First Time Create Edit Window")]
        Code_FirstTimeCreateEditWindow,
        /// <summary>
        /// {0} is appended after "Approved by", for example "ADMIN" gives "Approved by ADMIN".
        /// </summary>
        [DefaultStringAttribute("Approved by {0}")]
        Code_ApprovedBy,
        [DefaultStringAttribute("Show Footer")]
        Code_ShowFooter,
        [DefaultStringAttribute("Close")]
        Code_Close,
        [DefaultStringAttribute("Cancel")]
        Code_Cancel,
        /// <summary>
        /// On controls that treat '&amp;' as a mnemonic marker, the ampersand is hidden and the
        /// letter after it becomes the access key. This text therefore shows as "Uncancel Document"
        /// with c as the key.
        /// </summary>
        [DefaultStringAttribute("Un&cancel Document")]
        Code_UncancelDocument,
        /// <summary>
        /// Same marker here: the text shows as "Cancel Document" with C as the key. This differs
        /// from the plain "Cancel" text just above.
        /// </summary>
        [DefaultStringAttribute("&Cancel Document")]
        Code_CancelDocument,
        [DefaultStringAttribute("View Quotation")]
        Code_ViewQuotation,
        [DefaultStringAttribute("Edit Quotation")]
        Code_EditQuotation,
        [DefaultStringAttribute("New Quotation")]
        Code_NewQuotation,
        /// <summary>
        /// Two placeholders: {0} is placed before the dash and {1} inside the brackets. For
        /// example, "New Quotation" and "QT-00002" give "New Quotation - [Next Possible No:
        /// QT-00002]".
        /// </summary>
        [DefaultStringAttribute("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        [DefaultStringAttribute("Confirm")]
        Code_Confirm,
        [DefaultStringAttribute("Save document")]
        Code_SaveDocument,
        [DefaultStringAttribute("Retrieve Discount")]
        Code_RetrieveDiscount,
        [DefaultStringAttribute("Show Instant Info")]
        Code_ShowInstantInfo,
        /// <summary>
        /// The basic and advanced texts name the mode being switched to, not the current one.
        /// </summary>
        [DefaultStringAttribute("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultStringAttribute("Switch To Advanced Options")]
        Code_AdvancedOptions,
        /// <summary>
        /// Hide and show options share the '&amp;O' marker, so either text gives the same access
        /// key.
        /// </summary>
        [DefaultStringAttribute("Hide &Options")]
        Code_HideOptions,
        [DefaultStringAttribute("Show &Options")]
        Code_ShowOptions,
        [DefaultStringAttribute("Batch Print Quotation / Print Quotation Listing")]
        Code_Batch_PrintQuotationListing,
        [DefaultStringAttribute("Print Outstanding Quotation Listing")]
        Code_PrintOutstandingQuotationListing,
        [DefaultStringAttribute("Print Quotation Detail Listing")]
        Code_PrintQuotationDetailListing,
        [DefaultStringAttribute("Print Outstanding Ouotation Detail Listing")]
        Code_PrintOutstandingQuotationDetailListing,
        #endregion

        #region Info Message

        /// <summary>
        /// Info messages ask for a missing or invalid entry. Only the transfer-status and UOM texts
        /// in this region take an argument.
        /// </summary>
        [DefaultStringAttribute("Please Fill in the Debtor Name.")]
        InfoMessage_DebtorName,

        [DefaultStringAttribute("Please Fill in a Quotation No.")]
        InfoMessage_QuotationNo,

        [DefaultStringAttribute("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,

        [DefaultStringAttribute("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,

        /// <summary>
        /// The newline escape moves the parenthesised hint to a second line.
        /// </summary>
        [DefaultStringAttribute("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,

        /// <summary>
        /// {0} follows "Quotation" and takes the quotation shown.
        /// </summary>
        [DefaultStringAttribute("View Quotation {0} Transfer Status.")]
        InfoMessage_QuotationTransferStatus,

        /// <summary>
        /// Uses a carriage-return plus newline escape pair, unlike the bare newline used elsewhere.
        /// A space then comes before {0}, which takes the list of items.
        /// </summary>
        [DefaultStringAttribute("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,

        /// <summary>
        /// The two tooltip texts sit inside the info region; their position still fixes their
        /// numeric values.
        /// </summary>
        [DefaultStringAttribute("Edit Discount Line")]
        ToolTipEditDiscountLine,

        [DefaultStringAttribute("Add Discount Line")]
        ToolTipAddDiscountLine,

        [DefaultStringAttribute("Please select A Debtor first")]
        InfoMessage_SelectDebtor,

        [DefaultStringAttribute("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,
        [DefaultStringAttribute("There is no item(s) to apply!")]
        InfoMessage_NoItem,
        [DefaultStringAttribute("Please check at least one check box to update the column.")]
        InfoMessage_TickCheckBoxToUpdate,

        #endregion

        #region Form Button Captions
        /// <summary>
        /// The only member of its region; the declaration order across regions still decides its
        /// value.
        /// </summary>
        [DefaultStringAttribute("Master Search Fields")]
        Code_MasterSearchFields,
        #endregion

        #region Column Names
        /// <summary>
        /// The column-name texts carry no placeholders, apart from the last entry of this region.
        /// </summary>
        [DefaultStringAttribute("Quotation")]
        Code_Quotation,
        [DefaultStringAttribute("Quotation No")]
        Code_QuotationNo,
        [DefaultStringAttribute("Quotation Date")]
        Code_QuotationDate,
        [DefaultStringAttribute("Debtor Code")]
        Code_DebtorCode,
        [DefaultStringAttribute("Credit Term")]
        Code_CreditTerm,
        [DefaultStringAttribute("Sales Agent")]
        Code_SalesAgent,
        [DefaultStringAttribute("Ship Via")]
        Code_ShipVia,
        [DefaultStringAttribute("Shipping Info")]
        Code_ShippingInfo,
        [DefaultStringAttribute("Debtor Name")]
        Code_DebtorName,
        [DefaultStringAttribute("Phone")]
        Code_Phone,
        [DefaultStringAttribute("Fax")]
        Code_Fax,
        [DefaultStringAttribute("Attention")]
        Code_Attention,
        [DefaultStringAttribute("Ref.")]
        Code_Ref,
        [DefaultStringAttribute("Description")]
        Code_Description,
        [DefaultStringAttribute("Branch Code")]
        Code_BranchCode,
        /// <summary>
        /// Member names use InvAddr while the texts read Address 1 to 4. The delivery set below
        /// uses DeliverAddr with "Delivery Address" texts.
        /// </summary>
        [DefaultStringAttribute("Address 1")]
        Code_InvAddr1,
        [DefaultStringAttribute("Address 2")]
        Code_InvAddr2,
        [DefaultStringAttribute("Address 3")]
        Code_InvAddr3,
        [DefaultStringAttribute("Address 4")]
        Code_InvAddr4,
        [DefaultStringAttribute("Delivery Address 1")]
        Code_DeliverAddr1,
        [DefaultStringAttribute("Delivery Address 2")]
        Code_DeliverAddr2,
        [DefaultStringAttribute("Delivery Address 3")]
        Code_DeliverAddr3,
        [DefaultStringAttribute("Delivery Address 4")]
        Code_DeliverAddr4,
        [DefaultStringAttribute("Delivery Phone")]
        Code_DeliverPhone,
        [DefaultStringAttribute("Delivery Fax")]
        Code_DeliverFax,
        [DefaultStringAttribute("Delivery Contact")]
        Code_DeliverContact,
        [DefaultStringAttribute("Sales Exemption No.")]
        Code_SalesExemptionNo,
        [DefaultStringAttribute("Sales Exemption Expiry Date")]
        Code_SalesExemptionExpiryDate,
        [DefaultStringAttribute("Total")]
        Code_Total,
        /// <summary>
        /// The footer members end in Amount, but their texts show only "Footer 1" to "Footer 3".
        /// </summary>
        [DefaultStringAttribute("Footer 1")]
        Code_Footer1Amount,
        [DefaultStringAttribute("Footer 2")]
        Code_Footer2Amount,
        [DefaultStringAttribute("Footer 3")]
        Code_Footer3Amount,
        [DefaultStringAttribute("Currency Code")]
        Code_CurrencyCode,
        [DefaultStringAttribute("Currency Rate")]
        Code_CurrencyRate,
        /// <summary>
        /// Declared without the Code_ prefix its neighbours share, so any reference must use
        /// ToTaxCurrencyRate as written.
        /// </summary>
        [DefaultStringAttribute("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultStringAttribute("Net Total")]
        Code_NetTotal,
        [DefaultStringAttribute("Local Net Total")]
        Code_LocalNetTotal,
        [DefaultStringAttribute("Tax")]
        Code_Tax,
        /// <summary>
        /// The member says TaxType while its text reads "Tax Code".
        /// </summary>
        [DefaultStringAttribute("Tax Code")]
        Code_TaxType,
        [DefaultStringAttribute("Tax Rate")]
        Code_TaxRate,
        [DefaultStringAttribute("Note")]
        Code_Note,
        [DefaultStringAttribute("Remark 1")]
        Code_Remark1,
        [DefaultStringAttribute("Remark 2")]
        Code_Remark2,
        [DefaultStringAttribute("Remark 3")]
        Code_Remark3,
        [DefaultStringAttribute("Remark 4")]
        Code_Remark4,
        [DefaultStringAttribute("Ref. Doc. No.")]
        Code_RefDocNo,
        [DefaultStringAttribute("Sales Location")]
        Code_SalesLocation,
        [DefaultStringAttribute("Created User")]
        Code_CreatedUser,
        [DefaultStringAttribute("Last Modified User")]
        Code_LastModifiedUser,
        [DefaultStringAttribute("Approval User ID")]
        Code_ApprovalUserID,
        [DefaultStringAttribute("Created Timestamp")]
        Code_CreatedTimestamp,
        [DefaultStringAttribute("Last Modified Time")]
        Code_LastModifiedTime,
        [DefaultStringAttribute("Cancelled Document")]
        Code_CancelledDocument,
        [DefaultStringAttribute("Transferable Document")]
        Code_TransferableDocument,
        /// <summary>
        /// The text is the two letters "CC", which stay the same wherever no translation replaces
        /// them.
        /// </summary>
        [DefaultStringAttribute("CC")]
        Code_CC,
        [DefaultStringAttribute("Payment Term")]
        Code_PaymentTerm,
        [DefaultStringAttribute("Delivery Term")]
        Code_DeliveryTerm,
        [DefaultStringAttribute("Validity")]
        Code_Validity,
        [DefaultStringAttribute("Your Ref.")]
        Code_YourRef,
        [DefaultStringAttribute("Detail Search Fields")]
        Code_DetailSearchFields,
        [DefaultStringAttribute("Item Code")]
        Code_ItemCode,
        [DefaultStringAttribute("Item Description")]
        Code_ItemDescription,
        [DefaultStringAttribute("Item Further Description")]
        Code_ItemFurtherDescription,
        [DefaultStringAttribute("Location")]
        Code_Location,
        [DefaultStringAttribute("Project")]
        Code_Project,
        [DefaultStringAttribute("Department")]
        Code_Department,
        [DefaultStringAttribute("UOM")]
        Code_UOM,
        [DefaultStringAttribute("Quantity")]
        Code_Quantity,
        [DefaultStringAttribute("Unit Cost")]
        Code_UnitCost,
        [DefaultStringAttribute("Sub-Total")]
        Code_SubTotal,
        [DefaultStringAttribute("Delivery Date")]
        Code_DeliveryDate,
        [DefaultStringAttribute("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate,
        [DefaultStringAttribute("Numbering")]
        Code_Numbering,
        /// <summary>
        /// Has no Code_ prefix and is the only column-region entry with a placeholder. {0} comes
        /// after the colon, for example "Yes" gives "Include Approved Doc: Yes".
        /// </summary>
        [DefaultStringAttribute("Include Approved Doc: {0}")]
        IncludeApprovedDoc,

        #endregion
    }
}
