/*
 * Builds a table pairing each scheduler type's integer value with its localized name and binds it
 * to a DevExpress lookup editor. SetupLookupEdit fills the table first, then sets the editor to
 * show the name while storing the integer.
 */
using System;
using System.Data;

using CYDETOR.TelroNex;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.Option
{
	public class SchedulerTypeLookupEditBuilder
	{
        /// <summary>
        /// The editor receives this table itself as its data source.
        /// </summary>
        private DataTable myDataTable = new DataTable();

        protected void BuildDataTable()
        {
            // Columns are added on every call, so a second SetupLookupEdit on the same instance
            // meets columns whose names already exist.
            DataColumn dc = new DataColumn();
            dc.DataType = typeof(int);
            dc.AllowDBNull = false;
            dc.Caption = "Value";
            dc.ColumnName = "Value";
            myDataTable.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(string);
            dc.AllowDBNull = false;
            dc.Caption = "Scheduler Type";
            dc.ColumnName = "SchedulerType";
            myDataTable.Columns.Add(dc);

            // Each row casts the enum to its integer and pairs it with the localized text, giving
            // ten rows: seven days, Daily, Weekday and Weekend.
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Sunday, Localizer.GetString(SchedulerType.Sunday) });
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Monday, Localizer.GetString(SchedulerType.Monday) });
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Tuesday, Localizer.GetString(SchedulerType.Tuesday) });
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Wednesday, Localizer.GetString(SchedulerType.Wednesday) });
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Thursday, Localizer.GetString(SchedulerType.Thursday) });
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Friday, Localizer.GetString(SchedulerType.Friday) });
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Saturday, Localizer.GetString(SchedulerType.Saturday) });
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Daily, Localizer.GetString(SchedulerType.Daily) });
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Weekday, Localizer.GetString(SchedulerType.Weekday) });
            myDataTable.Rows.Add(new object[] { (int)SchedulerType.Weekend, Localizer.GetString(SchedulerType.Weekend) });
        }

		public void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
            BuildDataTable();

            lookupEdit.SearchMode = SearchMode.AutoComplete;
            lookupEdit.NullText = string.Empty;
            lookupEdit.TextEditStyle = TextEditStyles.Standard;
            lookupEdit.HotTrackItems = false;
            lookupEdit.UseCtrlScroll = true;
            // These must match ColumnName, not Caption. Picking the Daily row stores
            // (int)SchedulerType.Daily and shows its localized text.
            lookupEdit.DisplayMember = "SchedulerType";
            lookupEdit.ValueMember = "Value";
            // Only the name column appears in the popup, so the integer values stay hidden.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("SchedulerType", "Scheduler Type", 100));
			lookupEdit.PopupWidth = 100;
			lookupEdit.DataSource = myDataTable;
		}
	}
}
