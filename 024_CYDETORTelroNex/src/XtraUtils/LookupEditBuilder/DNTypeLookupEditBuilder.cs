/*
 * Configures a cached lookup editor for active DN types. After loading, it appends one row with an
 * empty DNType and the description "(null)", so the user can choose no type.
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
    public class DNTypeLookupEditBuilder : LookupEditBuilderEx
	{
		public DNTypeLookupEditBuilder()
		{
			myUseCaching = true;
			myCacheFileName = "DNType.Data";
			myCmdString = @"SELECT DNType, Description FROM DNType WHERE IsActive='T' ORDER BY DNType";
		}

		/// <summary>
		/// Only Description is set, so DNType stays DBNull. Selecting this row therefore yields a
		/// null value.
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
			lookupEdit.DisplayMember = "DNType";
			lookupEdit.ValueMember = "DNType";

			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(new LookUpColumnInfo("DNType", Localizer.GetString(GridColumnStringId.DNType), 100));
			lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
			// The popup's 300 width equals 100 + 200.
			lookupEdit.PopupWidth = 300;
		}

		protected override int GetChangeCount()
		{
			return myChangeCount.GetDNTypeChangeCount();
		}
	}
}
