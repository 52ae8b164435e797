using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the stock sets by StockSetKey, each with its project and its open, close and balance
	/// stock accounts. There is no stock set change count, so the list is read again every time
	/// (GetChangeCount keeps its default of -1) and nothing is cached to a file.
	/// </summary>
	public class StockSetLookupEditBuilder : LookupEditBuilderEx {
		public StockSetLookupEditBuilder()
			: base() {
			myCmdString = "SELECT StockSetKey, ProjNo, OpenStock, CloseStock, BalanceStock FROM StockSet ORDER BY StockSetKey";
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "StockSetKey";
			lookupEdit.ValueMember = "StockSetKey";
			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(new LookUpColumnInfo("StockSetKey", Localizer.GetString(GridColumnStringId.StockSetKey), 60));
			lookupEdit.Columns.Add(new LookUpColumnInfo("ProjNo", Localizer.GetString(GridColumnStringId.ProjNo), 100));
			lookupEdit.Columns.Add(new LookUpColumnInfo("OpenStock", Localizer.GetString(GridColumnStringId.OpenStock), 100));
			lookupEdit.Columns.Add(new LookUpColumnInfo("CloseStock", Localizer.GetString(GridColumnStringId.CloseStock), 100));
			lookupEdit.Columns.Add(new LookUpColumnInfo("BalanceStock", Localizer.GetString(GridColumnStringId.BalanceStock), 100));
			lookupEdit.PopupWidth = 460;
		}
	}
}
