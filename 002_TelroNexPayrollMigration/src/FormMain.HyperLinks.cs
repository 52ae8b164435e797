using System;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        private async void btnSelectDatabase_Click(object sender, EventArgs e)
        {
            string initDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "TelroNex\\Payroll\\DB");
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = initDir;
            openFileDialog.Filter = "GDB files (*.gdb)|*.gdb|All Files (*.*)|*.*";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.AddExtension = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtDatabasePath.Text = openFileDialog.FileName;

                try
                {
                    this.SetControlEnabled();
                    this.ShowWaitingPanel();

                    myPayrollYear = Convert.ToInt32(this.cbbPayrollYear.EditValue);
                    // Periods are encoded as year * 100 + month, so this is the year's first
                    // period; for 2023 it gives 202301. With no year selected, Convert.ToInt32
                    // yields 0 and the start becomes 1.
                    myPeriodStart = (myPayrollYear * 100) + 1;

                    await this.ProcessDBFileAsync(openFileDialog.FileName);

                    // Data is only loaded once a company is chosen and passes validation.
                    if (!(this.lkpCompanyList.EditValue == null || this.lkpCompanyList.EditValue.ToString() == ""))
                    {
                        if (this.ValidateCompanyInfo())
                        {
                            await this.CompareData();
                        }
                    }
                }
                finally
                {
                    // Runs even when loading throws, so the controls and wait panel are restored.
                    this.SetControlEnabled();
                    this.HideWaitingPanel();
                }
            }
        }

#if SECOND_COPY // second copy of lkpCompanyList_EditValueChanged, built from FormMain.GridsAndHandlers.cs (the handler the designer wires)
        private async void lkpCompanyList_EditValueChanged(object sender, EventArgs e)
        {
            // Ignores changes raised while a load is running. The handler returns to the message
            // loop at its first await, so without this flag a second change could start an
            // overlapping LoadAllData.
            if (myRequesting)
                return;

            myRequesting = true;
            try
            {
                if (this.ValidateCompanyInfo())
                {
                    this.SetControlEnabled();
                    this.ShowWaitingPanel();

                    await this.CompareData();
                }
            }
            finally
            {
                this.SetControlEnabled();
                this.HideWaitingPanel();

                // Cleared in finally so a failed load does not leave later company changes
                // ignored.
                myRequesting = false;
            }
        }
#endif

        private async void hyperLinkMaster_Click(object sender, EventArgs e)
        {
            // Checks run before the wait panel is shown, so an early return leaves the controls
            // untouched.
            if ( ! ValidateMasterData() )
                return;

            if ( ! ShowInvalidLocalCodes() )
                return;

            try
            {
                this.SetControlEnabled();
                this.ShowWaitingPanel("Migrating ...");
                this.ClearMemoLog();

                await this.MigrateMasterData();
            }
            finally
            {
                this.SetControlEnabled();
                this.HideWaitingPanel();
            }
        }

        private async void hyperLinkInvalidCodeReport_Click(object sender, EventArgs e)
        {
            if ( ! ShowInvalidLocalCodes() )
                return;

            try
            {
                this.SetControlEnabled();
                this.ShowWaitingPanel("Migrating ...");
                this.ClearMemoLog();

                await this.MigrateTransactionData();
            }
            finally
            {
                this.SetControlEnabled();
                this.HideWaitingPanel();
            }
        }

        private async void hyperLinkOthers_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetControlEnabled();
                this.ShowWaitingPanel("Migrating ...");
                this.ClearMemoLog();

                await this.MigrateOthers();
            }
            finally
            {
                this.SetControlEnabled();
                this.HideWaitingPanel();
            }
        }

        private async void hyperLinkMigrateAll_Click(object sender, EventArgs e)
        {
            if ( ! ValidateMasterData() )
                return;

            if ( ! ShowInvalidLocalCodes() )
                return;

            try
            {
                this.SetControlEnabled();
                this.ShowWaitingPanel("Migrating ...");
                this.ClearMemoLog();

                // The groups run one after another; an exception in one skips the groups after it.
                await this.MigrateMasterData();
                await this.MigrateTransactionData();
                await this.MigrateOthers();
            }
            finally
            {
                this.SetControlEnabled();
                this.HideWaitingPanel();
            }
        }

    }
}
