/*
 * Builds the price-category lookup over the PriceCategory table, cached in "PriceCategory.Data",
 * with code and description columns. The code is both shown and stored, and a null value is
 * allowed.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	public class PriceCategoryLookupEditBuilder : LookupEditBuilderEx {
		public PriceCategoryLookupEditBuilder() {
			this.myUseCaching = true;
			this.myCacheFileName = "PriceCategory.Data";
			this.myCmdString = "SELECT PriceCategory, Description FROM PriceCategory ORDER BY PriceCategory";
		}

		protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);

			lookupEdit.DisplayMember = "PriceCategory";
			lookupEdit.ValueMember = "PriceCategory";

			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(new LookUpColumnInfo("PriceCategory", Localizer.GetString(GridColumnStringId.PriceCategory), 100));
			lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
			lookupEdit.PopupWidth = 300;

			// Null input is accepted, so the field may be left without a category.
			lookupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		}

		protected override int GetChangeCount() {
			// Reports the price-category counter from myChangeCount.
			return myChangeCount.GetPriceCategoryChangeCount();
		}
	}
}
