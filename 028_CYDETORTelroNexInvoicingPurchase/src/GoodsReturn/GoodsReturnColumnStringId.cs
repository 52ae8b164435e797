/*
 * Supplies default English column captions for Goods Return as enum members. Each member is tied
 * to its text through DefaultString on a type marked LocalizableString. None of the texts contains
 * a placeholder, so each is shown as stored. Values follow declaration order from 0, so a new
 * member placed anywhere but the end renumbers the ones after it.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    [global::CYDETOR.Localization.LocalizableString]
    public enum GoodsReturnColumnStringId
    {
        [global::CYDETOR.Localization.DefaultString("Goods Return")]
        GoodsReturn,

        /// <summary>
        /// The header identity columns run from here to Attention. The invoice address and
        /// phone/fax captions carry numbered suffixes in both member name and text.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Document No.")]
        DocumentNo,

        [global::CYDETOR.Localization.DefaultString("Date")]
        Date,

        [global::CYDETOR.Localization.DefaultString("Creditor Code")]
        CreditorCode,

        [global::CYDETOR.Localization.DefaultString("Creditor Name")]
        CreditorName,

        [global::CYDETOR.Localization.DefaultString("Branch Code")]
        BranchCode,

        [global::CYDETOR.Localization.DefaultString("Credit Term")]
        CreditTerm,

        [global::CYDETOR.Localization.DefaultString("Purchase Agent")]
        PurchaseAgent,

        [global::CYDETOR.Localization.DefaultString("Currency Code")]
        CurrencyCode,

        [global::CYDETOR.Localization.DefaultString("Currency Rate")]
        CurrencyRate,

        [global::CYDETOR.Localization.DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,

        [global::CYDETOR.Localization.DefaultString("Invoice Address 1")]
        InvoiceAddress1,

        [global::CYDETOR.Localization.DefaultString("Invoice Address 2")]
        InvoiceAddress2,

        [global::CYDETOR.Localization.DefaultString("Invoice Address 3")]
        InvoiceAddress3,

        [global::CYDETOR.Localization.DefaultString("Invoice Address 4")]
        InvoiceAddress4,

        [global::CYDETOR.Localization.DefaultString("Phone 1")]
        Phone1,

        [global::CYDETOR.Localization.DefaultString("Fax 1")]
        Fax1,

        [global::CYDETOR.Localization.DefaultString("Attention")]
        Attention,

        /// <summary>
        /// Each of the three footers has a Tax Code, Tax Rate and Param caption, in that order. The
        /// members say TaxType where the text says Tax Code.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Footer 1 Tax Code")]
        Footer1TaxType,

        [global::CYDETOR.Localization.DefaultString("Footer 1 Tax Rate")]
        Footer1TaxRate,

        [global::CYDETOR.Localization.DefaultString("Footer 1 Param")]
        Footer1Param,

        [global::CYDETOR.Localization.DefaultString("Footer 2 Tax Code")]
        Footer2TaxType,

        [global::CYDETOR.Localization.DefaultString("Footer 2 Tax Rate")]
        Footer2TaxRate,

        [global::CYDETOR.Localization.DefaultString("Footer 2 Param")]
        Footer2Param,

        [global::CYDETOR.Localization.DefaultString("Footer 3 Tax Code")]
        Footer3TaxType,

        [global::CYDETOR.Localization.DefaultString("Footer 3 Tax Rate")]
        Footer3TaxRate,

        [global::CYDETOR.Localization.DefaultString("Footer 3 Param")]
        Footer3Param,

        [global::CYDETOR.Localization.DefaultString("Description")]
        Description,

        [global::CYDETOR.Localization.DefaultString("Ref")]
        Ref,

        [global::CYDETOR.Localization.DefaultString("Ref. Doc. No.")]
        RefDocNo,

        [global::CYDETOR.Localization.DefaultString("Post To Stock")]
        PostToStock,

        /// <summary>
        /// CalcDiscountOnUnitPrice shows as "Discount On Unit Price", without the Calc in its name.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice,

        /// <summary>
        /// This is the last member, so captions appended after it leave earlier values unchanged.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Rounding Method")]
        RoundingMethod,

    }
}
