/*
 * Holds the localizable texts for the Cancel S/O screens as four enums, each member paired with
 * its default English text. Two enums give column captions, one for header fields and one for
 * detail lines; none of these captions has a format slot. One enum lists the two listing report
 * types. The last holds action and title messages, where {0} is who acted and {1} the document.
 * Each enum numbers its members from 0 in declaration order.
 */
using System;
using System.Collections.Generic;

using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    /// <summary>
    /// The first member, CancelSO, is the caption for the header group, and the field captions
    /// follow it. Its value is 0 and DocumentNo's is 1.
    /// </summary>
    [LocalizableString()]
    public enum CancelSOColumnStringId
    {
        [DefaultString("Cancel SO")]
        CancelSO,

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

        /// <summary>
        /// Invoice and delivery addresses each have four numbered lines, followed by their phone,
        /// fax and contact captions.
        /// </summary>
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
        /// Footers 1 to 3 repeat the same three captions, differing only in their number.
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

        /// <summary>
        /// These and the two captions below have no slot and are shown exactly as written.
        /// </summary>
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


        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        [DefaultString("Rounding Method")]
        RoundingMethod,
    }

    /// <summary>
    /// Detail-line captions, numbered again from 0, so Detail is 0 and ItemCode is 1.
    /// </summary>
    [LocalizableString()]
    public enum CancelSODetailColumnStringId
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
        [DefaultString("Project No.")]
        ProjectNo,
        [DefaultString("Department No.")]
        DepartmentNo,
        [DefaultString("Delivery Date")]
        DeliveryDate,
        [DefaultString("Estimated Delivery Date")]
        EstimatedDeliveryDate,

        /// <summary>
        /// Quantity, cost, discount, tax and sub-total captions come in this order in the enum.
        /// </summary>
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Unit Cost")]
        UnitCost,
        [DefaultString("Discount")]
        Discount,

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

        /// <summary>
        /// UserUOM and PackageUnitQuantity close the detail captions.
        /// </summary>
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Package Unit Quantity")]
        PackageUnitQuantity,
    }

    /// <summary>
    /// Exactly two report types: BatchPrintCancelSO is 0 and PrintCancelSOListing is 1.
    /// </summary>
    [LocalizableString()]
    public enum CancelSOListingReportTypeOption
    {
        [DefaultString("Batch Print Cancel S/O")]
        BatchPrintCancelSO,
        [DefaultString("Print Cancel S/O Listing")]
        PrintCancelSOListing,
    }

    /// <summary>
    /// {0} is who acted and {1} the document. For example, "Ann" and "CS-7" give "Ann viewed Cancel
    /// S/O CS-7."
    /// </summary>
    [LocalizableString()]
    public enum CancelSOString
    {
        [DefaultString("{0} opened Cancel S/O List window.")]
        OpenedCancelSOListWindow,
        /// <summary>
        /// Takes a single slot for the document number.
        /// </summary>
        [DefaultString("Cancel S/O {0}")]
        CancelSO,
        [DefaultString("{0} viewed Cancel S/O {1} in edit mode.")]
        ViewCancelSOInEditMode,
        [DefaultString("{0} viewed Cancel S/O {1}.")]
        ViewCancelSO,
        [DefaultString("{0} cancels Cancel S/O {1}.")]
        CancelCancelSO,
        [DefaultString("{0} un-cancels Cancel S/O {1}.")]
        UncancelCancelSO,
        [DefaultString("{0} edited Cancel S/O {1}.")]
        EditedCancelSO,
        [DefaultString("{0} opened Print Cancel S/O Detail Listing window.")]
        OpenedPrintCancelSODetailListingWindow,
        [DefaultString("{0} inquired on Print Cancel S/O Detail Listing.")]
        InquiredPrintCancelSODetailListing,
        /// <summary>
        /// Titles with no slot, used as fixed report names.
        /// </summary>
        [DefaultString("Cancel S/O Detail Listing")]
        CancelSODetailListing,
        [DefaultString("{0} opened Print Cancel S/O Listing window.")]
        OpenedPrintCancelSOListingWindow,
        [DefaultString("{0} inquired on Print Cancel S/O Listing.")]
        InquiredPrintCancelSOListing,
        [DefaultString("Batch Cancel S/O")]
        BatchPrintCancelSO,
        [DefaultString("Cancel S/O Listing")]
        PrintCancelSOListing,
        [DefaultString("{0} created new Cancel S/O {1}.")]
        CreateNewCancelSO,
        [DefaultString("{0} updated Cancel S/O {1}.")]
        UpdatedCancelSO,
        /// <summary>
        /// As the last member, it carries no trailing comma, so appending a member needs one added
        /// here.
        /// </summary>
        [DefaultString("{0} deleted Cancel S/O {1}.")]
        DeletedCancelSO
    }
}
