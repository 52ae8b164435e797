/*
 * Builds a fixed two-row lookup list for choosing the default document rounding method. The list
 * pairs an integer Value, bound as the stored value, with localized RoundingMethod text shown to
 * the user. FillDataTable ignores its SQL argument and fills myDataTable directly. SetupLookupEdit
 * then binds the editor to those same column names, so renaming a column in one method requires
 * the same change in the other.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option {
    public class DefaultDocumentRoundingMethodLookupEditBuilder : LookupEditBuilderEx {
        protected override void FillDataTable(string SQLSelect) {
            DataColumn column = new DataColumn();
            column.DataType = typeof(Int32);
            column.AllowDBNull = false;
            column.Caption = "Value";
            column.ColumnName = "Value";
            myDataTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = typeof(string);
            column.AllowDBNull = false;
            column.Caption = "Rounding Method";
            column.ColumnName = "RoundingMethod";
            myDataTable.Columns.Add(column);

            // Value 0 is stored for whole-document rounding and 1 for line-by-line rounding (as
            // DocumentHelper.GetLatestRoundingMethod reads them); changing these numbers alters
            // what already-saved settings mean.
            myDataTable.Rows.Add(new object[] { 0, Localizer.GetString(DefaultDocumentRoundingMethod.LatestWholeDocument) });
            myDataTable.Rows.Add(new object[] { 1, Localizer.GetString(DefaultDocumentRoundingMethod.LatestLineByLine) });
        }

        /// <summary>
        /// The base setup runs first so that the member and column settings below override whatever
        /// it configured.
        /// </summary>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "RoundingMethod";
            lookupEdit.ValueMember = "Value";
            // Clearing removes any columns added earlier, so the popup lists only the method text
            // and never the raw number.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("RoundingMethod", "Rounding Method", 150));
            lookupEdit.PopupWidth = 150;
        }

        protected override int GetChangeCount() {
            return 0;
        }
    }
}
