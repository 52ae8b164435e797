using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// Ids for the Cancel P/O screens. The //! lines repeat each default text in brackets and need
    /// to be kept in step when a default changes.
    /// </summary>
    [LocalizableString]
    public enum CancelPOStringId
    {
        // ------------------------------------------------------------
        // Special String Id
        // ------------------------------------------------------------
        [DefaultString("Document Style Report Control")]
        DocumentStyleReportControl,

        //!----------------------------------
        //! Class - CancelPO
        //!----------------------------------
        //! Path - CancelPO
        //!----------------------------------
        [DefaultString("Cancelled")]
        Cancelled,

        //! (Unable to add partial transfer detail in read-only document.)
        [DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErrorMessage_UnableAddPartialTransfer,
        //! (If apply, total {0} row(s) will be updated.)
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        //! (Data was modified by other users. Save aborted.)
        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,
        //! (Invalid TransferFrom type in PerformItemPackageTransfer.)
        [DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]
        ErrorMessage_InvalidTransferFromtype,
        //! (Cannot cancel read-only Cancel P/O.)
        [DefaultString("Cannot cancel read-only Cancel P/O.")]
        ErrorMessage_UnableCancel,
        //! (Cannot save read-only Cancel P/O.)
        [DefaultString("Cannot save read-only Cancel P/O.")]
        ErrorMessage_UnableSave,
        //! (Cannot edit read-only Cancel P/O.)
        [DefaultString("Cannot edit read-only Cancel P/O.")]
        ErrorMessage_UnableEdit,
        //! (Cannot edit read-only Invoice.)
        [DefaultString("Cannot edit read-only Invoice.")]
        ErrorMessage_UnableEditInvoice,
        //! (Cannot import into read-only Cancel P/O.)
        [DefaultString("Cannot import into read-only Cancel P/O.")]
        ErrorMessage_UnableImport,
        /// <summary>
        /// Unlike its neighbours, this entry has no //! copy of its text.
        /// </summary>
        [DefaultString("Invalid creditor code. Please fill in the creditor code.")]
        ErrorMessage_InvalidCreditorCode,
        //! (Invalid document that wish to transfer.)
        [DefaultString("Invalid document that wish to transfer.")]
        ErrorMessage_UnableToTransfer,
        //! (No Stock Item, cannot pump in testing records.)
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,
        //! (No Creditor, cannot pump in testing records.)
        [DefaultString("No Creditor, cannot pump in testing records.")]
        ErrorMessage_NoCreditor,
        //! (Cannot find record, the record might be deleted.)
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        //! (Unable to find the document, it might be deleted by other users.)
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableToFindDocument,
        //! (No record was selected.)
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,
        //! (The following error occured during transfer:\n{0})
        [DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_ErrorOccursDuringTransfer,
        //! ({0}\nPlease try again.)
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        //! (No Cancel Purchase Order is selected.)
        [DefaultString("No Cancel Purchase Order is selected.")]
        ErrorMessage_CancelPODoesNotSelected,
        //! (No Cancel Purchase Order Detail record was selected.)
        [DefaultString("No Cancel Purchase Order Detail record was selected.")]
        ErrorMessage_CancelPODetailRecordDoesNotSelected,
        //! (One of the records was deleted, operation aborted.)
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        //! (Cannot have Different Creditor Code!)
        [DefaultString("Cannot have Different Creditor Code!")]
        ErrorMessage_DifferentCreditorCode,
        //! (New quantity is more than remaining quantity in Item Code {0})
        [DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
        ErrorMessage_NewQtyMoreThanRemainingQty,
        //! (Cannot have Different Customer Code in Item Detail.)
        [DefaultString("Cannot have Different Customer Code in Item Detail.")]
        ErrorMessage_DifferentCustomerCode,
        //! (Empty UOM for Item Code {0})
        [DefaultString("Empty UOM for Item Code {0}")]
        ErrorMessage_EmptyUOM,
        //! (Empty quantity for Item Code {0})
        [DefaultString("Empty quantity for Item Code {0}")]
        ErrorMessage_EmptyQuantity,
        //! (Invalid quantity for Item Code {0})
        [DefaultString("Invalid quantity for Item Code {0}")]
        ErrorMessage_InvalidQuantityForItemCode,
        //! (Invalid FOC quantity for Item Code {0})
        [DefaultString("Invalid FOC quantity for Item Code {0}")]
        ErrorMessage_InvalidFOCQuantity,
        //! (Invalid UOM for Item Code {0})
        [DefaultString("Invalid UOM for Item Code {0}")]
        ErrorMessage_InvalidUOM,
        //! (Document {0} have been transfered to this document.)
        [DefaultString("Document {0} have been transfered to this document.")]
        ShowMessage_DocumentHasBeenTransfered,
        //! (There is not thing to transfer.)
        [DefaultString("There is not thing to transfer.")]
        ShowMessage_NothingToTransfer,
        //! (The document is successfully deleted.)
        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,
        //! ({0} record(s) are successfully deleted.)
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,

        //! (Do you want to change the detail location to this new location?)
        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,
        //! (Do you really want to delete Cancel P/O {0} ?)
        [DefaultString("Do you really want to delete Cancel P/O {0} ?")]
        ConfirmMessage_DeleteCancelPO,
        //! (The Cancel PO address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?)
        [DefaultString("The Cancel PO address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?")]
        ConfirmMessage_CancelPOAddressNotSame,
        //! (The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0}))
        [DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_InactiveItemCode,
        //! (Do you want to apply default GST Logic?)
        [DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic,
        //! (Do you want to update Item Unit Price and Discount base on Auto Price Rule?)
        [DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_UpdateUnitPriceAndDiscount,
        //! (No detail item was specified, do you still want to save?)
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified,
        //! (This doc is zero amount, do you still want to save?)
        [DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount,
        //! (You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.))
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem,
        //! (Do you really want to uncancel Cancel P/O {0} ?)
        [DefaultString("Do you really want to uncancel Cancel P/O {0} ?")]
        ConfirmMessage_UncanceledCancelPO,
        //! (Do you really want to cancel Cancel P/O {0} ?)
        [DefaultString("Do you really want to cancel Cancel P/O {0} ?")]
        ConfirmMessage_CancelCancelPO,
        //! (Are you sure you want to edit the following Cancel Purchase Order?\n {0})
        [DefaultString("Are you sure you want to edit the following Cancel Purchase Order?\n {0}")]
        ConfirmMessage_EditfollowingCancelPO,
        //! (Are you sure you want to view the following Cancel Purchase Order?\n {0})
        [DefaultString("Are you sure you want to view the following Cancel Purchase Order?\n {0}")]
        ConfirmMessage_ViewfollowingCancelPO,
        //! (Are you sure you want to delete the following Cancel Purchase Order?\n {0})
        [DefaultString("Are you sure you want to delete the following Cancel Purchase Order?\n {0}")]
        ConfirmMessage_DeletefollowingCancelPO,

        //! (Close)
        [DefaultString("Close")]
        Code_Close,
        //! (Cancel)
        [DefaultString("Cancel")]
        Code_Cancel,
        //! (Un&cancel Document)
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        //! (&Cancel Document)
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        //! (View Cancel P/O - [{0}])
        [DefaultString("View Cancel P/O - [{0}]")]
        Code_ViewCancelPO,
        //! (Edit Cancel P/O - [{0}])
        [DefaultString("Edit Cancel P/O - [{0}]")]
        Code_EditCancelPO,
        //! (New Cancel P/O)
        [DefaultString("New Cancel P/O")]
        Code_NewCancelPO,
        //! ({0} - [Next Possible No: {1}])
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        //! (Confirm)
        [DefaultString("Confirm")]
        Code_Confirm,
         //! (Switch To Basic Options)
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
         //! (Switch To Advanced Options)
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
         //! (Hide &Options)
        [DefaultString("Hide &Options")]
        Code_HideOptions,
         //! (Show &Options)
        [DefaultString("Show &Options")]
        Code_ShowOptions,
         //! (Batch Print Cancel P/O / Print Cancel P/O Listing)
        [DefaultString("Batch Print Cancel P/O / Print Cancel P/O Listing")]
        Code_Batch_PrintCancelPOListing,
         //! (Print Cancel P/O Detail Listing)
        [DefaultString("Print Cancel P/O Detail Listing")]
        Code_PrintCancelPODetailListing,



        //! (Please Select A Creditor Code.)
        [DefaultString("Please Select A Creditor Code.")]
        InfoMessage_CreditorCode,
        //! (Please Fill in the Creditor Name.)
        [DefaultString("Please Fill in the Creditor Name.")]
        InfoMessage_CreditorName,
        //! (Please Fill in a Cancel P/O No.)
        [DefaultString("Please Fill in a Cancel P/O No.")]
        InfoMessage_CancelPONo,
        //! (Please select a Credit Term.)
        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,
        //! (Please Enter a Valid Currency Rate.)
        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,
        //! (Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master))
        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,
        //! ( You are not allow to change the creditor code because \n this document has transfered item(s)!)
        [DefaultString(" You are not allow to change the creditor code because \n this document has transfered item(s)!")]
        InfoMessage_UnableChange,
        //! (You are not allow to undo because \n this document has transfered item(s)!)
        [DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
        InfoMessage_UnableUndo,
        //! (Please select a report type.)
        [DefaultString("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,

        //--------------Master Group Fields-------------
        //! (Master Search Fields)
        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields,

        /// <summary>
        /// Master field captions for search and grid columns. Most take a Code_ prefix;
        /// ToTaxCurrencyRate does not, so look it up by that exact name.
        /// </summary>
        [DefaultString("Cancel P/O")]
        Code_CancelPO,
        [DefaultString("Cancel P/O No.")]
        Code_CancelPONo,
        [DefaultString("Cancel P/O Date")]
        Code_CancelPODate,
        [DefaultString("Creditor Code")]
        Code_CreditorCode,
        [DefaultString("Credit Term")]
        Code_CreditTerm,
        [DefaultString("Purchase Agent")]
        Code_PurchaseAgent,
        [DefaultString("Creditor Name")]
        Code_CreditorName,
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
        /// <summary>
        /// Member names use InvAddr while the captions read "Address", with no "Invoice" prefix.
        /// </summary>
        [DefaultString("Address 1")]
        Code_InvAddr1,
        [DefaultString("Address 2")]
        Code_InvAddr2,
        [DefaultString("Address 3")]
        Code_InvAddr3,
        [DefaultString("Address 4")]
        Code_InvAddr4,
        [DefaultString("Total")]
        Code_Total, 
        /// <summary>
        /// The members name amounts (Footer1Amt), but the captions show only "Footer N".
        /// </summary>
        [DefaultString("Footer 1")]
        Code_Footer1Amt, 
        [DefaultString("Footer 2")]
        Code_Footer2Amt, 
        [DefaultString("Footer 3")]
        Code_Footer3Amt, 
        
        [DefaultString("Currency Code")]
        Code_CurrencyCode, 
        [DefaultString("Currency Rate")]
        Code_CurrencyRate, 
        /// <summary>
        /// This is the one caption in the group without the Code_ prefix.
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
        /// Caption "Tax Code" on member Code_TaxType, the same pairing used in the cash purchase
        /// enums.
        /// </summary>
        [DefaultString("Tax Code")]
        Code_TaxType, 
        [DefaultString("Tax Rate")]
        Code_TaxRate, 
        [DefaultString("Note")]
        Code_Note,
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
        [DefaultString("Purchase Location")]
        Code_PurchaseLocation,

        

        [DefaultString("Created User")]
        Code_CreatedUser,
        [DefaultString("Last Modified User")]
        Code_LastModifiedUser,
        [DefaultString("Created Timestamp")]
        Code_CreatedTimestamp,
        [DefaultString("Last Modified Time")]
        Code_LastModifiedTime,
        /// <summary>
        /// Last master field. Detail captions follow after the next group heading.
        /// </summary>
        [DefaultString("Cancelled Document")]
        Code_CancelledDocument,

        //--------------Detail Group Fields-------------
        //! (Detail Search Fields)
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
        /// <summary>
        /// The caption is hyphenated here as "Sub-Total", unlike "Sub Total" in the cash purchase
        /// detail enum.
        /// </summary>
        [DefaultString("Sub-Total")]
        Code_SubTotal, 
        [DefaultString("Delivery Date")]
        Code_DeliveryDate,
        [DefaultString("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate,

        //Numbering
        [DefaultString("Numbering")]
        Code_Numbering

    }
}
