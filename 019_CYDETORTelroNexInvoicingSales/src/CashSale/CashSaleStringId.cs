/*
 * Declares four localizable enums for cash sales: captions for the document header columns,
 * captions for its detail-line columns, group-by choices for a detail listing, and the two report
 * types of the listing. Each text comes from a member's DefaultString attribute, and the
 * LocalizableString attribute marks each enum for the CYDETOR.Localization library. Apart from one
 * alias, values are implicit and start at 0 in each enum. The same number therefore means
 * different things in different enums, and only the enum type tells them apart.
 */
using System;
using System.Collections.Generic;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Header columns number from 0 (CashSale) in declaration order. Each footer's entries run Tax
    /// Code, Tax Rate, Param, so Footer2TaxType is three places after Footer1TaxType (30 and 33).
    /// </summary>
    [LocalizableString]
    public enum CashSaleColumnStringId
    {
        [DefaultString("Cash Sale")]
        CashSale,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("Delete A/R Invoice")]
        DeleteARInvoice,
        [DefaultString("Document No.")]
        DocumentNo,
        [DefaultString("Date")]
        Date,
        [DefaultString("Tax Date")]
        TaxDate,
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
        [DefaultString("Ship Via")]
        ShipVia,
        [DefaultString("Ship Info")]
        ShipInfo,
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
        [DefaultString("Post To G/L")]
        PostToGL,
        [DefaultString("Transferable")]
        Transferable,
        [DefaultString("Member No.")]
        MemberNo,
        [DefaultString("Total Bonus Point")]
        TotalBonusPoint,
        [DefaultString("Reallocate Purchase By Project")]
        ReallocatePurchaseByProject,
        [DefaultString("Reallocate Purchase By Project No")]
        ReallocatePurchaseByProjectNo,
        /// <summary>
        /// The member name and its text differ here: a lookup by name needs
        /// CalcDiscountOnUnitPrice, while display shows "Discount On Unit Price".
        /// </summary>
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        /// <summary>
        /// Last member, written without a trailing comma, so appending a member after it needs one
        /// added to this line.
        /// </summary>
        [DefaultString("Rounding Method")]
        RoundingMethod
    }

    /// <summary>
    /// Detail-line captions, kept apart from the header enum. Names such as Description and
    /// Transferable exist in both with different values: Description is 39 in
    /// CashSaleColumnStringId and 3 here.
    /// </summary>
    [LocalizableString]
    public enum CashSaleDetailColumnStringId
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
        [DefaultString("Our D/O No.")]
        OurDONo,
        [DefaultString("Our D/O Date")]
        OurDODate,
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
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Tax Rate")]
        TaxRate,
        [DefaultString("Sub Total")]
        SubTotal,
        [DefaultString("Bonus Point")]
        BonusPoint,
        [DefaultString("Transferable")]
        Transferable,
        [DefaultString("Print?")]
        Print,
        [DefaultString("From Doc. Type")]
        FromDocType,
        [DefaultString("From Doc. No.")]
        FromDocNo,
        [DefaultString("Post To Consignment")]
        PostToConsignment,
        [DefaultString("Account No.")]
        AccountNo,
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Serial No List")]
        SerialNoList,
        [DefaultString("Package Unit Quantity")]
        PackageUnitQuantity
    }

    /// <summary>
    /// Group-by choices for the detail listing. None is 0 and the declared options run up to
    /// TaxType at 15.
    /// </summary>
    [LocalizableString]
    public enum CashSaleDetailListingGroupByOption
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
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Location")]
        Location,
        [DefaultString("Project No")]
        ProjectNo,
        [DefaultString("Department No")]
        DepartmentNo,
        /// <summary>
        /// After TaxType comes NoGroupBy, an alias with value 0 rather than a new option, and it
        /// has no DefaultString of its own. Enum.GetValues lists 0 twice, and turning 0 back into a
        /// name may return either None or NoGroupBy, so compare values, not names.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        // The cash sale detail listing's name for no grouping.
        NoGroupBy = None,
    }

    /// <summary>
    /// Report types: BatchPrintCashSale is 0 and PrintCashSaleListing is 1. C# lets any integer be
    /// cast to this type, so a switch over it can meet values outside these two.
    /// </summary>
    [LocalizableString]
    public enum CashSaleListingReportTypeOption
    {
        [DefaultString("Batch Print Cash Sale")]
        BatchPrintCashSale,
        [DefaultString("Print Cash Sale Listing")]
        PrintCashSaleListing
    }
}
