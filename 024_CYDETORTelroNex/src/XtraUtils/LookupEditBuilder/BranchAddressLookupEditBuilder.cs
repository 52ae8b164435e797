/*
 * Loads the active branches of one account, ordered by branch code, into a lookup edit table, then
 * appends an extra row whose BranchName is "(null)". The account number is bound as the @AccNo
 * parameter on every load, both through the base class's refresh path and through FilterBranch.
 * FilterBranch reloads only when the account differs or the branch change count has moved. It
 * reloads into the existing table object, so editors already bound to that table see the new rows
 * without rebinding.
 */
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Common;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class BranchAddressLookupEditBuilder : LookupEditBuilderEx {
        private string myAccNo;

        public BranchAddressLookupEditBuilder(string accNo) {
            myCmdString = "SELECT * FROM Branch WHERE IsActive = 'T' AND AccNo=@AccNo ORDER BY BranchCode";
            myAccNo = accNo;            
        }

        /// <summary>
        /// Overrides the base load so the query gets a named SqlParameter built from myAccNo rather
        /// than myCmdParamValues.
        /// </summary>
        protected override void FillDataTable(string SQLSelect) {
            lock (this) {
                // BeginLoadData runs outside the try so the finally calls EndLoadData only on a
                // table that entered load mode; a freshly created table never does.
                if (myUseSameDataTableObject) {
                    myDataTable.BeginLoadData();
                }

                try {
                    if (myUseSameDataTableObject) {
                        myDataTable.Clear();
                    } else {
                        myDataTable = new DataTable();
                    }
                    myDBSetting.LoadDataTable(myDataTable, SQLSelect, false, new SqlParameter("@AccNo", myAccNo));
                    AfterFillDataTable();
                } finally {
                    if (myUseSameDataTableObject) {
                        myDataTable.EndLoadData();
                    }
                }
            }            
        }

        protected override void AfterFillDataTable() {
            // Added after the loaded rows, with every column except BranchName left unset.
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
            return myChangeCount.GetBranchChangeCount();
        }

        /// <summary>
        /// FilterBranch is called with alwaysFill true because NeedUpdate has already stored the
        /// new change count; a second NeedUpdate inside FilterBranch would see no change and skip
        /// the reload.
        /// </summary>
        protected override void Refresh() {
            if (NeedUpdate()) {
                FilterBranch(myAccNo, true);
            }
        }

        public void FilterBranch(string accNo) {
            FilterBranch(accNo, false);
        }

        public void FilterBranch(string accNo, bool alwaysFill) {
            if (!alwaysFill) {
                // Example: the same account with an unchanged branch count returns without
                // querying; a different account number always reloads.
                if (accNo == myAccNo && !NeedUpdate()) {
                    return;
                }
            }
            myAccNo = accNo;
            lock (this) {                
                try {
                    myDataTable.BeginLoadData();
                    myDataTable.Clear();
                    myDBSetting.LoadDataTable(myDataTable, myCmdString, false, new SqlParameter("@AccNo", myAccNo));
                    AfterFillDataTable();
                } finally {
                    myDataTable.EndLoadData();
                }
            }
        }
    }
}
