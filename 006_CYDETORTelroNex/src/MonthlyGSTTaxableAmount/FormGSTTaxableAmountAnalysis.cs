/*
 * Windows form that runs a monthly GST taxable amount analysis for a chosen date range of at most
 * 12 months, tax type and tax code filters, and a choice of taxable amounts, tax amounts or both.
 * It shows the result in a master-detail grid and supports preview, print and report design.
 * Editor change handlers copy each choice into the analysis object's Criteria as it is made, so
 * the inquiry reads the Criteria rather than the controls. The inquiry validates the range, calls
 * Inquire, binds the result table and rebuilds the detail view's month columns to match the range.
 * Preview and print run the inquiry first when nothing is bound yet, and settings are saved when
 * the form closes.
 */
#region Using Definition
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using GridViewUtils = CYDETOR.TelroNex.XtraUtils.GridViewUtils;
#endregion

namespace CYDETOR.TelroNex.MonthlyGSTTaxableAmount {
    [SingleInstanceThreadForm]
    public class FormGSTTaxableAmountAnalysis : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings passed to every helper the form creates: authentication, fiscal
        /// year, layout customization, control formatting, reporting and logging.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the criteria, runs the query, owns the result table and saves settings; set to
        /// null once the form has closed.
        /// </summary>
        private GSTTaxableAmountAnalysis myGSTTaxableAmtAnalysis;
        /// <summary>
        /// Shared per-setting authentication object used for every access right check on this form.
        /// </summary>
        private UserAuthentication myUserAuthentication = null;

        #region Constructor
        public FormGSTTaxableAmountAnalysis(DBSetting dbSetting)
        {
            InitializeComponent();
            // Runs right after the designer code, before any control is given a value here.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            
            // Created before the date editors are set, because their change handlers write into
            // this object's Criteria.
            myGSTTaxableAmtAnalysis = GSTTaxableAmountAnalysis.Create(myDBSetting);

            // Default range runs from the first day of the current month to today.
            DateTime dtToday = DateTime.Today;
            DateTime dtFirstDayOfMonth = new DateTime(dtToday.Year, dtToday.Month, 1);
            dateEditFrom.DateTime = dtFirstDayOfMonth;
            dateEditTo.DateTime = dtToday;

            // Design Report stays disabled until an inquiry has bound data; its visibility is set
            // separately by RefreshDesignReport.
            barBtnDesignReport.Enabled = false;

            // The grid control is initialized before the saved layouts are applied to its two
            // views below.
            this.gctrReport.ForceInitialize();
            InitializeSettings();
            this.InitFormControls();

            new CustomizeGridLayout(myDBSetting, this.Name, this.gvTaxTypeDetails);
            // The detail view gets the NoReport option; FormatGrid later replaces its columns on
            // every inquiry.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvTaxAnalysis, null, CustomizeGridLayoutOption.NoReport);
            GridViewUtils.SetEvenOddRowAppearance(this.gvTaxTypeDetails);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvTaxAnalysis);

