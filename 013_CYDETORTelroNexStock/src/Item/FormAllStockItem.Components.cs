/*
 * Builds the item form's controls, suspends their layout, wires top and bottom buttons and
 * quantity, cost and price editors from localized resources, then hands the remaining setup to
 * four further initialization methods in sequence.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Item
{
    public partial class FormAllStockItem : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Every control exists and sits in BeginInit or SuspendLayout before any property is set,
        /// so later parts can link controls to one another freely.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAllStockItem));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAddUOM = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAddItem = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnShowInstantInfo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.pnTab2 = new DevExpress.XtraEditors.PanelControl();
            this.tabctrDetailUom = new DevExpress.XtraTab.XtraTabControl();
            this.tabCostAndPrice = new DevExpress.XtraTab.XtraTabPage();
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
            this.pnlblUOMStatus = new DevExpress.XtraEditors.PanelControl();
            this.luedtBaseUom = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.luedtReportUom = new DevExpress.XtraEditors.LookUpEdit();
            this.lblReportUOM = new System.Windows.Forms.Label();
            this.luedtPurchaseUom = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPurchaseUOM = new System.Windows.Forms.Label();
            this.luedtSalesUom = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSalesUOM = new System.Windows.Forms.Label();
            this.pnUOM = new DevExpress.XtraEditors.PanelControl();
            this.txtRate = new DevExpress.XtraEditors.TextEdit();
            this.lblRate = new System.Windows.Forms.Label();
            this.pnHeader = new DevExpress.XtraEditors.PanelControl();
            this.txtItemCode = new DevExpress.XtraEditors.TextEdit();
            this.luedtPurchaseTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPurchaseTaxType = new System.Windows.Forms.Label();
            this.chkedtBackOrderControl = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDiscontinued = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoUOMConversion = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtHasPromoter = new DevExpress.XtraEditors.CheckEdit();
            this.txtTotalBalQty = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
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
            this.txtBarCode2 = new DevExpress.XtraEditors.TextEdit();
            this.lblBarCode2 = new System.Windows.Forms.Label();
            this.txtUOM = new DevExpress.XtraEditors.TextEdit();
            this.label27 = new System.Windows.Forms.Label();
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
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.tabExternalLink = new DevExpress.XtraTab.XtraTabPage();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoedtNote = new CYDETOR.Controls.MemoEdit();
            this.popupControlContainer2 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gvStockItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryButtonEditFurtherDesc = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpItemGroup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpItemType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colLeadTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEditStockControl = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHasSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEditSerialNo = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHasBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEditBatchNo = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDutyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPurchaseTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpPurchaseTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCostingMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpCostingMethod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colHasPromoter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEditPromoter = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colBackOrderControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEditBackOrder = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDiscontinued = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEditDiscontinued = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEditActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colAutoUOMConversion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEditAutoUOM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCalcBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEditCalcBonusPoint = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryButtonEditNote = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBaseUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpBaseUOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colSalesUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpSalesUOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPurchaseUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpPurchaseUOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colReportUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpReportUOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colShelf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRealCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNormallevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPointQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWeightUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVolume = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVolumeUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRedeemBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTab2)).BeginInit();
            this.pnTab2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrDetailUom)).BeginInit();
            this.tabctrDetailUom.SuspendLayout();
            this.tabCostAndPrice.SuspendLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.pnlblUOMStatus)).BeginInit();
            this.pnlblUOMStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtBaseUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtReportUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOM)).BeginInit();
            this.pnUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnHeader)).BeginInit();
            this.pnHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBackOrderControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscontinued.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoUOMConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasPromoter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBalQty.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOM.Properties)).BeginInit();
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
            this.memoedtFurtDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.tabExternalLink.SuspendLayout();
            this.tabNote.SuspendLayout();
            this.memoedtNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStockItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryButtonEditFurtherDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpItemType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditStockControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditSerialNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditBatchNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpPurchaseTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpCostingMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditPromoter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditBackOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditDiscontinued)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditAutoUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditCalcBonusPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryButtonEditNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpBaseUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpSalesUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpPurchaseUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpReportUOM)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnDelete);
            this.panel1.Controls.Add(this.sbtnAddUOM);
            this.panel1.Controls.Add(this.sbtnAddItem);
            this.panel1.Controls.Add(this.sbtnShowInstantInfo);
            this.panel1.Controls.Add(this.sbtnRangeSet);
            this.panel1.Controls.Add(this.sbtnSelectAll);
            this.panel1.Name = "panel1";
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.TabStop = false;
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // sbtnAddUOM
            // 
            resources.ApplyResources(this.sbtnAddUOM, "sbtnAddUOM");
            this.sbtnAddUOM.Name = "sbtnAddUOM";
            this.sbtnAddUOM.TabStop = false;
            this.sbtnAddUOM.Click += new System.EventHandler(this.sbtnAddUOM_Click);
            // 
            // sbtnAddItem
            // 
            resources.ApplyResources(this.sbtnAddItem, "sbtnAddItem");
            this.sbtnAddItem.Name = "sbtnAddItem";
            this.sbtnAddItem.TabStop = false;
            this.sbtnAddItem.Click += new System.EventHandler(this.sbtnAddItem_Click);
            // 
            // sbtnShowInstantInfo
            // 
            resources.ApplyResources(this.sbtnShowInstantInfo, "sbtnShowInstantInfo");
            this.sbtnShowInstantInfo.Name = "sbtnShowInstantInfo";
            this.sbtnShowInstantInfo.TabStop = false;
            this.sbtnShowInstantInfo.Click += new System.EventHandler(this.sbtnShowInstantInfo_Click);
            // 
            // sbtnRangeSet
            // 
            resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
            this.sbtnRangeSet.ImageIndex = 5;
            this.sbtnRangeSet.ImageList = this.imageList1;
            this.sbtnRangeSet.Name = "sbtnRangeSet";
            this.sbtnRangeSet.TabStop = false;
            this.sbtnRangeSet.Click += new System.EventHandler(this.sbtnRangeSet_Click);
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
            this.imageList1.Images.SetKeyName(6, "");
            // 
            // sbtnSelectAll
            // 
            resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
            this.sbtnSelectAll.ImageIndex = 4;
            this.sbtnSelectAll.ImageList = this.imageList1;
            this.sbtnSelectAll.Name = "sbtnSelectAll";
            this.sbtnSelectAll.TabStop = false;
            this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sbtnCancel);
            this.panelBottom.Controls.Add(this.sbtnSave);
            this.panelBottom.Name = "panelBottom";
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabPageMain;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.tabImg,
            this.tabFurtDesc,
            this.tabExternalLink,
            this.tabNote});
            // 
            // tabPageMain
            // 
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            this.tabPageMain.Controls.Add(this.pnTab2);
            this.tabPageMain.Controls.Add(this.pnUOM);
            this.tabPageMain.Name = "tabPageMain";
            // 
            // pnTab2
            // 
            resources.ApplyResources(this.pnTab2, "pnTab2");
            this.pnTab2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTab2.Controls.Add(this.tabctrDetailUom);
            this.pnTab2.Controls.Add(this.pnlblUOMStatus);
            this.pnTab2.Name = "pnTab2";
            // 
            // tabctrDetailUom
            // 
            resources.ApplyResources(this.tabctrDetailUom, "tabctrDetailUom");
            this.tabctrDetailUom.Name = "tabctrDetailUom";
            this.tabctrDetailUom.SelectedTabPage = this.tabCostAndPrice;
            this.tabctrDetailUom.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabCostAndPrice,
            this.tabOthers});
            // 
            // tabCostAndPrice
            // 
            resources.ApplyResources(this.tabCostAndPrice, "tabCostAndPrice");
            this.tabCostAndPrice.Controls.Add(this.groupBoxStockLevel);
            this.tabCostAndPrice.Controls.Add(this.gbUomCost);
            this.tabCostAndPrice.Controls.Add(this.groupBox3);
            this.tabCostAndPrice.Name = "tabCostAndPrice";
            // 
            // groupBoxStockLevel
            // 
            resources.ApplyResources(this.groupBoxStockLevel, "groupBoxStockLevel");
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
            this.txtBalQty.Properties.AccessibleDescription = resources.GetString("txtBalQty.Properties.AccessibleDescription");
            this.txtBalQty.Properties.AccessibleName = resources.GetString("txtBalQty.Properties.AccessibleName");
            this.txtBalQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtBalQty.Properties.Appearance.BackColor")));
            this.txtBalQty.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtBalQty.Properties.Appearance.GradientMode")));
            this.txtBalQty.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtBalQty.Properties.Appearance.Image")));
            this.txtBalQty.Properties.Appearance.Options.UseBackColor = true;
            this.txtBalQty.Properties.AutoHeight = ((bool)(resources.GetObject("txtBalQty.Properties.AutoHeight")));
            this.txtBalQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtBalQty.Properties.Mask.AutoComplete")));
            this.txtBalQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtBalQty.Properties.Mask.BeepOnError")));
            this.txtBalQty.Properties.Mask.EditMask = resources.GetString("txtBalQty.Properties.Mask.EditMask");
            this.txtBalQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtBalQty.Properties.Mask.IgnoreMaskBlank")));
            this.txtBalQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtBalQty.Properties.Mask.MaskType")));
            this.txtBalQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtBalQty.Properties.Mask.PlaceHolder")));
            this.txtBalQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtBalQty.Properties.Mask.SaveLiteral")));
            this.txtBalQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtBalQty.Properties.Mask.ShowPlaceHolders")));
            this.txtBalQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtBalQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtBalQty.Properties.NullValuePrompt = resources.GetString("txtBalQty.Properties.NullValuePrompt");
            this.txtBalQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtBalQty.Properties.NullValuePromptShowForEmptyValue")));
            this.txtBalQty.Properties.ReadOnly = true;
            // 
            // txtReOQty
            // 
            resources.ApplyResources(this.txtReOQty, "txtReOQty");
            this.txtReOQty.Name = "txtReOQty";
            this.txtReOQty.Properties.AccessibleDescription = resources.GetString("txtReOQty.Properties.AccessibleDescription");
            this.txtReOQty.Properties.AccessibleName = resources.GetString("txtReOQty.Properties.AccessibleName");
            this.txtReOQty.Properties.AutoHeight = ((bool)(resources.GetObject("txtReOQty.Properties.AutoHeight")));
            this.txtReOQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtReOQty.Properties.Mask.AutoComplete")));
            this.txtReOQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtReOQty.Properties.Mask.BeepOnError")));
            this.txtReOQty.Properties.Mask.EditMask = resources.GetString("txtReOQty.Properties.Mask.EditMask");
            this.txtReOQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtReOQty.Properties.Mask.IgnoreMaskBlank")));
            this.txtReOQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtReOQty.Properties.Mask.MaskType")));
            this.txtReOQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtReOQty.Properties.Mask.PlaceHolder")));
            this.txtReOQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtReOQty.Properties.Mask.SaveLiteral")));
            this.txtReOQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtReOQty.Properties.Mask.ShowPlaceHolders")));
            this.txtReOQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtReOQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtReOQty.Properties.NullValuePrompt = resources.GetString("txtReOQty.Properties.NullValuePrompt");
            this.txtReOQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtReOQty.Properties.NullValuePromptShowForEmptyValue")));
            this.txtReOQty.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtReOQty_InvalidValue);
            // 
            // txtReOLevel
            // 
            resources.ApplyResources(this.txtReOLevel, "txtReOLevel");
            this.txtReOLevel.Name = "txtReOLevel";
            this.txtReOLevel.Properties.AccessibleDescription = resources.GetString("txtReOLevel.Properties.AccessibleDescription");
            this.txtReOLevel.Properties.AccessibleName = resources.GetString("txtReOLevel.Properties.AccessibleName");
            this.txtReOLevel.Properties.AutoHeight = ((bool)(resources.GetObject("txtReOLevel.Properties.AutoHeight")));
            this.txtReOLevel.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtReOLevel.Properties.Mask.AutoComplete")));
            this.txtReOLevel.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtReOLevel.Properties.Mask.BeepOnError")));
            this.txtReOLevel.Properties.Mask.EditMask = resources.GetString("txtReOLevel.Properties.Mask.EditMask");
            this.txtReOLevel.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtReOLevel.Properties.Mask.IgnoreMaskBlank")));
            this.txtReOLevel.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtReOLevel.Properties.Mask.MaskType")));
            this.txtReOLevel.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtReOLevel.Properties.Mask.PlaceHolder")));
            this.txtReOLevel.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtReOLevel.Properties.Mask.SaveLiteral")));
            this.txtReOLevel.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtReOLevel.Properties.Mask.ShowPlaceHolders")));
            this.txtReOLevel.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtReOLevel.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtReOLevel.Properties.NullValuePrompt = resources.GetString("txtReOLevel.Properties.NullValuePrompt");
            this.txtReOLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtReOLevel.Properties.NullValuePromptShowForEmptyValue")));
            this.txtReOLevel.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtReOLevel_InvalidValue);
            // 
            // txtMinQty
            // 
            resources.ApplyResources(this.txtMinQty, "txtMinQty");
            this.txtMinQty.Name = "txtMinQty";
            this.txtMinQty.Properties.AccessibleDescription = resources.GetString("txtMinQty.Properties.AccessibleDescription");
            this.txtMinQty.Properties.AccessibleName = resources.GetString("txtMinQty.Properties.AccessibleName");
            this.txtMinQty.Properties.AutoHeight = ((bool)(resources.GetObject("txtMinQty.Properties.AutoHeight")));
            this.txtMinQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtMinQty.Properties.Mask.AutoComplete")));
            this.txtMinQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtMinQty.Properties.Mask.BeepOnError")));
            this.txtMinQty.Properties.Mask.EditMask = resources.GetString("txtMinQty.Properties.Mask.EditMask");
            this.txtMinQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtMinQty.Properties.Mask.IgnoreMaskBlank")));
            this.txtMinQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtMinQty.Properties.Mask.MaskType")));
            this.txtMinQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtMinQty.Properties.Mask.PlaceHolder")));
            this.txtMinQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtMinQty.Properties.Mask.SaveLiteral")));
            this.txtMinQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtMinQty.Properties.Mask.ShowPlaceHolders")));
            this.txtMinQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtMinQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtMinQty.Properties.NullValuePrompt = resources.GetString("txtMinQty.Properties.NullValuePrompt");
            this.txtMinQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtMinQty.Properties.NullValuePromptShowForEmptyValue")));
            this.txtMinQty.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtMinQty_InvalidValue);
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
            this.txtNormalLevel.Properties.AccessibleDescription = resources.GetString("txtNormalLevel.Properties.AccessibleDescription");
            this.txtNormalLevel.Properties.AccessibleName = resources.GetString("txtNormalLevel.Properties.AccessibleName");
            this.txtNormalLevel.Properties.AutoHeight = ((bool)(resources.GetObject("txtNormalLevel.Properties.AutoHeight")));
            this.txtNormalLevel.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtNormalLevel.Properties.Mask.AutoComplete")));
            this.txtNormalLevel.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtNormalLevel.Properties.Mask.BeepOnError")));
            this.txtNormalLevel.Properties.Mask.EditMask = resources.GetString("txtNormalLevel.Properties.Mask.EditMask");
            this.txtNormalLevel.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtNormalLevel.Properties.Mask.IgnoreMaskBlank")));
            this.txtNormalLevel.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtNormalLevel.Properties.Mask.MaskType")));
            this.txtNormalLevel.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtNormalLevel.Properties.Mask.PlaceHolder")));
            this.txtNormalLevel.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtNormalLevel.Properties.Mask.SaveLiteral")));
            this.txtNormalLevel.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtNormalLevel.Properties.Mask.ShowPlaceHolders")));
            this.txtNormalLevel.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtNormalLevel.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtNormalLevel.Properties.NullValuePrompt = resources.GetString("txtNormalLevel.Properties.NullValuePrompt");
            this.txtNormalLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtNormalLevel.Properties.NullValuePromptShowForEmptyValue")));
            this.txtNormalLevel.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtNormalLevel_InvalidValue);
            // 
            // txtMaxQty
            // 
            resources.ApplyResources(this.txtMaxQty, "txtMaxQty");
            this.txtMaxQty.Name = "txtMaxQty";
            this.txtMaxQty.Properties.AccessibleDescription = resources.GetString("txtMaxQty.Properties.AccessibleDescription");
            this.txtMaxQty.Properties.AccessibleName = resources.GetString("txtMaxQty.Properties.AccessibleName");
            this.txtMaxQty.Properties.AutoHeight = ((bool)(resources.GetObject("txtMaxQty.Properties.AutoHeight")));
            this.txtMaxQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtMaxQty.Properties.Mask.AutoComplete")));
            this.txtMaxQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.BeepOnError")));
            this.txtMaxQty.Properties.Mask.EditMask = resources.GetString("txtMaxQty.Properties.Mask.EditMask");
            this.txtMaxQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.IgnoreMaskBlank")));
            this.txtMaxQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtMaxQty.Properties.Mask.MaskType")));
            this.txtMaxQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtMaxQty.Properties.Mask.PlaceHolder")));
            this.txtMaxQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.SaveLiteral")));
            this.txtMaxQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.ShowPlaceHolders")));
            this.txtMaxQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtMaxQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtMaxQty.Properties.NullValuePrompt = resources.GetString("txtMaxQty.Properties.NullValuePrompt");
            this.txtMaxQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtMaxQty.Properties.NullValuePromptShowForEmptyValue")));
            this.txtMaxQty.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtMaxQty_InvalidValue);
            // 
            // lblNormLvl
            // 
            resources.ApplyResources(this.lblNormLvl, "lblNormLvl");
            this.lblNormLvl.Name = "lblNormLvl";
            // 
            // gbUomCost
            // 
            resources.ApplyResources(this.gbUomCost, "gbUomCost");
            this.gbUomCost.Controls.Add(this.txtStandardCost);
            this.gbUomCost.Controls.Add(this.lblRealCost);
            this.gbUomCost.Controls.Add(this.txtRealCost);
            this.gbUomCost.Controls.Add(this.lblUOM);
            this.gbUomCost.Name = "gbUomCost";
            // 
            // txtStandardCost
            // 
            resources.ApplyResources(this.txtStandardCost, "txtStandardCost");
            this.txtStandardCost.Name = "txtStandardCost";
            this.txtStandardCost.Properties.AccessibleDescription = resources.GetString("txtStandardCost.Properties.AccessibleDescription");
            this.txtStandardCost.Properties.AccessibleName = resources.GetString("txtStandardCost.Properties.AccessibleName");
            this.txtStandardCost.Properties.AutoHeight = ((bool)(resources.GetObject("txtStandardCost.Properties.AutoHeight")));
            this.txtStandardCost.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtStandardCost.Properties.Mask.AutoComplete")));
            this.txtStandardCost.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtStandardCost.Properties.Mask.BeepOnError")));
            this.txtStandardCost.Properties.Mask.EditMask = resources.GetString("txtStandardCost.Properties.Mask.EditMask");
            this.txtStandardCost.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtStandardCost.Properties.Mask.IgnoreMaskBlank")));
            this.txtStandardCost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtStandardCost.Properties.Mask.MaskType")));
            this.txtStandardCost.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtStandardCost.Properties.Mask.PlaceHolder")));
            this.txtStandardCost.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtStandardCost.Properties.Mask.SaveLiteral")));
            this.txtStandardCost.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtStandardCost.Properties.Mask.ShowPlaceHolders")));
            this.txtStandardCost.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtStandardCost.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtStandardCost.Properties.NullValuePrompt = resources.GetString("txtStandardCost.Properties.NullValuePrompt");
            this.txtStandardCost.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtStandardCost.Properties.NullValuePromptShowForEmptyValue")));
            this.txtStandardCost.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtStandardCost_InvalidValue);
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
            this.txtRealCost.Properties.AccessibleDescription = resources.GetString("txtRealCost.Properties.AccessibleDescription");
            this.txtRealCost.Properties.AccessibleName = resources.GetString("txtRealCost.Properties.AccessibleName");
            this.txtRealCost.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtRealCost.Properties.Appearance.BackColor")));
            this.txtRealCost.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtRealCost.Properties.Appearance.GradientMode")));
            this.txtRealCost.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtRealCost.Properties.Appearance.Image")));
            this.txtRealCost.Properties.Appearance.Options.UseBackColor = true;
            this.txtRealCost.Properties.AutoHeight = ((bool)(resources.GetObject("txtRealCost.Properties.AutoHeight")));
            this.txtRealCost.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtRealCost.Properties.Mask.AutoComplete")));
            this.txtRealCost.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtRealCost.Properties.Mask.BeepOnError")));
            this.txtRealCost.Properties.Mask.EditMask = resources.GetString("txtRealCost.Properties.Mask.EditMask");
            this.txtRealCost.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtRealCost.Properties.Mask.IgnoreMaskBlank")));
            this.txtRealCost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtRealCost.Properties.Mask.MaskType")));
            this.txtRealCost.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtRealCost.Properties.Mask.PlaceHolder")));
            this.txtRealCost.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtRealCost.Properties.Mask.SaveLiteral")));
            this.txtRealCost.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtRealCost.Properties.Mask.ShowPlaceHolders")));
            this.txtRealCost.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtRealCost.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtRealCost.Properties.NullValuePrompt = resources.GetString("txtRealCost.Properties.NullValuePrompt");
            this.txtRealCost.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtRealCost.Properties.NullValuePromptShowForEmptyValue")));
            this.txtRealCost.Properties.ReadOnly = true;
            // 
            // lblUOM
            // 
            resources.ApplyResources(this.lblUOM, "lblUOM");
            this.lblUOM.Name = "lblUOM";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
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
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
