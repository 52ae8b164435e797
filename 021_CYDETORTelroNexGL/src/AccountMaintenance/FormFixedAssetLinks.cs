/*
 * A dialog for editing a table of fixed-asset account links, where each row pairs an asset account
 * with an accumulated depreciation account. The constructor loads the table from the
 * AccountCommand, binds it to the grid and fills both lookup editors. Whenever an account number
 * changes, a ColumnChanged handler copies that account's description from the lookup data into the
 * read-only description column. Save checks every row that is not deleted before handing the table
 * back to the command, and the Closing handler offers to save pending changes and can cancel the
 * close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Help;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.XtraUtils;
using CYDETOR.Misc;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    public partial class FormFixedAssetLinks : DevExpress.XtraEditors.XtraForm
    {
        private AccountCommand myAccountCommand;
        /// <summary>
        /// Shared by the grid, the ColumnChanged handler, Save and the Closing handler, and its
        /// pending changes decide whether closing shows a prompt.
        /// </summary>
        private DataTable myFixedAssetLinkTable;

        public FormFixedAssetLinks(AccountCommand accCommand)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            myAccountCommand = accCommand;

            myFixedAssetLinkTable = myAccountCommand.GetFixedAssetLinkTable();
            // Hooked on the table rather than the grid, so every change to an account column fills
            // in its description.
            myFixedAssetLinkTable.ColumnChanged += new DataColumnChangeEventHandler(myFixedAssetLinkTable_ColumnChanged);
            this.gridControl1.DataSource = myFixedAssetLinkTable;

            FixedAssetAccountLookupEditBuilder fixedAssetAccountBuilder = new FixedAssetAccountLookupEditBuilder();
            // The ColumnChanged handler casts each editor's DataSource to a DataTable and filters
            // it on AccNo and Description, so the builders must supply such a table.
            fixedAssetAccountBuilder.BuildLookupEdit(repItemLuEdtAssetAccNo, accCommand.myDBSetting);

            AccumulatedDepreciationAccountLookupEditBuilder accumulatedDepreiciationAccBuilder = new AccumulatedDepreciationAccountLookupEditBuilder();
            accumulatedDepreiciationAccBuilder.BuildLookupEdit(repItemLuEdtAssetDeprnAccNo, accCommand.myDBSetting);

            // Hiding the text editor means an account can only be picked from the dropdown, not
            // typed.
            repItemLuEdtAssetAccNo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repItemLuEdtAssetDeprnAccNo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

            System.Windows.Forms.HelpProvider hProvider = new System.Windows.Forms.HelpProvider();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(hProvider, this, @"Account_Maintenance.htm#gl004");
        }

        private void myFixedAssetLinkTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Changing to AssetAccNo. Update AssetDesc
            if (string.Compare(e.Column.ColumnName, "AssetAccNo", true) == 0)
            {
                // Clearing the account also clears its description, and no lookup is done.
                if (e.Row[e.Column] == DBNull.Value)
                {
                    e.Row["AssetDesc"] = DBNull.Value;
                    return;
                }

                // The account number goes inside a quoted Select filter after passing through
                // ToSingleQuoteString.
                string sqlWhere = string.Format(@"AccNo = '{0}'", e.Row[e.Column].ToString().ToSingleQuoteString());
                DataRow[] rows = ((DataTable)repItemLuEdtAssetAccNo.DataSource).Select(sqlWhere);
                // If no account matches, the description keeps whatever value it had before.
                if (rows.Length > 0)
                {
                    e.Row["AssetDesc"] = rows[0]["Description"];
                }
            }
            // Changing to AssetDeprnAccNo. Update AssetDeprnDesc
            else if (string.Compare(e.Column.ColumnName, "AssetDeprnAccNo", true) == 0)
            {
                if (e.Row[e.Column] == DBNull.Value)
                {
                    e.Row["AssetDeprnDesc"] = DBNull.Value;
                    return;
                }

                string sqlWhere = string.Format(@"AccNo = '{0}'", e.Row[e.Column].ToString().ToSingleQuoteString());
                DataRow[] rows = ((DataTable)repItemLuEdtAssetDeprnAccNo.DataSource).Select(sqlWhere);
                if (rows.Length > 0)
                {
                    e.Row["AssetDeprnDesc"] = rows[0]["Description"];
                }
            }
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            // The Save button's DialogResult of OK would close the form, so it is reset to None to
            // keep the form open after a failed save.
            if (!Save())
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private bool Save()
        {
            try
            {
                // Pushes any value still held in the active grid editor into the table before the
                // rows are checked.
                GridViewUtils.UpdateData(gridView1);

                foreach (DataRow row in myFixedAssetLinkTable.Rows)
                {
                    // Deleted rows are skipped because reading their current values throws.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        // The first row missing an account stops the whole save with its message,
                        // and nothing is saved.
                        if (row["AssetAccNo"] == DBNull.Value)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_CannotSaveCauseAssetAccEmpty));
                            return false;
                        }
                        else if (row["AssetDeprnAccNo"] == DBNull.Value)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_CannotSaveCauseAccumulatedAccEmpty));
                            return false;
                        }
                    }
                }

                myAccountCommand.SaveFixedAssetLinkTable(myFixedAssetLinkTable);
                return true;
            }
            catch (AppException ex)
            {
                // Only AppException is handled here, and any other exception propagates to the
                // caller.
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        private void FormFixedAssetLinks_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // GetChanges returns null when the table has no pending changes, and then the form
            // closes without asking.
            if (myFixedAssetLinkTable.GetChanges() != null)
            {
                this.Activate();
                // Yes saves and keeps the form open if the save fails, No closes and discards the
                // changes, and any other answer keeps the form open.
                DialogResult Result = AppMessage.ShowConfirmSaveChangesMessage();
                if (Result == DialogResult.Yes)
                    e.Cancel = !this.Save();
                else
                    e.Cancel = (Result == DialogResult.No) ? false : true;
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            // Close raises Closing, so unsaved changes still get the save prompt.
            this.Close();
        }
    }
}
