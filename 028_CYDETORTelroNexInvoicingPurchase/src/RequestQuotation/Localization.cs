using System.Collections.Generic;
using System.Linq;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    #region RequestQuotationReportTypeOption

    /// <summary>
    /// Report types offered for Request Quotation printing. Declaration order fixes the underlying
    /// values (0 and 1), so reordering changes any value stored or compared as a number.
    /// </summary>
    [LocalizableString]
    public enum RequestQuotationReportTypeOption
    {
        /// <summary>
        /// The DefaultString text is the English fallback used when the localization layer has no
        /// translation for this member.
        /// </summary>
        [DefaultString("Batch Print Request Quotation")]
        BatchPrintRequestQuotation,										// "Batch Print Request Quotation"
        [DefaultString("Print Request Quotation Listing")]
        PrintRequestQuotationListing,									// "Print Request Quotation Listing"
    }

    #endregion

    #region RequestQuotationString

    // [user]: {0}
    // [RequestQuotationDocumentNo]: {1}
    [LocalizableString]
    public enum RequestQuotationString
    {
        /// <summary>
        /// Log and caption texts. {0} is the user and {1} the document number, as the header notes;
        /// callers must pass arguments in that order or the names swap in the log.
        /// </summary>
        [DefaultString("{0} opened Request Quotation List window.")]
        OpenedRequestQuotationListWindow, 				// "{0} opened Request Quotation List window."

        /// <summary>
        /// Only one placeholder here, so {0} is the document number, not the user, unlike the log
        /// entries around it.
        /// </summary>
        [DefaultString("Request Quotation {0}")]
        RequestQuotation, 							// "Request Quotation {0}"

        [DefaultString("{0} viewed Request Quotation {1} in edit mode.")]
        ViewRequestQuotationInEditMode, 				// "{0} viewed Request Quotation {1} in edit mode."

        [DefaultString("{0} viewed Request Quotation {1}.")]
        ViewRequestQuotation, 						// "{0} viewed Request Quotation {1}."

        /// <summary>
        /// Present tense ("cancels") differs from the past-tense entries; the text is stored as
        /// shown, so keep it unless translations are updated too.
        /// </summary>
        [DefaultString("{0} cancels Request Quotation {1}.")]
        CancelRequestQuotation, 						// "{0} cancels Request Quotation {1}."

        [DefaultString("{0} un-cancels Request Quotation {1}.")]
        UncancelRequestQuotation, 					// "{0} un-cancels Request Quotation {1}."

        [DefaultString("{0} edited Request Quotation {1}.")]
        EditedRequestQuotation, 						// "{0} edited Request Quotation {1}."

        [DefaultString("{0} opened Print Request Quotation Detail Listing window.")]
        OpenedPrintRequestQuotationDetailListingWindow, 	// "{0} opened Print Request Quotation Detail Listing window."

        [DefaultString("{0} inquired on Print Request Quotation Detail Listing.")]
        InquiredPrintRequestQuotationDetailListing, 	// "{0} inquired on Print Request Quotation Detail Listing."

        /// <summary>
        /// Plain title with no placeholder, unlike the "opened"/"inquired" entries that need the
        /// user name.
        /// </summary>
        [DefaultString("Request Quotation Detail Listing")]
        RequestQuotationDetailListing, 				// "Request Quotation Detail Listing"

        [DefaultString("{0} opened Print Request Quotation Listing window.")]
        OpenedPrintRequestQuotationListingWindow,       // ("{0} opened Print Request Quotation Listing window."
        
        [DefaultString("{0} inquired on Print Request Quotation Listing.")]
        InquiredPrintRequestQuotationListing,       //("{0} inquired on Print Request Quotation Listing."
        
        /// <summary>
        /// Shares its member name with RequestQuotationReportTypeOption.BatchPrintRequestQuotation
        /// but lives in another enum, so its value and text are independent of that option.
        /// </summary>
        [DefaultString("Batch Request Quotation")]
        BatchPrintRequestQuotation, 					// "Batch Request Quotation"
        
        /// <summary>
        /// The text drops "Print", unlike the option of the same name in
        /// RequestQuotationReportTypeOption.
        /// </summary>
        [DefaultString("Request Quotation Listing")]
        PrintRequestQuotationListing,                   //("Request Quotation Listing"

        [DefaultString("{0} opened Print Outstanding Request Quotation Detail Listing window.")]
        OpenedPrintOutstandingRequestQuotationDetailListingWindow,        //("{0} opened Print Outstanding Request Quotation Detail Listing window."

        [DefaultString("{0} inquired on Print Outstanding Request Quotation Detail Listing.")]
        InquiredPrintOutstandingRequestQuotationDetailListing,        //("{0} inquired on Print Outstanding Request Quotation Detail Listing."
        
        [DefaultString("Outstanding Request Quotation Detail Listing")]
        OutstandingRequestQuotationDetailListing,        //("Outstanding Request Quotation Detail Listing"

        [DefaultString("{0} opened Print Outstanding Request Quotation Listing window.")]
        OpenedPrintOutstandingRequestQuotationListingWindow,        //("{0} opened Print Outstanding Request Quotation Listing window."

        [DefaultString("{0} inquired on Print Outstanding Request Quotation Listing.")]
        InquiredPrintOutstandingRequestQuotationListing,        //("{0} inquired on Print Outstanding Request Quotation Listing."
        
        [DefaultString("Outstanding Request Quotation Listing")]
        OutstandingRequestQuotationListing,        //("Outstanding Request Quotation Listing"


        /// <summary>
        /// These three log entries take both {0} (user) and {1} (document number).
        /// </summary>
        [DefaultString("{0} created new Request Quotation {1}.")]
        CreateNewRequestQuotation, 					// "{0} created new Request Quotation {1}."

        [DefaultString("{0} updated Request Quotation {1}.")]
        UpdatedRequestQuotation,	  					// "{0} updated Request Quotation {1}."

        [DefaultString("{0} deleted Request Quotation {1}.")]
        DeletedRequestQuotation, 						// "{0} deleted Request Quotation {1}."

    }

    #endregion

    #region RequestQuotationStringId

    /// <summary>
    /// Captions, prompts and messages for the Request Quotation screens. Members are grouped by
    /// region only for reading; regions do not affect the enum values.
    /// </summary>
    [LocalizableString]
    public enum RequestQuotationStringId
    {
        #region view request quotation

        #region transfer status

        [DefaultString("Cancelled")]
        Cancelled,

        /// <summary>
        /// "Full" and "Partial" entries come in pairs; keep both when changing the wording so the
        /// two statuses stay parallel.
        /// </summary>
        [DefaultString("Full Transfered To")]
        FullTransferedTo,

        [DefaultString("Partial Transfer To")]
        PartialTransferTo,

        [DefaultString("Detail")]
        Detail,

        [DefaultString("Full Transfer Status")]
        FullTransferStatus,

        [DefaultString("Partial Transfer Status")]
        PartialTransferStatus,

        #endregion

        #endregion

        #region Message

        #region InfoMessage

        /// <summary>
        /// Shown when a save finds the record changed by another user, so the save is not applied.
        /// </summary>
        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,

        /// <summary>
        /// The text has a CRLF before {0}, so the item list starts on its own line; {0} may itself
        /// span several lines.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM, //The following items are does not have the selected UOM.

        #endregion

        #region ErrorMessage

        /// <summary>
        /// These read-only messages mention Sales Order and Invoice; the text is used exactly as
        /// written, whatever screen raises it.
        /// </summary>
        [DefaultString("Cannot cancel read-only Sales Order.")]
        ErrorMessage_UnableCancel,//You are unable to cancel read-only Sales Order

        [DefaultString("Cannot save read-only Sales Order.")]
        ErrorMessage_UnableSave,//You are unable to save read-only Sales Order

        [DefaultString("Cannot edit read-only Sales Order.")]
        ErrorMessage_UnableEdit,//You are unable to edit read-only Sales Order

        [DefaultString("Cannot edit read-only Invoice.")]
        ErrorMessage_UnableEditInvoice,//You are unable to Edit readonly Invoice

        [DefaultString("Cannot import into read-only Sales Order.")]
        ErrorMessage_UnableImport,//You are unable to import into read-only Sales Order

        /// <summary>
        /// Both testing-record messages need existing master data (a stock item, a creditor) before
        /// test rows can be generated.
        /// </summary>
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,

        [DefaultString("No Creditor, cannot pump in testing records.")]
        ErrorMessage_NoCreditor,

        /// <summary>
        /// {0} is the server type that was rejected.
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]
        ErrorMessage_InvalidServerType,//Server type: {0} not supported.

        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,	//"Cannot find record, the record might be deleted."

        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,	//"No record was selected."

        /// <summary>
        /// {0} is a whole message; the "\n" puts "Please try again." on a second line. Example: {0}
        /// = "No record was selected." gives two lines.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,

        [DefaultString("No Request Quotation is selected.")]
        ErrorMessage_RequestQuotationDoesNotSelected,	//"No Request Quotation is selected"

        /// <summary>
        /// ShowMessage_ prefix although it sits among the ErrorMessage_ entries; the prefix is only
        /// part of the name.
        /// </summary>
        [DefaultString("No Outstanding Request Quotation record was selected.")]
        ShowMessage_OutstandingRQDoesNotSelected,

        [DefaultString("No Request Quotation Detail record was selected.")]
        ErrorMessage_RequestQuotationDetailRecordDoesNotSelected, //"No Request Quotation Detail record was selected."

        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,

        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,	//"Invalid Qty."

        [DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,	//"Invalid Unit Price."

        /// <summary>
        /// {0} is a row count. Example: 3 gives "(If apply, total 3 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,			//"(If apply, total {0} row(s) will be updated.)"

        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,	//"The document is successfully deleted.")

        /// <summary>
        /// {0} is the number of deleted records. Example: 5 gives "5 record(s) are successfully
        /// deleted."
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,//{0} record(s) are successfully deleted.

        #endregion

        #endregion

        #region Confirm Messsage

        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,	//"Do you want to change the detail location to this new location?"

        /// <summary>
        /// {0} is the document number; the text keeps a space before the question mark.
        /// </summary>
        [DefaultString("Do you really want to delete Request Quotation {0} ?")]
        ConfirmMessage_DeleteRequestQuotation,			   //"Do you really want to delete Request Quotation {0} ?"

        [DefaultString("The Request Quotation address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?")]
        ConfirmMessage_RequestQuotationAddressNotSame,		//"The Request Quotation address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?"

        /// <summary>
        /// The "\n" puts the inactive codes in brackets on a second line; {0} holds the item codes
        /// as one string.
        /// </summary>
        [DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_InactiveItemCode,		//"The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})"

        [DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic,		//"Do you want to apply default GST Logic?"

        [DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_UpdateUnitPriceAndDiscount,		//"Do you want to update Item Unit Price and Discount base on Auto Price Rule?"

        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified,	//"No detail item was specified, do you still want to save?"

        [DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount,	//"This doc is zero amount, do you still want to save?"

        /// <summary>
        /// Two-line confirmation; the second line tells the user where full transfer can be
        /// unchecked.
        /// </summary>
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem,

        [DefaultString("Do you really want to uncancel Request Quotation {0} ?")]
        ConfirmMessage_UncanceledRequestQuotation,		//"Do you really want to uncancel Request Quotation {0} ?"

        [DefaultString("Do you really want to cancel Request Quotation {0} ?")]
        ConfirmMessage_CancelRequestQuotation,	  	  //"Do you really want to cancel Request Quotation {0} ?"

        /// <summary>
        /// {0} follows a line break, so a multi-line list of documents shows under the question.
        /// The view and delete prompts below use the same layout.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Request Quotation?\n {0}")]
        ConfirmMessage_EditfollowingRequestQuotation,			//"Are you sure you want to edit the following Request Quotation?\n {0}"

        [DefaultString("Are you sure you want to view the following Request Quotation?\n {0}")]
        ConfirmMessage_ViewfollowingRequestQuotation,			//"Are you sure you want to view the following Request Quotation?\n {0}"

        [DefaultString("Are you sure you want to delete the following Request Quotation?\n {0}")]
        ConfirmMessage_DeletefollowingRequestQuotation,			//"Are you sure you want to delete the following Request Quotation?\n {0}"

        #endregion

        #region Code

        [DefaultString("Retrieve Discount")]
        Code_RetrieveDiscount,		// "Retrieve Discount"

        [DefaultString("Show Footer")]
        Code_ShowFooter,	//"Show Footer"

        [DefaultString("Close")]
        Code_Close,	//"Close"

        [DefaultString("Cancel")]
        Code_Cancel,	//"Cancel"

        /// <summary>
        /// "&amp;" marks the next letter as the keyboard access key on buttons and menus, so "c" in
        /// Uncancel and "C" in Cancel. Keep the two keys distinct if either is renamed.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument, //"Un&cancel Document"
        
        [DefaultString("&Cancel Document")]
        Code_CancelDocument, //"&Cancel Document"

        [DefaultString("View Request Quotation")]
        Code_ViewRequestQuotation,		// "View Request Quotation"
        
        [DefaultString("Edit Request Quotation")]
        Code_EditRequestQuotation,	   // "Edit Request Quotation"
        
        [DefaultString("New Request Quotation")]
        Code_NewRequestQuotation,  //"New Request Quotation"

        /// <summary>
        /// {0} is a caption and {1} the number expected next. Example: "New Request Quotation" and
        /// 12 give "New Request Quotation - [Next Possible No: 12]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,  // "{0} - [Next Possible No: {1}]"

        [DefaultString("Confirm")]
        Code_Confirm,  //"Confirm"

        [DefaultString("Show Instant Info")]
        Code_ShowInstantInfo,	//"Show Instant Info"

        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,	//"Switch To Basic Options"

        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,	//"Switch To Advanced Options"

        /// <summary>
        /// Hide and Show options share the access key "O", so only one of them should be visible at
        /// a time.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,	//"Hide &Options"

        [DefaultString("Show &Options")]
        Code_ShowOptions,	//"Show &Options"
        
        /// <summary>
        /// The slash joins both RequestQuotationReportTypeOption entries into one caption.
        /// </summary>
        [DefaultString("Batch Print Request Quotation/ Print Request Quotation Listing")]
        Code_Batch_PrintRequestQuotationListing,		// "Batch Print Request Quotation/ Print Request Quotation Listing"

        [DefaultString("Print Request Quotation Detail Listing")]
        Code_PrintRequestQuotationDetailListing,		// "Print Request Quotation Detail Listing"

        [DefaultString("Print Outstanding Request Quotation Listing")]
        Code_PrintOutstandingRequestQuotationListing,	//"Print Outstanding Request Quotation Listing"

        [DefaultString("Print Outstanding Request Quotation Detail Listing")]
        Code_PrintOutstandingRequestQuotationDetailListing,   //"Print Outstanding Request Quotation Detail Listing"


        /// <summary>
        /// These InfoMessage_ members sit in the Code region; regions do not change how they are
        /// looked up.
        /// </summary>
        [DefaultString("Please Fill in the Creditor Name.")]
        InfoMessage_CreditorName,

        [DefaultString("Please Fill in a Request Quotation No.")]
        InfoMessage_RequestQuotationNo,

        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,

        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,

        /// <summary>
        /// The "\n" moves the bracketed note onto its own line.
        /// </summary>
        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,

        /// <summary>
        /// {0} is the document number.
        /// </summary>
        [DefaultString("View Request Quotation {0} Transfer Status.")]
        InfoMessage_RequestQuotationTransferStatus,	  //"View Request Quotation {0} Transfer Status."

        [DefaultString("Edit Discount Line")]
        ToolTipEditDiscountLine,	  //"Edit Discount Line"

        [DefaultString("Add Discount Line")]
        ToolTipAddDiscountLine,	  //"Add Discount Line"

        [DefaultString("Please select A Creditor first")]
        InfoMessage_SelectCreditor,	//"Please select A Creditor first"

        [DefaultString("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,	//"Please select a report type."

        [DefaultString("There is no item(s) to apply!")]
        InfoMessage_NoItem,	//"There is no item(s) to apply!"

        [DefaultString("Please check at least one check box to update the column.")]
        InfoMessage_TickCheckBoxToUpdate,	//"Please check at least one check box to update the column."

        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields, //"Master Search Fields"

        [DefaultString("Request Quotation")]
        Code_RequestQuotation, //"Request Quotation"

        [DefaultString("Request Quotation No.")]
        Code_RequestQuotationNo, //"Request Quotation No."

        [DefaultString("Request Quotation Date")]
        Code_RequestQuotationDate, //"Request Quotation Date"

        [DefaultString("Creditor Code")]
        Code_CreditorCode, //"Creditor Code"

        [DefaultString("Credit Term")]
        Code_CreditTerm, //"Credit Term"

        [DefaultString("Purchase Agent")]
        Code_PurchaseAgent, //"Purchase Agent"

        [DefaultString("Creditor Name")]
        Code_CreditorName, //"Creditor Name"

        [DefaultString("Phone")]
        Code_Phone, //"Phone"

        [DefaultString("Fax")]
        Code_Fax, //"Fax"

        [DefaultString("Attention")]
        Code_Attention, //"Attention"

        [DefaultString("Ref.")]
        Code_Ref, //"Ref."

        [DefaultString("Description")]
        Code_Description, //"Description"

        /// <summary>
        /// The InvAddr members are captioned "Address", without "Invoice", in this enum.
        /// </summary>
        [DefaultString("Address 1")]
        Code_InvAddr1, //"Address 1"

        [DefaultString("Address 2")]
        Code_InvAddr2, //"Address 2"

        [DefaultString("Address 3")]
        Code_InvAddr3, //"Address 3"

        [DefaultString("Address 4")]
        Code_InvAddr4, //"Address 4"

        [DefaultString("Delivery Address 1")]
        Code_DeliverAddr1, //"Delivery Address 1"

        [DefaultString("Delivery Address 2")]
        Code_DeliverAddr2, //"Delivery Address 2"

        [DefaultString("Delivery Address 3")]
        Code_DeliverAddr3, //"Delivery Address 3"

        [DefaultString("Delivery Address 4")]
        Code_DeliverAddr4, //"Delivery Address 4"

        [DefaultString("Delivery Phone")]
        Code_DeliveryPhone, //"Delivery Phone"

        [DefaultString("Delivery Fax")]
        Code_DeliveryFax, //"Delivery Fax"

        [DefaultString("Delivery Contact")]
        Code_DeliveryContact, //"Delivery Contact"

        [DefaultString("Total")]
        Code_Total, //"Total"

        /// <summary>
        /// Footer captions show only the footer number, even though the member names end in Amount.
        /// </summary>
        [DefaultString("Footer 1")]
        Code_Footer1Amount, //"Footer 1"

        [DefaultString("Footer 2")]
        Code_Footer2Amount, //"Footer 2"

        [DefaultString("Footer 3")]
        Code_Footer3Amount, //"Footer 3"

        [DefaultString("Currency Code")]
        Code_CurrencyCode, //"Currency Code"

        [DefaultString("Currency Rate")]
        Code_CurrencyRate, //"Currency Rate"

        /// <summary>
        /// The only member here without a Code_ prefix; callers refer to it by this exact name.
        /// </summary>
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,	//"To Tax Currency Rate"

        [DefaultString("Batch No.")]
        Code_BatchNo, //"Batch No."

        [DefaultString("Net Total")]
        Code_NetTotal, //"Net Total"

        [DefaultString("Local Net Total")]
        Code_LocalNetTotal, //"Local Net Total"

        [DefaultString("Tax")]
        Code_Tax, //"Tax"

        /// <summary>
        /// The member is named TaxType but the caption reads "Tax Code".
        /// </summary>
        [DefaultString("Tax Code")]
        Code_TaxType, //"Tax Code"

        [DefaultString("Tax Rate")]
        Code_TaxRate, //"Tax Rate"

        [DefaultString("Note")]
        Code_Note, //"Note"

        [DefaultString("Remark 1")]
        Code_Remark1, //"Remark 1"

        [DefaultString("Remark 2")]
        Code_Remark2, //"Remark 2"

        [DefaultString("Remark 3")]
        Code_Remark3, //"Remark 3"

        [DefaultString("Remark 4")]
        Code_Remark4, //"Remark 4"

        [DefaultString("Ref. Doc. No.")]
        Code_RefDocNo, //"Ref. Doc. No."

        [DefaultString("Purchase Location")]
        Code_PurchaseLocation, //"Purchase Location"

        [DefaultString("Created User")]
        Code_CreatedUser, //"Created User"

        [DefaultString("Last Modified User")]
        Code_LastModifiedUser, //"Last Modified User"

        [DefaultString("Created Timestamp")]
        Code_CreatedTimestamp, //"Created Timestamp"

        [DefaultString("Last Modified Time")]
        Code_LastModifiedTime, //"Last Modified Time"

        [DefaultString("Cancelled Document")]
        Code_CancelledDocument, //"Cancelled Document"

        [DefaultString("Transferable Document")]
        Code_TransferableDocument, //"Transferable Document"

        [DefaultString("Detail Search Fields")]
        Code_DetailSearchFields, //"Detail Search Fields"

        [DefaultString("Item Code")]
        Code_ItemCode, //"Item Code"

        [DefaultString("Item Description")]
        Code_ItemDescription, //"Item Description"

        [DefaultString("Item Further Description")]
        Code_ItemFurtherDescription, //"Item Further Description"

        [DefaultString("Location")]
        Code_Location, //"Location"

        [DefaultString("Project")]
        Code_Project, //"Project"

        [DefaultString("Department")]
        Code_Department, //"Department"

        [DefaultString("UOM")]
        Code_UOM, //"UOM"

        [DefaultString("Quantity")]
        Code_Quantity, //"Quantity"

        [DefaultString("Unit Cost")]
        Code_UnitCost, //"Unit Cost"

        [DefaultString("Sub-Total")]
        Code_SubTotal, //"Sub-Total"

        [DefaultString("Delivery Date")]
        Code_DeliveryDate, //"Delivery Date"

        [DefaultString("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate, //"Estimated Delivery Date"

        [DefaultString("Numbering")]
        Code_Numbering, //"Numbering"

        #endregion
    }

    #endregion
}
