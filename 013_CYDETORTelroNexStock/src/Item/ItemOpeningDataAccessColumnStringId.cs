/*
 * Localizable captions for item opening records: the record name, then the UOM, location, batch
 * number, Seq, quantity and cost columns.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemOpeningDataAccessColumnStringId
    {
        [DefaultString("ItemOpening")]
        ItemOpening,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Location" )]
        Location            ,
        [DefaultString("Batch No" )]
        BatchNo             ,
        [DefaultString("Seq" )]
        Seq                 ,
        [DefaultString("Qty" )]
        Qty                 ,
        [DefaultString("Cost" )]
        Cost                ,
    }
}
