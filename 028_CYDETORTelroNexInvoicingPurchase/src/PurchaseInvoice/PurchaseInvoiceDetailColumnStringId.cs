/*
 * Supplies the localizable column captions for purchase invoice detail lines, covering item and
 * unit, location and batch, project and department, purchase order and delivery dates, quantity,
 * cost, discount, tax, posting targets, source document, account, serial numbers and landed
 * charges. Members are numbered implicitly from zero in declaration order.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    [LocalizableString]
    public enum PurchaseInvoiceDetailColumnStringId
    {
        /// <summary>
        /// The first member is a caption for the detail section as a whole and holds the value
        /// zero.
        /// </summary>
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

        [DefaultString("Our P/O No.")]
        OurPONo,

        [DefaultString("Our P/O Date")]
        OurPODate,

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
        /// As in the header columns, the TaxType member displays as 'Tax Code', not 'Tax Type'.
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

        [DefaultString("From Doc. Type")]
        FromDocType,

        [DefaultString("From Doc. No.")]
        FromDocNo,

        [DefaultString("Post To Consignment")]
        PostToConsignment,

        [DefaultString("Account No.")]
        AccountNo,

        /// <summary>
        /// UserUOM is separate from UOM and has its own caption, 'User UOM', so the two columns are
        /// labelled separately.
        /// </summary>
        [DefaultString("User UOM")]
        UserUOM,

        [DefaultString("Serial No List")]
        SerialNoList,

        [DefaultString("Foreign Charges")]
        ForeignCharges,

        [DefaultString("Local Charges")]
        LocalCharges,

        [DefaultString("Duty")]
        Duty,
    }
}
