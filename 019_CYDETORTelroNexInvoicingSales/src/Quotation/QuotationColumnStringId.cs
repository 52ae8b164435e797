/*
 * Default English captions for the header-level fields of a quotation. They cover document number
 * and date, debtor and branch, credit term, agent, currency rates, invoice and delivery addresses,
 * shipping, three footer tax slots, references, terms and approval. Each member carries its
 * caption in a [DefaultString] attribute and takes a value from 0 in declaration order, so
 * Quotation is 0 and RoundingMethod, the last, is 49.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [LocalizableString]
    public enum QuotationColumnStringId
    {
        /// <summary>
        /// Quotation, the first member, names the record as a whole rather than a single field.
        /// </summary>
        [DefaultString("Quotation")]
        Quotation,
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
        /// The four invoice address lines are consecutive at 11 to 14, and the delivery address
        /// lines are consecutive at 18 to 21.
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
        /// Each footer slot has three members, TaxType, TaxRate and Param, and the TaxType text
        /// says Tax Code. Slot n starts at 24 + 3n, so Footer2TaxType is 30.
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
        [DefaultString("Validity")]
        Validity,
        [DefaultString("Delivery Term")]
        DeliveryTerm,
        [DefaultString("Payment Term")]
        PaymentTerm,
        [DefaultString("Your Ref.")]
        YourRef,
        [DefaultString("CC")]
        CC,
        [DefaultString("Transferable")]
        Transferable,
        [DefaultString("Approval UserID")]
        ApprovalUserID,
        /// <summary>
        /// The member name and caption differ: CalcDiscountOnUnitPrice reads Discount On Unit
        /// Price.
        /// </summary>
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        [DefaultString("Rounding Method")]
        RoundingMethod
    }
}
