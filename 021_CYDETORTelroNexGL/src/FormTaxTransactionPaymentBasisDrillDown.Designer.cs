namespace CYDETOR.TelroNex.GL {
    partial class FormTaxTransactionPaymentBasisDrillDown {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTaxTransactionPaymentBasisDrillDown));
            this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.grpBxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAccount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.gcTaxTransactionPaymentBasis = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPaymentDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGainLossDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGSTDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplyPurchase2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIRASTaxCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAccNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxableAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTaxableAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMSICCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTariffCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelTaxTransactionPaymentBasis = new DevExpress.XtraEditors.PanelControl();
            this.panelTaxTransaction = new DevExpress.XtraEditors.PanelControl();
            this.gcTaxTransaction = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGSTTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMSICCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTariffCode = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).BeginInit();
            this.grpBxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTaxTransactionPaymentBasis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTaxTransactionPaymentBasis)).BeginInit();
            this.panelTaxTransactionPaymentBasis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTaxTransaction)).BeginInit();
            this.panelTaxTransaction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTaxTransaction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // barBtnViewSourceDocument
            // 
            resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
            this.barBtnViewSourceDocument.Id = 0;
            this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
            this.barBtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewSourceDocument_ItemClick);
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
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.grpBxFilterOptions);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // grpBxFilterOptions
            // 
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowDepartment);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowProject);
            this.grpBxFilterOptions.Controls.Add(this.lblDateTo);
            this.grpBxFilterOptions.Controls.Add(this.label2);
            this.grpBxFilterOptions.Controls.Add(this.lblAccount);
            this.grpBxFilterOptions.Controls.Add(this.label1);
            this.grpBxFilterOptions.Controls.Add(this.lblDateFrom);
            this.grpBxFilterOptions.Controls.Add(this.label3);
            resources.ApplyResources(this.grpBxFilterOptions, "grpBxFilterOptions");
            this.grpBxFilterOptions.Name = "grpBxFilterOptions";
            // 
            // ckEdtShowDepartment
            // 
            resources.ApplyResources(this.ckEdtShowDepartment, "ckEdtShowDepartment");
            this.ckEdtShowDepartment.Name = "ckEdtShowDepartment";
            this.ckEdtShowDepartment.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowDepartment.Properties.Appearance.BackColor")));
            this.ckEdtShowDepartment.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowDepartment.Properties.Caption = resources.GetString("ckEdtShowDepartment.Properties.Caption");
            this.ckEdtShowDepartment.CheckedChanged += new System.EventHandler(this.ckEdtShowDepartment_CheckedChanged);
            // 
            // ckEdtShowProject
            // 
            resources.ApplyResources(this.ckEdtShowProject, "ckEdtShowProject");
            this.ckEdtShowProject.Name = "ckEdtShowProject";
            this.ckEdtShowProject.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowProject.Properties.Appearance.BackColor")));
            this.ckEdtShowProject.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowProject.Properties.Caption = resources.GetString("ckEdtShowProject.Properties.Caption");
            this.ckEdtShowProject.CheckedChanged += new System.EventHandler(this.ckEdtShowProject_CheckedChanged);
            // 
            // lblDateTo
            // 
            resources.ApplyResources(this.lblDateTo, "lblDateTo");
            this.lblDateTo.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblDateTo.Name = "lblDateTo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblAccount
            // 
            resources.ApplyResources(this.lblAccount, "lblAccount");
            this.lblAccount.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblAccount.Name = "lblAccount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblDateFrom
            // 
            resources.ApplyResources(this.lblDateFrom, "lblDateFrom");
            this.lblDateFrom.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblDateFrom.Name = "lblDateFrom";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnViewSourceDocument});
            this.barManager1.MaxItemId = 1;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnInquiry);
            this.panel1.Controls.Add(this.sbtnClose);
            this.panel1.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            this.sbtnToggleOptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sbtnToggleOptions_KeyDown);
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // gcTaxTransactionPaymentBasis
            // 
            resources.ApplyResources(this.gcTaxTransactionPaymentBasis, "gcTaxTransactionPaymentBasis");
            this.gcTaxTransactionPaymentBasis.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcTaxTransactionPaymentBasis.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcTaxTransactionPaymentBasis.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcTaxTransactionPaymentBasis.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcTaxTransactionPaymentBasis.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcTaxTransactionPaymentBasis.MainView = this.gridView2;
            this.gcTaxTransactionPaymentBasis.Name = "gcTaxTransactionPaymentBasis";
            this.gcTaxTransactionPaymentBasis.UseEmbeddedNavigator = true;
            this.gcTaxTransactionPaymentBasis.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPaymentDocType2,
            this.colPaymentDocDate2,
            this.colPaymentDocNo2,
            this.colGainLossDate2,
            this.colKnockOffAmt,
            this.colSourceType2,
            this.colDocDate2,
            this.colGSTDate2,
            this.colDocNo2,
            this.colNetTotal,
            this.colTaxableName2,
            this.colSupplyPurchase2,
            this.colTaxType2,
            this.colIRASTaxCode2,
            this.colTaxableAccNo2,
            this.colLocalTaxableAmt2,
            this.colLocalTax2,
            this.colLocalTotal2,
            this.colCollectedLocalTaxableAmt2,
            this.colCollectedLocalTax2,
            this.colCollectedLocalTotal2,
            this.colTaxPermitNo2,
            this.colProjNo2,
            this.colDeptNo2,
            this.colCurrencyCode2,
            this.colCurrencyRate2,
            this.colMSICCode2,
            this.colTariffCode2});
            this.gridView2.GridControl = this.gcTaxTransactionPaymentBasis;
            this.gridView2.GroupCount = 1;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowFooter = true;
            this.gridView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTaxType2, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSourceType2, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo2, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView2.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView2_CustomDrawCell);
            this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
            // 
            // colPaymentDocType2
            // 
            resources.ApplyResources(this.colPaymentDocType2, "colPaymentDocType2");
            this.colPaymentDocType2.FieldName = "PaymentDocType";
            this.colPaymentDocType2.Name = "colPaymentDocType2";
            // 
            // colPaymentDocDate2
            // 
            resources.ApplyResources(this.colPaymentDocDate2, "colPaymentDocDate2");
            this.colPaymentDocDate2.FieldName = "PaymentDocDate";
            this.colPaymentDocDate2.Name = "colPaymentDocDate2";
            // 
            // colPaymentDocNo2
            // 
            resources.ApplyResources(this.colPaymentDocNo2, "colPaymentDocNo2");
            this.colPaymentDocNo2.FieldName = "PaymentDocNo";
            this.colPaymentDocNo2.Name = "colPaymentDocNo2";
            // 
            // colGainLossDate2
            // 
            resources.ApplyResources(this.colGainLossDate2, "colGainLossDate2");
            this.colGainLossDate2.FieldName = "GainLossDate";
            this.colGainLossDate2.Name = "colGainLossDate2";
            // 
            // colKnockOffAmt
            // 
            resources.ApplyResources(this.colKnockOffAmt, "colKnockOffAmt");
            this.colKnockOffAmt.FieldName = "KnockOffAmt";
            this.colKnockOffAmt.Name = "colKnockOffAmt";
            // 
            // colSourceType2
            // 
            resources.ApplyResources(this.colSourceType2, "colSourceType2");
            this.colSourceType2.FieldName = "SourceType";
            this.colSourceType2.Name = "colSourceType2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colGSTDate2
            // 
            resources.ApplyResources(this.colGSTDate2, "colGSTDate2");
            this.colGSTDate2.FieldName = "TaxDate";
            this.colGSTDate2.Name = "colGSTDate2";
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            // 
            // colTaxableName2
            // 
            resources.ApplyResources(this.colTaxableName2, "colTaxableName2");
            this.colTaxableName2.FieldName = "TaxableName";
            this.colTaxableName2.Name = "colTaxableName2";
            // 
            // colSupplyPurchase2
            // 
            resources.ApplyResources(this.colSupplyPurchase2, "colSupplyPurchase2");
            this.colSupplyPurchase2.FieldName = "SupplyPurchase";
            this.colSupplyPurchase2.Name = "colSupplyPurchase2";
            // 
            // colTaxType2
            // 
            resources.ApplyResources(this.colTaxType2, "colTaxType2");
            this.colTaxType2.FieldName = "TaxType";
            this.colTaxType2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colTaxType2.Name = "colTaxType2";
            // 
            // colIRASTaxCode2
            // 
            resources.ApplyResources(this.colIRASTaxCode2, "colIRASTaxCode2");
            this.colIRASTaxCode2.FieldName = "IRASTaxCode";
            this.colIRASTaxCode2.Name = "colIRASTaxCode2";
            // 
            // colTaxableAccNo2
            // 
            resources.ApplyResources(this.colTaxableAccNo2, "colTaxableAccNo2");
            this.colTaxableAccNo2.FieldName = "TaxableAccNo";
            this.colTaxableAccNo2.Name = "colTaxableAccNo2";
            // 
            // colLocalTaxableAmt2
            // 
            resources.ApplyResources(this.colLocalTaxableAmt2, "colLocalTaxableAmt2");
            this.colLocalTaxableAmt2.FieldName = "LocalTaxableAmt";
            this.colLocalTaxableAmt2.Name = "colLocalTaxableAmt2";
            // 
            // colLocalTax2
            // 
            resources.ApplyResources(this.colLocalTax2, "colLocalTax2");
            this.colLocalTax2.FieldName = "LocalTax";
            this.colLocalTax2.Name = "colLocalTax2";
            // 
            // colLocalTotal2
            // 
            resources.ApplyResources(this.colLocalTotal2, "colLocalTotal2");
            this.colLocalTotal2.FieldName = "LocalTotal";
            this.colLocalTotal2.Name = "colLocalTotal2";
            // 
            // colCollectedLocalTaxableAmt2
            // 
            resources.ApplyResources(this.colCollectedLocalTaxableAmt2, "colCollectedLocalTaxableAmt2");
            this.colCollectedLocalTaxableAmt2.FieldName = "CollectedLocalTaxableAmt";
            this.colCollectedLocalTaxableAmt2.Name = "colCollectedLocalTaxableAmt2";
            this.colCollectedLocalTaxableAmt2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTaxableAmt2.Summary"))))});
            // 
            // colCollectedLocalTax2
            // 
            resources.ApplyResources(this.colCollectedLocalTax2, "colCollectedLocalTax2");
            this.colCollectedLocalTax2.FieldName = "CollectedLocalTax";
            this.colCollectedLocalTax2.Name = "colCollectedLocalTax2";
            this.colCollectedLocalTax2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTax2.Summary"))))});
            // 
            // colCollectedLocalTotal2
            // 
            resources.ApplyResources(this.colCollectedLocalTotal2, "colCollectedLocalTotal2");
            this.colCollectedLocalTotal2.FieldName = "CollectedLocalTotal";
            this.colCollectedLocalTotal2.Name = "colCollectedLocalTotal2";
            this.colCollectedLocalTotal2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTotal2.Summary"))))});
            // 
            // colTaxPermitNo2
            // 
            resources.ApplyResources(this.colTaxPermitNo2, "colTaxPermitNo2");
            this.colTaxPermitNo2.FieldName = "TaxPermitNo";
            this.colTaxPermitNo2.Name = "colTaxPermitNo2";
            // 
            // colProjNo2
            // 
            resources.ApplyResources(this.colProjNo2, "colProjNo2");
            this.colProjNo2.FieldName = "ProjNo";
            this.colProjNo2.Name = "colProjNo2";
            // 
            // colDeptNo2
            // 
            resources.ApplyResources(this.colDeptNo2, "colDeptNo2");
            this.colDeptNo2.FieldName = "DeptNo";
            this.colDeptNo2.Name = "colDeptNo2";
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            // 
            // colCurrencyRate2
            // 
            resources.ApplyResources(this.colCurrencyRate2, "colCurrencyRate2");
            this.colCurrencyRate2.FieldName = "CurrencyRate";
            this.colCurrencyRate2.Name = "colCurrencyRate2";
            // 
            // colMSICCode2
            // 
            resources.ApplyResources(this.colMSICCode2, "colMSICCode2");
            this.colMSICCode2.FieldName = "MSICCode";
            this.colMSICCode2.Name = "colMSICCode2";
            // 
            // colTariffCode2
            // 
            resources.ApplyResources(this.colTariffCode2, "colTariffCode2");
            this.colTariffCode2.FieldName = "TariffCode";
            this.colTariffCode2.Name = "colTariffCode2";
            // 
            // panelTaxTransactionPaymentBasis
            // 
            this.panelTaxTransactionPaymentBasis.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTaxTransactionPaymentBasis.Controls.Add(this.gcTaxTransactionPaymentBasis);
            resources.ApplyResources(this.panelTaxTransactionPaymentBasis, "panelTaxTransactionPaymentBasis");
            this.panelTaxTransactionPaymentBasis.Name = "panelTaxTransactionPaymentBasis";
            // 
            // panelTaxTransaction
            // 
            this.panelTaxTransaction.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTaxTransaction.Controls.Add(this.gcTaxTransaction);
            resources.ApplyResources(this.panelTaxTransaction, "panelTaxTransaction");
            this.panelTaxTransaction.Name = "panelTaxTransaction";
            // 
            // gcTaxTransaction
            // 
            resources.ApplyResources(this.gcTaxTransaction, "gcTaxTransaction");
            this.gcTaxTransaction.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcTaxTransaction.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcTaxTransaction.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcTaxTransaction.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcTaxTransaction.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcTaxTransaction.MainView = this.gridView1;
            this.gcTaxTransaction.Name = "gcTaxTransaction";
            this.gcTaxTransaction.UseEmbeddedNavigator = true;
            this.gcTaxTransaction.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocDate,
            this.colTaxDate,
            this.colSourceType,
            this.colDocNo,
            this.colTaxType,
            this.colSupplyPurchase,
            this.colGSTTaxCode,
            this.colTaxableAccNo,
            this.colTaxableName,
            this.colLocalTaxableAmt,
            this.colLocalTax,
            this.colLocalTotal,
            this.colTaxPermitNo,
            this.colProjNo,
            this.colDeptNo,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colMSICCode,
            this.colTariffCode});
            this.gridView1.GridControl = this.gcTaxTransaction;
            this.gridView1.GroupCount = 1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTaxType, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSourceType, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            // 
            // colSourceType
            // 
            resources.ApplyResources(this.colSourceType, "colSourceType");
            this.colSourceType.FieldName = "SourceType";
            this.colSourceType.Name = "colSourceType";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colTaxType.Name = "colTaxType";
            // 
            // colSupplyPurchase
            // 
            resources.ApplyResources(this.colSupplyPurchase, "colSupplyPurchase");
            this.colSupplyPurchase.FieldName = "SupplyPurchase";
            this.colSupplyPurchase.Name = "colSupplyPurchase";
            // 
            // colGSTTaxCode
            // 
            resources.ApplyResources(this.colGSTTaxCode, "colGSTTaxCode");
            this.colGSTTaxCode.FieldName = "IRASTaxCode";
            this.colGSTTaxCode.Name = "colGSTTaxCode";
            // 
            // colTaxableAccNo
            // 
            resources.ApplyResources(this.colTaxableAccNo, "colTaxableAccNo");
            this.colTaxableAccNo.FieldName = "TaxableAccNo";
            this.colTaxableAccNo.Name = "colTaxableAccNo";
            // 
            // colTaxableName
            // 
            resources.ApplyResources(this.colTaxableName, "colTaxableName");
            this.colTaxableName.FieldName = "TaxableName";
            this.colTaxableName.Name = "colTaxableName";
            // 
            // colLocalTaxableAmt
            // 
            resources.ApplyResources(this.colLocalTaxableAmt, "colLocalTaxableAmt");
            this.colLocalTaxableAmt.FieldName = "LocalTaxableAmt";
            this.colLocalTaxableAmt.Name = "colLocalTaxableAmt";
            this.colLocalTaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTaxableAmt.Summary"))))});
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTax.Summary"))))});
            // 
            // colLocalTotal
            // 
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal";
            this.colLocalTotal.Name = "colLocalTotal";
            this.colLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTotal.Summary"))))});
            // 
            // colTaxPermitNo
            // 
            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";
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
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            // 
            // colMSICCode
            // 
            resources.ApplyResources(this.colMSICCode, "colMSICCode");
            this.colMSICCode.FieldName = "MSICCode";
            this.colMSICCode.Name = "colMSICCode";
            // 
            // colTariffCode
            // 
            resources.ApplyResources(this.colTariffCode, "colTariffCode");
            this.colTariffCode.FieldName = "TariffCode";
            this.colTariffCode.Name = "colTariffCode";
            // 
            // FormTaxTransactionPaymentBasisDrillDown
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelTaxTransaction);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panelTaxTransactionPaymentBasis);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormTaxTransactionPaymentBasisDrillDown";
            this.Load += new System.EventHandler(this.FormTaxTransactionPaymentBasisDrillDown_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).EndInit();
            this.grpBxFilterOptions.ResumeLayout(false);
            this.grpBxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTaxTransactionPaymentBasis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTaxTransactionPaymentBasis)).EndInit();
            this.panelTaxTransactionPaymentBasis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTaxTransaction)).EndInit();
            this.panelTaxTransaction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTaxTransaction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.GroupControl grpBxFilterOptions;
        private System.Windows.Forms.Label lblDateTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDateFrom;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowDepartment;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowProject;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.PanelControl panelTaxTransactionPaymentBasis;
        private DevExpress.XtraGrid.GridControl gcTaxTransactionPaymentBasis;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colGSTDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType2;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase2;
        private DevExpress.XtraGrid.Columns.GridColumn colIRASTaxCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAccNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableName2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxableAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate2;
        private DevExpress.XtraGrid.Columns.GridColumn colMSICCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colTariffCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDocNo2;
        private DevExpress.XtraEditors.PanelControl panelTaxTransaction;
        private DevExpress.XtraGrid.GridControl gcTaxTransaction;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceType;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase;
        private DevExpress.XtraGrid.Columns.GridColumn colGSTTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableName;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colMSICCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTariffCode;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLossDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTaxableAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTax2;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTotal2;
    }
}
