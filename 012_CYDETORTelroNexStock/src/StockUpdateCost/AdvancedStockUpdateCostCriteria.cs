/*
 * Builds the set of search fields offered when searching stock cost update documents in advanced
 * mode. The constructor adds, in sequence, a heading, fields on the master table aliased "A",
 * UDFUtil entries for "UPDATECOST", a second heading, fields on the detail table aliased "B", and
 * UDFUtil entries for "UPDATECOSTDTL". Each entry pairs a table alias, a column name and a
 * localized caption.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    [Serializable]
    public class AdvancedStockUpdateCostCriteria : SearchCriteria
    {
        public AdvancedStockUpdateCostCriteria(DBSetting dbSetting)
        {
            // Empty alias and column with only a caption, so this entry is a heading that opens
            // the master section rather than a searchable column.
            this.Add(new SearchDecorator("", "", Localizer.GetString(StockUpdateCostColumnStringId.MasterSearchFields)));
            this.Add(new Filter("A", "DocNo", Localizer.GetString(StockUpdateCostColumnStringId.StockUpdateCostNo), FilterControlType.UpdateStockCost));
            this.Add(new Filter("A", "DocDate", Localizer.GetString(StockUpdateCostColumnStringId.StockUpdateCostDate), FilterControlType.DateTime));
            this.Add(new TextSearch("A", "Description", Localizer.GetString(StockUpdateCostColumnStringId.Description)));
            this.Add(new MemoSearch("A", "Note", Localizer.GetString(StockUpdateCostColumnStringId.Note)));
            this.Add(new Filter("A", "CreatedUserID", Localizer.GetString(StockUpdateCostColumnStringId.CreatedUserID), FilterControlType.User));
            this.Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(StockUpdateCostColumnStringId.LastModifiedUserID), FilterControlType.User));
            this.Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(StockUpdateCostColumnStringId.CreatedTimestamp), FilterControlType.DateTime));
            this.Add(new Filter("A", "LastModified", Localizer.GetString(StockUpdateCostColumnStringId.LastModified), FilterControlType.DateTime));
            this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(StockUpdateCostColumnStringId.CancelledDocument)));
            this.Add(new BooleanSearch("A", "UpdateToRealCost", Localizer.GetString(StockUpdateCostColumnStringId.UpdateToRealCost)));
            // Runs after the fixed master fields and before the detail heading, so these entries
            // fall in the master section; alias "A" ties them to the master table.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "UPDATECOST", "A");

            // Second heading that separates the detail entries below from the master entries
            // above.
            this.Add(new SearchDecorator("", "", Localizer.GetString(StockUpdateCostDetailColumnStringId.DetailSearchFields)));
            this.Add(new Filter("B", "ItemCode", Localizer.GetString(StockUpdateCostDetailColumnStringId.ItemCode), FilterControlType.Item));
            this.Add(new TextSearch("B", "UOM", Localizer.GetString(StockUpdateCostDetailColumnStringId.UOM)));
            // Costs use NumberSearch, not TextSearch, so they are searched as numbers.
            this.Add(new NumberSearch("B", "OldCost", Localizer.GetString(StockUpdateCostDetailColumnStringId.OldCost)));
            this.Add(new NumberSearch("B", "NewCost", Localizer.GetString(StockUpdateCostDetailColumnStringId.NewCost)));
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "UPDATECOSTDTL", "B");
        }
    }
}
