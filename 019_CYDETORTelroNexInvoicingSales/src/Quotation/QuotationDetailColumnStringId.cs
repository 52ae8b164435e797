/*
 * Default English captions for quotation detail-line fields. They start with a Detail caption and
 * cover item, UOM, location, project, department, delivery dates, quantity, cost, discount, tax,
 * subtotal and package quantity.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [LocalizableString]
    public enum QuotationDetailColumnStringId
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
        /// The member is TaxType but its caption reads Tax Code, as with the footer fields of the
        /// header enum.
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
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Package Unit Quantity")]
        PackageUnitQuantity
    }
}
