using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierPriceList
{
	partial class FormSupplierPriceList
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
			if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSupplierPriceList));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.colEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.colEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new PrintButton();
            this.previewButton = new PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvSupplierPriceList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExemptExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgentDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroupDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLeadTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImageFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUseFixedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFixedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFixedDetailDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFocLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFocQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPointQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastPurchaseDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastPurchaseQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastPurchaseUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastPurchaseDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAdvancedFilter = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            this.colEditSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colEditGroupBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ucCreditorSelector2 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.label10 = new System.Windows.Forms.Label();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSupplierPriceList)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).BeginInit();
            this.pnCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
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
            this.gbReport.Controls.Add(this.colEditSortBy);
            this.gbReport.Controls.Add(this.label9);
            this.gbReport.Controls.Add(this.colEditGroupBy);
            this.gbReport.Controls.Add(this.label8);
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
            // colEditSortBy
            // 
            resources.ApplyResources(this.colEditSortBy, "colEditSortBy");
            this.colEditSortBy.Name = "colEditSortBy";
            this.colEditSortBy.Properties.AccessibleDescription = resources.GetString("colEditSortBy.Properties.AccessibleDescription");
            this.colEditSortBy.Properties.AccessibleName = resources.GetString("colEditSortBy.Properties.AccessibleName");
            this.colEditSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("colEditSortBy.Properties.AutoHeight")));
            this.colEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditSortBy.Properties.Buttons")))),});
            this.colEditSortBy.Properties.NullValuePrompt = resources.GetString("colEditSortBy.Properties.NullValuePrompt");
            this.colEditSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.colEditSortBy.SelectedIndexChanged += new System.EventHandler(this.colEditSortBy_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // colEditGroupBy
            // 
            resources.ApplyResources(this.colEditGroupBy, "colEditGroupBy");
            this.colEditGroupBy.Name = "colEditGroupBy";
            this.colEditGroupBy.Properties.AccessibleDescription = resources.GetString("colEditGroupBy.Properties.AccessibleDescription");
            this.colEditGroupBy.Properties.AccessibleName = resources.GetString("colEditGroupBy.Properties.AccessibleName");
            this.colEditGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("colEditGroupBy.Properties.AutoHeight")));
            this.colEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditGroupBy.Properties.Buttons")))),});
            this.colEditGroupBy.Properties.NullValuePrompt = resources.GetString("colEditGroupBy.Properties.NullValuePrompt");
            this.colEditGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.ucItemGroupSelector1);
            this.gbFilter.Controls.Add(this.ucItemSelector1);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.ucCreditorTypeSelector1);
            this.gbFilter.Controls.Add(this.ucPurchaseAgentSelector1);
            this.gbFilter.Controls.Add(this.ucCreditorSelector1);
            this.gbFilter.Controls.Add(this.label7);
            this.gbFilter.Controls.Add(this.label6);
            this.gbFilter.Controls.Add(this.label5);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.ucItemTypeSelector1);
            this.gbFilter.Name = "gbFilter";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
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
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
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
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            // 
            // gctrReport.EmbeddedNavigator
            // 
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
            this.gctrReport.MainView = this.gvSupplierPriceList;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSupplierPriceList});
            // 
            // gvSupplierPriceList
            // 
            resources.ApplyResources(this.gvSupplierPriceList, "gvSupplierPriceList");
            this.gvSupplierPriceList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCreditorCode,
            this.colCompanyName,
            this.colDesc2,
            this.colRegisterNo,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress4,
            this.colDeliverAddress1,
            this.colDeliverAddress2,
            this.colDeliverAddress3,
            this.colDeliverAddress4,
            this.colAttention,
            this.colPhone1,
            this.colPhone2,
            this.colFax1,
            this.colFax2,
            this.colTaxType,
            this.colExemptNo,
            this.colExemptExpiryDate,
            this.colNote,
            this.colPriceCategory,
            this.colStatementType,
            this.colAgingOn,
            this.colNatureOfBusiness,
            this.colWebURL,
            this.colEmailAddress,
            this.colAreaCode,
            this.colAreaDescription,
            this.colCreditorType,
            this.colCreditorTypeDescription,
            this.colDisplayTerm,
            this.colPurchaseAgent,
            this.colPurchaseAgentDescription,
            this.colCreditLimit,
            this.colOverdueLimit,
            this.colCurrencyCode,
            this.colItemCode,
            this.colDescription,
            this.colItemDesc2,
            this.colItemGroup,
            this.colItemGroupDescription,
            this.colItemType,
            this.colItemTypeDescription,
            this.colLeadTime,
            this.colImageFileName,
            this.colItemFurtherDescription,
            this.colUOM,
            this.colCustomerItemCode,
            this.colUseFixedPrice,
            this.colFixedPrice,
            this.colFixedDetailDiscount,
            this.colQty1,
            this.colPrice1,
            this.colDetailDiscount1,
            this.colQty2,
            this.colPrice2,
            this.colDetailDiscount2,
            this.colQty3,
            this.colPrice3,
            this.colDetailDiscount3,
            this.colQty4,
            this.colPrice4,
            this.colDetailDiscount4,
            this.colFocLevel,
            this.colFocQty,
            this.colBonusPointQty,
            this.colBonusPoint,
            this.colLastPurchaseDate,
            this.colLastPurchaseQty,
            this.colLastPurchaseUnitPrice,
            this.colLastPurchaseDiscount});
            this.gvSupplierPriceList.GridControl = this.gctrReport;
            this.gvSupplierPriceList.Name = "gvSupplierPriceList";
            this.gvSupplierPriceList.OptionsBehavior.Editable = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CreditorCompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "CreditorDesc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "CreditorRegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "CreditorAddress1";
            this.colAddress1.Name = "colAddress1";
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "CreditorAddress2";
            this.colAddress2.Name = "colAddress2";
            // 
            // colAddress3
            // 
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "CreditorAddress3";
            this.colAddress3.Name = "colAddress3";
            // 
            // colAddress4
            // 
            resources.ApplyResources(this.colAddress4, "colAddress4");
            this.colAddress4.FieldName = "CreditorAddress4";
            this.colAddress4.Name = "colAddress4";
            // 
            // colDeliverAddress1
            // 
            resources.ApplyResources(this.colDeliverAddress1, "colDeliverAddress1");
            this.colDeliverAddress1.FieldName = "CreditorDeliverAddress1";
            this.colDeliverAddress1.Name = "colDeliverAddress1";
            // 
            // colDeliverAddress2
            // 
            resources.ApplyResources(this.colDeliverAddress2, "colDeliverAddress2");
            this.colDeliverAddress2.FieldName = "CreditorDeliverAddress2";
            this.colDeliverAddress2.Name = "colDeliverAddress2";
            // 
            // colDeliverAddress3
            // 
            resources.ApplyResources(this.colDeliverAddress3, "colDeliverAddress3");
            this.colDeliverAddress3.FieldName = "CreditorDeliverAddress3";
            this.colDeliverAddress3.Name = "colDeliverAddress3";
            // 
            // colDeliverAddress4
            // 
            resources.ApplyResources(this.colDeliverAddress4, "colDeliverAddress4");
            this.colDeliverAddress4.FieldName = "CreditorDeliverAddress4";
            this.colDeliverAddress4.Name = "colDeliverAddress4";
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "CreditorAttention";
            this.colAttention.Name = "colAttention";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "CreditorPhone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colPhone2
            // 
            resources.ApplyResources(this.colPhone2, "colPhone2");
            this.colPhone2.FieldName = "CreditorPhone2";
            this.colPhone2.Name = "colPhone2";
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "CreditorFax1";
            this.colFax1.Name = "colFax1";
            // 
            // colFax2
            // 
            resources.ApplyResources(this.colFax2, "colFax2");
            this.colFax2.FieldName = "CreditorFax2";
            this.colFax2.Name = "colFax2";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "CreditorTaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colExemptNo
            // 
            resources.ApplyResources(this.colExemptNo, "colExemptNo");
            this.colExemptNo.FieldName = "CreditorExemptNo";
            this.colExemptNo.Name = "colExemptNo";
            // 
            // colExemptExpiryDate
            // 
            resources.ApplyResources(this.colExemptExpiryDate, "colExemptExpiryDate");
            this.colExemptExpiryDate.FieldName = "CreditorExemptExpiryDate";
            this.colExemptExpiryDate.Name = "colExemptExpiryDate";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "CreditorNote";
            this.colNote.Name = "colNote";
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "CreditorPriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            // 
            // colStatementType
            // 
            resources.ApplyResources(this.colStatementType, "colStatementType");
            this.colStatementType.FieldName = "CreditorStatementType";
            this.colStatementType.Name = "colStatementType";
            // 
            // colAgingOn
            // 
            resources.ApplyResources(this.colAgingOn, "colAgingOn");
            this.colAgingOn.FieldName = "CreditorAgingOn";
            this.colAgingOn.Name = "colAgingOn";
            // 
            // colNatureOfBusiness
            // 
            resources.ApplyResources(this.colNatureOfBusiness, "colNatureOfBusiness");
            this.colNatureOfBusiness.FieldName = "CreditorNatureOfBusiness";
            this.colNatureOfBusiness.Name = "colNatureOfBusiness";
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "CreditorWebURL";
            this.colWebURL.Name = "colWebURL";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "CreditorEmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "CreditorAreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // colAreaDescription
            // 
            resources.ApplyResources(this.colAreaDescription, "colAreaDescription");
            this.colAreaDescription.FieldName = "CreditorAreaDescription";
            this.colAreaDescription.Name = "colAreaDescription";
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
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "CreditorDisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // colPurchaseAgent
            // 
            resources.ApplyResources(this.colPurchaseAgent, "colPurchaseAgent");
            this.colPurchaseAgent.FieldName = "CreditorPurchaseAgent";
            this.colPurchaseAgent.Name = "colPurchaseAgent";
            // 
            // colPurchaseAgentDescription
            // 
            resources.ApplyResources(this.colPurchaseAgentDescription, "colPurchaseAgentDescription");
            this.colPurchaseAgentDescription.FieldName = "PurchaseAgentDescription";
            this.colPurchaseAgentDescription.Name = "colPurchaseAgentDescription";
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditorCreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "CreditorOverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CreditorCurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "ItemDescription";
            this.colDescription.Name = "colDescription";
            // 
            // colItemDesc2
            // 
            resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
            this.colItemDesc2.FieldName = "ItemDesc2";
            this.colItemDesc2.Name = "colItemDesc2";
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // colItemGroupDescription
            // 
            resources.ApplyResources(this.colItemGroupDescription, "colItemGroupDescription");
            this.colItemGroupDescription.FieldName = "ItemGroupDescription";
            this.colItemGroupDescription.Name = "colItemGroupDescription";
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // colItemTypeDescription
            // 
            resources.ApplyResources(this.colItemTypeDescription, "colItemTypeDescription");
            this.colItemTypeDescription.FieldName = "ItemTypeDescription";
            this.colItemTypeDescription.Name = "colItemTypeDescription";
            // 
            // colLeadTime
            // 
            resources.ApplyResources(this.colLeadTime, "colLeadTime");
            this.colLeadTime.FieldName = "LeadTime";
            this.colLeadTime.Name = "colLeadTime";
            // 
            // colImageFileName
            // 
            resources.ApplyResources(this.colImageFileName, "colImageFileName");
            this.colImageFileName.FieldName = "ImageFileName";
            this.colImageFileName.Name = "colImageFileName";
            // 
            // colItemFurtherDescription
            // 
            resources.ApplyResources(this.colItemFurtherDescription, "colItemFurtherDescription");
            this.colItemFurtherDescription.FieldName = "ItemFurtherDescription";
            this.colItemFurtherDescription.Name = "colItemFurtherDescription";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colCustomerItemCode
            // 
            resources.ApplyResources(this.colCustomerItemCode, "colCustomerItemCode");
            this.colCustomerItemCode.FieldName = "CustomerItemCode";
            this.colCustomerItemCode.Name = "colCustomerItemCode";
            // 
            // colUseFixedPrice
            // 
            resources.ApplyResources(this.colUseFixedPrice, "colUseFixedPrice");
            this.colUseFixedPrice.FieldName = "UseFixedPrice";
            this.colUseFixedPrice.Name = "colUseFixedPrice";
            // 
            // colFixedPrice
            // 
            resources.ApplyResources(this.colFixedPrice, "colFixedPrice");
            this.colFixedPrice.FieldName = "FixedPrice";
            this.colFixedPrice.Name = "colFixedPrice";
            // 
            // colFixedDetailDiscount
            // 
            resources.ApplyResources(this.colFixedDetailDiscount, "colFixedDetailDiscount");
            this.colFixedDetailDiscount.FieldName = "FixedDetailDiscount";
            this.colFixedDetailDiscount.Name = "colFixedDetailDiscount";
            // 
            // colQty1
            // 
            resources.ApplyResources(this.colQty1, "colQty1");
            this.colQty1.FieldName = "Qty1";
            this.colQty1.Name = "colQty1";
            // 
            // colPrice1
            // 
            resources.ApplyResources(this.colPrice1, "colPrice1");
            this.colPrice1.FieldName = "Price1";
            this.colPrice1.Name = "colPrice1";
            // 
            // colDetailDiscount1
            // 
            resources.ApplyResources(this.colDetailDiscount1, "colDetailDiscount1");
            this.colDetailDiscount1.FieldName = "DetailDiscount1";
            this.colDetailDiscount1.Name = "colDetailDiscount1";
            // 
            // colQty2
            // 
            resources.ApplyResources(this.colQty2, "colQty2");
            this.colQty2.FieldName = "Qty2";
            this.colQty2.Name = "colQty2";
            // 
            // colPrice2
            // 
            resources.ApplyResources(this.colPrice2, "colPrice2");
            this.colPrice2.FieldName = "Price2";
            this.colPrice2.Name = "colPrice2";
            // 
            // colDetailDiscount2
            // 
            resources.ApplyResources(this.colDetailDiscount2, "colDetailDiscount2");
            this.colDetailDiscount2.FieldName = "DetailDiscount2";
            this.colDetailDiscount2.Name = "colDetailDiscount2";
            // 
            // colQty3
            // 
            resources.ApplyResources(this.colQty3, "colQty3");
            this.colQty3.FieldName = "Qty3";
            this.colQty3.Name = "colQty3";
            // 
            // colPrice3
            // 
            resources.ApplyResources(this.colPrice3, "colPrice3");
            this.colPrice3.FieldName = "Price3";
            this.colPrice3.Name = "colPrice3";
            // 
            // colDetailDiscount3
            // 
            resources.ApplyResources(this.colDetailDiscount3, "colDetailDiscount3");
            this.colDetailDiscount3.FieldName = "DetailDiscount3";
            this.colDetailDiscount3.Name = "colDetailDiscount3";
            // 
            // colQty4
            // 
            resources.ApplyResources(this.colQty4, "colQty4");
            this.colQty4.FieldName = "Qty4";
            this.colQty4.Name = "colQty4";
            // 
            // colPrice4
            // 
            resources.ApplyResources(this.colPrice4, "colPrice4");
            this.colPrice4.FieldName = "Price4";
            this.colPrice4.Name = "colPrice4";
            // 
            // colDetailDiscount4
            // 
            resources.ApplyResources(this.colDetailDiscount4, "colDetailDiscount4");
            this.colDetailDiscount4.FieldName = "DetailDiscount4";
            this.colDetailDiscount4.Name = "colDetailDiscount4";
            // 
            // colFocLevel
            // 
            resources.ApplyResources(this.colFocLevel, "colFocLevel");
            this.colFocLevel.FieldName = "FocLevel";
            this.colFocLevel.Name = "colFocLevel";
            // 
            // colFocQty
            // 
            resources.ApplyResources(this.colFocQty, "colFocQty");
            this.colFocQty.FieldName = "FocQty";
            this.colFocQty.Name = "colFocQty";
            // 
            // colBonusPointQty
            // 
            resources.ApplyResources(this.colBonusPointQty, "colBonusPointQty");
            this.colBonusPointQty.FieldName = "BonusPointQty";
            this.colBonusPointQty.Name = "colBonusPointQty";
            // 
            // colBonusPoint
            // 
            resources.ApplyResources(this.colBonusPoint, "colBonusPoint");
            this.colBonusPoint.FieldName = "BonusPoint";
            this.colBonusPoint.Name = "colBonusPoint";
            // 
            // colLastPurchaseDate
            // 
            resources.ApplyResources(this.colLastPurchaseDate, "colLastPurchaseDate");
            this.colLastPurchaseDate.FieldName = "LastPurchaseDate";
            this.colLastPurchaseDate.Name = "colLastPurchaseDate";
            // 
            // colLastPurchaseQty
            // 
            resources.ApplyResources(this.colLastPurchaseQty, "colLastPurchaseQty");
            this.colLastPurchaseQty.FieldName = "LastPurchaseQty";
            this.colLastPurchaseQty.Name = "colLastPurchaseQty";
            // 
            // colLastPurchaseUnitPrice
            // 
            resources.ApplyResources(this.colLastPurchaseUnitPrice, "colLastPurchaseUnitPrice");
            this.colLastPurchaseUnitPrice.FieldName = "LastPurchaseUnitPrice";
            this.colLastPurchaseUnitPrice.Name = "colLastPurchaseUnitPrice";
            // 
            // colLastPurchaseDiscount
            // 
            resources.ApplyResources(this.colLastPurchaseDiscount, "colLastPurchaseDiscount");
            this.colLastPurchaseDiscount.FieldName = "LastPurchaseDiscount";
            this.colLastPurchaseDiscount.Name = "colLastPurchaseDiscount";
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
            this.barbtnAdvancedFilter});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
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
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAdvancedFilter, true)});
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
            // barbtnAdvancedFilter
            // 
            resources.ApplyResources(this.barbtnAdvancedFilter, "barbtnAdvancedFilter");
            this.barbtnAdvancedFilter.Id = 3;
            this.barbtnAdvancedFilter.Name = "barbtnAdvancedFilter";
            this.barbtnAdvancedFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedFilter_ItemClick);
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
            // pnCriteriaBasic
            // 
            resources.ApplyResources(this.pnCriteriaBasic, "pnCriteriaBasic");
            this.pnCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCriteriaBasic.Controls.Add(this.sbtnAdvOptions);
            this.pnCriteriaBasic.Controls.Add(this.groupControl2);
            this.pnCriteriaBasic.Controls.Add(this.groupControl1);
            this.pnCriteriaBasic.Name = "pnCriteriaBasic";
            // 
            // sbtnAdvOptions
            // 
            resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
            this.sbtnAdvOptions.Name = "sbtnAdvOptions";
            this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
            // 
            // groupControl2
            // 
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Controls.Add(this.chkedtShowCriteria2);
            this.groupControl2.Controls.Add(this.colEditSortBy2);
            this.groupControl2.Controls.Add(this.colEditGroupBy2);
            this.groupControl2.Controls.Add(this.label12);
            this.groupControl2.Controls.Add(this.label11);
            this.groupControl2.Name = "groupControl2";
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(this.chkedtShowCriteria2, "chkedtShowCriteria2");
            this.chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            this.chkedtShowCriteria2.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria2.Properties.AccessibleDescription");
            this.chkedtShowCriteria2.Properties.AccessibleName = resources.GetString("chkedtShowCriteria2.Properties.AccessibleName");
            this.chkedtShowCriteria2.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria2.Properties.AutoHeight")));
            this.chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            this.chkedtShowCriteria2.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria2.Properties.DisplayValueChecked");
            this.chkedtShowCriteria2.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria2.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria2.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria2.Properties.DisplayValueUnchecked");
            // 
            // colEditSortBy2
            // 
            resources.ApplyResources(this.colEditSortBy2, "colEditSortBy2");
            this.colEditSortBy2.Name = "colEditSortBy2";
            this.colEditSortBy2.Properties.AccessibleDescription = resources.GetString("colEditSortBy2.Properties.AccessibleDescription");
            this.colEditSortBy2.Properties.AccessibleName = resources.GetString("colEditSortBy2.Properties.AccessibleName");
            this.colEditSortBy2.Properties.AutoHeight = ((bool)(resources.GetObject("colEditSortBy2.Properties.AutoHeight")));
            this.colEditSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditSortBy2.Properties.Buttons")))),});
            this.colEditSortBy2.Properties.NullValuePrompt = resources.GetString("colEditSortBy2.Properties.NullValuePrompt");
            this.colEditSortBy2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditSortBy2.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.colEditSortBy2.SelectedIndexChanged += new System.EventHandler(this.colEditSortBy2_SelectedIndexChanged);
            // 
            // colEditGroupBy2
            // 
            resources.ApplyResources(this.colEditGroupBy2, "colEditGroupBy2");
            this.colEditGroupBy2.Name = "colEditGroupBy2";
            this.colEditGroupBy2.Properties.AccessibleDescription = resources.GetString("colEditGroupBy2.Properties.AccessibleDescription");
            this.colEditGroupBy2.Properties.AccessibleName = resources.GetString("colEditGroupBy2.Properties.AccessibleName");
            this.colEditGroupBy2.Properties.AutoHeight = ((bool)(resources.GetObject("colEditGroupBy2.Properties.AutoHeight")));
            this.colEditGroupBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditGroupBy2.Properties.Buttons")))),});
            this.colEditGroupBy2.Properties.NullValuePrompt = resources.GetString("colEditGroupBy2.Properties.NullValuePrompt");
            this.colEditGroupBy2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditGroupBy2.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditGroupBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.ucCreditorSelector2);
            this.groupControl1.Controls.Add(this.label10);
            this.groupControl1.Name = "groupControl1";
            // 
            // ucCreditorSelector2
            // 
            resources.ApplyResources(this.ucCreditorSelector2, "ucCreditorSelector2");
            this.ucCreditorSelector2.Name = "ucCreditorSelector2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Supplier_Price_List_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormSupplierPriceList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.pnCriteriaBasic);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormSupplierPriceList";
            this.Activated += new System.EventHandler(this.FormSupplierPriceList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSupplierPriceList_FormClosed);
            this.Load += new System.EventHandler(this.FormSupplierPriceList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSupplierPriceList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSupplierPriceList)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).EndInit();
            this.pnCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
