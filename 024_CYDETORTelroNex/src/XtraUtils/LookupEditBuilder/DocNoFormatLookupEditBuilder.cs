/*
 * Builds a lookup editor for document number formats. With no document type it lists all formats.
 * Given a type, it filters by that type, and FilterDocType can later reload the table for another
 * type. Refresh picks between the base refresh and a filtered reload depending on whether a type
 * is set.
 */
using System;
using System.Text;
using CYDETOR.Localization;

using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
	public class DocNoFormatLookupEditBuilder : LookupEditBuilderEx
	{
		/// <summary>
		/// A null here means the unfiltered query is in use, and Refresh then defers to the base
		/// class.
		/// </summary>
		protected string myLastDocType;

		public DocNoFormatLookupEditBuilder()
		{
			myCmdString = "SELECT A.Name, A.Format, A.NextNumber FROM DocNoFormat A ORDER BY A.Name";
		}

		public DocNoFormatLookupEditBuilder(string docType)
		{
			// The type is inlined into the SQL with each quote doubled, so "A'B" becomes "A''B". A
			// null type becomes an empty string, which matches DocType = ''.
			myCmdString = string.Format("SELECT A.Name, A.Format, A.NextNumber FROM DocNoFormat A WHERE DocType='{0}' ORDER BY A.Name", (docType ?? string.Empty).Replace("'", "''"));
			myLastDocType = docType;
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "Name";
			lookupEdit.ValueMember = "Name";

			lookupEdit.Columns.Clear();

			lookupEdit.Columns.Add(new LookUpColumnInfo("Name", Localizer.GetString(GridColumnStringId.Name), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Format", Localizer.GetString(GridColumnStringId.Format), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("NextNumber", Localizer.GetString(GridColumnStringId.NextNumber), 80));
			
			lookupEdit.PopupWidth = 380;
		}

		protected override int GetChangeCount()
		{
			return myChangeCount.GetDocNoFormatChangeCount();
		}

		protected override void Refresh()
		{
			// With no type filter the stock refresh is enough. Otherwise a stale table is reloaded
			// through FilterDocType so the DocType filter stays applied.
			if (myLastDocType == null)
			{
				base.Refresh();
			}
			else if (NeedUpdate())
			{
				FilterDocType(myLastDocType);
			}
		}

		public void FilterDocType(string docType)
		{
			// An unchanged type with fresh data needs no reload.
			if (docType == myLastDocType && !NeedUpdate())
			{
				return;
			}

			// The type is recorded before the server check, so on non-MSSQL servers it changes
			// without reloading the table.
			myLastDocType = docType;

			if (myDBSetting.ServerType == CYDETOR.Data.DBServerType.MSSQL)
			{
				lock (this)
				{
					// The table is cleared and refilled in place under the lock, so bound editors
					// see the new rows. AfterFillDataTable runs next so that subclass post-fill
					// steps still apply.
					myDataTable.Clear();
					myDBSetting.LoadDataTable(myDataTable, "SELECT A.Name, A.Format, A.NextNumber FROM DocNoFormat A WHERE DocType=@DocType ORDER BY A.Name", true, new SqlParameter("@DocType", docType));
					AfterFillDataTable();
				}
			}
		}
	}
}
