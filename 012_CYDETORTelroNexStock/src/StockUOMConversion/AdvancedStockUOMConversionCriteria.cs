/*
 * Defines the fields offered when searching Stock UOM Conversion documents in an advanced search.
 * Header fields use alias "A" and detail fields use alias "B". Each group starts with a heading
 * entry, and each group is followed by its user-defined fields.
 */
using System;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.TelroNex.Stock.StockUOMConversion;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    /// <summary>
    /// Marked serializable so the criteria object can be serialized together with its list of
    /// search entries.
    /// </summary>
    [Serializable()]
    public class AdvancedStockUOMConversionCriteria : SearchCriteria
    {
        /// <summary>
        /// The database setting is used only to look up the user-defined fields. The header group
        /// is registered first, then the detail group.
        /// </summary>
        public AdvancedStockUOMConversionCriteria(DBSetting dbSetting)
        {
            // An empty table alias and column name make this entry a group heading rather than a
            // searchable column.
            Add(new SearchDecorator("", "", Localizer.GetString(StockUOMConversionColumnStringId.MasterSearchFields)));
            Add(new Filter("A", "DocNo", Localizer.GetString(StockUOMConversionColumnStringId.StockUOMConversionNo), FilterControlType.StockUOMConversion));
            Add(new Filter("A", "DocDate", Localizer.GetString(StockUOMConversionColumnStringId.StockUOMConversionDate), FilterControlType.Date));
            Add(new TextSearch("A", "Description", Localizer.GetString(StockUOMConversionColumnStringId.Description)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(StockUOMConversionColumnStringId.Note)));
            Add(new TextSearch("A", "FromDocType", Localizer.GetString(StockUOMConversionColumnStringId.FromDocType)));
            Add(new TextSearch("A", "FromDocNo", Localizer.GetString(StockUOMConversionColumnStringId.FromDocNo)));
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(StockUOMConversionColumnStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(StockUOMConversionColumnStringId.LastModifiedUserID), FilterControlType.User));
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(StockUOMConversionColumnStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(StockUOMConversionColumnStringId.LastModified), FilterControlType.DateTime));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(StockUOMConversionColumnStringId.CancelledDocument)));

            // Passes this criteria, the header table key "UOMCONV" and alias "A", so header
            // user-defined fields are added after the fixed header entries and before the detail
            // heading.
            new TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "UOMCONV", "A");

            // Detail search fields start here. They use alias "B" so they stay distinct from
            // header columns that share a name.
            Add(new SearchDecorator("", "", Localizer.GetString(StockUOMConversionDetailColumnStringId.DetailSearchFields)));
            Add(new Filter("B", "ItemCode", Localizer.GetString(StockUOMConversionDetailColumnStringId.ItemCode), FilterControlType.Item));
            Add(new Filter("B", "Location", Localizer.GetString(StockUOMConversionDetailColumnStringId.Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(StockUOMConversionDetailColumnStringId.Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(StockUOMConversionDetailColumnStringId.Department), FilterControlType.Department));
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(StockUOMConversionDetailColumnStringId.BatchNo)));
            Add(new TextSearch("B", "FromUOM", Localizer.GetString(StockUOMConversionDetailColumnStringId.FromUOM)));
            Add(new TextSearch("B", "ToUOM", Localizer.GetString(StockUOMConversionDetailColumnStringId.ToUOM)));
            Add(new NumberSearch("B", "FromQty", Localizer.GetString(StockUOMConversionDetailColumnStringId.FromQuantity)));
            Add(new NumberSearch("B", "ToQty", Localizer.GetString(StockUOMConversionDetailColumnStringId.ToQuantity)));

            // Same as the header call, but with the detail table key and alias "B".
            new TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "UOMCONVDTL", "B");
        }
    }
}
