/*
 * Defines the display text for each column of an invoice header through DefaultString attributes,
 * covering document number and dates, debtor, currency, invoice and delivery addresses, footer
 * taxes, exemption, posting, rounding, membership and project reallocation. The enum holds no
 * logic. Its member values are implicit, so each one equals its zero-based position in declaration
 * order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    [LocalizableString]
    public enum InvoiceColumnStringId
    {
        /// <summary>
        /// Invoice is first, so its value is 0 and GLTransactionID is 1. Counting on,
        /// ReallocatePurchaseByProjectNo, the last of 53 members, is 52. Inserting or reordering
        /// members shifts the values of every member after that point.
        /// </summary>
        [DefaultString("Invoice")]
        Invoice,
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
        /// <summary>
        /// The four invoice address members are numbered 1 to 4, with phone, fax and attention
        /// after them. DeliveryAddress1 to 4 below repeat the same layout with delivery phone, fax
        /// and contact.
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
        [DefaultString("Ship Via")]
        ShipVia,
        [DefaultString("Ship Info")]
        ShipInfo,
        /// <summary>
        /// There are three footer groups, each with a tax member, a rate and a param. The member
        /// names end in TaxType, but their default text reads "Tax Code", so what users see differs
        /// from the member name.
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
        /// <summary>
        /// The default text drops the "Calc" prefix and shows only "Discount On Unit Price".
        /// </summary>
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        [DefaultString("Rounding Method")]
        RoundingMethod,
        [DefaultString("Transferable")]
        Transferable,
        [DefaultString("Member No.")]
        MemberNo,
        [DefaultString("Total Bonus Point")]
        TotalBonusPoint,
        /// <summary>
        /// These two members differ only by the trailing "No" in both the name and the text.
        /// </summary>
        [DefaultString("Reallocate Purchase By Project")]
        ReallocatePurchaseByProject,
        [DefaultString("Reallocate Purchase By Project No")]
        ReallocatePurchaseByProjectNo,
    }
}
