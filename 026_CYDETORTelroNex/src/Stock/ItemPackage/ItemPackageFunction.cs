/*
 * Declares two enumerations marked LocalizableString, each member carrying its default display
 * text through DefaultString. The first collects item package captions, column headings, prompts,
 * confirmations, error messages and activity-log lines. The second lists the sort choices for a
 * package listing. Neither enum contains logic; the texts are attribute data, and any text with
 * numbered braces needs positional arguments when it is formatted.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{

    /// <summary>
    /// Members get implicit integer values by position, starting at zero. Inserting or reordering a
    /// member shifts every later number, so add new entries at the end if any code stores or
    /// compares these numerically.
    /// </summary>
    [LocalizableString]
    public enum ItemPackageStringId
    {
        /// <summary>
        /// These first members are plain field captions with no placeholders. They cover the
        /// package header and its detail lines, such as codes, quantities, costs and tax types.
        /// </summary>
        [DefaultString("Item Package")]
        ItemPack,
        [DefaultString("Expiry Date")]
        ExpiryDate,
        [DefaultString("Opening Qty")]
        OpeningQty,
        [DefaultString("Active")]
        Active,
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Purchase Qty")]
        PurchaseQty,
        [DefaultString("Further Description")]
        FurtherDescription,
        [DefaultString("Master Search Fields")]
        MasterSearchFields,
        [DefaultString("Package Code")]
        PackageCode,
        [DefaultString("Description")]
        Description,
        [DefaultString("Limited Qty")]
        LimitedQty,
        [DefaultString("Sold Qty")]
        SoldQty,
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Detail Search Fields")]
        DetailSearchFields,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Description")]
        ItemDescription,
        [DefaultString("Item Further Description")]
        ItemFurtherDescription,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Unit Cost")]
        UnitCost,
        [DefaultString("Tax Type")]
        TaxType,
        [DefaultString("Purchase Tax Type")]
        PurchaseTaxType,
        [DefaultString("Purchase Cost")]
        PurchaseCost,
        [DefaultString("Sub-Total")]
        SubTotal,
        [DefaultString("Purchase Sub-Total")]
        PurchaseSubTotal,
        [DefaultString("Print?")]
        Print,
        /// <summary>
        /// Members prefixed ErrorMessage_, ConfirmMessage_, ShowMessage_ and Code_ group texts by
        /// how they are presented. The prefix is only part of the name and carries no behaviour of
        /// its own.
        /// </summary>
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected,
        /// <summary>
        /// The {0} placeholder takes a single value, for example a count, giving "3 selected".
        /// </summary>
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Item Package: {0} is already Expired, save aborted.")]
        ErrorMessage_ItemPackageExpired,
        [DefaultString("Item Package: {0} does not exist, save aborted.")]
        ErrorMessage_ItemPackageNotExist,
        [DefaultString("Item Package: {0} does not have detail items, save aborted.")]
        ErrorMessage_ItemPackageNothingDetail,
        /// <summary>
        /// This text uses three positional placeholders: {0} is the package code, {1} the total
        /// sold quantity and {2} the limited quantity. For example, package P1 with 12 sold against
        /// a limit of 10 reads "...'P1' is 12, which is greater than its Limited Qty 10, save
        /// aborted."
        /// </summary>
        [DefaultString("The Total Sold Quantity of Item Package '{0}' is {1}, which is greater than its Limited Qty {2}, save aborted.")]
        ErrorMessage_TotalSoldQtyGreaterThanLimitedQty,
        [DefaultString("Cannot enter negative quantity for Item Package sub item: {0}, save aborted.")]
        ErrorMessage_ItemPackageNotAllowNegativeQuantity,
        [DefaultString("Please enter the Package Code.")]
        ErrorMessage_EnterPackageCode,
        [DefaultString("Total Sold Qty cannot larger than limited Qty.")]
        ErrorMessage_TotalSoldQtyCannotLargerThanLimitedQty,
        /// <summary>
        /// The embedded \n breaks the message onto a second line holding the rule about the expiry
        /// date.
        /// </summary>
        [DefaultString("Please enter a valid expiry Date.\n(Expiry Date must be larger than today.)")]
        ErrorMessage_EnterValidExpiryDate,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,
        [DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,
        [DefaultString("Cannot edit read-only invoice.")]
        ErrorMessage_CannotEdit,
        [DefaultString("Cannot save read-only invoice.")]
        ErrorMessage_CannotSave,
        [DefaultString("Cannot import into read-only Item Package.")]
        ErrorMessage_CannotImport,
        [DefaultString("Please provide an Item Package Code or Debtor/Creditor Code.")]
        ErrorMessage_NoItemPackageCodeAndDebtorCreditorCode,
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemNotSpecified,
        [DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_DocIsZeroAmount,
        /// <summary>
        /// The package text goes after a line break, in the {0} slot.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Item Package?\n {0}")]
        ConfirmMessage_EditFollowingItemPackage,
        /// <summary>
        /// This text has no placeholder, and it ends with a line break so that a list of packages
        /// can follow it.
        /// </summary>
        [DefaultString("Are you sure you want to delete the following Item Package?\n")]
        ConfirmMessage_DeleteFollowingItemPackage,
        [DefaultString("Do you really want to delete item Package {0} ?")]
        ConfirmMessage_DeleteItemPackage,
        [DefaultString("Please select an Item Package to copy from")]
        ShowMessage_SelectRecordToApply,
        [DefaultString("No Item Package is selected.")]
        ShowMessage_ItemPackageNotSelected,
        /// <summary>
        /// {0} is the number of deleted records, for example "2 record(s) are successfully
        /// deleted."
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeletedSuccessfully,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ShowMessage_RecordDoesNotExist,
        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected,
        [DefaultString("There is no item(s) to apply!")]
        ShowMessage_NoItemToApply,
        /// <summary>
        /// {0} is the row count. The whole sentence is already enclosed in parentheses, so it can
        /// be appended to another message as a note.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ShowMessage_TotalRowsUpdated,
        [DefaultString("Please check at least one check box to update the column.")]
        ShowMessage_CheckColumn,
        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        [DefaultString("View Item Package - [{0}]")]
        Code_ViewItemPackage,
        [DefaultString("Edit Item Package - [{0}]")]
        Code_EditItemPackage,
        [DefaultString("New Item Package - [{0}]")]
        Code_NewItemPackage,
        [DefaultString("Confirm")]
        Code_Confirm,
        /// <summary>
        /// These activity texts take the acting user's name or identity in {0}. Where a package is
        /// named, it goes in {1}.
        /// </summary>
        [DefaultString("{0} opened Item Package Maintenance window.")]
        OpenedItemPackageMaintenanceWindow,
        [DefaultString("{0} viewed Item Package {1} in edit mode.")]
        ViewItemPackageInEditMode,
        [DefaultString("{0} viewed Item Package {1}.")]
        ViewItemPackage,
        [DefaultString("{0} created new Item Package {1}.")]
        CreatedItemPackage,
        [DefaultString("{0} edited Item Package {1}.")]
        EditedItemPackage,
        [DefaultString("{0} deleted Item Package.")]
        DeletedItemPackage,
        /// <summary>
        /// Both captions include an ampersand before "Options", and they form a pair of toggle
        /// labels.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("{0} opened Print Item Package Listing window.")]
        OpenedPrintItemPackageListingWindow,
        [DefaultString("{0} inquired on Print Item Package Listing.")]
        InquiredPrintItemPackageListing,
        [DefaultString("Batch Print Item Package")]
        BatchPrintItemPackage,
        [DefaultString("Print Item Package Listing")]
        PrintItemPackageListing,
        /// <summary>
        /// Only {0} varies here, for example "Item Package P1".
        /// </summary>
        [DefaultString("Item Package {0}")]
        ItemPackage,
        [DefaultString("The Item Package you entered is already in the system, please enter other value.")]
        ErrorDuplicateItemPackage,
        [DefaultString("Cannot delete Item Package {0} because it has transaction already.")]
        ErrorMessage_CannotDeleteItemPackage,
        [DefaultString("Filtered by Agent")]
        FilteredByAgent,
        /// <summary>
        /// {0} is the barcode and {1} the package it clashes with. The member name is spelled
        /// "Pacakge" and must be referenced exactly as written.
        /// </summary>
        [DefaultString("The BarCode {0} is already used in Package {1}.")]
        ErrorMessage_BarCodeAlreadyExistInPacakge,
        /// <summary>
        /// This message takes three values: the barcode, then the item code, then the UOM.
        /// </summary>
        [DefaultString("The BarCode {0} is already used in Item Code {1}, UOM {2}.")]
        ErrorMessage_BarCodeAlreadyExistInItem,
        [DefaultString("The BarCode {0} is already used as Item Code.")]
        ErrorMessage_BarCodeAlreadyUsedAsItem,
        [DefaultString("The BarCode {0} is already used as Alternative Item Code.")]
        ErrorMessage_BarCodeAlreadyUsedAsSubItem
    }

    /// <summary>
    /// The sort choices for the package listing, each paired with the caption shown for it. As with
    /// the first enum, numeric values follow declaration order from zero, so PackageCode is 0.
    /// </summary>
    [LocalizableString]
    public enum ListingSortByOption
    {
        [DefaultString("Package Code")]
        PackageCode,
        [DefaultString("Expiry Date")]
        ExpiryDate,
        [DefaultString("Sold Qty")]
        SoldQty,
        [DefaultString("Purchased Qty")]
        PurchasedQty,
        /// <summary>
        /// ItemCode is last, so its implicit value is 4.
        /// </summary>
        [DefaultString("Item Code")]
        ItemCode
    }

    
}
