/*
 * Holds the localizable text keys for cancelling purchase orders: captions for header columns and
 * detail-line columns, the two report choices, and the messages shown by the cancel purchase order
 * screens and reports. Each member carries an explicit integer and its default text in a
 * DefaultString attribute; nothing here holds state or logic. Texts with {0} or {1} are composite
 * format strings that callers fill in index order.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// Member 0 holds the text "Cancel PO" rather than a field label; the field captions run from 1
    /// to 31.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum CancelPOColumnStringId
    {
        [CYDETOR.Localization.DefaultString("Cancel PO")]
        CancelPO = 0,
        [CYDETOR.Localization.DefaultString("Document No.")]
        DocumentNo = 1,
        [CYDETOR.Localization.DefaultString("Date")]
        Date = 2,
        [CYDETOR.Localization.DefaultString("Creditor Code")]
        CreditorCode = 3,
        [CYDETOR.Localization.DefaultString("Creditor Name")]
        CreditorName = 4,
        [CYDETOR.Localization.DefaultString("Branch Code")]
        BranchCode = 5,
        [CYDETOR.Localization.DefaultString("Credit Term")]
        CreditTerm = 6,
        [CYDETOR.Localization.DefaultString("Purchase Agent")]
        PurchaseAgent = 7,
        [CYDETOR.Localization.DefaultString("Currency Code")]
        CurrencyCode = 8,
        [CYDETOR.Localization.DefaultString("Currency Rate")]
        CurrencyRate = 9,
        [CYDETOR.Localization.DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate = 10,
        [CYDETOR.Localization.DefaultString("Invoice Address 1")]
        InvoiceAddress1 = 11,
        [CYDETOR.Localization.DefaultString("Invoice Address 2")]
        InvoiceAddress2 = 12,
        [CYDETOR.Localization.DefaultString("Invoice Address 3")]
        InvoiceAddress3 = 13,
        [CYDETOR.Localization.DefaultString("Invoice Address 4")]
        InvoiceAddress4 = 14,
        [CYDETOR.Localization.DefaultString("Phone 1")]
        Phone1 = 15,
        [CYDETOR.Localization.DefaultString("Fax 1")]
        Fax1 = 16,
        [CYDETOR.Localization.DefaultString("Attention")]
        Attention = 17,
        /// <summary>
        /// Footers 1 to 3 each use three consecutive values in the order Tax Code, Tax Rate, Param.
        /// Footer n's TaxType is therefore 15 + 3n: footer 2 gives 21, and its Param is 23.
        /// Description follows at 27, so a further footer would need numbers outside this run.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Footer 1 Tax Code")]
        Footer1TaxType = 18,
        [CYDETOR.Localization.DefaultString("Footer 1 Tax Rate")]
        Footer1TaxRate = 19,
        [CYDETOR.Localization.DefaultString("Footer 1 Param")]
        Footer1Param = 20,
        [CYDETOR.Localization.DefaultString("Footer 2 Tax Code")]
        Footer2TaxType = 21,
        [CYDETOR.Localization.DefaultString("Footer 2 Tax Rate")]
        Footer2TaxRate = 22,
        [CYDETOR.Localization.DefaultString("Footer 2 Param")]
        Footer2Param = 23,
        [CYDETOR.Localization.DefaultString("Footer 3 Tax Code")]
        Footer3TaxType = 24,
        [CYDETOR.Localization.DefaultString("Footer 3 Tax Rate")]
        Footer3TaxRate = 25,
        [CYDETOR.Localization.DefaultString("Footer 3 Param")]
        Footer3Param = 26,
        [CYDETOR.Localization.DefaultString("Description")]
        Description = 27,
        [CYDETOR.Localization.DefaultString("Ref")]
        Ref = 28,
        [CYDETOR.Localization.DefaultString("Ref. Doc. No.")]
        RefDocNo = 29,
        [CYDETOR.Localization.DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice = 30,
        [CYDETOR.Localization.DefaultString("Rounding Method")]
        RoundingMethod = 31
    }

    /// <summary>
    /// Member 0 holds the text "Detail" rather than a field label. UserUOM at 16 is a separate
    /// caption from UOM at 2.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum CancelPODetailColumnStringId
    {
        [CYDETOR.Localization.DefaultString("Detail")]
        Detail = 0,
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode = 1,
        [CYDETOR.Localization.DefaultString("UOM")]
        UOM = 2,
        [CYDETOR.Localization.DefaultString("Description")]
        Description = 3,
        [CYDETOR.Localization.DefaultString("Location")]
        Location = 4,
        [CYDETOR.Localization.DefaultString("Project No.")]
        ProjectNo = 5,
        [CYDETOR.Localization.DefaultString("Department No.")]
        DepartmentNo = 6,
        [CYDETOR.Localization.DefaultString("Quantity")]
        Quantity = 7,
        [CYDETOR.Localization.DefaultString("Unit Cost")]
        UnitCost = 8,
        [CYDETOR.Localization.DefaultString("Discount")]
        Discount = 9,
        [CYDETOR.Localization.DefaultString("Tax Code")]
        TaxType = 10,
        [CYDETOR.Localization.DefaultString("Tax Rate")]
        TaxRate = 11,
        [CYDETOR.Localization.DefaultString("Sub Total")]
        SubTotal = 12,
        [CYDETOR.Localization.DefaultString("Print?")]
        Print = 13,
        [CYDETOR.Localization.DefaultString("From Doc. Type")]
        FromDocType = 14,
        [CYDETOR.Localization.DefaultString("From Doc. No.")]
        FromDocNo = 15,
        [CYDETOR.Localization.DefaultString("User UOM")]
        UserUOM = 16
    }

    /// <summary>
    /// BatchPrintCancelPO is 0 and so is the default. Its text, "Batch Print Cancel Purchase
    /// Order", differs from the same-named member of CancelPOString, "Batch Cancel Purchase Order",
    /// so the enum chosen decides the wording.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum CancelPOReportTypeOption
    {
        [CYDETOR.Localization.DefaultString("Batch Print Cancel Purchase Order")]
        BatchPrintCancelPO = 0,
        [CYDETOR.Localization.DefaultString("Print Cancel Purchase Order Listing")]
        PrintCancelPOListing = 1
    }
    
    /// <summary>
    /// In the two-argument texts, {0} stands before the verb and {1} after "Cancel Purchase Order",
    /// so the caller passes the leading value first. The opened and inquired texts take only {0}.
    /// CancelPO and ReportDate take one value at the end. CancelPODetailListing, BatchPrintCancelPO
    /// and PrintCancelPOListing take none.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum CancelPOString
    {
        [CYDETOR.Localization.DefaultString("Report Date {0}")]
        ReportDate = 0,
        [CYDETOR.Localization.DefaultString("{0} opened Cancel Purchase Order List window.")]
        OpenedCancelPOListWindow = 1,
        [CYDETOR.Localization.DefaultString("Cancel Purchase Order {0}")]
        CancelPO = 2,
        [CYDETOR.Localization.DefaultString("{0} viewed Cancel Purchase Order {1} in edit mode.")]
        ViewCancelPOInEditMode = 3,
        [CYDETOR.Localization.DefaultString("{0} viewed Cancel Purchase Order {1}.")]
        ViewCancelPO = 4,
        /// <summary>
        /// CancelCancelPO and UncancelCancelPO differ only in the verb. Both place {0} and {1} like
        /// the other two-argument messages.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} cancels Cancel Purchase Order {1}.")]
        CancelCancelPO = 5,
        [CYDETOR.Localization.DefaultString("{0} un-cancels Cancel Purchase Order {1}.")]
        UncancelCancelPO = 6,
        [CYDETOR.Localization.DefaultString("{0} edited Cancel Purchase Order {1}.")]
        EditedCancelPO = 7,
        [CYDETOR.Localization.DefaultString("{0} opened Print Cancel Purchase Order Detail Listing window.")]
        OpenedPrintCancelPODetailListingWindow = 8,
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Cancel Purchase Order Detail Listing.")]
        InquiredPrintCancelPODetailListing = 9,
        [CYDETOR.Localization.DefaultString("Cancel Purchase Order Detail Listing")]
        CancelPODetailListing = 10,
        [CYDETOR.Localization.DefaultString("{0} opened Print Cancel Purchase Order Listing window.")]
        OpenedPrintCancelPOListingWindow = 11,
        [CYDETOR.Localization.DefaultString("{0} inquired on Print Cancel Purchase Order Listing.")]
        InquiredPrintCancelPOListing = 12,
        [CYDETOR.Localization.DefaultString("Batch Cancel Purchase Order")]
        BatchPrintCancelPO = 13,
        [CYDETOR.Localization.DefaultString("Cancel Purchase Order Listing")]
        PrintCancelPOListing = 14,
        [CYDETOR.Localization.DefaultString("{0} created new Cancel Purchase Order {1}.")]
        CreateNewCancelPO = 15,
        [CYDETOR.Localization.DefaultString("{0} updated Cancel Purchase Order {1}.")]
        UpdatedCancelPO = 16,
        [CYDETOR.Localization.DefaultString("{0} deleted Cancel Purchase Order {1}.")]
        DeletedCancelPO = 17
    }
}
