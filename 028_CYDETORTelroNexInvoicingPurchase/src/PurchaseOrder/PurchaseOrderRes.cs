/*
 * Holds the purchase order texts in four enums, each member paired through DefaultString with its
 * English default. OutstandingOptions offers a two-way choice between outstanding and completed
 * orders, PurchaseOrderReportTypeOption names two report kinds, and the two column enums supply
 * labels for the order header and for its detail lines. No member has an explicit value, so each
 * one's number is its position counted from zero. Warning 1591 is disabled for the file and
 * restored at its end.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    using System;
    using System.Resources;
    using CYDETOR.Localization;

    /// <summary>
    /// Being internal, this enum is visible only inside its own assembly, unlike the three public
    /// enums here; Outstanding is 0 and Completed is 1.
    /// </summary>
    [LocalizableString]
    internal enum OutstandingOptions
    {
        [DefaultString("Outstanding Purchase Order")]
        Outstanding,

        [DefaultString("Completed Purchase Order")]
        Completed
    }
    
    /// <summary>
    /// BatchPrintPurchaseOrder is 0 and PrintPurchaseOrderListing is 1; the purchase invoice texts
    /// join the same two reports into a single caption instead.
    /// </summary>
    [LocalizableString]
    public enum PurchaseOrderReportTypeOption
    {
        [DefaultString("Batch Print Purchase Order")]
        BatchPrintPurchaseOrder, 
        
        [DefaultString("Print Purchase Order Listing")]
        PrintPurchaseOrderListing,
    }
    
    /// <summary>
    /// Some names differ from their texts: Footer1TaxType reads "Footer 1 Tax Code" and
    /// CalcDiscountOnUnitPrice reads "Discount On Unit Price", so matching a label seen on screen
    /// means searching by text.
    /// </summary>
    [LocalizableString]
    public enum PurchaseOrderColumnStringId
    {
        [DefaultString("Purchase Order")]
        PurchaseOrder, 
        
        [DefaultString("Document No.")]
        DocumentNo, 
        
        [DefaultString("Date")]
        Date, 
        
        [DefaultString("Creditor Code")]
        CreditorCode, 
        
        [DefaultString("Creditor Name")]
        CreditorName, 
        
        [DefaultString("Branch Code")]
        BranchCode, 
        
        [DefaultString("Credit Term")]
        CreditTerm, 
        
        [DefaultString("Purchase Agent")]
        PurchaseAgent, 
        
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
        
        [DefaultString("Ship Via")]
        ShipVia, 
        
        [DefaultString("Ship Info")]
        ShipInfo, 
        
        /// <summary>
        /// The three footers repeat the same trio of Tax Code, Tax Rate and Param, differing only
        /// in the number in both name and text.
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
        
        [DefaultString("Transferable")]
        Transferable, 
        
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        
        [DefaultString("Rounding Method")]
        RoundingMethod,
    }
    
    /// <summary>
    /// Detail is 0 and heads the list; the remaining members label a line's fields in declaration
    /// order, ending with UserUOM at 19.
    /// </summary>
    [LocalizableString]
    public enum PurchaseOrderDetailColumnStringId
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
        
        [DefaultString("Quantity")]
        Quantity, 
        
        [DefaultString("Unit Cost")]
        UnitCost, 
        
        [DefaultString("Discount")]
        Discount, 
        
        /// <summary>
        /// TaxType carries the text "Tax Code", the same mismatch of name and text as the header
        /// enum's footer entries.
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
    }
}

#pragma warning restore 1591
