using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Shared column and search setup for the GL account pickers (GLMast). Each subclass sets
	/// myCmdString to its own selection of accounts; every one of them returns AccNo, Description,
	/// Desc2 and CurrencyCode, and reloads when the account change count moves.
	/// </summary>
	public class AccountLookupEditBuilder : BaseAccountLookupEditBuilder {
		/// <summary>
		/// Postable accounts: no account names them as its parent (so they have no sub accounts).
		/// Subclasses append their special account type condition to this.
		/// </summary>
		protected const string LeafAccountSQL = "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL)";

		public AccountLookupEditBuilder()
			: base() {
			myUseCaching = true;
			myCacheFileName = "Account2.Data";
			myCmdString = "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast ORDER BY AccNo";
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "AccNo";
			lookupEdit.ValueMember = "AccNo";
			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AccNo", Localizer.GetString(GridColumnStringId.AccNo), 100));
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 300));
			// The Desc2 column is shown only when second descriptions are enabled.
			if(IsShowDescription2()) {
				lookupEdit.Columns.Add(
					new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Desc2", Localizer.GetString(GridColumnStringId.Desc2), 300));
			}
			lookupEdit.Columns.Add(
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CurrencyCode", Localizer.GetString(GridColumnStringId.CurrencyCode), 70));
			lookupEdit.PopupWidth = 470;
			// Columns 0 and 1 are AccNo and Description; only the search column carries a sort
			// order, as in the debtor and creditor pickers.
			if(mySearchAccountMode == SearchAccountMode.AlwaysDescription) {
				mySearchIndex = 1;
				lookupEdit.AutoSearchColumnIndex = 1;
				lookupEdit.SortColumnIndex = 1;
				lookupEdit.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.None;
				lookupEdit.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			} else {
				mySearchIndex = 0;
				lookupEdit.AutoSearchColumnIndex = 0;
				lookupEdit.SortColumnIndex = 0;
				lookupEdit.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				lookupEdit.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.None;
			}
		}

		protected override int GetChangeCount() {
			return myChangeCount.GetAccountChangeCount();
		}
	}
}
