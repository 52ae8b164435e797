/*
 * Declares the default English column captions for goods received note data in two enums: one for
 * header columns and one for detail columns. Each member carries its caption through a
 * DefaultString attribute, and both enums are marked LocalizableString. The two sets share member
 * names such as Description, Transferable, ForeignCharges and LocalCharges, which stay distinct
 * because each is qualified by its own enum type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using AppNS = CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraBars;
using CYDETOR.Data;
using ItemCode_Ctrl = CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// These are the header captions, and implicit values run upward from 0 for GoodsReceivedNote
    /// in declaration order, so Description here is 30.
    /// </summary>
    [LocalizableString]
    public enum GoodsReceivedNoteColumnStringId
    {
        [DefaultString("Goods Received Note")]
        GoodsReceivedNote ,
        [DefaultString("Document No.")]
        DocumentNo ,
        [DefaultString("Date")]
        Date ,
        [DefaultString("Creditor Code")]
        CreditorCode ,
        [DefaultString("Creditor Name")]
        CreditorName ,
        [DefaultString("Branch Code")]
        BranchCode ,
        [DefaultString("Supplier DONo")]
        SupplierDONo ,
        [DefaultString("Credit Term")]
        CreditTerm ,
        [DefaultString("Purchase Agent")]
        PurchaseAgent ,
        [DefaultString("Currency Code")]
        CurrencyCode ,
        [DefaultString("Currency Rate")]
        CurrencyRate ,
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate ,
        [DefaultString("Invoice Address 1")]
        InvoiceAddress1 ,
        [DefaultString("Invoice Address 2")]
        InvoiceAddress2 ,
        [DefaultString("Invoice Address 3")]
        InvoiceAddress3 ,
        [DefaultString("Invoice Address 4")]
        InvoiceAddress4 ,
        [DefaultString("Phone 1")]
        Phone1 ,
        [DefaultString("Fax 1")]
        Fax1 ,
        [DefaultString("Attention")]
        Attention ,
        [DefaultString("Ship Via")]
        ShipVia ,
        [DefaultString("Ship Info")]
        ShipInfo ,
        /// <summary>
        /// Each of the three footers has a Tax Code, a Tax Rate and a Param caption in that order,
        /// and the TaxType members display as Tax Code.
        /// </summary>
        [DefaultString("Footer 1 Tax Code")]
        Footer1TaxType ,
        [DefaultString("Footer 1 Tax Rate")]
        Footer1TaxRate ,
        [DefaultString("Footer 1 Param")]
        Footer1Param ,
        [DefaultString("Footer 2 Tax Code")]
        Footer2TaxType ,
        [DefaultString("Footer 2 Tax Rate")]
        Footer2TaxRate ,
        [DefaultString("Footer 2 Param")]
        Footer2Param ,
        [DefaultString("Footer 3 Tax Code")]
        Footer3TaxType ,
        [DefaultString("Footer 3 Tax Rate")]
        Footer3TaxRate ,
        [DefaultString("Footer 3 Param")]
        Footer3Param , 
        [DefaultString("Description")]
        Description , 
        [DefaultString("Ref")]
        Ref ,
        [DefaultString("Ref. Doc. No.")]
        RefDocNo ,
        [DefaultString("Post To Stock")]
        PostToStock ,
        [DefaultString("Transferable")]
        Transferable ,
        [DefaultString("Foreign Charges")]
        ForeignCharges ,
        [DefaultString("LocalCharges")]
        LocalCharges ,
        [DefaultString("Landed Cost Method")]
        LandedCostMethod ,
        [DefaultString("Discount On Unit Price")]
        CalcDiscountOnUnitPrice ,
        [DefaultString("Rounding Method")]
        RoundingMethod,
    }

    /// <summary>
    /// The detail captions form a separate enum whose numbering restarts at 0. Its Description is
    /// therefore 3 while the header Description is 30, so the two must be told apart by type, not
    /// by number.
    /// </summary>
    [LocalizableString]
    public enum GoodsReceivedNoteDetailColumnStringId
    {
        /// <summary>
        /// Unlike the members after it, Detail names no single field.
        /// </summary>
        [DefaultString("Detail")]
        Detail , 
        [DefaultString("Item Code")]
        ItemCode ,
        [DefaultString("UOM")]
        UOM ,
        [DefaultString("Description")]
        Description ,
        [DefaultString("Location")]
        Location ,
        [DefaultString("Batch No.")]
        BatchNo ,
        [DefaultString("Project No.")]
        ProjectNo ,
        [DefaultString("Department No.")]
        DepartmentNo ,
        [DefaultString("Our P/O No.")]
        OurPONo ,
        [DefaultString("Our P/O Date")]
        OurPODate ,
        [DefaultString("Delivery Date")]
        DeliveryDate ,
        [DefaultString("Estimated Delivery Date")]
        EstimatedDeliveryDate ,
        [DefaultString("Post To Stock Date")]
        PostToStockDate ,
        [DefaultString("Quantity")]
        Quantity ,
        [DefaultString("Unit Cost")]
        UnitCost ,
        [DefaultString("Discount")]
        Discount ,
        /// <summary>
        /// TaxType here also displays as Tax Code, matching the header footer captions.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType ,
        [DefaultString("Tax Rate")]
        TaxRate ,
        [DefaultString("Sub Total")]
        SubTotal ,
        [DefaultString("Transferable")]
        Transferable ,
        [DefaultString("Print?")]
        Print ,
        [DefaultString("From Doc. Type")]
        FromDocType ,
        [DefaultString("From Doc. No.")]
        FromDocNo ,

        /// <summary>
        /// UserUOM has its own caption, User UOM, separate from the plain UOM column above.
        /// </summary>
        [DefaultString("User UOM")]
        UserUOM ,
        [DefaultString("Serial No List")]
        SerialNoList ,
        [DefaultString("Foreign Charges")]
        ForeignCharges ,
        [DefaultString("Local Charges")]
        LocalCharges ,
        /// <summary>
        /// This is the last detail member, so captions appended after it leave every existing value
        /// unchanged.
        /// </summary>
        [DefaultString("Duty")]
        Duty ,
    }
}
