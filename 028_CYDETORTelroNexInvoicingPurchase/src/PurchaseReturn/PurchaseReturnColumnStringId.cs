/*
 * Lists the column captions for purchase return data as enum members, each given its default
 * English text by DefaultString, with the enum marked LocalizableString. None of the texts has a
 * placeholder, so each is a fixed caption. With no explicit values, the 39 members are numbered 0
 * to 38 in declaration order, from PurchaseReturn to RoundingMethod, and inserting or moving one
 * renumbers every member after it.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    [LocalizableString()]
    public enum PurchaseReturnColumnStringId
    {
        [DefaultString("Purchase Return")]
        PurchaseReturn,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("Delete A/P Credit Note")]
        DeleteAPCN,
        [DefaultString("Document No.")]
        DocumentNo,
        [DefaultString("Date")]
        Date,
        /// <summary>
        /// Code refers to this caption as Date2, while its text reads Original Doc Date; the
        /// caption for Date just above is plain Date.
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
        [DefaultString("Supplier C/N No")]
        SupplierCNNo,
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
        /// <summary>
        /// Footer columns come in groups of three for each of footers 1 to 3: tax code, tax rate
        /// and param, with values 23 through 31.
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
        /// <summary>
        /// The caption drops the Calc part of the member name and reads Discount On Unit Price.
        /// </summary>
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,
        [DefaultString("Rounding Method")]
        RoundingMethod
    }
}
