/*
 * Dialog for creating a fiscal year before the earliest one or after the latest one, or for
 * editing an existing one, in the fiscal-year table held by ManageFiscalYear. The constructor
 * reads that table sorted by start date, pre-fills the date editors and decides which dates may be
 * changed. The OK handler checks that the range starts on the first of a month and ends on a
 * month's last day, then passes the result to ManageFiscalYear. DialogResult is set to OK only
 * when every step succeeds. The year name is filled in from the end date, both at construction and
 * after each end-date edit.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GSTProcessor;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Tools
{
    public partial class FormEditFiscalYear : DevExpress.XtraEditors.XtraForm
    {

        private ManageFiscalYear myManageFiscalYear;
        private EditFiscalYearAction myAction;
        /// <summary>
        /// Set only on the edit path, to the row whose name matches the one passed in.
        /// </summary>
        private DataRow myActiveRow;
        private DBSetting myDBSetting;
        private GeneralSetting myGeneralSetting;

        public FormEditFiscalYear(DBSetting dbSetting, ManageFiscalYear manageFiscalYear, EditFiscalYearAction action, string editFiscalYearName)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myManageFiscalYear = manageFiscalYear;
            myAction = action;
            DataTable fiscalYearTable = myManageFiscalYear.FiscalYearTable;
            int fiscalYearNameMaxLength = fiscalYearTable.Columns["FiscalYearName"].MaxLength;
            // A MaxLength of 0 on the name column is replaced by 20 before it limits the name
            // editor.
            if (fiscalYearNameMaxLength == 0)
                fiscalYearNameMaxLength = 20;
            edtFiscalYearName.Properties.MaxLength = fiscalYearNameMaxLength;
            // An empty filter with sort "FromDate" returns all rows ordered by start date, so
            // rows[0] is the earliest year and the last row is the latest.
            DataRow[] rows = fiscalYearTable.Select("", "FromDate");
            if (action == EditFiscalYearAction.NewPreviousFiscalYear)
            {
                this.Text = Localizer.GetString(ToolsStringId.Code_CreateNewPreviousFiscalYear);
                // With an empty table the editors keep their defaults and no name is generated.
                if (rows.Length > 0)
                {
                    // The new year ends the day before the earliest year starts, and that end is
                    // locked. For example, a first start of 1 April in year N gives an end of 31
                    // March N and a suggested start of 1 April N-1.
                    DateTime firstFromDate = Convert.ToDateTime(rows[0]["FromDate"]);
                    edtToDate.DateTime = firstFromDate.AddDays(-1);
                    edtToDate.Enabled = false;
                    edtFromDate.DateTime = firstFromDate.AddYears(-1);
                    edtFromDate.Enabled = true;
                    AutoFiscalYearName();
                }
            }
            else if (action == EditFiscalYearAction.NewNextFiscalYear)
            {
                this.Text = Localizer.GetString(ToolsStringId.Code_CreateNewNextFiscalYear);
                if (rows.Length > 0)
                {
                    // Mirrors the previous-year case: the start is fixed to the day after the
                    // latest end, and the end is suggested one year later.
                    DateTime lastToDate = Convert.ToDateTime(rows[rows.Length - 1]["ToDate"]);
                    edtFromDate.DateTime = lastToDate.AddDays(1);
                    edtFromDate.Enabled = false;
                    edtToDate.DateTime = lastToDate.AddYears(1);
                    edtToDate.Enabled = true;
                    AutoFiscalYearName();
                }
            }
            else
            {
                this.Text = Localizer.GetString(ToolsStringId.Code_EditFiscalYear, editFiscalYearName);
                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow fiscalYearRow = rows[i];
                    // string.Compare is culture-sensitive and case-sensitive.
                    if (string.Compare(fiscalYearRow["FiscalYearName"].ToString(), editFiscalYearName) == 0)
                    {
                        myActiveRow = fiscalYearRow;
                        edtFromDate.DateTime = Convert.ToDateTime(fiscalYearRow["FromDate"]);
                        // Only the earliest year's start and only the latest year's end can move,
                        // so neighbouring years stay contiguous.
                        edtFromDate.Enabled = (i == 0);
                        edtToDate.DateTime = Convert.ToDateTime(fiscalYearRow["ToDate"]);
                        edtToDate.Enabled = (i == (rows.Length - 1));
                        edtFiscalYearName.Text = editFiscalYearName;
                        break;
                    }
                }

                if (edtFromDate.Enabled || edtToDate.Enabled)
                {
                    // When GST partial exemption is enabled and one exists in this range, both
                    // dates are locked.
                    if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.GSTPartialExemption.Enable &&
                        GSTPartialExemptionCommand.Create(myDBSetting).IsPartialExemptionExist(edtFromDate.DateTime, edtToDate.DateTime))
                    {
                        edtFromDate.Enabled = false;
                        edtToDate.Enabled = false;
                    }
                }
            }

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Manage_Fiscal_Year.htm#t051");
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // A name made only of whitespace counts as empty.
            if (edtFiscalYearName.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_ProvideFiscalYearName));
                return;
            }

            if (edtFromDate.DateTime > edtToDate.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_StartDateEarlierThanEndDate));
                // A disabled editor cannot take focus, so focus goes to whichever date editor is
                // still editable.
                if (edtFromDate.CanFocus)
                    edtFromDate.Focus();
                else if (edtToDate.CanFocus)
                    edtToDate.Focus();
                return;
            }

            DateTime fromDate = edtFromDate.DateTime;
            if (fromDate.Day != 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_StartDateMustOnDay1));
                if (edtFromDate.CanFocus)
                    edtFromDate.Focus();
                return;
            }

            DateTime toDate = edtToDate.DateTime;
            // The end date is a month's last day exactly when the next day is the 1st. For
            // example, 30 November plus one day is 1 December and passes; 30 December plus one day
            // is 31 December and fails.
            toDate = toDate.AddDays(1);
            if (toDate.Day != 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EndDateMustLastDayOfMonth));
                if (edtToDate.CanFocus)
                    edtToDate.Focus();
                return;
            }

            if (myAction == EditFiscalYearAction.EditFiscalYear)
            {
                try
                {
                    // The name is committed first. A ConstraintException from the table shows its
                    // message and keeps the dialog open.
                    myActiveRow["FiscalYearName"] = edtFiscalYearName.Text;
                    myActiveRow.EndEdit();
                }
                catch (ConstraintException exc)
                {
                    AppMessage.ShowErrorMessage(this, exc.Message);
                    return;
                }

                bool isActive = Convert.TextToBoolean(myActiveRow["IsActive"]);
                if (isActive)
                {
                    // An active year's start is not written directly. ChangeFiscalYearStartDate
                    // handles it, using ConfirmHasARAPTransaction as its confirmation callback,
                    // and an AppException aborts the save.
                    if (edtFromDate.DateTime != Convert.ToDateTime(myActiveRow["FromDate"]))
                    {
                        try
                        {
                            myManageFiscalYear.ChangeFiscalYearStartDate(
                                edtFromDate.DateTime, ConfirmHasARAPTransaction);
                        }
                        catch (AppException exc)
                        {
                            AppMessage.ShowErrorMessage(exc.Message);
                            return;
                        }
                    }
                }
                else
                    myActiveRow["FromDate"] = edtFromDate.DateTime;
                // The end date is written on every edit, whether the year is active or not.
                myActiveRow["ToDate"] = edtToDate.DateTime;

                DateTime currentActualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
                if (isActive)
                {
                    // If the edited active year no longer contains the current actual data start
                    // date, that start is moved to the year's first month.
                    if (edtFromDate.DateTime > currentActualDataStartDate ||
                        edtToDate.DateTime < currentActualDataStartDate)
                    {
                        DBRegistry reg = DBRegistry.Create(myDBSetting);
                        // The period is encoded as year*12+month, so April 2020 becomes 2020*12+4
                        // = 24244.
                        int startPeriod = edtFromDate.DateTime.Year * 12 + edtFromDate.DateTime.Month;
                        reg.SetValue(new ActualDataStartPeriod { NewValue = startPeriod });
                    }
                }

                // Save is called only on the edit path; the prepend and append branches call only
                // their own methods.
                myManageFiscalYear.Save();
            }
            else if (myAction == EditFiscalYearAction.NewPreviousFiscalYear)
            {
                try
                {
                    myManageFiscalYear.PrependFiscalYear(edtFromDate.DateTime, edtToDate.DateTime, edtFiscalYearName.Text);
                }
                catch (ConstraintException exc)
                {
                    AppMessage.ShowErrorMessage(this, exc.Message);
                    return;
                }
            }
            else
            {
                try
                {
                    myManageFiscalYear.AppendFiscalYear(edtFromDate.DateTime, edtToDate.DateTime, edtFiscalYearName.Text);
                }
                catch (ConstraintException exc)
                {
                    AppMessage.ShowErrorMessage(this, exc.Message);
                    return;
                }
            }

            // Each failure path returns before this line, so the dialog closes with OK only after
            // a successful change.
            this.DialogResult = DialogResult.OK;
        }

        #region Init form controls
        /// <summary>
        /// Applies the "Date" repository setup to both date editors. It runs from Load, after the
        /// constructor has already set their values.
        /// </summary>
        private void InitFormControls()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formControlUtil.SetupRepositoryItem(edtFromDate.Properties, "Date");
            formControlUtil.SetupRepositoryItem(edtToDate.Properties, "Date");        
        }
        #endregion

        private void FormEditFiscalYear_Load(object sender, EventArgs e)
        {
            InitFormControls();
        }

        /// <summary>
        /// Regenerates the name after the end date changes, overwriting any name typed earlier.
        /// </summary>
        private void edtToDate_Validated(object sender, EventArgs e)
        {
            AutoFiscalYearName();
        }

        private void AutoFiscalYearName()
        {
            this.edtFiscalYearName.Text = ManageFiscalYear.GetFiscalYearNameFromDate(edtToDate.DateTime);
        }

        /// <summary>
        /// Passed to ChangeFiscalYearStartDate. It formats both dates with the general setting's
        /// short date format and returns the user's answer to the confirmation.
        /// </summary>
        private bool ConfirmHasARAPTransaction(DateTime newStartDate, DateTime oldStartDate)
        {
            string date1 = newStartDate.ToString(myGeneralSetting.ShortDateFormat);
            string date2 = oldStartDate.ToString(myGeneralSetting.ShortDateFormat);
            return AppMessage.ShowConfirmMessage(Localizer.GetString(
                ToolsStringId.ConfirmMessage_ARAPTransactions, date1, date2));
        }

        /// <summary>
        /// Disposes the designer's component container, when it exists, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
