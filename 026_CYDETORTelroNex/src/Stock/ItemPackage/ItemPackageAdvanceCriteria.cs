/*
 * Builds the advanced search field list for item packages by calling base.Add for each entry, in
 * display order. The entries form two groups, and each group opens with a SearchDecorator heading.
 * Package master fields use alias "A" and package detail fields use alias "B". Every label is
 * looked up through Localizer when the constructor runs.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    [Serializable]
    public class ItemPackageAdvanceCriteria : SearchCriteria
    {
        public ItemPackageAdvanceCriteria()
        {
            // This heading entry gets an empty alias and an empty column, unlike the searchable
            // entries, plus a localized group caption.
            base.Add(new SearchDecorator("", "", Localizer.GetString(ItemPackageStringId.MasterSearchFields)));

            base.Add(new TextSearch("A", "PackageCode", Localizer.GetString(ItemPackageStringId.PackageCode)));
            base.Add(new TextSearch("A", "Description", Localizer.GetString(ItemPackageStringId.Description)));
            base.Add(new NumberSearch("A", "UnitPrice", Localizer.GetString(ItemPackageStringId.UnitCost)));
            base.Add(new NumberSearch("A", "LimitedQty", Localizer.GetString(ItemPackageStringId.LimitedQty)));
            base.Add(new NumberSearch("A", "SoldQty", Localizer.GetString(ItemPackageStringId.SoldQty)));

            // Description and UnitPrice appear under both aliases, so the alias alone tells the
            // master column from the detail column.
            base.Add(new SearchDecorator("", "", Localizer.GetString(ItemPackageStringId.DetailSearchFields)));
            // ItemCode is added as a Filter with the SearchPanelItemCode control instead of a
            // TextSearch.
            base.Add(new Filter("B", "ItemCode", Localizer.GetString(ItemPackageStringId.ItemCode), FilterControlType.SearchPanelItemCode));
            base.Add(new TextSearch("B", "Description", Localizer.GetString(ItemPackageStringId.ItemDescription)));
            base.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(ItemPackageStringId.ItemFurtherDescription)));
            base.Add(new TextSearch("B", "UOM", Localizer.GetString(ItemPackageStringId.UOM)));
            base.Add(new NumberSearch("B", "Qty", Localizer.GetString(ItemPackageStringId.Quantity)));
            base.Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(ItemPackageStringId.UnitCost)));
            base.Add(new NumberSearch("B", "PurchasePrice", Localizer.GetString(ItemPackageStringId.PurchaseCost)));
            base.Add(new NumberSearch("B", "SubTotal", Localizer.GetString(ItemPackageStringId.SubTotal)));
            base.Add(new NumberSearch("B", "PurchaseSubTotal", Localizer.GetString(ItemPackageStringId.PurchaseSubTotal)));
        }
    }
}
