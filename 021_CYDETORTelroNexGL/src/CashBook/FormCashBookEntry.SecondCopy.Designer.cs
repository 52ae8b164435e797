namespace CYDETOR.TelroNex.GL.CashBook
{
    partial class FormCashBookEntry
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashBookEntry));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridViewCashBookIGDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIGSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGPIDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGPISupplierDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGPIDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGPICurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGPICurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGPIAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGPIDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGPISubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGPILocalSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGLocalTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colIGTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIGLocalTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewCashBookDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDept = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditFurtherDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colRCHQAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmountExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmountWithTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDetail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditTaxDetail = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colTaxBName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBRNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBillDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNegativeKOPayment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditNegativeKOPayment = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemMRUEditDescription = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.repositoryItemMRUEditBusinessName = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.lblTaxDateDisplay = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panelToTaxCurrency = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxCurrency = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textEdtToTaxCurrencyRate = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.labelBankBalance = new System.Windows.Forms.Label();
            this.txtEdtDocNo2 = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.lblEdtTotalPayment = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.mruEditDealWith = new DevExpress.XtraEditors.MRUEdit();
            this.panel6 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPaymentUndo = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.myPaymentGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPaymentMethod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditChequeNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditPaymentBy = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWithholdingTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWithholdingTaxDetail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditWithholdingTaxDetail = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridColumnIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBankChargeProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnBankChargeDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnBankChargeTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnBankChargeTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBankChargeTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBankChargeTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sbtnAddPayment = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeletePayment = new DevExpress.XtraEditors.SimpleButton();
            this.lblPayment = new System.Windows.Forms.Label();
            this.panelCurrency = new DevExpress.XtraEditors.PanelControl();
            this.lblCurrencyCode = new System.Windows.Forms.Label();
            this.lookUpEdtCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.textEdtCurrencyRate = new DevExpress.XtraEditors.TextEdit();
            this.lblCurrencyRate = new System.Windows.Forms.Label();
            this.luEdtCurrencyRate = new DevExpress.XtraEditors.LookUpEdit();
            this.dateEdtDate = new DevExpress.XtraEditors.DateEdit();
            this.txtEdtDocNo = new DevExpress.XtraEditors.TextEdit();
            this.lblStockAdjNo = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.luEdtDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.mruEditDescription = new DevExpress.XtraEditors.MRUEdit();
            this.ckEdtPostDetailDesc = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnInsertBefore = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.viewSourceButton = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnCancelDoc = new DevExpress.XtraEditors.SimpleButton();
            this.navigator = new CYDETOR.Controls.Navigator();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePrint = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtNextRecord = new DevExpress.XtraEditors.CheckEdit();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.panelFooter = new DevExpress.XtraEditors.PanelControl();
            this.lblEdtTaxableAmt = new DevExpress.XtraEditors.TextEdit();
            this.lblTaxableAmt = new System.Windows.Forms.Label();
            this.ckEdtInclusiveTax = new DevExpress.XtraEditors.CheckEdit();
            this.lblEdtNetTotal = new DevExpress.XtraEditors.TextEdit();
            this.lblEdtTax = new DevExpress.XtraEditors.TextEdit();
            this.lblEdtTotal = new DevExpress.XtraEditors.TextEdit();
            this.panelLocalFooter = new DevExpress.XtraEditors.PanelControl();
            this.lblEdtLocalNetTotal = new DevExpress.XtraEditors.TextEdit();
            this.lblEdtLocalTax = new DevExpress.XtraEditors.TextEdit();
            this.lblEdtLocalTotal = new DevExpress.XtraEditors.TextEdit();
            this.lblLocalTax = new System.Windows.Forms.Label();
            this.lblLocalTotal = new System.Windows.Forms.Label();
            this.lblLocalNetTotal = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblNetTotal = new System.Windows.Forms.Label();
            this.lblTax = new System.Windows.Forms.Label();
            this.panel5 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnIGFromAPInvoice = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndo = new DevExpress.XtraEditors.SimpleButton();
            this.tabPageExternalLink = new DevExpress.XtraTab.XtraTabPage();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopySelectedDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteItemDetailOnly = new DevExpress.XtraBars.BarButtonItem();
            this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            this.iEditMRU = new DevExpress.XtraBars.BarButtonItem();
            this.iEditDescriptionMRU = new DevExpress.XtraBars.BarButtonItem();
            this.iEditGridDescriptionMRU = new DevExpress.XtraBars.BarButtonItem();
            this.iEditGridBusinessNameMRU = new DevExpress.XtraBars.BarButtonItem();
            this.iSetTaxDate = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRoundingMethod = new DevExpress.XtraBars.BarSubItem();
            this.barChkItmWholeDocument_Ver1 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmWholeDocument_Ver2 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmWholeDocument_Ver3 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmLineByLine_Ver1 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmLineByLine_Ver2 = new DevExpress.XtraBars.BarCheckItem();
            this.barShowRCHQCols = new DevExpress.XtraBars.BarCheckItem();
            this.barBtnSaveInKIV = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyFrom = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyTo = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyToPaymentVoucher = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyToReceiptVoucher = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnViewPostingDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnShowTaxSummary = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.colIGPICompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCashBookIGDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCashBookDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFurtherDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditTaxDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditNegativeKOPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditBusinessName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToTaxCurrency)).BeginInit();
            this.panelToTaxCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtToTaxCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtTotalPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDealWith.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel6)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myPaymentGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditChequeNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPaymentBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditWithholdingTaxDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBoolean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCurrency)).BeginInit();
            this.panelCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdtCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDetailDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNextRecord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).BeginInit();
            this.panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtTaxableAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtNetTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocalFooter)).BeginInit();
            this.panelLocalFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtLocalNetTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtLocalTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtLocalTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).BeginInit();
            this.panel5.SuspendLayout();
            this.tabPageExternalLink.SuspendLayout();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridViewCashBookIGDetail
            // 
            this.gridViewCashBookIGDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIGSeq,
            this.colIGPIDocNo,
            this.colIGPISupplierDocNo,
            this.colIGPICompanyName,
            this.colIGPIDocDate,
            this.colIGPICurrencyCode,
            this.colIGPICurrencyRate,
            this.colIGPIAccNo,
            this.colIGPIDescription,
            this.colIGPISubTotal,
            this.colIGPILocalSubTotal,
            this.colIGCurrencyRate,
            this.colIGTaxableAmt,
            this.colIGLocalTaxableAmt,
            this.colIGTaxType,
            this.colIGTaxRate,
            this.colIGTaxPermitNo,
            this.colIGTax,
            this.colIGLocalTax,
            this.colIGTaxAdjustment,
            this.colIGLocalTaxAdjustment});
            this.gridViewCashBookIGDetail.GridControl = this.myGridControl;
            this.gridViewCashBookIGDetail.Name = "gridViewCashBookIGDetail";
            this.gridViewCashBookIGDetail.OptionsCustomization.AllowFilter = false;
            this.gridViewCashBookIGDetail.OptionsCustomization.AllowSort = false;
            this.gridViewCashBookIGDetail.OptionsSelection.InvertSelection = true;
            this.gridViewCashBookIGDetail.OptionsSelection.MultiSelect = true;
            this.gridViewCashBookIGDetail.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewCashBookIGDetail.OptionsView.ShowGroupPanel = false;
            this.gridViewCashBookIGDetail.DoubleClick += new System.EventHandler(this.gridViewCashBookIGDetail_DoubleClick);
            // 
            // colIGSeq
            // 
            resources.ApplyResources(this.colIGSeq, "colIGSeq");
            this.colIGSeq.FieldName = "Seq";
            this.colIGSeq.Name = "colIGSeq";
            this.colIGSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colIGPIDocNo
            // 
            this.colIGPIDocNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIGPIDocNo.AppearanceCell.BackColor")));
            this.colIGPIDocNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPIDocNo, "colIGPIDocNo");
            this.colIGPIDocNo.FieldName = "PBDocNo";
            this.colIGPIDocNo.Name = "colIGPIDocNo";
            this.colIGPIDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colIGPISupplierDocNo
            // 
            this.colIGPISupplierDocNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIGPISupplierDocNo.AppearanceCell.BackColor")));
            this.colIGPISupplierDocNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPISupplierDocNo, "colIGPISupplierDocNo");
            this.colIGPISupplierDocNo.FieldName = "PBSupplierDocNo";
            this.colIGPISupplierDocNo.Name = "colIGPISupplierDocNo";
            this.colIGPISupplierDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colIGPIDocDate
            // 
            this.colIGPIDocDate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIGPIDocDate.AppearanceCell.BackColor")));
            this.colIGPIDocDate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPIDocDate, "colIGPIDocDate");
            this.colIGPIDocDate.FieldName = "PBDocDate";
            this.colIGPIDocDate.Name = "colIGPIDocDate";
            this.colIGPIDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colIGPICurrencyCode
            // 
            this.colIGPICurrencyCode.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIGPICurrencyCode.AppearanceCell.BackColor")));
            this.colIGPICurrencyCode.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPICurrencyCode, "colIGPICurrencyCode");
            this.colIGPICurrencyCode.FieldName = "PBCurrencyCode";
            this.colIGPICurrencyCode.Name = "colIGPICurrencyCode";
            this.colIGPICurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colIGPICurrencyRate
            // 
            this.colIGPICurrencyRate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIGPICurrencyRate.AppearanceCell.BackColor")));
            this.colIGPICurrencyRate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPICurrencyRate, "colIGPICurrencyRate");
            this.colIGPICurrencyRate.FieldName = "PBCurrencyRate";
            this.colIGPICurrencyRate.Name = "colIGPICurrencyRate";
            this.colIGPICurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colIGPIAccNo
            // 
            this.colIGPIAccNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIGPIAccNo.AppearanceCell.BackColor")));
            this.colIGPIAccNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPIAccNo, "colIGPIAccNo");
            this.colIGPIAccNo.FieldName = "PBDtlAccNo";
            this.colIGPIAccNo.Name = "colIGPIAccNo";
            this.colIGPIAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colIGPIDescription
            // 
            this.colIGPIDescription.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIGPIDescription.AppearanceCell.BackColor")));
            this.colIGPIDescription.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPIDescription, "colIGPIDescription");
            this.colIGPIDescription.FieldName = "PBDtlDescription";
            this.colIGPIDescription.Name = "colIGPIDescription";
            this.colIGPIDescription.OptionsColumn.AllowEdit = false;
            // 
            // colIGPISubTotal
            // 
            this.colIGPISubTotal.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIGPISubTotal.AppearanceCell.BackColor")));
            this.colIGPISubTotal.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPISubTotal, "colIGPISubTotal");
            this.colIGPISubTotal.FieldName = "PBDtlSubTotal";
            this.colIGPISubTotal.Name = "colIGPISubTotal";
            this.colIGPISubTotal.OptionsColumn.AllowEdit = false;
            // 
            // colIGPILocalSubTotal
            // 
            this.colIGPILocalSubTotal.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIGPILocalSubTotal.AppearanceCell.BackColor")));
            this.colIGPILocalSubTotal.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPILocalSubTotal, "colIGPILocalSubTotal");
            this.colIGPILocalSubTotal.FieldName = "PBDtlLocalSubTotal";
            this.colIGPILocalSubTotal.Name = "colIGPILocalSubTotal";
            this.colIGPILocalSubTotal.OptionsColumn.AllowEdit = false;
            // 
            // colIGCurrencyRate
            // 
            resources.ApplyResources(this.colIGCurrencyRate, "colIGCurrencyRate");
            this.colIGCurrencyRate.FieldName = "CurrencyRate";
            this.colIGCurrencyRate.Name = "colIGCurrencyRate";
            // 
            // colIGTaxableAmt
            // 
            resources.ApplyResources(this.colIGTaxableAmt, "colIGTaxableAmt");
            this.colIGTaxableAmt.FieldName = "TaxableAmt";
            this.colIGTaxableAmt.Name = "colIGTaxableAmt";
            // 
            // colIGLocalTaxableAmt
            // 
            resources.ApplyResources(this.colIGLocalTaxableAmt, "colIGLocalTaxableAmt");
            this.colIGLocalTaxableAmt.FieldName = "LocalTaxableAmt";
            this.colIGLocalTaxableAmt.Name = "colIGLocalTaxableAmt";
            this.colIGLocalTaxableAmt.OptionsColumn.AllowEdit = false;
            // 
            // colIGTaxType
            // 
            resources.ApplyResources(this.colIGTaxType, "colIGTaxType");
            this.colIGTaxType.ColumnEdit = this.repositoryItemLookUpEditTaxType;
            this.colIGTaxType.FieldName = "TaxType";
            this.colIGTaxType.Name = "colIGTaxType";
            // 
            // repositoryItemLookUpEditTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
            this.repositoryItemLookUpEditTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTaxType.Buttons"))))});
            this.repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";
            // 
            // colIGTaxRate
            // 
            resources.ApplyResources(this.colIGTaxRate, "colIGTaxRate");
            this.colIGTaxRate.FieldName = "TaxRate";
            this.colIGTaxRate.Name = "colIGTaxRate";
            // 
            // colIGTaxPermitNo
            // 
            resources.ApplyResources(this.colIGTaxPermitNo, "colIGTaxPermitNo");
            this.colIGTaxPermitNo.FieldName = "TaxPermitNo";
            this.colIGTaxPermitNo.Name = "colIGTaxPermitNo";
            // 
            // colIGTax
            // 
            resources.ApplyResources(this.colIGTax, "colIGTax");
            this.colIGTax.FieldName = "Tax";
            this.colIGTax.Name = "colIGTax";
            this.colIGTax.OptionsColumn.AllowEdit = false;
            // 
            // colIGLocalTax
            // 
            resources.ApplyResources(this.colIGLocalTax, "colIGLocalTax");
            this.colIGLocalTax.FieldName = "LocalTax";
            this.colIGLocalTax.Name = "colIGLocalTax";
            this.colIGLocalTax.OptionsColumn.AllowEdit = false;
            // 
            // colIGTaxAdjustment
            // 
            resources.ApplyResources(this.colIGTaxAdjustment, "colIGTaxAdjustment");
            this.colIGTaxAdjustment.FieldName = "TaxAdjustment";
            this.colIGTaxAdjustment.Name = "colIGTaxAdjustment";
            // 
            // colIGLocalTaxAdjustment
            // 
            resources.ApplyResources(this.colIGLocalTaxAdjustment, "colIGLocalTaxAdjustment");
            this.colIGLocalTaxAdjustment.FieldName = "LocalTaxAdjustment";
            this.colIGLocalTaxAdjustment.Name = "colIGLocalTaxAdjustment";
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gridViewCashBookIGDetail;
            gridLevelNode1.RelationName = "ImportedGoodsDetailRelationship";
            this.myGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.myGridControl.MainView = this.gridViewCashBookDetail;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditDept,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemButtonEditFurtherDescription,
            this.repositoryItemLookUpEditSalesAgent,
            this.repositoryItemMRUEditDescription,
            this.repositoryItemMRUEditBusinessName,
            this.repositoryItemButtonEditTaxDetail,
            this.repositoryItemCheckEditInclusiveTax,
            this.repositoryItemCheckEditNegativeKOPayment});
            this.helpProvider.SetShowHelp(this.myGridControl, ((bool)(resources.GetObject("myGridControl.ShowHelp"))));
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCashBookDetail,
            this.gridViewCashBookIGDetail});
            // 
            // gridViewCashBookDetail
            // 
            this.gridViewCashBookDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeq,
            this.colAccNo,
            this.colToAccountRate,
            this.colAccountDescription,
            this.colDescription,
            this.colProjNo,
            this.colDeptNo,
            this.colAmount,
            this.colLocalAmount,
            this.colFurtherDescription,
            this.colRCHQAmount,
            this.colSalesAgent,
            this.colTaxType,
            this.colTaxRate,
            this.colTaxPermitNo,
            this.colTaxableAmt,
            this.colLocalTaxableAmt,
            this.colTax,
            this.colAmountExTax,
            this.colAmountWithTax,
            this.colLocalTax,
            this.colTaxAdjustment,
            this.colLocalTaxAdjustment,
            this.colTaxExportCountry,
            this.colTaxDetail,
            this.colTaxBName,
            this.colTaxBRNo,
            this.colTaxRegisterNo,
            this.colTaxRefNo,
            this.colTaxBillDate,
            this.colInclusiveTax,
            this.colNegativeKOPayment});
            this.gridViewCashBookDetail.GridControl = this.myGridControl;
            this.gridViewCashBookDetail.Name = "gridViewCashBookDetail";
            this.gridViewCashBookDetail.OptionsCustomization.AllowFilter = false;
            this.gridViewCashBookDetail.OptionsCustomization.AllowSort = false;
            this.gridViewCashBookDetail.OptionsSelection.InvertSelection = true;
            this.gridViewCashBookDetail.OptionsSelection.MultiSelect = true;
            this.gridViewCashBookDetail.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewCashBookDetail.OptionsView.ShowGroupPanel = false;
            this.gridViewCashBookDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewCashBookDetail_CustomDrawCell);
            this.gridViewCashBookDetail.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gridViewCashBookDetail_CustomSummaryCalculate);
            this.gridViewCashBookDetail.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewCashBookDetail_SelectionChanged);
            this.gridViewCashBookDetail.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewCashBookDetail_ShowingEditor);
            this.gridViewCashBookDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewCashBookDetail_FocusedRowChanged);
            this.gridViewCashBookDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseDown);
            this.gridViewCashBookDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewCashBookDetail_MouseUp);
            this.gridViewCashBookDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewCashBookDetail_MouseMove);
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            this.colSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repositoryItemLookUpEditAccNo;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // repositoryItemLookUpEditAccNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
            this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons"))))});
            this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
            this.repositoryItemLookUpEditAccNo.ValidateOnEnterKey = true;
            this.repositoryItemLookUpEditAccNo.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemLookUpEditAccNo_CloseUp);
            this.repositoryItemLookUpEditAccNo.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditAccNo_EditValueChanged);
            // 
            // colToAccountRate
            // 
            resources.ApplyResources(this.colToAccountRate, "colToAccountRate");
            this.colToAccountRate.FieldName = "ToAccountRate";
            this.colToAccountRate.Name = "colToAccountRate";
            // 
            // colAccountDescription
            // 
            resources.ApplyResources(this.colAccountDescription, "colAccountDescription");
            this.colAccountDescription.FieldName = "AccountDesc";
            this.colAccountDescription.Name = "colAccountDescription";
            this.colAccountDescription.OptionsColumn.AllowEdit = false;
            this.colAccountDescription.OptionsColumn.ReadOnly = true;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // repositoryItemLookUpEditProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
            this.repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProjNo.Buttons"))))});
            this.repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEditDept;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // repositoryItemLookUpEditDept
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDept, "repositoryItemLookUpEditDept");
            this.repositoryItemLookUpEditDept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDept.Buttons"))))});
            this.repositoryItemLookUpEditDept.Name = "repositoryItemLookUpEditDept";
            // 
            // colAmount
            // 
            resources.ApplyResources(this.colAmount, "colAmount");
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // colLocalAmount
            // 
            resources.ApplyResources(this.colLocalAmount, "colLocalAmount");
            this.colLocalAmount.FieldName = "LocalAmount";
            this.colLocalAmount.Name = "colLocalAmount";
            this.colLocalAmount.OptionsColumn.AllowEdit = false;
            this.colLocalAmount.OptionsColumn.ReadOnly = true;
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.ColumnEdit = this.repositoryItemButtonEditFurtherDescription;
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
            // 
            // repositoryItemButtonEditFurtherDescription
            // 
            resources.ApplyResources(this.repositoryItemButtonEditFurtherDescription, "repositoryItemButtonEditFurtherDescription");
            this.repositoryItemButtonEditFurtherDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons"))), resources.GetString("repositoryItemButtonEditFurtherDescription.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemButtonEditFurtherDescription.Buttons8"), resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons11"))))});
            this.repositoryItemButtonEditFurtherDescription.DisplayFormat.FormatString = "BLOB";
            this.repositoryItemButtonEditFurtherDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemButtonEditFurtherDescription.Name = "repositoryItemButtonEditFurtherDescription";
            this.repositoryItemButtonEditFurtherDescription.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditFurtherDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditLongDescription_ButtonPressed);
            this.repositoryItemButtonEditFurtherDescription.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditLongDescription_ButtonPressed);
            // 
            // colRCHQAmount
            // 
            resources.ApplyResources(this.colRCHQAmount, "colRCHQAmount");
            this.colRCHQAmount.FieldName = "RCHQAmount";
            this.colRCHQAmount.Name = "colRCHQAmount";
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.ColumnEdit = this.repositoryItemLookUpEditSalesAgent;
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            // 
            // repositoryItemLookUpEditSalesAgent
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditSalesAgent, "repositoryItemLookUpEditSalesAgent");
            this.repositoryItemLookUpEditSalesAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSalesAgent.Buttons"))))});
            this.repositoryItemLookUpEditSalesAgent.Name = "repositoryItemLookUpEditSalesAgent";
            // 
            // colTaxType
            // 
            this.colTaxType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxType.AppearanceCell.BackColor")));
            this.colTaxType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemLookUpEditTaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colTaxRate
            // 
            this.colTaxRate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxRate.AppearanceCell.BackColor")));
            this.colTaxRate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxRate, "colTaxRate");
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            // 
            // colTaxPermitNo
            // 
            this.colTaxPermitNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxPermitNo.AppearanceCell.BackColor")));
            this.colTaxPermitNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";
            // 
            // colTaxableAmt
            // 
            this.colTaxableAmt.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxableAmt.AppearanceCell.BackColor")));
            this.colTaxableAmt.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxableAmt, "colTaxableAmt");
            this.colTaxableAmt.FieldName = "TaxableAmt";
            this.colTaxableAmt.Name = "colTaxableAmt";
            // 
            // colLocalTaxableAmt
            // 
            this.colLocalTaxableAmt.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colLocalTaxableAmt.AppearanceCell.BackColor")));
            this.colLocalTaxableAmt.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colLocalTaxableAmt, "colLocalTaxableAmt");
            this.colLocalTaxableAmt.FieldName = "LocalTaxableAmt";
            this.colLocalTaxableAmt.Name = "colLocalTaxableAmt";
            this.colLocalTaxableAmt.OptionsColumn.AllowEdit = false;
            this.colLocalTaxableAmt.OptionsColumn.ReadOnly = true;
            // 
            // colTax
            // 
            this.colTax.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTax.AppearanceCell.BackColor")));
            this.colTax.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            // 
            // colAmountExTax
            // 
            this.colAmountExTax.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colAmountExTax.AppearanceCell.BackColor")));
            this.colAmountExTax.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colAmountExTax, "colAmountExTax");
            this.colAmountExTax.FieldName = "AmountExTax";
            this.colAmountExTax.Name = "colAmountExTax";
            this.colAmountExTax.OptionsColumn.AllowEdit = false;
            this.colAmountExTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colAmountExTax.Summary"))))});
            // 
            // colAmountWithTax
            // 
            this.colAmountWithTax.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colAmountWithTax.AppearanceCell.BackColor")));
            this.colAmountWithTax.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colAmountWithTax, "colAmountWithTax");
            this.colAmountWithTax.FieldName = "AmountWithTax";
            this.colAmountWithTax.Name = "colAmountWithTax";
            this.colAmountWithTax.OptionsColumn.AllowEdit = false;
            this.colAmountWithTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colAmountWithTax.Summary"))))});
            // 
            // colLocalTax
            // 
            this.colLocalTax.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colLocalTax.AppearanceCell.BackColor")));
            this.colLocalTax.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            this.colLocalTax.OptionsColumn.ReadOnly = true;
            // 
            // colTaxAdjustment
            // 
            this.colTaxAdjustment.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxAdjustment.AppearanceCell.BackColor")));
            this.colTaxAdjustment.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
            this.colTaxAdjustment.FieldName = "TaxAdjustment";
            this.colTaxAdjustment.Name = "colTaxAdjustment";
            // 
            // colLocalTaxAdjustment
            // 
            this.colLocalTaxAdjustment.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colLocalTaxAdjustment.AppearanceCell.BackColor")));
            this.colLocalTaxAdjustment.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colLocalTaxAdjustment, "colLocalTaxAdjustment");
            this.colLocalTaxAdjustment.FieldName = "LocalTaxAdjustment";
            this.colLocalTaxAdjustment.Name = "colLocalTaxAdjustment";
            // 
            // colTaxExportCountry
            // 
            resources.ApplyResources(this.colTaxExportCountry, "colTaxExportCountry");
            this.colTaxExportCountry.FieldName = "TaxExportCountry";
            this.colTaxExportCountry.Name = "colTaxExportCountry";
            // 
            // colTaxDetail
            // 
            resources.ApplyResources(this.colTaxDetail, "colTaxDetail");
            this.colTaxDetail.ColumnEdit = this.repositoryItemButtonEditTaxDetail;
            this.colTaxDetail.Name = "colTaxDetail";
            // 
            // repositoryItemButtonEditTaxDetail
            // 
            resources.ApplyResources(this.repositoryItemButtonEditTaxDetail, "repositoryItemButtonEditTaxDetail");
            this.repositoryItemButtonEditTaxDetail.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditTaxDetail.DisplayFormat.FormatString = "BLOB";
            this.repositoryItemButtonEditTaxDetail.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemButtonEditTaxDetail.Name = "repositoryItemButtonEditTaxDetail";
            this.repositoryItemButtonEditTaxDetail.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditTaxDetail.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditTaxDetail_ButtonPressed);
            // 
            // colTaxBName
            // 
            resources.ApplyResources(this.colTaxBName, "colTaxBName");
            this.colTaxBName.FieldName = "TaxBName";
            this.colTaxBName.Name = "colTaxBName";
            // 
            // colTaxBRNo
            // 
            resources.ApplyResources(this.colTaxBRNo, "colTaxBRNo");
            this.colTaxBRNo.FieldName = "TaxBRNo";
            this.colTaxBRNo.Name = "colTaxBRNo";
            // 
            // colTaxRegisterNo
            // 
            resources.ApplyResources(this.colTaxRegisterNo, "colTaxRegisterNo");
            this.colTaxRegisterNo.FieldName = "TaxRegisterNo";
            this.colTaxRegisterNo.Name = "colTaxRegisterNo";
            // 
            // colTaxRefNo
            // 
            resources.ApplyResources(this.colTaxRefNo, "colTaxRefNo");
            this.colTaxRefNo.FieldName = "TaxRefNo";
            this.colTaxRefNo.Name = "colTaxRefNo";
            // 
            // colTaxBillDate
            // 
            resources.ApplyResources(this.colTaxBillDate, "colTaxBillDate");
            this.colTaxBillDate.FieldName = "TaxBillDate";
            this.colTaxBillDate.Name = "colTaxBillDate";
            // 
            // colInclusiveTax
            // 
            resources.ApplyResources(this.colInclusiveTax, "colInclusiveTax");
            this.colInclusiveTax.ColumnEdit = this.repositoryItemCheckEditInclusiveTax;
            this.colInclusiveTax.FieldName = "InclusiveTax";
            this.colInclusiveTax.Name = "colInclusiveTax";
            // 
            // repositoryItemCheckEditInclusiveTax
            // 
            resources.ApplyResources(this.repositoryItemCheckEditInclusiveTax, "repositoryItemCheckEditInclusiveTax");
            this.repositoryItemCheckEditInclusiveTax.Name = "repositoryItemCheckEditInclusiveTax";
            this.repositoryItemCheckEditInclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditInclusiveTax.ValueChecked = "T";
            this.repositoryItemCheckEditInclusiveTax.ValueUnchecked = "F";
            this.repositoryItemCheckEditInclusiveTax.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditInclusiveTax_CheckedChanged);
            // 
            // colNegativeKOPayment
            // 
            resources.ApplyResources(this.colNegativeKOPayment, "colNegativeKOPayment");
            this.colNegativeKOPayment.ColumnEdit = this.repositoryItemCheckEditNegativeKOPayment;
            this.colNegativeKOPayment.FieldName = "NegativeKOPayment";
            this.colNegativeKOPayment.Name = "colNegativeKOPayment";
            // 
            // repositoryItemCheckEditNegativeKOPayment
            // 
            resources.ApplyResources(this.repositoryItemCheckEditNegativeKOPayment, "repositoryItemCheckEditNegativeKOPayment");
            this.repositoryItemCheckEditNegativeKOPayment.Name = "repositoryItemCheckEditNegativeKOPayment";
            this.repositoryItemCheckEditNegativeKOPayment.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditNegativeKOPayment.ValueChecked = "T";
            this.repositoryItemCheckEditNegativeKOPayment.ValueUnchecked = "F";
            this.repositoryItemCheckEditNegativeKOPayment.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditNegativeKOPayment_CheckedChanged);
            // 
            // repositoryItemMRUEditDescription
            // 
            resources.ApplyResources(this.repositoryItemMRUEditDescription, "repositoryItemMRUEditDescription");
            this.repositoryItemMRUEditDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMRUEditDescription.Buttons"))))});
            this.repositoryItemMRUEditDescription.Name = "repositoryItemMRUEditDescription";
            this.repositoryItemMRUEditDescription.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemMRUEditDescription_KeyDown);
            // 
            // repositoryItemMRUEditBusinessName
            // 
            resources.ApplyResources(this.repositoryItemMRUEditBusinessName, "repositoryItemMRUEditBusinessName");
            this.repositoryItemMRUEditBusinessName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMRUEditBusinessName.Buttons"))))});
            this.repositoryItemMRUEditBusinessName.Name = "repositoryItemMRUEditBusinessName";
            // 
            // panelHeader
            // 
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.lblTaxDateDisplay);
            this.panelHeader.Controls.Add(this.label5);
            this.panelHeader.Controls.Add(this.panelToTaxCurrency);
            this.panelHeader.Controls.Add(this.labelBankBalance);
            this.panelHeader.Controls.Add(this.txtEdtDocNo2);
            this.panelHeader.Controls.Add(this.label1);
            this.panelHeader.Controls.Add(this.lblCancelled);
            this.panelHeader.Controls.Add(this.lblEdtTotalPayment);
            this.panelHeader.Controls.Add(this.label2);
            this.panelHeader.Controls.Add(this.mruEditDealWith);
            this.panelHeader.Controls.Add(this.panel6);
            this.panelHeader.Controls.Add(this.panelCurrency);
            this.panelHeader.Controls.Add(this.dateEdtDate);
            this.panelHeader.Controls.Add(this.txtEdtDocNo);
            this.panelHeader.Controls.Add(this.lblStockAdjNo);
            this.panelHeader.Controls.Add(this.lblDate);
            this.panelHeader.Controls.Add(this.lblDescription);
            this.panelHeader.Controls.Add(this.luEdtDocNoFormat);
            this.panelHeader.Controls.Add(this.mruEditDescription);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            this.helpProvider.SetShowHelp(this.panelHeader, ((bool)(resources.GetObject("panelHeader.ShowHelp"))));
            this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
            // 
            // lblTaxDateDisplay
            // 
            resources.ApplyResources(this.lblTaxDateDisplay, "lblTaxDateDisplay");
            this.lblTaxDateDisplay.ForeColor = System.Drawing.Color.Red;
            this.lblTaxDateDisplay.Name = "lblTaxDateDisplay";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // panelToTaxCurrency
            // 
            this.panelToTaxCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToTaxCurrency.Controls.Add(this.labelTaxCurrency);
            this.panelToTaxCurrency.Controls.Add(this.label3);
            this.panelToTaxCurrency.Controls.Add(this.textEdtToTaxCurrencyRate);
            this.panelToTaxCurrency.Controls.Add(this.label4);
            resources.ApplyResources(this.panelToTaxCurrency, "panelToTaxCurrency");
            this.panelToTaxCurrency.Name = "panelToTaxCurrency";
            this.helpProvider.SetShowHelp(this.panelToTaxCurrency, ((bool)(resources.GetObject("panelToTaxCurrency.ShowHelp"))));
            // 
            // labelTaxCurrency
            // 
            resources.ApplyResources(this.labelTaxCurrency, "labelTaxCurrency");
            this.labelTaxCurrency.BackColor = System.Drawing.Color.Transparent;
            this.labelTaxCurrency.Name = "labelTaxCurrency";
            this.helpProvider.SetShowHelp(this.labelTaxCurrency, ((bool)(resources.GetObject("labelTaxCurrency.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // textEdtToTaxCurrencyRate
            // 
            resources.ApplyResources(this.textEdtToTaxCurrencyRate, "textEdtToTaxCurrencyRate");
            this.textEdtToTaxCurrencyRate.Name = "textEdtToTaxCurrencyRate";
            this.helpProvider.SetShowHelp(this.textEdtToTaxCurrencyRate, ((bool)(resources.GetObject("textEdtToTaxCurrencyRate.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // labelBankBalance
            // 
            resources.ApplyResources(this.labelBankBalance, "labelBankBalance");
            this.labelBankBalance.BackColor = System.Drawing.Color.Transparent;
            this.labelBankBalance.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelBankBalance.Name = "labelBankBalance";
            this.helpProvider.SetShowHelp(this.labelBankBalance, ((bool)(resources.GetObject("labelBankBalance.ShowHelp"))));
            // 
            // txtEdtDocNo2
            // 
            resources.ApplyResources(this.txtEdtDocNo2, "txtEdtDocNo2");
            this.txtEdtDocNo2.Name = "txtEdtDocNo2";
            this.helpProvider.SetShowHelp(this.txtEdtDocNo2, ((bool)(resources.GetObject("txtEdtDocNo2.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.ForeColor = System.Drawing.Color.Red;
            this.lblCancelled.Name = "lblCancelled";
            this.helpProvider.SetShowHelp(this.lblCancelled, ((bool)(resources.GetObject("lblCancelled.ShowHelp"))));
            // 
            // lblEdtTotalPayment
            // 
            resources.ApplyResources(this.lblEdtTotalPayment, "lblEdtTotalPayment");
            this.lblEdtTotalPayment.Name = "lblEdtTotalPayment";
            this.lblEdtTotalPayment.Properties.AllowFocused = false;
            this.lblEdtTotalPayment.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtTotalPayment.Properties.Appearance.BackColor")));
            this.lblEdtTotalPayment.Properties.Appearance.Options.UseBackColor = true;
            this.lblEdtTotalPayment.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtTotalPayment.Properties.AppearanceDisabled.BackColor")));
            this.lblEdtTotalPayment.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblEdtTotalPayment.Properties.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.lblEdtTotalPayment, ((bool)(resources.GetObject("lblEdtTotalPayment.ShowHelp"))));
            this.lblEdtTotalPayment.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // mruEditDealWith
            // 
            resources.ApplyResources(this.mruEditDealWith, "mruEditDealWith");
            this.mruEditDealWith.Name = "mruEditDealWith";
            this.mruEditDealWith.Properties.CaseSensitiveSearch = true;
            this.helpProvider.SetShowHelp(this.mruEditDealWith, ((bool)(resources.GetObject("mruEditDealWith.ShowHelp"))));
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel6.Controls.Add(this.sbtnPaymentUndo);
            this.panel6.Controls.Add(this.myPaymentGridControl);
            this.panel6.Controls.Add(this.sbtnAddPayment);
            this.panel6.Controls.Add(this.sbtnDeletePayment);
            this.panel6.Controls.Add(this.lblPayment);
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.panel6.Resize += new System.EventHandler(this.panel6_Resize);
            // 
            // sbtnPaymentUndo
            // 
            this.sbtnPaymentUndo.ImageIndex = 3;
            this.sbtnPaymentUndo.ImageList = this.imageList1;
            this.sbtnPaymentUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnPaymentUndo, "sbtnPaymentUndo");
            this.sbtnPaymentUndo.Name = "sbtnPaymentUndo";
            this.helpProvider.SetShowHelp(this.sbtnPaymentUndo, ((bool)(resources.GetObject("sbtnPaymentUndo.ShowHelp"))));
            this.sbtnPaymentUndo.TabStop = false;
            this.sbtnPaymentUndo.Click += new System.EventHandler(this.sbtnPaymentUndo_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            // 
            // myPaymentGridControl
            // 
            resources.ApplyResources(this.myPaymentGridControl, "myPaymentGridControl");
            this.myPaymentGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myPaymentGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myPaymentGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myPaymentGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myPaymentGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myPaymentGridControl.MainView = this.gridViewPayment;
            this.myPaymentGridControl.Name = "myPaymentGridControl";
            this.myPaymentGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditPaymentMethod,
            this.repositoryItemCheckEditBoolean,
            this.repositoryItemTextEditPaymentBy,
            this.repositoryItemTextEditChequeNo,
            this.repositoryItemLookUpEditBankChargeProjNo,
            this.repositoryItemLookUpEditBankChargeDeptNo,
            this.repositoryItemLookUpEditBankChargeTaxType,
            this.repositoryItemButtonEditWithholdingTaxDetail});
            this.helpProvider.SetShowHelp(this.myPaymentGridControl, ((bool)(resources.GetObject("myPaymentGridControl.ShowHelp"))));
            this.myPaymentGridControl.UseEmbeddedNavigator = true;
            this.myPaymentGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPayment});
            // 
            // gridViewPayment
            // 
            this.gridViewPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSeq,
            this.gridColumnPaymentMethod,
            this.gridColumnChequeNo,
            this.gridColumnPaymentAmt,
            this.gridColumnBankCharge,
            this.gridColumnToBankRate,
            this.gridColumnPaymentBy,
            this.gridColumnFloatDay,
            this.gridColumnWithholdingTax,
            this.gridColumnWithholdingTaxDetail,
            this.gridColumnIsRCHQ,
            this.gridColumnRCHQDate,
            this.gridColumnBankChargeProjNo,
            this.gridColumnBankChargeDeptNo,
            this.gridColumnBankChargeTaxType,
            this.gridColumnBankChargeTaxRate,
            this.gridColumnBankChargeTax,
            this.gridColumnBankChargeTaxRefNo});
            this.gridViewPayment.GridControl = this.myPaymentGridControl;
            this.gridViewPayment.Name = "gridViewPayment";
            this.gridViewPayment.OptionsCustomization.AllowFilter = false;
            this.gridViewPayment.OptionsCustomization.AllowGroup = false;
            this.gridViewPayment.OptionsCustomization.AllowSort = false;
            this.gridViewPayment.OptionsSelection.InvertSelection = true;
            this.gridViewPayment.OptionsSelection.MultiSelect = true;
            this.gridViewPayment.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewPayment.OptionsView.ShowGroupPanel = false;
            this.gridViewPayment.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewPayment.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewPayment_CustomDrawCell);
            this.gridViewPayment.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPayment_FocusedRowChanged);
            this.gridViewPayment.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewPayment_CellValueChanged);
            this.gridViewPayment.DoubleClick += new System.EventHandler(this.gridViewPayment_DoubleClick);
            // 
            // gridColumnSeq
            // 
            resources.ApplyResources(this.gridColumnSeq, "gridColumnSeq");
            this.gridColumnSeq.FieldName = "Seq";
            this.gridColumnSeq.Name = "gridColumnSeq";
            this.gridColumnSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnPaymentMethod
            // 
            resources.ApplyResources(this.gridColumnPaymentMethod, "gridColumnPaymentMethod");
            this.gridColumnPaymentMethod.ColumnEdit = this.repositoryItemLookUpEditPaymentMethod;
            this.gridColumnPaymentMethod.FieldName = "PaymentMethod";
            this.gridColumnPaymentMethod.Name = "gridColumnPaymentMethod";
            // 
            // repositoryItemLookUpEditPaymentMethod
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPaymentMethod, "repositoryItemLookUpEditPaymentMethod");
            this.repositoryItemLookUpEditPaymentMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPaymentMethod.Buttons"))))});
            this.repositoryItemLookUpEditPaymentMethod.Name = "repositoryItemLookUpEditPaymentMethod";
            this.repositoryItemLookUpEditPaymentMethod.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemLookUpEditPaymentMethod_CloseUp);
            this.repositoryItemLookUpEditPaymentMethod.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditPaymentMethod_EditValueChanged);
            // 
            // gridColumnChequeNo
            // 
            resources.ApplyResources(this.gridColumnChequeNo, "gridColumnChequeNo");
            this.gridColumnChequeNo.ColumnEdit = this.repositoryItemTextEditChequeNo;
            this.gridColumnChequeNo.FieldName = "ChequeNo";
            this.gridColumnChequeNo.Name = "gridColumnChequeNo";
            // 
            // repositoryItemTextEditChequeNo
            // 
            resources.ApplyResources(this.repositoryItemTextEditChequeNo, "repositoryItemTextEditChequeNo");
            this.repositoryItemTextEditChequeNo.MaxLength = 20;
            this.repositoryItemTextEditChequeNo.Name = "repositoryItemTextEditChequeNo";
            // 
            // gridColumnPaymentAmt
            // 
            resources.ApplyResources(this.gridColumnPaymentAmt, "gridColumnPaymentAmt");
            this.gridColumnPaymentAmt.FieldName = "PaymentAmt";
            this.gridColumnPaymentAmt.Name = "gridColumnPaymentAmt";
            // 
            // gridColumnBankCharge
            // 
            resources.ApplyResources(this.gridColumnBankCharge, "gridColumnBankCharge");
            this.gridColumnBankCharge.FieldName = "BankCharge";
            this.gridColumnBankCharge.Name = "gridColumnBankCharge";
            // 
            // gridColumnToBankRate
            // 
            resources.ApplyResources(this.gridColumnToBankRate, "gridColumnToBankRate");
            this.gridColumnToBankRate.FieldName = "ToBankRate";
            this.gridColumnToBankRate.Name = "gridColumnToBankRate";
            // 
            // gridColumnPaymentBy
            // 
            resources.ApplyResources(this.gridColumnPaymentBy, "gridColumnPaymentBy");
            this.gridColumnPaymentBy.ColumnEdit = this.repositoryItemTextEditPaymentBy;
            this.gridColumnPaymentBy.FieldName = "PaymentBy";
            this.gridColumnPaymentBy.Name = "gridColumnPaymentBy";
            // 
            // repositoryItemTextEditPaymentBy
            // 
            resources.ApplyResources(this.repositoryItemTextEditPaymentBy, "repositoryItemTextEditPaymentBy");
            this.repositoryItemTextEditPaymentBy.MaxLength = 20;
            this.repositoryItemTextEditPaymentBy.Name = "repositoryItemTextEditPaymentBy";
            // 
            // gridColumnFloatDay
            // 
            resources.ApplyResources(this.gridColumnFloatDay, "gridColumnFloatDay");
            this.gridColumnFloatDay.FieldName = "FloatDay";
            this.gridColumnFloatDay.Name = "gridColumnFloatDay";
            // 
            // gridColumnWithholdingTax
            // 
            resources.ApplyResources(this.gridColumnWithholdingTax, "gridColumnWithholdingTax");
            this.gridColumnWithholdingTax.FieldName = "WithholdingTax";
            this.gridColumnWithholdingTax.Name = "gridColumnWithholdingTax";
            this.gridColumnWithholdingTax.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnWithholdingTaxDetail
            // 
            resources.ApplyResources(this.gridColumnWithholdingTaxDetail, "gridColumnWithholdingTaxDetail");
            this.gridColumnWithholdingTaxDetail.ColumnEdit = this.repositoryItemButtonEditWithholdingTaxDetail;
            this.gridColumnWithholdingTaxDetail.Name = "gridColumnWithholdingTaxDetail";
            // 
            // repositoryItemButtonEditWithholdingTaxDetail
            // 
            resources.ApplyResources(this.repositoryItemButtonEditWithholdingTaxDetail, "repositoryItemButtonEditWithholdingTaxDetail");
            this.repositoryItemButtonEditWithholdingTaxDetail.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditWithholdingTaxDetail.Name = "repositoryItemButtonEditWithholdingTaxDetail";
            this.repositoryItemButtonEditWithholdingTaxDetail.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditWithholdingTaxDetail.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed);
            // 
            // gridColumnIsRCHQ
            // 
            this.gridColumnIsRCHQ.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnIsRCHQ.AppearanceCell.BackColor")));
            this.gridColumnIsRCHQ.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnIsRCHQ, "gridColumnIsRCHQ");
            this.gridColumnIsRCHQ.ColumnEdit = this.repositoryItemCheckEditBoolean;
            this.gridColumnIsRCHQ.FieldName = "IsRCHQ";
            this.gridColumnIsRCHQ.Name = "gridColumnIsRCHQ";
            // 
            // repositoryItemCheckEditBoolean
            // 
            resources.ApplyResources(this.repositoryItemCheckEditBoolean, "repositoryItemCheckEditBoolean");
            this.repositoryItemCheckEditBoolean.Name = "repositoryItemCheckEditBoolean";
            this.repositoryItemCheckEditBoolean.ValueChecked = "T";
            this.repositoryItemCheckEditBoolean.ValueUnchecked = "F";
            // 
            // gridColumnRCHQDate
            // 
            this.gridColumnRCHQDate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnRCHQDate.AppearanceCell.BackColor")));
            this.gridColumnRCHQDate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnRCHQDate, "gridColumnRCHQDate");
            this.gridColumnRCHQDate.FieldName = "RCHQDate";
            this.gridColumnRCHQDate.Name = "gridColumnRCHQDate";
            // 
            // gridColumnBankChargeProjNo
            // 
            resources.ApplyResources(this.gridColumnBankChargeProjNo, "gridColumnBankChargeProjNo");
            this.gridColumnBankChargeProjNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeProjNo;
            this.gridColumnBankChargeProjNo.FieldName = "BankChargeProjNo";
            this.gridColumnBankChargeProjNo.Name = "gridColumnBankChargeProjNo";
            // 
            // repositoryItemLookUpEditBankChargeProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeProjNo, "repositoryItemLookUpEditBankChargeProjNo");
            this.repositoryItemLookUpEditBankChargeProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeProjNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeProjNo.Name = "repositoryItemLookUpEditBankChargeProjNo";
            // 
            // gridColumnBankChargeDeptNo
            // 
            resources.ApplyResources(this.gridColumnBankChargeDeptNo, "gridColumnBankChargeDeptNo");
            this.gridColumnBankChargeDeptNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeDeptNo;
            this.gridColumnBankChargeDeptNo.FieldName = "BankChargeDeptNo";
            this.gridColumnBankChargeDeptNo.Name = "gridColumnBankChargeDeptNo";
            // 
            // repositoryItemLookUpEditBankChargeDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeDeptNo, "repositoryItemLookUpEditBankChargeDeptNo");
            this.repositoryItemLookUpEditBankChargeDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeDeptNo.Name = "repositoryItemLookUpEditBankChargeDeptNo";
            // 
            // gridColumnBankChargeTaxType
            // 
            resources.ApplyResources(this.gridColumnBankChargeTaxType, "gridColumnBankChargeTaxType");
            this.gridColumnBankChargeTaxType.ColumnEdit = this.repositoryItemLookUpEditBankChargeTaxType;
            this.gridColumnBankChargeTaxType.FieldName = "BankChargeTaxType";
            this.gridColumnBankChargeTaxType.Name = "gridColumnBankChargeTaxType";
            // 
            // repositoryItemLookUpEditBankChargeTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeTaxType, "repositoryItemLookUpEditBankChargeTaxType");
            this.repositoryItemLookUpEditBankChargeTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeTaxType.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeTaxType.Name = "repositoryItemLookUpEditBankChargeTaxType";
            // 
            // gridColumnBankChargeTaxRate
            // 
            resources.ApplyResources(this.gridColumnBankChargeTaxRate, "gridColumnBankChargeTaxRate");
            this.gridColumnBankChargeTaxRate.FieldName = "BankChargeTaxRate";
            this.gridColumnBankChargeTaxRate.Name = "gridColumnBankChargeTaxRate";
            // 
            // gridColumnBankChargeTax
            // 
            resources.ApplyResources(this.gridColumnBankChargeTax, "gridColumnBankChargeTax");
            this.gridColumnBankChargeTax.FieldName = "BankChargeTax";
            this.gridColumnBankChargeTax.Name = "gridColumnBankChargeTax";
            // 
            // gridColumnBankChargeTaxRefNo
            // 
            resources.ApplyResources(this.gridColumnBankChargeTaxRefNo, "gridColumnBankChargeTaxRefNo");
            this.gridColumnBankChargeTaxRefNo.FieldName = "BankChargeTaxRefNo";
            this.gridColumnBankChargeTaxRefNo.Name = "gridColumnBankChargeTaxRefNo";
            // 
            // sbtnAddPayment
            // 
            this.sbtnAddPayment.ImageIndex = 0;
            this.sbtnAddPayment.ImageList = this.imageList1;
            this.sbtnAddPayment.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnAddPayment, "sbtnAddPayment");
            this.sbtnAddPayment.Name = "sbtnAddPayment";
            this.helpProvider.SetShowHelp(this.sbtnAddPayment, ((bool)(resources.GetObject("sbtnAddPayment.ShowHelp"))));
            this.sbtnAddPayment.TabStop = false;
            this.sbtnAddPayment.Click += new System.EventHandler(this.sbtnAddPayment_Click);
            // 
            // sbtnDeletePayment
            // 
            this.sbtnDeletePayment.ImageIndex = 1;
            this.sbtnDeletePayment.ImageList = this.imageList1;
            this.sbtnDeletePayment.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDeletePayment, "sbtnDeletePayment");
            this.sbtnDeletePayment.Name = "sbtnDeletePayment";
            this.helpProvider.SetShowHelp(this.sbtnDeletePayment, ((bool)(resources.GetObject("sbtnDeletePayment.ShowHelp"))));
            this.sbtnDeletePayment.TabStop = false;
            this.sbtnDeletePayment.Click += new System.EventHandler(this.sbtnDeletePayment_Click);
            // 
            // lblPayment
            // 
            this.lblPayment.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPayment, "lblPayment");
            this.lblPayment.Name = "lblPayment";
            this.helpProvider.SetShowHelp(this.lblPayment, ((bool)(resources.GetObject("lblPayment.ShowHelp"))));
            // 
            // panelCurrency
            // 
            this.panelCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCurrency.Controls.Add(this.lblCurrencyCode);
            this.panelCurrency.Controls.Add(this.lookUpEdtCurrencyCode);
            this.panelCurrency.Controls.Add(this.textEdtCurrencyRate);
            this.panelCurrency.Controls.Add(this.lblCurrencyRate);
            this.panelCurrency.Controls.Add(this.luEdtCurrencyRate);
            resources.ApplyResources(this.panelCurrency, "panelCurrency");
            this.panelCurrency.Name = "panelCurrency";
            this.helpProvider.SetShowHelp(this.panelCurrency, ((bool)(resources.GetObject("panelCurrency.ShowHelp"))));
            // 
            // lblCurrencyCode
            // 
            resources.ApplyResources(this.lblCurrencyCode, "lblCurrencyCode");
            this.lblCurrencyCode.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrencyCode.Name = "lblCurrencyCode";
            this.helpProvider.SetShowHelp(this.lblCurrencyCode, ((bool)(resources.GetObject("lblCurrencyCode.ShowHelp"))));
            // 
            // lookUpEdtCurrencyCode
            // 
            resources.ApplyResources(this.lookUpEdtCurrencyCode, "lookUpEdtCurrencyCode");
            this.lookUpEdtCurrencyCode.Name = "lookUpEdtCurrencyCode";
            this.lookUpEdtCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdtCurrencyCode.Properties.Buttons"))))});
            this.helpProvider.SetShowHelp(this.lookUpEdtCurrencyCode, ((bool)(resources.GetObject("lookUpEdtCurrencyCode.ShowHelp"))));
            this.lookUpEdtCurrencyCode.EditValueChanged += new System.EventHandler(this.lookUpEdtCurrencyCode_EditValueChanged);
            this.lookUpEdtCurrencyCode.Validated += new System.EventHandler(this.lookUpEdtCurrencyCode_Validated);
            // 
            // textEdtCurrencyRate
            // 
            resources.ApplyResources(this.textEdtCurrencyRate, "textEdtCurrencyRate");
            this.textEdtCurrencyRate.Name = "textEdtCurrencyRate";
            this.helpProvider.SetShowHelp(this.textEdtCurrencyRate, ((bool)(resources.GetObject("textEdtCurrencyRate.ShowHelp"))));
            // 
            // lblCurrencyRate
            // 
            resources.ApplyResources(this.lblCurrencyRate, "lblCurrencyRate");
            this.lblCurrencyRate.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrencyRate.Name = "lblCurrencyRate";
            this.helpProvider.SetShowHelp(this.lblCurrencyRate, ((bool)(resources.GetObject("lblCurrencyRate.ShowHelp"))));
            // 
            // luEdtCurrencyRate
            // 
            resources.ApplyResources(this.luEdtCurrencyRate, "luEdtCurrencyRate");
            this.luEdtCurrencyRate.Name = "luEdtCurrencyRate";
            this.luEdtCurrencyRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCurrencyRate.Properties.Buttons"))))});
            this.luEdtCurrencyRate.Properties.NullText = resources.GetString("luEdtCurrencyRate.Properties.NullText");
            this.helpProvider.SetShowHelp(this.luEdtCurrencyRate, ((bool)(resources.GetObject("luEdtCurrencyRate.ShowHelp"))));
            this.luEdtCurrencyRate.TabStop = false;
            this.luEdtCurrencyRate.EditValueChanged += new System.EventHandler(this.luEdtCurrencyRate_EditValueChanged);
            // 
            // dateEdtDate
            // 
            resources.ApplyResources(this.dateEdtDate, "dateEdtDate");
            this.dateEdtDate.Name = "dateEdtDate";
            this.dateEdtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDate.Properties.Buttons"))))});
            this.dateEdtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdtDate.Properties.NullDate = "";
            this.helpProvider.SetShowHelp(this.dateEdtDate, ((bool)(resources.GetObject("dateEdtDate.ShowHelp"))));
            this.dateEdtDate.Validated += new System.EventHandler(this.dateEdtDate_Validated);
            // 
            // txtEdtDocNo
            // 
            resources.ApplyResources(this.txtEdtDocNo, "txtEdtDocNo");
            this.txtEdtDocNo.Name = "txtEdtDocNo";
            this.helpProvider.SetShowHelp(this.txtEdtDocNo, ((bool)(resources.GetObject("txtEdtDocNo.ShowHelp"))));
            this.txtEdtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEdtDocNo_KeyDown);
            this.txtEdtDocNo.Validated += new System.EventHandler(this.txtEdtDocNo_Validated);
            // 
            // lblStockAdjNo
            // 
            resources.ApplyResources(this.lblStockAdjNo, "lblStockAdjNo");
            this.lblStockAdjNo.BackColor = System.Drawing.Color.Transparent;
            this.lblStockAdjNo.Name = "lblStockAdjNo";
            this.helpProvider.SetShowHelp(this.lblStockAdjNo, ((bool)(resources.GetObject("lblStockAdjNo.ShowHelp"))));
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Name = "lblDate";
            this.helpProvider.SetShowHelp(this.lblDate, ((bool)(resources.GetObject("lblDate.ShowHelp"))));
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Name = "lblDescription";
            this.helpProvider.SetShowHelp(this.lblDescription, ((bool)(resources.GetObject("lblDescription.ShowHelp"))));
            // 
            // luEdtDocNoFormat
            // 
            resources.ApplyResources(this.luEdtDocNoFormat, "luEdtDocNoFormat");
            this.luEdtDocNoFormat.Name = "luEdtDocNoFormat";
            this.luEdtDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtDocNoFormat.Properties.Buttons"))))});
            this.luEdtDocNoFormat.Properties.NullText = resources.GetString("luEdtDocNoFormat.Properties.NullText");
            this.helpProvider.SetShowHelp(this.luEdtDocNoFormat, ((bool)(resources.GetObject("luEdtDocNoFormat.ShowHelp"))));
            this.luEdtDocNoFormat.TabStop = false;
            this.luEdtDocNoFormat.EditValueChanged += new System.EventHandler(this.luEdtDocNoFormat_EditValueChanged);
            // 
            // mruEditDescription
            // 
            resources.ApplyResources(this.mruEditDescription, "mruEditDescription");
            this.mruEditDescription.Name = "mruEditDescription";
            this.mruEditDescription.Properties.CaseSensitiveSearch = true;
            this.helpProvider.SetShowHelp(this.mruEditDescription, ((bool)(resources.GetObject("mruEditDescription.ShowHelp"))));
            // 
            // ckEdtPostDetailDesc
            // 
            resources.ApplyResources(this.ckEdtPostDetailDesc, "ckEdtPostDetailDesc");
            this.ckEdtPostDetailDesc.Name = "ckEdtPostDetailDesc";
            this.ckEdtPostDetailDesc.Properties.Caption = resources.GetString("ckEdtPostDetailDesc.Properties.Caption");
            this.ckEdtPostDetailDesc.Properties.ValueChecked = "T";
            this.ckEdtPostDetailDesc.Properties.ValueUnchecked = "F";
            this.helpProvider.SetShowHelp(this.ckEdtPostDetailDesc, ((bool)(resources.GetObject("ckEdtPostDetailDesc.ShowHelp"))));
            // 
            // sbtnInsertBefore
            // 
            this.sbtnInsertBefore.ImageIndex = 2;
            this.sbtnInsertBefore.ImageList = this.imageList1;
            this.sbtnInsertBefore.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnInsertBefore, "sbtnInsertBefore");
            this.sbtnInsertBefore.Name = "sbtnInsertBefore";
            this.helpProvider.SetShowHelp(this.sbtnInsertBefore, ((bool)(resources.GetObject("sbtnInsertBefore.ShowHelp"))));
            this.sbtnInsertBefore.TabStop = false;
            this.sbtnInsertBefore.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // sbtnAddDTL
            // 
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.helpProvider.SetShowHelp(this.sbtnAddDTL, ((bool)(resources.GetObject("sbtnAddDTL.ShowHelp"))));
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // sbtnDeleteDTL
            // 
            this.sbtnDeleteDTL.ImageIndex = 1;
            this.sbtnDeleteDTL.ImageList = this.imageList1;
            this.sbtnDeleteDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
            this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
            this.helpProvider.SetShowHelp(this.sbtnDeleteDTL, ((bool)(resources.GetObject("sbtnDeleteDTL.ShowHelp"))));
            this.sbtnDeleteDTL.TabStop = false;
            this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
            // 
            // sbtnDown
            // 
            this.sbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown.Image")));
            this.sbtnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDown, "sbtnDown");
            this.sbtnDown.Name = "sbtnDown";
            this.helpProvider.SetShowHelp(this.sbtnDown, ((bool)(resources.GetObject("sbtnDown.ShowHelp"))));
            this.sbtnDown.TabStop = false;
            this.sbtnDown.Click += new System.EventHandler(this.sbtnDown_Click);
            // 
            // sbtnUp
            // 
            this.sbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp.Image")));
            this.sbtnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnUp, "sbtnUp");
            this.sbtnUp.Name = "sbtnUp";
            this.helpProvider.SetShowHelp(this.sbtnUp, ((bool)(resources.GetObject("sbtnUp.ShowHelp"))));
            this.sbtnUp.TabStop = false;
            this.sbtnUp.Click += new System.EventHandler(this.sbtnUp_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.viewSourceButton);
            this.panel2.Controls.Add(this.sbtnDelete);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.sbtnCancel);
            this.panel2.Controls.Add(this.sbtnSavePreview);
            this.panel2.Controls.Add(this.btnPreview);
            this.panel2.Controls.Add(this.sbtnCancelDoc);
            this.panel2.Controls.Add(this.navigator);
            this.panel2.Controls.Add(this.sbtnSave);
            this.panel2.Controls.Add(this.sbtnSavePrint);
            this.panel2.Controls.Add(this.sbtnEdit);
            this.panel2.Controls.Add(this.chkedtNextRecord);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // viewSourceButton
            // 
            resources.ApplyResources(this.viewSourceButton, "viewSourceButton");
            this.viewSourceButton.Name = "viewSourceButton";
            this.helpProvider.SetShowHelp(this.viewSourceButton, ((bool)(resources.GetObject("viewSourceButton.ShowHelp"))));
            this.viewSourceButton.Click += new System.EventHandler(this.viewSourceButton_Click);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.helpProvider.SetShowHelp(this.sbtnDelete, ((bool)(resources.GetObject("sbtnDelete.ShowHelp"))));
            this.sbtnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ReportType = "";
            this.helpProvider.SetShowHelp(this.btnPrint, ((bool)(resources.GetObject("btnPrint.ShowHelp"))));
            this.btnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.helpProvider.SetShowHelp(this.sbtnCancel, ((bool)(resources.GetObject("sbtnCancel.ShowHelp"))));
            this.sbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // sbtnSavePreview
            // 
            resources.ApplyResources(this.sbtnSavePreview, "sbtnSavePreview");
            this.sbtnSavePreview.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePreview.Name = "sbtnSavePreview";
            this.helpProvider.SetShowHelp(this.sbtnSavePreview, ((bool)(resources.GetObject("sbtnSavePreview.ShowHelp"))));
            this.sbtnSavePreview.Click += new System.EventHandler(this.sbtnSavePreview_Click);
            // 
            // btnPreview
            // 
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.ReportType = "";
            this.helpProvider.SetShowHelp(this.btnPreview, ((bool)(resources.GetObject("btnPreview.ShowHelp"))));
            this.btnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnCancelDoc
            // 
            resources.ApplyResources(this.sbtnCancelDoc, "sbtnCancelDoc");
            this.sbtnCancelDoc.Name = "sbtnCancelDoc";
            this.helpProvider.SetShowHelp(this.sbtnCancelDoc, ((bool)(resources.GetObject("sbtnCancelDoc.ShowHelp"))));
            this.sbtnCancelDoc.Click += new System.EventHandler(this.btnCancelDoc_Click);
            // 
            // navigator
            // 
            resources.ApplyResources(this.navigator, "navigator");
            this.navigator.Name = "navigator";
            this.helpProvider.SetShowHelp(this.navigator, ((bool)(resources.GetObject("navigator.ShowHelp"))));
            this.navigator.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator_ButtonClick);
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.helpProvider.SetShowHelp(this.sbtnSave, ((bool)(resources.GetObject("sbtnSave.ShowHelp"))));
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // sbtnSavePrint
            // 
            resources.ApplyResources(this.sbtnSavePrint, "sbtnSavePrint");
            this.sbtnSavePrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePrint.Name = "sbtnSavePrint";
            this.helpProvider.SetShowHelp(this.sbtnSavePrint, ((bool)(resources.GetObject("sbtnSavePrint.ShowHelp"))));
            this.sbtnSavePrint.Click += new System.EventHandler(this.sbtnSavePrint_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.helpProvider.SetShowHelp(this.sbtnEdit, ((bool)(resources.GetObject("sbtnEdit.ShowHelp"))));
            this.sbtnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // chkedtNextRecord
            // 
            resources.ApplyResources(this.chkedtNextRecord, "chkedtNextRecord");
            this.chkedtNextRecord.Name = "chkedtNextRecord";
            this.chkedtNextRecord.Properties.Caption = resources.GetString("chkedtNextRecord.Properties.Caption");
            this.helpProvider.SetShowHelp(this.chkedtNextRecord, ((bool)(resources.GetObject("chkedtNextRecord.ShowHelp"))));
            this.chkedtNextRecord.CheckedChanged += new System.EventHandler(this.chkedtNextRecord_CheckedChanged);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageMain;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.tabPageExternalLink,
            this.tabPageNote});
            // 
            // tabPageMain
            // 
            this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
            this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageMain.Controls.Add(this.myGridControl);
            this.tabPageMain.Controls.Add(this.panelFooter);
            this.tabPageMain.Controls.Add(this.panel5);
            this.tabPageMain.Name = "tabPageMain";
            this.helpProvider.SetShowHelp(this.tabPageMain, ((bool)(resources.GetObject("tabPageMain.ShowHelp"))));
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            // 
            // panelFooter
            // 
            this.panelFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter.Controls.Add(this.lblEdtTaxableAmt);
            this.panelFooter.Controls.Add(this.lblTaxableAmt);
            this.panelFooter.Controls.Add(this.ckEdtInclusiveTax);
            this.panelFooter.Controls.Add(this.lblEdtNetTotal);
            this.panelFooter.Controls.Add(this.lblEdtTax);
            this.panelFooter.Controls.Add(this.lblEdtTotal);
            this.panelFooter.Controls.Add(this.panelLocalFooter);
            this.panelFooter.Controls.Add(this.lblTotal);
            this.panelFooter.Controls.Add(this.lblNetTotal);
            this.panelFooter.Controls.Add(this.lblTax);
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.Name = "panelFooter";
            this.helpProvider.SetShowHelp(this.panelFooter, ((bool)(resources.GetObject("panelFooter.ShowHelp"))));
            // 
            // lblEdtTaxableAmt
            // 
            resources.ApplyResources(this.lblEdtTaxableAmt, "lblEdtTaxableAmt");
            this.lblEdtTaxableAmt.Name = "lblEdtTaxableAmt";
            this.lblEdtTaxableAmt.Properties.AllowFocused = false;
            this.lblEdtTaxableAmt.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtTaxableAmt.Properties.Appearance.BackColor")));
            this.lblEdtTaxableAmt.Properties.Appearance.Options.UseBackColor = true;
            this.lblEdtTaxableAmt.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtTaxableAmt.Properties.AppearanceDisabled.BackColor")));
            this.lblEdtTaxableAmt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblEdtTaxableAmt.Properties.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.lblEdtTaxableAmt, ((bool)(resources.GetObject("lblEdtTaxableAmt.ShowHelp"))));
            this.lblEdtTaxableAmt.TabStop = false;
            // 
            // lblTaxableAmt
            // 
            resources.ApplyResources(this.lblTaxableAmt, "lblTaxableAmt");
            this.lblTaxableAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxableAmt.Name = "lblTaxableAmt";
            this.helpProvider.SetShowHelp(this.lblTaxableAmt, ((bool)(resources.GetObject("lblTaxableAmt.ShowHelp"))));
            // 
            // ckEdtInclusiveTax
            // 
            resources.ApplyResources(this.ckEdtInclusiveTax, "ckEdtInclusiveTax");
            this.ckEdtInclusiveTax.Name = "ckEdtInclusiveTax";
            this.ckEdtInclusiveTax.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtInclusiveTax.Properties.Appearance.BackColor")));
            this.ckEdtInclusiveTax.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtInclusiveTax.Properties.Caption = resources.GetString("ckEdtInclusiveTax.Properties.Caption");
            this.ckEdtInclusiveTax.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.ckEdtInclusiveTax.Properties.ValueChecked = "T";
            this.ckEdtInclusiveTax.Properties.ValueUnchecked = "F";
            this.helpProvider.SetShowHelp(this.ckEdtInclusiveTax, ((bool)(resources.GetObject("ckEdtInclusiveTax.ShowHelp"))));
            this.ckEdtInclusiveTax.CheckedChanged += new System.EventHandler(this.ckEdtInclusiveTax_CheckedChanged);
            // 
            // lblEdtNetTotal
            // 
            resources.ApplyResources(this.lblEdtNetTotal, "lblEdtNetTotal");
            this.lblEdtNetTotal.Name = "lblEdtNetTotal";
            this.lblEdtNetTotal.Properties.AllowFocused = false;
            this.lblEdtNetTotal.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtNetTotal.Properties.Appearance.BackColor")));
            this.lblEdtNetTotal.Properties.Appearance.Options.UseBackColor = true;
            this.lblEdtNetTotal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtNetTotal.Properties.AppearanceDisabled.BackColor")));
            this.lblEdtNetTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblEdtNetTotal.Properties.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.lblEdtNetTotal, ((bool)(resources.GetObject("lblEdtNetTotal.ShowHelp"))));
            this.lblEdtNetTotal.TabStop = false;
            // 
            // lblEdtTax
            // 
            resources.ApplyResources(this.lblEdtTax, "lblEdtTax");
            this.lblEdtTax.Name = "lblEdtTax";
            this.lblEdtTax.Properties.AllowFocused = false;
            this.lblEdtTax.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtTax.Properties.Appearance.BackColor")));
            this.lblEdtTax.Properties.Appearance.Options.UseBackColor = true;
            this.lblEdtTax.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtTax.Properties.AppearanceDisabled.BackColor")));
            this.lblEdtTax.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblEdtTax.Properties.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.lblEdtTax, ((bool)(resources.GetObject("lblEdtTax.ShowHelp"))));
            this.lblEdtTax.TabStop = false;
            // 
            // lblEdtTotal
            // 
            resources.ApplyResources(this.lblEdtTotal, "lblEdtTotal");
            this.lblEdtTotal.Name = "lblEdtTotal";
            this.lblEdtTotal.Properties.AllowFocused = false;
            this.lblEdtTotal.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtTotal.Properties.Appearance.BackColor")));
            this.lblEdtTotal.Properties.Appearance.Options.UseBackColor = true;
            this.lblEdtTotal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtTotal.Properties.AppearanceDisabled.BackColor")));
            this.lblEdtTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblEdtTotal.Properties.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.lblEdtTotal, ((bool)(resources.GetObject("lblEdtTotal.ShowHelp"))));
            this.lblEdtTotal.TabStop = false;
            // 
            // panelLocalFooter
            // 
            this.panelLocalFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLocalFooter.Controls.Add(this.lblEdtLocalNetTotal);
            this.panelLocalFooter.Controls.Add(this.lblEdtLocalTax);
            this.panelLocalFooter.Controls.Add(this.lblEdtLocalTotal);
            this.panelLocalFooter.Controls.Add(this.lblLocalTax);
            this.panelLocalFooter.Controls.Add(this.lblLocalTotal);
            this.panelLocalFooter.Controls.Add(this.lblLocalNetTotal);
            resources.ApplyResources(this.panelLocalFooter, "panelLocalFooter");
            this.panelLocalFooter.Name = "panelLocalFooter";
            this.helpProvider.SetShowHelp(this.panelLocalFooter, ((bool)(resources.GetObject("panelLocalFooter.ShowHelp"))));
            // 
            // lblEdtLocalNetTotal
            // 
            resources.ApplyResources(this.lblEdtLocalNetTotal, "lblEdtLocalNetTotal");
            this.lblEdtLocalNetTotal.Name = "lblEdtLocalNetTotal";
            this.lblEdtLocalNetTotal.Properties.AllowFocused = false;
            this.lblEdtLocalNetTotal.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtLocalNetTotal.Properties.Appearance.BackColor")));
            this.lblEdtLocalNetTotal.Properties.Appearance.Options.UseBackColor = true;
            this.lblEdtLocalNetTotal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtLocalNetTotal.Properties.AppearanceDisabled.BackColor")));
            this.lblEdtLocalNetTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblEdtLocalNetTotal.Properties.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.lblEdtLocalNetTotal, ((bool)(resources.GetObject("lblEdtLocalNetTotal.ShowHelp"))));
            this.lblEdtLocalNetTotal.TabStop = false;
            // 
            // lblEdtLocalTax
            // 
            resources.ApplyResources(this.lblEdtLocalTax, "lblEdtLocalTax");
            this.lblEdtLocalTax.Name = "lblEdtLocalTax";
            this.lblEdtLocalTax.Properties.AllowFocused = false;
            this.lblEdtLocalTax.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtLocalTax.Properties.Appearance.BackColor")));
            this.lblEdtLocalTax.Properties.Appearance.Options.UseBackColor = true;
            this.lblEdtLocalTax.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtLocalTax.Properties.AppearanceDisabled.BackColor")));
            this.lblEdtLocalTax.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblEdtLocalTax.Properties.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.lblEdtLocalTax, ((bool)(resources.GetObject("lblEdtLocalTax.ShowHelp"))));
            this.lblEdtLocalTax.TabStop = false;
            // 
            // lblEdtLocalTotal
            // 
            resources.ApplyResources(this.lblEdtLocalTotal, "lblEdtLocalTotal");
            this.lblEdtLocalTotal.Name = "lblEdtLocalTotal";
            this.lblEdtLocalTotal.Properties.AllowFocused = false;
            this.lblEdtLocalTotal.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtLocalTotal.Properties.Appearance.BackColor")));
            this.lblEdtLocalTotal.Properties.Appearance.Options.UseBackColor = true;
            this.lblEdtLocalTotal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblEdtLocalTotal.Properties.AppearanceDisabled.BackColor")));
            this.lblEdtLocalTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblEdtLocalTotal.Properties.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.lblEdtLocalTotal, ((bool)(resources.GetObject("lblEdtLocalTotal.ShowHelp"))));
            this.lblEdtLocalTotal.TabStop = false;
            // 
            // lblLocalTax
            // 
            resources.ApplyResources(this.lblLocalTax, "lblLocalTax");
            this.lblLocalTax.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalTax.Name = "lblLocalTax";
            this.helpProvider.SetShowHelp(this.lblLocalTax, ((bool)(resources.GetObject("lblLocalTax.ShowHelp"))));
            // 
            // lblLocalTotal
            // 
            resources.ApplyResources(this.lblLocalTotal, "lblLocalTotal");
            this.lblLocalTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalTotal.Name = "lblLocalTotal";
            this.helpProvider.SetShowHelp(this.lblLocalTotal, ((bool)(resources.GetObject("lblLocalTotal.ShowHelp"))));
            // 
            // lblLocalNetTotal
            // 
            resources.ApplyResources(this.lblLocalNetTotal, "lblLocalNetTotal");
            this.lblLocalNetTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalNetTotal.Name = "lblLocalNetTotal";
            this.helpProvider.SetShowHelp(this.lblLocalNetTotal, ((bool)(resources.GetObject("lblLocalNetTotal.ShowHelp"))));
            // 
            // lblTotal
            // 
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.Name = "lblTotal";
            this.helpProvider.SetShowHelp(this.lblTotal, ((bool)(resources.GetObject("lblTotal.ShowHelp"))));
            // 
            // lblNetTotal
            // 
            resources.ApplyResources(this.lblNetTotal, "lblNetTotal");
            this.lblNetTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblNetTotal.Name = "lblNetTotal";
            this.helpProvider.SetShowHelp(this.lblNetTotal, ((bool)(resources.GetObject("lblNetTotal.ShowHelp"))));
            // 
            // lblTax
            // 
            resources.ApplyResources(this.lblTax, "lblTax");
            this.lblTax.BackColor = System.Drawing.Color.Transparent;
            this.lblTax.Name = "lblTax";
            this.helpProvider.SetShowHelp(this.lblTax, ((bool)(resources.GetObject("lblTax.ShowHelp"))));
            // 
            // panel5
            // 
            this.panel5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel5.Controls.Add(this.sbtnIGFromAPInvoice);
            this.panel5.Controls.Add(this.sbtnSelectAll);
            this.panel5.Controls.Add(this.sbtnRangeSet);
            this.panel5.Controls.Add(this.sbtnUndo);
            this.panel5.Controls.Add(this.sbtnAddDTL);
            this.panel5.Controls.Add(this.sbtnDeleteDTL);
            this.panel5.Controls.Add(this.sbtnDown);
            this.panel5.Controls.Add(this.sbtnUp);
            this.panel5.Controls.Add(this.sbtnInsertBefore);
            this.panel5.Controls.Add(this.ckEdtPostDetailDesc);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            // 
            // sbtnIGFromAPInvoice
            // 
            resources.ApplyResources(this.sbtnIGFromAPInvoice, "sbtnIGFromAPInvoice");
            this.sbtnIGFromAPInvoice.Name = "sbtnIGFromAPInvoice";
            this.helpProvider.SetShowHelp(this.sbtnIGFromAPInvoice, ((bool)(resources.GetObject("sbtnIGFromAPInvoice.ShowHelp"))));
            this.sbtnIGFromAPInvoice.TabStop = false;
            this.sbtnIGFromAPInvoice.Click += new System.EventHandler(this.sbtnIGFromAPInvoice_Click);
            // 
            // sbtnSelectAll
            // 
            this.sbtnSelectAll.ImageIndex = 4;
            this.sbtnSelectAll.ImageList = this.imageList1;
            this.sbtnSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
            this.sbtnSelectAll.Name = "sbtnSelectAll";
            this.helpProvider.SetShowHelp(this.sbtnSelectAll, ((bool)(resources.GetObject("sbtnSelectAll.ShowHelp"))));
            this.sbtnSelectAll.TabStop = false;
            this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
            // 
            // sbtnRangeSet
            // 
            this.sbtnRangeSet.ImageIndex = 5;
            this.sbtnRangeSet.ImageList = this.imageList1;
            this.sbtnRangeSet.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
            this.sbtnRangeSet.Name = "sbtnRangeSet";
            this.helpProvider.SetShowHelp(this.sbtnRangeSet, ((bool)(resources.GetObject("sbtnRangeSet.ShowHelp"))));
            this.sbtnRangeSet.TabStop = false;
            this.sbtnRangeSet.Click += new System.EventHandler(this.sbtnRangeSet_Click);
            // 
            // sbtnUndo
            // 
            this.sbtnUndo.ImageIndex = 3;
            this.sbtnUndo.ImageList = this.imageList1;
            this.sbtnUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnUndo, "sbtnUndo");
            this.sbtnUndo.Name = "sbtnUndo";
            this.helpProvider.SetShowHelp(this.sbtnUndo, ((bool)(resources.GetObject("sbtnUndo.ShowHelp"))));
            this.sbtnUndo.TabStop = false;
            this.sbtnUndo.Click += new System.EventHandler(this.sbtnUndo_Click);
            // 
            // tabPageExternalLink
            // 
            this.tabPageExternalLink.Controls.Add(this.externalLinkBox1);
            this.tabPageExternalLink.Name = "tabPageExternalLink";
            this.helpProvider.SetShowHelp(this.tabPageExternalLink, ((bool)(resources.GetObject("tabPageExternalLink.ShowHelp"))));
            resources.ApplyResources(this.tabPageExternalLink, "tabPageExternalLink");
            // 
            // externalLinkBox1
            // 
            resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
            this.externalLinkBox1.Name = "externalLinkBox1";
            this.helpProvider.SetShowHelp(this.externalLinkBox1, ((bool)(resources.GetObject("externalLinkBox1.ShowHelp"))));
            // 
            // tabPageNote
            // 
            this.tabPageNote.Controls.Add(this.memoEdtNote);
            this.tabPageNote.Name = "tabPageNote";
            this.helpProvider.SetShowHelp(this.tabPageNote, ((bool)(resources.GetObject("tabPageNote.ShowHelp"))));
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            // 
            // memoEdtNote
            // 
            resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
            this.memoEdtNote.Name = "memoEdtNote";
            this.helpProvider.SetShowHelp(this.memoEdtNote, ((bool)(resources.GetObject("memoEdtNote.ShowHelp"))));
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            this.helpProvider.SetShowHelp(this.panelControl1, ((bool)(resources.GetObject("panelControl1.ShowHelp"))));
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barItemCopyWholeDocument,
            this.barItemPasteWholeDocument,
            this.barItemPasteItemDetailOnly,
            this.barSubItem2,
            this.barItemCopyFrom,
            this.barItemCopyTo,
            this.barItemCopySelectedDetails,
            this.iUndoMaster,
            this.iEditMRU,
            this.barItemCopyToPaymentVoucher,
            this.barItemCopyToReceiptVoucher,
            this.barShowRCHQCols,
            this.barBtnSaveInKIV,
            this.iEditGridDescriptionMRU,
            this.barSubItem3,
            this.barBtnViewPostingDetails,
            this.barBtnShowTaxSummary,
            this.iSetTaxDate,
            this.iEditDescriptionMRU,
            this.barSubItemRoundingMethod,
            this.barChkItmWholeDocument_Ver1,
            this.barChkItmWholeDocument_Ver2,
            this.barChkItmLineByLine_Ver1,
            this.iEditGridBusinessNameMRU,
            this.barChkItmWholeDocument_Ver3,
            this.barChkItmLineByLine_Ver2});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 31;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyWholeDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopySelectedDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteWholeDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteItemDetailOnly),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUndoMaster, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditMRU, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditDescriptionMRU),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditGridDescriptionMRU),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditGridBusinessNameMRU),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSetTaxDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemRoundingMethod),
            new DevExpress.XtraBars.LinkPersistInfo(this.barShowRCHQCols, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSaveInKIV, true)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
            // 
            // barItemCopyWholeDocument
            // 
            resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
            this.barItemCopyWholeDocument.Id = 1;
            this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
            this.barItemCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
            // 
            // barItemCopySelectedDetails
            // 
            resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
            this.barItemCopySelectedDetails.Id = 7;
            this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
            this.barItemCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
            // 
            // barItemPasteWholeDocument
            // 
            resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
            this.barItemPasteWholeDocument.Id = 2;
            this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
            this.barItemPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
            // 
            // barItemPasteItemDetailOnly
            // 
            resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
            this.barItemPasteItemDetailOnly.Id = 3;
            this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
            this.barItemPasteItemDetailOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
            // 
            // iUndoMaster
            // 
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            this.iUndoMaster.Id = 8;
            this.iUndoMaster.Name = "iUndoMaster";
            this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            // 
            // iEditMRU
            // 
            resources.ApplyResources(this.iEditMRU, "iEditMRU");
            this.iEditMRU.Id = 9;
            this.iEditMRU.Name = "iEditMRU";
            this.iEditMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditMRU_ItemClick);
            // 
            // iEditDescriptionMRU
            // 
            resources.ApplyResources(this.iEditDescriptionMRU, "iEditDescriptionMRU");
            this.iEditDescriptionMRU.Id = 19;
            this.iEditDescriptionMRU.Name = "iEditDescriptionMRU";
            this.iEditDescriptionMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditDescriptionMRU_ItemClick);
            // 
            // iEditGridDescriptionMRU
            // 
            resources.ApplyResources(this.iEditGridDescriptionMRU, "iEditGridDescriptionMRU");
            this.iEditGridDescriptionMRU.Id = 14;
            this.iEditGridDescriptionMRU.Name = "iEditGridDescriptionMRU";
            this.iEditGridDescriptionMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditGridDescriptionMRU_ItemClick);
            // 
            // iEditGridBusinessNameMRU
            // 
            resources.ApplyResources(this.iEditGridBusinessNameMRU, "iEditGridBusinessNameMRU");
            this.iEditGridBusinessNameMRU.Id = 28;
            this.iEditGridBusinessNameMRU.Name = "iEditGridBusinessNameMRU";
            this.iEditGridBusinessNameMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditGridBusinessNameMRU_ItemClick);
            // 
            // iSetTaxDate
            // 
            resources.ApplyResources(this.iSetTaxDate, "iSetTaxDate");
            this.iSetTaxDate.Id = 18;
            this.iSetTaxDate.Name = "iSetTaxDate";
            this.iSetTaxDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetTaxDate_ItemClick);
            // 
            // barSubItemRoundingMethod
            // 
            resources.ApplyResources(this.barSubItemRoundingMethod, "barSubItemRoundingMethod");
            this.barSubItemRoundingMethod.Id = 21;
            this.barSubItemRoundingMethod.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver2)});
            this.barSubItemRoundingMethod.Name = "barSubItemRoundingMethod";
            this.barSubItemRoundingMethod.Popup += new System.EventHandler(this.barSubItemRoundingMethod_Popup);
            // 
            // barChkItmWholeDocument_Ver1
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver1, "barChkItmWholeDocument_Ver1");
            this.barChkItmWholeDocument_Ver1.Id = 25;
            this.barChkItmWholeDocument_Ver1.Name = "barChkItmWholeDocument_Ver1";
            this.barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmWholeDocument_Ver2
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver2, "barChkItmWholeDocument_Ver2");
            this.barChkItmWholeDocument_Ver2.Id = 26;
            this.barChkItmWholeDocument_Ver2.Name = "barChkItmWholeDocument_Ver2";
            this.barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmWholeDocument_Ver3
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver3, "barChkItmWholeDocument_Ver3");
            this.barChkItmWholeDocument_Ver3.Id = 29;
            this.barChkItmWholeDocument_Ver3.Name = "barChkItmWholeDocument_Ver3";
            this.barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmLineByLine_Ver1
            // 
            resources.ApplyResources(this.barChkItmLineByLine_Ver1, "barChkItmLineByLine_Ver1");
            this.barChkItmLineByLine_Ver1.Id = 27;
            this.barChkItmLineByLine_Ver1.Name = "barChkItmLineByLine_Ver1";
            this.barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmLineByLine_Ver2
            // 
            resources.ApplyResources(this.barChkItmLineByLine_Ver2, "barChkItmLineByLine_Ver2");
            this.barChkItmLineByLine_Ver2.Id = 30;
            this.barChkItmLineByLine_Ver2.Name = "barChkItmLineByLine_Ver2";
            this.barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barShowRCHQCols
            // 
            resources.ApplyResources(this.barShowRCHQCols, "barShowRCHQCols");
            this.barShowRCHQCols.Id = 12;
            this.barShowRCHQCols.Name = "barShowRCHQCols";
            this.barShowRCHQCols.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barShowRCHQCols_CheckedChanged);
            // 
            // barBtnSaveInKIV
            // 
            resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
            this.barBtnSaveInKIV.Id = 13;
            this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
            this.barBtnSaveInKIV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 4;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyFrom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyTo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyToPaymentVoucher, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyToReceiptVoucher)});
            this.barSubItem2.Name = "barSubItem2";
            this.barSubItem2.Popup += new System.EventHandler(this.barSubItem2_Popup);
            // 
            // barItemCopyFrom
            // 
            resources.ApplyResources(this.barItemCopyFrom, "barItemCopyFrom");
            this.barItemCopyFrom.Id = 5;
            this.barItemCopyFrom.Name = "barItemCopyFrom";
            this.barItemCopyFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyFrom_ItemClick);
            // 
            // barItemCopyTo
            // 
            resources.ApplyResources(this.barItemCopyTo, "barItemCopyTo");
            this.barItemCopyTo.Id = 6;
            this.barItemCopyTo.Name = "barItemCopyTo";
            this.barItemCopyTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyTo_ItemClick);
            // 
            // barItemCopyToPaymentVoucher
            // 
            resources.ApplyResources(this.barItemCopyToPaymentVoucher, "barItemCopyToPaymentVoucher");
            this.barItemCopyToPaymentVoucher.Id = 10;
            this.barItemCopyToPaymentVoucher.Name = "barItemCopyToPaymentVoucher";
            this.barItemCopyToPaymentVoucher.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyToPaymentVoucher_ItemClick);
            // 
            // barItemCopyToReceiptVoucher
            // 
            resources.ApplyResources(this.barItemCopyToReceiptVoucher, "barItemCopyToReceiptVoucher");
            this.barItemCopyToReceiptVoucher.Id = 11;
            this.barItemCopyToReceiptVoucher.Name = "barItemCopyToReceiptVoucher";
            this.barItemCopyToReceiptVoucher.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyToReceiptVoucher_ItemClick);
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 15;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewPostingDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnShowTaxSummary)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barBtnViewPostingDetails
            // 
            resources.ApplyResources(this.barBtnViewPostingDetails, "barBtnViewPostingDetails");
            this.barBtnViewPostingDetails.Id = 16;
            this.barBtnViewPostingDetails.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F11)))));
            this.barBtnViewPostingDetails.Name = "barBtnViewPostingDetails";
            this.barBtnViewPostingDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewPostingDetails_ItemClick);
            // 
            // barBtnShowTaxSummary
            // 
            resources.ApplyResources(this.barBtnShowTaxSummary, "barBtnShowTaxSummary");
            this.barBtnShowTaxSummary.Id = 17;
            this.barBtnShowTaxSummary.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)))));
            this.barBtnShowTaxSummary.Name = "barBtnShowTaxSummary";
            this.barBtnShowTaxSummary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnShowTaxSummary_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.helpProvider.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.helpProvider.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.helpProvider.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.helpProvider.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // colIGPICompanyName
            // 
            this.colIGPICompanyName.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumn1.AppearanceCell.BackColor")));
            this.colIGPICompanyName.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIGPICompanyName, "colIGPICompanyName");
            this.colIGPICompanyName.FieldName = "PBCompanyName";
            this.colIGPICompanyName.Name = "colIGPICompanyName";
            this.colIGPICompanyName.OptionsColumn.AllowEdit = false;
            // 
            // FormCashBookEntry
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormCashBookEntry";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Activated += new System.EventHandler(this.FormCashBookEntry_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCashBookEntry_Closing);
            this.Deactivate += new System.EventHandler(this.FormCashBookEntry_Deactivate);
            this.Load += new System.EventHandler(this.FormCashBookEntry_Load);
            this.VisibleChanged += new System.EventHandler(this.FormCashBookEntry_VisibleChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCashBookEntry_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.FormCashBookEntry_DragOver);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCashBookEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCashBookIGDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCashBookDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFurtherDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditTaxDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditNegativeKOPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditBusinessName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToTaxCurrency)).EndInit();
            this.panelToTaxCurrency.ResumeLayout(false);
            this.panelToTaxCurrency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtToTaxCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtTotalPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDealWith.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel6)).EndInit();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myPaymentGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditChequeNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPaymentBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditWithholdingTaxDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBoolean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCurrency)).EndInit();
            this.panelCurrency.ResumeLayout(false);
            this.panelCurrency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdtCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDetailDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNextRecord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).EndInit();
            this.panelFooter.ResumeLayout(false);
            this.panelFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtTaxableAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtNetTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocalFooter)).EndInit();
            this.panelLocalFooter.ResumeLayout(false);
            this.panelLocalFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtLocalNetTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtLocalTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEdtLocalTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).EndInit();
            this.panel5.ResumeLayout(false);
            this.tabPageExternalLink.ResumeLayout(false);
            this.tabPageNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
