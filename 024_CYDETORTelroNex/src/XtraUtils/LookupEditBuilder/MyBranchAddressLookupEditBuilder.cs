/*
 * Fills a lookup edit with every row of MyBranch, ordered by branch code, plus a trailing row
 * whose BranchName is "(null)". It uses the base class's parameterless query path together with
 * cached data.
 */
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Common;
using System.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class MyBranchAddressLookupEditBuilder : LookupEditBuilderEx {
        public MyBranchAddressLookupEditBuilder()
            : base() {
            // With caching on, the table and change counts are saved to "MyBranch.Data", so a
            // later build can reuse them while the MyBranch change count still matches.
            myUseCaching = true;
            myCacheFileName = "MyBranch.Data";
            myCmdString = "SELECT * FROM MyBranch ORDER BY BranchCode";
        }

        /// <summary>
        /// Runs inside FillDataTable and before SaveCacheData, so the cached table also holds this
        /// extra row.
        /// </summary>
        protected override void AfterFillDataTable() {
            DataRow row = myDataTable.NewRow();
            row["BranchName"] = "(null)";
            myDataTable.Rows.Add(row);
        }

        protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "BranchCode";
            lookupEdit.ValueMember = "BranchCode";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("BranchCode", GridColumnStringId.BranchCode.GetString(), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("BranchName", GridColumnStringId.BranchName.GetString(), 150));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Contact", GridColumnStringId.Contact.GetString(), 150));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Phone1", GridColumnStringId.Phone1.GetString(), 100));
            lookupEdit.PopupWidth = 500;
        }

        protected override int GetChangeCount() {
            return myChangeCount.GetMyBranchChangeCount();
        }
    }
}
