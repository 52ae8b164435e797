/*
 * Lists the captions for cash purchase detail lines, one enum member per column, each with its
 * English default text in a DefaultString attribute for the localization layer. Detail opens the
 * list, followed by the item, location, batch, project and department columns, the source document
 * links, quantities and costs, and the landed cost fields Foreign Charges, Local Charges and Duty.
 * Values count up from zero in declaration order, so Detail is 0 and ItemCode is 1.
 */
using System;
using System.Collections.Generic;


using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    [LocalizableStringAttribute]
    public enum CashPurchaseDetailColumnStringId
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
        /// The member is named TaxType but shows the text Tax Code, the same pairing the header
        /// enum uses.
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
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Serial No List")]
        SerialNoList, 
        [DefaultString("Foreign Charges")]
        ForeignCharges, 
        [DefaultString("Local Charges")]
        LocalCharges,
        [DefaultString("Duty")]
        Duty
    }
}
