/*
 * Localizable column captions for item data access, with one enum per record kind: item batch,
 * item header, item UOM detail, replacement and sub-code. In the batch, detail, replacement and
 * sub-code enums, the first member's text is the bare unspaced record name, such as ItemBatch. The
 * batch, header and detail enums each end with a UDF entry whose {0} placeholder is filled for
 * each user-defined field. All members take implicit values by declaration order, so inserting one
 * renumbers the members after it.
 */
using System;
using System.IO;
using CYDETOR.Localization;
using System.Windows.Forms;


namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Captions for item batch columns. The first member's text is the unspaced record name rather
    /// than a spaced column label.
    /// </summary>
    [LocalizableString]
    public enum ItemDataAccessBatchColumnStringId
    {
        [DefaultString("ItemBatch")]
        ItemBatch,
        [DefaultString("Batch No")]
        BatchNo,
        [DefaultString("Description")]
        Description,
        [DefaultString("Manufactured Date")]
        ManufacturedDate,
        [DefaultString("Expiry Date")]
        ExpiryDate,
        [DefaultString("Last Sale Date")]
        LastSaleDate,
        /// <summary>
        /// One shared caption serves every user-defined batch column. {0} tells the columns apart,
        /// so adding such a column needs no new member.
        /// </summary>
        [DefaultString("UDF {0}")]
        UDF,
    }


    /// <summary>
    /// Captions for the item header: an edit-item text with a {0} placeholder, then the record
    /// name, then one entry per item column.
    /// </summary>
    [LocalizableString]
    public enum ItemDataAccessColumnStringId
    {
        [DefaultString("Edit Item: {0}")]
        EditItem,
        [DefaultString("Item")]
        Item,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Description")]
        Description,
        [DefaultString("2nd Description")]
        Description2,
        [DefaultString("Further Description")]
        FurtherDescription,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Assembly Cost")]
        AssemblyCost,
        [DefaultString("Lead Time")]
        LeadTime,
        [DefaultString("Stock Control")]
        StockControl,
        [DefaultString("Has Serial No")]
        HasSerialNo,
        [DefaultString("Has Batch No")]
        HasBatchNo,
        [DefaultString("Duty Rate")]
        DutyRate,
        /// <summary>
        /// The members TaxType and PurchaseTaxType display as Tax Code and Purchase Tax Code. Users
        /// see the caption, not the member name.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Purchase Tax Code")]
        PurchaseTaxType,
        [DefaultString("Note")]
        Note,
        [DefaultString("Image File Name")]
        ImageFileName,
        [DefaultString("Costing Method")]
        CostingMethod,
        [DefaultString("Sales UOM")]
        SalesUOM,
        [DefaultString("Purchase UOM")]
        PurchaseUOM,
        [DefaultString("Report UOM")]
        ReportUOM,
        [DefaultString("Is Active")]
        IsActive,
        [DefaultString("SN Format Name")]
        SNFormatName,
        [DefaultString("Is Calculate Bonus Point")]
        IsCalculateBonusPoint,
        [DefaultString("Markup Ratio")]
        MarkupRatio,
        [DefaultString("Has Promoter")]
        HasPromoter,
        [DefaultString("Global Code")]
        GlobalCode,
        [DefaultString("Item Brand")]
        ItemBrand,
        [DefaultString("Item Model")]
        ItemModel,
        [DefaultString("Lead Time Day")]
        LeadTimeDay,
        [DefaultString("Auto UOM Conversion")]
        AutoUOMConversion,
        [DefaultString("External Link")]
        ExternalLink,
        [DefaultString("Discontinued")]
        Discontinued,
        [DefaultString("Back Order Control")]
        BackOrderControl,
        /// <summary>
        /// One shared caption for all user-defined item columns, numbered through {0}.
        /// </summary>
        [DefaultString("UDF {0}")]
        UDF,
    }


    /// <summary>
    /// Captions for each per-UOM detail row of an item: prices, costs, stock levels, FOC and bonus
    /// point settings, weight, volume, barcode and CSGN quantity.
    /// </summary>
    [LocalizableString]
    public enum ItemDataAccessDetailColumnStringId
    {
        [DefaultString("ItemUOM")]
        ItemUOM,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Rate")]
        Rate,
        [DefaultString("Shelf")]
        Shelf,
        [DefaultString("Standard Selling Price")]
        StandardSellingPrice,
        [DefaultString("Standard Selling Price2")]
        StandardSellingPrice2,
        [DefaultString("Standard Cost")]
        StandardCost,
        [DefaultString("Real Cost")]
        RealCost,
        [DefaultString("Most Recently Cost")]
        MostRecentlyCost,
        [DefaultString("Min Sale Price")]
        MinSalePrice,
        [DefaultString("Max Sale Price")]
        MaxSalePrice,
        [DefaultString("Min Purchase Price")]
        MinPurchasePrice,
        [DefaultString("Max Purchase Price")]
        MaxPurchasePrice,
        [DefaultString("Min Qty")]
        MinQty,
        [DefaultString("Max Qty")]
        MaxQty,
        [DefaultString("Normal Level")]
        NormalLevel,
        [DefaultString("Reorder Level")]
        ReorderLevel,
        [DefaultString("Reorder Qty")]
        ReorderQty,
        [DefaultString("FOC Level")]
        FOCLevel,
        [DefaultString("FOC Qty")]
        FOCQty,
        [DefaultString("Bonus Point Qty")]
        BonusPointQty,
        [DefaultString("Bonus Point")]
        BonusPoint,
        [DefaultString("Weight")]
        Weight,
        [DefaultString("WeightUOM")]
        WeightUOM,
        [DefaultString("Volume")]
        Volume,
        [DefaultString("VolumeUOM")]
        VolumeUOM,
        [DefaultString("BarCode")]
        BarCode,
        [DefaultString("Redeem Bonus Point")]
        RedeemBonusPoint,
        [DefaultString("CSGN Qty")]
        CSGNQty,
        /// <summary>
        /// One shared caption for all user-defined detail columns, numbered through {0}.
        /// </summary>
        [DefaultString("UDF {0}")]
        UDF,
    }


    /// <summary>
    /// Captions for item replacement records: the replacement item code, its degree and a note.
    /// </summary>
    [LocalizableString]
    public enum ItemDataAccessReplacementColumnStringId
    {
        [DefaultString("ItemReplacement")]
        ItemReplacement,
        [DefaultString("Replacement Item Code")]
        ReplacementItemCode,
        [DefaultString("Replacement Degree")]
        ReplacementDegree,
        [DefaultString("Note")]
        Note,
    }


    /// <summary>
    /// Captions for alternative item codes attached to an item.
    /// </summary>
    [LocalizableString]
    public enum ItemDataAccessSubCodeColumnStringId
    {
        [DefaultString("ItemSubCode")]
        ItemSubCode,
        [DefaultString("Alternative Item Code")]
        AlternativeItemCode,
    }
}
