/*
 * Drives a transactional profit-and-loss report window: the user picks a date range, optional
 * department and project filters and two description toggles, then runs an inquiry that fills a
 * read-only DevExpress grid, with a second tab showing the criteria as text. The form copies its
 * control values into myFormHelper.Criteria before each inquiry, preview, print or report design,
 * and the helper runs the query, supplies the report data and saves settings. Access rights decide
 * whether preview, print, drill-down and report design are offered. A module-controller listener
 * re-lays out the filter box whenever the department or project features are turned on or off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.GL.TransactionalProfitLoss
{
    [SingleInstanceThreadForm]
    public partial class FormTransactionalProfitAndLoss : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings passed to every helper, selector, report tool and activity log call
        /// made by this form.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Owns the Criteria object and the inquiry result; set to null in FormClosed after its
        /// settings are saved.
        /// </summary>
        TransactionalProfitAndLossFormHelper myFormHelper;
        /// <summary>
        /// Records which mouse button went down on gridView1, so a double-click only drills down
        /// for the left button.
        /// </summary>
        MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Kept in a field so that Dispose can pass the same delegate to RemoveListener that Load
        /// passed to AddListener.
        /// </summary>
        Controller.ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Refer to dateEditFrom and dateEditTo (assigned in InitializeUserControls); the inquiry's
        /// date checks read through these.
        /// </summary>
        DevExpress.XtraEditors.DateEdit myFromDate;
        DevExpress.XtraEditors.DateEdit myToDate;
        /// <summary>
        /// Supplies the date format used when the report title is rebuilt from the criteria dates.
        /// </summary>
        Settings.GeneralSetting myGeneralSetting;
        /// <summary>
        /// Source of the login user ID for activity logging and of the access-right checks that
        /// gate preview, print, drill-down and report design.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Builds the form for one database; the order of steps matters because later steps rely on
        /// objects created by earlier ones.
        /// </summary>
        public FormTransactionalProfitAndLoss(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            // The helper and general setting must exist before the dates are set below, because
            // setting a date fires the EditValueChanged handlers, which read myFormHelper.Criteria
            // and myGeneralSetting to rebuild the title.
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFormHelper = TransactionalProfitAndLossFormHelper.Create(myDBSetting);
            myGeneralSetting = Settings.GeneralSetting.GetOrCreate(dbSetting);
            // Preview and print buttons share one report type name, the same name passed to
            // ReportTool in their handlers.
            previewButton1.ReportType = "Transactional Profit And Loss";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "Transactional Profit And Loss";
            printButton1.SetDBSetting(myDBSetting);

            // From defaults to the first day of the current month and To to today; for example, on
            // 17 March of some year From becomes 1 March of that year.
            DateTime now = DateTime.Today;
            DateTime firstDateOfCurrentYear = new DateTime(now.Year, now.Month, 1);
            dateEditFrom.DateTime = firstDateOfCurrentYear;
            dateEditTo.DateTime = now;
            // Report design stays disabled until the first successful inquiry enables it.
            barBtnDesignReport.Enabled = false;

            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();

            // Grid layout customization and row colouring are applied after the grid's columns
            // exist from InitializeComponent.
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
            TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gridView1);

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);

            // Sets the design button's visibility now and again whenever the user's access rights
            // change.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Transactional_Profit_and_Loss_.htm");
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(TransactionalPnLStringId.OpenedTransactionalPnLWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Loads the saved check-box states and the stored project and department filters from the
        /// helper's criteria into the controls.
        /// </summary>
        private void InitializeUserControls()
        {
            myFromDate = dateEditFrom;
            myToDate = dateEditTo;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkedtShowTransactionDescription.Checked = myFormHelper.Criteria.ShowTransactionDescription;
            chkedtShowDEAccountDescription.Checked = myFormHelper.Criteria.ShowDEAccDescription;

            ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectNoFilter);
            ucDepartmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentNoFilter);
        }

        /// <summary>
        /// Copies the constructor's default dates into the criteria with the time part dropped,
        /// then reapplies the saved check-box states.
        /// </summary>
        private void InitializeSettings()
        {
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkedtShowTransactionDescription.Checked = myFormHelper.Criteria.ShowTransactionDescription;
            chkedtShowDEAccountDescription.Checked = myFormHelper.Criteria.ShowDEAccDescription;
        }

        /// <summary>
        /// Registers the Date column as a date field and the HomeDR and HomeCR columns as currency
        /// fields, then applies that setup to this form.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Date", "Date");
            formControlUtil.AddField("HomeDR", "Currency");
            formControlUtil.AddField("HomeCR", "Currency");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Shows or hides the three description columns from the two check boxes; the four branches
        /// cover every combination, so exactly one runs. With both checked, DEAccNo,
        /// DEAccDescription and Description take visible positions 6, 7 and 8; with only the
        /// transaction box checked, Description alone takes 6; a VisibleIndex of -1 hides a column.
        /// </summary>
        private void VisibleColumn()
        {
            if (!chkedtShowTransactionDescription.Checked && !chkedtShowDEAccountDescription.Checked)
            {
                colDEAccNo.VisibleIndex = -1;
                colDEAccDescription.VisibleIndex = -1;
                colDescription.VisibleIndex = -1;
            }
            if (chkedtShowTransactionDescription.Checked && chkedtShowDEAccountDescription.Checked)
            {
                colDEAccNo.VisibleIndex = 6;
                colDEAccDescription.VisibleIndex = 7;
                colDescription.VisibleIndex = 8;
            }
            if (chkedtShowTransactionDescription.Checked && !chkedtShowDEAccountDescription.Checked)
            {
                colDEAccNo.VisibleIndex = -1;
                colDEAccDescription.VisibleIndex = -1;
                colDescription.VisibleIndex = 6;
            }
            if (!chkedtShowTransactionDescription.Checked && chkedtShowDEAccountDescription.Checked)
            {
                colDEAccNo.VisibleIndex = 6;
                colDEAccDescription.VisibleIndex = 7;
                colDescription.VisibleIndex = -1;
            }

        }

        #region EventHandler

        /// <summary>
        /// Validates the date range, copies every control value into the criteria, runs the
        /// inquiry, binds its table to the grid and enables the output buttons.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            #region Filter
            // The From date may not precede the fiscal year's actual data start date; on failure
            // it is reset to that start date and focused, and no inquiry runs.
            DateTime minDate = TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDate.DateTime < minDate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(TransactionalPnLStringId.ErrorMessage_DataRangeIncorrect_MustEqualOrLarger, minDate.ToLongDateString()));
                myFromDate.DateTime = minDate;
                myFromDate.Focus();
                return;
            }
            // A From date after the To date stops the inquiry without changing either date.
            if (myFromDate.DateTime > myToDate.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(TransactionalPnLStringId.ErrorMessage_DataRangeIncorrect_MustLarger));
                myFromDate.Focus();
                return;
            }
            #endregion //Filter

            // Dates are stored with the time part removed here, whereas the EditValueChanged
            // handlers store the full DateTime.
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.ShowTransactionDescription = chkedtShowTransactionDescription.Checked;
            myFormHelper.Criteria.ShowDEAccDescription = chkedtShowDEAccountDescription.Checked;

            // Report options are prepared before Inquire so the query runs with them in place.
            myFormHelper.ReportOptions();
            myFormHelper.Inquire(dateEditFrom, dateEditTo);

            // ForceInitialize makes the grid create its columns from the new table before column
            // visibility is set below.
            gctrReport.DataSource = myFormHelper.MasterDataTable;
            gctrReport.ForceInitialize();
            printButton1.Enabled = true;
            barBtnDesignReport.Enabled = true;
            previewButton1.Enabled = true;
            sbtnToggleOptions.Enabled = true;

            // The criteria tab shows the same readable criteria that is attached to the activity
            // log entry.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            // Run after binding so the description columns follow the current check boxes rather
            // than the grid's previous state.
            VisibleColumn();
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(TransactionalPnLStringId.InquiredTransactionalPnL, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Stores the new From date and rebuilds the report title from both criteria dates; setting
        /// the title fires txtReportTitle_EditValueChanged, which writes it back to
        /// Criteria.ReportTitle.
        /// </summary>
        private void dateEditFrom_EditValueChanged(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria != null)
            {
                myFormHelper.Criteria.FromDate = dateEditFrom.DateTime;
            }
            txtReportTitle.Text = Localizer.GetString(TransactionalPnLStringId.Code_ReportTitle, myGeneralSetting.FormatDate(myFormHelper.Criteria.FromDate), myGeneralSetting.FormatDate(myFormHelper.Criteria.ToDate));
        }

        /// <summary>
        /// Same as the From handler, for the To date.
        /// </summary>
        private void dateEditTo_EditValueChanged(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria != null)
            {
                myFormHelper.Criteria.ToDate = dateEditTo.DateTime;
            }
            txtReportTitle.Text = Localizer.GetString(TransactionalPnLStringId.Code_ReportTitle, myGeneralSetting.FormatDate(myFormHelper.Criteria.FromDate), myGeneralSetting.FormatDate(myFormHelper.Criteria.ToDate));
        }

        /// <summary>
        /// Runs an inquiry first when the grid has never been bound, then checks the preview right;
        /// the report itself then carries the print and export right names through ReportInfo.
        /// </summary>
        private void previewButton1_Preview(object sender, Controls.PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_TRX_PL_PREVIEW", this))
            {
                return;
            }
            // Refreshes the dates and show-criteria flag, since the user may have changed them
            // after the last inquiry.
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;

            // The finally block restores the cursor even if building or previewing the report
            // throws.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Report.ReportInfo reportInfo = new Report.ReportInfo(Localizer.GetString(TransProfitAndLossStringId.TransProfitLossReport), "GL_REPORT_TRX_PL_PRINT", "GL_REPORT_TRX_PL_EXPORT", myFormHelper.Criteria.ReadableText);
                Report.ReportTool.PreviewReport("Transactional Profit And Loss", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Mirrors the preview handler, but checks the print right and sends the report to
        /// PrintReport.
        /// </summary>
        private void printButton1_Print(object sender, Controls.PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_TRX_PL_PRINT", this))
            {
                return;
            }
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Report.ReportInfo reportInfo = new Report.ReportInfo(Localizer.GetString(TransProfitAndLossStringId.TransProfitLossReport), "GL_REPORT_TRX_PL_PRINT", "GL_REPORT_TRX_PL_EXPORT", myFormHelper.Criteria.ReadableText);
                Report.ReportTool.PrintReport("Transactional Profit And Loss", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Flips the criteria panel's visibility and sets the button caption to the action it will
        /// now perform.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(TransactionalPnLStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(TransactionalPnLStringId.Code_ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Applies the current module layout once, then subscribes so later module changes re-run
        /// it through InvokeModuleFeature.
        /// </summary>
        private void FormTransactionalProfitAndLoss_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            this.myModuleDelegate = this.InvokeModuleFeature;
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }

        /// <summary>
        /// Function keys act as shortcuts (the designer sets KeyPreview so the form sees them
        /// before the focused control): F9 inquiry, F8 preview, F7 print, F6 toggle options. Each
        /// acts only when its button is enabled, so F8 and F7 follow the buttons' enabled state.
        /// </summary>
        private void FormTransactionalProfitAndLoss_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                {
                    previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                {
                    printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Copies the flag and dates into the criteria so the designer works with the values
        /// currently on screen.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;

            myFormHelper.DesignReport();
        }

        /// <summary>
        /// Shows the options dialog on the helper's ReportOption object, then saves it through the
        /// helper.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Keeps the criteria title in step with the text box, including titles set by the date
        /// handlers.
        /// </summary>
        private void txtReportTitle_EditValueChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.ReportTitle = txtReportTitle.Text;
        }

        /// <summary>
        /// Drills down only for a left-button double-click on a data row, and only if the user
        /// holds the drill-down right.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    return;
                }
                GoToDocument();
            }
        }

        #endregion //EventHandler

        #region UserControl EventHandler

        /// <summary>
        /// Enables the view-source menu item whenever the grid has any rows, regardless of which
        /// row took focus.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool hasAllocationDrilldownRow = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
            if (barBtnViewSourceDocument != null)
            {
                barBtnViewSourceDocument.Enabled = hasAllocationDrilldownRow;
            }
        }

        /// <summary>
        /// Decides whether the grid's context menu opens. Other menus pass untouched; without the
        /// drill-down right the menu is cancelled. A right-click on a row of gridView1 shows the
        /// view-source item; a click elsewhere that is outside the column header and group panels
        /// opens the menu with that item hidden; a click in either panel cancels the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenuReport)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // A fresh view is passed by reference; GetGridHitInfo replaces it with the view under
            // the mouse, which is then compared with gridView1.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrReport, ref gridView);

            if (gridHitInfo.InRow && gridView == this.gridView1)
            {
                barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (!gridHitInfo.InColumnPanel && !gridHitInfo.InGroupPanel)
            {
                barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Opens the source document of the focused row, the same action as a double-click
        /// drill-down.
        /// </summary>
        private void barBtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        #endregion

        /// <summary>
        /// Reads SourceType and SourceKey from the focused row's data table (neither is a grid
        /// column) and opens that document. A missing row or an empty SourceType opens nothing; a
        /// database null in SourceType becomes an empty string through ToString and is skipped too.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrReport.FocusedView;
            System.Data.DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (row != null)
            {
                string sourceType = row["SourceType"].ToString();
                if ((sourceType != null) && (sourceType.Length > 0))
                {
                    long sourceKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                    TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
                }
            }
        }


        #region Module Feature

        /// <summary>
        /// Shows the department and project filters only when their modules are enabled and re-lays
        /// out the filter group. The four conditions are mutually exclusive and cover every
        /// combination, so exactly one branch runs.
        /// </summary>
        private void SetModuleFeature()
        {
            Controller.ModuleController moduleController = TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            int x = 0;
            int y = 0;

            if (!moduleController.Department.Enable && !moduleController.Project.Enable)
            {
                lblDeptNo.Visible = false;
                lblProjNo.Visible = false;
                ucDepartmentSelector1.Visible = false;
                ucProjectSelector1.Visible = false;

                // Design positions in 96-DPI units are scaled by AutoScaleDimensions / 96; for
                // example, with dimensions of 144 by 144 the factor is 1.5 and a y of 74 becomes
                // 111.
                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(74 * (base.AutoScaleDimensions.Height / 96)));
                chkedtShowTransactionDescription.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(96 * (base.AutoScaleDimensions.Height / 96)));
                chkedtShowDEAccountDescription.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(468 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(122 * (base.AutoScaleDimensions.Height / 96)));
                // In each branch the criteria panel is 16 units taller than the filter group: 122
                // and 138 here, 172 and 188 with both modules, 148 and 164 with one.
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(704 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(138 * (base.AutoScaleDimensions.Height / 96)));
                panelCriteria.Size = new Size(x, y);
            }
            // Both selectors are shown, department on the row at 74 and project on the row at 96,
            // so the check boxes move down to 120 and 146.
            if (moduleController.Department.Enable && moduleController.Project.Enable)
            {
                lblDeptNo.Visible = true;
                lblProjNo.Visible = true;
                ucDepartmentSelector1.Visible = true;
                ucProjectSelector1.Visible = true;

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(74 * (base.AutoScaleDimensions.Height / 96)));
                lblDeptNo.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(96 * (base.AutoScaleDimensions.Height / 96)));
                lblProjNo.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(98 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(72 * (base.AutoScaleDimensions.Height / 96)));
                ucDepartmentSelector1.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(98 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(94 * (base.AutoScaleDimensions.Height / 96)));
                ucProjectSelector1.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(120 * (base.AutoScaleDimensions.Height / 96)));
                chkedtShowTransactionDescription.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(146 * (base.AutoScaleDimensions.Height / 96)));
                chkedtShowDEAccountDescription.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(468 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(172 * (base.AutoScaleDimensions.Height / 96)));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(704 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(188 * (base.AutoScaleDimensions.Height / 96)));
                panelCriteria.Size = new Size(x, y);
            }
            // Only the department row is shown at 74, and the check boxes take rows 96 and 120.
            if (moduleController.Department.Enable && !moduleController.Project.Enable)
            {
                lblDeptNo.Visible = true;
                lblProjNo.Visible = false;
                ucDepartmentSelector1.Visible = true;
                ucProjectSelector1.Visible = false;

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(74 * (base.AutoScaleDimensions.Height / 96)));
                lblDeptNo.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(98 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(72 * (base.AutoScaleDimensions.Height / 96)));
                ucDepartmentSelector1.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(96 * (base.AutoScaleDimensions.Height / 96)));
                chkedtShowTransactionDescription.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(120 * (base.AutoScaleDimensions.Height / 96)));
                chkedtShowDEAccountDescription.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(468 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(148 * (base.AutoScaleDimensions.Height / 96)));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(704 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(164 * (base.AutoScaleDimensions.Height / 96)));
                panelCriteria.Size = new Size(x, y);
            }
            // Same layout as the department-only case, with the project selector in the first row
            // instead.
            if (!moduleController.Department.Enable && moduleController.Project.Enable)
            {
                lblDeptNo.Visible = false;
                lblProjNo.Visible = true;
                ucDepartmentSelector1.Visible = false;
                ucProjectSelector1.Visible = true;

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(74 * (base.AutoScaleDimensions.Height / 96)));
                lblProjNo.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(98 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(72 * (base.AutoScaleDimensions.Height / 96)));
                ucProjectSelector1.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(96 * (base.AutoScaleDimensions.Height / 96)));
                chkedtShowTransactionDescription.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(10 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(120 * (base.AutoScaleDimensions.Height / 96)));
                chkedtShowDEAccountDescription.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(468 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(148 * (base.AutoScaleDimensions.Height / 96)));
                gbFilter.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(704 * (base.AutoScaleDimensions.Width / 96)));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(164 * (base.AutoScaleDimensions.Height / 96)));
                panelCriteria.Size = new Size(x, y);
            }
        }

        /// <summary>
        /// Module-controller callback; BeginInvoke queues the layout on the form's UI thread and
        /// returns without waiting.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Shows the design-report menu item only to users holding the report-tools right; also
        /// registered as an access-right listener in the constructor.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool designReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(designReport);
        }

        #endregion

        /// <summary>
        /// Saves the helper's settings on close, ignoring any exception so closing always
        /// completes, then releases the helper.
        /// </summary>
        private void FormTransactionalProfitAndLoss_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }

        /// <summary>
        /// Unsubscribes the module listener added in Load before releasing designer components, so
        /// the controller no longer calls back into this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController != null)
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
