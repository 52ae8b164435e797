/*
 * Shows the fiscal years in a grid and lets the user add a year before the first or after the
 * last, edit or delete years, change the actual data start date, set two opening-balance registry
 * flags and run AR/AP opening-balance updates. The constructor builds one ManageFiscalYear and one
 * FiscalYear and binds the grid to the manager's FiscalYearTable; the Load handler then reads the
 * registry flags, formats controls and focuses the active year. gridView1_FocusedRowChanged
 * decides which year buttons are enabled, and the add and delete handlers call it directly after
 * moving focus. UpdateOpeningBalanceControlState recomputes the opening-balance controls whenever
 * the lock flag or the start date may have changed.
 */
using System;
using System.Text;
using System.Data;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.GSTProcessor;

using CYDETOR.TelroNex.Help;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Tools
{
    public partial class FormFiscalYear : XtraForm
    {
        /// <summary>
        /// Connection settings handed to every helper, registry object and dialog this form
        /// creates.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Passed to FormEditFiscalYear as well, so the dialogs and this form work through one
        /// manager and one bound table.
        /// </summary>
        private ManageFiscalYear myManageFiscalYear = null;
        /// <summary>
        /// Supplies ActualDataStartDate and the start period numbers used for control state and for
        /// the AR/AP update calls.
        /// </summary>
        private FiscalYear myFiscalYear = null;
        /// <summary>
        /// Consulted only when the GST partial exemption module is enabled, to decide whether a
        /// year may be deleted.
        /// </summary>
        private GSTPartialExemptionCommand myGSTPartialExemptionCmd = null;

        #region Form Initial & Dispose
        public FormFiscalYear(DBSetting dbSetting)
        {
            // Controls must exist before any assignment below touches them.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            myDBSetting = dbSetting;
            myManageFiscalYear = new ManageFiscalYear(dbSetting);
            // Must be assigned before the date is set on the editor, because that raises
            // EditValueChanged, which reads myFiscalYear; the values are then equal, so the change
            // button starts disabled.
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            myGSTPartialExemptionCmd = GSTPartialExemptionCommand.Create(myDBSetting);
            gridControl1.DataSource = myManageFiscalYear.FiscalYearTable;
            edtActualDataStartDate.DateTime = myFiscalYear.ActualDataStartDate;
            HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Manage_Fiscal_Year.htm");

            // Logs the opening of this window together with the login user ID.
            Activity.Log(myDBSetting, "", 0L, 0L,
                Localizer.GetString(ToolsStringId.OpenedManageFiscalYearWindow,
                    UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        private void InitFormControls()
        {
            // Applies date formatting to the start date editor and the FromDate and ToDate grid
            // columns.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.SetupRepositoryItem(edtActualDataStartDate.Properties, "Date");
            formControlUtil.AddField("FromDate", "Date");
            formControlUtil.AddField("ToDate", "Date");
            formControlUtil.InitControls(this);
        }
        #endregion

        #region Event Handlers
        private void FormFiscalYear_Load(object sender, EventArgs e)
        {
            // Setting Checked to a stored true value raises the CheckedChanged handlers, which
            // write the same value back to the registry.
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            BaseRegistryID regID = null;
            regID = new LockOpeningBalanceID();
            ckEdtLockOpeningBalance.Checked = dbRegistry.GetBoolean(regID);
            regID = new CanDirectEditARAPOpeningBalanceID();      
            ckEdtCanDirectEditARAPOpeningBalance.Checked = dbRegistry.GetBoolean(regID);
            // Runs after both flags are loaded, since the enabled states depend on the lock flag.
            UpdateOpeningBalanceControlState();
            InitFormControls();
            GoToActiveRow();
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // With no focused row these defaults hide the start date panel and leave Delete
            // disabled.
            bool isActive = false;
            DateTime fromDate = new DateTime();
            DateTime toDate = new DateTime();

            DataRow focusedRow = gridView1.GetDataRow(e.FocusedRowHandle);
            if (focusedRow != null)
            {
                // IsActive is stored as text, "T" or "F", matching the grid's check editor values.
                isActive = Convert.TextToBoolean(focusedRow["IsActive"]);
                fromDate = Convert.ToDateTime(focusedRow["FromDate"]);
                toDate = Convert.ToDateTime(focusedRow["ToDate"]);
            }

            pnlActualDataStartDate.Visible = isActive;
            // The grid is sorted by FromDate ascending, so handle 0 is the earliest year and
            // RowCount - 1 the latest. Example: with three years and handle 1 focused, both New
            // buttons and Delete are disabled; with one year, both New buttons are enabled.
            sbtnNewPreviousFiscalYear.Enabled = e.FocusedRowHandle == 0;
            sbtnNewNextFiscalYear.Enabled = e.FocusedRowHandle == gridView1.RowCount - 1;
            sbtnDeleteFiscalYear.Enabled =
                !isActive && (e.FocusedRowHandle == 0 || e.FocusedRowHandle == gridView1.RowCount - 1);
            // With the module enabled, a year that already has partial exemption data in its date
            // range cannot be deleted.
            if (sbtnDeleteFiscalYear.Enabled && ModuleControl.GetOrCreate(myDBSetting).ModuleController.GSTPartialExemption.Enable)
            {
                //check if partial exemption already generate for the fiscal year
                if (myGSTPartialExemptionCmd.IsPartialExemptionExist(fromDate, toDate))
                {
                    sbtnDeleteFiscalYear.Enabled = false;
                }
            }
        }

        private void sbtnNewPreviousFiscalYear_Click(object sender, EventArgs e)
        {
            using (FormEditFiscalYear form = new FormEditFiscalYear(myDBSetting,
                myManageFiscalYear, EditFiscalYearAction.NewPreviousFiscalYear, ""))
            {
                form.ShowDialog(this);
            }
            // A new previous year sorts first; calling the handler directly recomputes button
            // state even when focus was already on handle 0. This runs whether or not the dialog
            // saved anything.
            gridView1.FocusedRowHandle = 0;
            gridView1_FocusedRowChanged(gridView1,
                new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(
                gridView1.FocusedRowHandle,
                gridView1.FocusedRowHandle));
        }

        private void sbtnNewNextFiscalYear_Click(object sender, EventArgs e)
        {
            using (FormEditFiscalYear form = new FormEditFiscalYear(myDBSetting,
                myManageFiscalYear, EditFiscalYearAction.NewNextFiscalYear, ""))
            {
                form.ShowDialog(this);
            }
            // A new next year sorts last, so focus moves to the last row before button state is
            // recomputed.
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridView1_FocusedRowChanged(gridView1,
                new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(
                gridView1.FocusedRowHandle,
                gridView1.FocusedRowHandle));
        }

        private void sbtnEditFiscalYear_Click(object sender, EventArgs e)
        {
            DataRow focusedRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (focusedRow != null)
            {
                using (FormEditFiscalYear form = new FormEditFiscalYear(myDBSetting,
                    myManageFiscalYear, EditFiscalYearAction.EditFiscalYear,
                    focusedRow["FiscalYearName"].ToString()))
                {
                    form.ShowDialog(this);
                }

                // Editing a year may change the actual data start date, so the editor and
                // opening-balance controls are refreshed from myFiscalYear.
                edtActualDataStartDate.DateTime = myFiscalYear.ActualDataStartDate;
                UpdateOpeningBalanceControlState();
            }
        }

        private void sbtnDeleteFiscalYear_Click(object sender, EventArgs e)
        {
            DataRow focusedRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (focusedRow != null)
            {
                if (AppMessage.ShowConfirmMessage(this,
                    Localizer.GetString(ToolsStringId.ConfirmMessage_DeleteFiscalYear,
                        focusedRow["FiscalYearName"].ToString())))
                {
                    // Delete is only enabled for the first or last non-active year; afterwards
                    // focus moves to whatever is now the last row.
                    myManageFiscalYear.DeleteFiscalYear(focusedRow["FiscalYearName"].ToString());
                    gridView1.FocusedRowHandle = gridView1.RowCount - 1;
                    gridView1_FocusedRowChanged(gridView1,
                        new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(
                        gridView1.FocusedRowHandle,
                        gridView1.FocusedRowHandle));
                }
            }
        }

        private void edtActualDataStartDate_EditValueChanged(object sender, EventArgs e)
        {
            // The change button is enabled only while the edited date differs from the stored one.
            sbtnChangeActualDataStartDate.Enabled =
                edtActualDataStartDate.DateTime != myFiscalYear.ActualDataStartDate;
        }

        private void sbtnChangeActualDataStartDate_Click(object sender, EventArgs e)
        {
            try
            {
                // The delegate lets the manager ask the user to confirm the YTD balance impact;
                // false means the change did not go through, so no message is shown and the button
                // stays enabled.
                bool flag = myManageFiscalYear.ChangeActualDataStartDate(edtActualDataStartDate.DateTime,
                new ConfirmYTDBalanceDelegate(MyFiscalYearHelper_ConfirmYTDBalanceEvent));
                if (!flag)
                {
                    return;
                }

                UpdateOpeningBalanceControlState();
                AppMessage.ShowMessage(this,
                    Localizer.GetString(ToolsStringId.ShowMessage_ActualStartDateChangedSuccessfully));
                sbtnChangeActualDataStartDate.Enabled = false;
            }
            catch (AppException ex)
            {
                // Only AppException is handled here; other exceptions propagate.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private bool MyFiscalYearHelper_ConfirmYTDBalanceEvent(DateTime newStartDate, DateTime oldStartDate)
        {
            // Both dates appear day/month/year in the prompt, and the user's answer is returned to
            // the manager.
            return AppMessage.ShowConfirmMessage(this,
                Localizer.GetString(ToolsStringId.ErrorMessage_YTDBalance,
                newStartDate.ToString("dd/MM/yyyy"), oldStartDate.ToString("dd/MM/yyyy")));
        }
        #endregion

        /// <summary>
        /// Open Period Lock Form
        /// </summary>
        private void sbtnPeriodLock_Click(object sender, EventArgs e)
        {
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            // Requires the period lock access right before the focused year's date range is passed
            // to the dialog.
            if (!userAuthentication.AccessRight.IsAccessible("TOOLS_MANAGE_PERIOD_LOCK", this))
                return;

            DataRow focusedRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (focusedRow == null)
                return;

            DateTime fromDate = Convert.ToDateTime(focusedRow["FromDate"]);
            DateTime toDate = Convert.ToDateTime(focusedRow["ToDate"]);

            using (FormPeriodLock form = new FormPeriodLock(myDBSetting, fromDate, toDate))
            {
                form.ShowDialog(this);
            }
        }       

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ckEdtLockOpeningBalance_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is written to the registry immediately, then dependent controls are
            // refreshed.
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            var registryId = new LockOpeningBalanceID();            
            registryId.NewValue = ckEdtLockOpeningBalance.Checked;
            dbRegistry.SetValue(registryId);
            UpdateOpeningBalanceControlState();
        }

        private void UpdateOpeningBalanceControlState()
        {
            // Direct editing is allowed only when unlocked and either the actual data start period
            // comes after the fiscal year start period or multi-currency is enabled. Example:
            // start period 1, actual period 4 gives enabled; both 1 without multi-currency gives
            // disabled.
            ckEdtCanDirectEditARAPOpeningBalance.Enabled = !ckEdtLockOpeningBalance.Checked &&
                (myFiscalYear.ActualDataStartPeriod.PeriodNo > myFiscalYear.FiscalYearStartPeriod.PeriodNo || ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable);            
            // The last-month YTD button is not governed by the lock flag here.
            sbtnResetARAPOpeningBalance.Enabled = !ckEdtLockOpeningBalance.Checked;
            sbtnUpdateARAPOpeningBalance.Enabled = !ckEdtLockOpeningBalance.Checked;
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // Only persists the flag; no other control on this form depends on it.
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            var registryId = new CanDirectEditARAPOpeningBalanceID();
            registryId.NewValue = ckEdtCanDirectEditARAPOpeningBalance.Checked;
            dbRegistry.SetValue(registryId);
        }

        private void sbtnResetARAPOpeningBalance_Click(object sender, EventArgs e)
        {
            // Two separate confirmations are required before the reset runs for the fiscal year
            // start period.
            if (AppMessage.ShowConfirmMessage(this,
                Localizer.GetString(ToolsStringId.ConfirmMessage_ResetDebtorOrCreditor)))
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_ResetDebtorOrCreditor_Description)))
                {
                    myManageFiscalYear.ResetARAPOpeningBalance(myFiscalYear.FiscalYearStartPeriod.PeriodNo);
                }
            }
        }

        private void sbtnUpdateARAPOpeningBalance_Click(object sender, EventArgs e)
        {
            // Both prompts use the same text, so the user confirms the update twice.
            var str = Localizer.GetString(ToolsStringId.ConfirmMessage_UpdateDebtorOrCreditor);
            if (AppMessage.ShowConfirmMessage(this, str))
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_UpdateDebtorOrCreditor)))
                {
                    myManageFiscalYear.UpdateARAPOpeningBalance(myFiscalYear.FiscalYearStartPeriod.PeriodNo);
                }
            }
        }

        private void sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance_Click(object sender, EventArgs e)
        {
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_UpdateLastMonthYTDBalance)))
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_UpdateLastMonthYTDBalance)))
                {
                    // Unlike the other two updates, this one is keyed on the actual data start
                    // period, not the fiscal year start period.
                    myManageFiscalYear.UpdateLastMonthYTDBalanceFromARAPTransactions(myFiscalYear.ActualDataStartPeriod);
                }
            }
        }

        #region Private Method
        private void GoToActiveRow()
        {
            // Focuses the first row marked active; if none is, focus is left where the grid put
            // it.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                if (Convert.TextToBoolean(gridView1.GetDataRow(i)["IsActive"]))
                {
                    gridView1.FocusedRowHandle = i;
                    return;
                }
            }
        }
        #endregion
    }
}
