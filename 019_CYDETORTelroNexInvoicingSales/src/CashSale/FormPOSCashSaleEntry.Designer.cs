namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	partial class FormPOSCashSaleEntry
	{
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPOSCashSaleEntry));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvPackageDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDetailItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemBtnEdt_FurtherDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colDetailUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_UOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_TaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailSalesExemptionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_BatchNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailPrintOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemCkEdt_General = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDetailAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_AccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailLocalTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTariffCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_DeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailExtraDiscountAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlDetail = new DevExpress.XtraGrid.GridControl();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMainItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumbering = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_Location = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourPONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourPODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesExemptionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddToSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocDtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForConsignment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOurDONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOurDoDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNoList = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotalCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsCalcBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFullTransferOption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTariffCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExtraDiscountAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotalWithTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelDebtor = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.textEditDebtorName = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditDebtorCode = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditDocNo = new DevExpress.XtraEditors.TextEdit();
            this.dateEditDocDate = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnTotalCost = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnShowInstantInfo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnItemSearch = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sbtnDiscount = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnGroupTotal = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInsertBefore = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnLeftIndent = new DevExpress.XtraEditors.SimpleButton();
            this.imageList_notePadIcon = new System.Windows.Forms.ImageList(this.components);
            this.sbtnRightIndent = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnFontStyle = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSerialNo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnItemPackage = new DevExpress.XtraEditors.SimpleButton();
            this.panelFooter_Parent = new DevExpress.XtraEditors.PanelControl();
            this.panelToTaxCurrencyRate = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxCurrency = new System.Windows.Forms.Label();
            this.labelToTaxCurrency = new System.Windows.Forms.Label();
            this.calcEditToTaxCurrencyRate = new DevExpress.XtraEditors.CalcEdit();
            this.labelToTaxCurrencyRate = new System.Windows.Forms.Label();
            this.edtOutstanding = new DevExpress.XtraEditors.CalcEdit();
            this.lblOutstanding = new System.Windows.Forms.Label();
            this.panelFooter_Right = new DevExpress.XtraEditors.PanelControl();
            this.panelTotal = new DevExpress.XtraEditors.PanelControl();
            this.labelTotalBonusPoint = new System.Windows.Forms.Label();
            this.textEdit_TotalBonusPoint = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtIsRoundAdj = new DevExpress.XtraEditors.CheckEdit();
            this.labelTotal = new System.Windows.Forms.Label();
            this.calcEditTotal = new DevExpress.XtraEditors.CalcEdit();
            this.panelFooter1 = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxRateFooter1 = new System.Windows.Forms.Label();
            this.textEditFooter1TaxRate = new DevExpress.XtraEditors.TextEdit();
            this.labelTaxTypeFooter1 = new System.Windows.Forms.Label();
            this.lookUpEdit_TaxTypeFooter1 = new DevExpress.XtraEditors.LookUpEdit();
            this.labelCaptionFooter1 = new System.Windows.Forms.Label();
            this.textEditFooter1Param = new DevExpress.XtraEditors.TextEdit();
            this.labelParamCaption1 = new System.Windows.Forms.Label();
            this.calcEditFooter1Amt = new DevExpress.XtraEditors.CalcEdit();
            this.panelFooter2 = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxRateFooter2 = new System.Windows.Forms.Label();
            this.textEditFooter2TaxRate = new DevExpress.XtraEditors.TextEdit();
            this.labelTaxTypeFooter2 = new System.Windows.Forms.Label();
            this.lookUpEdit_TaxTypeFooter2 = new DevExpress.XtraEditors.LookUpEdit();
            this.labelCaptionFooter2 = new System.Windows.Forms.Label();
            this.textEditFooter2Param = new DevExpress.XtraEditors.TextEdit();
            this.labelParamCaption2 = new System.Windows.Forms.Label();
            this.calcEditFooter2Amt = new DevExpress.XtraEditors.CalcEdit();
            this.panelFooter3 = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxRateFooter3 = new System.Windows.Forms.Label();
            this.textEditFooter3TaxRate = new DevExpress.XtraEditors.TextEdit();
            this.labelTaxTypeFooter3 = new System.Windows.Forms.Label();
            this.lookUpEdit_TaxTypeFooter3 = new DevExpress.XtraEditors.LookUpEdit();
            this.labelCaptionFooter3 = new System.Windows.Forms.Label();
            this.textEditFooter3Param = new DevExpress.XtraEditors.TextEdit();
            this.labelParamCaption3 = new System.Windows.Forms.Label();
            this.calcEditFooter3Amt = new DevExpress.XtraEditors.CalcEdit();
            this.panelFooter4_Tax = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtInclusiveTax = new DevExpress.XtraEditors.CheckEdit();
            this.label_MasterTotalTax = new System.Windows.Forms.Label();
            this.calcEditTaxableAmt = new DevExpress.XtraEditors.CalcEdit();
            this.label_MasterTax = new System.Windows.Forms.Label();
            this.calcEditTax = new DevExpress.XtraEditors.CalcEdit();
            this.panelNetTotal = new DevExpress.XtraEditors.PanelControl();
            this.labelNetTotal = new System.Windows.Forms.Label();
            this.calcEditNetTotal = new DevExpress.XtraEditors.CalcEdit();
            this.panelLocalNetTotal = new DevExpress.XtraEditors.PanelControl();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.textEditCurrencyCode = new DevExpress.XtraEditors.TextEdit();
            this.labelRate = new System.Windows.Forms.Label();
            this.calcEditCurrencyRate = new DevExpress.XtraEditors.CalcEdit();
            this.lookUpEditCurrency = new DevExpress.XtraEditors.LookUpEdit();
            this.labelLocalNetTotal = new System.Windows.Forms.Label();
            this.calcEditLocalNetTotal = new DevExpress.XtraEditors.CalcEdit();
            this.panelFinalTotal = new DevExpress.XtraEditors.PanelControl();
            this.label14 = new System.Windows.Forms.Label();
            this.calcEditRoundAdj = new DevExpress.XtraEditors.CalcEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.calcEditFinalTotal = new DevExpress.XtraEditors.CalcEdit();
            this.scanBarcodeControl1 = new CYDETOR.TelroNex.Stock.ScanBarcodeControl();
            this.tabPageMoreHeader = new DevExpress.XtraTab.XtraTabPage();
            this.groupBoxCusInfo = new DevExpress.XtraEditors.GroupControl();
            this.groupBoxSalesTaxExemp = new DevExpress.XtraEditors.GroupControl();
            this.labelExpiryDate = new System.Windows.Forms.Label();
            this.labelNo = new System.Windows.Forms.Label();
            this.textEditSalesExemptionNo = new DevExpress.XtraEditors.TextEdit();
            this.dateEditSalesExemptionExpiryDate = new DevExpress.XtraEditors.DateEdit();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.textEditDeliverFax1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditDeliverPhone1 = new DevExpress.XtraEditors.TextEdit();
            this.labelFax2 = new System.Windows.Forms.Label();
            this.labelPhone2 = new System.Windows.Forms.Label();
            this.labelContact = new System.Windows.Forms.Label();
            this.textEditDeliverAddr4 = new DevExpress.XtraEditors.TextEdit();
            this.textEditDeliverAddr3 = new DevExpress.XtraEditors.TextEdit();
            this.textEditDeliverAddr2 = new DevExpress.XtraEditors.TextEdit();
            this.labelDeliveryAddress = new System.Windows.Forms.Label();
            this.textEditDeliverAddr1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditDeliverContact = new DevExpress.XtraEditors.TextEdit();
            this.labelFax = new System.Windows.Forms.Label();
            this.textEditFax1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPhone1 = new DevExpress.XtraEditors.TextEdit();
            this.labelPhone = new System.Windows.Forms.Label();
            this.textEditAttention = new DevExpress.XtraEditors.TextEdit();
            this.labelAttention = new System.Windows.Forms.Label();
            this.groupBoxDocInfo = new DevExpress.XtraEditors.GroupControl();
            this.mruEditDescription = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Ref = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Remark1 = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Remark2 = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Remark3 = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Remark4 = new DevExpress.XtraEditors.MRUEdit();
            this.textEditRefDocNo = new DevExpress.XtraEditors.TextEdit();
            this.labelRemark4 = new System.Windows.Forms.Label();
            this.labelRemark3 = new System.Windows.Forms.Label();
            this.labelRefDoc = new System.Windows.Forms.Label();
            this.labelRemark2 = new System.Windows.Forms.Label();
            this.labelRemark1 = new System.Windows.Forms.Label();
            this.labelRef = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.tabPageMoreHeader2 = new DevExpress.XtraTab.XtraTabPage();
            this.lookUpEdit_SalesLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSalesLocation = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtEdtShipInfo = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.lkpEdtShipVia = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit_Branch = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.textEditInvAddr4 = new DevExpress.XtraEditors.TextEdit();
            this.textEditInvAddr3 = new DevExpress.XtraEditors.TextEdit();
            this.textEditInvAddr2 = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditDisplayTerm = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textEditInvAddr1 = new DevExpress.XtraEditors.TextEdit();
            this.lkpEdtBonusPointAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBonusPointAccNo = new System.Windows.Forms.Label();
            this.tabPageExtLink = new DevExpress.XtraTab.XtraTabPage();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditNote = new CYDETOR.Controls.MemoEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.lookUpEditAgent = new DevExpress.XtraEditors.LookUpEdit();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.lblTaxDateDisplay = new System.Windows.Forms.Label();
            this.textEditTaxDocNo = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_TaxDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.lblTaxDocNo = new System.Windows.Forms.Label();
            this.labelAccountSuspended = new System.Windows.Forms.Label();
            this.groupControlUnitPrice = new DevExpress.XtraEditors.GroupControl();
            this.edtUnitPrice = new DevExpress.XtraEditors.TextEdit();
            this.groupControlItemDescription = new DevExpress.XtraEditors.GroupControl();
            this.edtItemDescription = new DevExpress.XtraEditors.TextEdit();
            this.groupControlNetTotal = new DevExpress.XtraEditors.GroupControl();
            this.textEditChanges = new DevExpress.XtraEditors.TextEdit();
            this.textEditFinalTotal = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.luEdtDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.sbtnFindDebtor = new DevExpress.XtraEditors.SimpleButton();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreditSale = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancelDoc = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreditCard = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCash = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnMultiPayment = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.navigator1 = new CYDETOR.Controls.Navigator();
            this.chkedtSaveNew = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.label11 = new System.Windows.Forms.Label();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.bbiCopyWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopySelectedDetails = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyAsTabDelimitedText = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasteWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasteItemDetailOnly = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            this.bbiApplyAddress = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.iSetTaxDate = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRoundingMethod = new DevExpress.XtraBars.BarSubItem();
            this.barChkItmWholeDocument_Ver1 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmWholeDocument_Ver2 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmWholeDocument_Ver3 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmLineByLine_Ver1 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmLineByLine_Ver2 = new DevExpress.XtraBars.BarCheckItem();
            this.bChkItmPostToGL = new DevExpress.XtraBars.BarCheckItem();
            this.bChkItmPostToStock = new DevExpress.XtraBars.BarCheckItem();
            this.bchkReallocateByProject = new DevExpress.XtraBars.BarCheckItem();
            this.bChkItmCalcDiscountOnUnitPrice = new DevExpress.XtraBars.BarCheckItem();
            this.barBtnSaveInKIV = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.bbiCopyFromOtherCashSale = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyToNewCashSale = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.bbiTransferFromQuotation = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTransferFromSalesOrder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTransferFromDeliveryOrder = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.bbiPastEntry = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProfitCalculator = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRefreshAccNo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiChangeUnitPrice = new DevExpress.XtraBars.BarButtonItem();
            this.bbiShowPriceBookRules = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpenDrawer = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCashSaleOption = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ShowTaxSummary = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.repItemLkEdt_TariffCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_FurtherDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_UOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_TaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_BatchNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemCkEdt_General)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_AccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_DeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_Location)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDebtorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Parent)).BeginInit();
            this.panelFooter_Parent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToTaxCurrencyRate)).BeginInit();
            this.panelToTaxCurrencyRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditToTaxCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOutstanding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Right)).BeginInit();
            this.panelFooter_Right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTotal)).BeginInit();
            this.panelTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_TotalBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIsRoundAdj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter1)).BeginInit();
            this.panelFooter1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter1TaxRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter1Param.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter1Amt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter2)).BeginInit();
            this.panelFooter2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter2TaxRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter2Param.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter2Amt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter3)).BeginInit();
            this.panelFooter3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter3TaxRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter3Param.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter3Amt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter4_Tax)).BeginInit();
            this.panelFooter4_Tax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTaxableAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelNetTotal)).BeginInit();
            this.panelNetTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditNetTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocalNetTotal)).BeginInit();
            this.panelLocalNetTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditLocalNetTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFinalTotal)).BeginInit();
            this.panelFinalTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditRoundAdj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFinalTotal.Properties)).BeginInit();
            this.tabPageMoreHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCusInfo)).BeginInit();
            this.groupBoxCusInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxSalesTaxExemp)).BeginInit();
            this.groupBoxSalesTaxExemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSalesExemptionNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSalesExemptionExpiryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSalesExemptionExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverFax1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverPhone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverContact.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDocInfo)).BeginInit();
            this.groupBoxDocInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Ref.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRefDocNo.Properties)).BeginInit();
            this.tabPageMoreHeader2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_SalesLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtShipInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpEdtShipVia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Branch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpEdtBonusPointAccNo.Properties)).BeginInit();
            this.tabPageExtLink.SuspendLayout();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTaxDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUnitPrice)).BeginInit();
            this.groupControlUnitPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlItemDescription)).BeginInit();
            this.groupControlItemDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtItemDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNetTotal)).BeginInit();
            this.groupControlNetTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditChanges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFinalTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_TariffCode)).BeginInit();
            this.SuspendLayout();
            // 
            // gvPackageDetail
            // 
            this.gvPackageDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDetailItemCode,
            this.colDetailDescription,
            this.colDetailFurtherDescription,
            this.colDetailUOM,
            this.colDetailQty,
            this.colDetailUnitPrice,
            this.colDetailTaxableAmt,
            this.colDetailTaxType,
            this.colDetailTaxRate,
            this.colDetailSalesExemptionNo,
            this.colDetailTax,
            this.colDetailLocalTax,
            this.colDetailSeq,
            this.colDetailBatchNo,
            this.colDetailPrintOut,
            this.colDetailAccNo,
            this.colDetailTaxAdjustment,
            this.colDetailLocalTaxAdjustment,
            this.colDetailTaxExportCountry,
            this.colDetailTaxPermitNo,
            this.colDetailTariffCode,
            this.colDetailProjNo,
            this.colDetailDeptNo,
            this.colDetailExtraDiscountAmt});
            this.gvPackageDetail.GridControl = this.gridControlDetail;
            this.gvPackageDetail.IndicatorWidth = 5;
            this.gvPackageDetail.Name = "gvPackageDetail";
            this.gvPackageDetail.OptionsCustomization.AllowFilter = false;
            this.gvPackageDetail.OptionsCustomization.AllowGroup = false;
            this.gvPackageDetail.OptionsCustomization.AllowSort = false;
            this.gvPackageDetail.OptionsSelection.InvertSelection = true;
            this.gvPackageDetail.OptionsSelection.MultiSelect = true;
            this.gvPackageDetail.OptionsView.ShowGroupPanel = false;
            this.gvPackageDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewPackage_CustomDrawCell);
            this.gvPackageDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPackage_FocusedRowChanged);
            this.gvPackageDetail.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewPackage_FocusedColumnChanged);
            this.gvPackageDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvPackageDetail_CellValueChanged);
            // 
            // colDetailItemCode
            // 
            resources.ApplyResources(this.colDetailItemCode, "colDetailItemCode");
            this.colDetailItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            this.colDetailItemCode.FieldName = "ItemCode";
            this.colDetailItemCode.Name = "colDetailItemCode";
            // 
            // repItemLkEdt_ItemCode
            // 
            resources.ApplyResources(this.repItemLkEdt_ItemCode, "repItemLkEdt_ItemCode");
            this.repItemLkEdt_ItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ItemCode.Buttons"))))});
            this.repItemLkEdt_ItemCode.Name = "repItemLkEdt_ItemCode";
            this.repItemLkEdt_ItemCode.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemLookUpEdit_ItemCode_CloseUp);
            this.repItemLkEdt_ItemCode.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEdit_ItemCode_EditValueChanged);
            // 
            // colDetailDescription
            // 
            resources.ApplyResources(this.colDetailDescription, "colDetailDescription");
            this.colDetailDescription.FieldName = "Description";
            this.colDetailDescription.Name = "colDetailDescription";
            // 
            // colDetailFurtherDescription
            // 
            resources.ApplyResources(this.colDetailFurtherDescription, "colDetailFurtherDescription");
            this.colDetailFurtherDescription.ColumnEdit = this.repItemBtnEdt_FurtherDescription;
            this.colDetailFurtherDescription.FieldName = "FurtherDescription";
            this.colDetailFurtherDescription.Name = "colDetailFurtherDescription";
            // 
            // repItemBtnEdt_FurtherDescription
            // 
            resources.ApplyResources(this.repItemBtnEdt_FurtherDescription, "repItemBtnEdt_FurtherDescription");
            this.repItemBtnEdt_FurtherDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons"))), resources.GetString("repItemBtnEdt_FurtherDescription.Buttons1"), ((int)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons2"))), ((bool)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons3"))), ((bool)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons4"))), ((bool)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject8, resources.GetString("repItemBtnEdt_FurtherDescription.Buttons8"), resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons10"))), ((bool)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons11"))))});
            this.repItemBtnEdt_FurtherDescription.DisplayFormat.FormatString = "BLOB";
            this.repItemBtnEdt_FurtherDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repItemBtnEdt_FurtherDescription.Name = "repItemBtnEdt_FurtherDescription";
            this.repItemBtnEdt_FurtherDescription.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repItemBtnEdt_FurtherDescription.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repItemBtnEdt_FurtherDescription_ButtonPressed);
            // 
            // colDetailUOM
            // 
            resources.ApplyResources(this.colDetailUOM, "colDetailUOM");
            this.colDetailUOM.ColumnEdit = this.repItemLkEdt_UOM;
            this.colDetailUOM.FieldName = "UOM";
            this.colDetailUOM.Name = "colDetailUOM";
            // 
            // repItemLkEdt_UOM
            // 
            resources.ApplyResources(this.repItemLkEdt_UOM, "repItemLkEdt_UOM");
            this.repItemLkEdt_UOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_UOM.Buttons"))))});
            this.repItemLkEdt_UOM.Name = "repItemLkEdt_UOM";
            // 
            // colDetailQty
            // 
            resources.ApplyResources(this.colDetailQty, "colDetailQty");
            this.colDetailQty.FieldName = "SubQty";
            this.colDetailQty.Name = "colDetailQty";
            // 
            // colDetailUnitPrice
            // 
            resources.ApplyResources(this.colDetailUnitPrice, "colDetailUnitPrice");
            this.colDetailUnitPrice.FieldName = "UnitPrice";
            this.colDetailUnitPrice.Name = "colDetailUnitPrice";
            // 
            // colDetailTaxableAmt
            // 
            resources.ApplyResources(this.colDetailTaxableAmt, "colDetailTaxableAmt");
            this.colDetailTaxableAmt.FieldName = "TaxableAmt";
            this.colDetailTaxableAmt.Name = "colDetailTaxableAmt";
            // 
            // colDetailTaxType
            // 
            resources.ApplyResources(this.colDetailTaxType, "colDetailTaxType");
            this.colDetailTaxType.ColumnEdit = this.repItemLkEdt_TaxType;
            this.colDetailTaxType.FieldName = "TaxType";
            this.colDetailTaxType.Name = "colDetailTaxType";
            // 
            // repItemLkEdt_TaxType
            // 
            resources.ApplyResources(this.repItemLkEdt_TaxType, "repItemLkEdt_TaxType");
            this.repItemLkEdt_TaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_TaxType.Buttons"))))});
            this.repItemLkEdt_TaxType.Name = "repItemLkEdt_TaxType";
            // 
            // colDetailTaxRate
            // 
            resources.ApplyResources(this.colDetailTaxRate, "colDetailTaxRate");
            this.colDetailTaxRate.FieldName = "TaxRate";
            this.colDetailTaxRate.Name = "colDetailTaxRate";
            // 
            // colDetailSalesExemptionNo
            // 
            resources.ApplyResources(this.colDetailSalesExemptionNo, "colDetailSalesExemptionNo");
            this.colDetailSalesExemptionNo.FieldName = "SalesExemptionNo";
            this.colDetailSalesExemptionNo.Name = "colDetailSalesExemptionNo";
            // 
            // colDetailTax
            // 
            resources.ApplyResources(this.colDetailTax, "colDetailTax");
            this.colDetailTax.FieldName = "Tax";
            this.colDetailTax.Name = "colDetailTax";
            // 
            // colDetailLocalTax
            // 
            resources.ApplyResources(this.colDetailLocalTax, "colDetailLocalTax");
            this.colDetailLocalTax.FieldName = "LocalTax";
            this.colDetailLocalTax.Name = "colDetailLocalTax";
            // 
            // colDetailSeq
            // 
            resources.ApplyResources(this.colDetailSeq, "colDetailSeq");
            this.colDetailSeq.FieldName = "Seq";
            this.colDetailSeq.Name = "colDetailSeq";
            this.colDetailSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDetailBatchNo
            // 
            resources.ApplyResources(this.colDetailBatchNo, "colDetailBatchNo");
            this.colDetailBatchNo.ColumnEdit = this.repItemLkEdt_BatchNo;
            this.colDetailBatchNo.FieldName = "BatchNo";
            this.colDetailBatchNo.Name = "colDetailBatchNo";
            // 
            // repItemLkEdt_BatchNo
            // 
            resources.ApplyResources(this.repItemLkEdt_BatchNo, "repItemLkEdt_BatchNo");
            this.repItemLkEdt_BatchNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_BatchNo.Buttons"))))});
            this.repItemLkEdt_BatchNo.Name = "repItemLkEdt_BatchNo";
            // 
            // colDetailPrintOut
            // 
            resources.ApplyResources(this.colDetailPrintOut, "colDetailPrintOut");
            this.colDetailPrintOut.ColumnEdit = this.repItemCkEdt_General;
            this.colDetailPrintOut.FieldName = "PrintOut";
            this.colDetailPrintOut.Name = "colDetailPrintOut";
            // 
            // repItemCkEdt_General
            // 
            resources.ApplyResources(this.repItemCkEdt_General, "repItemCkEdt_General");
            this.repItemCkEdt_General.Name = "repItemCkEdt_General";
            this.repItemCkEdt_General.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repItemCkEdt_General.ValueChecked = "T";
            this.repItemCkEdt_General.ValueUnchecked = "F";
            // 
            // colDetailAccNo
            // 
            resources.ApplyResources(this.colDetailAccNo, "colDetailAccNo");
            this.colDetailAccNo.ColumnEdit = this.repItemLkEdt_AccNo;
            this.colDetailAccNo.FieldName = "AccNo";
            this.colDetailAccNo.Name = "colDetailAccNo";
            // 
            // repItemLkEdt_AccNo
            // 
            resources.ApplyResources(this.repItemLkEdt_AccNo, "repItemLkEdt_AccNo");
            this.repItemLkEdt_AccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_AccNo.Buttons"))))});
            this.repItemLkEdt_AccNo.Name = "repItemLkEdt_AccNo";
            // 
            // colDetailTaxAdjustment
            // 
            resources.ApplyResources(this.colDetailTaxAdjustment, "colDetailTaxAdjustment");
            this.colDetailTaxAdjustment.FieldName = "TaxAdjustment";
            this.colDetailTaxAdjustment.Name = "colDetailTaxAdjustment";
            // 
            // colDetailLocalTaxAdjustment
            // 
            resources.ApplyResources(this.colDetailLocalTaxAdjustment, "colDetailLocalTaxAdjustment");
            this.colDetailLocalTaxAdjustment.FieldName = "LocalTaxAdjustment";
            this.colDetailLocalTaxAdjustment.Name = "colDetailLocalTaxAdjustment";
            // 
            // colDetailTaxExportCountry
            // 
            resources.ApplyResources(this.colDetailTaxExportCountry, "colDetailTaxExportCountry");
            this.colDetailTaxExportCountry.FieldName = "TaxExportCountry";
            this.colDetailTaxExportCountry.Name = "colDetailTaxExportCountry";
            // 
            // colDetailTaxPermitNo
            // 
            resources.ApplyResources(this.colDetailTaxPermitNo, "colDetailTaxPermitNo");
            this.colDetailTaxPermitNo.FieldName = "TaxPermitNo";
            this.colDetailTaxPermitNo.Name = "colDetailTaxPermitNo";
            // 
            // colDetailTariffCode
            // 
            resources.ApplyResources(this.colDetailTariffCode, "colDetailTariffCode");
            this.colDetailTariffCode.ColumnEdit = this.repItemLkEdt_TariffCode;
            this.colDetailTariffCode.FieldName = "TariffCode";
            this.colDetailTariffCode.Name = "colDetailTariffCode";
            // 
            // colDetailProjNo
            // 
            resources.ApplyResources(this.colDetailProjNo, "colDetailProjNo");
            this.colDetailProjNo.ColumnEdit = this.repItemLkEdt_ProjNo;
            this.colDetailProjNo.FieldName = "ProjNo";
            this.colDetailProjNo.Name = "colDetailProjNo";
            // 
            // repItemLkEdt_ProjNo
            // 
            resources.ApplyResources(this.repItemLkEdt_ProjNo, "repItemLkEdt_ProjNo");
            this.repItemLkEdt_ProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ProjNo.Buttons"))))});
            this.repItemLkEdt_ProjNo.Name = "repItemLkEdt_ProjNo";
            // 
            // colDetailDeptNo
            // 
            resources.ApplyResources(this.colDetailDeptNo, "colDetailDeptNo");
            this.colDetailDeptNo.ColumnEdit = this.repItemLkEdt_DeptNo;
            this.colDetailDeptNo.FieldName = "DeptNo";
            this.colDetailDeptNo.Name = "colDetailDeptNo";
            // 
            // repItemLkEdt_DeptNo
            // 
            resources.ApplyResources(this.repItemLkEdt_DeptNo, "repItemLkEdt_DeptNo");
            this.repItemLkEdt_DeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_DeptNo.Buttons"))))});
            this.repItemLkEdt_DeptNo.Name = "repItemLkEdt_DeptNo";
            // 
            // colDetailExtraDiscountAmt
            // 
            resources.ApplyResources(this.colDetailExtraDiscountAmt, "colDetailExtraDiscountAmt");
            this.colDetailExtraDiscountAmt.FieldName = "ExtraDiscountAmt";
            this.colDetailExtraDiscountAmt.Name = "colDetailExtraDiscountAmt";
            // 
            // gridControlDetail
            // 
            this.gridControlDetail.AllowDrop = true;
            resources.ApplyResources(this.gridControlDetail, "gridControlDetail");
            // 
            // gridControlDetail.EmbeddedNavigator
            // 
            this.gridControlDetail.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridControlDetail.EmbeddedNavigator.Margin")));
            gridLevelNode1.LevelTemplate = this.gvPackageDetail;
            gridLevelNode1.RelationName = "Level1";
            this.gridControlDetail.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlDetail.MainView = this.gvDetail;
            this.gridControlDetail.Name = "gridControlDetail";
            this.gridControlDetail.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repItemLkEdt_ItemCode,
            this.repItemLkEdt_ProjNo,
            this.repItemLkEdt_DeptNo,
            this.repItemLkEdt_Location,
            this.repItemLkEdt_TaxType,
            this.repItemLkEdt_UOM,
            this.repItemBtnEdt_FurtherDescription,
            this.repItemLkEdt_BatchNo,
            this.repItemLkEdt_AccNo,
            this.repItemCkEdt_General,
            this.repItemLkEdt_TariffCode});
            this.gridControlDetail.UseEmbeddedNavigator = true;
            this.gridControlDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetail,
            this.gvPackageDetail});
            this.gridControlDetail.FocusedViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(this.gridControlDetail_FocusedViewChanged);
            this.gridControlDetail.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControlDetail_DragDrop);
            this.gridControlDetail.DragOver += new System.Windows.Forms.DragEventHandler(this.gridControlDetail_DragOver);
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMainItem,
            this.colNumbering,
            this.colItemCode,
            this.colLocation,
            this.colDescription,
            this.colFurtherDescription,
            this.colYourPONo,
            this.colYourPODate,
            this.colDeliveryDate,
            this.colEstimatedDeliveryDate,
            this.colProjNo,
            this.colDeptNo,
            this.colUOM,
            this.colQty,
            this.colRate,
            this.colSmallestQty,
            this.colUnitPrice,
            this.colDiscount,
            this.colDiscountAmt,
            this.colSubTotal,
            this.colTaxableAmt,
            this.colTaxType,
            this.colTaxRate,
            this.colSalesExemptionNo,
            this.colTax,
            this.colLocalTax,
            this.colTaxAdjustment,
            this.colLocalTaxAdjustment,
            this.colTransferable,
            this.colPrintOut,
            this.colAddToSubTotal,
            this.colFromDocType,
            this.colFromDocNo,
            this.colFromDocDtlKey,
            this.colSeq,
            this.colLocalSubTotal,
            this.colBatchNo,
            this.colAccNo,
            this.colFOCQty,
            this.colBonusPoint,
            this.colForConsignment,
            this.colSmallestUnitPrice,
            this.colUserUOM,
            this.colOurDONo,
            this.colOurDoDate,
            this.colSerialNoList,
            this.colLocalTotalCost,
            this.colIsCalcBonusPoint,
            this.colSubTotalExTax,
            this.colFullTransferOption,
            this.colTaxExportCountry,
            this.colTaxPermitNo,
            this.colTariffCode,
            this.colExtraDiscountAmt,
            this.colSubTotalWithTax});
            this.gvDetail.GridControl = this.gridControlDetail;
            this.gvDetail.IndicatorWidth = 5;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsCustomization.AllowFilter = false;
            this.gvDetail.OptionsCustomization.AllowGroup = false;
            this.gvDetail.OptionsCustomization.AllowSort = false;
            this.gvDetail.OptionsSelection.InvertSelection = true;
            this.gvDetail.OptionsSelection.MultiSelect = true;
            this.gvDetail.OptionsView.ShowFooter = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvDetail_CustomDrawCell);
            this.gvDetail.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gvDetail_CalcRowHeight);
            this.gvDetail.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gvDetail_CustomSummaryCalculate);
            this.gvDetail.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvDetail_SelectionChanged);
            this.gvDetail.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gvDetail_CustomDrawEmptyForeground);
            this.gvDetail.ShownEditor += new System.EventHandler(this.gvDetail_ShownEditor);
            this.gvDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDetail_FocusedRowChanged);
            this.gvDetail.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvDetail_FocusedColumnChanged);
            this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
            this.gvDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gvDetail_MouseDown);
            this.gvDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gvDetail_MouseUp);
            this.gvDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gvDetail_MouseMove);
            this.gvDetail.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvDetail_ValidatingEditor);
            this.gvDetail.Layout += new System.EventHandler(this.gvDetail_Layout);
            // 
            // colMainItem
            // 
            resources.ApplyResources(this.colMainItem, "colMainItem");
            this.colMainItem.ColumnEdit = this.repItemCkEdt_General;
            this.colMainItem.FieldName = "MainItem";
            this.colMainItem.Name = "colMainItem";
            this.colMainItem.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colNumbering
            // 
            resources.ApplyResources(this.colNumbering, "colNumbering");
            this.colNumbering.FieldName = "Numbering";
            this.colNumbering.Name = "colNumbering";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