            RefreshDesignReport();
            // Registered as a listener so the Design Report visibility follows later changes to
            // the user's access rights.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(GSTTaxableAmountAnalysisStringId.OpenedGSTTaxableAmountAnalysisWindow,  myUserAuthentication.LoginUserID),
                "");
                
        }
        #endregion

        #region InitializeSettings
        /// <summary>
        /// Loads the checkbox states from the saved criteria; the checked-changed handlers then
        /// keep the Criteria in step.
        /// </summary>
        private void InitializeSettings()
        {
            this.chkedtShowTaxableAmount.Checked = this.myGSTTaxableAmtAnalysis.Criteria.ShowTaxableAmount;
            this.chkedtShowTaxAmount.Checked = this.myGSTTaxableAmtAnalysis.Criteria.ShowTaxAmount;
            this.chkedtShowCriteria.Checked = myGSTTaxableAmtAnalysis.Criteria.IsShowCriteria;
        }             
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
            // Formats the TaxRate field with the Percent format through the shared control
            // formatting helper.
            formControlUtil.AddField("TaxRate", "Percent");
            formControlUtil.InitControls(this);
        }
        #endregion

        #region RefreshDesignReport
        /// <summary>
        /// Shows the Design Report menu item only when the user holds the TOOLS_RPT_SHOW right.
        /// </summary>
        private void RefreshDesignReport()
        {
            //Refresh user right
            bool showReportButtonVisible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");

            this.barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(showReportButtonVisible);
        }

        #endregion
        #region FormGSTTaxableAmountAnalysis_Load
        private void FormGSTTaxableAmountAnalysis_Load(object sender, EventArgs e)
        {
            // Both selectors are bound to the filter objects inside the Criteria, so selections
            // made in them reach the inquiry without further copying.
            ucTaxTypeSelector1.Initialize(this.myDBSetting, this.myGSTTaxableAmtAnalysis.Criteria.TaxTypeFilter);
            ucirasTaxCodeSelector1.Initialize(this.myDBSetting, this.myGSTTaxableAmtAnalysis.Criteria.IRASTaxCodeFilter);
        }


        #endregion

        #region sbtnInquiry_Click
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // Saves the current cursor so it can be restored after the wait cursor.
            Cursor cursorBackup = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            // A from date earlier than the fiscal data start is rejected; resetting the editor to
            // that date also updates the Criteria through dateEditFrom_EditValueChanged.
            DateTime firstFiscalPeriodDate = FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartDate;

            if (dateEditFrom.DateTime < firstFiscalPeriodDate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GSTTaxableAmountAnalysisStringId.ErrorMessage_DataRangeIncorrect_MustEqualOrLarger, firstFiscalPeriodDate.ToLongDateString())); //GST data period date must not be earlier than first fiscal year start date
                this.dateEditFrom.DateTime = firstFiscalPeriodDate;
                this.dateEditFrom.Focus();
                return;
            }
            
            // The range comes from the Criteria; _fromDate is a local copy that the loop below
            // advances, so the Criteria itself is left unchanged.
            DateTime _fromDate = myGSTTaxableAmtAnalysis.Criteria.FromDate;
            DateTime _toDate = myGSTTaxableAmtAnalysis.Criteria.ToDate;

            ArrayList dateRange = new ArrayList();
            
            if (_fromDate > _toDate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GSTTaxableAmountAnalysisStringId.ErrorMessage_DataRangeIncorrect_MustLarger)); //To date must larger than from date
                this.dateEditFrom.Focus();
                return;
            }

            // Comparing yyyyMM as integers counts calendar months and ignores the day: from 15
            // January to 3 March of one year the loop adds the labels Jan, Feb and Mar, each
            // followed by a hyphen and the year, giving three entries.
            while (CYDETOR.Data.Convert.ToInt32(_fromDate.ToString("yyyyMM")) <= CYDETOR.Data.Convert.ToInt32(_toDate.ToString("yyyyMM"))) //if from date month is not greater than to date month
            {
                dateRange.Add(_fromDate.ToString("MMM-yyyy"));
                _fromDate = _fromDate.AddMonths(1);
            }

            // January through January of the next year yields 13 entries and is rejected; a range
            // within one month yields one entry.
            if (dateRange.Count > 12) //if date range exceed 12 month
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GSTTaxableAmountAnalysisStringId.ErrorMsg_DateRangeCannotExceed12Months)); //Date range cannot exceed 12 months
                this.dateEditFrom.Focus();
                return;
            }
            // At least one amount kind must be chosen, otherwise FormatGrid would create no month
            // columns.
            if (!chkedtShowTaxableAmount.Checked && !chkedtShowTaxAmount.Checked)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GSTTaxableAmountAnalysisStringId.ErrorMsg_SpecifyShowTaxableOrTaxAmount));//Please select either Show Taxable or Show Tax
                return;
            }
            
            // Copied here because the show-criteria checkbox has no change handler of its own.
            myGSTTaxableAmtAnalysis.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;
            
            try
            {
                // A DataAccessException shows its message, and execution then continues to bind
                // whatever table the analysis currently holds.
                myGSTTaxableAmtAnalysis.Inquire();
            }
            catch(DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            myGSTTaxableAmtAnalysis.ReportOptions();

            // Binding the table fills the master view gvTaxTypeDetails; its detail rows appear in
            // gvTaxAnalysis through the Details relation.
            this.gctrReport.DataSource = myGSTTaxableAmtAnalysis.GSTTaxableAmtAnalysisTable;
            // The detail columns are rebuilt from the month labels just computed, so their count
            // always matches the months of this inquiry.
            FormatGrid(dateRange, gvTaxAnalysis);
            printButton.Enabled = true;
            barBtnDesignReport.Enabled = true;
            previewButton.Enabled = true;
            sbtnToggleOptions.Enabled = true;
            // The Criteria tab shows the readable criteria lines of the inquiry just run.
            memoEditCriteria.Lines = myGSTTaxableAmtAnalysis.Criteria.ReadableTextArray;
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GSTTaxableAmountAnalysisStringId.InquiredGSTTaxableAmountAnalysis, myUserAuthentication.LoginUserID), 
                myGSTTaxableAmtAnalysis.Criteria.ReadableText);

            Cursor.Current = cursorBackup;
        }
        #endregion
        
        #region FormatGrid
        /// <summary>
        /// Replaces every column of the given view: TaxType and TaxRate first, then per month a
        /// taxable column MonthN and a tax column TaxMonthN with N counted from 1, then
        /// TotalTaxable and TotalTax. Field names must match the result table's columns for any
        /// values to appear.
        /// </summary>
        private void FormatGrid(ArrayList myDateRange, GridView selectedGrid)
        {   
            // Old editors are removed from the grid control's repository before the columns are
            // cleared, so repeated inquiries do not accumulate repository items.
            foreach (GridColumn colTemp in selectedGrid.Columns)
            {
                if (colTemp.ColumnEdit != null)
                {
                    selectedGrid.GridControl.RepositoryItems.Remove(colTemp.ColumnEdit);
                }
            }
            selectedGrid.Columns.Clear();

            int intColCount = 0;

            GridColumn colTaxType = new GridColumn();
            selectedGrid.Columns.Add(colTaxType);
            colTaxType.Name = "colTaxCode1";
            colTaxType.Caption = "Tax Code"; // tax code
            colTaxType.FieldName = "TaxType";

            GridColumn colTaxRate = new GridColumn();
            selectedGrid.Columns.Add(colTaxRate);
            colTaxRate.Name = "colTaxRate1";
            colTaxRate.Caption = "Tax Rate";
            colTaxRate.FieldName = "TaxRate";

            int intDateRangeCount = 0;
            
            // Both total columns share this single editor.
            RepositoryItemTextEdit repositoryItemTextEditTotalTax = new RepositoryItemTextEdit();
            foreach (string dateRangeValue in myDateRange)
            {
                // A month's taxable and tax columns share this editor, which is registered in the
                // repository only in the taxable branch.
                RepositoryItemTextEdit z1 = new RepositoryItemTextEdit();

                GridColumn col;
                intDateRangeCount++;
                string colNameTextTaxable;
                string colNameTextTax;

                if (myGSTTaxableAmtAnalysis.Criteria.ShowTaxableAmount)
                {
                    colNameTextTaxable = "Month" + intDateRangeCount;
                    col = new GridColumn();
                    selectedGrid.Columns.Add(col);
                    col.Caption = dateRangeValue;
                    col.FieldName = colNameTextTaxable;
                    // With three months and both boxes ticked, Month1, TaxMonth1, Month2,
                    // TaxMonth2, Month3 and TaxMonth3 receive VisibleIndex 0 to 5 in that order.
                    col.VisibleIndex = intColCount++;

                    selectedGrid.GridControl.RepositoryItems.Add(z1);
                    col.ColumnEdit = z1;
                }
                if (myGSTTaxableAmtAnalysis.Criteria.ShowTaxAmount)
                {
                    colNameTextTax = "TaxMonth" + intDateRangeCount;
                    col = new GridColumn();
                    selectedGrid.Columns.Add(col);
                    col.Caption = "(Tax)" + dateRangeValue; 
                    col.FieldName = colNameTextTax;
                    col.VisibleIndex = intColCount++;
                    col.ColumnEdit = z1;
                }
            }
            
            if (myGSTTaxableAmtAnalysis.Criteria.ShowTaxableAmount)
            {
                GridColumn colTotalTaxable = new GridColumn();
                selectedGrid.Columns.Add(colTotalTaxable);
                colTotalTaxable.Name = "colTotalTaxable";
                colTotalTaxable.Caption = "Total Taxable";
                colTotalTaxable.FieldName = "TotalTaxable";
                // By now intColCount equals the number of month columns created, so the offsets 13
                // and 14 place the totals after every month column, with Total Taxable before
                // Total Tax.
                colTotalTaxable.VisibleIndex = intColCount + 13;

                selectedGrid.GridControl.RepositoryItems.Add(repositoryItemTextEditTotalTax);
                colTotalTaxable.ColumnEdit = repositoryItemTextEditTotalTax;
            }
            if (myGSTTaxableAmtAnalysis.Criteria.ShowTaxAmount)
            {
                GridColumn colTotalTax = new GridColumn();
                selectedGrid.Columns.Add(colTotalTax);
                colTotalTax.Name = "colTotalTax";
                colTotalTax.Caption = "Total Tax";
                colTotalTax.FieldName = "TotalTax";
                colTotalTax.VisibleIndex = intColCount +14;
                colTotalTax.ColumnEdit = repositoryItemTextEditTotalTax;
            }
            
            FormControlUtil mFormControlUtil = new FormControlUtil(myDBSetting, false);
            // Applies Currency formatting month by month. Columns are looked up by field name;
            // when taxable amounts are shown the MonthN editor is set up, and because TaxMonthN
            // shares it both columns are formatted. Otherwise TaxMonthN is used directly.
            for (int colCount = 1; colCount <= myDateRange.Count; colCount++)
            {
                string colNameTextTaxable;
                string colNameTextTax;
                if (myGSTTaxableAmtAnalysis.Criteria.ShowTaxableAmount)
                {
                    colNameTextTaxable = "Month" + colCount;
                }
                else
                {
                    colNameTextTaxable = colNameTextTax = "TaxMonth" + colCount;
                }
                mFormControlUtil.SetupRepositoryItem(selectedGrid.Columns[colNameTextTaxable].ColumnEdit, "Currency");
            }

            if (myGSTTaxableAmtAnalysis.Criteria.ShowTaxableAmount)
            {
                mFormControlUtil.SetupRepositoryItem(selectedGrid.Columns["TotalTaxable"].ColumnEdit, "Currency");
            }
            if (myGSTTaxableAmtAnalysis.Criteria.ShowTaxAmount)
            {
                mFormControlUtil.SetupRepositoryItem(selectedGrid.Columns["TotalTax"].ColumnEdit, "Currency");
            }
        }
        #endregion

        #region previewButton_Preview
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            // Does nothing unless the user holds the preview access right for this report.
            if (myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.REPORT_GST_TaxableAmountAnalysis_Preview.ToString(), this))
            {
                Cursor cursorBackup = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                // When nothing has been bound yet, the inquiry runs first with null arguments and
                // applies the same validation as the Inquiry button.
                if (this.gctrReport.DataSource == null)
                {
                    sbtnInquiry_Click(null, null);
                }

                try
                {
                    // Carries the localized title, the print and export access right ids, and the
                    // readable criteria text for the report window.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GSTTaxableAmountAnalysisStringId.MonthlyGSTTaxableAmountAnalysisAnalysisReport),
                        AccessRightStringId.REPORT_GST_TaxableAmountAnalysis_Print.ToString(), AccessRightStringId.REPORT_GST_TaxableAmountAnalysis_Export.ToString(), myGSTTaxableAmtAnalysis.Criteria.ReadableText);

                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Monthly GST Taxable Amount Analysis", myGSTTaxableAmtAnalysis.GetReportDesignerDataSource(),
                        myDBSetting, e.DefaultReport, false, myGSTTaxableAmtAnalysis.ReportOption, reportInfo);
                }
                finally
                {
                    // The cursor is restored even when building the report throws.
                    Cursor.Current = cursorBackup;
                }  
            }
        }
        #endregion
        #region printButton_Print
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            // Follows the same sequence as preview but checks the print right and sends the report
            // straight to the printer.
            if (myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.REPORT_GST_TaxableAmountAnalysis_Print.ToString(), this))
            {
                Cursor cursorBackup = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                if (this.gctrReport.DataSource == null)
                {
                    sbtnInquiry_Click(null, null);
                }

                try
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GSTTaxableAmountAnalysisStringId.MonthlyGSTTaxableAmountAnalysisAnalysisReport), 
                        AccessRightStringId.REPORT_GST_TaxableAmountAnalysis_Print.ToString(), AccessRightStringId.REPORT_GST_TaxableAmountAnalysis_Export.ToString(), myGSTTaxableAmtAnalysis.Criteria.ReadableText);

                    CYDETOR.TelroNex.Report.ReportTool.PrintReport("Monthly GST Taxable Amount Analysis", myGSTTaxableAmtAnalysis.GetReportDesignerDataSource(),
                        myDBSetting, e.DefaultReport, myGSTTaxableAmtAnalysis.ReportOption, reportInfo);
                }
                finally
                {
                    Cursor.Current = cursorBackup;
                }
            }
        }
        #endregion

        #region toggleCriteria_Click
        /// <summary>
        /// Toggles the criteria panel and relabels the button with the action that its next click
        /// will perform.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;

            if (panelCriteria.Visible)
                sbtnToggleOptions.Text = Localizer.GetString(GSTTaxableAmountAnalysisStringId.Code_HideOptions);
            else
                sbtnToggleOptions.Text = Localizer.GetString(GSTTaxableAmountAnalysisStringId.Code_ShowOptions);
        }
        #endregion

        #region sbtnClose_Click
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();

        }
        #endregion

        #region dateFrom_EditValueChanged
        private void dateEditFrom_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps Criteria.FromDate in step with the editor; the inquiry range checks read the
            // Criteria.
            myGSTTaxableAmtAnalysis.Criteria.FromDate = dateEditFrom.DateTime;
        }
        #endregion

        #region dateTo_EditValueChanged
        private void dateEditTo_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps Criteria.ToDate in step with the editor.
            myGSTTaxableAmtAnalysis.Criteria.ToDate = dateEditTo.DateTime;
        }
        #endregion

        #region gvTaxTypeDetails_Layout
        private void gvTaxTypeDetails_Layout(object sender, EventArgs e)
        {
            // A layout change in the master view, such as showing or hiding its group panel,
            // re-evaluates the options toggle.
            ToggleGridButtons();
        }

        #endregion

        #region ToggleGridButtons
        private void ToggleGridButtons()
        {
            // The options toggle is enabled only while the master view shows its group panel and a
            // result is bound.
            sbtnToggleOptions.Enabled = (this.gvTaxTypeDetails.OptionsView.ShowGroupPanel && this.gctrReport.DataSource != null);
        }
        #endregion

        #region FormGSTTaxableAmountAnalysis_Activated
        private void FormGSTTaxableAmountAnalysis_Activated(object sender, EventArgs e)
        {
            //Refresh data
            this.ucTaxTypeSelector1.RefreshLookupEditBuilder();
            // Rebuilds both selectors' lookup lists each time the form is activated, so changes
            // made in other windows appear here.
            this.ucirasTaxCodeSelector1.RefreshLookupEditBuilder();
        }
        #endregion

        #region barBtnDesignReport_ItemClick
        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Copies the show-criteria choice first, matching the inquiry, so the designer works
            // with the current setting.
            myGSTTaxableAmtAnalysis.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;
            this.myGSTTaxableAmtAnalysis.DesignReport();
        }
        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Edits the report option object in the shared options dialog; it is then saved
            // through the analysis object.
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(
            myGSTTaxableAmtAnalysis.ReportOption);
            myGSTTaxableAmtAnalysis.SaveReportOption();
        }
        #endregion

        #region FormGSTTaxableAmountAnalysis_KeyDown
        /// <summary>
        /// KeyPreview is set in the designer code so these keys reach the form before the focused
        /// control. F9 runs the inquiry, F8 previews, F7 prints and F6 toggles the options, and
        /// each acts only while its button is enabled.
        /// </summary>
        private void FormGSTTaxableAmountAnalysis_KeyDown(object sender, KeyEventArgs e)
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
                if (previewButton.Enabled)
                {
                    previewButton.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton.Enabled)
                {
                    printButton.PerformClick();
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
        #endregion

        #region FormGSTTaxableAmountAnalysis_FormClosed
        private void FormGSTTaxableAmountAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myGSTTaxableAmtAnalysis != null)
            {
                try
                {
                    // Any exception while saving settings is swallowed so that closing always
                    // completes.
                    myGSTTaxableAmtAnalysis.SaveSetting();
                }
                catch
                {
                }
                // Cleared after saving, so a second close event finds null and skips the save.
                myGSTTaxableAmtAnalysis = null;
            }
        }
        #endregion

        #region chkedtShowTaxableAmount_CheckedChanged
        private void chkedtShowTaxableAmount_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps Criteria.ShowTaxableAmount in step with the checkbox; FormatGrid reads the
            // Criteria, not the checkbox.
            myGSTTaxableAmtAnalysis.Criteria.ShowTaxableAmount = chkedtShowTaxableAmount.Checked;
        }
        #endregion

        #region chkedtShowTaxAmount_CheckedChanged
        private void chkedtShowTaxAmount_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps Criteria.ShowTaxAmount in step with the checkbox.
            myGSTTaxableAmtAnalysis.Criteria.ShowTaxAmount = chkedtShowTaxAmount.Checked;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Container for designer components, disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: gctrReport uses gvTaxTypeDetails as its main view, which is grouped by
        /// two columns, sorts ascending by SupplyPurchase and then IRASTaxCode, and shows a footer.
        /// It shows gvTaxAnalysis as the read-only detail view through the Details relation. Event
        /// handlers and most captions and positions are wired here from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTTaxableAmountAnalysis));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvTaxAnalysis = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvTaxTypeDetails = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIRASTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowTaxableAmount = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowTaxAmount = new DevExpress.XtraEditors.CheckEdit();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucirasTaxCodeSelector1 = new CYDETOR.TelroNex.FilterUI.UCIRASTaxCodeSelector();
            this.label4 = new System.Windows.Forms.Label();
            this.ucTaxTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCTaxTypeSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxAnalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxTypeDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
            this.groupBoxOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowTaxableAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowTaxAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvTaxAnalysis
            // 
            this.gvTaxAnalysis.GridControl = this.gctrReport;
            this.gvTaxAnalysis.Name = "gvTaxAnalysis";
            this.gvTaxAnalysis.OptionsBehavior.Editable = false;
            this.gvTaxAnalysis.OptionsCustomization.AllowFilter = false;
            this.gvTaxAnalysis.OptionsCustomization.AllowSort = false;
            this.gvTaxAnalysis.OptionsDetail.AllowZoomDetail = false;
            this.gvTaxAnalysis.OptionsPrint.ExpandAllGroups = false;
            this.gvTaxAnalysis.OptionsPrint.PrintDetails = true;
            this.gvTaxAnalysis.OptionsView.ColumnAutoWidth = false;
            this.gvTaxAnalysis.OptionsView.EnableAppearanceEvenRow = true;
            this.gvTaxAnalysis.OptionsView.EnableAppearanceOddRow = true;
            this.gvTaxAnalysis.OptionsView.ShowDetailButtons = false;
            this.gvTaxAnalysis.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvTaxAnalysis.OptionsView.ShowGroupPanel = false;
            this.gvTaxAnalysis.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvTaxAnalysis;
            gridLevelNode1.RelationName = "Details";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvTaxTypeDetails;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTaxTypeDetails,
            this.gvTaxAnalysis});
            // 
            // gvTaxTypeDetails
            // 
            this.gvTaxTypeDetails.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTaxType,
            this.colTaxTypeDescription,
            this.colTaxRate,
            this.colIRASTaxCode,
            this.colSupplyPurchase});
            this.gvTaxTypeDetails.GridControl = this.gctrReport;
            this.gvTaxTypeDetails.GroupCount = 2;
            this.gvTaxTypeDetails.Name = "gvTaxTypeDetails";
            this.gvTaxTypeDetails.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvTaxTypeDetails.OptionsBehavior.Editable = false;
            this.gvTaxTypeDetails.OptionsDetail.AllowZoomDetail = false;
            this.gvTaxTypeDetails.OptionsPrint.ExpandAllDetails = true;
            this.gvTaxTypeDetails.OptionsPrint.PrintDetails = true;
            this.gvTaxTypeDetails.OptionsView.ShowFooter = true;
            this.gvTaxTypeDetails.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSupplyPurchase, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colIRASTaxCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvTaxTypeDetails.Layout += new System.EventHandler(this.gvTaxTypeDetails_Layout);
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colTaxTypeDescription
            // 
            resources.ApplyResources(this.colTaxTypeDescription, "colTaxTypeDescription");
            this.colTaxTypeDescription.FieldName = "TaxTypeDescription";
            this.colTaxTypeDescription.Name = "colTaxTypeDescription";
            // 
            // colTaxRate
            // 
            resources.ApplyResources(this.colTaxRate, "colTaxRate");
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            // 
            // colIRASTaxCode
            // 
            resources.ApplyResources(this.colIRASTaxCode, "colIRASTaxCode");
            this.colIRASTaxCode.FieldName = "IRASTaxCode";
            this.colIRASTaxCode.Name = "colIRASTaxCode";
            // 
            // colSupplyPurchase
            // 
            resources.ApplyResources(this.colSupplyPurchase, "colSupplyPurchase");
            this.colSupplyPurchase.FieldName = "SupplyPurchase";
            this.colSupplyPurchase.Name = "colSupplyPurchase";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barReportOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Main menu";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 2;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 3;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "How_does_gst_work.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // groupBoxOtherOptions
            // 
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowTaxableAmount);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowTaxAmount);
            resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
            this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            // 
            // chkedtShowTaxableAmount
            // 
            resources.ApplyResources(this.chkedtShowTaxableAmount, "chkedtShowTaxableAmount");
            this.chkedtShowTaxableAmount.Name = "chkedtShowTaxableAmount";
            this.chkedtShowTaxableAmount.Properties.Caption = resources.GetString("chkedtShowTaxableAmount.Properties.Caption");
            this.chkedtShowTaxableAmount.CheckedChanged += new System.EventHandler(this.chkedtShowTaxableAmount_CheckedChanged);
            // 
            // chkedtShowTaxAmount
            // 
            resources.ApplyResources(this.chkedtShowTaxAmount, "chkedtShowTaxAmount");
            this.chkedtShowTaxAmount.Name = "chkedtShowTaxAmount";
            this.chkedtShowTaxAmount.Properties.Caption = resources.GetString("chkedtShowTaxAmount.Properties.Caption");
            this.chkedtShowTaxAmount.CheckedChanged += new System.EventHandler(this.chkedtShowTaxAmount_CheckedChanged);
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucirasTaxCodeSelector1);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucTaxTypeSelector1);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.label1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucirasTaxCodeSelector1
            // 
            resources.ApplyResources(this.ucirasTaxCodeSelector1, "ucirasTaxCodeSelector1");
            this.ucirasTaxCodeSelector1.Name = "ucirasTaxCodeSelector1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // ucTaxTypeSelector1
            // 
            resources.ApplyResources(this.ucTaxTypeSelector1, "ucTaxTypeSelector1");
            this.ucTaxTypeSelector1.Name = "ucTaxTypeSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditTo.EditValueChanged += new System.EventHandler(this.dateEditTo_EditValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom.EditValueChanged += new System.EventHandler(this.dateEditFrom_EditValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.printButton);
            this.panelBottom.Controls.Add(this.previewButton);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            this.panelBottom.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // FormGSTTaxableAmountAnalysis
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormGSTTaxableAmountAnalysis";
            this.Activated += new System.EventHandler(this.FormGSTTaxableAmountAnalysis_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGSTTaxableAmountAnalysis_FormClosed);
            this.Load += new System.EventHandler(this.FormGSTTaxableAmountAnalysis_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGSTTaxableAmountAnalysis_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxAnalysis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxTypeDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
            this.groupBoxOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowTaxableAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowTaxAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private CYDETOR.TelroNex.FilterUI.UCTaxTypeSelector ucTaxTypeSelector1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private System.Windows.Forms.Label label4;
        private CYDETOR.TelroNex.FilterUI.UCIRASTaxCodeSelector ucirasTaxCodeSelector1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        /// <summary>
        /// Grid control that holds both views; its DataSource stays null until an inquiry binds the
        /// result table.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        /// <summary>
        /// Master view, one row per tax type, whose fixed columns come from the designer.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvTaxTypeDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxTypeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colIRASTaxCode;
        /// <summary>
        /// Detail view whose columns are replaced on every inquiry by FormatGrid.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvTaxAnalysis;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase;
        private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
        private DevExpress.XtraEditors.CheckEdit chkedtShowTaxAmount;
        private DevExpress.XtraEditors.CheckEdit chkedtShowTaxableAmount;
        #endregion
    }
}
