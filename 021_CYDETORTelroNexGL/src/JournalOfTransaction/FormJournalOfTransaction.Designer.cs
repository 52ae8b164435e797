namespace CYDETOR.TelroNex.GL.JournalOfTransaction
{
    partial class FormJournalOfTransaction
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormJournalOfTransaction));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.grpBxReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtStartNewPage = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowCriteriaInReport = new DevExpress.XtraEditors.CheckEdit();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.grpBxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ckEdtShowTransactionDescription = new DevExpress.XtraEditors.CheckEdit();
            this.ucJournalTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCJournalTypeSelector();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.checkEditShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.ucTextSearchEditor1 = new CYDETOR.TelroNex.FilterUI.UCTextSearchEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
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
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).BeginInit();
            this.grpBxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowTransactionDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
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
            this.grpBxReportOptions.Controls.Add(this.cbSortBy);
            this.grpBxReportOptions.Controls.Add(this.label1);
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
            // 
            // ckEdtShowCriteriaInReport
            // 
            resources.ApplyResources(this.ckEdtShowCriteriaInReport, "ckEdtShowCriteriaInReport");
            this.ckEdtShowCriteriaInReport.Name = "ckEdtShowCriteriaInReport";
            this.ckEdtShowCriteriaInReport.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowCriteriaInReport.Properties.Appearance.BackColor")));
            this.ckEdtShowCriteriaInReport.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowCriteriaInReport.Properties.Caption = resources.GetString("ckEdtShowCriteriaInReport.Properties.Caption");
            // 
            // cbSortBy
            // 
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // grpBxFilterOptions
            // 
            this.grpBxFilterOptions.Controls.Add(this.dateEditTo);
            this.grpBxFilterOptions.Controls.Add(this.label8);
            this.grpBxFilterOptions.Controls.Add(this.dateEditFrom);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowTransactionDescription);
            this.grpBxFilterOptions.Controls.Add(this.ucJournalTypeSelector1);
            this.grpBxFilterOptions.Controls.Add(this.label2);
            this.grpBxFilterOptions.Controls.Add(this.labelDate);
            this.grpBxFilterOptions.Controls.Add(this.checkEditShowDepartment);
            this.grpBxFilterOptions.Controls.Add(this.checkEditShowProject);
            this.grpBxFilterOptions.Controls.Add(this.ucDepartmentSelector1);
            this.grpBxFilterOptions.Controls.Add(this.ucProjectSelector1);
            this.grpBxFilterOptions.Controls.Add(this.ucTextSearchEditor1);
            this.grpBxFilterOptions.Controls.Add(this.label4);
            resources.ApplyResources(this.grpBxFilterOptions, "grpBxFilterOptions");
            this.grpBxFilterOptions.Name = "grpBxFilterOptions";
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
            // 
            // ucJournalTypeSelector1
            // 
            resources.ApplyResources(this.ucJournalTypeSelector1, "ucJournalTypeSelector1");
            this.ucJournalTypeSelector1.Name = "ucJournalTypeSelector1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // labelDate
            // 
            resources.ApplyResources(this.labelDate, "labelDate");
            this.labelDate.BackColor = System.Drawing.Color.Transparent;
            this.labelDate.Name = "labelDate";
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
            // ucProjectSelector1
            // 
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // ucTextSearchEditor1
            // 
            resources.ApplyResources(this.ucTextSearchEditor1, "ucTextSearchEditor1");
            this.ucTextSearchEditor1.Name = "ucTextSearchEditor1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.printButton);
            this.panel1.Controls.Add(this.previewButton);
            this.panel1.Controls.Add(this.sbtnInquiry);
            this.panel1.Controls.Add(this.sbtnClose);
            this.panel1.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            this.colJournalType,
            this.colTransDate,
            this.colAccNo,
            this.colAccDesc,
            this.colAccDesc2,
            this.colRefNo1,
            this.colRefNo2,
            this.colDescription,
            this.colHomeDR,
            this.colHomeCR,
            this.colOrgDR,
            this.colOrgCR,
            this.colDR,
            this.colCR,
            this.colHomeAmount,
            this.colProjNo,
            this.colDeptNo,
            this.colCurrencyCode});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupCount = 1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colJournalType, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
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
            // colAccDesc2
            // 
            resources.ApplyResources(this.colAccDesc2, "colAccDesc2");
            this.colAccDesc2.FieldName = "AccDesc2";
            this.colAccDesc2.Name = "colAccDesc2";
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
            // colHomeAmount
            // 
            resources.ApplyResources(this.colHomeAmount, "colHomeAmount");
            this.colHomeAmount.FieldName = "HomeAmount";
            this.colHomeAmount.Name = "colHomeAmount";
            this.colHomeAmount.OptionsColumn.ShowInCustomizationForm = false;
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
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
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
            this.barBtnDesignReport.Enabled = false;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument, true)});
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
            this.panelHeader1.HelpTopicId = "Journal_of_Transaction_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormJournalOfTransaction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormJournalOfTransaction";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormJournalOfTransaction_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormJournalOfTransaction_FormClosed);
            this.Load += new System.EventHandler(this.FormJournalOfTransaction_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormJournalOfTransaction_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBxReportOptions)).EndInit();
            this.grpBxReportOptions.ResumeLayout(false);
            this.grpBxReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtStartNewPage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowCriteriaInReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).EndInit();
            this.grpBxFilterOptions.ResumeLayout(false);
            this.grpBxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowTransactionDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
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

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeDR;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeCR;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDR;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgCR;
        private DevExpress.XtraGrid.Columns.GridColumn colDR;
        private DevExpress.XtraGrid.Columns.GridColumn colCR;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDesc2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label label2;

        private CYDETOR.TelroNex.FilterUI.UCJournalTypeSelector ucJournalTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private CYDETOR.TelroNex.FilterUI.UCTextSearchEditor ucTextSearchEditor1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.CheckEdit checkEditShowDepartment;
        private DevExpress.XtraEditors.CheckEdit checkEditShowProject;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.GroupControl grpBxFilterOptions;
        private DevExpress.XtraEditors.GroupControl grpBxReportOptions;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowCriteriaInReport;
        private DevExpress.XtraEditors.CheckEdit ckEdtStartNewPage;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowTransactionDescription;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
    }
}
