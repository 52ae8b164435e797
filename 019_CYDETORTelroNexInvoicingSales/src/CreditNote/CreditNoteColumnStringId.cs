/*
 * Provides default English captions for credit notes as three localizable enums: header columns,
 * detail columns, and the two report types of the credit note listing. As in the consignment
 * enums, each member's text comes from its DefaultString attribute and its integer value from its
 * position, starting at 0. Several member names do not match their displayed text, so search by
 * caption and by member name separately when looking for a column.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    /// <summary>
    /// CreditNote, GLTransactionID and DeleteARCN come before DocumentNo, so DocumentNo is value 3
    /// here but 1 in ConsignmentColumnStringId.
    /// </summary>
    [LocalizableString]
    public enum CreditNoteColumnStringId
    {
        [DefaultString("Credit Note")]
        CreditNote,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("Delete A/R Credit Note")]
        DeleteARCN,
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
        /// <summary>
        /// The footer members are named TaxType but display "Tax Code". The three footers each
        /// follow the pattern Type, Rate, Param, which takes up values 28 to 36, so Footer1TaxType
        /// is 28, Footer2TaxType is 31 and Footer3Param is 36.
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
        [DefaultString("Post To G/L")]
        PostToGL,
        [DefaultString("Member No.")]
        MemberNo, 
        [DefaultString("Total Bonus Point")]
        TotalBonusPoint,
        [DefaultString("Our Invoice No")]
        OurInvoiceNo,
        [DefaultString("C/N Type")]
        CNType,
        /// <summary>
        /// This member displays "Discount On Unit Price", without the Calc of its name.
        /// </summary>
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        [DefaultString("Rounding Method")]
        RoundingMethod
	};

    /// <summary>
    /// This list has no Remark and puts PostToStockDate before Quantity. As a result, Location is 4
    /// here but 5 in ConsignmentDetailColumnStringId, while Quantity is 9 in both, so match the two
    /// enums by name, not by value.
    /// </summary>
    [LocalizableString]
    public enum CreditNoteDetailColumnStringId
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
        [DefaultString("Post To Stock Date")]
        PostToStockDate,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Unit Price")]
        UnitPrice,
        [DefaultString("Unit Cost")]
        UnitCost,
        [DefaultString("Discount")]
        Discount, 
        [DefaultString("Supply Purchase")]
        SupplyPurchase,
        /// <summary>
        /// TaxType displays "Tax Code", as the footer members of CreditNoteColumnStringId do.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Tax Rate")]
        TaxRate, 
        [DefaultString("Sub Total")]
        SubTotal, 
        [DefaultString("Bonus Point")]
        BonusPoint, 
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
        [DefaultString("Package Unit Quantity")]
        PackageUnitQuantity
	};

    /// <summary>
    /// BatchPrintCreditNote is 0 and PrintCreditNoteListing is 1, the same order as
    /// ConsignmentListingReportTypeOption.
    /// </summary>
    [LocalizableString]
    public enum CreditNoteListingReportTypeOption
    {
        [DefaultString("Batch Print Credit Note")]
        BatchPrintCreditNote,
        [DefaultString("Print Credit Note Listing")]
        PrintCreditNoteListing
    }
}
