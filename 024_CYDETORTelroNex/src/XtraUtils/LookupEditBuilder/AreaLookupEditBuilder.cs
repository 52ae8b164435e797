/*
 * Configures a cached lookup editor for area codes, sorted by code, with a two-column popup and a
 * value that may be cleared.
 */
using System.Text;
using CYDETOR.Localization;

using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
	public class AreaLookupEditBuilder : LookupEditBuilderEx
	{
		public AreaLookupEditBuilder()
		{
			myUseCaching = true;
			myCacheFileName = "Area.Data";
			myCmdString = @"SELECT AreaCode, Description FROM Area ORDER BY AreaCode";
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "AreaCode";
			lookupEdit.ValueMember = "AreaCode";

			lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("AreaCode", Localizer.GetString(GridColumnStringId.AreaCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
			// The popup width of 300 matches the columns: 100 + 200.
			lookupEdit.PopupWidth = 300;
			// This lets the user leave the area empty instead of being forced to pick a code.
			lookupEdit.AllowNullInput = DefaultBoolean.True;
		}

		protected override int GetChangeCount()
		{
			return myChangeCount.GetAreaChangeCount();
		}
	}
}
