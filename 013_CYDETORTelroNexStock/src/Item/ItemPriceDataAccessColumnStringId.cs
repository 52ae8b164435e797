/*
 * Localizable captions for an item's price book columns. They cover the record name, the UOM, the
 * price category and account keys, the fixed price settings, and four quantity tiers, each with a
 * price and detail discount. FOC and bonus point settings come last.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemPriceDataAccessColumnStringId
    {
        [DefaultString("ItemPrice")]
        ItemPrice                   ,
        [DefaultString("UOM")]
        UOM                         ,
        [DefaultString("Price Category")]
        PriceCategory               ,
        [DefaultString("Acc No")]
        AccNo                       ,
        [DefaultString("Supplier Customer ItemCode")]
        SuppCustItemCode            ,
        [DefaultString("Reference")]
        Reference                   ,
        [DefaultString("Use Fixed Price")]
        UseFixedPrice               ,
        [DefaultString("Fixed Price")]
        FixedPrice                  ,
        [DefaultString("Fixed Detail Discount")]
        FixedDetailDiscount         ,
        /// <summary>
        /// Each tier is a Qty, Price, Detail Discount triple. With implicit numbering, Qty1 is 9
        /// and DetailDiscount4 is 20. Any member inserted before FOCLevel shifts the values of the
        /// four members from FOCLevel to BonusPoint.
        /// </summary>
        [DefaultString("Qty 1")]
        Qty1                        ,
        [DefaultString("Price 1")]
        Price1                      ,
        [DefaultString("Detail Discount 1")]
        DetailDiscount1             ,
        [DefaultString("Qty 2")]
        Qty2                        ,
        [DefaultString("Price 2")]
        Price2                      ,
        [DefaultString("Detail Discount 2")]
        DetailDiscount2             ,
        [DefaultString("Qty 3")]
        Qty3                        ,
        [DefaultString("Price 3")]
        Price3                      ,
        [DefaultString("Detail Discount 3")]
        DetailDiscount3             ,
        [DefaultString("Qty 4")]
        Qty4                        ,
        [DefaultString("Price 4")]
        Price4                      ,
        [DefaultString("Detail Discount 4")]
        DetailDiscount4, 
        [DefaultString("FOC Level")]
        FOCLevel, 
        [DefaultString("FOC Qty")]
        FOCQty, 
        [DefaultString("Bonus Point Qty")]
        BonusPointQty, 
        [DefaultString("Bonus Point")]
        BonusPoint,
    }
}
