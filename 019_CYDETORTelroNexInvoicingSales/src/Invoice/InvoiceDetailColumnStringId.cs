/*
 * Defines the display text for each column of an invoice detail line through DefaultString
 * attributes, such as item, UOM, location, batch, project, order and delivery references,
 * quantity, pricing, tax and source document. Values are implicit and zero-based, so Detail is 0
 * and PackageUnitQuantity, the 31st member, is 30.
 */
using System;
using System.Collections.Generic;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    [LocalizableString]
    public enum InvoiceDetailColumnStringId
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
        [DefaultString("Your P/O No.")]
        YourPONo,
        [DefaultString("Your P/O Date")]
        YourPODate,
        [DefaultString("Our D/O No.")]
        OurDONo,
        [DefaultString("Our D/O Date")]
        OurDODate,
        [DefaultString("Delivery Date")]
        DeliveryDate,
        [DefaultString("Estimated Delivery Date")]
        EstimatedDeliveryDate,
        [DefaultString("Post To Stock Date")]
        PostToStockDate,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Unit Cost")]
        UnitCost,
        [DefaultString("Discount")]
        Discount,
        /// <summary>
        /// As in the header enum, the member is named TaxType but its default text is "Tax Code".
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Tax Rate")]
        TaxRate,
        [DefaultString("Sub Total")]
        SubTotal,
        [DefaultString("Bonus Point")]
        BonusPoint,
        [DefaultString("Transferable")]
        Transferable,
        [DefaultString("Print?")]
        Print,
        /// <summary>
        /// FromDocType and FromDocNo together name the source document a line came from.
        /// </summary>
        [DefaultString("From Doc. Type")]
        FromDocType,
        [DefaultString("From Doc. No.")]
        FromDocNo,
        [DefaultString("Post To Consignment")]
        PostToConsignment,
        [DefaultString("Account No.")]
        AccountNo,
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Serial No List")]
        SerialNoList,
        [DefaultString("Package Unit Quantity")]
        PackageUnitQuantity,
    }
}
