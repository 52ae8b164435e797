/*
 * Supplies a fixed lookup of interval types to a DevExpress lookup editor, built in memory rather
 * than read from the database. FillDataTable adds an integer Value column and a text IntervalType
 * column, then two rows. SetupLookupEdit binds the editor to those same column names.
 */
using System;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class IntervalTypeLookupEditBuilder : LookupEditBuilderEx
    {
        protected override void FillDataTable(string SQLSelect)
        {
            System.Data.DataColumn dataColumn;
            dataColumn = new System.Data.DataColumn();
            dataColumn.DataType = typeof(System.Int32);
            dataColumn.AllowDBNull = false;
            dataColumn.Caption = "Value";
            dataColumn.ColumnName = "Value";
            myDataTable.Columns.Add(dataColumn);
            dataColumn = new System.Data.DataColumn();
            dataColumn.DataType = typeof(System.String);
            dataColumn.AllowDBNull = false;
            dataColumn.Caption = "Interval Type";
            dataColumn.ColumnName = "IntervalType";
            myDataTable.Columns.Add(dataColumn);

            // The stored value is the number 5 or 10, while the shown text comes from Localizer
            // and follows the current language.
            myDataTable.Rows.Add(new object[] { 5, Localizer.GetString(GSTCapitalGoodsIntervalType.FiveInterval) });
            myDataTable.Rows.Add(new object[] { 10, Localizer.GetString(GSTCapitalGoodsIntervalType.TenInterval) });
        }

        protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            // These must match the ColumnName values set in FillDataTable, or the editor finds no
            // display or value field.
            lookupEdit.DisplayMember = "IntervalType";
            lookupEdit.ValueMember = "Value";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("IntervalType", "Interval Type", 100));
            lookupEdit.PopupWidth = 100;
            // With the text box hidden, the user must pick from the dropdown instead of typing.
            lookupEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        }

        /// <summary>
        /// Always reports zero changes to the base class.
        /// </summary>
        protected override int GetChangeCount()
        {
            return 0;
        }
    }
}
