namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    partial class FormDeliveryOrderPrintListing
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeliveryOrderPrintListing));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbAnalysisOptions = new DevExpress.XtraEditors.GroupControl();
            this.pnOptionBottom = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.cbUOMOptions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox_SearchCriteria = new DevExpress.XtraEditors.GroupControl();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.lblSalesLocation = new System.Windows.Forms.Label();
            this.ucDeliveryOrderSelector1 = new CYDETOR.TelroNex.FilterUI.UCDeliveryOrderSelector();
            this.lblArea = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.label11 = new System.Windows.Forms.Label();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.ucDateSelector1 = new CYDETOR.TelroNex.FilterUI.UCDateSelector();
            this.cbCancelledStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.deliveryOrderGrid1 = new DeliveryOrderGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel_Center = new DevExpress.XtraEditors.PanelControl();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAnalysisOptions)).BeginInit();
            this.gbAnalysisOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).BeginInit();
            this.pnOptionBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).BeginInit();
            this.groupBox_SearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).BeginInit();
            this.panel_Center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbAnalysisOptions);
            this.panelCriteria.Controls.Add(this.gbReportOption);
            this.panelCriteria.Controls.Add(this.cbEditReportType);
            this.panelCriteria.Controls.Add(this.label9);
            this.panelCriteria.Controls.Add(this.groupBox_SearchCriteria);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbAnalysisOptions
            // 
            resources.ApplyResources(this.gbAnalysisOptions, "gbAnalysisOptions");
            this.gbAnalysisOptions.Controls.Add(this.pnOptionBottom);
            this.gbAnalysisOptions.Name = "gbAnalysisOptions";
            // 
            // pnOptionBottom
            // 
            resources.ApplyResources(this.pnOptionBottom, "pnOptionBottom");
            this.pnOptionBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionBottom.Controls.Add(this.label2);
            this.pnOptionBottom.Controls.Add(this.cbUOMOptions);
            this.pnOptionBottom.Name = "pnOptionBottom";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbUOMOptions
            // 
            resources.ApplyResources(this.cbUOMOptions, "cbUOMOptions");
            this.cbUOMOptions.Name = "cbUOMOptions";
            this.cbUOMOptions.Properties.AccessibleDescription = resources.GetString("cbUOMOptions.Properties.AccessibleDescription");
            this.cbUOMOptions.Properties.AccessibleName = resources.GetString("cbUOMOptions.Properties.AccessibleName");
            this.cbUOMOptions.Properties.AutoHeight = ((bool)(resources.GetObject("cbUOMOptions.Properties.AutoHeight")));
            this.cbUOMOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUOMOptions.Properties.Buttons"))))});
            this.cbUOMOptions.Properties.NullText = resources.GetString("cbUOMOptions.Properties.NullText");
            this.cbUOMOptions.Properties.NullValuePrompt = resources.GetString("cbUOMOptions.Properties.NullValuePrompt");
            this.cbUOMOptions.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbUOMOptions.Properties.NullValuePromptShowForEmptyValue")));
            this.cbUOMOptions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbUOMOptions.SelectedIndexChanged += new System.EventHandler(this.cbUOMOptions_SelectedIndexChanged);
            // 
            // gbReportOption
            // 
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.label8);
            this.gbReportOption.Controls.Add(this.label7);
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Name = "gbReportOption";
            // 
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.AccessibleDescription = resources.GetString("cbEditGroupBy.Properties.AccessibleDescription");
            this.cbEditGroupBy.Properties.AccessibleName = resources.GetString("cbEditGroupBy.Properties.AccessibleName");
            this.cbEditGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditGroupBy.Properties.AutoHeight")));
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
            this.cbEditGroupBy.Properties.DropDownRows = 10;
            this.cbEditGroupBy.Properties.NullValuePrompt = resources.GetString("cbEditGroupBy.Properties.NullValuePrompt");
            this.cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            // 
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.AccessibleDescription = resources.GetString("cbEditSortBy.Properties.AccessibleDescription");
            this.cbEditSortBy.Properties.AccessibleName = resources.GetString("cbEditSortBy.Properties.AccessibleName");
            this.cbEditSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditSortBy.Properties.AutoHeight")));
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.NullValuePrompt = resources.GetString("cbEditSortBy.Properties.NullValuePrompt");
            this.cbEditSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.AccessibleDescription = resources.GetString("chkEditShowCriteria.Properties.AccessibleDescription");
            this.chkEditShowCriteria.Properties.AccessibleName = resources.GetString("chkEditShowCriteria.Properties.AccessibleName");
            this.chkEditShowCriteria.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEditShowCriteria.Properties.Appearance.BackColor")));
            this.chkEditShowCriteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEditShowCriteria.Properties.Appearance.GradientMode")));
            this.chkEditShowCriteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEditShowCriteria.Properties.Appearance.Image")));
            this.chkEditShowCriteria.Properties.Appearance.Options.UseBackColor = true;
            this.chkEditShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkEditShowCriteria.Properties.AutoHeight")));
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueChecked");
            this.chkEditShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkEditShowCriteria.Properties.DisplayValueGrayed");
            this.chkEditShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueUnchecked");
            this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
            // 
            // cbEditReportType
            // 
            resources.ApplyResources(this.cbEditReportType, "cbEditReportType");
            this.cbEditReportType.Name = "cbEditReportType";
            this.cbEditReportType.Properties.AccessibleDescription = resources.GetString("cbEditReportType.Properties.AccessibleDescription");
            this.cbEditReportType.Properties.AccessibleName = resources.GetString("cbEditReportType.Properties.AccessibleName");
            this.cbEditReportType.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditReportType.Properties.AutoHeight")));
            this.cbEditReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditReportType.Properties.Buttons"))))});
            this.cbEditReportType.Properties.NullValuePrompt = resources.GetString("cbEditReportType.Properties.NullValuePrompt");
            this.cbEditReportType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditReportType.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditReportType.SelectedIndexChanged += new System.EventHandler(this.cbEditReportType_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            // 
            // groupBox_SearchCriteria
            // 
            resources.ApplyResources(this.groupBox_SearchCriteria, "groupBox_SearchCriteria");
            this.groupBox_SearchCriteria.Controls.Add(this.ucLocationSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblSalesLocation);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDeliveryOrderSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblArea);
            this.groupBox_SearchCriteria.Controls.Add(this.ucAreaSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblCancelled);
            this.groupBox_SearchCriteria.Controls.Add(this.ucCurrencySelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label6);
            this.groupBox_SearchCriteria.Controls.Add(this.lblCurrency);
            this.groupBox_SearchCriteria.Controls.Add(this.label5);
            this.groupBox_SearchCriteria.Controls.Add(this.ucSalesAgentSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label1);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDebtorSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.simpleButtonAdvanceSearch);
            this.groupBox_SearchCriteria.Controls.Add(this.label11);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDebtorTypeSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label3);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDateSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.cbCancelledStatus);
            this.groupBox_SearchCriteria.Name = "groupBox_SearchCriteria";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = default(CYDETOR.TelroNex.FilterUI.UCLocationType);
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // lblSalesLocation
            // 
            resources.ApplyResources(this.lblSalesLocation, "lblSalesLocation");
            this.lblSalesLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblSalesLocation.Name = "lblSalesLocation";
            // 
            // ucDeliveryOrderSelector1
            // 
            resources.ApplyResources(this.ucDeliveryOrderSelector1, "ucDeliveryOrderSelector1");
            this.ucDeliveryOrderSelector1.Name = "ucDeliveryOrderSelector1";
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.BackColor = System.Drawing.Color.Transparent;
            this.lblArea.Name = "lblArea";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.Name = "lblCancelled";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrency.Name = "lblCurrency";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // ucDateSelector1
            // 
            resources.ApplyResources(this.ucDateSelector1, "ucDateSelector1");
            this.ucDateSelector1.Name = "ucDateSelector1";
            // 
            // cbCancelledStatus
            // 
            resources.ApplyResources(this.cbCancelledStatus, "cbCancelledStatus");
            this.cbCancelledStatus.Name = "cbCancelledStatus";
            this.cbCancelledStatus.Properties.AccessibleDescription = resources.GetString("cbCancelledStatus.Properties.AccessibleDescription");
            this.cbCancelledStatus.Properties.AccessibleName = resources.GetString("cbCancelledStatus.Properties.AccessibleName");
            this.cbCancelledStatus.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledStatus.Properties.AutoHeight")));
            this.cbCancelledStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledStatus.Properties.Buttons"))))});
            this.cbCancelledStatus.Properties.NullValuePrompt = resources.GetString("cbCancelledStatus.Properties.NullValuePrompt");
            this.cbCancelledStatus.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledStatus.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCancelledStatus.SelectedIndexChanged += new System.EventHandler(this.cbCancelledStatus_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.deliveryOrderGrid1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            // 
            // deliveryOrderGrid1
            // 
            resources.ApplyResources(this.deliveryOrderGrid1, "deliveryOrderGrid1");
            this.deliveryOrderGrid1.Name = "deliveryOrderGrid1";
            this.deliveryOrderGrid1.ShowTickColumn = true;
            this.deliveryOrderGrid1.ShowTransferColumnsInCustomizationForm = false;
            this.deliveryOrderGrid1.TickColumnFieldName = "ToBeUpdate";
            this.deliveryOrderGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.deliveryOrderGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.deliveryOrderGrid1_DrawGroupPanelEvent);
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";
            // 
            // memoEdit_Criteria
            // 
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.AccessibleDescription = resources.GetString("memoEdit_Criteria.Properties.AccessibleDescription");
            this.memoEdit_Criteria.Properties.AccessibleName = resources.GetString("memoEdit_Criteria.Properties.AccessibleName");
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.GradientMode")));
            this.memoEdit_Criteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Image")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.NullValuePrompt = resources.GetString("memoEdit_Criteria.Properties.NullValuePrompt");
            this.memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            // 
            // panel_Center
            // 
            resources.ApplyResources(this.panel_Center, "panel_Center");
            this.panel_Center.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_Center.Controls.Add(this.tabControl1);
            this.panel_Center.Name = "panel_Center";
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.printButton1);
            this.panelButtons.Controls.Add(this.previewButton1);
            this.panelButtons.Controls.Add(this.sbtnToggleOptions);
            this.panelButtons.Controls.Add(this.sbtnClose);
            this.panelButtons.Controls.Add(this.sbtnInquiry);
            this.panelButtons.Name = "panelButtons";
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
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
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
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Delivery_Order.htm#sal009";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormDeliveryOrderPrintListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panel_Center);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormDeliveryOrderPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormDOList_Closing);
            this.Load += new System.EventHandler(this.FormDOPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDOPrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbAnalysisOptions)).EndInit();
            this.gbAnalysisOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).EndInit();
            this.pnOptionBottom.ResumeLayout(false);
            this.pnOptionBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).EndInit();
            this.groupBox_SearchCriteria.ResumeLayout(false);
            this.groupBox_SearchCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).EndInit();
            this.panel_Center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDateSelector ucDateSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDeliveryOrderSelector ucDeliveryOrderSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DeliveryOrderGrid deliveryOrderGrid1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledStatus;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditReportType;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbUOMOptions;
        private DevExpress.XtraEditors.GroupControl gbAnalysisOptions;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraEditors.GroupControl groupBox_SearchCriteria;
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        private DevExpress.XtraEditors.PanelControl panel_Center;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl pnOptionBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblSalesLocation;
    }
}
