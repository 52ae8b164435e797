/*
 * Supplies a fixed three-entry lookup for a debtor's document rounding method. FillDataTable
 * builds an in-memory table of integer values -1, 0 and 1 with localized captions. SetupLookupEdit
 * then binds a DevExpress lookup editor to it, so the editor shows the caption and stores the
 * integer.
 */
using System.Text;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public class DebtorRoundingMethodLookupEditBuilder : LookupEditBuilderEx
    {
        #region Protected Methods
        /// <summary>
        /// The SQLSelect argument is not used; the rows come from code. Expects myDataTable to have
        /// no columns yet, because adding Value or RoundingMethod a second time would throw
        /// DuplicateNameException.
        /// </summary>
        override protected void FillDataTable(string SQLSelect)
        {
            DataColumn dc = new DataColumn();
            dc.DataType = typeof(int);
            dc.AllowDBNull = false;
            dc.Caption = "Value";
            dc.ColumnName = "Value";
            myDataTable.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(string);
            dc.AllowDBNull = false;
            dc.Caption = "Rounding Method";
            dc.ColumnName = "RoundingMethod";
            myDataTable.Columns.Add(dc);
            
            // Captions come from Localizer, so the display text follows the current language while
            // the stored Value stays -1, 0 or 1.
            myDataTable.Rows.Add(new object[] { -1, Localizer.GetString(DefaultDocumentRoundingMethod.DefaultDocumentRoundingMethod) });
            myDataTable.Rows.Add(new object[] { 0, Localizer.GetString(DefaultDocumentRoundingMethod.LatestWholeDocument) });
            myDataTable.Rows.Add(new object[] { 1, Localizer.GetString(DefaultDocumentRoundingMethod.LatestLineByLine) });
        }

        override protected void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            // Base setup runs first, so the display member, value member and columns set after it
            // replace whatever it configured.
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "RoundingMethod";
            lookupEdit.ValueMember = "Value";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("RoundingMethod", "Rounding Method", 150));
            lookupEdit.PopupWidth = 150;
        }

        /// <summary>
        /// Returns 0 in every case, since the rows are built in code rather than read from stored
        /// data.
        /// </summary>
        override protected int GetChangeCount() { return 0; }
        #endregion Protected Methods
    }
}
