namespace CYDETOR.TelroNex.ARAP.APCNAnalysis
{
	partial class FormAPCNAnalysis
	{
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code
		/// <summary>
		///  Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPCNAnalysis));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowTotalWithTax = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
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
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierCNNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorExemptExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorAreaDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorAreaDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorTypeDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorPurchaseAgentDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorPurchaseAgentDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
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
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowTotalWithTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbFilter);
            this.panelCriteria.Controls.Add(this.gbOther);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.chkedtShowTotalWithTax);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.cbSortBy);
            this.gbReport.Controls.Add(this.cbGroupBy);
            this.gbReport.Controls.Add(this.label9);
            this.gbReport.Controls.Add(this.label8);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowTotalWithTax
            // 
            resources.ApplyResources(this.chkedtShowTotalWithTax, "chkedtShowTotalWithTax");
            this.chkedtShowTotalWithTax.Name = "chkedtShowTotalWithTax";
            this.chkedtShowTotalWithTax.Properties.Caption = resources.GetString("chkedtShowTotalWithTax.Properties.Caption");
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // cbSortBy
            // 
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))}
            );
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))}
            );
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucCreditorTypeSelector1);
            this.gbFilter.Controls.Add(this.ucPurchaseAgentSelector1);
            this.gbFilter.Controls.Add(this.ucCreditorSelector1);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.label5);
            this.gbFilter.Controls.Add(this.label6);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label7);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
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
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtShowLocalCurrency);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnClose);
            this.panelControl2.Controls.Add(this.sbtnToggleOptions);
            this.panelControl2.Controls.Add(this.printButton1);
            this.panelControl2.Controls.Add(this.previewButton1);
            this.panelControl2.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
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
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelControl3, "panelControl3");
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
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            // 
            // 
            // 
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDocDate,
            this.colSupplierCNNo,
            this.colRef,
            this.colDescription,
            this.colCurrencyRate,
            this.colTax,
            this.colNote,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colLastModifiedUserName,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colCreatedUserName,
            this.colSourceType,
            this.colCreditorCode,
            this.colCreditorCompanyName,
            this.colCreditorDesc2,
            this.colCreditorTaxType,
            this.colCreditorExemptNo,
            this.colCreditorExemptExpiryDate,
            this.colCreditorAreaCode,
            this.colCreditorAreaDescription,
            this.colCreditorAreaDesc2,
            this.colCreditorType,
            this.colCreditorTypeDescription,
            this.colCreditorTypeDesc2,
            this.colCreditorPurchaseAgent,
            this.colCreditorPurchaseAgentDescription,
            this.colCreditorPurchaseAgentDesc2,
            this.colCreditorCurrencyCode,
            this.colColumn1,
            this.colColumn2,
            this.colColumn3,
            this.colColumn4,
            this.colColumn5,
            this.colColumn6,
            this.colColumn7,
            this.colColumn8,
            this.colColumn9,
            this.colColumn10,
            this.colColumn11,
            this.colColumn12,
            this.colColumn13,
            this.colColumn14,
            this.colColumn15,
            this.colColumn16,
            this.colColumn17,
            this.colColumn18,
            this.colColumn19,
            this.colColumn20});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsView.ShowFooter = true;
            this.gvMaster.DoubleClick += new System.EventHandler(this.gvMaster_DoubleClick);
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
            // colSupplierCNNo
            // 
            resources.ApplyResources(this.colSupplierCNNo, "colSupplierCNNo");
            this.colSupplierCNNo.FieldName = "SupplierCNNo";
            this.colSupplierCNNo.Name = "colSupplierCNNo";
            // 
            // colRef
            // 
            resources.ApplyResources(this.colRef, "colRef");
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            // 
            // colLastModifiedUserName
            // 
            resources.ApplyResources(this.colLastModifiedUserName, "colLastModifiedUserName");
            this.colLastModifiedUserName.FieldName = "LastModifiedUserName";
            this.colLastModifiedUserName.Name = "colLastModifiedUserName";
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            // 
            // colCreatedUserName
            // 
            resources.ApplyResources(this.colCreatedUserName, "colCreatedUserName");
            this.colCreatedUserName.FieldName = "CreatedUserName";
            this.colCreatedUserName.Name = "colCreatedUserName";
            // 
            // colSourceType
            // 
            resources.ApplyResources(this.colSourceType, "colSourceType");
            this.colSourceType.FieldName = "SourceType";
            this.colSourceType.Name = "colSourceType";
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            // 
            // colCreditorCompanyName
            // 
            resources.ApplyResources(this.colCreditorCompanyName, "colCreditorCompanyName");
            this.colCreditorCompanyName.FieldName = "CreditorCompanyName";
            this.colCreditorCompanyName.Name = "colCreditorCompanyName";
            // 
            // colCreditorDesc2
            // 
            resources.ApplyResources(this.colCreditorDesc2, "colCreditorDesc2");
            this.colCreditorDesc2.FieldName = "CreditorDesc2";
            this.colCreditorDesc2.Name = "colCreditorDesc2";
            // 
            // colCreditorTaxType
            // 
            resources.ApplyResources(this.colCreditorTaxType, "colCreditorTaxType");
            this.colCreditorTaxType.FieldName = "CreditorTaxType";
            this.colCreditorTaxType.Name = "colCreditorTaxType";
            // 
            // colCreditorExemptNo
            // 
            resources.ApplyResources(this.colCreditorExemptNo, "colCreditorExemptNo");
            this.colCreditorExemptNo.FieldName = "CreditorExemptNo";
            this.colCreditorExemptNo.Name = "colCreditorExemptNo";
            // 
            // colCreditorExemptExpiryDate
            // 
            resources.ApplyResources(this.colCreditorExemptExpiryDate, "colCreditorExemptExpiryDate");
            this.colCreditorExemptExpiryDate.FieldName = "CreditorExemptExpiryDate";
            this.colCreditorExemptExpiryDate.Name = "colCreditorExemptExpiryDate";
            // 
            // colCreditorAreaCode
            // 
            resources.ApplyResources(this.colCreditorAreaCode, "colCreditorAreaCode");
            this.colCreditorAreaCode.FieldName = "CreditorAreaCode";
            this.colCreditorAreaCode.Name = "colCreditorAreaCode";
            // 
            // colCreditorAreaDescription
            // 
            resources.ApplyResources(this.colCreditorAreaDescription, "colCreditorAreaDescription");
            this.colCreditorAreaDescription.FieldName = "CreditorAreaDescription";
            this.colCreditorAreaDescription.Name = "colCreditorAreaDescription";
            // 
            // colCreditorAreaDesc2
            // 
            resources.ApplyResources(this.colCreditorAreaDesc2, "colCreditorAreaDesc2");
            this.colCreditorAreaDesc2.FieldName = "CreditorAreaDesc2";
            this.colCreditorAreaDesc2.Name = "colCreditorAreaDesc2";
            // 
            // colCreditorType
            // 
            resources.ApplyResources(this.colCreditorType, "colCreditorType");
            this.colCreditorType.FieldName = "CreditorType";
            this.colCreditorType.Name = "colCreditorType";
            // 
            // colCreditorTypeDescription
            // 
            resources.ApplyResources(this.colCreditorTypeDescription, "colCreditorTypeDescription");
            this.colCreditorTypeDescription.FieldName = "CreditorTypeDescription";
            this.colCreditorTypeDescription.Name = "colCreditorTypeDescription";
            // 
            // colCreditorTypeDesc2
            // 
            resources.ApplyResources(this.colCreditorTypeDesc2, "colCreditorTypeDesc2");
            this.colCreditorTypeDesc2.FieldName = "CreditorTypeDesc2";
            this.colCreditorTypeDesc2.Name = "colCreditorTypeDesc2";
            // 
            // colCreditorPurchaseAgent
            // 
            resources.ApplyResources(this.colCreditorPurchaseAgent, "colCreditorPurchaseAgent");
            this.colCreditorPurchaseAgent.FieldName = "CreditorPurchaseAgent";
            this.colCreditorPurchaseAgent.Name = "colCreditorPurchaseAgent";
            // 
            // colCreditorPurchaseAgentDescription
            // 
            resources.ApplyResources(this.colCreditorPurchaseAgentDescription, "colCreditorPurchaseAgentDescription");
            this.colCreditorPurchaseAgentDescription.FieldName = "CreditorPurchaseAgentDescription";
            this.colCreditorPurchaseAgentDescription.Name = "colCreditorPurchaseAgentDescription";
            // 
            // colCreditorPurchaseAgentDesc2
            // 
            resources.ApplyResources(this.colCreditorPurchaseAgentDesc2, "colCreditorPurchaseAgentDesc2");
            this.colCreditorPurchaseAgentDesc2.FieldName = "CreditorPurchaseAgentDesc2";
            this.colCreditorPurchaseAgentDesc2.Name = "colCreditorPurchaseAgentDesc2";
            // 
            // colCreditorCurrencyCode
            // 
            resources.ApplyResources(this.colCreditorCurrencyCode, "colCreditorCurrencyCode");
            this.colCreditorCurrencyCode.FieldName = "CreditorCurrencyCode";
            this.colCreditorCurrencyCode.Name = "colCreditorCurrencyCode";
            // 
            // colColumn1
            // 
            resources.ApplyResources(this.colColumn1, "colColumn1");
            this.colColumn1.FieldName = "column1";
            this.colColumn1.Name = "colColumn1";
            this.colColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn2
            // 
            resources.ApplyResources(this.colColumn2, "colColumn2");
            this.colColumn2.FieldName = "column2";
            this.colColumn2.Name = "colColumn2";
            this.colColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn3
            // 
            resources.ApplyResources(this.colColumn3, "colColumn3");
            this.colColumn3.FieldName = "column3";
            this.colColumn3.Name = "colColumn3";
            this.colColumn3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn4
            // 
            resources.ApplyResources(this.colColumn4, "colColumn4");
            this.colColumn4.FieldName = "column4";
            this.colColumn4.Name = "colColumn4";
            this.colColumn4.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn5
            // 
            resources.ApplyResources(this.colColumn5, "colColumn5");
            this.colColumn5.FieldName = "column5";
            this.colColumn5.Name = "colColumn5";
            this.colColumn5.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn6
            // 
            resources.ApplyResources(this.colColumn6, "colColumn6");
            this.colColumn6.FieldName = "column6";
            this.colColumn6.Name = "colColumn6";
            this.colColumn6.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn7
            // 
            resources.ApplyResources(this.colColumn7, "colColumn7");
            this.colColumn7.FieldName = "column7";
            this.colColumn7.Name = "colColumn7";
            this.colColumn7.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn8
            // 
            resources.ApplyResources(this.colColumn8, "colColumn8");
            this.colColumn8.FieldName = "column8";
            this.colColumn8.Name = "colColumn8";
            this.colColumn8.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn9
            // 
            resources.ApplyResources(this.colColumn9, "colColumn9");
            this.colColumn9.FieldName = "column9";
            this.colColumn9.Name = "colColumn9";
            this.colColumn9.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn10
            // 
            resources.ApplyResources(this.colColumn10, "colColumn10");
            this.colColumn10.FieldName = "column10";
            this.colColumn10.Name = "colColumn10";
            this.colColumn10.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn11
            // 
            resources.ApplyResources(this.colColumn11, "colColumn11");
            this.colColumn11.FieldName = "column11";
            this.colColumn11.Name = "colColumn11";
            this.colColumn11.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn12
            // 
            resources.ApplyResources(this.colColumn12, "colColumn12");
            this.colColumn12.FieldName = "column12";
            this.colColumn12.Name = "colColumn12";
            this.colColumn12.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn13
            // 
            resources.ApplyResources(this.colColumn13, "colColumn13");
            this.colColumn13.FieldName = "column13";
            this.colColumn13.Name = "colColumn13";
            this.colColumn13.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn14
            // 
            resources.ApplyResources(this.colColumn14, "colColumn14");
            this.colColumn14.FieldName = "column14";
            this.colColumn14.Name = "colColumn14";
            this.colColumn14.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn15
            // 
            resources.ApplyResources(this.colColumn15, "colColumn15");
            this.colColumn15.FieldName = "column15";
            this.colColumn15.Name = "colColumn15";
            this.colColumn15.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn16
            // 
            resources.ApplyResources(this.colColumn16, "colColumn16");
            this.colColumn16.FieldName = "column16";
            this.colColumn16.Name = "colColumn16";
            this.colColumn16.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn17
            // 
            resources.ApplyResources(this.colColumn17, "colColumn17");
            this.colColumn17.FieldName = "column17";
            this.colColumn17.Name = "colColumn17";
            this.colColumn17.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn18
            // 
            resources.ApplyResources(this.colColumn18, "colColumn18");
            this.colColumn18.FieldName = "column18";
            this.colColumn18.Name = "colColumn18";
            this.colColumn18.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn19
            // 
            resources.ApplyResources(this.colColumn19, "colColumn19");
            this.colColumn19.FieldName = "column19";
            this.colColumn19.Name = "colColumn19";
            this.colColumn19.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colColumn20
            // 
            resources.ApplyResources(this.colColumn20, "colColumn20");
            this.colColumn20.FieldName = "column20";
            this.colColumn20.Name = "colColumn20";
            this.colColumn20.OptionsColumn.ShowInCustomizationForm = false;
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
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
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
            this.panelHeader1.HelpTopicId = "A_P_Credit_Note_Analysis_Repor.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAPCNAnalysis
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
            this.Name = "FormAPCNAnalysis";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAPCNAnalysis_FormClosed);
            this.Load += new System.EventHandler(this.FormAPCNAnalysis_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPCNAnalysis_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowTotalWithTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;
		private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
		private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barReportOptions;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
		private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
		private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
		private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
		private DevExpress.XtraEditors.DateEdit dateEditFrom;
		private DevExpress.XtraEditors.DateEdit dateEditTo;
		private DevExpress.XtraEditors.GroupControl gbFilter;
		private DevExpress.XtraEditors.GroupControl gbOther;
		private DevExpress.XtraEditors.GroupControl gbReport;
		private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.PanelControl panelCriteria;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn10;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn11;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn12;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn13;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn14;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn15;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn16;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn17;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn18;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn19;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn20;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn4;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn5;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn6;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn7;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn8;
		private DevExpress.XtraGrid.Columns.GridColumn colColumn9;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserName;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorAreaCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorAreaDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorAreaDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorExemptExpiryDate;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorExemptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorPurchaseAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorPurchaseAgentDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorPurchaseAgentDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorType;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorTypeDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorTypeDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserName;
		private DevExpress.XtraGrid.Columns.GridColumn colNote;
		private DevExpress.XtraGrid.Columns.GridColumn colRef;
		private DevExpress.XtraGrid.Columns.GridColumn colSourceType;
		private DevExpress.XtraGrid.Columns.GridColumn colSupplierCNNo;
		private DevExpress.XtraGrid.Columns.GridColumn colTax;
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowTotalWithTax;
	}
}
