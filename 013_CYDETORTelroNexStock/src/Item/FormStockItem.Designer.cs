namespace CYDETOR.TelroNex.Stock.Item
{
	public partial class FormStockItem : DevExpress.XtraEditors.XtraForm
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockItem));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barbtnUndoItem = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnUndoItemUom = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnUndoItemBatch = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnUndoItemReplacement = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnUndoSubCode = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barbtnCopyFromOtherItem = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnCopyToNewItem = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnCopyUOM = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barbtnCopyFromOtherUom = new DevExpress.XtraBars.BarButtonItem();
            this.pnHeader = new DevExpress.XtraEditors.PanelControl();
            this.luedtPurchaseTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPurchaseTaxType = new System.Windows.Forms.Label();
            this.chkedtBackOrderControl = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDiscontinued = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoUOMConversion = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtHasPromoter = new DevExpress.XtraEditors.CheckEdit();
            this.txtTotalBalQty = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.txtItemCode = new DevExpress.XtraEditors.ButtonEdit();
            this.luedtItemType = new DevExpress.XtraEditors.LookUpEdit();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.pnStockControlBonusPoint = new DevExpress.XtraEditors.PanelControl();
            this.chkedtIsCalcBonusPoint = new DevExpress.XtraEditors.CheckEdit();
            this.pnStockControlSerialNo = new DevExpress.XtraEditors.PanelControl();
            this.chkedtHasSerialNo = new DevExpress.XtraEditors.CheckEdit();
            this.pnStockControlBatchNo = new DevExpress.XtraEditors.PanelControl();
            this.chkedtHasBatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.pnStockControlMain = new DevExpress.XtraEditors.PanelControl();
            this.cbedtCostingMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtStockCtrl = new DevExpress.XtraEditors.CheckEdit();
            this.lblCostingMethod = new System.Windows.Forms.Label();
            this.lblDutyPercentage = new System.Windows.Forms.Label();
            this.txtDutyRate = new DevExpress.XtraEditors.TextEdit();
            this.lblDutyRate = new System.Windows.Forms.Label();
            this.txtLeadTime = new DevExpress.XtraEditors.TextEdit();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.txtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.lblItemCode = new System.Windows.Forms.Label();
            this.chkedtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.luedtItemGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblGrp = new System.Windows.Forms.Label();
            this.lblLeadTime = new System.Windows.Forms.Label();
            this.lblTaxType = new System.Windows.Forms.Label();
            this.tabCtrDtlItem = new DevExpress.XtraTab.XtraTabControl();
            this.tabUOM = new DevExpress.XtraTab.XtraTabPage();
            this.pnTab2 = new DevExpress.XtraEditors.PanelControl();
            this.tabctrDetailUom = new DevExpress.XtraTab.XtraTabControl();
            this.tabCostAndPrice = new DevExpress.XtraTab.XtraTabPage();
            this.gcUpToDateCost = new DevExpress.XtraEditors.GroupControl();
            this.ucUtdCost1 = new CYDETOR.TelroNex.Stock.Item.UCUtdCost();
            this.groupBoxStockLevel = new DevExpress.XtraEditors.GroupControl();
            this.lblMinQty = new System.Windows.Forms.Label();
            this.txtBalQty = new DevExpress.XtraEditors.TextEdit();
            this.txtReOQty = new DevExpress.XtraEditors.TextEdit();
            this.txtReOLevel = new DevExpress.XtraEditors.TextEdit();
            this.txtMinQty = new DevExpress.XtraEditors.TextEdit();
            this.lblBalQty = new System.Windows.Forms.Label();
            this.lblReOQty = new System.Windows.Forms.Label();
            this.lblReOLvl = new System.Windows.Forms.Label();
            this.lblMaxQty = new System.Windows.Forms.Label();
            this.txtNormalLevel = new DevExpress.XtraEditors.TextEdit();
            this.txtMaxQty = new DevExpress.XtraEditors.TextEdit();
            this.lblNormLvl = new System.Windows.Forms.Label();
            this.gbUomCost = new DevExpress.XtraEditors.GroupControl();
            this.txtStandardCost = new DevExpress.XtraEditors.TextEdit();
            this.lblRealCost = new System.Windows.Forms.Label();
            this.txtRealCost = new DevExpress.XtraEditors.TextEdit();
            this.lblUOM = new System.Windows.Forms.Label();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.txtStandardSellingPrice2 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMinSalePrice = new DevExpress.XtraEditors.TextEdit();
            this.label35 = new System.Windows.Forms.Label();
            this.lblMaxPurchasePrice = new System.Windows.Forms.Label();
            this.lblMinPurchasePrice = new System.Windows.Forms.Label();
            this.txtMaxPurchasePrice = new DevExpress.XtraEditors.TextEdit();
            this.label34 = new System.Windows.Forms.Label();
            this.txtMinPurchasePrice = new DevExpress.XtraEditors.TextEdit();
            this.txtStandardSellingPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtMaxSalePrice = new DevExpress.XtraEditors.TextEdit();
            this.label26 = new System.Windows.Forms.Label();
            this.tabOthers = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pnUomOthers = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBarCode = new DevExpress.XtraEditors.TextEdit();
            this.lblShelf = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtShelf = new DevExpress.XtraEditors.TextEdit();
            this.txtUomRedeemBonusPoint = new DevExpress.XtraEditors.TextEdit();
            this.pnUOMBonusPoint = new DevExpress.XtraEditors.PanelControl();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txtUomBonusPoint = new DevExpress.XtraEditors.TextEdit();
            this.txtUomBonusPointQty = new DevExpress.XtraEditors.TextEdit();
            this.label40 = new System.Windows.Forms.Label();
            this.pnUOMFOC = new DevExpress.XtraEditors.PanelControl();
            this.label41 = new System.Windows.Forms.Label();
            this.txtUomFOCLevel = new DevExpress.XtraEditors.TextEdit();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.txtUomFOCQty = new DevExpress.XtraEditors.TextEdit();
            this.gbMeasurement = new DevExpress.XtraEditors.GroupControl();
            this.txtVolumeUOM = new DevExpress.XtraEditors.TextEdit();
            this.txtWeightUOM = new DevExpress.XtraEditors.TextEdit();
            this.txtWeight = new DevExpress.XtraEditors.TextEdit();
            this.txtVolume = new DevExpress.XtraEditors.TextEdit();
            this.lblWeight = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblWeightUOM = new System.Windows.Forms.Label();
            this.lblVolumnUOM = new System.Windows.Forms.Label();
            this.tabPOSPricePlan = new DevExpress.XtraTab.XtraTabPage();
            this.ucposPricePlan1 = new CYDETOR.TelroNex.CommonAccounting.Stock.UCPOSPricePlan();
            this.pnlblUOMStatus = new DevExpress.XtraEditors.PanelControl();
            this.luedtBaseUom = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.luedtReportUom = new DevExpress.XtraEditors.LookUpEdit();
            this.lblReportUOM = new System.Windows.Forms.Label();
            this.luedtPurchaseUom = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPurchaseUOM = new System.Windows.Forms.Label();
            this.luedtSalesUom = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSalesUOM = new System.Windows.Forms.Label();
            this.pnMultiUOM = new DevExpress.XtraEditors.PanelControl();
            this.pnGrdCtrMultiUOM = new DevExpress.XtraEditors.PanelControl();
            this.gridctrItemUom = new DevExpress.XtraGrid.GridControl();
            this.gvItemUom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnMultiUOMAdd = new DevExpress.XtraEditors.PanelControl();
            this.lblUomStatus = new DevExpress.XtraEditors.LabelControl();
            this.sbtnUomDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUomAdd = new DevExpress.XtraEditors.SimpleButton();
            this.pnUOM = new DevExpress.XtraEditors.PanelControl();
            this.txtBarCode2 = new DevExpress.XtraEditors.TextEdit();
            this.lblBarCode2 = new System.Windows.Forms.Label();
            this.txtUom = new DevExpress.XtraEditors.TextEdit();
            this.label27 = new System.Windows.Forms.Label();
            this.tabItemBatch = new DevExpress.XtraTab.XtraTabPage();
            this.pnItemBatchMiddle = new DevExpress.XtraEditors.PanelControl();
            this.gridctrItemBatch = new DevExpress.XtraGrid.GridControl();
            this.gvItemBatch = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManufacturedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEditManufacturedDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEditExpiryDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colLastSaleDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEditLastSaleDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colItemBatchBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnItemBatchUp = new DevExpress.XtraEditors.PanelControl();
            this.sbtnItemBatchUndo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnItemBatchDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnItemBatchAdd = new DevExpress.XtraEditors.SimpleButton();
            this.tabReplacementItem = new DevExpress.XtraTab.XtraTabPage();
            this.pnReplacementMiddle = new DevExpress.XtraEditors.PanelControl();
            this.gridctrReplacementItem = new DevExpress.XtraGrid.GridControl();
            this.gvReplacement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colReplacementItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpEditReplacementItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colReplacementDegree = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositorybtnNote = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.pnReplamentUp = new DevExpress.XtraEditors.PanelControl();
            this.sbtnReplamentUndo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnReplacementDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnReplacementAdd = new DevExpress.XtraEditors.SimpleButton();
            this.tabSubCode = new DevExpress.XtraTab.XtraTabPage();
            this.gridctrSubCode = new DevExpress.XtraGrid.GridControl();
            this.gvSubCode = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSubCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemLookUpEditItemSubCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSubCodeUndo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSubCodeDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSubCodeAdd = new DevExpress.XtraEditors.SimpleButton();
            this.tabImg = new DevExpress.XtraTab.XtraTabPage();
            this.pnImg = new DevExpress.XtraEditors.PanelControl();
            this.picedtImg = new DevExpress.XtraEditors.PictureEdit();
            this.pnImgOption = new DevExpress.XtraEditors.PanelControl();
            this.cbAlignment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cbSizeMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pnImgDir = new DevExpress.XtraEditors.PanelControl();
            this.sbtnImage = new DevExpress.XtraEditors.SimpleButton();
            this.txtImageFileName = new DevExpress.XtraEditors.TextEdit();
            this.tabFurtDesc = new DevExpress.XtraTab.XtraTabPage();
            this.memoedtFurtDesc = new CYDETOR.Controls.MemoEdit();
            this.tabExternalLink = new DevExpress.XtraTab.XtraTabPage();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoedtNote = new CYDETOR.Controls.MemoEdit();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.navigator1 = new CYDETOR.Controls.Navigator();
            this.chkedtProceedToNew = new DevExpress.XtraEditors.CheckEdit();
            this.pnEdt = new DevExpress.XtraEditors.PanelControl();
            this.sbtnInactivate = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.pnOK = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.timer1 = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnHeader)).BeginInit();
            this.pnHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBackOrderControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscontinued.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoUOMConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasPromoter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBalQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlBonusPoint)).BeginInit();
            this.pnStockControlBonusPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsCalcBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlSerialNo)).BeginInit();
            this.pnStockControlSerialNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlBatchNo)).BeginInit();
            this.pnStockControlBatchNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlMain)).BeginInit();
            this.pnStockControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtCostingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockCtrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDutyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeadTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrDtlItem)).BeginInit();
            this.tabCtrDtlItem.SuspendLayout();
            this.tabUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTab2)).BeginInit();
            this.pnTab2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrDetailUom)).BeginInit();
            this.tabctrDetailUom.SuspendLayout();
            this.tabCostAndPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcUpToDateCost)).BeginInit();
            this.gcUpToDateCost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxStockLevel)).BeginInit();
            this.groupBoxStockLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBalQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNormalLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbUomCost)).BeginInit();
            this.gbUomCost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRealCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxSalePrice.Properties)).BeginInit();
            this.tabOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnUomOthers)).BeginInit();
            this.pnUomOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShelf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomRedeemBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOMBonusPoint)).BeginInit();
            this.pnUOMBonusPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPointQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOMFOC)).BeginInit();
            this.pnUOMFOC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomFOCLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomFOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbMeasurement)).BeginInit();
            this.gbMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolumeUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeightUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolume.Properties)).BeginInit();
            this.tabPOSPricePlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlblUOMStatus)).BeginInit();
            this.pnlblUOMStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtBaseUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtReportUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMultiUOM)).BeginInit();
            this.pnMultiUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnGrdCtrMultiUOM)).BeginInit();
            this.pnGrdCtrMultiUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrItemUom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemUom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMultiUOMAdd)).BeginInit();
            this.pnMultiUOMAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOM)).BeginInit();
            this.pnUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUom.Properties)).BeginInit();
            this.tabItemBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnItemBatchMiddle)).BeginInit();
            this.pnItemBatchMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrItemBatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemBatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditManufacturedDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditManufacturedDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExpiryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExpiryDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditLastSaleDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditLastSaleDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnItemBatchUp)).BeginInit();
            this.pnItemBatchUp.SuspendLayout();
            this.tabReplacementItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnReplacementMiddle)).BeginInit();
            this.pnReplacementMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrReplacementItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReplacement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpEditReplacementItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorybtnNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnReplamentUp)).BeginInit();
            this.pnReplamentUp.SuspendLayout();
            this.tabSubCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrSubCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemSubCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.tabImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnImg)).BeginInit();
            this.pnImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picedtImg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnImgOption)).BeginInit();
            this.pnImgOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSizeMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnImgDir)).BeginInit();
            this.pnImgDir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImageFileName.Properties)).BeginInit();
            this.tabFurtDesc.SuspendLayout();
            this.tabExternalLink.SuspendLayout();
            this.tabNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtProceedToNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnEdt)).BeginInit();
            this.pnEdt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOK)).BeginInit();
            this.pnOK.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // barManager1
            //             
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barbtnUndoItem,
            this.barbtnUndoItemUom,
            this.barbtnUndoItemBatch,
            this.barbtnUndoItemReplacement,
            this.barSubItem2,
            this.barbtnCopyToNewItem,
            this.barbtnCopyFromOtherUom,
            this.barbtnCopyFromOtherItem,
            this.barbtnCopyUOM,
            this.barbtnUndoSubCode});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 13;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnUndoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnUndoItemUom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnUndoItemBatch),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnUndoItemReplacement),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnUndoSubCode)});
            this.barSubItem1.Name = "barSubItem1";            
            // 
            // barbtnUndoItem
            // 
            resources.ApplyResources(this.barbtnUndoItem, "barbtnUndoItem");
            this.barbtnUndoItem.Id = 1;
            this.barbtnUndoItem.Name = "barbtnUndoItem";
            this.barbtnUndoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnUndoItem_ItemClick);
            // 
            // barbtnUndoItemUom
            // 
            resources.ApplyResources(this.barbtnUndoItemUom, "barbtnUndoItemUom");
            this.barbtnUndoItemUom.Id = 2;
            this.barbtnUndoItemUom.Name = "barbtnUndoItemUom";
            this.barbtnUndoItemUom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnUndoItemUom_ItemClick);
            // 
            // barbtnUndoItemBatch
            // 
            resources.ApplyResources(this.barbtnUndoItemBatch, "barbtnUndoItemBatch");
            this.barbtnUndoItemBatch.Id = 3;
            this.barbtnUndoItemBatch.Name = "barbtnUndoItemBatch";
            this.barbtnUndoItemBatch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnUndoItemBatch_ItemClick);
            // 
            // barbtnUndoItemReplacement
            // 
            resources.ApplyResources(this.barbtnUndoItemReplacement, "barbtnUndoItemReplacement");
            this.barbtnUndoItemReplacement.Id = 4;
            this.barbtnUndoItemReplacement.Name = "barbtnUndoItemReplacement";
            this.barbtnUndoItemReplacement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnUndoItemReplacement_ItemClick);
            // 
            // barbtnUndoSubCode
            // 
            resources.ApplyResources(this.barbtnUndoSubCode, "barbtnUndoSubCode");
            this.barbtnUndoSubCode.Id = 12;
            this.barbtnUndoSubCode.Name = "barbtnUndoSubCode";
            this.barbtnUndoSubCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnUndoSubCode_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 5;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnCopyFromOtherItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnCopyToNewItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnCopyUOM, true)});
            this.barSubItem2.Name = "barSubItem2";            
            // 
            // barbtnCopyFromOtherItem
            // 
            resources.ApplyResources(this.barbtnCopyFromOtherItem, "barbtnCopyFromOtherItem");
            this.barbtnCopyFromOtherItem.Id = 9;
            this.barbtnCopyFromOtherItem.Name = "barbtnCopyFromOtherItem";
            this.barbtnCopyFromOtherItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnCopyFromOtherItem_ItemClick);
            // 
            // barbtnCopyToNewItem
            // 
            resources.ApplyResources(this.barbtnCopyToNewItem, "barbtnCopyToNewItem");
            this.barbtnCopyToNewItem.Id = 7;
            this.barbtnCopyToNewItem.Name = "barbtnCopyToNewItem";
            this.barbtnCopyToNewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnCopyToNewItem_ItemClick);
            // 
            // barbtnCopyUOM
            // 
            resources.ApplyResources(this.barbtnCopyUOM, "barbtnCopyUOM");
            this.barbtnCopyUOM.Id = 11;
            this.barbtnCopyUOM.Name = "barbtnCopyUOM";
            this.barbtnCopyUOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnCopyUOM_ItemClick);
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
            // barbtnCopyFromOtherUom
            // 
            this.barbtnCopyFromOtherUom.Id = 10;
            this.barbtnCopyFromOtherUom.Name = "barbtnCopyFromOtherUom";
            // 
            // pnHeader
            // 
            this.pnHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnHeader.Controls.Add(this.luedtPurchaseTaxType);
            this.pnHeader.Controls.Add(this.lblPurchaseTaxType);
            this.pnHeader.Controls.Add(this.chkedtBackOrderControl);
            this.pnHeader.Controls.Add(this.chkedtDiscontinued);
            this.pnHeader.Controls.Add(this.chkedtAutoUOMConversion);
            this.pnHeader.Controls.Add(this.chkedtHasPromoter);
            this.pnHeader.Controls.Add(this.txtTotalBalQty);
            this.pnHeader.Controls.Add(this.label5);
            this.pnHeader.Controls.Add(this.txtItemCode);
            this.pnHeader.Controls.Add(this.luedtItemType);
            this.pnHeader.Controls.Add(this.label45);
            this.pnHeader.Controls.Add(this.groupBox1);
            this.pnHeader.Controls.Add(this.lblDutyPercentage);
            this.pnHeader.Controls.Add(this.txtDutyRate);
            this.pnHeader.Controls.Add(this.lblDutyRate);
            this.pnHeader.Controls.Add(this.txtLeadTime);
            this.pnHeader.Controls.Add(this.txtDescription);
            this.pnHeader.Controls.Add(this.txtDesc2);
            this.pnHeader.Controls.Add(this.lblItemCode);
            this.pnHeader.Controls.Add(this.chkedtIsActive);
            this.pnHeader.Controls.Add(this.luedtItemGroup);
            this.pnHeader.Controls.Add(this.luedtTaxType);
            this.pnHeader.Controls.Add(this.lblDesc);
            this.pnHeader.Controls.Add(this.lblGrp);
            this.pnHeader.Controls.Add(this.lblLeadTime);
            this.pnHeader.Controls.Add(this.lblTaxType);
            resources.ApplyResources(this.pnHeader, "pnHeader");
            this.pnHeader.Name = "pnHeader";
            // 
            // luedtPurchaseTaxType
            // 
            resources.ApplyResources(this.luedtPurchaseTaxType, "luedtPurchaseTaxType");
            this.luedtPurchaseTaxType.Name = "luedtPurchaseTaxType";
            this.luedtPurchaseTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseTaxType.Properties.Buttons"))))});            
            // 
            // lblPurchaseTaxType
            // 
            resources.ApplyResources(this.lblPurchaseTaxType, "lblPurchaseTaxType");
            this.lblPurchaseTaxType.Name = "lblPurchaseTaxType";
            // 
            // chkedtBackOrderControl
            // 
            resources.ApplyResources(this.chkedtBackOrderControl, "chkedtBackOrderControl");
            this.chkedtBackOrderControl.Name = "chkedtBackOrderControl";
            this.chkedtBackOrderControl.Properties.Caption = resources.GetString("chkedtBackOrderControl.Properties.Caption");
            this.chkedtBackOrderControl.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.chkedtBackOrderControl.Properties.ValueChecked = "T";
            this.chkedtBackOrderControl.Properties.ValueUnchecked = "F";            
            // 
            // chkedtDiscontinued
            // 
            resources.ApplyResources(this.chkedtDiscontinued, "chkedtDiscontinued");
            this.chkedtDiscontinued.Name = "chkedtDiscontinued";
            this.chkedtDiscontinued.Properties.Caption = resources.GetString("chkedtDiscontinued.Properties.Caption");            
            this.chkedtDiscontinued.Properties.ValueChecked = "T";
            this.chkedtDiscontinued.Properties.ValueUnchecked = "F";
            // 
            // chkedtAutoUOMConversion
            // 
            resources.ApplyResources(this.chkedtAutoUOMConversion, "chkedtAutoUOMConversion");
            this.chkedtAutoUOMConversion.Name = "chkedtAutoUOMConversion";
            this.chkedtAutoUOMConversion.Properties.Caption = resources.GetString("chkedtAutoUOMConversion.Properties.Caption");
            this.chkedtAutoUOMConversion.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.chkedtAutoUOMConversion.Properties.ValueChecked = "T";
            this.chkedtAutoUOMConversion.Properties.ValueUnchecked = "F";            
            // 
            // chkedtHasPromoter
            // 
            resources.ApplyResources(this.chkedtHasPromoter, "chkedtHasPromoter");
            this.chkedtHasPromoter.Name = "chkedtHasPromoter";
            this.chkedtHasPromoter.Properties.Caption = resources.GetString("chkedtHasPromoter.Properties.Caption");            
            this.chkedtHasPromoter.Properties.ValueChecked = "T";
            this.chkedtHasPromoter.Properties.ValueUnchecked = "F";
            // 
            // txtTotalBalQty
            // 
            resources.ApplyResources(this.txtTotalBalQty, "txtTotalBalQty");
            this.txtTotalBalQty.Name = "txtTotalBalQty";
            this.txtTotalBalQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtTotalBalQty.Properties.Appearance.BackColor")));
            this.txtTotalBalQty.Properties.Appearance.Options.UseBackColor = true;
            this.txtTotalBalQty.Properties.ReadOnly = true;            
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("txtItemCode.Properties.Buttons"))), resources.GetString("txtItemCode.Properties.Buttons1"), ((int)(resources.GetObject("txtItemCode.Properties.Buttons2"))), ((bool)(resources.GetObject("txtItemCode.Properties.Buttons3"))), ((bool)(resources.GetObject("txtItemCode.Properties.Buttons4"))), ((bool)(resources.GetObject("txtItemCode.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("txtItemCode.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("txtItemCode.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7, resources.GetString("txtItemCode.Properties.Buttons8"), resources.GetObject("txtItemCode.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("txtItemCode.Properties.Buttons10"))), ((bool)(resources.GetObject("txtItemCode.Properties.Buttons11"))))});
            this.txtItemCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtItemCode_ButtonClick);
            this.txtItemCode.Validated += new System.EventHandler(this.txtItemCode_Validated);
            // 
            // luedtItemType
            // 
            resources.ApplyResources(this.luedtItemType, "luedtItemType");
            this.luedtItemType.Name = "luedtItemType";
            this.luedtItemType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luedtItemType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemType.Properties.Buttons"))))});
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnStockControlBonusPoint);
            this.groupBox1.Controls.Add(this.pnStockControlSerialNo);
            this.groupBox1.Controls.Add(this.pnStockControlBatchNo);
            this.groupBox1.Controls.Add(this.pnStockControlMain);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.ShowCaption = false;            
            // 
            // pnStockControlBonusPoint
            // 
            this.pnStockControlBonusPoint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnStockControlBonusPoint.Controls.Add(this.chkedtIsCalcBonusPoint);
            resources.ApplyResources(this.pnStockControlBonusPoint, "pnStockControlBonusPoint");
            this.pnStockControlBonusPoint.Name = "pnStockControlBonusPoint";
            // 
            // chkedtIsCalcBonusPoint
            // 
            resources.ApplyResources(this.chkedtIsCalcBonusPoint, "chkedtIsCalcBonusPoint");
            this.chkedtIsCalcBonusPoint.Name = "chkedtIsCalcBonusPoint";
            this.chkedtIsCalcBonusPoint.Properties.Caption = resources.GetString("chkedtIsCalcBonusPoint.Properties.Caption");
            this.chkedtIsCalcBonusPoint.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.chkedtIsCalcBonusPoint.Properties.ValueChecked = "T";
            this.chkedtIsCalcBonusPoint.Properties.ValueUnchecked = "F";            
            // 
            // pnStockControlSerialNo
            // 
            this.pnStockControlSerialNo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnStockControlSerialNo.Controls.Add(this.chkedtHasSerialNo);
            resources.ApplyResources(this.pnStockControlSerialNo, "pnStockControlSerialNo");
            this.pnStockControlSerialNo.Name = "pnStockControlSerialNo";
            // 
            // chkedtHasSerialNo
            // 
            resources.ApplyResources(this.chkedtHasSerialNo, "chkedtHasSerialNo");
            this.chkedtHasSerialNo.Name = "chkedtHasSerialNo";
            this.chkedtHasSerialNo.Properties.Caption = resources.GetString("chkedtHasSerialNo.Properties.Caption");            
            this.chkedtHasSerialNo.Properties.ValueChecked = "T";
            this.chkedtHasSerialNo.Properties.ValueUnchecked = "F";            
            // 
            // pnStockControlBatchNo
            // 
            this.pnStockControlBatchNo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnStockControlBatchNo.Controls.Add(this.chkedtHasBatchNo);
            resources.ApplyResources(this.pnStockControlBatchNo, "pnStockControlBatchNo");
            this.pnStockControlBatchNo.Name = "pnStockControlBatchNo";
            // 
            // chkedtHasBatchNo
            // 
            resources.ApplyResources(this.chkedtHasBatchNo, "chkedtHasBatchNo");
            this.chkedtHasBatchNo.Name = "chkedtHasBatchNo";
            this.chkedtHasBatchNo.Properties.Caption = resources.GetString("chkedtHasBatchNo.Properties.Caption");            
            this.chkedtHasBatchNo.Properties.ValueChecked = "T";
            this.chkedtHasBatchNo.Properties.ValueUnchecked = "F";
            this.chkedtHasBatchNo.CheckedChanged += new System.EventHandler(this.chkedtHasBatchNo_CheckedChanged);
            this.chkedtHasBatchNo.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.chkedtHasBatchNo_InvalidValue);
            // 
            // pnStockControlMain
            // 
            this.pnStockControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnStockControlMain.Controls.Add(this.cbedtCostingMethod);
            this.pnStockControlMain.Controls.Add(this.chkedtStockCtrl);
            this.pnStockControlMain.Controls.Add(this.lblCostingMethod);
            resources.ApplyResources(this.pnStockControlMain, "pnStockControlMain");
            this.pnStockControlMain.Name = "pnStockControlMain";
            // 
            // cbedtCostingMethod
            // 
            resources.ApplyResources(this.cbedtCostingMethod, "cbedtCostingMethod");
            this.cbedtCostingMethod.Name = "cbedtCostingMethod";
            this.cbedtCostingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtCostingMethod.Properties.Buttons"))))});
            this.cbedtCostingMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbedtCostingMethod.Properties.Items"),
            resources.GetString("cbedtCostingMethod.Properties.Items1"),
            resources.GetString("cbedtCostingMethod.Properties.Items2"),
            resources.GetString("cbedtCostingMethod.Properties.Items3"),
            resources.GetString("cbedtCostingMethod.Properties.Items4")});
            // 
            // chkedtStockCtrl
            // 
            resources.ApplyResources(this.chkedtStockCtrl, "chkedtStockCtrl");
            this.chkedtStockCtrl.Name = "chkedtStockCtrl";
            this.chkedtStockCtrl.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtStockCtrl.Properties.Appearance.BackColor")));
            this.chkedtStockCtrl.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtStockCtrl.Properties.Caption = resources.GetString("chkedtStockCtrl.Properties.Caption");            
            this.chkedtStockCtrl.Properties.ValueChecked = "T";
            this.chkedtStockCtrl.Properties.ValueUnchecked = "F";
            this.chkedtStockCtrl.CheckedChanged += new System.EventHandler(this.chkedtStockCtrl_CheckedChanged);
            // 
            // lblCostingMethod
            // 
            resources.ApplyResources(this.lblCostingMethod, "lblCostingMethod");
            this.lblCostingMethod.Name = "lblCostingMethod";
            // 
            // lblDutyPercentage
            // 
            resources.ApplyResources(this.lblDutyPercentage, "lblDutyPercentage");
            this.lblDutyPercentage.Name = "lblDutyPercentage";
            // 
            // txtDutyRate
            // 
            resources.ApplyResources(this.txtDutyRate, "txtDutyRate");
            this.txtDutyRate.Name = "txtDutyRate";
            // 
            // lblDutyRate
            // 
            resources.ApplyResources(this.lblDutyRate, "lblDutyRate");
            this.lblDutyRate.Name = "lblDutyRate";
            // 
            // txtLeadTime
            // 
            resources.ApplyResources(this.txtLeadTime, "txtLeadTime");
            this.txtLeadTime.Name = "txtLeadTime";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // txtDesc2
            // 
            resources.ApplyResources(this.txtDesc2, "txtDesc2");
            this.txtDesc2.Name = "txtDesc2";
            // 
            // lblItemCode
            // 
            resources.ApplyResources(this.lblItemCode, "lblItemCode");
            this.lblItemCode.Name = "lblItemCode";
            // 
            // chkedtIsActive
            // 
            resources.ApplyResources(this.chkedtIsActive, "chkedtIsActive");
            this.chkedtIsActive.Name = "chkedtIsActive";
            this.chkedtIsActive.Properties.Caption = resources.GetString("chkedtIsActive.Properties.Caption");            
            this.chkedtIsActive.Properties.ValueChecked = "T";
            this.chkedtIsActive.Properties.ValueUnchecked = "F";            
            // 
            // luedtItemGroup
            // 
            resources.ApplyResources(this.luedtItemGroup, "luedtItemGroup");
            this.luedtItemGroup.Name = "luedtItemGroup";
            this.luedtItemGroup.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luedtItemGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemGroup.Properties.Buttons"))))});
            // 
            // luedtTaxType
            // 
            resources.ApplyResources(this.luedtTaxType, "luedtTaxType");
            this.luedtTaxType.Name = "luedtTaxType";
            this.luedtTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtTaxType.Properties.Buttons"))))});            
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // lblGrp
            // 
            resources.ApplyResources(this.lblGrp, "lblGrp");
            this.lblGrp.Name = "lblGrp";
            // 
            // lblLeadTime
            // 
            resources.ApplyResources(this.lblLeadTime, "lblLeadTime");
            this.lblLeadTime.Name = "lblLeadTime";
            // 
            // lblTaxType
            // 
            resources.ApplyResources(this.lblTaxType, "lblTaxType");
            this.lblTaxType.Name = "lblTaxType";
            // 
            // tabCtrDtlItem
            // 
            resources.ApplyResources(this.tabCtrDtlItem, "tabCtrDtlItem");
            this.tabCtrDtlItem.Name = "tabCtrDtlItem";
            this.tabCtrDtlItem.SelectedTabPage = this.tabUOM;
            this.tabCtrDtlItem.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabUOM,
            this.tabItemBatch,
            this.tabReplacementItem,
            this.tabSubCode,
            this.tabImg,
            this.tabFurtDesc,
            this.tabExternalLink,
            this.tabNote});
            // 
            // tabUOM
            // 
            this.tabUOM.Controls.Add(this.pnTab2);
            this.tabUOM.Controls.Add(this.pnMultiUOM);
            this.tabUOM.Controls.Add(this.pnUOM);
            this.tabUOM.Name = "tabUOM";
            resources.ApplyResources(this.tabUOM, "tabUOM");
            // 
            // pnTab2
            // 
            this.pnTab2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTab2.Controls.Add(this.tabctrDetailUom);
            this.pnTab2.Controls.Add(this.pnlblUOMStatus);
            resources.ApplyResources(this.pnTab2, "pnTab2");
            this.pnTab2.Name = "pnTab2";
            // 
            // tabctrDetailUom
            // 
            resources.ApplyResources(this.tabctrDetailUom, "tabctrDetailUom");
            this.tabctrDetailUom.Name = "tabctrDetailUom";
            this.tabctrDetailUom.SelectedTabPage = this.tabCostAndPrice;            
            this.tabctrDetailUom.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabCostAndPrice,
            this.tabOthers,
            this.tabPOSPricePlan});
            // 
            // tabCostAndPrice
            // 
            this.tabCostAndPrice.Controls.Add(this.gcUpToDateCost);
            this.tabCostAndPrice.Controls.Add(this.groupBoxStockLevel);
            this.tabCostAndPrice.Controls.Add(this.gbUomCost);
            this.tabCostAndPrice.Controls.Add(this.groupBox3);
            this.tabCostAndPrice.Name = "tabCostAndPrice";
            resources.ApplyResources(this.tabCostAndPrice, "tabCostAndPrice");
            // 
            // gcUpToDateCost
            // 
            this.gcUpToDateCost.Controls.Add(this.ucUtdCost1);            
            resources.ApplyResources(this.gcUpToDateCost, "gcUpToDateCost");
            this.gcUpToDateCost.Name = "gcUpToDateCost";            
            // 
            // ucUtdCost1
            // 
            resources.ApplyResources(this.ucUtdCost1, "ucUtdCost1");
            this.ucUtdCost1.Name = "ucUtdCost1";            
            // 
            // groupBoxStockLevel
            // 
            this.groupBoxStockLevel.Controls.Add(this.lblMinQty);
            this.groupBoxStockLevel.Controls.Add(this.txtBalQty);
            this.groupBoxStockLevel.Controls.Add(this.txtReOQty);
            this.groupBoxStockLevel.Controls.Add(this.txtReOLevel);
            this.groupBoxStockLevel.Controls.Add(this.txtMinQty);
            this.groupBoxStockLevel.Controls.Add(this.lblBalQty);
            this.groupBoxStockLevel.Controls.Add(this.lblReOQty);
            this.groupBoxStockLevel.Controls.Add(this.lblReOLvl);
            this.groupBoxStockLevel.Controls.Add(this.lblMaxQty);
            this.groupBoxStockLevel.Controls.Add(this.txtNormalLevel);
            this.groupBoxStockLevel.Controls.Add(this.txtMaxQty);
            this.groupBoxStockLevel.Controls.Add(this.lblNormLvl);
            resources.ApplyResources(this.groupBoxStockLevel, "groupBoxStockLevel");
            this.groupBoxStockLevel.Name = "groupBoxStockLevel";
            // 
            // lblMinQty
            // 
            resources.ApplyResources(this.lblMinQty, "lblMinQty");
            this.lblMinQty.Name = "lblMinQty";
            // 
            // txtBalQty
            // 
            resources.ApplyResources(this.txtBalQty, "txtBalQty");
            this.txtBalQty.Name = "txtBalQty";
            this.txtBalQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtBalQty.Properties.Appearance.BackColor")));
            this.txtBalQty.Properties.Appearance.Options.UseBackColor = true;
            this.txtBalQty.Properties.ReadOnly = true;            
            // 
            // txtReOQty
            // 
            resources.ApplyResources(this.txtReOQty, "txtReOQty");
            this.txtReOQty.Name = "txtReOQty";            
            // 
            // txtReOLevel
            // 
            resources.ApplyResources(this.txtReOLevel, "txtReOLevel");
            this.txtReOLevel.Name = "txtReOLevel";            
            // 
            // txtMinQty
            // 
            resources.ApplyResources(this.txtMinQty, "txtMinQty");
            this.txtMinQty.Name = "txtMinQty";            
            // 
            // lblBalQty
            // 
            resources.ApplyResources(this.lblBalQty, "lblBalQty");
            this.lblBalQty.Name = "lblBalQty";
            // 
            // lblReOQty
            // 
            resources.ApplyResources(this.lblReOQty, "lblReOQty");
            this.lblReOQty.Name = "lblReOQty";
            // 
            // lblReOLvl
            // 
            resources.ApplyResources(this.lblReOLvl, "lblReOLvl");
            this.lblReOLvl.Name = "lblReOLvl";
            // 
            // lblMaxQty
            // 
            resources.ApplyResources(this.lblMaxQty, "lblMaxQty");
            this.lblMaxQty.Name = "lblMaxQty";
            // 
            // txtNormalLevel
            // 
            resources.ApplyResources(this.txtNormalLevel, "txtNormalLevel");
            this.txtNormalLevel.Name = "txtNormalLevel";            
            // 
            // txtMaxQty
            // 
            resources.ApplyResources(this.txtMaxQty, "txtMaxQty");
            this.txtMaxQty.Name = "txtMaxQty";            
            // 
            // lblNormLvl
            // 
            resources.ApplyResources(this.lblNormLvl, "lblNormLvl");
            this.lblNormLvl.Name = "lblNormLvl";
            // 
            // gbUomCost
            // 
            this.gbUomCost.Controls.Add(this.txtStandardCost);
            this.gbUomCost.Controls.Add(this.lblRealCost);
            this.gbUomCost.Controls.Add(this.txtRealCost);
            this.gbUomCost.Controls.Add(this.lblUOM);
            resources.ApplyResources(this.gbUomCost, "gbUomCost");
            this.gbUomCost.Name = "gbUomCost";            
            // 
            // txtStandardCost
            // 
            resources.ApplyResources(this.txtStandardCost, "txtStandardCost");
            this.txtStandardCost.Name = "txtStandardCost";            
            // 
            // lblRealCost
            // 
            resources.ApplyResources(this.lblRealCost, "lblRealCost");
            this.lblRealCost.Name = "lblRealCost";
            // 
            // txtRealCost
            // 
            resources.ApplyResources(this.txtRealCost, "txtRealCost");
            this.txtRealCost.Name = "txtRealCost";
            this.txtRealCost.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtRealCost.Properties.Appearance.BackColor")));
            this.txtRealCost.Properties.Appearance.Options.UseBackColor = true;
            this.txtRealCost.Properties.ReadOnly = true;            
            // 
            // lblUOM
            // 
            resources.ApplyResources(this.lblUOM, "lblUOM");
            this.lblUOM.Name = "lblUOM";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtStandardSellingPrice2);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtMinSalePrice);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.lblMaxPurchasePrice);
            this.groupBox3.Controls.Add(this.lblMinPurchasePrice);
            this.groupBox3.Controls.Add(this.txtMaxPurchasePrice);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.txtMinPurchasePrice);
            this.groupBox3.Controls.Add(this.txtStandardSellingPrice);
            this.groupBox3.Controls.Add(this.txtMaxSalePrice);
            this.groupBox3.Controls.Add(this.label26);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            // 
            // txtStandardSellingPrice2
            // 
            resources.ApplyResources(this.txtStandardSellingPrice2, "txtStandardSellingPrice2");
            this.txtStandardSellingPrice2.Name = "txtStandardSellingPrice2";            
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMinSalePrice
            // 
            resources.ApplyResources(this.txtMinSalePrice, "txtMinSalePrice");
            this.txtMinSalePrice.Name = "txtMinSalePrice";            
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // lblMaxPurchasePrice
            // 
            resources.ApplyResources(this.lblMaxPurchasePrice, "lblMaxPurchasePrice");
            this.lblMaxPurchasePrice.Name = "lblMaxPurchasePrice";
            // 
            // lblMinPurchasePrice
            // 
            resources.ApplyResources(this.lblMinPurchasePrice, "lblMinPurchasePrice");
            this.lblMinPurchasePrice.Name = "lblMinPurchasePrice";
            // 
            // txtMaxPurchasePrice
            // 
            resources.ApplyResources(this.txtMaxPurchasePrice, "txtMaxPurchasePrice");
            this.txtMaxPurchasePrice.Name = "txtMaxPurchasePrice";            
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // txtMinPurchasePrice
            // 
            resources.ApplyResources(this.txtMinPurchasePrice, "txtMinPurchasePrice");
            this.txtMinPurchasePrice.Name = "txtMinPurchasePrice";            
            // 
            // txtStandardSellingPrice
            // 
            resources.ApplyResources(this.txtStandardSellingPrice, "txtStandardSellingPrice");
            this.txtStandardSellingPrice.Name = "txtStandardSellingPrice";            
            // 
            // txtMaxSalePrice
            // 
            resources.ApplyResources(this.txtMaxSalePrice, "txtMaxSalePrice");
            this.txtMaxSalePrice.Name = "txtMaxSalePrice";            
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // tabOthers
            // 
            this.tabOthers.Controls.Add(this.panelControl1);
            this.tabOthers.Name = "tabOthers";
            resources.ApplyResources(this.tabOthers, "tabOthers");
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pnUomOthers);
            this.panelControl1.Controls.Add(this.pnUOMBonusPoint);
            this.panelControl1.Controls.Add(this.pnUOMFOC);
            this.panelControl1.Controls.Add(this.gbMeasurement);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // pnUomOthers
            // 
            this.pnUomOthers.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUomOthers.Controls.Add(this.label7);
            this.pnUomOthers.Controls.Add(this.txtBarCode);
            this.pnUomOthers.Controls.Add(this.lblShelf);
            this.pnUomOthers.Controls.Add(this.label25);
            this.pnUomOthers.Controls.Add(this.txtShelf);
            this.pnUomOthers.Controls.Add(this.txtUomRedeemBonusPoint);
            resources.ApplyResources(this.pnUomOthers, "pnUomOthers");
            this.pnUomOthers.Name = "pnUomOthers";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtBarCode
            // 
            resources.ApplyResources(this.txtBarCode, "txtBarCode");
            this.txtBarCode.Name = "txtBarCode";            
            // 
            // lblShelf
            // 
            resources.ApplyResources(this.lblShelf, "lblShelf");
            this.lblShelf.Name = "lblShelf";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // txtShelf
            // 
            resources.ApplyResources(this.txtShelf, "txtShelf");
            this.txtShelf.Name = "txtShelf";            
            // 
            // txtUomRedeemBonusPoint
            // 
            resources.ApplyResources(this.txtUomRedeemBonusPoint, "txtUomRedeemBonusPoint");
            this.txtUomRedeemBonusPoint.Name = "txtUomRedeemBonusPoint";            
            // 
            // pnUOMBonusPoint
            // 
            this.pnUOMBonusPoint.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnUOMBonusPoint.Appearance.BackColor")));
            this.pnUOMBonusPoint.Appearance.Options.UseBackColor = true;
            this.pnUOMBonusPoint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUOMBonusPoint.Controls.Add(this.label36);
            this.pnUOMBonusPoint.Controls.Add(this.label37);
            this.pnUOMBonusPoint.Controls.Add(this.txtUomBonusPoint);
            this.pnUOMBonusPoint.Controls.Add(this.txtUomBonusPointQty);
            this.pnUOMBonusPoint.Controls.Add(this.label40);
            resources.ApplyResources(this.pnUOMBonusPoint, "pnUOMBonusPoint");
            this.pnUOMBonusPoint.Name = "pnUOMBonusPoint";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // txtUomBonusPoint
            // 
            resources.ApplyResources(this.txtUomBonusPoint, "txtUomBonusPoint");
            this.txtUomBonusPoint.Name = "txtUomBonusPoint";            
            // 
            // txtUomBonusPointQty
            // 
            resources.ApplyResources(this.txtUomBonusPointQty, "txtUomBonusPointQty");
            this.txtUomBonusPointQty.Name = "txtUomBonusPointQty";            
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // pnUOMFOC
            // 
            this.pnUOMFOC.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnUOMFOC.Appearance.BackColor")));
            this.pnUOMFOC.Appearance.Options.UseBackColor = true;
            this.pnUOMFOC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUOMFOC.Controls.Add(this.label41);
            this.pnUOMFOC.Controls.Add(this.txtUomFOCLevel);
            this.pnUOMFOC.Controls.Add(this.label38);
            this.pnUOMFOC.Controls.Add(this.label39);
            this.pnUOMFOC.Controls.Add(this.txtUomFOCQty);
            resources.ApplyResources(this.pnUOMFOC, "pnUOMFOC");
            this.pnUOMFOC.Name = "pnUOMFOC";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // txtUomFOCLevel
            // 
            resources.ApplyResources(this.txtUomFOCLevel, "txtUomFOCLevel");
            this.txtUomFOCLevel.Name = "txtUomFOCLevel";            
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // txtUomFOCQty
            // 
            resources.ApplyResources(this.txtUomFOCQty, "txtUomFOCQty");
            this.txtUomFOCQty.Name = "txtUomFOCQty"; 
            // 
            // gbMeasurement
            // 
            this.gbMeasurement.Controls.Add(this.txtVolumeUOM);
            this.gbMeasurement.Controls.Add(this.txtWeightUOM);
            this.gbMeasurement.Controls.Add(this.txtWeight);
            this.gbMeasurement.Controls.Add(this.txtVolume);
            this.gbMeasurement.Controls.Add(this.lblWeight);
            this.gbMeasurement.Controls.Add(this.lblVolume);
            this.gbMeasurement.Controls.Add(this.lblWeightUOM);
            this.gbMeasurement.Controls.Add(this.lblVolumnUOM);
            resources.ApplyResources(this.gbMeasurement, "gbMeasurement");
            this.gbMeasurement.Name = "gbMeasurement";
            // 
            // txtVolumeUOM
            // 
            resources.ApplyResources(this.txtVolumeUOM, "txtVolumeUOM");
            this.txtVolumeUOM.Name = "txtVolumeUOM";            
            // 
            // txtWeightUOM
            // 
            resources.ApplyResources(this.txtWeightUOM, "txtWeightUOM");
            this.txtWeightUOM.Name = "txtWeightUOM";            
            // 
            // txtWeight
            // 
            resources.ApplyResources(this.txtWeight, "txtWeight");
            this.txtWeight.Name = "txtWeight";            
            // 
            // txtVolume
            // 
            resources.ApplyResources(this.txtVolume, "txtVolume");
            this.txtVolume.Name = "txtVolume";            
            // 
            // lblWeight
            // 
            resources.ApplyResources(this.lblWeight, "lblWeight");
            this.lblWeight.Name = "lblWeight";
            // 
            // lblVolume
            // 
            resources.ApplyResources(this.lblVolume, "lblVolume");
            this.lblVolume.Name = "lblVolume";
            // 
            // lblWeightUOM
            // 
            resources.ApplyResources(this.lblWeightUOM, "lblWeightUOM");
            this.lblWeightUOM.Name = "lblWeightUOM";
            // 
            // lblVolumnUOM
            // 
            resources.ApplyResources(this.lblVolumnUOM, "lblVolumnUOM");
            this.lblVolumnUOM.Name = "lblVolumnUOM";
            // 
            // tabPOSPricePlan
            // 
            this.tabPOSPricePlan.Controls.Add(this.ucposPricePlan1);
            this.tabPOSPricePlan.Name = "tabPOSPricePlan";
            this.tabPOSPricePlan.PageVisible = false;
            resources.ApplyResources(this.tabPOSPricePlan, "tabPOSPricePlan");
            //
            //ucposPricePlan1
            //            
            resources.ApplyResources(this.ucposPricePlan1, "ucposPricePlan1");
            this.ucposPricePlan1.Name = "ucposPricePlan1";
            this.ucposPricePlan1.PricePlanTable = null;
            
            // 
            // pnlblUOMStatus
            // 
            this.pnlblUOMStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlblUOMStatus.Controls.Add(this.luedtBaseUom);
            this.pnlblUOMStatus.Controls.Add(this.label1);
            this.pnlblUOMStatus.Controls.Add(this.luedtReportUom);
            this.pnlblUOMStatus.Controls.Add(this.lblReportUOM);
            this.pnlblUOMStatus.Controls.Add(this.luedtPurchaseUom);
            this.pnlblUOMStatus.Controls.Add(this.lblPurchaseUOM);
            this.pnlblUOMStatus.Controls.Add(this.luedtSalesUom);
            this.pnlblUOMStatus.Controls.Add(this.lblSalesUOM);
            resources.ApplyResources(this.pnlblUOMStatus, "pnlblUOMStatus");
            this.pnlblUOMStatus.Name = "pnlblUOMStatus";
            // 
            // luedtBaseUom
            // 
            resources.ApplyResources(this.luedtBaseUom, "luedtBaseUom");
            this.luedtBaseUom.Name = "luedtBaseUom";
            this.luedtBaseUom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtBaseUom.Properties.Buttons"))))});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // luedtReportUom
            // 
            resources.ApplyResources(this.luedtReportUom, "luedtReportUom");
            this.luedtReportUom.Name = "luedtReportUom";
            this.luedtReportUom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtReportUom.Properties.Buttons"))))});
            // 
            // lblReportUOM
            // 
            resources.ApplyResources(this.lblReportUOM, "lblReportUOM");
            this.lblReportUOM.Name = "lblReportUOM";
            // 
            // luedtPurchaseUom
            // 
            resources.ApplyResources(this.luedtPurchaseUom, "luedtPurchaseUom");
            this.luedtPurchaseUom.Name = "luedtPurchaseUom";
            this.luedtPurchaseUom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseUom.Properties.Buttons"))))});                        
            // 
            // lblPurchaseUOM
            // 
            resources.ApplyResources(this.lblPurchaseUOM, "lblPurchaseUOM");
            this.lblPurchaseUOM.Name = "lblPurchaseUOM";
            // 
            // luedtSalesUom
            // 
            resources.ApplyResources(this.luedtSalesUom, "luedtSalesUom");
            this.luedtSalesUom.Name = "luedtSalesUom";
            this.luedtSalesUom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSalesUom.Properties.Buttons"))))});            
            // 
            // lblSalesUOM
            // 
            resources.ApplyResources(this.lblSalesUOM, "lblSalesUOM");
            this.lblSalesUOM.Name = "lblSalesUOM";
            // 
            // pnMultiUOM
            // 
            this.pnMultiUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMultiUOM.Controls.Add(this.pnGrdCtrMultiUOM);
            this.pnMultiUOM.Controls.Add(this.pnMultiUOMAdd);
            resources.ApplyResources(this.pnMultiUOM, "pnMultiUOM");
            this.pnMultiUOM.Name = "pnMultiUOM";
            // 
            // pnGrdCtrMultiUOM
            // 
            this.pnGrdCtrMultiUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnGrdCtrMultiUOM.Controls.Add(this.gridctrItemUom);
            resources.ApplyResources(this.pnGrdCtrMultiUOM, "pnGrdCtrMultiUOM");
            this.pnGrdCtrMultiUOM.Name = "pnGrdCtrMultiUOM";
            // 
            // gridctrItemUom
            // 
            resources.ApplyResources(this.gridctrItemUom, "gridctrItemUom");
            this.gridctrItemUom.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.gridctrItemUom.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.gridctrItemUom.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.gridctrItemUom.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.gridctrItemUom.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.gridctrItemUom.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.gridctrItemUom.MainView = this.gvItemUom;
            this.gridctrItemUom.Name = "gridctrItemUom";
            this.gridctrItemUom.UseEmbeddedNavigator = true;
            this.gridctrItemUom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItemUom});
            // 
            // gvItemUom
            // 
            this.gvItemUom.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUOM,
            this.colRate});
            this.gvItemUom.GridControl = this.gridctrItemUom;
            this.gvItemUom.Name = "gvItemUom";
            this.gvItemUom.OptionsDetail.EnableMasterViewMode = false;
            this.gvItemUom.OptionsDetail.SmartDetailExpand = false;
            this.gvItemUom.OptionsView.ShowGroupPanel = false;
            this.gvItemUom.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvItemUom_FocusedRowChanged);
            this.gvItemUom.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvItemUom_CellValueChanged);
            this.gvItemUom.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.gvItemUOM_InvalidValueException);

            //
            //colUOM
            //            
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            colUOM.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colUOM.OptionsColumn.AllowMove = false;
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            colRate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colRate.OptionsColumn.AllowMove = false;
            //
            //pnMultiUOMAdd
            // 
            this.pnMultiUOMAdd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMultiUOMAdd.Controls.Add(this.lblUomStatus);
            this.pnMultiUOMAdd.Controls.Add(this.sbtnUomDelete);
            this.pnMultiUOMAdd.Controls.Add(this.sbtnUomAdd);
            resources.ApplyResources(this.pnMultiUOMAdd, "pnMultiUOMAdd");
            this.pnMultiUOMAdd.Name = "pnMultiUOMAdd";
            // 
            // lblUomStatus
            // 
            this.lblUomStatus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblUomStatus.Appearance.Font")));
            this.lblUomStatus.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUomStatus.Appearance.ForeColor")));
            resources.ApplyResources(this.lblUomStatus, "lblUomStatus");
            this.lblUomStatus.Name = "lblUomStatus";
            // 
            // sbtnUomDelete
            // 
            this.sbtnUomDelete.ImageIndex = 1;
            this.sbtnUomDelete.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnUomDelete, "sbtnUomDelete");
            this.sbtnUomDelete.Name = "sbtnUomDelete";
            this.sbtnUomDelete.TabStop = false;            
            this.sbtnUomDelete.Click += new System.EventHandler(this.sbtnUomDelete_Click);
            // 
            // sbtnUomAdd
            //             
            this.sbtnUomAdd.ImageIndex = 0;
            this.sbtnUomAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnUomAdd, "sbtnUomAdd");
            this.sbtnUomAdd.Name = "sbtnUomAdd";
            this.sbtnUomAdd.TabStop = false;            
            this.sbtnUomAdd.Click += new System.EventHandler(this.sbtnUomAdd_Click);
            // 
            // pnUOM
            // 
            this.pnUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUOM.Controls.Add(this.txtBarCode2);
            this.pnUOM.Controls.Add(this.lblBarCode2);
            this.pnUOM.Controls.Add(this.txtUom);
            this.pnUOM.Controls.Add(this.label27);
            resources.ApplyResources(this.pnUOM, "pnUOM");
            this.pnUOM.Name = "pnUOM";
            // 
            // txtBarCode2
            // 
            resources.ApplyResources(this.txtBarCode2, "txtBarCode2");
            this.txtBarCode2.Name = "txtBarCode2";            
            // 
            // lblBarCode2
            // 
            resources.ApplyResources(this.lblBarCode2, "lblBarCode2");
            this.lblBarCode2.Name = "lblBarCode2";
            // 
            // txtUom
            // 
            resources.ApplyResources(this.txtUom, "txtUom");
            this.txtUom.Name = "txtUom";            
            this.txtUom.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtUom_InvalidValue);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Name = "label27";
            // 
            // tabItemBatch
            // 
            this.tabItemBatch.Controls.Add(this.pnItemBatchMiddle);
            this.tabItemBatch.Controls.Add(this.pnItemBatchUp);
            this.tabItemBatch.Name = "tabItemBatch";
            resources.ApplyResources(this.tabItemBatch, "tabItemBatch");
            // 
            // pnItemBatchMiddle
            // 
            this.pnItemBatchMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnItemBatchMiddle.Controls.Add(this.gridctrItemBatch);
            resources.ApplyResources(this.pnItemBatchMiddle, "pnItemBatchMiddle");
            this.pnItemBatchMiddle.Name = "pnItemBatchMiddle";
            // 
            // gridctrItemBatch
            // 
            resources.ApplyResources(this.gridctrItemBatch, "gridctrItemBatch");
            this.gridctrItemBatch.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrItemBatch.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrItemBatch.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrItemBatch.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrItemBatch.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrItemBatch.MainView = this.gvItemBatch;
            this.gridctrItemBatch.Name = "gridctrItemBatch";
            this.gridctrItemBatch.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEditManufacturedDate,
            this.repositoryItemDateEditExpiryDate,
            this.repositoryItemDateEditLastSaleDate});
            this.gridctrItemBatch.UseEmbeddedNavigator = true;
            this.gridctrItemBatch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItemBatch});
            // 
            // gvItemBatch
            // 
            this.gvItemBatch.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBatchNo,
            this.colDescription,
            this.colManufacturedDate,
            this.colExpiryDate,
            this.colLastSaleDate,
            this.colItemBatchBalQty});
            this.gvItemBatch.GridControl = this.gridctrItemBatch;
            this.gvItemBatch.Name = "gvItemBatch";
            this.gvItemBatch.OptionsBehavior.AllowIncrementalSearch = true;
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            this.colBatchNo.OptionsColumn.AllowMove = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colManufacturedDate
            // 
            resources.ApplyResources(this.colManufacturedDate, "colManufacturedDate");
            this.colManufacturedDate.ColumnEdit = this.repositoryItemDateEditManufacturedDate;
            this.colManufacturedDate.FieldName = "ManufacturedDate";
            this.colManufacturedDate.Name = "colManufacturedDate";
            // 
            // repositoryItemDateEditManufacturedDate
            // 
            resources.ApplyResources(this.repositoryItemDateEditManufacturedDate, "repositoryItemDateEditManufacturedDate");
            this.repositoryItemDateEditManufacturedDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditManufacturedDate.Buttons"))))});
            this.repositoryItemDateEditManufacturedDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEditManufacturedDate.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
            this.repositoryItemDateEditManufacturedDate.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.repositoryItemDateEditManufacturedDate.Name = "repositoryItemDateEditManufacturedDate";
            this.repositoryItemDateEditManufacturedDate.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemDateEdit_Validating);
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.ColumnEdit = this.repositoryItemDateEditExpiryDate;
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // repositoryItemDateEditExpiryDate
            // 
            resources.ApplyResources(this.repositoryItemDateEditExpiryDate, "repositoryItemDateEditExpiryDate");
            this.repositoryItemDateEditExpiryDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditExpiryDate.Buttons"))))});
            this.repositoryItemDateEditExpiryDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEditExpiryDate.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
            this.repositoryItemDateEditExpiryDate.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.repositoryItemDateEditExpiryDate.Name = "repositoryItemDateEditExpiryDate";
            this.repositoryItemDateEditExpiryDate.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemDateEdit_Validating);
            // 
            // colLastSaleDate
            // 
            resources.ApplyResources(this.colLastSaleDate, "colLastSaleDate");
            this.colLastSaleDate.ColumnEdit = this.repositoryItemDateEditLastSaleDate;
            this.colLastSaleDate.FieldName = "LastSaleDate";
            this.colLastSaleDate.Name = "colLastSaleDate";
            // 
            // repositoryItemDateEditLastSaleDate
            // 
            resources.ApplyResources(this.repositoryItemDateEditLastSaleDate, "repositoryItemDateEditLastSaleDate");
            this.repositoryItemDateEditLastSaleDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditLastSaleDate.Buttons"))))});
            this.repositoryItemDateEditLastSaleDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEditLastSaleDate.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
            this.repositoryItemDateEditLastSaleDate.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.repositoryItemDateEditLastSaleDate.Name = "repositoryItemDateEditLastSaleDate";
            this.repositoryItemDateEditLastSaleDate.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemDateEdit_Validating);
            // 
            // colItemBatchBalQty
            // 
            this.colItemBatchBalQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colItemBatchBalQty.AppearanceCell.BackColor")));
            this.colItemBatchBalQty.AppearanceCell.BackColor2 = ((System.Drawing.Color)(resources.GetObject("colItemBatchBalQty.AppearanceCell.BackColor2")));
            this.colItemBatchBalQty.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colItemBatchBalQty, "colItemBatchBalQty");
            this.colItemBatchBalQty.FieldName = "BalQty";
            this.colItemBatchBalQty.Name = "colItemBatchBalQty";
            this.colItemBatchBalQty.OptionsColumn.AllowEdit = false;
            this.colItemBatchBalQty.OptionsColumn.ReadOnly = true;
            // 
            // pnItemBatchUp
            // 
            this.pnItemBatchUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnItemBatchUp.Controls.Add(this.sbtnItemBatchUndo);
            this.pnItemBatchUp.Controls.Add(this.sbtnItemBatchDel);
            this.pnItemBatchUp.Controls.Add(this.sbtnItemBatchAdd);
            resources.ApplyResources(this.pnItemBatchUp, "pnItemBatchUp");
            this.pnItemBatchUp.Name = "pnItemBatchUp";
            // 
            // sbtnItemBatchUndo
            // 
            this.sbtnItemBatchUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnItemBatchUndo.Image")));
            resources.ApplyResources(this.sbtnItemBatchUndo, "sbtnItemBatchUndo");
            this.sbtnItemBatchUndo.Name = "sbtnItemBatchUndo";            
            this.sbtnItemBatchUndo.Click += new System.EventHandler(this.sbtnItemBatchUndo_Click);
            // 
            // sbtnItemBatchDel
            // 
            this.sbtnItemBatchDel.ImageIndex = 1;
            this.sbtnItemBatchDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnItemBatchDel, "sbtnItemBatchDel");
            this.sbtnItemBatchDel.Name = "sbtnItemBatchDel";
            this.sbtnItemBatchDel.TabStop = false;            
            this.sbtnItemBatchDel.Click += new System.EventHandler(this.sbtnItemBatchDel_Click);
            // 
            // sbtnItemBatchAdd
            // 
            this.sbtnItemBatchAdd.ImageIndex = 0;
            this.sbtnItemBatchAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnItemBatchAdd, "sbtnItemBatchAdd");
            this.sbtnItemBatchAdd.Name = "sbtnItemBatchAdd";
            this.sbtnItemBatchAdd.TabStop = false;            
            this.sbtnItemBatchAdd.Click += new System.EventHandler(this.sbtnItemBatchAdd_Click);
            // 
            // tabReplacementItem
            // 
            this.tabReplacementItem.Controls.Add(this.pnReplacementMiddle);
            this.tabReplacementItem.Controls.Add(this.pnReplamentUp);
            this.tabReplacementItem.Name = "tabReplacementItem";
            resources.ApplyResources(this.tabReplacementItem, "tabReplacementItem");
            // 
            // pnReplacementMiddle
            // 
            this.pnReplacementMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnReplacementMiddle.Controls.Add(this.gridctrReplacementItem);
            resources.ApplyResources(this.pnReplacementMiddle, "pnReplacementMiddle");
            this.pnReplacementMiddle.Name = "pnReplacementMiddle";
            // 
            // gridctrReplacementItem
            // 
            resources.ApplyResources(this.gridctrReplacementItem, "gridctrReplacementItem");
            this.gridctrReplacementItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrReplacementItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrReplacementItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrReplacementItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrReplacementItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrReplacementItem.MainView = this.gvReplacement;
            this.gridctrReplacementItem.Name = "gridctrReplacementItem";
            this.gridctrReplacementItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositorybtnNote,
            this.repositoryLookUpEditReplacementItemCode});
            this.gridctrReplacementItem.UseEmbeddedNavigator = true;
            this.gridctrReplacementItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReplacement});
            // 
            // gvReplacement
            // 
            this.gvReplacement.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colReplacementItemCode,
            this.colReplacementDegree,
            this.colNote});
            this.gvReplacement.GridControl = this.gridctrReplacementItem;
            this.gvReplacement.Name = "gvReplacement";
            this.gvReplacement.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvReplacement_CustomDrawCell);
            this.gvReplacement.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.gvReplacement_InvalidValueException);
            // 
            // colReplacementItemCode
            //             
            resources.ApplyResources(this.colReplacementItemCode, "colReplacementItemCode");
            this.colReplacementItemCode.ColumnEdit = this.repositoryLookUpEditReplacementItemCode;
            this.colReplacementItemCode.FieldName = "ReplacementItemCode";
            this.colReplacementItemCode.Name = "colReplacementItemCode";
            // 
            // repositoryLookUpEditReplacementItemCode
            // 
            resources.ApplyResources(this.repositoryLookUpEditReplacementItemCode, "repositoryLookUpEditReplacementItemCode");
            this.repositoryLookUpEditReplacementItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpEditReplacementItemCode.Buttons"))))});
            this.repositoryLookUpEditReplacementItemCode.Name = "repositoryLookUpEditReplacementItemCode";
            this.repositoryLookUpEditReplacementItemCode.Enter += new System.EventHandler(this.repositoryLookUpEditReplacementItemCode_Enter);
            // 
            // colReplacementDegree
            // 
            resources.ApplyResources(this.colReplacementDegree, "colReplacementDegree");
            this.colReplacementDegree.FieldName = "ReplacementDegree";
            this.colReplacementDegree.Name = "colReplacementDegree";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.ColumnEdit = this.repositorybtnNote;
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // repositorybtnNote
            // 
            resources.ApplyResources(this.repositorybtnNote, "repositorybtnNote");
            this.repositorybtnNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositorybtnNote.Name = "repositorybtnNote";
            this.repositorybtnNote.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositorybtnNote.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositorybtnItemReplacementNote_ButtonClick);
            //
            // pnReplamentUp
            // 
            this.pnReplamentUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnReplamentUp.Controls.Add(this.sbtnReplamentUndo);
            this.pnReplamentUp.Controls.Add(this.sbtnReplacementDel);
            this.pnReplamentUp.Controls.Add(this.sbtnReplacementAdd);
            resources.ApplyResources(this.pnReplamentUp, "pnReplamentUp");
            this.pnReplamentUp.Name = "pnReplamentUp";
            // 
            // sbtnReplamentUndo
            // 
            this.sbtnReplamentUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnReplamentUndo.Image")));
            resources.ApplyResources(this.sbtnReplamentUndo, "sbtnReplamentUndo");
            this.sbtnReplamentUndo.Name = "sbtnReplamentUndo";
            this.sbtnReplamentUndo.Click += new System.EventHandler(this.sbtnReplamentUndo_Click);
            // 
            // sbtnReplacementDel
            // 
            this.sbtnReplacementDel.ImageIndex = 1;
            this.sbtnReplacementDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnReplacementDel, "sbtnReplacementDel");
            this.sbtnReplacementDel.Name = "sbtnReplacementDel";
            this.sbtnReplacementDel.TabStop = false;            
            this.sbtnReplacementDel.Click += new System.EventHandler(this.sbtnReplacementDel_Click);
            // 
            // sbtnReplacementAdd
            // 
            this.sbtnReplacementAdd.ImageIndex = 0;
            this.sbtnReplacementAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnReplacementAdd, "sbtnReplacementAdd");
            this.sbtnReplacementAdd.Name = "sbtnReplacementAdd";
            this.sbtnReplacementAdd.TabStop = false;            
            this.sbtnReplacementAdd.Click += new System.EventHandler(this.sbtnReplacementAdd_Click);
            // 
            // tabSubCode
            // 
            this.tabSubCode.Controls.Add(this.gridctrSubCode);
            this.tabSubCode.Controls.Add(this.panelControl2);
            this.tabSubCode.Name = "tabSubCode";
            resources.ApplyResources(this.tabSubCode, "tabSubCode");
            // 
            // gridctrSubCode
            // 
            resources.ApplyResources(this.gridctrSubCode, "gridctrSubCode");
            this.gridctrSubCode.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrSubCode.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrSubCode.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrSubCode.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrSubCode.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrSubCode.MainView = this.gvSubCode;
            this.gridctrSubCode.Name = "gridctrSubCode";
            this.gridctrSubCode.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemLookUpEditItemSubCode});
            this.gridctrSubCode.UseEmbeddedNavigator = true;
            this.gridctrSubCode.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubCode});
            // 
            // gvSubCode
            // 
            this.gvSubCode.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSubCode});
            this.gvSubCode.GridControl = this.gridctrSubCode;
            this.gvSubCode.Name = "gvSubCode";
            this.gvSubCode.OptionsView.ShowGroupPanel = false;
            this.gvSubCode.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvSubCode_CustomDrawCell);
            this.gvSubCode.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.gvSubCode_InvalidValueException);
            // 
            // colSubCode
            // 
            resources.ApplyResources(this.colSubCode, "colSubCode");
            this.colSubCode.FieldName = "SubCode";
            this.colSubCode.Name = "colSubCode";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemLookUpEditItemSubCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditItemSubCode, "repositoryItemLookUpEditItemSubCode");
            this.repositoryItemLookUpEditItemSubCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditItemSubCode.Buttons"))))});
            this.repositoryItemLookUpEditItemSubCode.Name = "repositoryItemLookUpEditItemSubCode";            
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnSubCodeUndo);
            this.panelControl2.Controls.Add(this.sbtnSubCodeDel);
            this.panelControl2.Controls.Add(this.sbtnSubCodeAdd);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnSubCodeUndo
            // 
            this.sbtnSubCodeUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnSubCodeUndo.Image")));
            resources.ApplyResources(this.sbtnSubCodeUndo, "sbtnSubCodeUndo");
            this.sbtnSubCodeUndo.Name = "sbtnSubCodeUndo";
            this.sbtnSubCodeUndo.Click += new System.EventHandler(this.sbtnSubCodeUndo_Click);
            // 
            // sbtnSubCodeDel
            // 
            this.sbtnSubCodeDel.ImageIndex = 1;
            this.sbtnSubCodeDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnSubCodeDel, "sbtnSubCodeDel");
            this.sbtnSubCodeDel.Name = "sbtnSubCodeDel";
            this.sbtnSubCodeDel.TabStop = false;
            this.sbtnSubCodeDel.Click += new System.EventHandler(this.sbtnSubCodeDel_Click);
            // 
            // sbtnSubCodeAdd
            // 
            this.sbtnSubCodeAdd.ImageIndex = 0;
            this.sbtnSubCodeAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnSubCodeAdd, "sbtnSubCodeAdd");
            this.sbtnSubCodeAdd.Name = "sbtnSubCodeAdd";
            this.sbtnSubCodeAdd.TabStop = false;
            this.sbtnSubCodeAdd.Click += new System.EventHandler(this.sbtnSubCodeAdd_Click);
            // 
            // tabImg
            // 
            this.tabImg.Controls.Add(this.pnImg);
            this.tabImg.Controls.Add(this.pnImgDir);
            this.tabImg.Name = "tabImg";            
            resources.ApplyResources(this.tabImg, "tabImg");
            // 
            // pnImg
            // 
            this.pnImg.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnImg.Controls.Add(this.picedtImg);
            this.pnImg.Controls.Add(this.pnImgOption);
            resources.ApplyResources(this.pnImg, "pnImg");
            this.pnImg.Name = "pnImg";
            // 
            // picedtImg
            // 
            resources.ApplyResources(this.picedtImg, "picedtImg");
            this.picedtImg.Name = "picedtImg";
            this.picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.picedtImg.Properties.ShowMenu = false;
            this.picedtImg.DoubleClick += new System.EventHandler(this.picedtImg_DoubleClick);
            // 
            // pnImgOption
            // 
            this.pnImgOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnImgOption.Controls.Add(this.cbAlignment);
            this.pnImgOption.Controls.Add(this.labelControl2);
            this.pnImgOption.Controls.Add(this.cbSizeMode);
            this.pnImgOption.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.pnImgOption, "pnImgOption");
            this.pnImgOption.Name = "pnImgOption";
            // 
            // cbAlignment
            // 
            resources.ApplyResources(this.cbAlignment, "cbAlignment");
            this.cbAlignment.Name = "cbAlignment";
            this.cbAlignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbAlignment.Properties.Buttons"))))});
            this.cbAlignment.Properties.DropDownRows = 10;
            this.cbAlignment.Properties.Items.AddRange(new object[] {
            resources.GetString("cbAlignment.Properties.Items"),
            resources.GetString("cbAlignment.Properties.Items1"),
            resources.GetString("cbAlignment.Properties.Items2"),
            resources.GetString("cbAlignment.Properties.Items3"),
            resources.GetString("cbAlignment.Properties.Items4"),
            resources.GetString("cbAlignment.Properties.Items5"),
            resources.GetString("cbAlignment.Properties.Items6"),
            resources.GetString("cbAlignment.Properties.Items7"),
            resources.GetString("cbAlignment.Properties.Items8")});
            this.cbAlignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbAlignment.SelectedIndexChanged += new System.EventHandler(this.cbAlignment_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // cbSizeMode
            // 
            resources.ApplyResources(this.cbSizeMode, "cbSizeMode");
            this.cbSizeMode.Name = "cbSizeMode";
            this.cbSizeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSizeMode.Properties.Buttons"))))});
            this.cbSizeMode.Properties.Items.AddRange(new object[] {
            resources.GetString("cbSizeMode.Properties.Items"),
            resources.GetString("cbSizeMode.Properties.Items1"),
            resources.GetString("cbSizeMode.Properties.Items2"),
            resources.GetString("cbSizeMode.Properties.Items3"),
            resources.GetString("cbSizeMode.Properties.Items4"),
            resources.GetString("cbSizeMode.Properties.Items5")});
            this.cbSizeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbSizeMode.SelectedIndexChanged += new System.EventHandler(this.cbSizeMode_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // pnImgDir
            // 
            this.pnImgDir.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnImgDir.Controls.Add(this.sbtnImage);
            this.pnImgDir.Controls.Add(this.txtImageFileName);
            resources.ApplyResources(this.pnImgDir, "pnImgDir");
            this.pnImgDir.Name = "pnImgDir";
            // 
            // sbtnImage
            // 
            resources.ApplyResources(this.sbtnImage, "sbtnImage");
            this.sbtnImage.Name = "sbtnImage";
            this.sbtnImage.Click += new System.EventHandler(this.sbtnImage_Click);
            // 
            // txtImageFileName
            // 
            resources.ApplyResources(this.txtImageFileName, "txtImageFileName");
            this.txtImageFileName.Name = "txtImageFileName";
            this.txtImageFileName.Properties.MaxLength = 120;
            this.txtImageFileName.Validated += new System.EventHandler(this.txtImageFileName_Validated);
            //
            // tabFurtDesc
            //
            this.tabFurtDesc.Controls.Add(this.memoedtFurtDesc);
            this.tabFurtDesc.Name = "tabFurtDesc";
            resources.ApplyResources(this.tabFurtDesc, "tabFurtDesc");
            // 
            // memoedtFurtDesc
            // 
            resources.ApplyResources(this.memoedtFurtDesc, "memoedtFurtDesc");
            this.memoedtFurtDesc.Name = "memoedtFurtDesc";
            //
            // tabExternalLink
            //
            this.tabExternalLink.Controls.Add(this.externalLinkBox1);
            this.tabExternalLink.Name = "tabExternalLink";
            resources.ApplyResources(this.tabExternalLink, "tabExternalLink");
            // 
            // externalLinkBox1
            // 
            resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
            this.externalLinkBox1.Name = "externalLinkBox1";
            //
            // tabNote
            //
            this.tabNote.Controls.Add(this.memoedtNote);
            this.tabNote.Name = "tabNote";
            resources.ApplyResources(this.tabNote, "tabNote");
            // 
            // memoedtNote
            // 
            resources.ApplyResources(this.memoedtNote, "memoedtNote");
            this.memoedtNote.Name = "memoedtNote";
            //
            // pnBottom
            //
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.navigator1);
            this.pnBottom.Controls.Add(this.chkedtProceedToNew);
            this.pnBottom.Controls.Add(this.pnEdt);
            this.pnBottom.Controls.Add(this.pnOK);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // navigator1
            // 
            resources.ApplyResources(this.navigator1, "navigator1");
            this.navigator1.Name = "navigator1";
            this.navigator1.TabStop = false;            
            this.navigator1.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator1_ButtonClick);
            // 
            // chkedtProceedToNew
            // 
            resources.ApplyResources(this.chkedtProceedToNew, "chkedtProceedToNew");
            this.chkedtProceedToNew.Name = "chkedtProceedToNew";
            this.chkedtProceedToNew.Properties.Caption = resources.GetString("chkedtProceedToNew.Properties.Caption");
            this.chkedtProceedToNew.CheckedChanged += new System.EventHandler(this.chkedtSaveNew_CheckedChanged);
            // 
            // pnEdt
            // 
            this.pnEdt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnEdt.Controls.Add(this.sbtnInactivate);
            this.pnEdt.Controls.Add(this.sbtnDel);
            this.pnEdt.Controls.Add(this.sbtnEdit);
            resources.ApplyResources(this.pnEdt, "pnEdt");
            this.pnEdt.Name = "pnEdt";
            // 
            // sbtnInactivate
            // 
            resources.ApplyResources(this.sbtnInactivate, "sbtnInactivate");
            this.sbtnInactivate.Name = "sbtnInactivate";
            this.sbtnInactivate.Click += new System.EventHandler(this.sbtInactivate_Click);
            // 
            // sbtnDel
            // 
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Name = "sbtnDel";
            this.sbtnDel.Click += new System.EventHandler(this.sbtnDel_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // pnOK
            // 
            this.pnOK.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOK.Controls.Add(this.sbtnOK);
            this.pnOK.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.pnOK, "pnOK");
            this.pnOK.Name = "pnOK";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            //
            // timer1
            //
            this.timer1.Interval = 300000; //5 min
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormStockItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabCtrDtlItem);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.pnHeader);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormStockItem";
            this.Activated += new System.EventHandler(this.FormStockItem_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormStockItem_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStockItem_FormClosing);
            this.Load += new System.EventHandler(this.FormStockItem_Load);
            this.VisibleChanged += new System.EventHandler(this.FormStockItem_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockItem_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnHeader)).EndInit();
            this.pnHeader.ResumeLayout(false);
            this.pnHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBackOrderControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscontinued.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoUOMConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasPromoter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBalQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlBonusPoint)).EndInit();
            this.pnStockControlBonusPoint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsCalcBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlSerialNo)).EndInit();
            this.pnStockControlSerialNo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlBatchNo)).EndInit();
            this.pnStockControlBatchNo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockControlMain)).EndInit();
            this.pnStockControlMain.ResumeLayout(false);
            this.pnStockControlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtCostingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockCtrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDutyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeadTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrDtlItem)).EndInit();
            this.tabCtrDtlItem.ResumeLayout(false);
            this.tabUOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTab2)).EndInit();
            this.pnTab2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrDetailUom)).EndInit();
            this.tabctrDetailUom.ResumeLayout(false);
            this.tabCostAndPrice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcUpToDateCost)).EndInit();
            this.gcUpToDateCost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxStockLevel)).EndInit();
            this.groupBoxStockLevel.ResumeLayout(false);
            this.groupBoxStockLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBalQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNormalLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbUomCost)).EndInit();
            this.gbUomCost.ResumeLayout(false);
            this.gbUomCost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRealCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxSalePrice.Properties)).EndInit();
            this.tabOthers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnUomOthers)).EndInit();
            this.pnUomOthers.ResumeLayout(false);
            this.pnUomOthers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShelf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomRedeemBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOMBonusPoint)).EndInit();
            this.pnUOMBonusPoint.ResumeLayout(false);
            this.pnUOMBonusPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPointQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOMFOC)).EndInit();
            this.pnUOMFOC.ResumeLayout(false);
            this.pnUOMFOC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomFOCLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomFOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbMeasurement)).EndInit();
            this.gbMeasurement.ResumeLayout(false);
            this.gbMeasurement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolumeUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeightUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolume.Properties)).EndInit();
            this.tabPOSPricePlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlblUOMStatus)).EndInit();
            this.pnlblUOMStatus.ResumeLayout(false);
            this.pnlblUOMStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtBaseUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtReportUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMultiUOM)).EndInit();
            this.pnMultiUOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnGrdCtrMultiUOM)).EndInit();
            this.pnGrdCtrMultiUOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrItemUom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemUom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMultiUOMAdd)).EndInit();
            this.pnMultiUOMAdd.ResumeLayout(false);
            this.pnMultiUOMAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOM)).EndInit();
            this.pnUOM.ResumeLayout(false);
            this.pnUOM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUom.Properties)).EndInit();
            this.tabItemBatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnItemBatchMiddle)).EndInit();
            this.pnItemBatchMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrItemBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditManufacturedDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditManufacturedDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExpiryDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExpiryDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditLastSaleDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditLastSaleDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnItemBatchUp)).EndInit();
            this.pnItemBatchUp.ResumeLayout(false);
            this.tabReplacementItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnReplacementMiddle)).EndInit();
            this.pnReplacementMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrReplacementItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReplacement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpEditReplacementItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorybtnNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnReplamentUp)).EndInit();
            this.pnReplamentUp.ResumeLayout(false);
            this.tabSubCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrSubCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemSubCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.tabImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnImg)).EndInit();
            this.pnImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picedtImg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnImgOption)).EndInit();
            this.pnImgOption.ResumeLayout(false);
            this.pnImgOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSizeMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnImgDir)).EndInit();
            this.pnImgDir.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtImageFileName.Properties)).EndInit();
            this.tabFurtDesc.ResumeLayout(false);
            this.tabExternalLink.ResumeLayout(false);
            this.tabNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtProceedToNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnEdt)).EndInit();
            this.pnEdt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOK)).EndInit();
            this.pnOK.ResumeLayout(false);
            this.ResumeLayout(false);
		}		
	}	
}
