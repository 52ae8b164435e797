/*
 * Lets the user keep a comma-separated list of account numbers held in one database registry
 * entry. On Load the account table is queried, the stored string is split, and each number found
 * in that table becomes an AccNo/AccDescription row of an in-memory DataTable bound to the grid;
 * numbers not found are dropped. Add appends the account picked in FormDialogCommissions, and
 * Delete removes the focused row after confirmation. On Closed the rows are joined back into the
 * string and written to the same entry, whether or not anything changed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;
namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution {
    public partial class FormCommissions : DevExpress.XtraEditors.XtraForm {
        private CYDETOR.Data.DBSetting myDBSetting;
        private SalesAgentContribution mySalesAgentContribution;
        /// <summary>
        /// Starts empty, holds the string read on Load, and is rebuilt from the grid rows on Closed
        /// before being saved.
        /// </summary>
        private string myCommissionsList = "";
        /// <summary>
        /// Built in FormCommissions_Load, so it is null until the form has loaded.
        /// </summary>
        private System.Data.DataTable myCommissionsListTable;

        public string ComissionList {
            get { return myCommissionsList; }
        }
        public System.Data.DataTable CommissionsListTable {
            get { return myCommissionsListTable; }
            set {myCommissionsListTable = value; } 
        }


        /// <summary>
        /// Only creates the account helper here; its account data is not queried until Load.
        /// </summary>
        public FormCommissions(CYDETOR.Data.DBSetting dbSetting) {
            InitializeComponent();
            this.AfterInitializeComponent();
            mySalesAgentContribution = SalesAgentContribution.Create(dbSetting);
            myDBSetting = dbSetting;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        private void sbtnAdd_Click(object sender, EventArgs e) {
            GridViewUtils.UpdateData(gridView1);
            using (FormDialogCommissions frmDialogCommissions = new FormDialogCommissions(myDBSetting)) {
                if (frmDialogCommissions.ShowDialog() == DialogResult.OK) {
                    string tmpAccNo = frmDialogCommissions.AccNo;

                    // Rows.Find looks the number up by AccountTable's primary key, so QueryAccount
                    // must already have run in Load. Nothing stops the same account being added
                    // twice; it is then saved twice.
                    DataRow tmpRowAccount = mySalesAgentContribution.AccountTable.Rows.Find(tmpAccNo);
                    if (tmpRowAccount != null) {
                        DataRow tmpRow = myCommissionsListTable.NewRow();
                        // The source column Description is copied into AccDescription, the field
                        // the grid column binds to.
                        tmpRow["AccNo"] = tmpRowAccount["AccNo"];
                        tmpRow["AccDescription"] = tmpRowAccount["Description"];

                        myCommissionsListTable.Rows.Add(tmpRow);
                    }
                }
            }
 
        }

        private void sbtnDelete_Click(object sender, EventArgs e) {
            // GetDataRow gives null when no data row is focused, as in an empty grid, and then no
            // confirmation is shown.
            DataRow tmpDataRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (tmpDataRow != null
                && CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(SalesAgentContributionStringId.ConfirmMessage_DeleteCommissionsAccNo, tmpDataRow["AccNo"].ToString()))) {
                // Rows in this table are never accepted, so Delete takes the row out of Rows at
                // once instead of leaving it marked deleted, and ReGenerateAccNoList never sees
                // it.
                tmpDataRow.Delete();
            }
        }


        private void FormCommissions_Load(object sender, EventArgs e) {
            // Fills AccountTable, which every Find in this form depends on.
            mySalesAgentContribution.QueryAccount();
          
            myCommissionsListTable = new System.Data.DataTable();
            myCommissionsListTable.Columns.Add( AddColumn("AccNo", typeof(string), true));
            myCommissionsListTable.Columns.Add( AddColumn("AccDescription", typeof(string), true));

            CYDETOR.Data.DBRegistry tmpRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            myCommissionsList = tmpRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.CommissionAccountList());
            // Split keeps the stored order; "4000,4100" gives two lookups, and any piece Find does
            // not match is skipped without notice.
            string[] tmpArray = myCommissionsList.Split(',');
            foreach (string tmpItem in tmpArray) {
                DataRow tmpRowAccount = mySalesAgentContribution.AccountTable.Rows.Find(tmpItem);
                if (tmpRowAccount != null) {
                    DataRow tmpRow = myCommissionsListTable.NewRow();
                    tmpRow["AccNo"] = tmpRowAccount["AccNo"];
                    tmpRow["AccDescription"] = tmpRowAccount["Description"];

                    myCommissionsListTable.Rows.Add(tmpRow);
                }
            }

            // Bound only after filling, so the grid shows the complete list at once.
            gridControl1.DataSource=myCommissionsListTable;
        }



        private void FormCommissions_Closed(object sender, EventArgs e) {
            // The string is rebuilt first so the value saved matches the rows left in the grid.
            ReGenerateAccNoList();

            CYDETOR.Data.DBRegistry tmpRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.TelroNex.RegistryID.Misc.CommissionAccountList tmpRegID=new CYDETOR.TelroNex.RegistryID.Misc.CommissionAccountList();
            tmpRegistry.SetValue(tmpRegID.ID, myCommissionsList);


        }
        private void ReGenerateAccNoList() {
            // Rows 4000 and 4100 build "4000,4100," and the trailing comma is cut to "4000,4100";
            // with no rows the result stays "".
            myCommissionsList = "";
            foreach (DataRow tmpRow in myCommissionsListTable.Rows) {
                myCommissionsList += tmpRow["AccNo"]+",";
            }
            if (myCommissionsList.EndsWith(","))
                myCommissionsList = myCommissionsList.Substring(0, myCommissionsList.Length - 1); // remove last ","
        }


        private System.Data.DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull) {
            // Passing null means the column gets no default value.
            return AddColumn(columnName, columnType, allowDBNull, null);
        }

        private System.Data.DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue) {
            System.Data.DataColumn tmpColumn = new System.Data.DataColumn();
            tmpColumn.DataType = columnType;
            tmpColumn.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                tmpColumn.DefaultValue = defaultValue;
            tmpColumn.Caption = columnName;
            tmpColumn.ColumnName = columnName;

            return tmpColumn;
        }
    }
}
