/*
 * Configures a cached lookup editor for active CN types. After the active types are loaded, one
 * extra row is appended with an empty CNType and the description "(null)", so the list offers an
 * empty choice.
 */
using System.Text;
using System.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class CNTypeLookupEditBuilder : LookupEditBuilderEx
	{
		public CNTypeLookupEditBuilder()
		{
			myUseCaching = true;
			myCacheFileName = "CNType.Data";
			myCmdString = @"SELECT CNType, Description FROM CNType WHERE IsActive='T' ORDER BY CNType";
		}

		/// <summary>
		/// The new row sets only Description, so its CNType stays DBNull. Picking that row gives
		/// the editor a null value.
		/// </summary>
		protected override void AfterFillDataTable()
		{
			DataRow dr = myDataTable.NewRow();
			dr["Description"] = "(null)";
			myDataTable.Rows.Add(dr);
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "CNType";
			lookupEdit.ValueMember = "CNType";

			lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("CNType", Localizer.GetString(GridColumnStringId.CNType), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
			// 300 = 100 + 200, the two column widths.
			lookupEdit.PopupWidth = 300;
		}

		protected override int GetChangeCount()
		{
			return myChangeCount.GetCNTypeChangeCount();
		}
	}
}
