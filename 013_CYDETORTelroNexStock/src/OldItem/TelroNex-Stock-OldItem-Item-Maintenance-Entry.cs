/*
 * Declares shared types for stock item maintenance: a window-mode enum, a serializable struct
 * holding three layout values, and a set of localizable enums. Those enums give default English
 * text for the item record, its audit and activity messages, and the columns of each related grid:
 * UOM detail, BOM, batch, opening balance, price, replacement and alternative code. No method is
 * declared; the types only carry data and text for the code that uses them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex.Stock.Location;
using CYDETOR.Data;
using CYDETOR.Application;
using System.IO;
using CYDETOR;
using System.Drawing.Printing;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Columns;
using System.Reflection;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    /// <summary>
    /// Members without explicit values count up from zero, so View is 0, Edit 1 and New 2. Inquiry
    /// is set equal to View, so both are 0 and compare equal. A switch cannot list View and Inquiry
    /// as separate cases, and ToString on 0 may return either name, so store or compare the number
    /// rather than the name.
    /// </summary>
    public enum FormEntryAction
    {
        View,
        Edit,
        New,
        // The window's name for viewing only (alias, same value).
        Inquiry = View
    }

    /// <summary>
    /// Serializable opts the struct into .NET runtime serialization, and all three fields are
    /// primitives, so each is written with it. As a value type it is copied on assignment, and a
    /// default instance holds 0, 0 and false.
    /// </summary>
    [Serializable]
    public struct ItemMaintenanceEntrySetting
    {
        /// <summary>
        /// SizeMode and Alignment are plain ints, so any value fits; nothing in this struct limits
        /// either to a set of modes.
        /// </summary>
        public int SizeMode;
        public int Alignment;
        public bool Maximize;
    }

    /// <summary>
    /// DeleteItem and EditItem take one argument, and ActiveToFalse and ActiveToTrue take none. The
    /// last four put their one argument at the start of the sentence.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum OldItemString
    {
        [CYDETOR.Localization.DefaultString("Delete Item: {0}")]
        DeleteItem,
        /// <summary>
        /// There is no placeholder because the text itself states the new value, hence one member
        /// for each direction.
        /// </summary>
        [CYDETOR.Localization.DefaultString("IsActive: to False")]
        ActiveToFalse,
        [CYDETOR.Localization.DefaultString("IsActive: to True")]
        ActiveToTrue,
        [CYDETOR.Localization.DefaultString("Edit Item: {0}")]
        EditItem,
        [CYDETOR.Localization.DefaultString("{0} opened Stock Item window.")]
        OpenedStockItemWindow,
        [CYDETOR.Localization.DefaultString("{0} created new  Stock Item.")]
        CreatedNewStockItem,
        [CYDETOR.Localization.DefaultString("{0} edited new  Stock Item.")]
        EditedNewStockItem,
        [CYDETOR.Localization.DefaultString("{0} deleted new  Stock Item.")]
        DeletedNewStockItem
    }

    /// <summary>
    /// In every column enum from here on, the first member's text equals its own name (ItemBOM
    /// here), unlike the spaced captions that follow it.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum StockItemMaintenanceBOMColumnStringId
    {
        [CYDETOR.Localization.DefaultString("ItemBOM")]
        ItemBOM,
        [CYDETOR.Localization.DefaultString("Sub Item Code")]
        SubItemCode,
        [CYDETOR.Localization.DefaultString("Qty")]
        Qty,
        [CYDETOR.Localization.DefaultString("Overhead Cost")]
        OverheadCost,
        [CYDETOR.Localization.DefaultString("Seq")]
        Seq,
    }

    [CYDETOR.Localization.LocalizableString()]
    public enum StockItemMaintenanceBatchColumnStringId
    {
        [CYDETOR.Localization.DefaultString("ItemBatch")]
        ItemBatch,
        [CYDETOR.Localization.DefaultString("Batch No")]
        BatchNo,
        [CYDETOR.Localization.DefaultString("Description")]
        Description,
        [CYDETOR.Localization.DefaultString("Manufactured Date")]
        ManufacturedDate,
        [CYDETOR.Localization.DefaultString("Expiry Date")]
        ExpiryDate,
        [CYDETOR.Localization.DefaultString("Last Sale Date")]
        LastSaleDate,
        /// <summary>
        /// This one member serves any number of columns: its single argument follows UDF in the
        /// text, so each caption comes from the same member with a different argument.
        /// </summary>
        [CYDETOR.Localization.DefaultString("UDF {0}")]
        UDF,
    }

    /// <summary>
    /// Holds captions for the item record's own columns; most members map to their text word for
    /// word, with spaces added.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum StockItemMaintenanceColumnStringId
    {
        [CYDETOR.Localization.DefaultString("Item")]
        Item,
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode,
        [CYDETOR.Localization.DefaultString("Description")]
        Description,
        [CYDETOR.Localization.DefaultString("2nd Description")]
        Description2,
        [CYDETOR.Localization.DefaultString("Further Description")]
        FurtherDescription,
        [CYDETOR.Localization.DefaultString("Item Group")]
        ItemGroup,
        [CYDETOR.Localization.DefaultString("Item Type")]
        ItemType,
        [CYDETOR.Localization.DefaultString("Assembly Cost")]
        AssemblyCost,
        [CYDETOR.Localization.DefaultString("Lead Time")]
        LeadTime,
        [CYDETOR.Localization.DefaultString("Stock Control")]
        StockControl,
        [CYDETOR.Localization.DefaultString("Has Serial No")]
        HasSerialNo,
        [CYDETOR.Localization.DefaultString("Has Batch No")]
        HasBatchNo,
        [CYDETOR.Localization.DefaultString("Duty Rate")]
        DutyRate,
        /// <summary>
        /// The member is TaxType but its text reads Tax Code, and PurchaseTaxType likewise shows
        /// Purchase Tax Code, so searching by caption will not find the member name.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Tax Code")]
        TaxType,
        [CYDETOR.Localization.DefaultString("Purchase Tax Code")]
        PurchaseTaxType,
        [CYDETOR.Localization.DefaultString("Note")]
        Note,
        [CYDETOR.Localization.DefaultString("Image File Name")]
        ImageFileName,
        [CYDETOR.Localization.DefaultString("Costing Method")]
        CostingMethod,
        [CYDETOR.Localization.DefaultString("Sales UOM")]
        SalesUOM,
        [CYDETOR.Localization.DefaultString("Purchase UOM")]
        PurchaseUOM,
        [CYDETOR.Localization.DefaultString("Report UOM")]
        ReportUOM,
        [CYDETOR.Localization.DefaultString("Is Active")]
        IsActive,
        [CYDETOR.Localization.DefaultString("SN Format Name")]
        SNFormatName,
        [CYDETOR.Localization.DefaultString("Is Calculate Bonus Point")]
        IsCalculateBonusPoint,
        [CYDETOR.Localization.DefaultString("Markup Ratio")]
        MarkupRatio,
        [CYDETOR.Localization.DefaultString("Has Promoter")]
        HasPromoter,
        [CYDETOR.Localization.DefaultString("Global Code")]
        GlobalCode,
        [CYDETOR.Localization.DefaultString("Item Brand")]
        ItemBrand,
        [CYDETOR.Localization.DefaultString("Item Model")]
        ItemModel,
        [CYDETOR.Localization.DefaultString("Lead Time Day")]
        LeadTimeDay,
        [CYDETOR.Localization.DefaultString("Auto UOM Conversion")]
        AutoUOMConversion,
        [CYDETOR.Localization.DefaultString("External Link")]
        ExternalLink,
        [CYDETOR.Localization.DefaultString("Discontinued")]
        Discontinued,
        [CYDETOR.Localization.DefaultString("Back Order Control")]
        BackOrderControl,
        /// <summary>
        /// Uses the same single-argument UDF caption as the batch column enum.
        /// </summary>
        [CYDETOR.Localization.DefaultString("UDF {0}")]
        UDF,
    }

    /// <summary>
    /// Holds captions for per-UOM columns: prices, costs, stock levels, FOC and bonus settings, and
    /// physical measures.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum StockItemMaintenanceDetailColumnStringId
    {
        [CYDETOR.Localization.DefaultString("ItemUOM")]
        ItemUOM,
        [CYDETOR.Localization.DefaultString("UOM")]
        UOM,
        [CYDETOR.Localization.DefaultString("Rate")]
        Rate,
        [CYDETOR.Localization.DefaultString("Shelf")]
        Shelf,
        [CYDETOR.Localization.DefaultString("Standard Selling Price")]
        StandardSellingPrice,
        [CYDETOR.Localization.DefaultString("Standard Cost")]
        StandardCost,
        [CYDETOR.Localization.DefaultString("Real Cost")]
        RealCost,
        [CYDETOR.Localization.DefaultString("Most Recently Cost")]
        MostRecentlyCost,
        [CYDETOR.Localization.DefaultString("Min Sale Price")]
        MinSalePrice,
        [CYDETOR.Localization.DefaultString("Max Sale Price")]
        MaxSalePrice,
        [CYDETOR.Localization.DefaultString("Min Purchase Price")]
        MinPurchasePrice,
        [CYDETOR.Localization.DefaultString("Max Purchase Price")]
        MaxPurchasePrice,
        [CYDETOR.Localization.DefaultString("Min Qty")]
        MinQty,
        [CYDETOR.Localization.DefaultString("Max Qty")]
        MaxQty,
        [CYDETOR.Localization.DefaultString("Normal Level")]
        NormalLevel,
        [CYDETOR.Localization.DefaultString("Reorder Level")]
        ReorderLevel,
        [CYDETOR.Localization.DefaultString("Reorder Qty")]
        ReorderQty,
        [CYDETOR.Localization.DefaultString("FOC Level")]
        FOCLevel,
        [CYDETOR.Localization.DefaultString("FOC Qty")]
        FOCQty,
        [CYDETOR.Localization.DefaultString("Bonus Point Qty")]
        BonusPointQty,
        [CYDETOR.Localization.DefaultString("Bonus Point")]
        BonusPoint,
        /// <summary>
        /// Weight and Volume are each followed by a matching UOM caption written without a space
        /// (WeightUOM, VolumeUOM), unlike most captions here.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Weight")]
        Weight,
        [CYDETOR.Localization.DefaultString("WeightUOM")]
        WeightUOM,
        [CYDETOR.Localization.DefaultString("Volume")]
        Volume,
        [CYDETOR.Localization.DefaultString("VolumeUOM")]
        VolumeUOM,
        [CYDETOR.Localization.DefaultString("BarCode")]
        BarCode,
        [CYDETOR.Localization.DefaultString("Redeem Bonus Point")]
        RedeemBonusPoint,
        [CYDETOR.Localization.DefaultString("CSGN Qty")]
        CSGNQty,
        /// <summary>
        /// Uses the same single-argument UDF caption as the batch and item column enums.
        /// </summary>
        [CYDETOR.Localization.DefaultString("UDF {0}")]
        UDF,
    }

    /// <summary>
    /// In the opening-balance columns, Seq sits between Batch No and Qty; the BOM enum has a Seq
    /// caption as well.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum StockItemMaintenanceOpeningColumnStringId
    {
        [CYDETOR.Localization.DefaultString("ItemOpening")]
        ItemOpening,
        [CYDETOR.Localization.DefaultString("UOM")]
        UOM,
        [CYDETOR.Localization.DefaultString("Location")]
        Location,
        [CYDETOR.Localization.DefaultString("Batch No")]
        BatchNo,
        [CYDETOR.Localization.DefaultString("Seq")]
        Seq,
        [CYDETOR.Localization.DefaultString("Qty")]
        Qty,
        [CYDETOR.Localization.DefaultString("Cost")]
        Cost,
    }

    [CYDETOR.Localization.LocalizableString()]
    public enum StockItemMaintenancePriceColumnStringId
    {
        [CYDETOR.Localization.DefaultString("ItemPrice")]
        ItemPrice,
        [CYDETOR.Localization.DefaultString("UOM")]
        UOM,
        [CYDETOR.Localization.DefaultString("Price Category")]
        PriceCategory,
        /// <summary>
        /// AccNo and SuppCustItemCode keep short member names, while their text reads Acc No and
        /// Supplier Customer ItemCode.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Acc No")]
        AccNo,
        [CYDETOR.Localization.DefaultString("Supplier Customer ItemCode")]
        SuppCustItemCode,
        [CYDETOR.Localization.DefaultString("Reference")]
        Reference,
        [CYDETOR.Localization.DefaultString("Use Fixed Price")]
        UseFixedPrice,
        [CYDETOR.Localization.DefaultString("Fixed Price")]
        FixedPrice,
        [CYDETOR.Localization.DefaultString("Fixed Detail Discount")]
        FixedDetailDiscount,
        /// <summary>
        /// Qty1 through DetailDiscount4 form four tiers of three captions each, twelve members
        /// numbered 1 to 4 in both name and text. Adding a tier means adding all three members.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Qty 1")]
        Qty1,
        [CYDETOR.Localization.DefaultString("Price 1")]
        Price1,
        [CYDETOR.Localization.DefaultString("Detail Discount 1")]
        DetailDiscount1,
        [CYDETOR.Localization.DefaultString("Qty 2")]
        Qty2,
        [CYDETOR.Localization.DefaultString("Price 2")]
        Price2,
        [CYDETOR.Localization.DefaultString("Detail Discount 2")]
        DetailDiscount2,
        [CYDETOR.Localization.DefaultString("Qty 3")]
        Qty3,
        [CYDETOR.Localization.DefaultString("Price 3")]
        Price3,
        [CYDETOR.Localization.DefaultString("Detail Discount 3")]
        DetailDiscount3,
        [CYDETOR.Localization.DefaultString("Qty 4")]
        Qty4,
        [CYDETOR.Localization.DefaultString("Price 4")]
        Price4,
        [CYDETOR.Localization.DefaultString("Detail Discount 4")]
        DetailDiscount4,
        [CYDETOR.Localization.DefaultString("FOC Level")]
        FOCLevel,
        [CYDETOR.Localization.DefaultString("FOC Qty")]
        FOCQty,
        [CYDETOR.Localization.DefaultString("Bonus Point Qty")]
        BonusPointQty,
        [CYDETOR.Localization.DefaultString("Bonus Point")]
        BonusPoint,
    }

    /// <summary>
    /// Holds the replacement captions: the replacement item code, its degree and a note.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum StockItemMaintenanceReplacementColumnStringId
    {
        [CYDETOR.Localization.DefaultString("ItemReplacement")]
        ItemReplacement,
        [CYDETOR.Localization.DefaultString("Replacement Item Code")]
        ReplacementItemCode,
        [CYDETOR.Localization.DefaultString("Replacement Degree")]
        ReplacementDegree,
        [CYDETOR.Localization.DefaultString("Note")]
        Note,
    }

    /// <summary>
    /// This is the smallest column enum: its title member plus one caption for the alternative
    /// code.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum StockItemMaintenanceSubCodeColumnStringId
    {
        [CYDETOR.Localization.DefaultString("ItemSubCode")]
        ItemSubCode,
        [CYDETOR.Localization.DefaultString("Alternative Item Code")]
        AlternativeItemCode,
    }
}
