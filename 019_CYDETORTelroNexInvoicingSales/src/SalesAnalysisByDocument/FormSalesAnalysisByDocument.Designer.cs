using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
    /// <summary>
    /// The criteria's group types (SalesAnalysisByDocumentCriteria.GroupType, an int the helper
    /// reads): 1 plain grouping, 2 grouping by a date range, 3 by a date-time period.
    /// </summary>
    public static class ReportGroupingType
    {
        public const int Normal = 1;
        public const int GroupByDateRange = 2;
        public const int GroupByDateTimePeriod = 3;
    }

    /// <summary>
    /// The designer half of the Sales Analysis by Document window, which is not part of the
    /// project: the controls the code behind uses, in the plainest layout (the advanced criteria
    /// panel or the basic one above the result grid, the buttons below the criteria), the
    /// inquiry, close and option-toggle handlers, modelled on the purchase twin
    /// (FormPurchaseAnalysisByDocument).
    /// </summary>
    public partial class FormSalesAnalysisByDocument
    {
        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private XtraTabControl xtraTabControl1;
        private PanelControl panelCriteria;
        private PanelControl pnCriteriaBasic;
        private PanelControl panel1;
        private PanelControl panel3;
        private PanelControl panCurrency;
        private PanelControl panCurrencyCode;
        private PanelControl panLocation;
        private PanelControl panStock;
        private GroupControl groupBoxFilterOptions;
        private GroupControl groupBoxOtherOptions;
        private GroupControl groupBoxReportOptions;
        private ComboBoxEdit cboedtGroupLevel1;
        private ComboBoxEdit cboedtGroupLevel2;
        private ComboBoxEdit cboedtGroupLevel12;
        private ComboBoxEdit cboedtGroupLevel22;
        private CheckEdit chkIncludeIV;
        private CheckEdit chkIncludeCS;
        private CheckEdit chkIncludeCN;
        private CheckEdit chkIncludeDN;
        private CheckEdit chkedtIncludeOS;
        private CheckEdit ckEdtCalculateBalanceBFForThisFiscalYearOnly;
        private CheckEdit chkedtShowLocalCurrency;
        private CheckEdit chkedtIncludeEmpty1;
        private CheckEdit chkedtIncludeEmpty2;
        private CheckEdit chkedtIncludeEmpty12;
        private CheckEdit chkedtIncludeEmpty22;
        private CheckEdit chkedtShowCriteria;
        private CheckEdit chkedtShowCriteria2;
        private CheckEdit chkedtShowDescription1;
        private CheckEdit chkedtShowDescription2;
        private CheckEdit chkedtShowDetail1;
        private CheckEdit chkedtShowDetail2;
        private CheckEdit chkedtShowDetail12;
        private CheckEdit chkedtShowDetail22;
        private CheckEdit chkedtShowSalesSummary1;
        private CheckEdit chkedtShowSalesSummary2;
        private DateEdit dateEditFrom;
        private DateEdit dateEditTo;
        private DateEdit dateEditFrom2;
        private DateEdit dateEditTo2;
        private System.Windows.Forms.Label lblSalesLocation;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private GridView gvSales;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private SimpleButton sBtnInquiry;
        private SimpleButton sBtnClose;
        private SimpleButton sbtnToggleOptions;
        private SimpleButton sbtnAdvOptions;
        private PreviewButton previewButton;
        private PrintButton printButton;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barbtnAdvancedFilter;
        private UCAreaSelector ucAreaSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCDebtorSelector ucDebtorSelector1;
        private UCDebtorSelector ucDebtorSelector2;
        private UCDebtorTypeSelector ucDebtorTypeSelector1;
        private UCItemGroupSelector ucItemGroupSelector1;
        private UCItemSelector ucItemSelector1;
        private UCItemSelector ucItemSelector2;
        private UCItemTypeSelector ucItemTypeSelector1;
        private UCLocationSelector ucLocationSelector1;
        private UCLocationSelector ucLocationSelector2;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private DateEdit myFromDateEdit;
        private DateEdit myToDateEdit;
        private DBSetting myDBSetting;
        private DecimalSetting myDecimalSetting;
        private UserAuthentication myUserAuthentication;
        private SalesAnalysisByDocumentFormHelper myFormHelper;
        private ScriptObject myScriptObject;
        private string myCurrencyStringFormat;
        private string myQtyFormatString;
        private bool myFilterByLocation;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelHeader1 = new PanelHeader();
            this.xtraTabControl1 = new XtraTabControl();
            this.panelCriteria = new PanelControl();
            this.pnCriteriaBasic = new PanelControl();
            this.panel1 = new PanelControl();
            this.panel3 = new PanelControl();
            this.panCurrency = new PanelControl();
            this.panCurrencyCode = new PanelControl();
            this.panLocation = new PanelControl();
            this.panStock = new PanelControl();
            this.groupBoxFilterOptions = new GroupControl();
            this.groupBoxOtherOptions = new GroupControl();
            this.groupBoxReportOptions = new GroupControl();
            this.cboedtGroupLevel1 = new ComboBoxEdit();
            this.cboedtGroupLevel2 = new ComboBoxEdit();
            this.cboedtGroupLevel12 = new ComboBoxEdit();
            this.cboedtGroupLevel22 = new ComboBoxEdit();
            this.chkIncludeIV = new CheckEdit();
            this.chkIncludeCS = new CheckEdit();
            this.chkIncludeCN = new CheckEdit();
            this.chkIncludeDN = new CheckEdit();
            this.chkedtIncludeOS = new CheckEdit();
            this.ckEdtCalculateBalanceBFForThisFiscalYearOnly = new CheckEdit();
            this.chkedtShowLocalCurrency = new CheckEdit();
            this.chkedtIncludeEmpty1 = new CheckEdit();
            this.chkedtIncludeEmpty2 = new CheckEdit();
            this.chkedtIncludeEmpty12 = new CheckEdit();
            this.chkedtIncludeEmpty22 = new CheckEdit();
            this.chkedtShowCriteria = new CheckEdit();
            this.chkedtShowCriteria2 = new CheckEdit();
            this.chkedtShowDescription1 = new CheckEdit();
            this.chkedtShowDescription2 = new CheckEdit();
            this.chkedtShowDetail1 = new CheckEdit();
            this.chkedtShowDetail2 = new CheckEdit();
            this.chkedtShowDetail12 = new CheckEdit();
            this.chkedtShowDetail22 = new CheckEdit();
            this.chkedtShowSalesSummary1 = new CheckEdit();
            this.chkedtShowSalesSummary2 = new CheckEdit();
            this.dateEditFrom = new DateEdit();
            this.dateEditTo = new DateEdit();
            this.dateEditFrom2 = new DateEdit();
            this.dateEditTo2 = new DateEdit();
            this.lblSalesLocation = new System.Windows.Forms.Label();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvSales = new GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sBtnInquiry = new SimpleButton();
            this.sBtnClose = new SimpleButton();
            this.sbtnToggleOptions = new SimpleButton();
            this.sbtnAdvOptions = new SimpleButton();
            this.previewButton = new PreviewButton();
            this.printButton = new PrintButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAdvancedFilter = new DevExpress.XtraBars.BarButtonItem();
            this.ucAreaSelector1 = new UCAreaSelector();
            this.ucCurrencySelector1 = new UCCurrencySelector();
            this.ucDebtorSelector1 = new UCDebtorSelector();
            this.ucDebtorSelector2 = new UCDebtorSelector();
            this.ucDebtorTypeSelector1 = new UCDebtorTypeSelector();
            this.ucItemGroupSelector1 = new UCItemGroupSelector();
            this.ucItemSelector1 = new UCItemSelector();
            this.ucItemSelector2 = new UCItemSelector();
            this.ucItemTypeSelector1 = new UCItemTypeSelector();
            this.ucLocationSelector1 = new UCLocationSelector();
            this.ucLocationSelector2 = new UCLocationSelector();
            this.ucSalesAgentSelector1 = new UCSalesAgentSelector();
            this.SuspendLayout();

            this.panelHeader1.Dock = DockStyle.Top;
            this.panelHeader1.Height = 40;
            this.panelHeader1.Text = "Sales Analysis by Document";

            // The advanced criteria: dates, document types, the filters and both group levels.
            this.panelCriteria.Dock = DockStyle.Top;
            this.panelCriteria.AutoSize = true;
            FlowLayoutPanel advanced = NewFlow();
            this.panelCriteria.Controls.Add(advanced);
            advanced.Controls.AddRange(new Control[] {
                this.dateEditFrom, this.dateEditTo,
                this.chkIncludeIV, this.chkIncludeCS, this.chkIncludeCN, this.chkIncludeDN, this.chkedtIncludeOS,
                this.groupBoxFilterOptions, this.groupBoxReportOptions, this.groupBoxOtherOptions });
            this.chkIncludeIV.Text = "Invoice";
            this.chkIncludeCS.Text = "Cash Sale";
            this.chkIncludeCN.Text = "Credit Note";
            this.chkIncludeDN.Text = "Debit Note";
            this.chkedtIncludeOS.Text = "POS";

            this.groupBoxFilterOptions.Text = "Filter Options";
            this.groupBoxFilterOptions.AutoSize = true;
            FlowLayoutPanel filters = NewFlow();
            this.groupBoxFilterOptions.Controls.Add(filters);
            this.panStock.AutoSize = true;
            this.panLocation.AutoSize = true;
            this.panCurrency.AutoSize = true;
            this.panCurrencyCode.AutoSize = true;
            this.lblSalesLocation.Text = "Sales Location";
            this.lblSalesLocation.AutoSize = true;
            this.panStock.Controls.Add(this.ucItemGroupSelector1);
            this.panLocation.Controls.Add(this.ucLocationSelector1);
            this.panCurrency.Controls.Add(this.ucCurrencySelector1);
            this.panCurrencyCode.Controls.Add(this.chkedtShowLocalCurrency);
            this.chkedtShowLocalCurrency.Text = "Show Local Currency";
            filters.Controls.AddRange(new Control[] {
                this.ucDebtorSelector1, this.ucDebtorTypeSelector1, this.ucAreaSelector1, this.ucSalesAgentSelector1,
                this.ucItemSelector1, this.ucItemTypeSelector1, this.panStock, this.lblSalesLocation, this.panLocation,
                this.panCurrency, this.panCurrencyCode });

            this.groupBoxReportOptions.Text = "Report Options";
            this.groupBoxReportOptions.AutoSize = true;
            FlowLayoutPanel report = NewFlow();
            this.groupBoxReportOptions.Controls.Add(report);
            report.Controls.AddRange(new Control[] {
                this.cboedtGroupLevel1, this.chkedtShowDetail1, this.chkedtIncludeEmpty1,
                this.cboedtGroupLevel2, this.chkedtShowDetail2, this.chkedtIncludeEmpty2,
                this.chkedtShowSalesSummary1, this.chkedtShowDescription1, this.chkedtShowCriteria });

            this.groupBoxOtherOptions.Text = "Other Options";
            this.groupBoxOtherOptions.AutoSize = true;
            this.groupBoxOtherOptions.Controls.Add(this.ckEdtCalculateBalanceBFForThisFiscalYearOnly);
            this.ckEdtCalculateBalanceBFForThisFiscalYearOnly.Text = "Calculate Balance B/F for this fiscal year only";

            // The basic criteria: dates, debtors, items, location and the group levels.
            this.pnCriteriaBasic.Dock = DockStyle.Top;
            this.pnCriteriaBasic.AutoSize = true;
            FlowLayoutPanel basic = NewFlow();
            this.pnCriteriaBasic.Controls.Add(basic);
            basic.Controls.AddRange(new Control[] {
                this.dateEditFrom2, this.dateEditTo2, this.ucDebtorSelector2, this.ucItemSelector2, this.ucLocationSelector2,
                this.cboedtGroupLevel12, this.chkedtShowDetail12, this.chkedtIncludeEmpty12,
                this.cboedtGroupLevel22, this.chkedtShowDetail22, this.chkedtIncludeEmpty22,
                this.chkedtShowSalesSummary2, this.chkedtShowDescription2, this.chkedtShowCriteria2, this.sbtnAdvOptions });

            foreach (CheckEdit check in new CheckEdit[] { this.chkedtShowDetail1, this.chkedtShowDetail2, this.chkedtShowDetail12, this.chkedtShowDetail22 })
                check.Text = "Show Detail";
            foreach (CheckEdit check in new CheckEdit[] { this.chkedtIncludeEmpty1, this.chkedtIncludeEmpty2, this.chkedtIncludeEmpty12, this.chkedtIncludeEmpty22 })
                check.Text = "Include Empty";
            this.chkedtShowSalesSummary1.Text = this.chkedtShowSalesSummary2.Text = "Show Sales Summary";
            this.chkedtShowDescription1.Text = this.chkedtShowDescription2.Text = "Show Description";
            this.chkedtShowCriteria.Text = this.chkedtShowCriteria2.Text = "Show Criteria";
            this.sbtnAdvOptions.Text = "More Options...";

            // The buttons under the criteria.
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 34;
            FlowLayoutPanel buttons = NewFlow();
            this.panel1.Controls.Add(buttons);
            this.sBtnInquiry.Text = "Inquiry";
            this.sBtnClose.Text = "Close";
            this.sbtnToggleOptions.Text = "Hide Options";
            this.previewButton.Text = "Preview";
            this.printButton.Text = "Print";
            buttons.Controls.AddRange(new Control[] { this.sBtnInquiry, this.previewButton, this.printButton, this.sbtnToggleOptions, this.sBtnClose });

            // The result grid.
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Caption = "Item Code";
            this.colItemCode.Visible = true;
            this.gvSales.Columns.Add(this.colItemCode);
            this.gctrReport.MainView = this.gvSales;
            this.gctrReport.Dock = DockStyle.Fill;
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Controls.Add(this.gctrReport);
            this.xtraTabControl1.Dock = DockStyle.Fill;

            this.barBtnDesignReport.Caption = "Design Report";
            this.barbtnAdvancedFilter.Caption = "Advanced Options";
            this.barManager1.Items.Add(this.barBtnDesignReport);
            this.barManager1.Items.Add(this.barbtnAdvancedFilter);

            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnCriteriaBasic);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.ClientSize = new Size(900, 640);
            this.KeyPreview = true;
            this.Name = "FormSalesAnalysisByDocument";
            this.Text = "Sales Analysis by Document";

            this.cboedtGroupLevel12.SelectedIndexChanged += new EventHandler(this.cboedtGroupLevel12_SelectedIndexChanged);
            this.cboedtGroupLevel22.SelectedIndexChanged += new EventHandler(this.cboedtGroupLevel22_SelectedIndexChanged);
            this.chkedtShowDetail12.CheckedChanged += new EventHandler(this.chkedtShowDetail12_CheckedChanged);
            this.chkedtShowDetail22.CheckedChanged += new EventHandler(this.chkedtShowDetail22_CheckedChanged);
            this.chkedtShowSalesSummary1.CheckedChanged += new EventHandler(this.chkedtShowSalesSummary1_CheckedChanged);
            this.chkedtShowSalesSummary2.CheckedChanged += new EventHandler(this.chkedtShowSalesSummary2_CheckedChanged);
            this.chkedtShowDescription1.CheckedChanged += new EventHandler(this.chkedtShowDescription1_CheckedChanged);
            this.chkedtShowDescription2.CheckedChanged += new EventHandler(this.chkedtShowDescription2_CheckedChanged);
            this.sbtnAdvOptions.Click += new EventHandler(this.sbtnAdvOptions_Click);
            this.sBtnInquiry.Click += new EventHandler(this.sBtnInquiry_Click);
            this.sBtnClose.Click += new EventHandler(this.sBtnClose_Click);
            this.sbtnToggleOptions.Click += new EventHandler(this.sbtnToggleOptions_Click);
            this.previewButton.Preview += new PrintEventHandler(this.previewButton_Preview);
            this.printButton.Print += new PrintEventHandler(this.printButton_Print);
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
            this.barbtnAdvancedFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedFilter_ItemClick);
            this.Activated += new EventHandler(this.FormSalesAnalysisByDocument_Activated);
            this.KeyDown += new KeyEventHandler(this.FormSalesAnalysisByDocument_KeyDown);
            this.Load += new EventHandler(this.FormSalesAnalysisByDocument_Load);
            this.FormClosed += new FormClosedEventHandler(this.FormSalesAnalysisByDocument_FormClosed);
            this.ResumeLayout(false);
        }

        private static FlowLayoutPanel NewFlow()
        {
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Dock = DockStyle.Fill;
            flow.AutoSize = true;
            flow.WrapContents = true;
            return flow;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the analysis over the visible panel's dates and choices, as the purchase twin does:
        /// the dates must lie after the data start and in order, and at least one document type
        /// must be ticked.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            // The panel not in use takes the choices of the one in use, so a toggle shows the same.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                cboedtGroupLevel12.SelectedIndex = cboedtGroupLevel1.SelectedIndex;
                cboedtGroupLevel22.SelectedIndex = cboedtGroupLevel2.SelectedIndex;
                chkedtShowSalesSummary2.Checked = chkedtShowSalesSummary1.Checked;
                chkedtShowDescription2.Checked = chkedtShowDescription1.Checked;
            }
            else
            {
                cboedtGroupLevel1.SelectedIndex = cboedtGroupLevel12.SelectedIndex;
                cboedtGroupLevel2.SelectedIndex = cboedtGroupLevel22.SelectedIndex;
                chkedtShowSalesSummary1.Checked = chkedtShowSalesSummary2.Checked;
                chkedtShowDescription1.Checked = chkedtShowDescription2.Checked;
            }

            DateTime dataStart = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDateEdit.DateTime < dataStart)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesAnalysisByDocumentStringId.ErrorMessage_ValueDateRangeIncorrectly, dataStart.ToLongDateString()));
                myFromDateEdit.DateTime = dataStart;
                myFromDateEdit.Focus();
                return;
            }
            if (myFromDateEdit.DateTime > myToDateEdit.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesAnalysisByDocumentStringId.ErrorMessage_DateRangeIncorrectly));
                myFromDateEdit.Focus();
                return;
            }
            if (!chkIncludeIV.Checked && !chkIncludeCS.Checked && !chkIncludeCN.Checked && !chkIncludeDN.Checked)
            {
                AppMessage.ShowMessage(Localizer.GetString(SalesAnalysisByDocumentStringId.ErrorMessage_Checked));
                return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myFormHelper.Criteria.FromDate = myFromDateEdit.DateTime;
                myFormHelper.Criteria.ToDate = myToDateEdit.DateTime;
                myFormHelper.Criteria.IncludeIV = chkIncludeIV.Checked;
                myFormHelper.Criteria.IncludeCS = chkIncludeCS.Checked;
                myFormHelper.Criteria.IncludeCN = chkIncludeCN.Checked;
                myFormHelper.Criteria.IncludeDN = chkIncludeDN.Checked;
                myFormHelper.Criteria.IncludeOS = chkedtIncludeOS.Checked;
                myFormHelper.Criteria.CalculateBalanceBFForThisFiscalYearOnly = ckEdtCalculateBalanceBFForThisFiscalYearOnly.Checked;
                // Without multi-currency there is no foreign amount, so local currency is shown.
                myFormHelper.Criteria.ShowLocalCurrency = chkedtShowLocalCurrency.Checked ||
                    !ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                GroupDetail();

                myFormHelper.Inquire(myFromDateEdit.DateTime, myToDateEdit.DateTime);
                FormInquiryEventArgs args = new FormInquiryEventArgs(this, myFormHelper.dtblStock);
                myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });

                gctrReport.DataSource = myFormHelper.dtblStock;
                barBtnDesignReport.Enabled = true;
                ToggleGridButtons();
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(SalesAnalysisByDocumentStringId.InquiredSalesAnalysisByDocument,
                    myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Shows or hides the criteria panel in use.</summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            Control criteria = myFormHelper.Criteria.AdvancedOptions ? (Control)panelCriteria : pnCriteriaBasic;
            criteria.Visible = !criteria.Visible;
            sbtnToggleOptions.Text = criteria.Visible ? "Hide Options" : "Show Options";
        }

        /// <summary>Switches between the advanced and the basic criteria panels.</summary>
        private void barbtnAdvancedFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.Criteria.AdvancedOptions = !myFormHelper.Criteria.AdvancedOptions;
            InitializeSettings();
        }

        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.DesignReport();
        }
    }
}
