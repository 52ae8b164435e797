/*
 * Supplies a cached lookup of every distinct batch number across all items, tied to the item batch
 * change count.
 */
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class DistinctItemBatchLookupEditBuilder : LookupEditBuilderEx {
        public DistinctItemBatchLookupEditBuilder() {
            myUseCaching = true;
            myCacheFileName = "DistinctItemBatch.Data";
            myCmdString = "SELECT DISTINCT BatchNo FROM ItemBatch ORDER BY BatchNo";
        }

        /// <summary>
        /// Appends one row with every column null after the sorted batch numbers, giving the list
        /// an empty choice at the end.
        /// </summary>
        protected override void AfterFillDataTable() {
            DataRow row = myDataTable.NewRow();
            myDataTable.Rows.Add(row);
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "BatchNo";
            lookupEdit.ValueMember = "BatchNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("BatchNo", Localizer.GetString(GridColumnStringId.BatchNo), 100));
            // The width matches the single 100-wide BatchNo column.
            lookupEdit.PopupWidth = 100;
        }

        protected override int GetChangeCount() {
            return myChangeCount.GetItemBatchChangeCount();
        }
    }
}
