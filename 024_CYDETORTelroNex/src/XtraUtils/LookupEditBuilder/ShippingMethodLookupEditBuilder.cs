/*
 * Builds the shipping-method lookup, cached in "ShippingMethod.Data", listing only rows with
 * IsActive='T' by code and description. The code is both shown and stored, and the editor may be
 * left empty.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	public class ShippingMethodLookupEditBuilder : LookupEditBuilderEx {
		public ShippingMethodLookupEditBuilder() {
			this.myUseCaching = true;
			this.myCacheFileName = "ShippingMethod.Data";
			// Inactive methods are excluded, so an inactive code has no matching row in the list.
			myCmdString = "SELECT ShippingMethod, Description FROM ShippingMethod WHERE IsActive='T' ORDER BY ShippingMethod";
		}

		protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);

			lookupEdit.DisplayMember = "ShippingMethod";
			lookupEdit.ValueMember = "ShippingMethod";

			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(new LookUpColumnInfo("ShippingMethod", Localizer.GetString(GridColumnStringId.ShippingMethod), 100));
			lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
			lookupEdit.PopupWidth = 300;

			lookupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		}

		protected override int GetChangeCount() {
			// The change counter is looked up by the key "ShippingMethod".
			return myChangeCount.GetChangeCount("ShippingMethod");
		}
	}
}
