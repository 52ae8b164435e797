/*
 * Declares three localizable enums holding default texts for request quotations.
 * RequestQuotationColumnStringId labels the header fields, RequestQuotationDetailColumnStringId
 * labels the line fields, and OutstandingOptions names two completion states. Each member's
 * wording comes from its DefaultString attribute, and none of these texts has a placeholder slot.
 * Member values follow declaration order from zero, so new members should be appended unless no
 * code depends on the numbers.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation {
    #region RequestQuotationColumnStringId

    /// <summary>
    /// Several labels repeat wording found in the purchase return enums, but each member is its own
    /// entry, so changing one does not change the others.
    /// </summary>
    [LocalizableString]
    public enum RequestQuotationColumnStringId
    {
        [DefaultString("Request Quotation")]
        RequestQuotation,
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
        /// <summary>
        /// Footers 1 to 3 each have the same three labels (tax code, tax rate and param), and each
        /// TaxType member shows the text Tax Code.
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
        /// <summary>
        /// RoundingMethod is the last member and has no trailing comma, so adding a member after it
        /// needs one.
        /// </summary>
        [DefaultString("Rounding Method")]
        RoundingMethod
    }

    #endregion

    #region RequestQuotationDetailColumnStringId

    /// <summary>
    /// These are line-level labels. Compared with the purchase return detail enum, this one adds
    /// delivery dates and Transferable, and omits batch, P/O, post-to-stock and serial list labels
    /// among others.
    /// </summary>
    [LocalizableString]
    public enum RequestQuotationDetailColumnStringId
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
        [DefaultString("User UOM")]
        UserUOM,
    }

    #endregion

    #region OutstandingOptions

    /// <summary>
    /// Being internal, this enum can be named only by code in the same assembly. Outstanding is 0
    /// and Completed is 1 by declaration order.
    /// </summary>
    [LocalizableString]
    internal enum OutstandingOptions
    {
        [DefaultString("Outstanding Request Quotation")]
        Outstanding,
        [DefaultString("Completed Request Quotation")]
        Completed
    }

    #endregion
}
