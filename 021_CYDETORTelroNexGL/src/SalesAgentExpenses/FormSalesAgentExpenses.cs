/*
 * Builds a sales agent expenses report window: the user picks a date range, sales agents and
 * account types, and the form shows a grid with one currency column per sales agent. A
 * SalesAgentExpensesFormHelper holds the Criteria object and the result tables, and every action
 * copies the current control values into that Criteria before calling the helper. The inquiry
 * validates the inputs, fills MasterDataTable and SalesAgentTable, and then rebuilds the grid
 * columns from them. Preview and print run the inquiry themselves when the grid has no data source
 * yet. The helper's settings are saved when the form closes.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.GL.SalesAgentExpenses
{
    [SingleInstanceThreadForm]
    public class FormSalesAgentExpenses : XtraForm
    {
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Holds the shared Criteria, the report option and the data tables; the constructor
        /// creates it before any Initialize method reads Criteria, and FormClosed sets it to null.
        /// </summary>
        private SalesAgentExpensesFormHelper myFormHelper = null;
        /// <summary>
        /// Aliases of dateEditFrom and dateEditTo, assigned in InitializeUserControls; the inquiry
        /// validation reads and focuses these rather than the designer fields.
        /// </summary>
        private DateEdit myFromDate;
        private DateEdit myToDate;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCostOfGoodsSold;
        private DevExpress.XtraEditors.CheckEdit chkedtShowExpenses;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeInactiveSalesAgent;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

        public FormSalesAgentExpenses(DBSetting dbSetting)
        {
            // InitializeComponent must run first so that every control used below exists before it
            // is configured.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFormHelper = SalesAgentExpensesFormHelper.Create(myDBSetting);
            previewButton1.ReportType = "Sales Agent Expenses";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "Sales Agent Expenses";
            printButton1.SetDBSetting(myDBSetting);
            // Defaults the range to the current month so far; for example, on the 15th the range
            // runs from the 1st to the 15th.
            DateTime currentDateTime = System.DateTime.Today;
            DateTime firstDayOfMonth = new DateTime(currentDateTime.Year, currentDateTime.Month, 1);
            dateEditFrom.DateTime = firstDayOfMonth;
            dateEditTo.DateTime = currentDateTime;
            // Stays disabled until an inquiry succeeds and enables it; its visibility is
            // controlled separately by RefreshDesignReport.
            barBtnDesignReport.Enabled = false;

            // InitializeUserControls loads the check boxes from the saved Criteria, and
            // InitializeSettings then overwrites the Criteria dates with the defaults set above,
            // so the window always opens on the current month.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
            GridViewUtils.SetEvenOddRowAppearance(gvMaster);
            RefreshDesignReport();
            // Re-evaluates the design button's visibility whenever access rights change, on top of
            // the one call made just above.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, @"Sales_Agent_Expenses_Report.htm");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, 
                                                      "",
                                                      0,
                                                      0,
                                                      Localizer.GetString(SalesAgentExpensesStringId.OpenedSalesAgentExpensesWindow, myUserAuthentication.LoginUserID),
                                                      "");
        }

        private void InitializeUserControls()
        {
            myFromDate = dateEditFrom;
            myToDate = dateEditTo;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkedtIncludeInactiveSalesAgent.Checked = myFormHelper.Criteria.IncludeInactiveSalesAgent;
            chkedtShowCostOfGoodsSold.Checked = myFormHelper.Criteria.ShowCostOfGoodsSoldAccount;
            chkedtShowExpenses.Checked = myFormHelper.Criteria.ShowExpensesAccount;
            // This is the only place the agent filter is handed over; sbtnInquiry_Click copies no
            // agent selection itself.
            ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
        }

        private void InitializeSettings()
        {
            // .Date drops any time part, so the criteria dates always fall at midnight.
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkedtIncludeInactiveSalesAgent.Checked = myFormHelper.Criteria.IncludeInactiveSalesAgent;
        }

        private void InitializeFormControl()
        {
            // Registers display formats by field name and applies them to this form's controls;
            // sbtnInquiry_Click calls it again because BuildGridColumn replaces every grid column.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Date", "Date");

            // Column0 to Column19 match the field names BuildGridColumn derives from agent row
            // indexes, so only the first twenty agent columns get a registered Currency format.
            formControlUtil.AddField("Column0", "Currency");
            formControlUtil.AddField("Column1", "Currency");
            formControlUtil.AddField("Column2", "Currency");
            formControlUtil.AddField("Column3", "Currency");
            formControlUtil.AddField("Column4", "Currency");
            formControlUtil.AddField("Column5", "Currency");
            formControlUtil.AddField("Column6", "Currency");
            formControlUtil.AddField("Column7", "Currency");
            formControlUtil.AddField("Column8", "Currency");
            formControlUtil.AddField("Column9", "Currency");
            formControlUtil.AddField("Column10", "Currency");
            formControlUtil.AddField("Column11", "Currency");
            formControlUtil.AddField("Column12", "Currency");
            formControlUtil.AddField("Column13", "Currency");
            formControlUtil.AddField("Column14", "Currency");
            formControlUtil.AddField("Column15", "Currency");
            formControlUtil.AddField("Column16", "Currency");
            formControlUtil.AddField("Column17", "Currency");
            formControlUtil.AddField("Column18", "Currency");
            formControlUtil.AddField("Column19", "Currency");
            
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Checks the inputs in order: the from date against the fiscal data start, then from
        /// against to, then the account types. Each failure shows a message, focuses the offending
        /// control and returns before the Criteria is touched.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Sets the earliest allowed from date to the fiscal year's actual data start.
            DateTime frDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDate.DateTime < frDate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesAgentExpensesStringId.ErrorMessage_DataRangeIncorrect_MustEqualOrLarger, frDate.ToLongDateString()));
                // If the data starts on 1 January and the user enters 15 December, the date is
                // reset to 1 January and the user must run the inquiry again.
                myFromDate.DateTime = frDate;
                myFromDate.Focus();
                return ;
            }
            else if (myFromDate.DateTime > myToDate.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesAgentExpensesStringId.ErrorMessage_DataRangeIncorrect_MustLarger));
                myFromDate.Focus();
                return;
            }
            else if (chkedtShowExpenses.Checked == false && chkedtShowCostOfGoodsSold.Checked == false)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesAgentExpensesStringId.ErrorMessage_SelectAccType));
                chkedtShowExpenses.Focus();
                return ;
            }

            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.IncludeInactiveSalesAgent = chkedtIncludeInactiveSalesAgent.Checked;
            myFormHelper.Criteria.ShowExpensesAccount = chkedtShowExpenses.Checked;
            myFormHelper.Criteria.ShowCostOfGoodsSoldAccount = chkedtShowCostOfGoodsSold.Checked;

            // Report options are prepared before Inquire; Inquire receives the raw DateTime
            // values, while the Criteria receives only their date parts.
            myFormHelper.ReportOptions();
            myFormHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime);
            gctrReport.DataSource = myFormHelper.MasterDataTable;
            // Forces the grid to initialize on the new source before BuildGridColumn clears and
            // replaces its columns.
            gctrReport.ForceInitialize();
            BuildGridColumn();
            InitializeFormControl();

            printButton1.Enabled = true;
            barBtnDesignReport.Enabled = true;
            previewButton1.Enabled = true;
            sbtnToggleOptions.Enabled = true;
            // Fills the second tab with the criteria as readable text, one line per array entry.
            this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting,
                                                      "",
                                                      0,
                                                      0,
                                                      Localizer.GetString(SalesAgentExpensesStringId.InquiredSalesAgentExpenses, myUserAuthentication.LoginUserID),
                                                      myFormHelper.Criteria.ReadableText);

            Cursor.Current = savedCursor;
        }

        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            // Runs a full inquiry first when nothing has been inquired yet, so the access check
            // and the preview follow the inquiry's validation and messages.
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }
            // The access right is checked only after the automatic inquiry has run.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_AGENTEXP_PREVIEW", this))
                return;

            // Refreshes the Criteria dates from the controls, because the user may have edited
            // them since the last inquiry.
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
			Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Passes the print and export right codes, plus the criteria text, for use by the
                // preview window.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesExpensesStringId.SalesAgentExpensesReport), "GL_REPORT_AGENTEXP_PRINT", "GL_REPORT_AGENTEXP_EXPORT", myFormHelper.Criteria.ReadableText);

                ReportTool.PreviewReport("Sales Agent Expenses", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
            	Cursor.Current = savedCursor;
            }
        }

        /// <summary>
        /// Mirrors previewButton1_Preview step for step, but checks the print right and calls
        /// PrintReport, which takes no extra flag.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_AGENTEXP_PRINT", this))
                return;

            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
			Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesExpensesStringId.SalesAgentExpensesReport), "GL_REPORT_AGENTEXP_PRINT", "GL_REPORT_AGENTEXP_EXPORT", myFormHelper.Criteria.ReadableText);

                ReportTool.PrintReport("Sales Agent Expenses", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
            	Cursor.Current = savedCursor;
            }
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            // Showing or hiding the options panel also switches the button caption to the matching
            // localized text.
            panelCriteria.Visible = ! panelCriteria.Visible;
            if (panelCriteria.Visible)
                sbtnToggleOptions.Text = Localizer.GetString(SalesAgentExpensesStringId.Code_HideOptions);
            else
                sbtnToggleOptions.Text = Localizer.GetString(SalesAgentExpensesStringId.Code_ShowOptions);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormSalesAgentExpenses_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form receives these keys before the
            // focused control; each key acts only while its button is enabled.
            if (e.KeyCode == Keys.F9)
            {
                Boolean isSbtnInquiryEnabled = sbtnInquiry.Enabled;
                if (isSbtnInquiryEnabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                Boolean istbtnPreviewEnabled = previewButton1.Enabled;
                if (istbtnPreviewEnabled)
                {
                    previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                Boolean istbtnPrintEnabled = printButton1.Enabled;
                if (istbtnPrintEnabled)
                {
                    printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                Boolean issbtnToggleOptionsEnabled = sbtnToggleOptions.Enabled;
                if (issbtnToggleOptionsEnabled)
                {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from scratch: account number at index 0, description at 1, one
        /// column per sales agent row, and then Total.
        /// </summary>
        private void BuildGridColumn()
        {
            gvMaster.Columns.Clear();
            DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn.FieldName = "AccNo";
            gridColumn.Caption = "AccNo";
            gridColumn.VisibleIndex = 0;
            gvMaster.Columns.Add(gridColumn);

            gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn.FieldName = "AccDescription";
            gridColumn.Caption = "AccDescription";
            gridColumn.VisibleIndex = 1;
            gvMaster.Columns.Add(gridColumn);

            // Agent row i maps to field "Column" + i at visible index i + 2; with three agents,
            // Column0 to Column2 sit at 2 to 4.
            for (int i = 0; i < myFormHelper.SalesAgentTable.Rows.Count; i++)
            {
                gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                gridColumn.FieldName = "Column" + i.ToString();
                gridColumn.Caption =myFormHelper.SalesAgentTable.Rows[i]["SalesAgent"].ToString();
                gridColumn.VisibleIndex = i + 2; 
                gvMaster.Columns.Add(gridColumn);
            }

            gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn.FieldName = "Total";
            gridColumn.Caption = "Total";
            // Index 22 places Total after the agent columns whenever there are at most twenty
            // agents, which occupy indexes 2 to 21; with fewer agents the grid simply orders Total
            // after them.
            gridColumn.VisibleIndex = 22;
            gvMaster.Columns.Add(gridColumn);
        }

        private void barDesignReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Copies only these three values into the Criteria before designing; the account-type
            // and inactive-agent flags keep whatever the last inquiry stored.
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.DesignReport();
        }

        private void barReportOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog edits the helper's ReportOption object, and the option is saved
            // afterwards whatever the user chose.
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        private void RefreshDesignReport()
        {
            bool auth = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            // Visibility depends only on the TOOLS_RPT_SHOW right, while Enabled depends on
            // whether an inquiry has run; the button is usable only when both allow it.
            barBtnDesignReport.Visibility = auth ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void chkedtShowExpenses_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing Expenses checks Cost of Goods Sold, and the paired handler does the
            // reverse, so at least one stays checked. The forced box is already checked when its
            // own handler fires, so the two handlers do not loop.
            if (chkedtShowExpenses.Checked == false)
            { chkedtShowCostOfGoodsSold.Checked = true; }
        }

        private void chkedtShowCostOfGoodsSold_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowCostOfGoodsSold.Checked == false)
            { chkedtShowExpenses.Checked = true; }
        }

        private void FormSalesAgentExpenses_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The save is attempted once, and any exception is swallowed so it cannot stop the
            // form from closing; the helper reference is cleared afterwards.
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                }
            }
            myFormHelper = null;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns barManager1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: control properties come from the form's resource file, event handlers
        /// are wired here, KeyPreview is enabled, and sbtnClose is the CancelButton, so Esc closes
        /// the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesAgentExpenses));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCostOfGoodsSold = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowExpenses = new DevExpress.XtraEditors.CheckEdit();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.chkedtIncludeInactiveSalesAgent = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCostOfGoodsSold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowExpenses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeInactiveSalesAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbFilter);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReport
            // 
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
            this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
            this.chkedtShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria.Properties.AutoHeight")));
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
            this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.chkedtShowCostOfGoodsSold);
            this.gbFilter.Controls.Add(this.chkedtShowExpenses);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.chkedtIncludeInactiveSalesAgent);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Name = "gbFilter";
            // 
            // chkedtShowCostOfGoodsSold
            // 
            resources.ApplyResources(this.chkedtShowCostOfGoodsSold, "chkedtShowCostOfGoodsSold");
            this.chkedtShowCostOfGoodsSold.Name = "chkedtShowCostOfGoodsSold";
            this.chkedtShowCostOfGoodsSold.Properties.AccessibleDescription = resources.GetString("chkedtShowCostOfGoodsSold.Properties.AccessibleDescription");
            this.chkedtShowCostOfGoodsSold.Properties.AccessibleName = resources.GetString("chkedtShowCostOfGoodsSold.Properties.AccessibleName");
            this.chkedtShowCostOfGoodsSold.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCostOfGoodsSold.Properties.AutoHeight")));
            this.chkedtShowCostOfGoodsSold.Properties.Caption = resources.GetString("chkedtShowCostOfGoodsSold.Properties.Caption");
            this.chkedtShowCostOfGoodsSold.Properties.DisplayValueChecked = resources.GetString("chkedtShowCostOfGoodsSold.Properties.DisplayValueChecked");
            this.chkedtShowCostOfGoodsSold.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCostOfGoodsSold.Properties.DisplayValueGrayed");
            this.chkedtShowCostOfGoodsSold.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCostOfGoodsSold.Properties.DisplayValueUnchecked");
            this.chkedtShowCostOfGoodsSold.CheckedChanged += new System.EventHandler(this.chkedtShowCostOfGoodsSold_CheckedChanged);
            // 
            // chkedtShowExpenses
            // 
            resources.ApplyResources(this.chkedtShowExpenses, "chkedtShowExpenses");
            this.chkedtShowExpenses.Name = "chkedtShowExpenses";
            this.chkedtShowExpenses.Properties.AccessibleDescription = resources.GetString("chkedtShowExpenses.Properties.AccessibleDescription");
            this.chkedtShowExpenses.Properties.AccessibleName = resources.GetString("chkedtShowExpenses.Properties.AccessibleName");
            this.chkedtShowExpenses.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowExpenses.Properties.AutoHeight")));
            this.chkedtShowExpenses.Properties.Caption = resources.GetString("chkedtShowExpenses.Properties.Caption");
            this.chkedtShowExpenses.Properties.DisplayValueChecked = resources.GetString("chkedtShowExpenses.Properties.DisplayValueChecked");
            this.chkedtShowExpenses.Properties.DisplayValueGrayed = resources.GetString("chkedtShowExpenses.Properties.DisplayValueGrayed");
            this.chkedtShowExpenses.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowExpenses.Properties.DisplayValueUnchecked");
            this.chkedtShowExpenses.CheckedChanged += new System.EventHandler(this.chkedtShowExpenses_CheckedChanged);
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.AccessibleDescription = resources.GetString("dateEditTo.Properties.AccessibleDescription");
            this.dateEditTo.Properties.AccessibleName = resources.GetString("dateEditTo.Properties.AccessibleName");
            this.dateEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.AutoHeight")));
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditTo.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.Mask.AutoComplete")));
            this.dateEditTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.BeepOnError")));
            this.dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
            this.dateEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.Mask.MaskType")));
            this.dateEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.NullValuePrompt = resources.GetString("dateEditTo.Properties.NullValuePrompt");
            this.dateEditTo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.AccessibleDescription");
            this.dateEditFrom.Properties.AccessibleName = resources.GetString("dateEditFrom.Properties.AccessibleName");
            this.dateEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.AutoHeight")));
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditFrom.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
            this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.Mask.MaskType")));
            this.dateEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.NullValuePrompt");
            this.dateEditFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkedtIncludeInactiveSalesAgent
            // 
            resources.ApplyResources(this.chkedtIncludeInactiveSalesAgent, "chkedtIncludeInactiveSalesAgent");
            this.chkedtIncludeInactiveSalesAgent.Name = "chkedtIncludeInactiveSalesAgent";
            this.chkedtIncludeInactiveSalesAgent.Properties.AccessibleDescription = resources.GetString("chkedtIncludeInactiveSalesAgent.Properties.AccessibleDescription");
            this.chkedtIncludeInactiveSalesAgent.Properties.AccessibleName = resources.GetString("chkedtIncludeInactiveSalesAgent.Properties.AccessibleName");
            this.chkedtIncludeInactiveSalesAgent.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeInactiveSalesAgent.Properties.AutoHeight")));
            this.chkedtIncludeInactiveSalesAgent.Properties.Caption = resources.GetString("chkedtIncludeInactiveSalesAgent.Properties.Caption");
            this.chkedtIncludeInactiveSalesAgent.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeInactiveSalesAgent.Properties.DisplayValueChecked");
            this.chkedtIncludeInactiveSalesAgent.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeInactiveSalesAgent.Properties.DisplayValueGrayed");
            this.chkedtIncludeInactiveSalesAgent.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeInactiveSalesAgent.Properties.DisplayValueUnchecked");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnClose);
            this.panelControl2.Controls.Add(this.sbtnToggleOptions);
            this.panelControl2.Controls.Add(this.printButton1);
            this.panelControl2.Controls.Add(this.previewButton1);
            this.panelControl2.Controls.Add(this.sbtnInquiry);
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // panelControl3
            // 
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.xtraTabControl1);
            this.panelControl3.Name = "panelControl3";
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
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster});
            // 
            // gvMaster
            // 
            resources.ApplyResources(this.gvMaster, "gvMaster");
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.Editable = false;
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.AccessibleDescription = resources.GetString("memoEditCriteria.Properties.AccessibleDescription");
            this.memoEditCriteria.Properties.AccessibleName = resources.GetString("memoEditCriteria.Properties.AccessibleName");
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEditCriteria.Properties.Appearance.GradientMode")));
            this.memoEditCriteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEditCriteria.Properties.Appearance.Image")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.NullValuePrompt = resources.GetString("memoEditCriteria.Properties.NullValuePrompt");
            this.memoEditCriteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEditCriteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barReportOptions});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 2;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Sales_Agent_Expenses_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormSalesAgentExpenses
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormSalesAgentExpenses";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSalesAgentExpenses_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSalesAgentExpenses_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCostOfGoodsSold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowExpenses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeInactiveSalesAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
