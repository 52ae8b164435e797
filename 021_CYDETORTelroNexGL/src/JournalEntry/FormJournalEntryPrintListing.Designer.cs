namespace CYDETOR.TelroNex.GL.JournalEntry
{
	partial class FormJournalEntryPrintListing
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormJournalEntryPrintListing));
			this.panelTop = new DevExpress.XtraEditors.PanelControl();
			this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
			this.ucJournalEntrySelector1 = new CYDETOR.TelroNex.FilterUI.UCJournalEntrySelector();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
			this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
			this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
			this.label4 = new System.Windows.Forms.Label();
			this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
			this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.gbDetailedGL = new DevExpress.XtraEditors.GroupControl();
			this.chkEditShowControlAccount = new DevExpress.XtraEditors.CheckEdit();
			this.chkEditShowTransDesc = new DevExpress.XtraEditors.CheckEdit();
			this.chkEditShowProject = new DevExpress.XtraEditors.CheckEdit();
			this.chkEditShowDepartment = new DevExpress.XtraEditors.CheckEdit();
			this.panelCenter = new DevExpress.XtraEditors.PanelControl();
			this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.panelBottom = new DevExpress.XtraEditors.PanelControl();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.journalEntryGrid1 = new JournalEntryGrid();
			this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
			this.gbReportOption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).BeginInit();
			this.gbDetailedGL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelCenter)).BeginInit();
			this.panelCenter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
			this.panelBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelTop.Controls.Add(this.cbEditReportType);
			this.panelTop.Controls.Add(this.label8);
			this.panelTop.Controls.Add(this.groupControl1);
			this.panelTop.Controls.Add(this.gbReportOption);
			this.panelTop.Controls.Add(this.gbDetailedGL);
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.Name = "panelTop";
			// 
			// cbEditReportType
			// 
			resources.ApplyResources(this.cbEditReportType, "cbEditReportType");
			this.cbEditReportType.Name = "cbEditReportType";
			this.cbEditReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditReportType.Properties.Buttons"))))});
			this.cbEditReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbEditReportType.SelectedIndexChanged += new System.EventHandler(this.cbEditReportType_SelectedIndexChanged);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.ucCurrencySelector1);
			this.groupControl1.Controls.Add(this.ucJournalEntrySelector1);
			this.groupControl1.Controls.Add(this.label6);
			this.groupControl1.Controls.Add(this.label3);
			this.groupControl1.Controls.Add(this.label2);
			this.groupControl1.Controls.Add(this.label5);
			this.groupControl1.Controls.Add(this.cbCancelledOption);
			this.groupControl1.Controls.Add(this.dateEditFrom);
			this.groupControl1.Controls.Add(this.dateEditTo);
			this.groupControl1.Controls.Add(this.label7);
			this.groupControl1.Controls.Add(this.simpleButtonAdvanceSearch);
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Name = "groupControl1";
			// 
			// ucCurrencySelector1
			// 
			resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
			this.ucCurrencySelector1.Name = "ucCurrencySelector1";
			// 
			// ucJournalEntrySelector1
			// 
			resources.ApplyResources(this.ucJournalEntrySelector1, "ucJournalEntrySelector1");
			this.ucJournalEntrySelector1.Name = "ucJournalEntrySelector1";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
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
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// cbCancelledOption
			// 
			resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
			this.cbCancelledOption.Name = "cbCancelledOption";
			this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
			this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbCancelledOption.SelectedIndexChanged += new System.EventHandler(this.cbCancelledOption_SelectedIndexChanged);
			// 
			// dateEditFrom
			// 
			resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
			this.dateEditFrom.Name = "dateEditFrom";
			this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
			this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// dateEditTo
			// 
			resources.ApplyResources(this.dateEditTo, "dateEditTo");
			this.dateEditTo.Name = "dateEditTo";
			this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
			this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// simpleButtonAdvanceSearch
			// 
			resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
			this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
			this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
			// 
			// gbReportOption
			// 
			this.gbReportOption.Controls.Add(this.label4);
			this.gbReportOption.Controls.Add(this.cbEditGroupBy);
			this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
			this.gbReportOption.Controls.Add(this.cbEditSortBy);
			this.gbReportOption.Controls.Add(this.label1);
			resources.ApplyResources(this.gbReportOption, "gbReportOption");
			this.gbReportOption.Name = "gbReportOption";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// cbEditGroupBy
			// 
			resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
			this.cbEditGroupBy.Name = "cbEditGroupBy";
			this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
			this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
			// 
			// chkEditShowCriteria
			// 
			resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
			this.chkEditShowCriteria.Name = "chkEditShowCriteria";
			this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
			this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
			// 
			// cbEditSortBy
			// 
			resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
			this.cbEditSortBy.Name = "cbEditSortBy";
			this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
			this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// gbDetailedGL
			// 
			this.gbDetailedGL.Controls.Add(this.chkEditShowControlAccount);
			this.gbDetailedGL.Controls.Add(this.chkEditShowTransDesc);
			this.gbDetailedGL.Controls.Add(this.chkEditShowProject);
			this.gbDetailedGL.Controls.Add(this.chkEditShowDepartment);
			resources.ApplyResources(this.gbDetailedGL, "gbDetailedGL");
			this.gbDetailedGL.Name = "gbDetailedGL";
			// 
			// chkEditShowControlAccount
			// 
			resources.ApplyResources(this.chkEditShowControlAccount, "chkEditShowControlAccount");
			this.chkEditShowControlAccount.Name = "chkEditShowControlAccount";
			this.chkEditShowControlAccount.Properties.Caption = resources.GetString("chkEditShowControlAccount.Properties.Caption");
			this.chkEditShowControlAccount.CheckedChanged += new System.EventHandler(this.chkEditShowControlAccount_CheckedChanged);
			// 
			// chkEditShowTransDesc
			// 
			resources.ApplyResources(this.chkEditShowTransDesc, "chkEditShowTransDesc");
			this.chkEditShowTransDesc.Name = "chkEditShowTransDesc";
			this.chkEditShowTransDesc.Properties.Caption = resources.GetString("chkEditShowTransDesc.Properties.Caption");
			this.chkEditShowTransDesc.CheckedChanged += new System.EventHandler(this.chkEditShowTransDesc_CheckedChanged);
			// 
			// chkEditShowProject
			// 
			resources.ApplyResources(this.chkEditShowProject, "chkEditShowProject");
			this.chkEditShowProject.Name = "chkEditShowProject";
			this.chkEditShowProject.Properties.Caption = resources.GetString("chkEditShowProject.Properties.Caption");
			this.chkEditShowProject.CheckedChanged += new System.EventHandler(this.chkEditShowProject_CheckedChanged);
			// 
			// chkEditShowDepartment
			// 
			resources.ApplyResources(this.chkEditShowDepartment, "chkEditShowDepartment");
			this.chkEditShowDepartment.Name = "chkEditShowDepartment";
			this.chkEditShowDepartment.Properties.Caption = resources.GetString("chkEditShowDepartment.Properties.Caption");
			this.chkEditShowDepartment.CheckedChanged += new System.EventHandler(this.chkEditShowDepartment_CheckedChanged);
			// 
			// panelCenter
			// 
			this.panelCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCenter.Controls.Add(this.printButton);
			this.panelCenter.Controls.Add(this.previewButton);
			this.panelCenter.Controls.Add(this.sbtnInquiry);
			this.panelCenter.Controls.Add(this.sbtnToggleOptions);
			this.panelCenter.Controls.Add(this.sbtnClose);
			resources.ApplyResources(this.panelCenter, "panelCenter");
			this.panelCenter.Name = "panelCenter";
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
			// panelBottom
			// 
			this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelBottom.Controls.Add(this.xtraTabControl1);
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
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
			this.xtraTabPage1.Controls.Add(this.journalEntryGrid1);
			this.xtraTabPage1.Controls.Add(this.ucSearchResult1);
			this.xtraTabPage1.Name = "xtraTabPage1";
			resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
			// 
			// journalEntryGrid1
			// 
			resources.ApplyResources(this.journalEntryGrid1, "journalEntryGrid1");
			this.journalEntryGrid1.Name = "journalEntryGrid1";
			this.journalEntryGrid1.ShowTickColumn = true;
			this.journalEntryGrid1.TickColumnFieldName = "ToBeUpdate";
			this.journalEntryGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.journalEntryGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.journalEntryGrid1_DrawGroupPanelEvent);
			// 
			// ucSearchResult1
			// 
			this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
			this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
			this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
			this.ucSearchResult1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
			this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ucSearchResult1.Name = "ucSearchResult1";
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.memoEdit_Criteria);
			this.xtraTabPage2.Name = "xtraTabPage2";
			resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
			// 
			// memoEdit_Criteria
			// 
			resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
			this.memoEdit_Criteria.Name = "memoEdit_Criteria";
			this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
			this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
			this.memoEdit_Criteria.Properties.ReadOnly = true;
			this.memoEdit_Criteria.UseOptimizedRendering = true;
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
            this.barBtnDesignDocumentStyleReport,
            this.barBtnDesignListingStyleReport});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 3;
			// 
			// bar2
			// 
			this.bar2.BarName = "Main menu";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar2, "bar2");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
			this.barSubItem1.MergeOrder = 1;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barBtnDesignDocumentStyleReport
			// 
			resources.ApplyResources(this.barBtnDesignDocumentStyleReport, "barBtnDesignDocumentStyleReport");
			this.barBtnDesignDocumentStyleReport.Id = 1;
			this.barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
			this.barBtnDesignDocumentStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignDocumentStyleReport_ItemClick);
			// 
			// barBtnDesignListingStyleReport
			// 
			resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
			this.barBtnDesignListingStyleReport.Id = 2;
			this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
			this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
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
			this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
			this.panelHeader1.HelpTopicId = "Journal_Entry.htm#gl021";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormJournalEntryPrintListing
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelCenter);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormJournalEntryPrintListing";
			this.Load += new System.EventHandler(this.FormJournalEntryPrintSearch_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormJournalEntryPrintSearch_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
			this.gbReportOption.ResumeLayout(false);
			this.gbReportOption.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).EndInit();
			this.gbDetailedGL.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelCenter)).EndInit();
			this.panelCenter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
			this.panelBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
		private DevExpress.XtraEditors.PanelControl panelTop;
		private DevExpress.XtraEditors.PanelControl panelCenter;
		private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.GroupControl gbReportOption;
		private DevExpress.XtraEditors.GroupControl gbDetailedGL;
		private DevExpress.XtraEditors.CheckEdit chkEditShowDepartment;
		private DevExpress.XtraEditors.CheckEdit chkEditShowProject;
		private DevExpress.XtraEditors.CheckEdit chkEditShowTransDesc;
		private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
		private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
		private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.Windows.Forms.Label label6;
		private CYDETOR.TelroNex.FilterUI.UCJournalEntrySelector ucJournalEntrySelector1;
		private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
		private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
		private DevExpress.XtraEditors.DateEdit dateEditFrom;
		private DevExpress.XtraEditors.DateEdit dateEditTo;
		private System.Windows.Forms.Label label7;
		private DevExpress.XtraEditors.PanelControl panelBottom;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.ComboBoxEdit cbEditReportType;
		private CYDETOR.TelroNex.Controls.PrintButton printButton;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
		private DevExpress.XtraEditors.CheckEdit chkEditShowControlAccount;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private JournalEntryGrid journalEntryGrid1;
	}
}
