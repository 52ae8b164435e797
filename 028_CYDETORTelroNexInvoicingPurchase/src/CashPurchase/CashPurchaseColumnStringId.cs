/*
 * Declares the column captions for the cash purchase header as an enum whose members carry their
 * English text in DefaultString attributes, so a column is identified by its member and its
 * caption comes from the attribute. Members get implicit values from zero in declaration order:
 * CashPurchase is 0, GLTransactionID is 1, DeleteAPInvoice is 2, and so on. Inserting or
 * reordering a member therefore changes the number of every member after it.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// LocalizableStringAttribute is the same attribute that CancelPOStringId writes as
    /// LocalizableString, because C# lets the Attribute suffix be dropped.
    /// </summary>
    [LocalizableStringAttribute]
    public enum CashPurchaseColumnStringId
    {
        [DefaultString("Cash Purchase")]
        CashPurchase,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("Delete A/P Invoice")]
        DeleteAPInvoice,
        [DefaultString("Document No.")]
        DocumentNo, 
        [DefaultString("Date")]
        Date,
        /// <summary>
        /// The member is named Date2 but its text is Original Doc Date, so code refers to it by the
        /// name while users see the text.
        /// </summary>
        [DefaultString("Original Doc Date")]
        Date2, 
        [DefaultString("Tax Date")]
        TaxDate, 
        [DefaultString("Creditor Code")]
        CreditorCode, 
        [DefaultString("Creditor Name")]
        CreditorName, 
        [DefaultString("Branch Code")]
        BranchCode, 
        [DefaultString("Supplier DONo")]
        SupplierDONo, 
        [DefaultString("Supplier Invoice No")]
        SupplierInvoiceNo, 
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
        /// Each of the three footers has the same trio of tax code, tax rate and param captions,
        /// declared in footer order.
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
        [DefaultString("Post To Stock")]
        PostToStock,
        [DefaultString("Post To G/L")]
        PostToGL,
        [DefaultString("Transferable")]
        Transferable, 
        [DefaultString("Foreign Charges")]
        ForeignCharges, 
        [DefaultString("LocalCharges")]
        LocalCharges, 
        [DefaultString("Landed Cost Method")]
        LandedCostMethod,
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        [DefaultString("Self Billed Approval No")]
        SelfBilledApprovalNo,
        /// <summary>
        /// RoundingMethod is the last member and has no trailing comma, so a member appended after
        /// it needs a comma added here first.
        /// </summary>
        [DefaultString("Rounding Method")]
        RoundingMethod
    }
}
