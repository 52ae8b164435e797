/*
 * Offers the two tax directions, "S" for supply and "P" for purchase, with localized titles, in a
 * lookup edit that shows and stores the one-letter code.
 */
using System;
using System.Text;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using System.Data;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class SupplyPurchaseLookupEditBuilder : LookupEditBuilderEx {
        /// <summary>
        /// Builds the columns and rows in code and ignores SQLSelect. Because GetChangeCount
        /// returns 0, this runs only on the first build, while the stored count is still -1.
        /// </summary>
        protected override void FillDataTable(string SQLSelect) {
            DataColumn col = new DataColumn();
            col.DataType = typeof(String);
            // Codes are one character and titles at most eight; neither column accepts null, and
            // Rows.Add rejects values that break these limits.
            col.MaxLength = 1;
            col.AllowDBNull = false;
            col.Caption = "Tax Direction";
            col.ColumnName = "SupplyPurchase";
            myDataTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = typeof(String);
            col.MaxLength = 8;
            col.AllowDBNull = false;
            col.Caption = GridColumnStringId.Title.GetString();
            col.ColumnName = "Title";
            myDataTable.Columns.Add(col);

            myDataTable.Rows.Add(new object[] { "S", CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply.GetString() });
            myDataTable.Rows.Add(new object[] { "P", CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase.GetString() });
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "SupplyPurchase";
            lookupEdit.ValueMember = "SupplyPurchase";

            lookupEdit.Columns.Clear();
            // The 20-pixel code column and the 100-pixel title column together match the 120-pixel
            // popup width.
            lookupEdit.Columns.Add(new LookUpColumnInfo("SupplyPurchase", GridColumnStringId.SupplyPurchase.GetString(), 20));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Title", GridColumnStringId.Title.GetString(), 100));
            lookupEdit.PopupWidth = 120;
        }

        protected override int GetChangeCount() {
            return 0;
        }
    }
}
