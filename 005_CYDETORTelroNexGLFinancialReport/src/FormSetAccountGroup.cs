/*
 * Shows the account rows returned by SetAccountGroup.Load in a grid sorted by Seq ascending, where
 * only the normal balance, group and level cells can be edited. The constructor fills two lookup
 * tables first, one with fixed "C"/"D" codes and one with group codes chosen by the statement
 * type, then binds them to the grid's editors and binds the loaded table to the grid. The up and
 * down buttons hand reordering to GridViewUtils. Save and Cancel both work on the DataTable held
 * in the grid's DataSource and pass it to the same SetAccountGroup instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    public partial class FormSetAccountGroup : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Lookup rows for the normal-balance editor: the grid stores the code ("C" or "D") and
        /// shows the localized Credit or Debit text.
        /// </summary>
        private System.Data.DataTable myNormalBalanceTable;
        /// <summary>
        /// Lookup rows for the group editor, filled in the constructor with two codes for BS and
        /// four codes for any other type.
        /// </summary>
        private System.Data.DataTable myAccountGroupTable;
        /// <summary>
        /// Created from the constructor's DB setting and used for both loading and saving the grid
        /// table.
        /// </summary>
        private SetAccountGroup mySetAccountGroup;

        /// <summary>
        /// ty sets the caption and the group codes offered, and is passed on to Load.
        /// </summary>
        public FormSetAccountGroup(CYDETOR.Data.DBSetting dbSetting, SetAccountGroupType ty)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // Initialize NormalBalance
            myNormalBalanceTable =  new System.Data.DataTable();
            myNormalBalanceTable.Columns.Add("NormalBalance");
            myNormalBalanceTable.Columns.Add("Description");
            myNormalBalanceTable.Rows.Add(new object[] { "C", Localizer.GetString(FinancialReportStringId.Credit) });
            myNormalBalanceTable.Rows.Add(new object[] { "D", Localizer.GetString(FinancialReportStringId.Debit) });
            this.repItemLkEdtNormalBalance.DataSource = myNormalBalanceTable;
            this.repItemLkEdtNormalBalance.DisplayMember = "Description";
            this.repItemLkEdtNormalBalance.ValueMember   = "NormalBalance";

            // Initialize AccountGroup
            myAccountGroupTable =  new System.Data.DataTable();
            myAccountGroupTable.Columns.Add("AccountGroup");
            myAccountGroupTable.Columns.Add("Description");

            this.repItemLkEdtGroup.DataSource = myAccountGroupTable;
            this.repItemLkEdtGroup.DisplayMember = "Description";
            this.repItemLkEdtGroup.ValueMember   = "AccountGroup";

            // Any value other than BS falls to the profit-and-loss caption and codes.
            if (ty == SetAccountGroupType.BS)
            {
                this.Text = Localizer.GetString(FinancialReportStringId.SetAccountGroupForBalanceSheetStatement);
                myAccountGroupTable.Rows.Add(new object[] { "AS", Localizer.GetString(FinancialReportStringId.AssetSection)});
                myAccountGroupTable.Rows.Add(new object[] { "FN", Localizer.GetString(FinancialReportStringId.FinanceBySection) });               
            }
            else
            {
                this.Text = Localizer.GetString(FinancialReportStringId.SetAccountGroupForProfitAndLossStatement);
                myAccountGroupTable.Rows.Add(new object[] { "GP", Localizer.GetString(FinancialReportStringId.GrossProfitSection) });
                myAccountGroupTable.Rows.Add(new object[] { "NP", Localizer.GetString(FinancialReportStringId.NetProfitSection) });
                myAccountGroupTable.Rows.Add(new object[] { "TX", Localizer.GetString(FinancialReportStringId.TaxationSection) });
                myAccountGroupTable.Rows.Add(new object[] { "AP", Localizer.GetString(FinancialReportStringId.AppropriationAccountSection) });
            }

            mySetAccountGroup = SetAccountGroup.Create(dbSetting);
            DataTable table = mySetAccountGroup.Load(ty);
            // Save and Cancel cast DataSource back to DataTable, so whatever is bound here must
            // stay a DataTable.
            gridControl1.DataSource = table;
        }

        private void FormSetAccountGroup_Load(object sender, EventArgs e)
        {

        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            System.Data.DataTable table = (System.Data.DataTable)gridControl1.DataSource;
            try
            {
                mySetAccountGroup.Save(table);
                // Set only when Save returns normally; on AppException the message is shown and
                // the form stays open, while other exceptions are not caught here.
                this.DialogResult = DialogResult.OK;
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            System.Data.DataTable table = (System.Data.DataTable)gridControl1.DataSource;
            // GetChanges returns null when no row was added, changed or deleted, so the form
            // closes without asking.
            if (table.GetChanges() != null)
            {
                System.Windows.Forms.DialogResult res = CYDETOR.Application.AppMessage.ShowConfirmSaveChangesMessage();

                // Cancel keeps the form open, Yes saves first, and any other answer closes with
                // the edits unsaved.
                if (res == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                else if (res == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        mySetAccountGroup.Save(table);
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                        // Returning here keeps the form open after a failed save so the edits are
                        // not lost.
                        return;
                    }
                }
                this.DialogResult = DialogResult.Cancel;
            }
            // Reached both after the prompt and when nothing changed, so the earlier assignment
            // only repeats this one.
            this.DialogResult = DialogResult.Cancel;
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridView1);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridView1);
        }
    }
}
