/*
 * Declares three localizable enums, each member carrying its default display text in a
 * DefaultString attribute. PurchaseReturnString holds activity messages and window or report
 * titles. PurchaseReturnDetailColumnStringId holds labels for purchase return detail fields.
 * PurchaseReturnReportTypeOption names the two report choices. Enum members take integer values
 * from declaration order starting at zero, so appending a member keeps existing values, while
 * inserting or reordering shifts the value of every later member.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn {
    #region PurchaseReturnString

    /// <summary>
    /// In messages that begin with {0}, that slot is the subject before the verb. In those with
    /// {1}, the second slot follows the words Purchase Return, so callers pass arguments in that
    /// order.
    /// </summary>
    [LocalizableString]
    public enum PurchaseReturnString
    {
        [DefaultString("{0} opened Purchase Return List window.")]
        OpenedPurchaseReturnListWindow,
        [DefaultString("Purchase Return {0}")]
        PurchaseReturn,
        [DefaultString("{0} viewed Purchase Return {1} in edit mode.")]
        ViewPurchaseReturnInEditMode,
        [DefaultString("{0} viewed Purchase Return {1}.")]
        ViewPurchaseReturn,
        [DefaultString("{0} cancels Purchase Return {1}.")]
        CancelPurchaseReturn,
        [DefaultString("{0} un-cancels Purchase Return {1}.")]
        UncancelPurchaseReturn,
        [DefaultString("{0} edited Purchase Return {1}.")]
        EditedPurchaseReturn,
        [DefaultString("{0} opened Print Purchase Return Detail Listing window.")]
        OpenedPrintPurchaseReturnDetailListingWindow,
        [DefaultString("{0} inquired on Print Purchase Return Detail Listing.")]
        InquiredPrintPurchaseReturnDetailListing,
        [DefaultString("Purchase Return Detail Listing")]
        PurchaseReturnDetailListing,
        [DefaultString("{0} opened Print Purchase Return Listing window.")]
        OpenedPrintPurchaseReturnListingWindow,
        [DefaultString("{0} inquired on Print Purchase Return Listing.")]
        InquiredPrintPurchaseReturnListing,
        [DefaultString("Batch Purchase Return")]
        BatchPrintPurchaseReturn,
        [DefaultString("Purchase Return Listing")]
        PrintPurchaseReturnListing,
        [DefaultString("{0} created new Purchase Return {1}.")]
        CreateNewPurchaseReturn,
        [DefaultString("{0} updated Purchase Return {1}.")]
        UpdatedPurchaseReturn,
        [DefaultString("{0} deleted Purchase Return {1}.")]
        DeletedPurchaseReturn,
    }

    #endregion

    #region PurchaseReturnDetailColumnStringId

    /// <summary>
    /// These detail field labels are separate from the same wording in PurchaseReturnStringId, so
    /// changing or translating one leaves the other as it was.
    /// </summary>
    [LocalizableString]
    public enum PurchaseReturnDetailColumnStringId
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
        [DefaultString("Our P/O No.")]
        OurPONo,
        [DefaultString("Our P/O Date")]
        OurPODate,
        [DefaultString("Post To Stock Date")]
        PostToStockDate,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Unit Cost")]
        UnitCost,
        [DefaultString("Discount")]
        Discount,
        [DefaultString("Supply Purchase")]
        SupplyPurchase,
        /// <summary>
        /// The member is named TaxType but its text is Tax Code, so a search for the wording Tax
        /// Code finds this member and not one named TaxCode.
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
        [DefaultString("Account No.")]
        AccountNo,
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Serial No List")]
        SerialNoList,
    }

    #endregion

    #region PurchaseReturnReportTypeOption

    /// <summary>
    /// The two report choices get values 0 and 1 by declaration order. The combined title covering
    /// both is Code_Batch_PrintPurchaseReturnListing in PurchaseReturnStringId.
    /// </summary>
    [LocalizableString]
    public enum PurchaseReturnReportTypeOption
    {
        [DefaultString("Batch Print Purchase Return")]
        BatchPrintPurchaseReturn,
        [DefaultString("Print Purchase Return Listing")]
        PrintPurchaseReturnListing,
    }

    #endregion

}
