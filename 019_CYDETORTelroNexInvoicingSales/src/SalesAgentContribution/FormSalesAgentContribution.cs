/*
 * Shows, for each sales agent over a date range, sales, cost, gross profit, expenses, commissions
 * and contribution, with optional lists of sales, expense and commission documents under each
 * agent row. The constructor builds the controls and creates a SalesAgentContributionFormHelper,
 * whose Criteria object holds the shared filter state, then loads that state into the controls.
 * The Load handler fills the helper's commission account list from the registry. An inquiry copies
 * the controls back into Criteria, asks the helper to run the query, binds its result table to the
 * grid and adds the chosen detail levels. Preview, print and design read the same Criteria through
 * the helper, and a double-click or the context menu on a detail row opens the source document.
 * Settings are saved through the helper when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution
{
	/// <summary>
	/// Report window. Nearly every action goes through myFormHelper, so the helper must exist
	/// before any control is loaded from its Criteria.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormSalesAgentContribution : DevExpress.XtraEditors.XtraForm
	{
        #region Private Members

        /// <summary>
        /// Database settings passed to every helper, report, lookup and registry object created
        /// here.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting = null;
        /// <summary>
        /// Current user's rights, checked for design visibility, drill-down, preview and print.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Holds the filter Criteria, the commission list, the query result table and the report
        /// option. Every handler uses it, and it is set to null when the form closes.
        /// </summary>
        private SalesAgentContributionFormHelper myFormHelper = null;
        /// <summary>
        /// Tracks which mouse button was pressed on the three detail views, so the double-click
        /// handlers can ignore double-clicks that are not left-button.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper = null;
        private ProfitLossOfDocumentFormHelper myProfitLossOfDocumentFormHelper = null;

        #endregion

        #region Designer Members

        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDocument;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCommissionsDetail;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.CheckEdit chkedtShowExpensesDetail;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSalesDetail;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailSortBy;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        /// <summary>
        /// Aliases for dateEditFrom and dateEditTo, assigned in InitializeUserControls. The inquiry
        /// validation reads the dates through these fields, so they stay null until that method has
        /// run.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit myFromDateEdit;
        private DevExpress.XtraEditors.DateEdit myToDateEdit;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Cancelled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Cancelled1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Cancelled2;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnCommissions;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.Columns.GridColumn coDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled1;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled2;
        private DevExpress.XtraGrid.Columns.GridColumn colCommissions;
        private DevExpress.XtraGrid.Columns.GridColumn colCommissions1;
        private DevExpress.XtraGrid.Columns.GridColumn colContributions;
        private DevExpress.XtraGrid.Columns.GridColumn colContributionsMargin;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colExpenses;
        private DevExpress.XtraGrid.Columns.GridColumn colExpenses1;
        private DevExpress.XtraGrid.Columns.GridColumn colGrossProfit;
        private DevExpress.XtraGrid.Columns.GridColumn colGrossProfitMargin;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalMargin1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalProfit1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalSubtotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotalCost1;
        private DevExpress.XtraGrid.Columns.GridColumn colSales;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgentDescription;
        private DevExpress.XtraGrid.Columns.GridColumn Cost;
        /// <summary>
        /// One grid shows the agent summary as its main view, with the three document lists as
        /// child levels.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCommissions;
        private DevExpress.XtraGrid.Views.Grid.GridView gvExpenses;
        private DevExpress.XtraGrid.Views.Grid.GridView gvProfitLossOfDocument;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSalesAgentContribution;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters. The helper must exist before InitializeUserControls reads its Criteria,
        /// and both combo boxes must be filled before their SelectedIndex is set from it.
        /// </summary>
        public FormSalesAgentContribution(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            // Both buttons use the same report type string that the preview and print handlers
            // pass to ReportTool.
            previewButton.ReportType = "Sales Agent Contribution";
            previewButton.SetDBSetting(this.myDBSetting);
            printButton.ReportType = "Sales Agent Contribution";
            printButton.SetDBSetting(this.myDBSetting);

            this.myFormHelper = SalesAgentContributionFormHelper.Create(this.myDBSetting);
            this.myProfitLossOfDocumentFormHelper = ProfitLossOfDocumentFormHelper.Create(this.myDBSetting);

            // The default range runs from the first day of the current month to today; on the 17th
            // of a month, From is the 1st and To the 17th. The dates are set before
            // InitializeSettings copies them into Criteria.
            DateTime now = DateTime.Today;
            DateTime firstDayOfCurrentMonth = new DateTime(now.Year, now.Month, 1);
            this.dateEditFrom.DateTime = firstDayOfCurrentMonth;
            this.dateEditTo.DateTime = now;

            // Design stays disabled until the first inquiry has run.
            barBtnDesignReport.Enabled = false;

            // cbCancelledOption
            this.cbCancelledOption.Properties.Items.Clear();
            // The combo's item index is later cast straight to CancelledDocumentOption, so the
            // items must stay in the enum's order.
            this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)));

            // cbDetailSortBy
            this.cbDetailSortBy.Properties.Items.Clear();
            // The same index-to-enum cast applies here with SalesAgentContributionSortByOption, in
            // GetGroupSortCriteria.
            this.cbDetailSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAgentContributionSortByOption)));

            // The controls first take their values from the saved Criteria. InitializeSettings
            // then writes the sort, criteria flag and dates back through GetGroupSortCriteria, and
            // InitializeFormControl registers display kinds by field name.
            this.InitializeUserControls();
            this.InitializeSettings();
            this.InitializeFormControl();

            // Layout customization for each of the four views is keyed by this form's Name.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvSalesAgentContribution);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvProfitLossOfDocument);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvCommissions);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvExpenses);

            // The summary view and the three detail views get different even/odd row styling
            // helpers.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvSalesAgentContribution);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvProfitLossOfDocument);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvCommissions);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvExpenses);

            // One helper instance watches all three detail views. Right-button row selection lets
            // the context menu act on the row under the pointer.
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gvProfitLossOfDocument);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvProfitLossOfDocument);

            myMouseDownHelper.Init(gvExpenses);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvExpenses);

            myMouseDownHelper.Init(gvCommissions);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvCommissions);

            // Sets design visibility now and registers the same method as an access-right listener
            // tied to this form, so the check can run again later.
            this.RefreshDesignReport();
            this.myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(RefreshDesignReport), this);
           
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Sales_Agent_Contribution_Repor.htm");
          
            // Activity Log
            CYDETOR.TelroNex.ActivityStream.Activity.Log(
                myDBSetting, "", 0, 0, Localizer.GetString(SalesAgentContributionStringId.OpenedSalesAgentContributionWindow,
                new object[] { myUserAuthentication.LoginUserID }), "");
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Standard designer dispose. The components container holds barManager1 and
        /// popupMenuReport and is released before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated layout. gctrReport uses gvSalesAgentContribution as its main view and
        /// registers gvProfitLossOfDocument, gvExpenses and gvCommissions as templates for Level1,
        /// Level2 and Level3. Every view is read-only. Each Cancelled column shows a check box that
        /// treats "T" as checked, and both "F" and null as unchecked. Texts, masks and sizes come
        /// from the form's resources. barManager1 owns the top menu, which holds Design Report and
        /// Report Options, and the popup menu, which holds View Source Document.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesAgentContribution));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvProfitLossOfDocument = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalSubtotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotalCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalProfit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalMargin1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvExpenses = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpenses1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Cancelled1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gvCommissions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCommissions1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Cancelled2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gvSalesAgentContribution = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgentDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Cost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGrossProfit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGrossProfitMargin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpenses = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCommissions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContributions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContributionsMargin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCommissions = new DevExpress.XtraEditors.SimpleButton();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.cbDetailSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCommissionsDetail = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowExpensesDetail = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSalesDetail = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.label4 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barbtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuReport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvProfitLossOfDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancelled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExpenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancelled1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCommissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancelled2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSalesAgentContribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCommissionsDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowExpensesDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSalesDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            this.SuspendLayout();
            // 
            // gvProfitLossOfDocument
            // 
            resources.ApplyResources(this.gvProfitLossOfDocument, "gvProfitLossOfDocument");
            this.gvProfitLossOfDocument.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType,
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colDebtorName,
            this.colLocalSubtotal1,
            this.colLocalTotalCost1,
            this.colLocalProfit1,
            this.colLocalMargin1,
            this.colCancelled});
            this.gvProfitLossOfDocument.GridControl = this.gctrReport;
            this.gvProfitLossOfDocument.Name = "gvProfitLossOfDocument";
            this.gvProfitLossOfDocument.OptionsBehavior.Editable = false;
            this.gvProfitLossOfDocument.OptionsView.ShowGroupPanel = false;
            this.gvProfitLossOfDocument.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvProfitLossOfDocument_FocusedRowChanged);
            this.gvProfitLossOfDocument.DoubleClick += new System.EventHandler(this.gvProfitLossOfDocument_DoubleClick);
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            // 
            // colLocalSubtotal1
            // 
            resources.ApplyResources(this.colLocalSubtotal1, "colLocalSubtotal1");
            this.colLocalSubtotal1.FieldName = "LocalSubtotal";
            this.colLocalSubtotal1.Name = "colLocalSubtotal1";
            // 
            // colLocalTotalCost1
            // 
            resources.ApplyResources(this.colLocalTotalCost1, "colLocalTotalCost1");
            this.colLocalTotalCost1.FieldName = "LocalTotalCost";
            this.colLocalTotalCost1.Name = "colLocalTotalCost1";
            // 
            // colLocalProfit1
            // 
            resources.ApplyResources(this.colLocalProfit1, "colLocalProfit1");
            this.colLocalProfit1.FieldName = "LocalProfit";
            this.colLocalProfit1.Name = "colLocalProfit1";
            // 
            // colLocalMargin1
            // 
            resources.ApplyResources(this.colLocalMargin1, "colLocalMargin1");
            this.colLocalMargin1.FieldName = "LocalMargin";
            this.colLocalMargin1.Name = "colLocalMargin1";
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemCheckEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            // 
            // repositoryItemCheckEdit_Cancelled
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Cancelled, "repositoryItemCheckEdit_Cancelled");
            this.repositoryItemCheckEdit_Cancelled.AllowFocused = false;
            this.repositoryItemCheckEdit_Cancelled.Name = "repositoryItemCheckEdit_Cancelled";
            this.repositoryItemCheckEdit_Cancelled.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Cancelled.ValueChecked = "T";
            this.repositoryItemCheckEdit_Cancelled.ValueUnchecked = "F";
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
            gridLevelNode1.LevelTemplate = this.gvProfitLossOfDocument;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = this.gvExpenses;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode3.LevelTemplate = this.gvCommissions;
            gridLevelNode3.RelationName = "Level3";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2,
            gridLevelNode3});
            this.gctrReport.MainView = this.gvSalesAgentContribution;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Cancelled,
            this.repositoryItemCheckEdit_Cancelled1,
            this.repositoryItemCheckEdit_Cancelled2});
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvExpenses,
            this.gvCommissions,
            this.gvSalesAgentContribution,
            this.gvProfitLossOfDocument});
            // 
            // gvExpenses
            // 
            resources.ApplyResources(this.gvExpenses, "gvExpenses");
            this.gvExpenses.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType1,
            this.colDocNo1,
            this.colDocDate1,
            this.coDescription,
            this.colExpenses1,
            this.colCancelled1});
            this.gvExpenses.GridControl = this.gctrReport;
            this.gvExpenses.Name = "gvExpenses";
            this.gvExpenses.OptionsBehavior.Editable = false;
            this.gvExpenses.OptionsView.ShowGroupPanel = false;
            this.gvExpenses.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvExpenses_FocusedRowChanged);
            this.gvExpenses.DoubleClick += new System.EventHandler(this.gvExpenses_DoubleClick);
            // 
            // colDocType1
            // 
            resources.ApplyResources(this.colDocType1, "colDocType1");
            this.colDocType1.FieldName = "DocType";
            this.colDocType1.Name = "colDocType1";
            // 
            // colDocNo1
            // 
            resources.ApplyResources(this.colDocNo1, "colDocNo1");
            this.colDocNo1.FieldName = "DocNo";
            this.colDocNo1.Name = "colDocNo1";
            // 
            // colDocDate1
            // 
            resources.ApplyResources(this.colDocDate1, "colDocDate1");
            this.colDocDate1.FieldName = "DocDate";
            this.colDocDate1.Name = "colDocDate1";
            // 
            // coDescription
            // 
            resources.ApplyResources(this.coDescription, "coDescription");
            this.coDescription.FieldName = "Description";
            this.coDescription.Name = "coDescription";
            // 
            // colExpenses1
            // 
            resources.ApplyResources(this.colExpenses1, "colExpenses1");
            this.colExpenses1.FieldName = "Expenses";
            this.colExpenses1.Name = "colExpenses1";
            // 
            // colCancelled1
            // 
            resources.ApplyResources(this.colCancelled1, "colCancelled1");
            this.colCancelled1.ColumnEdit = this.repositoryItemCheckEdit_Cancelled1;
            this.colCancelled1.FieldName = "Cancelled";
            this.colCancelled1.Name = "colCancelled1";
            // 
            // repositoryItemCheckEdit_Cancelled1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Cancelled1, "repositoryItemCheckEdit_Cancelled1");
            this.repositoryItemCheckEdit_Cancelled1.AllowFocused = false;
            this.repositoryItemCheckEdit_Cancelled1.Name = "repositoryItemCheckEdit_Cancelled1";
            this.repositoryItemCheckEdit_Cancelled1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Cancelled1.ValueChecked = "T";
            this.repositoryItemCheckEdit_Cancelled1.ValueUnchecked = "F";
            // 
            // gvCommissions
            // 
            resources.ApplyResources(this.gvCommissions, "gvCommissions");
            this.gvCommissions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType2,
            this.colDocNo2,
            this.colDocDate2,
            this.colDescription1,
            this.colCommissions1,
            this.colCancelled2});
            this.gvCommissions.GridControl = this.gctrReport;
            this.gvCommissions.Name = "gvCommissions";
            this.gvCommissions.OptionsBehavior.Editable = false;
            this.gvCommissions.OptionsView.ShowGroupPanel = false;
            this.gvCommissions.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvCommissions_FocusedRowChanged);
            this.gvCommissions.DoubleClick += new System.EventHandler(this.gvCommissions_DoubleClick);
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "DocType";
            this.colDocType2.Name = "colDocType2";
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            // 
            // colCommissions1
            // 
            resources.ApplyResources(this.colCommissions1, "colCommissions1");
            this.colCommissions1.FieldName = "Commissions";
            this.colCommissions1.Name = "colCommissions1";
            // 
            // colCancelled2
            // 
            resources.ApplyResources(this.colCancelled2, "colCancelled2");
            this.colCancelled2.ColumnEdit = this.repositoryItemCheckEdit_Cancelled2;
            this.colCancelled2.FieldName = "Cancelled";
            this.colCancelled2.Name = "colCancelled2";
            // 
            // repositoryItemCheckEdit_Cancelled2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Cancelled2, "repositoryItemCheckEdit_Cancelled2");
            this.repositoryItemCheckEdit_Cancelled2.AllowFocused = false;
            this.repositoryItemCheckEdit_Cancelled2.Name = "repositoryItemCheckEdit_Cancelled2";
            this.repositoryItemCheckEdit_Cancelled2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Cancelled2.ValueChecked = "T";
            this.repositoryItemCheckEdit_Cancelled2.ValueUnchecked = "F";
            // 
            // gvSalesAgentContribution
            // 
            resources.ApplyResources(this.gvSalesAgentContribution, "gvSalesAgentContribution");
            this.gvSalesAgentContribution.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSalesAgent,
            this.colSalesAgentDescription,
            this.colSales,
            this.Cost,
            this.colGrossProfit,
            this.colGrossProfitMargin,
            this.colExpenses,
            this.colCommissions,
            this.colContributions,
            this.colContributionsMargin});
            this.gvSalesAgentContribution.GridControl = this.gctrReport;
            this.gvSalesAgentContribution.Name = "gvSalesAgentContribution";
            this.gvSalesAgentContribution.OptionsBehavior.Editable = false;
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            // 
            // colSalesAgentDescription
            // 
            resources.ApplyResources(this.colSalesAgentDescription, "colSalesAgentDescription");
            this.colSalesAgentDescription.FieldName = "SalesAgentDescription";
            this.colSalesAgentDescription.Name = "colSalesAgentDescription";
            // 
            // colSales
            // 
            resources.ApplyResources(this.colSales, "colSales");
            this.colSales.FieldName = "Sales";
            this.colSales.Name = "colSales";
            // 
            // Cost
            // 
            resources.ApplyResources(this.Cost, "Cost");
            this.Cost.FieldName = "Cost";
            this.Cost.Name = "Cost";
            // 
            // colGrossProfit
            // 
            resources.ApplyResources(this.colGrossProfit, "colGrossProfit");
            this.colGrossProfit.FieldName = "GrossProfit";
            this.colGrossProfit.Name = "colGrossProfit";
            // 
            // colGrossProfitMargin
            // 
            resources.ApplyResources(this.colGrossProfitMargin, "colGrossProfitMargin");
            this.colGrossProfitMargin.FieldName = "GrossProfitMargin";
            this.colGrossProfitMargin.Name = "colGrossProfitMargin";
            // 
            // colExpenses
            // 
            resources.ApplyResources(this.colExpenses, "colExpenses");
            this.colExpenses.FieldName = "Expenses";
            this.colExpenses.Name = "colExpenses";
            // 
            // colCommissions
            // 
            resources.ApplyResources(this.colCommissions, "colCommissions");
            this.colCommissions.FieldName = "Commissions";
            this.colCommissions.Name = "colCommissions";
            // 
            // colContributions
            // 
            resources.ApplyResources(this.colContributions, "colContributions");
            this.colContributions.FieldName = "Contributions";
            this.colContributions.Name = "colContributions";
            // 
            // colContributionsMargin
            // 
            resources.ApplyResources(this.colContributionsMargin, "colContributionsMargin");
            this.colContributionsMargin.FieldName = "ContributionsMargin";
            this.colContributionsMargin.Name = "colContributionsMargin";
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.sbtnCommissions);
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbOther);
            this.panelCriteria.Controls.Add(this.gbFilter);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // sbtnCommissions
            // 
            resources.ApplyResources(this.sbtnCommissions, "sbtnCommissions");
            this.sbtnCommissions.Name = "sbtnCommissions";
            this.sbtnCommissions.Click += new System.EventHandler(this.sbtnCommissions_Click);
            // 
            // gbReport
            // 
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Controls.Add(this.cbDetailSortBy);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.label5);
            this.gbReport.Name = "gbReport";
            // 
            // cbDetailSortBy
            // 
            resources.ApplyResources(this.cbDetailSortBy, "cbDetailSortBy");
            this.cbDetailSortBy.Name = "cbDetailSortBy";
            this.cbDetailSortBy.Properties.AccessibleDescription = resources.GetString("cbDetailSortBy.Properties.AccessibleDescription");
            this.cbDetailSortBy.Properties.AccessibleName = resources.GetString("cbDetailSortBy.Properties.AccessibleName");
            this.cbDetailSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbDetailSortBy.Properties.AutoHeight")));
            this.cbDetailSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDetailSortBy.Properties.Buttons"))))});
            this.cbDetailSortBy.Properties.NullValuePrompt = resources.GetString("cbDetailSortBy.Properties.NullValuePrompt");
            this.cbDetailSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbDetailSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbDetailSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDetailSortBy.SelectedIndexChanged += new System.EventHandler(this.cbDetailSortBy_SelectedIndexChanged);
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // gbOther
            // 
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Controls.Add(this.chkedtShowCommissionsDetail);
            this.gbOther.Controls.Add(this.chkedtShowExpensesDetail);
            this.gbOther.Controls.Add(this.chkedtShowSalesDetail);
            this.gbOther.Name = "gbOther";
            // 
            // chkedtShowCommissionsDetail
            // 
            resources.ApplyResources(this.chkedtShowCommissionsDetail, "chkedtShowCommissionsDetail");
            this.chkedtShowCommissionsDetail.Name = "chkedtShowCommissionsDetail";
            this.chkedtShowCommissionsDetail.Properties.AccessibleDescription = resources.GetString("chkedtShowCommissionsDetail.Properties.AccessibleDescription");
            this.chkedtShowCommissionsDetail.Properties.AccessibleName = resources.GetString("chkedtShowCommissionsDetail.Properties.AccessibleName");
            this.chkedtShowCommissionsDetail.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCommissionsDetail.Properties.AutoHeight")));
            this.chkedtShowCommissionsDetail.Properties.Caption = resources.GetString("chkedtShowCommissionsDetail.Properties.Caption");
            this.chkedtShowCommissionsDetail.Properties.DisplayValueChecked = resources.GetString("chkedtShowCommissionsDetail.Properties.DisplayValueChecked");
            this.chkedtShowCommissionsDetail.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCommissionsDetail.Properties.DisplayValueGrayed");
            this.chkedtShowCommissionsDetail.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCommissionsDetail.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowExpensesDetail
            // 
            resources.ApplyResources(this.chkedtShowExpensesDetail, "chkedtShowExpensesDetail");
            this.chkedtShowExpensesDetail.Name = "chkedtShowExpensesDetail";
            this.chkedtShowExpensesDetail.Properties.AccessibleDescription = resources.GetString("chkedtShowExpensesDetail.Properties.AccessibleDescription");
            this.chkedtShowExpensesDetail.Properties.AccessibleName = resources.GetString("chkedtShowExpensesDetail.Properties.AccessibleName");
            this.chkedtShowExpensesDetail.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowExpensesDetail.Properties.AutoHeight")));
            this.chkedtShowExpensesDetail.Properties.Caption = resources.GetString("chkedtShowExpensesDetail.Properties.Caption");
            this.chkedtShowExpensesDetail.Properties.DisplayValueChecked = resources.GetString("chkedtShowExpensesDetail.Properties.DisplayValueChecked");
            this.chkedtShowExpensesDetail.Properties.DisplayValueGrayed = resources.GetString("chkedtShowExpensesDetail.Properties.DisplayValueGrayed");
            this.chkedtShowExpensesDetail.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowExpensesDetail.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowSalesDetail
            // 
            resources.ApplyResources(this.chkedtShowSalesDetail, "chkedtShowSalesDetail");
            this.chkedtShowSalesDetail.Name = "chkedtShowSalesDetail";
            this.chkedtShowSalesDetail.Properties.AccessibleDescription = resources.GetString("chkedtShowSalesDetail.Properties.AccessibleDescription");
            this.chkedtShowSalesDetail.Properties.AccessibleName = resources.GetString("chkedtShowSalesDetail.Properties.AccessibleName");
            this.chkedtShowSalesDetail.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowSalesDetail.Properties.AutoHeight")));
            this.chkedtShowSalesDetail.Properties.Caption = resources.GetString("chkedtShowSalesDetail.Properties.Caption");
            this.chkedtShowSalesDetail.Properties.DisplayValueChecked = resources.GetString("chkedtShowSalesDetail.Properties.DisplayValueChecked");
            this.chkedtShowSalesDetail.Properties.DisplayValueGrayed = resources.GetString("chkedtShowSalesDetail.Properties.DisplayValueGrayed");
            this.chkedtShowSalesDetail.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowSalesDetail.Properties.DisplayValueUnchecked");
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.cbCancelledOption);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Name = "gbFilter";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.AccessibleDescription = resources.GetString("cbCancelledOption.Properties.AccessibleDescription");
            this.cbCancelledOption.Properties.AccessibleName = resources.GetString("cbCancelledOption.Properties.AccessibleName");
            this.cbCancelledOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledOption.Properties.AutoHeight")));
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.NullValuePrompt = resources.GetString("cbCancelledOption.Properties.NullValuePrompt");
            this.cbCancelledOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.xtraTabControl1);
            this.panelGrid.Name = "panelGrid";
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
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.printButton);
            this.panelBottom.Controls.Add(this.previewButton);
            this.panelBottom.Controls.Add(this.sbtnClose);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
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
            this.barReportOptions,
            this.barbtnViewSourceDocument});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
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
            // barbtnViewSourceDocument
            // 
            resources.ApplyResources(this.barbtnViewSourceDocument, "barbtnViewSourceDocument");
            this.barbtnViewSourceDocument.Id = 3;
            this.barbtnViewSourceDocument.Name = "barbtnViewSourceDocument";
            this.barbtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnViewSourceDocument_ItemClick);
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnViewSourceDocument)});
            this.popupMenuReport.Manager = this.barManager1;
            this.popupMenuReport.Name = "popupMenuReport";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Sales_Agent_Contribution_Repor.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormSalesAgentContribution
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormSalesAgentContribution";
            this.Activated += new System.EventHandler(this.FormSalesAgentContribution_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSalesAgentContribution_FormClosed);
            this.Load += new System.EventHandler(this.FormSalesAgentContribution_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSalesAgentContribution_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvProfitLossOfDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancelled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExpenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancelled1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCommissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancelled2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSalesAgentContribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCommissionsDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowExpensesDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSalesDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Initialize Settings

        /// <summary>
        /// Loads the sort, cancelled, show-criteria and commission-detail controls from the
        /// helper's Criteria. Also initializes the sales agent selector with the Criteria's
        /// SalesAgentFilter.
        /// </summary>
        private void InitializeUserControls()
        {
            // Initial Sorting
            this.cbDetailSortBy.SelectedIndex = (int)myFormHelper.Criteria.DetailSortBy;

            // Cancelled Option
            this.cbCancelledOption.SelectedIndex = (int)myFormHelper.Criteria.IsPrintCancelled;

            // Criteria
            this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.ShowCriteria;

            this.ucSalesAgentSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.SalesAgentFilter);

            // The inquiry validation uses these aliases, so this method must run before any
            // inquiry.
            this.myFromDateEdit = this.dateEditFrom;
            this.myToDateEdit = this.dateEditTo;

            // Show Commissions Detail
            this.chkedtShowCommissionsDetail.Checked = this.myFormHelper.Criteria.ShowCommissionsDetail;
        }

        /// <summary>
        /// Loads the sales and expenses detail check boxes from Criteria. GetGroupSortCriteria then
        /// writes the sort index, the show-criteria flag and both dates back into Criteria so they
        /// match the controls.
        /// </summary>
        private void InitializeSettings()
        {

            // Show Sales Detail
            this.chkedtShowSalesDetail.Checked = this.myFormHelper.Criteria.ShowSalesDetail;

            // Show Expenses Detail
            this.chkedtShowExpensesDetail.Checked = this.myFormHelper.Criteria.ShowExpensesDetail;

            // Criteria
            this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.ShowCriteria;

            GetGroupSortCriteria();
        }

        /// <summary>
        /// Maps grid field names to Currency, Percent or Date kinds, then runs InitControls over
        /// the whole form. A field added to a grid without an entry here is left out of this
        /// mapping.
        /// </summary>
        private void InitializeFormControl()
        {
            // The second argument is passed as false; its effect is inside FormControlUtil.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControl = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);

            formControl.AddField("LocalSubtotal", "Currency");
            formControl.AddField("LocalTotalCost", "Currency");
            formControl.AddField("LocalProfit", "Currency");
            formControl.AddField("LocalMargin", "Percent");

            formControl.AddField("Sales", "Currency");
            formControl.AddField("Cost", "Currency");
            formControl.AddField("GrossProfit", "Currency");
            formControl.AddField("GrossProfitMargin", "Percent");
            formControl.AddField("Expenses", "Currency");
            formControl.AddField("Commissions", "Currency");
            formControl.AddField("Contributions", "Currency");
            formControl.AddField("ContributionsMargin", "Percent");

            formControl.AddField("DocDate", "Date");

            formControl.InitControls(this);
        }

        #endregion

        #region GetGroupSortCriteria

        /// <summary>
        /// Copies the sort choice, the show-criteria flag and the date range from the controls into
        /// Criteria. Both dates are cut to their Date part, so any time of day is dropped. Inquiry,
        /// preview, print and design call this first, so the helper sees current control values.
        /// </summary>
        private void GetGroupSortCriteria()
        {
            this.myFormHelper.Criteria.DetailSortBy = (SalesAgentContributionSortByOption)this.cbDetailSortBy.SelectedIndex;
            this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            this.myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.EndDate = this.dateEditTo.DateTime.Date;
        }

        #endregion

        #region GoToDocument

        /// <summary>
        /// Opens the document behind the focused row of whichever grid view has focus; used for
        /// sales detail rows. The row's data table must carry DocType and DocKey columns, although
        /// DocKey is not shown as a grid column. With no data row, nothing happens.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView detailView = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gctrReport.FocusedView;
            DataRow dr = detailView.GetDataRow(detailView.FocusedRowHandle);

            if (null != dr)
            {
                string docType = dr["DocType"].ToString();

                if (docType == "IV")
                {
                    docType = "IV";
                }
                else if (docType == "DN")
                {
                    docType = "DN";
                }
                else if (docType == "CS")
                {
                    docType = "CS";
                }
                else if (docType == "CN")
                {
                    docType = "CN";
                }

                long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);

                DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Same lookup as GoToDocument, for rows of an expenses detail view. It reads the focused
        /// grid view, so the expenses view must hold focus.
        /// </summary>
        private void GoToDocumentExpenses()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView detailView = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gctrReport.FocusedView;
            DataRow dr = detailView.GetDataRow(detailView.FocusedRowHandle);

            if (null != dr)
            {
                string docType = dr["DocType"].ToString();

                if (docType == "JE")
                {
                    docType = "JE";
                }
                else if (docType == "OR")
                {
                    docType = "OR";
                }
                else if (docType == "PV")
                {
                    docType = "PV";
                }

                long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);

                DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Same lookup as GoToDocument, for rows of a commissions detail view, again through the
        /// focused grid view.
        /// </summary>
        private void GoToDocumentCommissions()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView detailView = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gctrReport.FocusedView;
            DataRow dr = detailView.GetDataRow(detailView.FocusedRowHandle);

            if (null != dr)
            {
                string docType = dr["DocType"].ToString();

                if (docType == "JE")
                {
                    docType = "JE";
                }
                else if (docType == "OR")
                {
                    docType = "OR";
                }
                else if (docType == "PV")
                {
                    docType = "PV";
                }

                long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);

                DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }
        }

        #endregion

        #region RefreshDesignReport
        /// <summary>
        /// Shows the Design Report menu item only to users with the TOOLS_RPT_SHOW right.
        /// Visibility is separate from Enabled, which stays false until the first inquiry.
        /// </summary>
        void RefreshDesignReport()
        {
            bool isDesigning = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isDesigning);
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Reads the commission account list from the registry and rewrites it as comma-separated
        /// quoted items, doubling any single quote inside an item. For example, "A1,O'B" becomes
        /// "'A1','O''B'". The loop adds a comma after every item, and the last comma is then cut
        /// off.
        /// </summary>
        private void FormSalesAgentContribution_Load(object sender, EventArgs e)
        {
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);
            this.myFormHelper.CommissionList = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.CommissionAccountList());

            // Items are not trimmed, so a space after a comma stays part of the next item.
            string[] commissionList = this.myFormHelper.CommissionList.Split(',');

            this.myFormHelper.CommissionList = "";

            foreach (var item in commissionList)
            {
                myFormHelper.CommissionList += "'" + item.Replace("'", "''") + "',";
            }
            if (this.myFormHelper.CommissionList.EndsWith(","))
            {
                this.myFormHelper.CommissionList = this.myFormHelper.CommissionList.Substring(0, this.myFormHelper.CommissionList.Length - 1);
            }
        }

        /// <summary>
        /// Checks the dates, copies every control into Criteria, runs the query, binds the result,
        /// and sets up the detail levels and sort order. If a date check fails, it returns before
        /// any query runs.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Fiscal Year Verification
            DateTime fiscalYearFirstDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartDate;

            // From may not fall before the fiscal year's actual data start. The edit is reset to
            // that start and focused, so a second click runs with the corrected date.
            if (myFromDateEdit.DateTime < fiscalYearFirstDate)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesAgentContributionStringId.ErrorMessage_ValueDateRangeIncorrectly, new object[] { fiscalYearFirstDate.ToLongDateString() }));
                myFromDateEdit.DateTime = fiscalYearFirstDate;
                myFromDateEdit.Focus();
                return;
            }

            // Equal From and To dates are accepted; only a From date later than To is rejected.
            if (myFromDateEdit.DateTime > myToDateEdit.DateTime)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesAgentContributionStringId.ErrorMessage_DateRangeIncorrectly));
                myFromDateEdit.Focus();
                return;
            }

            GetGroupSortCriteria();

            this.myFormHelper.Criteria.ShowSalesDetail = this.chkedtShowSalesDetail.Checked;
            this.myFormHelper.Criteria.ShowExpensesDetail = this.chkedtShowExpensesDetail.Checked;
            this.myFormHelper.Criteria.ShowCommissionsDetail = this.chkedtShowCommissionsDetail.Checked;

            // The combo index is cast straight to the enum, so the item order must match it.
            this.myFormHelper.Criteria.IsPrintCancelled = (CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)cbCancelledOption.SelectedIndex;

            // The helper's ReportOptions step runs once Criteria is complete and before the query.
            myFormHelper.ReportOptions();

            // The query gets the full DateTime of both edits, while Criteria holds only their date
            // parts.
            this.myFormHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime);

            // Binds the helper's result table. ForceInitialize finishes grid set-up before levels
            // are added and columns are sorted.
            gctrReport.DataSource = this.myFormHelper.dtblSalesAgentContribution;
            gctrReport.ForceInitialize();

            // Each checked box adds a named level that uses the matching view as its template, and
            // gives that view a localized caption.
            if (this.chkedtShowSalesDetail.Checked)
            {
                this.gctrReport.LevelTree.Nodes.Add("SalesDetail", this.gvProfitLossOfDocument);
                this.gvProfitLossOfDocument.ViewCaption = Localizer.GetString(SalesAgentContributionStringId.SalesDetails);
            }

            if (this.chkedtShowExpensesDetail.Checked)
            {
                this.gctrReport.LevelTree.Nodes.Add("ExpensesDetail", this.gvExpenses);
                this.gvExpenses.ViewCaption = Localizer.GetString(SalesAgentContributionStringId.ExpensesDetails);
            }

            if (this.chkedtShowCommissionsDetail.Checked)
            {
                this.gctrReport.LevelTree.Nodes.Add("CommissionsDetail", this.gvCommissions);
                this.gvCommissions.ViewCaption = Localizer.GetString(SalesAgentContributionStringId.CommissionsDetails);
            }

            // Index 0 sorts each shown detail by DocNo; any other index sorts by DocDate. The
            // other column's sort is cleared so only one sort applies.
            // cbDetailSortBy_SelectedIndexChanged repeats the same rule when the choice changes
            // later.
            if (cbDetailSortBy.SelectedIndex == 0)
            {
                if (this.chkedtShowSalesDetail.Checked)
                {
                    gvProfitLossOfDocument.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    gvProfitLossOfDocument.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }

                if (this.chkedtShowExpensesDetail.Checked)
                {
                    gvExpenses.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    gvExpenses.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }

                if (this.chkedtShowCommissionsDetail.Checked)
                {
                    gvCommissions.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    gvCommissions.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
            }
            else
            {
                if (this.chkedtShowSalesDetail.Checked)
                {
                    gvProfitLossOfDocument.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    gvProfitLossOfDocument.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }

                if (this.chkedtShowExpensesDetail.Checked)
                {
                    gvExpenses.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    gvExpenses.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }

                if (this.chkedtShowCommissionsDetail.Checked)
                {
                    gvCommissions.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    gvCommissions.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }

            // Preview, design, print and the options toggle are enabled once an inquiry has
            // completed.
            previewButton.Enabled = true;
            barBtnDesignReport.Enabled = true;
            printButton.Enabled = true;
            sbtnToggleOptions.Enabled = true;

            // The readable Criteria text fills the second tab and is also written to the activity
            // log below.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            // Activity Log
            CYDETOR.TelroNex.ActivityStream.Activity.Log(
                myDBSetting, "", 0, 0, Localizer.GetString(SalesAgentContributionStringId.InquiredSalesAgentContribution,
                new object[] { myUserAuthentication.LoginUserID }), myFormHelper.Criteria.ReadableText);

            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Shows or hides the filter panel and sets the button text to the opposite action.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;

            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(SalesAgentContributionStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(SalesAgentContributionStringId.Code_ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so these keys work from any control: F9 inquiry, F8 preview, F7 print
        /// and F6 options toggle. Each acts only while its button is enabled.
        /// </summary>
        private void FormSalesAgentContribution_KeyDown(object sender, KeyEventArgs e)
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

        /// <summary>
        /// Lets the user pick commission accounts in FormCommissions. After the dialog closes, it
        /// rebuilds the helper's list from the dialog's comma-separated value, quoted the same way
        /// as in the Load handler. This replaces the registry list for later inquiries.
        /// </summary>
        private void sbtnCommissions_Click(object sender, EventArgs e)
        {
            using (FormCommissions frm = new FormCommissions(myDBSetting))
            {
                frm.ShowDialog();
                string[] commissionList = frm.ComissionList.Split(',');

                myFormHelper.CommissionList = "";

                foreach (var item in commissionList)
                {
                    myFormHelper.CommissionList += "'" + item.Replace("'", "''") + "',";
                }
                if (this.myFormHelper.CommissionList.EndsWith(","))
                {
                    this.myFormHelper.CommissionList = this.myFormHelper.CommissionList.Substring(0, this.myFormHelper.CommissionList.Length - 1);
                }
            }
        }

        /// <summary>
        /// Copies the current controls into Criteria before the helper opens the report designer.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GetGroupSortCriteria();
            this.myFormHelper.DesignReport();
        }

        /// <summary>
        /// Edits the helper's report option in the shared option dialog, then saves it through the
        /// helper.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(this.myFormHelper.ReportOption);
            this.myFormHelper.SaveReportOption();
        }

        #endregion

        #region DetailSortBy

        /// <summary>
        /// Reapplies the DocNo or DocDate sort to the detail views when the choice changes, without
        /// a new inquiry. It reads the check boxes as they stand now, not as they were at the last
        /// inquiry.
        /// </summary>
        private void cbDetailSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDetailSortBy.SelectedIndex == 0)
            {
                if (this.chkedtShowSalesDetail.Checked)
                {
                    gvProfitLossOfDocument.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    gvProfitLossOfDocument.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }

                if (this.chkedtShowExpensesDetail.Checked)
                {
                    gvExpenses.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    gvExpenses.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }

                if (this.chkedtShowCommissionsDetail.Checked)
                {
                    gvCommissions.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    gvCommissions.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
            }
            else
            {
                if (this.chkedtShowSalesDetail.Checked)
                {
                    gvProfitLossOfDocument.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    gvProfitLossOfDocument.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }

                if (this.chkedtShowExpensesDetail.Checked)
                {
                    gvExpenses.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    gvExpenses.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }

                if (this.chkedtShowCommissionsDetail.Checked)
                {
                    gvCommissions.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    gvCommissions.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }
        }

        #endregion

        #region Detail View Event Handling

        /// <summary>
        /// Opens the sales document only on a left-button double-click over a data row, and only
        /// for users with the SYS_BHV_DRILLDOWN right. The mouse helper is what rules out other
        /// buttons.
        /// </summary>
        private void gvProfitLossOfDocument_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            var gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender);

            if (gridHitInfo.InRow &&
                this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Enables View Source Document while this view has any row. The expenses and commissions
        /// views have identical handlers.
        /// </summary>
        private void gvProfitLossOfDocument_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            bool hasRow = view.RowCount > 0;

            if (this.barbtnViewSourceDocument != null)
            {
                this.barbtnViewSourceDocument.Enabled = hasRow;
            }
        }

        /// <summary>
        /// Runs for every barManager1 popup but acts only on popupMenuReport. Without the
        /// drill-down right the menu is cancelled. A hit on a row shows View Source Document. A hit
        /// outside rows, the column panel and the group panel shows the menu with that item hidden.
        /// A hit on a column or group panel, or no hit info at all, cancels the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != this.popupMenuReport)
            {
                return;
            }

            if (!this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // A new view object is passed by ref to the hit-test helper along with the grid.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(this.gctrReport, ref gridView);

            if (gridHitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            if (gridHitInfo.InRow)
            {
                this.barbtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (!gridHitInfo.InColumnPanel && !gridHitInfo.InGroupPanel)
            {
                this.barbtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Detail views shown on screen come from the level templates, so SourceView is compared
        /// with each template to pick the matching lookup. Any other view, including sales detail,
        /// goes to GoToDocument.
        /// </summary>
        private void barbtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.BaseView sourceView = this.gctrReport.FocusedView.SourceView;

            if (sourceView == this.gvExpenses)
            {
                GoToDocumentExpenses();
            }
            else if (sourceView == this.gvCommissions)
            {
                GoToDocumentCommissions();
            }
            else
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Same drill-down rule as the sales detail view, opening an expenses document.
        /// </summary>
        private void gvExpenses_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            var gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender);

            if (gridHitInfo.InRow &&
                this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocumentExpenses();
            }
        }

        /// <summary>
        /// Same row check as the sales detail view, for the expenses view.
        /// </summary>
        private void gvExpenses_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            bool hasRow = view.RowCount > 0;

            if (this.barbtnViewSourceDocument != null)
            {
                this.barbtnViewSourceDocument.Enabled = hasRow;
            }
        }

        /// <summary>
        /// Same drill-down rule as the sales detail view, opening a commissions document.
        /// </summary>
        private void gvCommissions_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            var gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender);

            if (gridHitInfo.InRow &&
                this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocumentCommissions();
            }
        }

        /// <summary>
        /// Same row check as the sales detail view, for the commissions view.
        /// </summary>
        private void gvCommissions_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            bool hasRow = view.RowCount > 0;

            if (this.barbtnViewSourceDocument != null)
            {
                this.barbtnViewSourceDocument.Enabled = hasRow;
            }
        }

        #endregion

        #region FormSalesAgentContribution_Activated

        /// <summary>
        /// The sales agent selector rebuilds its lookup each time the form is activated.
        /// </summary>
        private void FormSalesAgentContribution_Activated(object sender, EventArgs e)
        {
            ucSalesAgentSelector1.RefreshLookupEditBuilder();
        }

        #endregion

        #region Print and Preview Report

        /// <summary>
        /// With no bound data, it runs an inquiry first by clicking the button, then checks the
        /// preview right. Criteria is refreshed from the controls, and the report is built from the
        /// helper's designer data source with the Criteria text. The wait cursor is restored in
        /// finally, even if the report call throws.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_AGENT_CONTRIBUTION_PREVIEW", this))
            {
                return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GetGroupSortCriteria();
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesAgentContributionStringId.SalesAgentContributionReport), "INV_SALES_AGENT_CONTRIBUTION_PRINT", "INV_SALES_AGENT_CONTRIBUTION_EXPORT", this.myFormHelper.Criteria.ReadableText);
                ReportTool.PreviewReport("Sales Agent Contribution", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, false, this.myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Same flow as preview, using the print right and PrintReport.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_AGENT_CONTRIBUTION_PRINT", this))
            {
                return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GetGroupSortCriteria();

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesAgentContributionStringId.SalesAgentContributionReport), "INV_SALES_AGENT_CONTRIBUTION_PRINT", "INV_SALES_AGENT_CONTRIBUTION_EXPORT", this.myFormHelper.Criteria.ReadableText);
                ReportTool.PrintReport("Sales Agent Contribution", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, this.myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        #endregion
        #region FormSalesAgentContribution_FormClosed

        /// <summary>
        /// Saves the helper's settings on close. Any exception from saving is swallowed so closing
        /// still completes, and the helper reference is cleared afterwards.
        /// </summary>
        private void FormSalesAgentContribution_FormClosed(object sender, FormClosedEventArgs e)
        {
           
            if (this.myFormHelper != null)
            {
                try
                {
                    this.myFormHelper.SaveSetting();
                }
                catch
                {
                    // do nothing
                }
                this.myFormHelper = null;
            }
        }

        #endregion
    }
}
