/*
 * Declares five localizable enums for delivery orders: captions for header and item-line columns,
 * the two listing report types, and the group-by and sort-by choices of an outstanding report.
 * Each member's DefaultString attribute gives its default English text, and none of these texts
 * has a placeholder. Members take numbers by position from zero, so inserting a member in the
 * middle shifts every later value.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// Header column captions. The three address groups and the three footer groups each repeat a
    /// fixed pattern of members, numbered 1 to 4 or 1 to 3.
    /// </summary>
    [LocalizableString()]
    public enum DeliveryOrderColumnStringId
    {
        [DefaultString("Delivery Order")]
        DeliveryOrder,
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
        /// <summary>
        /// Shares its text with the unprefixed debit-note member of the same name; the two are told
        /// apart only by their enum type.
        /// </summary>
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
        [DefaultString("Ship Via")]
        ShipVia,
        [DefaultString("Ship Info")]
        ShipInfo,
        /// <summary>
        /// Each of the three footers has three captions, in the order tax code, tax rate and param.
        /// The TaxType members show Tax Code as their text.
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
        [DefaultString("Transferable")]
        Transferable,
        /// <summary>
        /// The member name starts with CalcDiscountOnUnitPrice, while the caption shows only
        /// Discount On Unit Price.
        /// </summary>
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        [DefaultString("Rounding Method")]
        RoundingMethod
    }

    /// <summary>
    /// Item-line column captions. Detail, the first member, is the section title, and the rest are
    /// column labels.
    /// </summary>
    [LocalizableString()]
    public enum DeliveryOrderDetailColumnStringId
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
        [DefaultString("Your P/O No.")]
        YourPONo,
        [DefaultString("Your P/O Date")]
        YourPODate,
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
        /// As in the header footers, TaxType is shown as Tax Code.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Tax Rate")]
        TaxRate,
        [DefaultString("Sub Total")]
        SubTotal,
        [DefaultString("Transferable")]
        Transferable,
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
        PackageUnitQuantity
    }

    /// <summary>
    /// BatchPrintDeliveryOrder is 0, which makes it the enum's default value, and
    /// PrintDeliveryOrderListing is 1.
    /// </summary>
    [LocalizableString()]
    public enum DeliveryOrderListingReportTypeOption
    {
        [DefaultString("Batch Print Delivery Order")]
        BatchPrintDeliveryOrder,
        [DefaultString("Print Delivery Order Listing")]
        PrintDeliveryOrderListing,
    }

    /// <summary>
    /// None is 0, so a default or zero-initialised value of this enum means no grouping.
    /// </summary>
    [LocalizableString()]
    public enum DeliveryOrderOutstandingGroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Agent")]
        Agent,
        [DefaultString("Currency")]
        Currency,
        [DefaultString("Area")]
        Area,
        [DefaultString("Date")]
        Date,
        /// <summary>
        /// Date, Month and Year give three levels of time grouping, finest first.
        /// </summary>
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year
    }

    /// <summary>
    /// DocumentNo is 0, so a default value of this enum sorts by document number.
    /// </summary>
    [LocalizableString()]
    public enum DeliveryOrderOutstandingSortByOption
    {
        [DefaultString("Document No")]
        DocumentNo,
        [DefaultString("Date")]
        Date,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Name")]
        DebtorName,
    }
}
