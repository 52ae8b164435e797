/*
 * Lets the user set Journal of Transaction criteria, run the inquiry and view, print, preview or
 * design the result. The myJournalOfTransaction object is the shared state: the constructor loads
 * its saved Criteria into the controls, the Inquiry button validates the dates, copies the control
 * values back into Criteria and calls Inquire, and the ResultTable is then bound to the grid.
 * Print and preview run the inquiry first if the grid has no data yet. Grid rows can be drilled
 * down to their source document when the user has the drilldown right, and closing the form saves
 * the settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.GL.JournalOfTransaction {
    [SingleInstanceThreadForm()]
    public partial class FormJournalOfTransaction : XtraForm {

        /// <summary>
        /// Holds the Criteria, ResultTable and ReportOption used by every handler; set to null once
        /// its settings are saved on close.
        /// </summary>
        private JournalOfTransaction myJournalOfTransaction;
        private DBSetting myDBSetting;
        private GeneralSetting myGeneralSetting;
        /// <summary>
        /// Designer position of the Description column, kept so an inquiry can show it again after
        /// it was hidden by setting VisibleIndex to -1.
        /// </summary>
        private int myOldDescriptionVisibleIndex;
        /// <summary>
        /// Tracks which mouse button was pressed, so only a left double-click on a row opens the
        /// source document.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// The settings and myJournalOfTransaction must exist before InitializeUserControls, which
        /// reads Criteria, and cbSortBy must be filled before that method sets its SelectedIndex.
        /// </summary>
        public FormJournalOfTransaction(DBSetting dbSetting) {
            InitializeComponent();
            this.AfterInitializeComponent();
            // The combo index is cast straight to TransactionOptions in both directions, so the
            // item order must follow the enum order.
            cbSortBy.Properties.Items.Clear();
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(TransactionOptions)));

            previewButton.ReportType = "Journal Of Transaction";
            previewButton.SetDBSetting(dbSetting);
            printButton.ReportType = "Journal Of Transaction";
            printButton.SetDBSetting(dbSetting);

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myJournalOfTransaction = JournalOfTransaction.Create(dbSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gridView1);
            this.InitializeUserControls();
            this.InitFormControls();
            this.RefreshDesignReport();
            // RefreshDesignReport runs once now and again whenever access rights change, so the
            // Design Report item follows the user's current rights.
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Journal_of_Transaction_Report.htm");

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(JournalOfTransactionStringId.OpenedJournalOfTransactionWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Applies the project and department visibility now and registers InvokeModuleFeature so
        /// the layout is applied again whenever the module settings change.
        /// </summary>
        private void FormJournalOfTransaction_Load(object sender, EventArgs e) {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
            CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout customize = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1);
            customize.PageHeader = Localizer.GetString(JournalOfTransactionStringId.Code_JournalTransactionReport);
        }

        /// <summary>
        /// A failed save is swallowed so closing the form never throws; clearing the field makes a
        /// repeated call skip the save.
        /// </summary>
        private void FormJournalOfTransaction_FormClosed(object sender, FormClosedEventArgs e) {
            if (myJournalOfTransaction != null) {
                try {
                    myJournalOfTransaction.SaveSetting();
                } catch {
                }
                myJournalOfTransaction = null;
            }
        }

        private void InitializeUserControls() {
            // Default Value
            dateEditFrom.DateTime = myJournalOfTransaction.Criteria.FromDate;
            dateEditTo.DateTime = myJournalOfTransaction.Criteria.ToDate;
            ckEdtShowTransactionDescription.Checked = myJournalOfTransaction.Criteria.ShowTransactionDescription;

            ucJournalTypeSelector1.Initialize(myDBSetting, myJournalOfTransaction.Criteria.JournalTypeFilter);
            ucProjectSelector1.Initialize(myDBSetting, myJournalOfTransaction.Criteria.ProjectFilter);
            ucDepartmentSelector1.Initialize(myDBSetting, myJournalOfTransaction.Criteria.DeptFilter);
            // Each selector is given its matching filter object from Criteria.
            ucTextSearchEditor1.Initialize(myDBSetting, myJournalOfTransaction.Criteria.RefNo1Search);

            checkEditShowProject.Checked = myJournalOfTransaction.Criteria.ShowProject;
            checkEditShowDepartment.Checked = myJournalOfTransaction.Criteria.ShowDepartment;

            cbSortBy.SelectedIndex = (int)myJournalOfTransaction.Criteria.SortBy;
            ckEdtShowCriteriaInReport.Checked = myJournalOfTransaction.Criteria.IsShowCriteria;
            ckEdtStartNewPage.Checked = myJournalOfTransaction.Criteria.StartNewPageForNewJournalType;

            // Set directly so the selectors match the check boxes even when assigning Checked
            // above did not raise CheckedChanged.
            ucProjectSelector1.Enabled = checkEditShowProject.Checked;
            ucDepartmentSelector1.Enabled = checkEditShowDepartment.Checked;

            myOldDescriptionVisibleIndex = colDescription.VisibleIndex;
        }

        /// <summary>
        /// Registers the format kind of each numeric and date field for FormControlUtil, then adds
        /// per-group sums of HomeDR and HomeCR, shown with the currency format string returned for
        /// index 0.
        /// </summary>
        private void InitFormControls() {
            FormControlUtil formControl = new FormControlUtil(myDBSetting);
            formControl.AddField("OrgDR", "Currency");
            formControl.AddField("OrgCR", "Currency");
            formControl.AddField("DR", "Currency");
            formControl.AddField("CR", "Currency");
            formControl.AddField("HomeDR", "Currency");
            formControl.AddField("HomeCR", "Currency");
            formControl.AddField("CurrencyRate", "CurrencyRate");
            formControl.AddField("ToHomeRate", "CurrencyRate");
            formControl.AddField("TransDate", "Date");
            formControl.InitControls(this);
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeDR", null, Localizer.GetString(GridGroupSummaryItemStringId.Code_DRTotal, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeCR", null, Localizer.GetString(GridGroupSummaryItemStringId.Code_CRTotal, myDecimalSetting.GetCurrencyFormatString(0)));
        }

        /// <summary>
        /// Called by the module controller; BeginInvoke posts SetModuleFeature to the form's UI
        /// thread instead of running it inside the callback.
        /// </summary>
        void InvokeModuleFeature(ModuleController controller) {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Stacks the optional project and department rows under the fixed filter rows, starting at
        /// the project selector's Top and adding one scaled 24-unit row for each enabled feature.
        /// With AutoScaleDimensions.Height 96 and Top 50, both enabled: the department selector
        /// goes to 74, its check box to 76, the description box to 98, the group box becomes 124
        /// high and the panel 132. A disabled feature also unchecks its box, which hides its grid
        /// column through CheckedChanged.
        /// </summary>
        private void SetModuleFeature() {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            Int32 criteriaPanelHeight = this.ucProjectSelector1.Top;
            this.checkEditShowProject.Visible = controller.Project.Enable;
            this.ucProjectSelector1.Visible = controller.Project.Enable;
            if (controller.Project.Enable) {
                criteriaPanelHeight += CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 24f));
            } else {
                this.checkEditShowProject.Checked = false;
            }
            this.checkEditShowDepartment.Visible = controller.Department.Enable;
            this.ucDepartmentSelector1.Visible = controller.Department.Enable;
            if (controller.Department.Enable) {
                this.checkEditShowDepartment.Top = criteriaPanelHeight + CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 2f));
                this.ucDepartmentSelector1.Top = criteriaPanelHeight;
                criteriaPanelHeight += CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 24f));
            } else {
                this.checkEditShowDepartment.Checked = false;
            }
            this.ckEdtShowTransactionDescription.Top = criteriaPanelHeight;
            grpBxFilterOptions.Height = criteriaPanelHeight + CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 26f));
            panelCriteria.Height = criteriaPanelHeight + CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 34f));
        }

        /// <summary>
        /// Sorts ascending by the column whose position in columnList equals the selected option
        /// and clears the sort of the other three. The JournalType group sort is not in the list
        /// and stays in place, and an index of -1 or 4 or more clears all four.
        /// </summary>
        private void SortByOption() {
            TransactionOptions option = ((TransactionOptions)cbSortBy.SelectedIndex);
            string[] columnList = { "TransDate", "RefNo1", "RefNo2", "AccNo" };
            for (int i = 0; i < columnList.Length; ++i) {
                string columnName = columnList[i];
                gridView1.Columns[columnName].SortOrder = (i == (int)option) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Validates in order: From date set, From not before the data start date, To date set, To
        /// not before From. Each failure shows a message, focuses the control at fault and stops
        /// before Criteria is changed.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e) {
            if (dateEditFrom.EditValue == null) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalOfTransactionStringId.ErrorMessage_SpecifyFromDate));
                dateEditFrom.Focus();
                return;
            }

            // Dates before the fiscal data start date are refused; the message shows that date in
            // the general date format.
            DateTime minDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (dateEditFrom.DateTime < minDate) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalOfTransactionStringId.ErrorMessage_FromDateMustEqualOrLarger, myGeneralSetting.FormatDate(minDate)));
                dateEditFrom.Focus();
                return;
            }

            if (dateEditTo.EditValue == null) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalOfTransactionStringId.ErrorMessage_SpecifyToDate));
                dateEditTo.Focus();
                return;
            }

            // An equal From and To date passes, giving a single-day inquiry.
            if (dateEditTo.DateTime < dateEditFrom.DateTime) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalOfTransactionStringId.ErrorMessage_ToDateMustEqualOrLarger));
                dateEditTo.Focus();
                return;
            }

            myJournalOfTransaction.Criteria.FromDate = dateEditFrom.DateTime;
            myJournalOfTransaction.Criteria.ToDate = dateEditTo.DateTime;

            myJournalOfTransaction.Criteria.ShowProject = checkEditShowProject.Checked;
            myJournalOfTransaction.Criteria.ShowDepartment = checkEditShowDepartment.Checked;

            myJournalOfTransaction.Criteria.IsShowCriteria = ckEdtShowCriteriaInReport.Checked;
            myJournalOfTransaction.Criteria.StartNewPageForNewJournalType = ckEdtStartNewPage.Checked;
            myJournalOfTransaction.Criteria.ShowTransactionDescription = ckEdtShowTransactionDescription.Checked;
            myJournalOfTransaction.Criteria.SortBy = (TransactionOptions)cbSortBy.SelectedIndex;

            // Turned on here because designing needs the report data source that the inquiry
            // produces.
            barBtnDesignReport.Enabled = true;

            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The finally block restores the previous cursor even if Inquire throws.
            try {
                myJournalOfTransaction.Inquire(false);
            } finally {
                Cursor.Current = currentCursor;
            }

            gridControl1.DataSource = myJournalOfTransaction.ResultTable;
            // Shows the Description column at its saved position or hides it, following the check
            // box.
            if (ckEdtShowTransactionDescription.Checked) {
                colDescription.VisibleIndex = myOldDescriptionVisibleIndex;
            } else {
                colDescription.VisibleIndex = -1;
            }

            // Sorting and expanding run after the new data source is bound, so every journal-type
            // group opens with the chosen sort.
            this.SortByOption();
            gridView1.ExpandAllGroups();
            sbtnToggleOptions.Enabled = (gridControl1.DataSource != null);
            // The Criteria tab shows the same readable text that the activity log records below.
            memoEditCriteria.Lines = myJournalOfTransaction.Criteria.ReadableTextArray;

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(JournalOfTransactionStringId.InquiredJournalOfTransaction, myUserAuthentication.LoginUserID), myJournalOfTransaction.Criteria.ReadableText);
        }

        /// <summary>
        /// Shows the project column at visible index 3 when checked; when unchecked it is hidden
        /// and also removed from the column customization form, so the user cannot add it back
        /// there.
        /// </summary>
        private void checkEditShowProject_CheckedChanged(object sender, EventArgs e) {
            ucProjectSelector1.Enabled = checkEditShowProject.Checked;
            if (checkEditShowProject.Checked) {
                colProjNo.VisibleIndex = 3;
            } else {
                colProjNo.VisibleIndex = -1;
                colProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Places the department column right after the project column: index 4 if project is
        /// visible, otherwise 3.
        /// </summary>
        private void checkEditShowDepartment_CheckedChanged(object sender, EventArgs e) {
            ucDepartmentSelector1.Enabled = checkEditShowDepartment.Checked;
            if (checkEditShowDepartment.Checked) {
                if (colProjNo.VisibleIndex >= 0) {
                    colDeptNo.VisibleIndex = 4;
                } else {
                    colDeptNo.VisibleIndex = 3;
                }
            } else {
                colDeptNo.VisibleIndex = -1;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e) {
            Close();
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e) {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible) {
                sbtnToggleOptions.Text = Localizer.GetString(JournalOfTransactionStringId.Code_HideOptions);
            } else {
                sbtnToggleOptions.Text = Localizer.GetString(JournalOfTransactionStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// Relies on KeyPreview being on, so F9 inquires, F8 previews, F7 prints and F6 toggles the
        /// options, each only if its button is enabled.
        /// </summary>
        private void FormJournalOfTransaction_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F9) {
                if (sbtnInquiry.Enabled) {
                    sbtnInquiry.PerformClick();
                }
            } else if (e.KeyCode == Keys.F8) {
                if (previewButton.Enabled) {
                    previewButton.PerformClick();
                }
            } else if (e.KeyCode == Keys.F7) {
                if (printButton.Enabled) {
                    printButton.PerformClick();
                }
            } else if (e.KeyCode == Keys.F6) {
                if (sbtnToggleOptions.Enabled) {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Opens the designer on the data source of the last inquiry.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            ReportTool.DesignReport("Journal Of Transaction", myJournalOfTransaction.GetReportDataSource(), myDBSetting);
        }

        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // The option is saved after the dialog closes, whatever the user chose in it.
            FormBasicReportOption.ShowReportOption(myJournalOfTransaction.ReportOption);
            myJournalOfTransaction.SaveReportOption();
        }

        /// <summary>
        /// Rebuilds the department, journal type and project lookups each time the form is
        /// activated.
        /// </summary>
        private void FormJournalOfTransaction_Activated(object sender, EventArgs e) {
            if (ucDepartmentSelector1 != null) {
                ucDepartmentSelector1.RefreshLookupEditBuilder();
            }
            if (ucJournalTypeSelector1 != null) {
                ucJournalTypeSelector1.RefreshLookupEditBuilder();
            }
            if (ucProjectSelector1 != null) {
                ucProjectSelector1.RefreshLookupEditBuilder();
            }
        }

        /// <summary>
        /// Drills down only for a left-button double-click that lands on a data row, and only if
        /// the user has the drilldown right.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown) {
                return;
            }
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow) {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                    GoToDocument();
                }
            }
        }

        /// <summary>
        /// Opens the document named by the focused row's SourceType and SourceKey; when there is no
        /// data row, such as with a group row focused, nothing happens.
        /// </summary>
        private void GoToDocument() {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null) {
                string docType = row["SourceType"].ToString();
                Int64 docKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        private void barBtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            GoToDocument();
        }

        /// <summary>
        /// The View Source Document item is enabled only while the grid has rows.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            Boolean enabled = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
            if (barBtnViewSourceDocument != null) {
                barBtnViewSourceDocument.Enabled = enabled;
            }
        }

        /// <summary>
        /// Acts only on popupMenu1. Without the drilldown right the menu is cancelled; on a row the
        /// item is shown; on the column or group panel the menu is cancelled; anywhere else the
        /// menu opens with the item hidden.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e) {
            if (e.Menu != popupMenu1) {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                e.Cancel = true;
                return;
            }

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView1);
            if (hit.InRow) {
                this.barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            } else if (!hit.InColumnPanel && !hit.InGroupPanel) {
                this.barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            } else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Needs the print right; with no data bound, the inquiry is run first through its button
        /// so the same date checks apply.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_JE_TRX_PRINT", this)) {
                return;
            }

            if (gridControl1.DataSource == null) {
                sbtnInquiry.PerformClick();
            }
          
            // Copied again because these two options may have changed since the last inquiry, and
            // they affect only the report, not the data.
            myJournalOfTransaction.Criteria.IsShowCriteria = ckEdtShowCriteriaInReport.Checked;
            myJournalOfTransaction.Criteria.StartNewPageForNewJournalType = ckEdtStartNewPage.Checked;

            // The print and export right codes are passed in with the readable criteria that the
            // report uses.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(JournalOfTransStringId.JournalOfTransactionReport), "GL_REPORT_JE_TRX_PRINT", "GL_REPORT_JE_TRX_EXPORT", myJournalOfTransaction.Criteria.ReadableText);
            ReportTool.PrintReport("Journal Of Transaction", myJournalOfTransaction.GetReportDataSource(), myDBSetting, e.DefaultReport, myJournalOfTransaction.ReportOption, reportInfo);
        }

        /// <summary>
        /// Same flow as printing, but it checks the preview right and opens the report in the
        /// preview window.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_JE_TRX_PREVIEW", this)) {
                return;
            }

            if (gridControl1.DataSource == null) {
                sbtnInquiry.PerformClick();
            }
           
            myJournalOfTransaction.Criteria.IsShowCriteria = ckEdtShowCriteriaInReport.Checked;
            myJournalOfTransaction.Criteria.StartNewPageForNewJournalType = ckEdtStartNewPage.Checked;

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(JournalOfTransStringId.JournalOfTransactionReport), "GL_REPORT_JE_TRX_PRINT", "GL_REPORT_JE_TRX_EXPORT", myJournalOfTransaction.Criteria.ReadableText);
            ReportTool.PreviewReport("Journal Of Transaction", myJournalOfTransaction.GetReportDataSource(), myDBSetting, e.DefaultReport, false, myJournalOfTransaction.ReportOption, reportInfo);
        }

        /// <summary>
        /// The Design Report item is shown only to users with the report tools right.
        /// </summary>
        private void RefreshDesignReport() {
            Boolean isDesignable = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = (isDesignable) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// The group panel text is drawn by the shared GL helper instead of the grid's default
        /// text.
        /// </summary>
        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, false);
        }
    }
}
