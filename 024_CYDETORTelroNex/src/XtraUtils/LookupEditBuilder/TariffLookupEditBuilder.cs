using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the tariff codes (table Tariff, kept by the tariff maintenance) with their
	/// descriptions. IsActive comes along so the popup offers only active codes while a value
	/// already chosen still shows (myHasActiveSet). There is no tariff change count, so the list
	/// is read again every time and nothing is cached to a file.
	/// </summary>
	public class TariffLookupEditBuilder : LookupEditBuilderEx {
		public TariffLookupEditBuilder()
			: base() {
			myHasActiveSet = true;
			myCmdString = "SELECT TariffCode, Description, Desc2, IsActive FROM Tariff ORDER BY TariffCode";
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "TariffCode";
			lookupEdit.ValueMember = "TariffCode";
			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(new LookUpColumnInfo("TariffCode", Localizer.GetString(ReportColumnStringId.TariffCode), 100));
			lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 250));
			lookupEdit.PopupWidth = 350;
		}
	}
}
