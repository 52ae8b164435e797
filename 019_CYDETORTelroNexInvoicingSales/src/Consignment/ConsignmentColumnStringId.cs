/*
 * Gives the default English column captions for the consignment header as the localizable enum
 * ConsignmentColumnStringId. Each member's DefaultString attribute holds its text, and its integer
 * value is its position from 0, so Consignment is 0 and DocumentNo is 1.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    [LocalizableString]
    public enum ConsignmentColumnStringId
    {
        [DefaultString("Consignment")]
        Consignment,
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
        [DefaultString("Description")]
        Description,
        [DefaultString("Ref")]
        Ref,
        [DefaultString("Sales Agent")]
        SalesAgent,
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
        [DefaultString("Remark 1")]
        Remark1,
        [DefaultString("Remark 2")]
        Remark2,
        [DefaultString("Remark 3")]
        Remark3,
        [DefaultString("Remark 4")]
        Remark4,
        [DefaultString("Ship Via")]
        ShipVia,
        [DefaultString("Ship Info")]
        ShipInfo,
        /// <summary>
        /// Texts differ in small ways from similar captions elsewhere. Ref shows as "Ref" without a
        /// period, unlike Code_Ref in ConsignmentStringId, while RefDocNo shows as "Ref. Doc. No.".
        /// </summary>
        [DefaultString("Ref. Doc. No.")]
        RefDocNo
	};
}
