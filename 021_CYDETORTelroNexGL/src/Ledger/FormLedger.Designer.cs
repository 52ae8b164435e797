namespace CYDETOR.TelroNex.GL.Ledger
{
    partial class FormLedger
    {
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
        private CYDETOR.TelroNex.FilterUI.UCControlAccountSelector ucControlAccountSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLedgerAccountSelector ucLedgerAccountSelector1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.CheckEdit checkEditShowDepartment;
        private DevExpress.XtraEditors.CheckEdit checkEditShowProject;
        private DevExpress.XtraEditors.CheckEdit ckEdtAddProfitToRetainedEarning;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowCriteriaInReport;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowDEAccDescription;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowDebtorCreditorControlOnly;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowRefNo2;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowTransactionDescription;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowZeroBalance;
        private DevExpress.XtraEditors.CheckEdit ckEdtStartNewPage;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtLedgerType;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.GroupControl grpBxFilterOptions;
        private DevExpress.XtraEditors.GroupControl grpBxReportOptions;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colCR;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDEAccDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDEAccDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDR;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeCR;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeDR;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgCR;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDR;
        private DevExpress.XtraGrid.Columns.GridColumn colProjDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colProjDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colSubAccDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colSubAccDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colSubAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLedger));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.grpBxReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtStartNewPage = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowCriteriaInReport = new DevExpress.XtraEditors.CheckEdit();
            this.grpBxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtAddProfitToRetainedEarning = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.ucControlAccountSelector1 = new CYDETOR.TelroNex.FilterUI.UCControlAccountSelector();
            this.ckEdtShowRefNo2 = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowDEAccDescription = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowDebtorCreditorControlOnly = new DevExpress.XtraEditors.CheckEdit();
            this.ucLedgerAccountSelector1 = new CYDETOR.TelroNex.FilterUI.UCLedgerAccountSelector();
            this.cbEdtLedgerType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ckEdtShowTransactionDescription = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.checkEditShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.checkEditShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDEAccDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDEAccDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubAccDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubAccDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxReportOptions)).BeginInit();
            this.grpBxReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtStartNewPage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowCriteriaInReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).BeginInit();
            this.grpBxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAddProfitToRetainedEarning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowRefNo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDEAccDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDebtorCreditorControlOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtLedgerType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowTransactionDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.grpBxReportOptions);
            this.panelCriteria.Controls.Add(this.grpBxFilterOptions);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // grpBxReportOptions
            // 
            this.grpBxReportOptions.Controls.Add(this.ckEdtStartNewPage);
            this.grpBxReportOptions.Controls.Add(this.ckEdtShowCriteriaInReport);
            resources.ApplyResources(this.grpBxReportOptions, "grpBxReportOptions");
            this.grpBxReportOptions.Name = "grpBxReportOptions";
            // 
            // ckEdtStartNewPage
            // 
            resources.ApplyResources(this.ckEdtStartNewPage, "ckEdtStartNewPage");
            this.ckEdtStartNewPage.Name = "ckEdtStartNewPage";
            this.ckEdtStartNewPage.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtStartNewPage.Properties.Appearance.BackColor")));
            this.ckEdtStartNewPage.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtStartNewPage.Properties.Caption = resources.GetString("ckEdtStartNewPage.Properties.Caption");
            this.ckEdtStartNewPage.CheckedChanged += new System.EventHandler(this.ckEdtStartNewPage_CheckedChanged);
            // 
            // ckEdtShowCriteriaInReport
            // 
            resources.ApplyResources(this.ckEdtShowCriteriaInReport, "ckEdtShowCriteriaInReport");
            this.ckEdtShowCriteriaInReport.Name = "ckEdtShowCriteriaInReport";
            this.ckEdtShowCriteriaInReport.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowCriteriaInReport.Properties.Appearance.BackColor")));
            this.ckEdtShowCriteriaInReport.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowCriteriaInReport.Properties.Caption = resources.GetString("ckEdtShowCriteriaInReport.Properties.Caption");
            this.ckEdtShowCriteriaInReport.CheckedChanged += new System.EventHandler(this.ckEdtShowCriteriaInReport_CheckedChanged);
            // 
            // grpBxFilterOptions
            // 
            this.grpBxFilterOptions.Controls.Add(this.ckEdtAddProfitToRetainedEarning);
            this.grpBxFilterOptions.Controls.Add(this.label1);
            this.grpBxFilterOptions.Controls.Add(this.ucControlAccountSelector1);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowRefNo2);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowDEAccDescription);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowZeroBalance);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowDebtorCreditorControlOnly);
            this.grpBxFilterOptions.Controls.Add(this.ucLedgerAccountSelector1);
            this.grpBxFilterOptions.Controls.Add(this.cbEdtLedgerType);
            this.grpBxFilterOptions.Controls.Add(this.dateEditTo);
            this.grpBxFilterOptions.Controls.Add(this.label8);
            this.grpBxFilterOptions.Controls.Add(this.label3);
            this.grpBxFilterOptions.Controls.Add(this.dateEditFrom);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowTransactionDescription);
            this.grpBxFilterOptions.Controls.Add(this.label2);
            this.grpBxFilterOptions.Controls.Add(this.ucProjectSelector1);
            this.grpBxFilterOptions.Controls.Add(this.checkEditShowDepartment);
            this.grpBxFilterOptions.Controls.Add(this.label4);
            this.grpBxFilterOptions.Controls.Add(this.checkEditShowProject);
            this.grpBxFilterOptions.Controls.Add(this.ucDepartmentSelector1);
            resources.ApplyResources(this.grpBxFilterOptions, "grpBxFilterOptions");
            this.grpBxFilterOptions.Name = "grpBxFilterOptions";
            // 
            // ckEdtAddProfitToRetainedEarning
            // 
            resources.ApplyResources(this.ckEdtAddProfitToRetainedEarning, "ckEdtAddProfitToRetainedEarning");
            this.ckEdtAddProfitToRetainedEarning.Name = "ckEdtAddProfitToRetainedEarning";
            this.ckEdtAddProfitToRetainedEarning.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtAddProfitToRetainedEarning.Properties.Appearance.BackColor")));
            this.ckEdtAddProfitToRetainedEarning.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtAddProfitToRetainedEarning.Properties.Caption = resources.GetString("ckEdtAddProfitToRetainedEarning.Properties.Caption");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // ucControlAccountSelector1
            // 
            resources.ApplyResources(this.ucControlAccountSelector1, "ucControlAccountSelector1");
            this.ucControlAccountSelector1.Name = "ucControlAccountSelector1";
            // 
            // ckEdtShowRefNo2
            // 
            resources.ApplyResources(this.ckEdtShowRefNo2, "ckEdtShowRefNo2");
            this.ckEdtShowRefNo2.Name = "ckEdtShowRefNo2";
            this.ckEdtShowRefNo2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowRefNo2.Properties.Appearance.BackColor")));
            this.ckEdtShowRefNo2.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowRefNo2.Properties.Caption = resources.GetString("ckEdtShowRefNo2.Properties.Caption");
            // 
            // ckEdtShowDEAccDescription
            // 
            resources.ApplyResources(this.ckEdtShowDEAccDescription, "ckEdtShowDEAccDescription");
            this.ckEdtShowDEAccDescription.Name = "ckEdtShowDEAccDescription";
            this.ckEdtShowDEAccDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowDEAccDescription.Properties.Appearance.BackColor")));
            this.ckEdtShowDEAccDescription.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowDEAccDescription.Properties.Caption = resources.GetString("ckEdtShowDEAccDescription.Properties.Caption");
            this.ckEdtShowDEAccDescription.CheckedChanged += new System.EventHandler(this.ckEdtShowDEAccDescription_CheckedChanged);
            // 
            // ckEdtShowZeroBalance
            // 
            resources.ApplyResources(this.ckEdtShowZeroBalance, "ckEdtShowZeroBalance");
            this.ckEdtShowZeroBalance.Name = "ckEdtShowZeroBalance";
            this.ckEdtShowZeroBalance.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowZeroBalance.Properties.Appearance.BackColor")));
            this.ckEdtShowZeroBalance.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowZeroBalance.Properties.Caption = resources.GetString("ckEdtShowZeroBalance.Properties.Caption");
            this.ckEdtShowZeroBalance.CheckedChanged += new System.EventHandler(this.ckEdtShowZeroBalance_CheckedChanged);
            // 
            // ckEdtShowDebtorCreditorControlOnly
            // 
            resources.ApplyResources(this.ckEdtShowDebtorCreditorControlOnly, "ckEdtShowDebtorCreditorControlOnly");
            this.ckEdtShowDebtorCreditorControlOnly.Name = "ckEdtShowDebtorCreditorControlOnly";
            this.ckEdtShowDebtorCreditorControlOnly.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowDebtorCreditorControlOnly.Properties.Appearance.BackColor")));
            this.ckEdtShowDebtorCreditorControlOnly.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowDebtorCreditorControlOnly.Properties.Caption = resources.GetString("ckEdtShowDebtorCreditorControlOnly.Properties.Caption");
            this.ckEdtShowDebtorCreditorControlOnly.CheckedChanged += new System.EventHandler(this.ckEdtShowDebtorCreditorControlOnly_CheckedChanged);
            // 
            // ucLedgerAccountSelector1
            // 
            resources.ApplyResources(this.ucLedgerAccountSelector1, "ucLedgerAccountSelector1");
            this.ucLedgerAccountSelector1.Name = "ucLedgerAccountSelector1";
            // 
            // cbEdtLedgerType
            // 
            resources.ApplyResources(this.cbEdtLedgerType, "cbEdtLedgerType");
            this.cbEdtLedgerType.Name = "cbEdtLedgerType";
            this.cbEdtLedgerType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtLedgerType.Properties.Buttons"))))});
            this.cbEdtLedgerType.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtLedgerType.Properties.Items"),
            resources.GetString("cbEdtLedgerType.Properties.Items1"),
            resources.GetString("cbEdtLedgerType.Properties.Items2"),
            resources.GetString("cbEdtLedgerType.Properties.Items3")});
            this.cbEdtLedgerType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEdtLedgerType.SelectedIndexChanged += new System.EventHandler(this.cbEdtLedgerType_SelectedIndexChanged);
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // ckEdtShowTransactionDescription
            // 
            resources.ApplyResources(this.ckEdtShowTransactionDescription, "ckEdtShowTransactionDescription");
            this.ckEdtShowTransactionDescription.Name = "ckEdtShowTransactionDescription";
            this.ckEdtShowTransactionDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowTransactionDescription.Properties.Appearance.BackColor")));
            this.ckEdtShowTransactionDescription.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowTransactionDescription.Properties.Caption = resources.GetString("ckEdtShowTransactionDescription.Properties.Caption");
            this.ckEdtShowTransactionDescription.CheckedChanged += new System.EventHandler(this.ckEdtShowTransactionDescription_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // ucProjectSelector1
            // 
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // checkEditShowDepartment
            // 
            resources.ApplyResources(this.checkEditShowDepartment, "checkEditShowDepartment");
            this.checkEditShowDepartment.Name = "checkEditShowDepartment";
            this.checkEditShowDepartment.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditShowDepartment.Properties.Appearance.BackColor")));
            this.checkEditShowDepartment.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditShowDepartment.Properties.Caption = resources.GetString("checkEditShowDepartment.Properties.Caption");
            this.checkEditShowDepartment.CheckedChanged += new System.EventHandler(this.checkEditShowDepartment_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // checkEditShowProject
            // 
            resources.ApplyResources(this.checkEditShowProject, "checkEditShowProject");
            this.checkEditShowProject.Name = "checkEditShowProject";
            this.checkEditShowProject.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditShowProject.Properties.Appearance.BackColor")));
            this.checkEditShowProject.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditShowProject.Properties.Caption = resources.GetString("checkEditShowProject.Properties.Caption");
            this.checkEditShowProject.CheckedChanged += new System.EventHandler(this.checkEditShowProject_CheckedChanged);
            // 
            // ucDepartmentSelector1
            // 
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.printButton);
            this.panelButtons.Controls.Add(this.previewButton);
            this.panelButtons.Controls.Add(this.sbtnInquiry);
            this.panelButtons.Controls.Add(this.sbtnClose);
            this.panelButtons.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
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
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTransDate,
            this.colAccNo,
            this.colAccDesc,
            this.colDEAccDesc,
            this.colJournalType,
            this.colAccDesc2,
            this.colDEAccDesc2,
            this.colProjNo,
            this.colDeptNo,
            this.colRefNo1,
            this.colRefNo2,
            this.colDescription,
            this.colHomeDR,
            this.colHomeCR,
            this.colOrgDR,
            this.colOrgCR,
            this.colDR,
            this.colCR,
            this.colBalance,
            this.colProjDescription,
            this.colProjDesc2,
            this.colDeptDescription,
            this.colDeptDesc2,
            this.colCurrencyCode,
            this.colHomeBalance,
            this.colSubAccNo,
            this.colSubAccDescription,
            this.colSubAccDesc2,
            this.colTaxType});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupCount = 1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridView1.GroupSummary"))), resources.GetString("gridView1.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gridView1.GroupSummary2"))), resources.GetString("gridView1.GroupSummary3"))});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAccNo, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTransDate, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colTransDate
            // 
            resources.ApplyResources(this.colTransDate, "colTransDate");
            this.colTransDate.FieldName = "TransDate";
            this.colTransDate.Name = "colTransDate";
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colAccDesc
            // 
            resources.ApplyResources(this.colAccDesc, "colAccDesc");
            this.colAccDesc.FieldName = "AccDescription";
            this.colAccDesc.Name = "colAccDesc";
            // 
            // colDEAccDesc
            // 
            resources.ApplyResources(this.colDEAccDesc, "colDEAccDesc");
            this.colDEAccDesc.FieldName = "DEAccDescription";
            this.colDEAccDesc.Name = "colDEAccDesc";
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            // 
            // colAccDesc2
            // 
            resources.ApplyResources(this.colAccDesc2, "colAccDesc2");
            this.colAccDesc2.FieldName = "AccDesc2";
            this.colAccDesc2.Name = "colAccDesc2";
            // 
            // colDEAccDesc2
            // 
            resources.ApplyResources(this.colDEAccDesc2, "colDEAccDesc2");
            this.colDEAccDesc2.FieldName = "DEAccDesc2";
            this.colDEAccDesc2.Name = "colDEAccDesc2";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colRefNo1
            // 
            resources.ApplyResources(this.colRefNo1, "colRefNo1");
            this.colRefNo1.FieldName = "RefNo1";
            this.colRefNo1.Name = "colRefNo1";
            // 
            // colRefNo2
            // 
            resources.ApplyResources(this.colRefNo2, "colRefNo2");
            this.colRefNo2.FieldName = "RefNo2";
            this.colRefNo2.Name = "colRefNo2";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colHomeDR
            // 
            resources.ApplyResources(this.colHomeDR, "colHomeDR");
            this.colHomeDR.FieldName = "HomeDR";
            this.colHomeDR.Name = "colHomeDR";
            this.colHomeDR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeDR.Summary"))))});
            // 
            // colHomeCR
            // 
            resources.ApplyResources(this.colHomeCR, "colHomeCR");
            this.colHomeCR.FieldName = "HomeCR";
            this.colHomeCR.Name = "colHomeCR";
            this.colHomeCR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeCR.Summary"))))});
            // 
            // colOrgDR
            // 
            resources.ApplyResources(this.colOrgDR, "colOrgDR");
            this.colOrgDR.FieldName = "OrgDR";
            this.colOrgDR.Name = "colOrgDR";
            // 
            // colOrgCR
            // 
            resources.ApplyResources(this.colOrgCR, "colOrgCR");
            this.colOrgCR.FieldName = "OrgCR";
            this.colOrgCR.Name = "colOrgCR";
            // 
            // colDR
            // 
            resources.ApplyResources(this.colDR, "colDR");
            this.colDR.FieldName = "DR";
            this.colDR.Name = "colDR";
            // 
            // colCR
            // 
            resources.ApplyResources(this.colCR, "colCR");
            this.colCR.FieldName = "CR";
            this.colCR.Name = "colCR";
            // 
            // colBalance
            // 
            resources.ApplyResources(this.colBalance, "colBalance");
            this.colBalance.FieldName = "Balance";
            this.colBalance.Name = "colBalance";
            this.colBalance.OptionsColumn.AllowEdit = false;
            this.colBalance.OptionsColumn.ReadOnly = true;
            // 
            // colProjDescription
            // 
            resources.ApplyResources(this.colProjDescription, "colProjDescription");
            this.colProjDescription.FieldName = "ProjDescription";
            this.colProjDescription.Name = "colProjDescription";
            // 
            // colProjDesc2
            // 
            resources.ApplyResources(this.colProjDesc2, "colProjDesc2");
            this.colProjDesc2.FieldName = "ProjDesc2";
            this.colProjDesc2.Name = "colProjDesc2";
            // 
            // colDeptDescription
            // 
            resources.ApplyResources(this.colDeptDescription, "colDeptDescription");
            this.colDeptDescription.FieldName = "DeptDescription";
            this.colDeptDescription.Name = "colDeptDescription";
            // 
            // colDeptDesc2
            // 
            resources.ApplyResources(this.colDeptDesc2, "colDeptDesc2");
            this.colDeptDesc2.FieldName = "DeptDesc2";
            this.colDeptDesc2.Name = "colDeptDesc2";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colHomeBalance
            // 
            resources.ApplyResources(this.colHomeBalance, "colHomeBalance");
            this.colHomeBalance.FieldName = "HomeBalance";
            this.colHomeBalance.Name = "colHomeBalance";
            this.colHomeBalance.OptionsColumn.AllowEdit = false;
            this.colHomeBalance.OptionsColumn.ReadOnly = true;
            this.colHomeBalance.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeBalance.Summary"))), resources.GetString("colHomeBalance.Summary1"), resources.GetString("colHomeBalance.Summary2"))});
            // 
            // colSubAccNo
            // 
            resources.ApplyResources(this.colSubAccNo, "colSubAccNo");
            this.colSubAccNo.FieldName = "SubAccNo";
            this.colSubAccNo.Name = "colSubAccNo";
            // 
            // colSubAccDescription
            // 
            resources.ApplyResources(this.colSubAccDescription, "colSubAccDescription");
            this.colSubAccDescription.FieldName = "SubAccDescription";
            this.colSubAccDescription.Name = "colSubAccDescription";
            // 
            // colSubAccDesc2
            // 
            resources.ApplyResources(this.colSubAccDesc2, "colSubAccDesc2");
            this.colSubAccDesc2.FieldName = "SubAccDesc2";
            this.colSubAccDesc2.Name = "colSubAccDesc2";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl1.Appearance.BackColor")));
            this.tabControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridControl1);
            this.tabPage1.Name = "tabPage1";
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.memoEditCriteria);
            this.tabPage2.Name = "tabPage2";
            resources.ApplyResources(this.tabPage2, "tabPage2");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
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
            this.barBtnViewSourceDocument});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 6;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 2;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 3;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 4;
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
            // barBtnViewSourceDocument
            // 
            resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
            this.barBtnViewSourceDocument.Id = 5;
            this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
            this.barBtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewSourceDocument_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Ledger_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormLedger
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormLedger";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormJournalOfTransaction_Activated);
            this.Load += new System.EventHandler(this.FormLedger_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormJournalOfTransaction_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBxReportOptions)).EndInit();
            this.grpBxReportOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtStartNewPage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowCriteriaInReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).EndInit();
            this.grpBxFilterOptions.ResumeLayout(false);
            this.grpBxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAddProfitToRetainedEarning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowRefNo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDEAccDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDebtorCreditorControlOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtLedgerType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowTransactionDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
