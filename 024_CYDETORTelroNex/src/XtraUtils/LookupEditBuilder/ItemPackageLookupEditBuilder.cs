/*
 * Configures a package-code lookup over the Package table, cached in "ItemPackage.Data", showing
 * each package's description, computed balance and LimitedQty. Both quantity columns use the
 * database's QuantityDecimal setting for their format, and the editor accepts an empty value.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	public class ItemPackageLookupEditBuilder : LookupEditBuilderEx {
		public ItemPackageLookupEditBuilder() {
			this.myUseCaching = true;
			this.myCacheFileName = "ItemPackage.Data";
			// BalQty treats missing quantities as 0. For example, opening NULL, purchased 10 and
			// sold 4 give 0+10-4 = 6.
			this.myCmdString = "SELECT PackageCode, Description, COALESCE(OpeningQty,0)+COALESCE(PurchasedQty,0)-COALESCE(SoldQty,0) AS BalQty, LimitedQty FROM Package ORDER BY PackageCode";
		}

		protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit) {
			DecimalSetting sysOption = DecimalSetting.GetOrCreate(myDBSetting);

			base.SetupLookupEdit(lookupEdit);

			lookupEdit.DisplayMember = "PackageCode";
			lookupEdit.ValueMember = "PackageCode";

			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(new LookUpColumnInfo("PackageCode", Localizer.GetString(GridColumnStringId.PackageCode), 100));
			lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
			// With QuantityDecimal set to 2, the format string is "n2": a number with group
			// separators and two decimals.
			lookupEdit.Columns.Add(new LookUpColumnInfo("BalQty", Localizer.GetString(GridColumnStringId.BalQty), 80, FormatType.Numeric, "n" + sysOption.QuantityDecimal.ToString(), true, HorzAlignment.Far));
			lookupEdit.Columns.Add(new LookUpColumnInfo("LimitedQty", Localizer.GetString(GridColumnStringId.LimitedQty), 80, FormatType.Numeric, "n" + sysOption.QuantityDecimal.ToString(), true, HorzAlignment.Far));
			lookupEdit.PopupWidth = 460;

			// Null input is accepted, so the package selection can be cleared.
			lookupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		}

		protected override int GetChangeCount() {
			// The change counter is looked up by the key "ItemPackage".
			return myChangeCount.GetChangeCount("ItemPackage");
		}
	}
}
