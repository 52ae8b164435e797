/*
 * Holds the default display texts for Delivery Return documents as four localizable enums.
 * Header-field captions sit in one enum, line-item captions in a second, and activity sentences in
 * a third. Messages, button captions and search-field labels sit in the fourth. Code picks a text
 * by naming an enum member, and that member's DefaultString attribute carries the text. No member
 * is given an explicit value, so each enum numbers its members from zero in declaration order.
 * Texts containing {0} or {1} are .NET composite format strings, so their arguments must be
 * supplied in that positional order.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.Controls;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;

    /// <summary>
    /// Captions for header-level fields. Members count up from 0, so inserting one mid-list shifts
    /// every later value; for example, DocumentNo is 1 now and would become 2. Add new members at
    /// the end if any numeric value is stored or compared.
    /// </summary>
    [LocalizableString]
    public enum DeliveryReturnColumnStringId
    {
        /// <summary>
        /// Its text is the document type's name rather than a field caption, and as value 0 it is
        /// also default(DeliveryReturnColumnStringId).
        /// </summary>
        [DefaultString("Delivery Return")]
        DeliveryReturn,
        [DefaultString("Document No.")]
        DocumentNo,
        [DefaultString("Date")]
        Date,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Name")]
        DebtorName,
        [DefaultString("Branch Code")]
        BranchCode,
        [DefaultString("Credit Term")]
        CreditTerm,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultString("Invoice Address 1")]
        InvoiceAddress1,
        [DefaultString("Invoice Address 2")]
        InvoiceAddress2,
        [DefaultString("Invoice Address 3")]
        InvoiceAddress3,
        [DefaultString("Invoice Address 4")]
        InvoiceAddress4,
        [DefaultString("Phone 1")]
        Phone1,
        [DefaultString("Fax 1")]
        Fax1,
        [DefaultString("Attention")]
        Attention,
        [DefaultString("Delivery Address 1")]
        DeliveryAddress1,
        [DefaultString("Delivery Address 2")]
        DeliveryAddress2,
        [DefaultString("Delivery Address 3")]
        DeliveryAddress3,
        [DefaultString("Delivery Address 4")]
        DeliveryAddress4,
        [DefaultString("Delivery Phone 1")]
        DeliveryPhone1,
        [DefaultString("Delivery Fax 1")]
        DeliveryFax1,
        [DefaultString("Delivery Contact")]
        DeliveryContact,
        /// <summary>
        /// Each footer contributes three consecutive members: tax, rate and param. The member is
        /// named TaxType while its caption reads "Tax Code", and footers 2 and 3 repeat that
        /// pairing, so search by member name rather than by caption text.
        /// </summary>
        [DefaultString("Footer 1 Tax Code")]
        Footer1TaxType,
        [DefaultString("Footer 1 Tax Rate")]
        Footer1TaxRate,
        [DefaultString("Footer 1 Param")]
        Footer1Param,
        [DefaultString("Footer 2 Tax Code")]
        Footer2TaxType,
        [DefaultString("Footer 2 Tax Rate")]
        Footer2TaxRate,
        [DefaultString("Footer 2 Param")]
        Footer2Param,
        [DefaultString("Footer 3 Tax Code")]
        Footer3TaxType,
        [DefaultString("Footer 3 Tax Rate")]
        Footer3TaxRate,
        [DefaultString("Footer 3 Param")]
        Footer3Param,
        [DefaultString("Description")]
        Description,
        [DefaultString("Ref")]
        Ref,
        [DefaultString("Ref. Doc. No.")]
        RefDocNo,
        [DefaultString("Sales Exemption No.")]
        SalesExemptionNo,
        [DefaultString("Sales Exemption Expiry Date")]
        SalesExemptionExpiryDate,
        [DefaultString("Post To Stock")]
        PostToStock,
        /// <summary>
        /// The caption omits the "Calc" part of the member name, so the displayed words and the
        /// identifier differ.
        /// </summary>
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        [DefaultString("Rounding Method")]
        RoundingMethod,

    }

    /// <summary>
    /// Captions for line-item fields. Description here is a separate value from
    /// DeliveryReturnColumnStringId.Description because each enum scopes its own member names, so
    /// references must be qualified with the enum type.
    /// </summary>
    [LocalizableString]
    public enum DeliveryReturnDetailColumnStringId
    {
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Description")]
        Description,
        [DefaultString("Location")]
        Location,
        [DefaultString("Batch No.")]
        BatchNo,
        [DefaultString("Project No.")]
        ProjectNo,
        [DefaultString("Department No.")]
        DepartmentNo,
        [DefaultString("Delivery Date")]
        DeliveryDate,
        [DefaultString("Estimated Delivery Date")]
        EstimatedDeliveryDate,
        [DefaultString("Post To Stock Date")]
        PostToStockDate,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Unit Cost")]
        UnitCost,
        [DefaultString("Discount")]
        Discount,
        /// <summary>
        /// As in the footer members, the TaxType member shows the caption "Tax Code".
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Tax Rate")]
        TaxRate,
        [DefaultString("Sub Total")]
        SubTotal,
        [DefaultString("Print?")]
        Print,
        [DefaultString("From Doc. Type")]
        FromDocType,
        [DefaultString("From Doc. No.")]
        FromDocNo,
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Serial No List")]
        SerialNoList,
        [DefaultString("Package Unit Quantity")]
        PackageUnitQuantity,
    }

    /// <summary>
    /// Activity sentences in which {0} reads as the one acting and {1} as the Delivery Return being
    /// named. For example, formatting ViewDeliveryReturn with "ADMIN" and "1001" gives "ADMIN
    /// viewed Delivery Return 1001." Texts with only {0} take one argument.
    /// </summary>
    [LocalizableString]
    public enum DeliveryReturnString
    {
        [DefaultString("{0} opened Delivery Return List window.")]
        OpenedDeliveryReturnListWindow,
        /// <summary>
        /// Unlike the column enum's DeliveryReturn caption, this text has a {0} slot, so it needs
        /// one format argument.
        /// </summary>
        [DefaultString("Delivery Return {0}")]
        DeliveryReturn,
        [DefaultString("{0} viewed Delivery Return {1} in edit mode.")]
        ViewDeliveryReturnInEditMode,
        [DefaultString("{0} viewed Delivery Return {1}.")]
        ViewDeliveryReturn,
        [DefaultString("{0} cancels Delivery Return {1}.")]
        CancelDeliveryReturn,
        [DefaultString("{0} un-cancels Delivery Return {1}.")]
        UncancelDeliveryReturn,
        [DefaultString("{0} edited Delivery Return {1}.")]
        EditedDeliveryReturn,
        [DefaultString("{0} opened Print Delivery Return Detail Listing window.")]
        OpenedPrintDeliveryReturnDetailListingWindow,
        [DefaultString("{0} inquired on Print Delivery Return Detail Listing.")]
        InquiredPrintDeliveryReturnDetailListing,
        [DefaultString("Delivery Return Detail Listing")]
        DeliveryReturnDetailListing,
        [DefaultString("{0} opened Print Delivery Return Listing window.")]
        OpenedPrintDeliveryReturnListingWindow,
        [DefaultString("{0} inquired on Print Delivery Return Listing.")]
        InquiredPrintDeliveryReturnListing,
        /// <summary>
        /// These two members share their names with DeliveryReturnListingReportTypeOption but have
        /// different texts and numbers: here they are 12 and 13, there 0 and 1. A numeric cast from
        /// the option enum would land on OpenedDeliveryReturnListWindow and DeliveryReturn, so map
        /// between them by name.
        /// </summary>
        [DefaultString("Batch Delivery Return")]
        BatchPrintDeliveryReturn,
        [DefaultString("Delivery Return Listing")]
        PrintDeliveryReturnListing,
        [DefaultString("{0} created new Delivery Return {1}.")]
        CreateNewDeliveryReturn,
        [DefaultString("{0} updated Delivery Return {1}.")]
        UpdatedDeliveryReturn,
        [DefaultString("{0} deleted Delivery Return {1}.")]
        DeletedDeliveryReturn,
    }

    /// <summary>
    /// The #region blocks only fold text in the editor and do not restart numbering. Values run
    /// continuously across regions: DocumentStyleReportControl is 0, SNTransferFromDeliveryOrder is
    /// 2, InfoMessage_SaveAborted is 3 and ErrorMessage_UnableAddPartialTransfer is 4.
    /// </summary>
    [LocalizableString]
    public enum DeliveryReturnStringId
    {
        #region Common

        [DefaultString("Document Style Report Control")]
        DocumentStyleReportControl,
        [DefaultString("Cancelled")]
        Cancelled,
        [DefaultString("Serial Number Transfer From Delivery Order")]
        SNTransferFromDeliveryOrder,
        #endregion
        #region Information

        /// <summary>
        /// This is the only member in the Information region; other InfoMessage_ members sit under
        /// CaptionBarInfo, so a prefix does not tell which region a member is in.
        /// </summary>
        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,

        #endregion

        #region Error

        [DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErrorMessage_UnableAddPartialTransfer,
        /// <summary>
        /// The text keeps its parentheses around the whole sentence; formatting with 3 gives "(If
        /// apply, total 3 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        [DefaultString("Cannot cancel read-only Delivery Return.")]
        ErrorMessage_UnableCancel,
        [DefaultString("Cannot save read-only credit note.")]
        ErrorMessage_UnableSaveCreditNote,
        [DefaultString("Cannot edit read-only Delivery Return.")]
        ErrorMessage_UnableEdit,
        [DefaultString("Cannot edit read-only Invoice.")]
        ErrorMessage_UnableEditInvoice,
        [DefaultString("Cannot import into read-only Delivery Return.")]
        ErrorMessage_UnableImport,
        [DefaultString("Invalid debtor code. Please fill in the debtor code.")]
        ErrorMessage_InvalidDebtorCode,
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,
        [DefaultString("No Debtor, cannot pump in testing records.")]
        ErrorMessage_NoDebtor,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        [DefaultString("Unable to find Delivery Return {0} to view.")]
        ErrorMessage_UnableToViewDeliveryReturn,
        [DefaultString("Unable to find Delivery Return {0} to edit.")]
        ErrorMessage_UnableToEditDeliveryReturn,
        [DefaultString("Unable to find Delivery Return {0} to print.")]
        ErrorMessage_UnableToPrintDeliveryReturn,
        [DefaultString("Unable to find Delivery Return {0} to preview.")]
        ErrorMessage_UnableToPreviewDeliveryReturn,
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableToFindDocument,
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// The \n before {0} puts the supplied error text on its own line beneath the heading
        /// sentence.
        /// </summary>
        [DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_ErrorOccursDuringTransfer,
        /// <summary>
        /// Places any message given as {0} on the first line and "Please try again." on the next.
        /// For example, wrapping InfoMessage_SaveAborted's text yields a two-line message.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        [DefaultString("No Delivery Return is selected.")]
        ErrorMessage_DeliveryReturnDoesNotSelected,
        [DefaultString("No Delivery Return Detail record was selected.")]
        ErrorMessage_DeliveryReturnDetailRecordDoesNotSelected,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Cannot have Different Debtor Code!")]
        ErrorMessage_DifferentDebtorCode,
        /// <summary>
        /// This and the following per-item messages each take a single {0}, which their wording
        /// fills with one item code, so a caller reporting several items must issue the message per
        /// item or join the codes first.
        /// </summary>
        [DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
        ErrorMessage_NewQtyMoreThanRemainingQty,
        [DefaultString("Cannot have Different Customer Code in Item Detail.")]
        ErrorMessage_DifferentCustomerCode,
        [DefaultString("Empty UOM for Item Code {0}")]
        ErrorMessage_EmptyUOM,
        [DefaultString("Empty quantity for Item Code {0}")]
        ErrorMessage_EmptyQuantity,
        [DefaultString("Invalid quantity for Item Code {0}")]
        ErrorMessage_InvalidQuantityForItemCode,
        [DefaultString("Invalid FOC quantity for Item Code {0}")]
        ErrorMessage_InvalidFOCQuantity,
        [DefaultString("Invalid UOM for Item Code {0}")]
        ErrorMessage_InvalidUOM,
        #endregion

        #region Confirm

        /// <summary>
        /// This region mixes ShowMessage_ notices, which state an outcome, with ConfirmMessage_
        /// texts, which ask a question.
        /// </summary>
        [DefaultString("Document {0} have been transfered to this document.")]
        ShowMessage_DocumentHasBeenTransfered,
        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,
        [DefaultString("You just can transfer from Delivery Order.")]
        ShowMessage_TransferFromDeliveryOrder,
        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,
        [DefaultString("Do you really want to delete Delivery Return {0} ?")]
        ConfirmMessage_DeleteDeliveryReturn,
        [DefaultString("The Delivery Return address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_DeliveryReturnAddressNotSame,
        [DefaultString("The Delivery address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_DeliveryAddressNotSame,
        /// <summary>
        /// The \n moves the parenthesised code list to a second line. Because {0} is a single slot,
        /// several inactive codes must be joined into one string before formatting.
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
        /// The embedded " \n " leaves a trailing space on the first line and starts the second line
        /// with a space before the parenthesised hint.
        /// </summary>
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem,
        [DefaultString("Do you really want to uncancel Delivery Return {0} ?")]
        ConfirmMessage_UncanceledDeliveryReturn,
        [DefaultString("Do you really want to cancel Delivery Return {0} ?")]
        ConfirmMessage_CancelDeliveryReturn,
        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_SerialNumberWillRemoved,
        /// <summary>
        /// These three texts put the supplied value on a second line indented by one space after
        /// the \n.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Delivery Return?\n {0}")]
        ConfirmMessage_EditfollowingDeliveryReturn,
        [DefaultString("Are you sure you want to view the following Delivery Return?\n {0}")]
        ConfirmMessage_ViewfollowingDeliveryReturn,
        [DefaultString("Are you sure you want to delete the following Delivery Return?\n {0}")]
        ConfirmMessage_DeletefollowingDeliveryReturn,
        #endregion

        #region Code

        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// The &amp; marks the following letter as a Windows Forms access-key mnemonic when the
        /// text is shown on a control that honours mnemonics. Both document captions here use C, so
        /// they clash if shown together.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        [DefaultString("View Delivery Return")]
        Code_ViewDeliveryReturn,
        [DefaultString("Edit Delivery Return")]
        Code_EditDeliveryReturn,
        [DefaultString("New Delivery Return")]
        Code_NewDeliveryReturn,
        /// <summary>
        /// Takes two arguments; formatting with "New Delivery Return" and "1001" gives "New
        /// Delivery Return - [Next Possible No: 1001]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        [DefaultString("Confirm")]
        Code_Confirm,
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        /// <summary>
        /// Hide and Show both put the access-key mark on O, so either caption answers to the same
        /// key.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// Joins the two DeliveryReturnListingReportTypeOption captions with " / ", so changing
        /// either option text leaves this combined caption unchanged unless edited too.
        /// </summary>
        [DefaultString("Batch Print Delivery Return / Print Delivery Return Listing")]
        Code_BatchPrintDeliveryReturn_PrintDeliveryReturnListing,
        [DefaultString("Print Delivery Return Detail Listing")]
        Code_PrintDeliveryReturnDetailListing,

        #endregion

        #region CaptionBarInfo

        [DefaultString("Please Select A Debtor Code.")]
        InfoMessage_DebtorCode,
        [DefaultString("Please Fill in the Debtor Name.")]
        InfoMessage_DebtorName,
        [DefaultString("Please Fill in a Delivery Return No.")]
        InfoMessage_DeliveryReturnNo,
        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,
        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,
        /// <summary>
        /// The \n puts the parenthesised exception on its own line after the refusal.
        /// </summary>
        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,
        /// <summary>
        /// The line break falls mid-sentence, so the second line begins with a space before "this
        /// document".
        /// </summary>
        [DefaultString("You are not allow to change the debtor code because \n this document has transfered item(s)!")]
        InfoMessage_UnableChange,
        [DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
        InfoMessage_NotAllowUndo,
        [DefaultString("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,
        [DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered,

        #endregion

        #region Column

        /// <summary>
        /// The Column region is laid out as a master heading, then master field captions through
        /// Code_PostToStock, then the Code_DetailSearchFields heading, then detail field captions
        /// to the end.
        /// </summary>
        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields,
        [DefaultString("Delivery Return")]
        Code_DeliveryReturn,
        [DefaultString("Delivery Return No")]
        Code_DeliveryReturnNo,
        [DefaultString("Delivery Return Date")]
        Code_DeliveryReturnDate,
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
        [DefaultString("Branch Code")]
        Code_BranchCode,
        /// <summary>
        /// These four captions omit the word "Invoice" that the matching InvoiceAddress members of
        /// DeliveryReturnColumnStringId show.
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
        /// Unlike its neighbours this member has no Code_ prefix; it matches the name and text of
        /// DeliveryReturnColumnStringId.ToTaxCurrencyRate but is a distinct value of a different
        /// type.
        /// </summary>
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultString("Net Total")]
        Code_NetTotal,
        [DefaultString("Local Net Total")]
        Code_LocalNetTotal,
        [DefaultString("Tax")]
        Code_Tax,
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
        /// <summary>
        /// Second heading of the Column region; the captions after it describe line-item fields,
        /// not header fields.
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
        [DefaultString("Your P/O No.")]
        Code_YourPONo,
        [DefaultString("Your P/O Date")]
        Code_YourPODate,
        #endregion
    }
}
