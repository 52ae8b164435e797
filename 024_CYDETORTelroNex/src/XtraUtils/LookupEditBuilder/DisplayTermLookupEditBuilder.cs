/*
 * Builds a lookup over the Terms table, cached in "DisplayTerm.Data". DisplayTerm is both the
 * shown text and the stored value, and Terms appears as a second column in a 300-pixel popup.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	public class DisplayTermLookupEditBuilder: LookupEditBuilderEx {
		public DisplayTermLookupEditBuilder() {
			this.myUseCaching = true;
			this.myCacheFileName = "DisplayTerm.Data";
			myCmdString = "SELECT DisplayTerm, Terms FROM Terms ORDER BY DisplayTerm";
		}

		protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);

			lookupEdit.DisplayMember = "DisplayTerm";
			lookupEdit.ValueMember = "DisplayTerm";

			// Clearing first replaces any columns the base setup added.
			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(new LookUpColumnInfo("DisplayTerm", Localizer.GetString(GridColumnStringId.DisplayTerm), 150));
			lookupEdit.Columns.Add(new LookUpColumnInfo("Terms", Localizer.GetString(GridColumnStringId.Terms), 150));
			lookupEdit.PopupWidth = 300;
		}

		/// <summary>
		/// Reports the terms-specific counter from myChangeCount.
		/// </summary>
		protected override int GetChangeCount() {
			return myChangeCount.GetTermsChangeCount();
		}
	}
}
