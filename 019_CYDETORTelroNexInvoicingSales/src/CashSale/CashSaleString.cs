/*
 * Defines two enums whose members each carry a default English text through a DefaultString
 * attribute, and tags both enums with LocalizableString from CYDETOR.Localization. CashSaleString
 * holds sentence-like texts and report titles, where {0} usually comes before a verb such as
 * viewed or deleted and {1} follows the words Cash Sale. CashSaleStringId holds error, show,
 * confirm and info messages, tooltips, captions and field labels, grouped mostly by name prefix.
 * Every member has an explicit integer value, counting up from zero with no gaps, so reordering
 * the lines never changes a member's number. Texts with braces are composite-format templates that
 * take their arguments by position.
 */
using System.Collections.Generic;


using CYDETOR.Localization;



namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    /// <summary>
    /// Values run 0 to 19, so the next free number is 20. Two names given the same number would
    /// compare equal, and Enum.ToString on that value could return either name. Keep every new
    /// value unique.
    /// </summary>
    [LocalizableString]



    public enum CashSaleString {



        /// <summary>
        /// Both texts take one argument, placed after the words "CashSale" or "Cash Sale". The
        /// first text writes "CashSale" as a single word.
        /// </summary>
        [DefaultString("Post from CashSale {0}")]

        PostFromCashSale = 0,

        [DefaultString("Payment From Cash Sale {0}")]

        PaymentFromCashSale = 1,

        /// <summary>
        /// One argument follows the colon. The text spells unit price as "U/Price".
        /// </summary>
        [DefaultString("Change U/Price in Cash Sale: {0}")]

        ChangePriceInCashSale = 2,

        /// <summary>
        /// The one argument comes before the verb. For example, "clerk" gives "clerk opened Cash
        /// Sale List window.".
        /// </summary>
        [DefaultString("{0} opened Cash Sale List window.")]

        OpenedCashSaleListWindow = 3,

        /// <summary>
        /// The member name is plural, but the text is singular and takes one argument.
        /// </summary>
        [DefaultString("Cash Sale {0}")]

        CashSales = 4,

        /// <summary>
        /// With string.Format and the arguments "clerk" and "CS-0007", this gives "clerk viewed
        /// Cash Sale CS-0007 in edit mode.". Passing only one argument makes string.Format throw
        /// FormatException, because {1} has no value.
        /// </summary>
        [DefaultString("{0} viewed Cash Sale {1} in edit mode.")]

        ViewCashSalesInEditMode = 5,

        [DefaultString("{0} viewed Cash Sale {1}.")]

        ViewCashSales = 6,

        /// <summary>
        /// This entry and UncancelCashSales (8) are a pair that differ only in the verb. Both take
        /// the same two arguments in the same order.
        /// </summary>
        [DefaultString("{0} cancels Cash Sale {1}.")]

        CancelCashSales = 7,

        [DefaultString("{0} un-cancels Cash Sale {1}.")]

        UncancelCashSales = 8,

        [DefaultString("{0} edited Cash Sale {1}.")]

        EditedCashSales = 9,

        /// <summary>
        /// OpenedPrintCashSaleDetailListingWindow (10) and InquiredPrintCashSaleDetailListing (11)
        /// form one pair, and values 13 and 14 form the same pair for the plain listing. Each takes
        /// one argument, placed before the verb.
        /// </summary>
        [DefaultString("{0} opened Print Cash Sale Detail Listing window.")]

        OpenedPrintCashSaleDetailListingWindow = 10,

        [DefaultString("{0} inquired on Print Cash Sale Detail Listing.")]

        InquiredPrintCashSaleDetailListing = 11,

        /// <summary>
        /// No placeholder, so any arguments passed to string.Format are ignored and the text comes
        /// out unchanged.
        /// </summary>
        [DefaultString("Cash Sale Detail Listing")]

        CashSaleDetailListing = 12,

        [DefaultString("{0} opened Print Cash Sale Listing window.")]

        OpenedPrintCashSaleListingWindow = 13,

        [DefaultString("{0} inquired on Print Cash Sale Listing.")]

        InquiredPrintCashSaleListing = 14,

        /// <summary>
        /// Value 15 is named BatchPrintCashSale, but its text is "Batch Cash Sale", with no word
        /// Print.
        /// </summary>
        [DefaultString("Batch Cash Sale")]

        BatchPrintCashSale = 15,

        [DefaultString("Cash Sale Listing")]

        PrintCashSaleListing = 16,        

        /// <summary>
        /// Values 17 to 19 give the create, update and delete texts. Like 5 to 9, they take the
        /// subject in {0} and the Cash Sale number in {1}.
        /// </summary>
        [DefaultString("{0} created new Cash Sale {1}.")]

        CreateNewCashSale = 17,

        [DefaultString("{0} updated Cash Sale {1}.")]

        UpdatedCashSale = 18,

        [DefaultString("{0} deleted Cash Sale {1}.")]

        DeletedCashSale = 19,



    }



    /// <summary>
    /// Holds 189 members numbered 0 to 188 with no gaps, so the next free number is 189. Prefixes
    /// group them, but the groups are not contiguous: InfoMessage_ appears at 68 to 70, 96 to 104
    /// and 107 to 114, and Code_ appears at 71 to 95 and 115 to 188.
    /// </summary>
    [LocalizableString]

    public enum CashSaleStringId { 



        /// <summary>
        /// Values 0 to 3 have no prefix and hold plain labels with no placeholders.
        /// </summary>
        [DefaultString("Document Style Report Control")]

        DocumentStyleReportControl = 0,


        [DefaultString("Cancelled")]

        Cancelled = 1,


        [DefaultString("Retrieve Discount")]

        RetrieveDiscount = 2,



        [DefaultString("Serial Number Transfer From Delivery Order")]

        SNTransferFromDeliveryOrder = 3,

        /// <summary>
        /// ErrorMessage_ covers values 4 through 41. Only some of these texts take a {0} argument.
        /// </summary>
        [DefaultString("Unable to add partial transfer detail in read-only document.")]

        ErrorMessage_UnableAddPartialTransfer = 4,

        [DefaultString("Data was modified by other users. Save aborted.")]

        ErrorMessage_SaveAborted = 5,

        [DefaultString("Cannot cancel read-only Cash Sale.")]

        ErrorMessage_UnableCancel = 6,

        [DefaultString("Cannot save read-only Cash Sale.")]

        ErrorMessage_UnableSave = 7,

        [DefaultString("Cannot edit read-only Cash Sale.")]

        ErrorMessage_UnableEdit = 8,

        [DefaultString("Cannot import into read-only Cash Sale.")]

        ErrorMessage_UnableImport = 9,

        [DefaultString("Invalid debtor code. Please fill in the debtor code.")]

        ErrorMessage_InvalidDebtorCode = 10,

        /// <summary>
        /// The text contains the literal word PerformItemPackageTransfer, and it takes no argument.
        /// </summary>
        [DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]

        ErrorMessage_InvalidTransferFromType = 11,

        [DefaultString("No Stock Item, cannot pump in testing records.")]

        ErrorMessage_NoStockItem = 12,

        [DefaultString("No Debtor, cannot pump in testing records.")]

        ErrorMessage_NoDebtor = 13,

        /// <summary>
        /// The single argument is put in place of {0}, between "Server type:" and "not supported".
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]

        ErrorMessage_InvalidServerType = 14,

        [DefaultString("Cannot find record, the record might be deleted.")]

        ErrorMessage_RecordDoesNotExist = 15,

        /// <summary>
        /// Values 16 to 19 share one template that differs only in the final verb: view, edit,
        /// print or preview. Each takes the Cash Sale number as {0}.
        /// </summary>
        [DefaultString("Unable to find Cash Sale {0} to view.")]

        ErrorMessage_UnableToViewCashSale = 16,

        [DefaultString("Unable to find Cash Sale {0} to edit.")]

        ErrorMessage_UnableToEditCashSale = 17,

        [DefaultString("Unable to find Cash Sale {0} to print.")]

        ErrorMessage_UnableToPrintCashSale = 18,

        [DefaultString("Unable to find Cash Sale {0} to preview.")]

        ErrorMessage_UnableToPreviewCashSale = 19,

        [DefaultString("Unable to find the document, it might be deleted by other users.")]

        ErrorMessage_UnableToFindDocument = 20,

        [DefaultString("No record was selected.")]

        ErrorMessage_RecordDoesNotSelected = 21,

        /// <summary>
        /// The \n escape puts the inserted error text on its own line after the colon. For example,
        /// "timeout" gives a second line that reads "timeout".
        /// </summary>
        [DefaultString("The following error occured during transfer:\n{0}")]

        ErrorMessage_ErrorOccursDuringTransfer = 22,

        /// <summary>
        /// Values 23 and 24 both take the A/R Invoice number as {0}. The first applies to saving
        /// and the second to cancelling.
        /// </summary>
        [DefaultString("Knockoff amount is more than net amount in A/R Invoice {0}, if you still want to save this document, please un-knockoff the A/R Invoice.")]

        ErrorMessage_KnockoffAmountmorethanNetAmount =23,

        [DefaultString("The A/R Invoice {0} was knocked off, to cancel this Cash Sale, you must go to un-knockoff the A/R Invoice.")]

        ErrorMessage_ARInvoicewasKnockoff = 24,

        /// <summary>
        /// Adds a line break and "Please try again." after whatever text is passed as {0}. For
        /// example, "Save aborted." gives two lines.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]

        ErrorMessage_Pleasetryagain = 25,

        /// <summary>
        /// {0} is the payment mode name shown in the text. ConfirmMessage 61 to 63 use the same
        /// "previously saved using {0} mode" opening but ask a question instead.
        /// </summary>
        [DefaultString("This Cash Sale was previously saved using {0} mode, you cannot save in Credit Sales.")]

        ErrorMessage_CannotSaveInCreditSales = 26,

        [DefaultString("No Cash Sale is selected.")]

        ErrorMessage_CashSaleDoesNotSelected = 27,

        [DefaultString("No Cash Sale Detail record was selected.")]

        ErrorMessage_CashSaleDetailRecordDoesNotSelected = 28,

        [DefaultString("One of the records was deleted, operation aborted.")]

        ErrorMessage_OperationAborted = 29,

        [DefaultString("Invalid Qty.")]

        ErrorMessage_InvalidQty = 30,

        [DefaultString("Invalid Unit Price.")]

        ErrorMessage_InvalidUnitPrice = 31,

        [DefaultString("Cannot have Different Debtor Code!")]

        ErrorMessage_DifferentDebtorCode = 32,

        /// <summary>
        /// Values 33 and 35 to 39 each take the item code as their only argument.
        /// </summary>
        [DefaultString("New quantity is more than remaining quantity in Item Code {0}")]

        ErrorMessage_NewQtymorethanExistQty = 33,

        [DefaultString("Cannot have Different Customer Code in Item Detail.")]

        ErrorMessage_DifferentCustomerCode = 34,

        [DefaultString("Empty UOM for Item Code {0}")]

        ErrorMessage_EmptyUOM = 35,

        [DefaultString("Empty quantity for Item Code {0}")]

        ErrorMessage_EmptyQuantity = 36,

        [DefaultString("Invalid quantity for Item Code {0}")]

        ErrorMessage_InvalidQuantityForItemCode = 37,

        [DefaultString("Invalid FOC quantity for Item Code {0}")]

        ErrorMessage_InvalidFOCQuantity = 38,

        [DefaultString("Invalid UOM for Item Code {0}")]

        ErrorMessage_InvalidUOM = 39,

        /// <summary>
        /// Has the same default text as InfoMessage_TotalRowsUpdated (68). The two stay distinct
        /// only by enum value, not by text.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]

        ErrorMessage_AffectedRows = 40,

        /// <summary>
        /// Gives the menu path as the literal text "Tools--&gt;Option--&gt;GL" and takes no
        /// argument.
        /// </summary>
        [DefaultString("Rounding Adjustment Account is empty. Please set the Default Rounding Adjustment Account at Tools-->Option-->GL.")]

        ErrorMessage_InvalidRoundAdjAccount = 41,



        /// <summary>
        /// ShowMessage_ covers values 42 to 45. Only 42 and 45 take an argument.
        /// </summary>
        [DefaultString("Document {0} have been transfered to this document.")]

        ShowMessage_DocumentHasBeenTransfered = 42,

        [DefaultString("There is not thing to transfer.")]

        ShowMessage_NothingToTransfer = 43,

        [DefaultString("The document is successfully deleted.")]

        ShowMessage_Delete = 44,

        /// <summary>
        /// With the argument 3, this gives "3 record(s) are successfully deleted.".
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]

        ShowMessage_TotalRecordHasDeleted = 45,



        /// <summary>
        /// ConfirmMessage_ covers values 46 to 67. Every text is worded as a yes/no question.
        /// </summary>
        [DefaultString("Do you want to change the detail location to this new location?")]

        ConfirmMessage_ChangeDetailLocationToNewLocation = 46,

        [DefaultString("Do you really want to delete Cash Sale {0} ?")]

        ConfirmMessage_DeleteCashSale = 47,

        [DefaultString("The Cash Sale address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]

        ConfirmMessage_CashSaleAddressNotSame = 48,

        [DefaultString("The Delivery address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]

        ConfirmMessage_DeliveryAddressNotSame = 49,

        /// <summary>
        /// The \n escape moves the parenthesised list of inactive codes, given as {0}, onto a new
        /// line.
        /// </summary>
        [DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]

        ConfirmMessage_InactiveItemCode = 50,

        [DefaultString("Do you want to apply default GST Logic?")]

        ConfirmMessage_ApplyDefaultTaxLogic = 51,

        [DefaultString("Payment Amount is larger than Cash Sale Net Total Amount, do you still want to save?")]

        ConfirmMessage_PaymentAmountmorethanCashSaleNetTotalAmount = 52,

        [DefaultString("Payment amount is larger than POS Net Total Amount, do you still want to save?")]

        ConfirmMessage_PaymentAmountmorethanPOSNetTotalAmount = 53,

        [DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]

        ConfirmMessage_updateItemUnitPriceandDiscountBase = 54,

        [DefaultString("No detail item was specified, do you still want to save?")]

        ConfirmMessage_DetailItemDoesNotSpecified = 55,

        [DefaultString("This doc is zero amount, do you still want to save?")]

        ConfirmMessage_ZeroAmount = 56,

        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]

        ConfirmMessage_DeleteTransferedItem = 57,

        [DefaultString("Do you really want to uncancel Cash Sale {0} ?")]

        ConfirmMessage_UncanceledCashSale = 58,

        [DefaultString("Do you really want to cancel Cash Sale {0} ?")]

        ConfirmMessage_CancelCashSale = 59,

        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]

        ConfirmMessage_SerialNumberWillRemoved = 60,

        /// <summary>
        /// Values 61 to 63 differ only in the payment mode they name: Cash Payment, Credit Card
        /// Payment or Multi-Payment. Each takes the previously saved mode as {0}.
        /// </summary>
        [DefaultString("This Cash Sale was previously saved using {0} mode, do you really want to save in Cash Payment?")]

        ConfirmMessage_CashPaymentModeDescription =61,

        [DefaultString("This Cash Sale was previously saved using {0} mode, do you really want to save in Credit Card Payment?")]

        ConfirmMessage_CreditCardPaymentModeDescription = 62,

        [DefaultString("This Cash Sale was previously saved using {0} mode, do you really want to save in Multi-Payment?")]

        ConfirmMessage_MultiPaymentModeDescription = 63,

        /// <summary>
        /// Values 64 to 66 put {0} on a new line after \n, with one leading space before it.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Cash Sale?\n {0}")]

        ConfirmMessage_EditfollowingCashSale = 64,

        [DefaultString("Are you sure you want to view the following Cash Sale?\n {0}")]

        ConfirmMessage_ViewfollowingCashSale = 65,

        [DefaultString("Are you sure you want to delete the following Cash Sale?\n {0}")]

        ConfirmMessage_DeletefollowingCashSale = 66,

        [DefaultString("Are you sure you want to make changes for Tax Document No.?")]

        ConfirmMessage_ChangeTaxDocumentNo = 67,

        [DefaultString("(If apply, total {0} row(s) will be updated.)")]

        InfoMessage_TotalRowsUpdated = 68,

        /// <summary>
        /// Takes four arguments in this order: item code, old price, new price and approver. For
        /// example, "A100", "10.00", "9.50" and "SUPERVISOR" give "Item Code 'A100' unit price was
        /// changed from 10.00 to 9.50, and it was approved by SUPERVISOR.".
        /// </summary>
        [DefaultString("Item Code '{0}' unit price was changed from {1} to {2}, and it was approved by {3}.")]

        InfoMessage_UnitPriceChanged = 69,

        /// <summary>
        /// This text breaks the line with \r\n, while the other multi-line texts here use \n alone.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]

        InfoMessage_NoHaveSelectedUOM = 70,

        /// <summary>
        /// Code_ values 71 to 95 hold captions and names for steps. Only 78 and 82 take arguments.
        /// </summary>
        [DefaultString("Batch Print Cash Sale / Print Cash Sale Listing")]

        Code_PrintCashSaleListing = 71,

        [DefaultString("Print Cash Sale Detail Listing")]

        Code_PrintCashSaleDetailListing = 72,

        [DefaultString("Show Footer")]

        Code_ShowFooter = 73,

        [DefaultString("Close")]

        Code_Close = 74,

        /// <summary>
        /// The text is "Cancel" with no ampersand, unlike Code_CancelDocument (77), whose text
        /// contains "&amp;Cancel".
        /// </summary>
        [DefaultString("Cancel")]

        Code_Cancel = 75,

        /// <summary>
        /// The ampersand is part of the stored text itself. The same applies to values 77, 87 and
        /// 88.
        /// </summary>
        [DefaultString("Un&cancel Document")]

        Code_UncancelDocument = 76,

        [DefaultString("&Cancel Document")]

        Code_CancelDocument = 77,

        /// <summary>
        /// With "Tax" and "01/02" as arguments, this gives "(Tax Date: 01/02)". Both arguments are
        /// placed inside the parentheses.
        /// </summary>
        [DefaultString("({0} Date: {1})")]

        Code_TaxDateDisplay = 78,

        [DefaultString("View Cash Sale")]

        Code_ViewCashSale = 79,

        [DefaultString("Edit Cash Sale")]

        Code_EditCashSale = 80,

        [DefaultString("New Cash Sale")]

        Code_NewCashSale = 81,

        /// <summary>
        /// With "New Cash Sale" and "CS-0012", this gives "New Cash Sale - [Next Possible No:
        /// CS-0012]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]

        Code_NextPossibleNo = 82,

        [DefaultString("Confirm")]

        Code_Confirm = 83,

        [DefaultString("Show Instant Info")]

        Code_ShowInstantInfo = 84,

        /// <summary>
        /// Values 85 to 88 form two pairs of opposite captions: basic/advanced and hide/show
        /// options.
        /// </summary>
        [DefaultString("Switch To Basic Options")]

        Code_BasicOptions = 85,

        [DefaultString("Switch To Advanced Options")]

        Code_AdvancedOptions = 86,

        [DefaultString("Hide &Options")]

        Code_HideOptions = 87,

        [DefaultString("Show &Options")]

        Code_ShowOptions = 88,

        [DefaultString("Transfer from Quotation")]

        Code_TransferFromQuotation = 89,

        [DefaultString("Transfer from Sales Order")]

        Code_TransferFromSalesOrder = 90,

        [DefaultString("Transfer from Delivery Order")]

        Code_TransferFromDeliveryOrder = 91,

        [DefaultString("Open Main Listing Window")]

        Code_OpenMainListingWindow = 92,

        /// <summary>
        /// The name starts with "1st", but the text spells out "First".
        /// </summary>
        [DefaultString("First Time Create Edit Window")]

        Code_1stTimeCreateEditWindow = 93,

        [DefaultString("Subsequent Open Edit Window")]

        Code_SubsequentOpenEditWindow = 94,

        [DefaultString("Save document")]

        Code_SaveDocument = 95,

        /// <summary>
        /// InfoMessage_ resumes at 96 after the Code_ run ends at 95. It continues to 104 and again
        /// from 107 to 114.
        /// </summary>
        [DefaultString("Please Select A Debtor Code.")]

        InfoMessage_DebtorCode = 96,

        [DefaultString("Please Fill in the Debtor Name.")]

        InfoMessage_DebtorName = 97,

        [DefaultString("Please Fill in a Cash Sale No.")]

        InfoMessage_CashSaleNo = 98,

        [DefaultString("Please select a Credit Term.")]

        InfoMessage_DisplayTerm = 99,

        [DefaultString("Please Enter a Valid Currency Rate.")]

        InfoMessage_CurrencyRate = 100,

        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]

        InfoMessage_DeletingItem = 101,

        [DefaultString("You are not allow to change the debtor code because \n this document has transfered item(s)!")]

        InfoMessage_UnableChange = 102,

        [DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]

        InfoMessage_NotAllowUndo = 103,

        [DefaultString("Please select a payment type to do payment.")]

        InfoMessage_SelectPaymentType = 104,

        /// <summary>
        /// Values 105 and 106 use the prefix ToolTip, with no underscore before the rest of the
        /// name.
        /// </summary>
        [DefaultString("Edit Discount Line")]

        ToolTipEditDiscountLine = 105,

        [DefaultString("Add Discount Line")]

        ToolTipAddDiscountLine = 106,

        [DefaultString("Please select A Debtor first")]

        InfoMessage_SelectDebtor = 107,

        [DefaultString("Please select a report type.")]

        InfoMessage_ReportTypeDoesNotSelected = 108,

        [DefaultString("There is no item(s) to apply!")]

        InfoMessage_NoItem = 109,

        [DefaultString("Please check at least one check box to update the column.")]

        InfoMessage_TickCheckBoxToUpdate = 110,

        /// <summary>
        /// Values 111 to 113 share one template that differs only in the document type already
        /// fully transferred. None of them take an argument.
        /// </summary>
        [DefaultString("You are not allow to transfer this document because you have already full transfered a document from Sales Order!\n (You just allow to full transfer 1 type of document.Either Quotation or Sales Order or Delivery Order.)")]

        InfoMessage_UnableTransferSalesOrder = 111,

        [DefaultString("You are not allow to transfer this document because you have already full transfered a document from Delivery Order!\n (You just allow to full transfer 1 type of document.Either Quotation or Sales Order or Delivery Order.)")]

        InfoMessage_UnableTransferDeliveryOrder = 112,

        [DefaultString("You are not allow to transfer this document because you have already full transfered a document from Quotation!\n (You just allow to full transfer 1 type of document.Either Quotation or Sales Order or Delivery Order.)")]

        InfoMessage_UnableTransferQuotation = 113,

        [DefaultString("There is nothing to be transfered!")]

        InfoMessage_NothingToTransfered = 114,

        /// <summary>
        /// Code_ resumes at 115 and runs to 188 as field labels with no placeholders. The heading
        /// label at 115 and the one at 171 (Detail Search Fields) split these labels into master
        /// and detail groups.
        /// </summary>
        [DefaultString("Master Search Fields")]

        Code_MasterSearchFields = 115,

        [DefaultString("Cash Sale")]

        Code_CashSale = 116,

        [DefaultString("Cash Sale No")]

        Code_CashSaleNo = 117,

        [DefaultString("Cash Sale Date")]

        Code_CashSaleDate = 118,

        [DefaultString("Debtor Code")]

        Code_DebtorCode = 119,

        [DefaultString("Credit Term")]

        Code_CreditTerm = 120,

        [DefaultString("Sales Agent")]

        Code_SalesAgent = 121,

        [DefaultString("Ship Via")]

        Code_ShipVia = 122,

        [DefaultString("Shipping Info")]

        Code_ShippingInfo = 123,

        [DefaultString("Debtor Name")]

        Code_DebtorName = 124,

        [DefaultString("Phone")]

        Code_Phone = 125,

        [DefaultString("Fax")]

        Code_Fax = 126,

        [DefaultString("Attention")]

        Code_Attention = 127,

        [DefaultString("Ref.")]

        Code_Ref = 128,

        [DefaultString("Description")]

        Code_Description = 129,

        [DefaultString("Branch Code")]

        Code_BranchCode = 130,

        /// <summary>
        /// The names say InvAddr, but the texts read "Address 1" to "Address 4". Values 135 to 138
        /// hold the matching Delivery Address labels.
        /// </summary>
        [DefaultString("Address 1")]

        Code_InvAddr1 = 131,

        [DefaultString("Address 2")]

        Code_InvAddr2 = 132,

        [DefaultString("Address 3")]

        Code_InvAddr3 = 133,

        [DefaultString("Address 4")]

        Code_InvAddr4 = 134,

        [DefaultString("Delivery Address 1")]

        Code_DeliverAddr1 = 135,

        [DefaultString("Delivery Address 2")]

        Code_DeliverAddr2 = 136,

        [DefaultString("Delivery Address 3")]

        Code_DeliverAddr3 = 137,

        [DefaultString("Delivery Address 4")]

        Code_DeliverAddr4 = 138,

        [DefaultString("Delivery Phone")]

        Code_DeliverPhone = 139,

        [DefaultString("Delivery Fax")]

        Code_DeliverFax = 140,

        [DefaultString("Delivery Contact")]

        Code_DeliverContact = 141,

        [DefaultString("Sales Exemption No.")]

        Code_SalesExemptionNo = 142,

        [DefaultString("Sales Exemption Expiry Date")]

        Code_SalesExemptionExpiryDate = 143,

        [DefaultString("Total")]

        Code_Total = 144,

        /// <summary>
        /// The names end in Amount, but the texts are only "Footer 1" to "Footer 3".
        /// </summary>
        [DefaultString("Footer 1")]

        Code_Footer1Amount = 145,

        [DefaultString("Footer 2")]

        Code_Footer2Amount = 146,

        [DefaultString("Footer 3")]

        Code_Footer3Amount = 147,

        [DefaultString("Currency Code")]

        Code_CurrencyCode = 148,

        [DefaultString("Currency Rate")]

        Code_CurrencyRate = 149,

        /// <summary>
        /// Value 150 sits among the Code_ labels but has no prefix.
        /// </summary>
        [DefaultString("To Tax Currency Rate")]

        ToTaxCurrencyRate = 150,

        [DefaultString("Net Total")]

        Code_NetTotal = 151,

        [DefaultString("Local Net Total")]

        Code_LocalNetTotal = 152,

        [DefaultString("Tax")]

        Code_Tax = 153,

        /// <summary>
        /// The name says TaxType, but the text reads "Tax Code".
        /// </summary>
        [DefaultString("Tax Code")]

        Code_TaxType = 154,

        [DefaultString("Tax Rate")]

        Code_TaxRate = 155,

        [DefaultString("Note")]

        Code_Note = 156,

        [DefaultString("Remark 1")]

        Code_Remark1 = 157,

        [DefaultString("Remark 2")]

        Code_Remark2 = 158,

        [DefaultString("Remark 3")]

        Code_Remark3 = 159,

        [DefaultString("Remark 4")]

        Code_Remark4 = 160,

        [DefaultString("Ref. Doc. No.")]

        Code_RefDocNo = 161,

        [DefaultString("Sales Location")]

        Code_SalesLocation = 162,

        [DefaultString("Created User")]

        Code_CreatedUser = 163,

        [DefaultString("Last Modified User")]

        Code_LastModifiedUser = 164,

        [DefaultString("Created Timestamp")]

        Code_CreatedTimestamp = 165,

        [DefaultString("Last Modified Time")]

        Code_LastModifiedTime = 166,

        [DefaultString("Cancelled Document")]

        Code_CancelledDocument = 167,

        [DefaultString("Transferable Document")]

        Code_TransferableDocument = 168,

        [DefaultString("Post To Stock")]

        Code_PostToStock = 169,

        [DefaultString("Post To G/L")]

        Code_PostToGL = 170,

        [DefaultString("Detail Search Fields")]

        Code_DetailSearchFields = 171,

        [DefaultString("Item Code")]

        Code_ItemCode = 172,

        [DefaultString("Item Description")]

        Code_ItemDescription = 173,

        [DefaultString("Item Further Description")]

        Code_ItemFurtherDescription = 174,

        [DefaultString("Location")]

        Code_Location = 175,

        [DefaultString("Project")]

        Code_Project = 176,

        [DefaultString("Department")]

        Code_Department = 177,

        [DefaultString("UOM")]

        Code_UOM = 178,

        [DefaultString("Quantity")]

        Code_Quantity = 179,

        [DefaultString("Unit Cost")]

        Code_UnitCost = 180,

        [DefaultString("Sub-Total")]

        Code_SubTotal = 181,

        [DefaultString("Batch No.")]

        Code_BatchNo = 182,

        [DefaultString("For Consignment?")]

        Code_ForConsignment = 183,

        [DefaultString("Your P/O No.")]

        Code_YourPONo = 184,

        [DefaultString("Your P/O Date")]

        Code_YourPODate = 185,

        [DefaultString("Delivery Date")]

        Code_DeliveryDate = 186,

        [DefaultString("Estimated Delivery Date")]

        Code_EstimatedDeliveryDate = 187,

        /// <summary>
        /// Value 188 is the highest, so a new member takes 189.
        /// </summary>
        [DefaultString("Numbering")]

        Code_Numbering = 188,

    }

}
