/*
 * Lets the user edit rows that link an opening-stock, closing-stock and balance-stock account,
 * using a DataTable that comes from the account command, is bound to the grid, and is handed back
 * to the command on save. When an account cell changes, the table's ColumnChanged handler copies
 * that account's description from the matching lookup editor's data into the paired read-only Desc
 * column. Save checks every non-deleted row before the table is passed on, and both the Save
 * button and the closing prompt go through it. New grid rows get their key from the command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Misc;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Application;

using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Help;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    public partial class FormStockLinks : XtraForm
    {
        private AccountCommand myAccountCommand;
        /// <summary>
        /// The grid edits this table directly, and the Closing handler checks its pending changes
        /// to decide whether to ask about saving.
        /// </summary>
        private DataTable myStockLinkTable;
        public FormStockLinks(AccountCommand accCommand)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myAccountCommand = accCommand;
            myStockLinkTable = myAccountCommand.GetStockLinkTable();
            // The handler is attached to the table rather than the grid, so it runs on every
            // column change in the table, whether the change comes from the grid or from code.
            myStockLinkTable.ColumnChanged += new DataColumnChangeEventHandler(myFixedAssetLinkTable_ColumnChanged);
            this.gridControl1.DataSource = myStockLinkTable;
            OpenStockAccountLookupEditBuilder opsaBuider = new OpenStockAccountLookupEditBuilder();
            // The ColumnChanged handler later casts each editor's DataSource to a DataTable and
            // filters its AccNo and Description columns.
            opsaBuider.BuildLookupEdit(repItemLuEdtOpenStock, accCommand.myDBSetting);
            CloseStockAccountLookupEditBuilder csaBuider = new CloseStockAccountLookupEditBuilder();
            csaBuider.BuildLookupEdit(repItemLuEdtCloseStock, accCommand.myDBSetting);
            BalanceStockAccountLookupEditBuilder bsaBuider = new BalanceStockAccountLookupEditBuilder();
            bsaBuider.BuildLookupEdit(repItemLuEdtBalanceStock, accCommand.myDBSetting);
            // The Standard style lets the user type an account number into the cell as well as
            // pick one from the dropdown.
            this.repItemLuEdtOpenStock.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repItemLuEdtCloseStock.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repItemLuEdtBalanceStock.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            //Help Provider
            System.Windows.Forms.HelpProvider hp = new System.Windows.Forms.HelpProvider();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(hp, this, "Account_Maintenance.htm#gl009");
        }

        private void myFixedAssetLinkTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Each of the three blocks maps one account column to its Desc column, with names
            // compared case-insensitively. Clearing the account clears the description. An account
            // not found in the lookup data leaves the old description in place. Writing the Desc
            // column raises ColumnChanged again, but no branch matches that column, so the handler
            // does not loop.
            if (String.Compare(e.Column.ColumnName, "OpenStock", true) == 0)
            {
                if (e.Row[e.Column] == DBNull.Value)
                    e.Row["OpenStockDesc"] = DBNull.Value;
                else
                {
                    DataRow[] rows;
                    rows = ((DataTable)this.repItemLuEdtOpenStock.DataSource).Select(String.Format("AccNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(e.Row[e.Column].ToString())));
                    // If several lookup rows share the AccNo, the first one's Description is used.
                    if (rows.Length > 0)
                    {
                        e.Row["OpenStockDesc"] = rows[0]["Description"];
                    }
                }
                
            }
            if (String.Compare(e.Column.ColumnName, "CloseStock", true) == 0)
            {
                if (e.Row[e.Column] == DBNull.Value)
                    e.Row["CloseStockDesc"] = DBNull.Value;
                else
                {
                    DataRow[] rows;
                    rows = ((DataTable)this.repItemLuEdtCloseStock.DataSource).Select(String.Format("AccNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(e.Row[e.Column].ToString())));
                    if (rows.Length > 0)
                    {
                        e.Row["CloseStockDesc"] = rows[0]["Description"];
                    }
                }
            }
            if (String.Compare(e.Column.ColumnName, "BalanceStock", true) == 0)
            {
                if (e.Row[e.Column] == DBNull.Value)
                    e.Row["BalanceStockDesc"] = DBNull.Value;
                else
                {
                    DataRow[] rows;
                    rows = ((DataTable)this.repItemLuEdtBalanceStock.DataSource).Select(String.Format("AccNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(e.Row[e.Column].ToString())));
                    if (rows.Length > 0)
                    {
                        e.Row["BalanceStockDesc"] = rows[0]["Description"];
                    }
                }
            }
        }

        /// <summary>
        /// The Save button carries DialogResult.OK, which would close the dialog. Resetting it to
        /// None when Save fails keeps the form open so the user can fix the rows.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (!Save())
                this.DialogResult = DialogResult.None;
        }

        private bool Save()
        {
            try
            {
                // This table is only a scratch set for spotting repeats. Its composite primary key
                // over all three accounts lets Rows.Contains find a triple that was already seen.
                DataTable dt = new DataTable();
                DataColumn dcOpenStock = new DataColumn("OpenStock");
                DataColumn dcCloseStock = new DataColumn("CloseStock");
                DataColumn dcBalanceStock = new DataColumn("BalanceStock");

                dt.Columns.AddRange(new DataColumn[] { dcOpenStock, dcCloseStock, dcBalanceStock });
                dt.PrimaryKey = new DataColumn[] { dcOpenStock, dcCloseStock, dcBalanceStock };
                // Commits the value still in the active cell editor to its row, so validation sees
                // the latest edit.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

                foreach (DataRow dr in myStockLinkTable.Rows)
                {
                    // Deleted rows are skipped, because reading a deleted row's current values
                    // throws.
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        // Checking stops at the first failing row and shows a single message.
                        // Nothing is handed to the command in that case.
                        if (dr["OpenStock"] == DBNull.Value)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_CannotSaveCauseOpenStockAccEmpty));
                            return false;
                        }
                        if (dr["CloseStock"] == DBNull.Value)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_CannotSaveCauseCloseStockAccEmpty));
                            return false;
                        }
                        if (dr["BalanceStock"] == DBNull.Value)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_CannotSaveCauseBalanceStockAccEmpty));
                            return false;
                        }
                        // For example, if two rows both hold accounts A, B and C, the first row
                        // adds A/B/C to the scratch table. The second row then finds it there, so
                        // the duplicate message names A, B and C and Save returns false.
                        if (dt.Rows.Contains(new object[] { dr["OpenStock"], dr["CloseStock"], dr["BalanceStock"] }) == false)
                        {
                            DataRow drow = dt.NewRow();
                            drow["OpenStock"] = dr["OpenStock"];
                            drow["CloseStock"] = dr["CloseStock"];
                            drow["BalanceStock"] = dr["BalanceStock"];
                            dt.Rows.Add(drow);
                        }
                        else
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_DuplicateStockLinkPresent,
                                dr["OpenStock"], dr["CloseStock"], dr["BalanceStock"]));
                            return false;
                        }
                    }
                }

                // This is reached only when every remaining row is complete and unique. An
                // AppException from the command is shown and reported as failure, while other
                // exceptions propagate.
                myAccountCommand.SaveStockLinkTable(myStockLinkTable);
                return true;
            }
            catch (AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The prompt appears only when the table has pending changes. Yes closes only if Save
        /// succeeds, No closes without saving, and any other answer cancels the close.
        /// </summary>
        private void FormFixedAssetLinks_Closing(object sender, CancelEventArgs e)
        {
            if (myStockLinkTable.GetChanges() != null)
            {
                // Brings the form to the front so the confirmation appears over it.
                this.Activate();
                DialogResult result = CYDETOR.Application.AppMessage.ShowConfirmSaveChangesMessage();
                if (result == DialogResult.Yes)
                {
                    e.Cancel = ((this.Save()) == false);
                }
                else if (result == DialogResult.No)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            // Closing through Close also raises the Closing handler, so unsaved edits still
            // trigger the prompt.
            this.Close();
        }

        private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            // GetDataRow can return null for the new-row handle, which is why the row is checked
            // before it is used.
            DataRow dr = ((GridView)sender).GetDataRow(e.RowHandle);

            if (dr != null)
            {
                // StockSetKey has no grid column, but it lives in the bound table, so each new
                // link row gets its key from the command.
                dr["StockSetKey"] = myAccountCommand.GenerateStockSetKey();
            }
        }
    }
}
