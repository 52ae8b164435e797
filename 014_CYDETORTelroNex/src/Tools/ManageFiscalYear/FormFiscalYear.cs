/*
 * Shows the fiscal years of one database in a grid bound to a FiscalYear object, and lets the user
 * add a year before the first or after the last, edit or delete a year, open period locking, and
 * manage the actual data start date and opening-balance settings of the active year. The
 * constructor binds the data, Load reads two registry flags and focuses the active row, and
 * gridView1_FocusedRowChanged sets which buttons and panels apply to the focused row. Each dialog
 * works on the same myFiscalYear instance. Afterwards the handlers refresh the grid focus or the
 * start-date editor themselves. UpdateOpeningBalanceControlState runs whenever the lock flag or
 * the start date changes.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;

using DevExpress.XtraEditors;


namespace CYDETOR.TelroNex.Tools.ManageFiscalYear
{
    public partial class FormFiscalYear : XtraForm
    {
        /// <summary>
        /// Database connection settings, passed to every registry, dialog, access-right and logging
        /// call.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Holds the fiscal-year data and operations. Its FiscalYearTable is the grid's data
        /// source, so row changes made here or in the edit dialogs appear in the grid.
        /// </summary>
        private FiscalYear myFiscalYear = null;

        /// <summary>
        /// The editor starts at the stored ActualDataStartDate, so sbtnChangeActualDataStartDate is
        /// enabled only after the user picks a different date.
        /// </summary>
        public FormFiscalYear(DBSetting dbSetting)
        {
            InitializeComponent();
            
            this.Icon = Application.Icon;

            this.myDBSetting = dbSetting;
            this.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            this.gridControl1.DataSource = this.myFiscalYear.FiscalYearTable;
            this.edtActualDataStartDate.DateTime = this.myFiscalYear.ActualDataStartDate;

            HelpProvider helpProvider1 = new HelpProvider();
            // Links this form to its help page so the help key opens the fiscal-year topic.
            Help.HelpProvider.SetHelpTopic(helpProvider1, this, "Manage_Fiscal_Year.htm");

            // Records in the activity stream that the current login user opened this window.
            ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString((ToolsStringId.OpenedManageFiscalYearWindow), UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        /// <summary>
        /// Applies the application's date setup to the start-date editor and the FromDate and
        /// ToDate grid columns. It is called from Load, after the constructor has bound the data.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil1 = new FormControlUtil(this.myDBSetting);
            formControlUtil1.SetupRepositoryItem(this.edtActualDataStartDate.Properties, "Date");
            formControlUtil1.AddField("FromDate", "Date");
            formControlUtil1.AddField("ToDate", "Date");
            formControlUtil1.InitControls(this);
        }

        /// <summary>
        /// Runs in order: the checkboxes first, because UpdateOpeningBalanceControlState reads
        /// ckEdtLockOpeningBalance. Then the control setup, then focusing the active row, which
        /// triggers the focused-row logic.
        /// </summary>
        private void FormFiscalYear_Load(object sender, EventArgs e)
        {
            DBRegistry dbRegistry = DBRegistry.Create(this.myDBSetting);
            // Setting Checked here raises ckEdtLockOpeningBalance_CheckedChanged whenever the
            // stored value differs from the current state, which writes the same value back to the
            // registry.
            this.ckEdtLockOpeningBalance.Checked = dbRegistry.GetBoolean(new LockOpeningBalanceID());
            this.ckEdtCanDirectEditARAPOpeningBalance.Checked = dbRegistry.GetBoolean(new CanDirectEditARAPOpeningBalanceID());
            this.UpdateOpeningBalanceControlState();
            this.InitFormControls();
            this.GoToActiveRow();
        }

        /// <summary>
        /// Scans the rows in grid order and focuses the first one whose IsActive text converts to
        /// true. If no row is active, focus stays where it was.
        /// </summary>
        private void GoToActiveRow()
        {
            for (int index = 0; index < this.gridView1.RowCount; index++)
            {
                DataRow dataRow = this.gridView1.GetDataRow(index);
                if (Data.Convert.TextToBoolean(dataRow["IsActive"]))
                {
                    this.gridView1.FocusedRowHandle = index;
                    break;
                }
            }
        }

        /// <summary>
        /// With the grid sorted ascending by FromDate, handle 0 is the earliest year and RowCount -
        /// 1 is the latest. New years can only be added next to those ends, and only an end year
        /// that is not active can be deleted. With a single row both add buttons are enabled.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool isActive = false;
            DataRow dataRow = this.gridView1.GetDataRow(e.FocusedRowHandle);
            if (dataRow != null)
            {
                isActive = Data.Convert.TextToBoolean(dataRow["IsActive"]);
            }
            // The start-date and opening-balance panel applies only to the active year, so it is
            // hidden for any other row or when no row is focused.
            this.pnlActualDataStartDate.Visible = isActive;
            this.sbtnNewPreviousFiscalYear.Enabled = e.FocusedRowHandle == 0;
            this.sbtnNewNextFiscalYear.Enabled = e.FocusedRowHandle == this.gridView1.RowCount - 1;
            this.sbtnDeleteFiscalYear.Enabled = (!isActive) && (e.FocusedRowHandle == 0 || e.FocusedRowHandle == this.gridView1.RowCount - 1);
        }

        private void sbtnNewPreviousFiscalYear_Click(object sender, EventArgs e)
        {
            using (FormEditFiscalYear form = new FormEditFiscalYear(this.myDBSetting, this.myFiscalYear, EditFiscalYearAction.NewPreviousFiscalYear, ""))
            {
                form.ShowDialog(this);
            }
            // The new previous year sorts to the top, so focus moves to row 0. The handler is then
            // called directly because assigning an unchanged handle raises no FocusedRowChanged,
            // and the buttons would keep stale states.
            this.gridView1.FocusedRowHandle = 0;
            this.gridView1_FocusedRowChanged(this.gridView1, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gridView1.FocusedRowHandle, this.gridView1.FocusedRowHandle));
        }

        private void sbtnNewNextFiscalYear_Click(object sender, EventArgs e)
        {
            using (FormEditFiscalYear form = new FormEditFiscalYear(this.myDBSetting, this.myFiscalYear, EditFiscalYearAction.NewNextFiscalYear, ""))
            {
                form.ShowDialog(this);
            }
            // Same refresh as the previous-year case, but for the last row, where a new following
            // year sorts.
            this.gridView1.FocusedRowHandle = this.gridView1.RowCount - 1;
            this.gridView1_FocusedRowChanged(this.gridView1, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gridView1.FocusedRowHandle, this.gridView1.FocusedRowHandle));
        }

        private void sbtnEditFiscalYear_Click(object sender, EventArgs e)
        {
            DataRow row = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (row != null)
            {
                using (FormEditFiscalYear form = new FormEditFiscalYear(this.myDBSetting, this.myFiscalYear, EditFiscalYearAction.EditFiscalYear, row["FiscalYearName"].ToString()))
                {
                    form.ShowDialog(this);
                }
                // Re-reads the start date and refreshes the opening-balance controls, because the
                // edit dialog worked on the same myFiscalYear.
                this.edtActualDataStartDate.DateTime = this.myFiscalYear.ActualDataStartDate;
                this.UpdateOpeningBalanceControlState();
            }
        }

        private void sbtnDeleteFiscalYear_Click(object sender, EventArgs e)
        {
            DataRow row = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (row != null)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_DeleteFiscalYear, row["FiscalYearName"].ToString())))
                {
                    // Delete only marks the row in the bound table; Save then writes the change to
                    // the database.
                    row.Delete();
                    this.myFiscalYear.Save();
                    this.gridView1.FocusedRowHandle = this.gridView1.RowCount - 1;
                    this.gridView1_FocusedRowChanged(this.gridView1, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gridView1.FocusedRowHandle, this.gridView1.FocusedRowHandle));
                }
            }
        }

        private void edtActualDataStartDate_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the change button enabled only while the edited date differs from the stored
            // one.
            this.sbtnChangeActualDataStartDate.Enabled = (this.edtActualDataStartDate.DateTime != this.myFiscalYear.ActualDataStartDate);
        }

        /// <summary>
        /// Checks run in this order: an active row must exist, the date must be the first of a
        /// month, and it must fall within the active year's FromDate and ToDate inclusive. Moving
        /// the date earlier is blocked by AR/AP transactions in the gap, and balances there need a
        /// confirmation. Moving it later, or keeping it, is blocked by GL details between the old
        /// and new dates.
        /// </summary>
        private void sbtnChangeActualDataStartDate_Click(object sender, EventArgs e)
        {
            DataRow activeRow = null;
            for (int rowIndex = 0; rowIndex < this.gridView1.RowCount; rowIndex++)
            {
                DataRow row = this.gridView1.GetDataRow(rowIndex);
                if (Data.Convert.TextToBoolean(row["IsActive"]))
                {
                    activeRow = row;
                    break;
                }
            }
            // Without an active year there is no range to check against, so the click does
            // nothing.
            if (activeRow == null)
            {
                return;
            }
            DateTime actualDataStartDate = this.edtActualDataStartDate.DateTime;
            DateTime oldActualDataStartDate = this.myFiscalYear.ActualDataStartDate;

            if (actualDataStartDate.Day != 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_ActualStartDateMustOnDay1));
                return;
            }

            if (actualDataStartDate < Data.Convert.ToDateTime(activeRow["FromDate"]) ||
                actualDataStartDate > Data.Convert.ToDateTime(activeRow["ToDate"]))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_ActualStartDateMustWithinActiveFiscalYear));
                return;
            }
            if (actualDataStartDate < oldActualDataStartDate)
            {
                if (this.myFiscalYear.HasARAP(actualDataStartDate, oldActualDataStartDate))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_YTD_ARAPTransactions, actualDataStartDate.ToString("dd/MM/yyyy"),
                            oldActualDataStartDate.ToString("dd/MM/yyyy")));
                    return;
                }
                else if (this.myFiscalYear.HasPBalance(actualDataStartDate, oldActualDataStartDate))
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_YTDBalance, 
                            actualDataStartDate.ToString("dd/MM/yyyy"),
                            oldActualDataStartDate.ToString("dd/MM/yyyy"))))
                    {
                        return;
                    }
                }
            }
            else
            {
                if (this.myFiscalYear.HasGLDTL(oldActualDataStartDate, actualDataStartDate))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_GLTransactions,
                            oldActualDataStartDate.ToString("dd/MM/yyyy"),
                            actualDataStartDate.ToString("dd/MM/yyyy")));
                    return;
                }
            }
            // Runs only after every check passed: it clears balances between the two dates and
            // moves the stock opening balance to the new date before the registry is updated.
            this.myFiscalYear.DeletePBalance(oldActualDataStartDate, actualDataStartDate);
            this.myFiscalYear.ChangeStockOpeningBalanceDate(actualDataStartDate);

            DBRegistry dbRegistry = DBRegistry.Create(this.myDBSetting);
            // Stores the start as a month count, Year * 12 + Month. December of one year (Y*12+12)
            // is then directly followed by January of the next (Y*12+13).
            dbRegistry.SetValue(new ActualDataStartPeriod { NewValue = this.edtActualDataStartDate.DateTime.Year * 12 + this.edtActualDataStartDate.DateTime.Month, });
            // Reloads before UpdateOpeningBalanceControlState, because that method compares
            // myFiscalYear.ActualDataStartPeriod with FiscalYearStartPeriod.
            this.myFiscalYear.Load();
            this.UpdateOpeningBalanceControlState();
            AppMessage.ShowMessage(this, Localizer.GetString(ToolsStringId.ShowMessage_ActualStartDateChangedSuccessfully));
            this.sbtnChangeActualDataStartDate.Enabled = false;
        }

        /// <summary>
        /// Requires the period-lock access right, then opens the lock dialog for the focused year's
        /// FromDate-to-ToDate range. If there is no right or no focused row, nothing happens.
        /// </summary>
        private void sbtnPeriodLock_Click(object sender, EventArgs e)
        {
            UserRight userAccessRight = UserAuthentication.GetOrCreate(myDBSetting).AccessRight;
            if (!userAccessRight.IsAccessible("TOOLS_MANAGE_PERIOD_LOCK", this))
            {
                return;
            }

            DataRow dataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (dataRow == null)
            {
                return;
            }

            DateTime periodStartDate = Data.Convert.ToDateTime(dataRow["FromDate"]);
            DateTime periodEndDate = Data.Convert.ToDateTime(dataRow["ToDate"]);
            using (FormPeriodLock form = new FormPeriodLock(this.myDBSetting, periodStartDate, periodEndDate))
            {
                form.ShowDialog(this);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves the lock flag to the registry on every toggle, then re-evaluates the
        /// opening-balance buttons.
        /// </summary>
        private void ckEdtLockOpeningBalance_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry dbRegistry = DBRegistry.Create(this.myDBSetting);
            dbRegistry.SetValue(new LockOpeningBalanceID { NewValue = this.ckEdtLockOpeningBalance.Checked, });
            this.UpdateOpeningBalanceControlState();
        }

        /// <summary>
        /// Locking disables reset, update and direct edit. When unlocked, direct edit is also
        /// allowed only if the start period is later than the fiscal-year start period or
        /// multi-currency is on. For example, equal periods with multi-currency off keep it
        /// disabled.
        /// </summary>
        private void UpdateOpeningBalanceControlState()
        {
            this.ckEdtCanDirectEditARAPOpeningBalance.Enabled = !this.ckEdtLockOpeningBalance.Checked &&
                    (this.myFiscalYear.ActualDataStartPeriod.PeriodNo > this.myFiscalYear.FiscalYearStartPeriod.PeriodNo ||
                    ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable);
            this.sbtnResetARAPOpeningBalance.Enabled = !this.ckEdtLockOpeningBalance.Checked;
            this.sbtnUpdateARAPOpeningBalance.Enabled = !this.ckEdtLockOpeningBalance.Checked;
        }

        /// <summary>
        /// Saves the direct-edit flag to the registry immediately whenever the checkbox changes.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry dbRegistry = DBRegistry.Create(this.myDBSetting);
            dbRegistry.SetValue(new CanDirectEditARAPOpeningBalanceID { NewValue = this.ckEdtCanDirectEditARAPOpeningBalance.Checked, });
        }

        /// <summary>
        /// Both confirmations must be accepted before the AR/AP opening balances are reset from the
        /// fiscal year's start period.
        /// </summary>
        private void sbtnResetARAPOpeningBalance_Click(object sender, EventArgs e)
        {
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString((ToolsStringId.ConfirmMessage_ResetDebtorOrCreditor))) &&
                    AppMessage.ShowConfirmMessage(this, Localizer.GetString((ToolsStringId.ConfirmMessage_ResetDebtorOrCreditor_Description))))
            {
                this.myFiscalYear.ResetARAPOpeningBalance(this.myFiscalYear.FiscalYearStartPeriod.PeriodNo);
            }
        }

        /// <summary>
        /// Both confirmations must be accepted before the AR/AP opening balances are updated from
        /// the fiscal year's start period.
        /// </summary>
        private void sbtnUpdateARAPOpeningBalance_Click(object sender, EventArgs e)
        {
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString((ToolsStringId.ConfirmMessage_UpdateDebtorOrCreditor))) &&
                    AppMessage.ShowConfirmMessage(this, Localizer.GetString((ToolsStringId.ConfirmMessage_UpdateDebtorOrCreditor))))
            {
                this.myFiscalYear.UpdateARAPOpeningBalance(this.myFiscalYear.FiscalYearStartPeriod.PeriodNo);
            }
        }

        /// <summary>
        /// After both confirmations, rebuilds last month's year-to-date balances from AR/AP
        /// transactions. It passes the actual data start period object rather than a fiscal-year
        /// PeriodNo.
        /// </summary>
        private void sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance_Click(object sender, EventArgs e)
        {
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString((ToolsStringId.ConfirmMessage_UpdateLastMonthYTDBalance))) &&
                    AppMessage.ShowConfirmMessage(this, Localizer.GetString((ToolsStringId.ConfirmMessage_UpdateLastMonthYTDBalance))))
            {
                this.myFiscalYear.UpdateLastMonthYTDBalanceFromARAPTransactions(this.myFiscalYear.ActualDataStartPeriod);
            }
        }
    }
}
