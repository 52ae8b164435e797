namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
    public partial class FormSOProcessing : DevExpress.XtraEditors.XtraForm
    {

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.BusinessFlow.SOProcessing.FormSOProcessing));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrSalesOrderProcessing = new DevExpress.XtraGrid.GridControl();
            this.gvSalesOrderProcessing = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSODtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMainItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumbering = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsBOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsBOM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit_LongDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Transferable = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPrintOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_PrintOut = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colAddToSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocDtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColLocalSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstandingQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalDeliveryRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalPurchaseRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAssemblyRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockStatusID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_PurchaseStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDeliveryStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_DeliveryStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAssemblyStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_AssemblyStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit_IsCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.pnMiddleBottom2 = new DevExpress.XtraEditors.PanelControl();
            this.txtDeliveryDate = new DevExpress.XtraEditors.TextEdit();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.label18 = new System.Windows.Forms.Label();
            this.txtAssemblyRequestQty = new DevExpress.XtraEditors.TextEdit();
            this.lblTotalAssemblyRequestQty = new System.Windows.Forms.Label();
            this.luedtAssemblyStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lblAssemblyStatus = new System.Windows.Forms.Label();
            this.luedtPurchaseStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.txtPurchaseRequestQty = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalDeliveryRequestQty = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.luedtDeliveryStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.txtOnHandQty = new DevExpress.XtraEditors.TextEdit();
            this.label21 = new System.Windows.Forms.Label();
            this.txtOutstandingQty = new DevExpress.XtraEditors.TextEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtStockStatus = new DevExpress.XtraEditors.TextEdit();
            this.txtAvailableQty = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.txtFOC = new DevExpress.XtraEditors.TextEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.txtQty = new DevExpress.XtraEditors.TextEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.txtTotalQty = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.txtUom = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtLocation = new DevExpress.XtraEditors.TextEdit();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.txtItemCode = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSmallestUom = new DevExpress.XtraEditors.TextEdit();
            this.label20 = new System.Windows.Forms.Label();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            this.pnMiddleBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtratabPRP = new DevExpress.XtraTab.XtraTabPage();
            this.sbtnPRPCancel = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sbtnPRPDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPRPAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrPRP = new DevExpress.XtraGrid.GridControl();
            this.gvPRP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPRPCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_PRPCreditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPRPRequestUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPSummary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPRequestDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPIsAllowOPEdit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.sbtnPurchaseRequest = new DevExpress.XtraEditors.SimpleButton();
            this.xtratabDRP = new DevExpress.XtraTab.XtraTabPage();
            this.sbtnDRPCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDRPDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDRPAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrDRP = new DevExpress.XtraGrid.GridControl();
            this.gvDRP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDRPDebtor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_DRPDebtor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDRPUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_UOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDRPQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDRPRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDRPSummary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDRPRequestDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDRPIsAllowOPEdit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sbtnDeliveryRequest = new DevExpress.XtraEditors.SimpleButton();
            this.xtratabAORP = new DevExpress.XtraTab.XtraTabPage();
            this.sbtnAORPCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAORPDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAORPAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrAORP = new DevExpress.XtraGrid.GridControl();
            this.gvAORP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAORPRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAORPDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAORRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAORSummary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAORPRequestDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.sbtnAORPRequest = new DevExpress.XtraEditors.SimpleButton();
            this.xtratabStockStatus = new DevExpress.XtraTab.XtraTabPage();
            this.ucStockStatus = new CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus();
            this.xtratabStockStatusWithDetail = new DevExpress.XtraTab.XtraTabPage();
            this.ucStockStatuswithDetail = new CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowNotEnoughBalance = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowOutstandingOnly = new DevExpress.XtraEditors.CheckEdit();
            this.txtTo = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDebtor = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.dateedtDocDate = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDocNo = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barstaticStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barstaticSummary = new DevExpress.XtraBars.BarStaticItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItemAutoGenerate = new DevExpress.XtraBars.BarSubItem();
            this.barbtnAutoGenPrp = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAutoGenDrp = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrSalesOrderProcessing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSalesOrderProcessing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsBOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_LongDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transferable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_PrintOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_PurchaseStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_DeliveryStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_AssemblyStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottom2)).BeginInit();
            this.pnMiddleBottom2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssemblyRequestQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAssemblyStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPurchaseRequestQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDeliveryRequestQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtDeliveryStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOnHandQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutstandingQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvailableQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFOC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmallestUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottom)).BeginInit();
            this.pnMiddleBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtratabPRP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_PRPCreditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).BeginInit();
            this.xtratabDRP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrDRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_DRPDebtor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).BeginInit();
            this.xtratabAORP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAORP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAORP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            this.xtratabStockStatus.SuspendLayout();
            this.xtratabStockStatusWithDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowNotEnoughBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowOutstandingOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtDocDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // gridctrSalesOrderProcessing
            // 
            resources.ApplyResources(this.gridctrSalesOrderProcessing, "gridctrSalesOrderProcessing");
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridctrSalesOrderProcessing.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrSalesOrderProcessing.MainView = this.gvSalesOrderProcessing;
            this.gridctrSalesOrderProcessing.Name = "gridctrSalesOrderProcessing";
            this.gridctrSalesOrderProcessing.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Transferable,
            this.repositoryItemCheckEdit_PrintOut,
            this.repositoryItemButtonEdit_LongDescription,
            this.repositoryItemCheckEdit_IsCheck,
            this.repositoryItemLookUpEdit_PurchaseStatus,
            this.repositoryItemLookUpEdit_DeliveryStatus,
            this.repositoryItemLookUpEdit_AssemblyStatus,
            this.repositoryItemCheckEdit_IsBOM});
            this.gridctrSalesOrderProcessing.UseEmbeddedNavigator = true;
            this.gridctrSalesOrderProcessing.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSalesOrderProcessing});
            // 
            // gvSalesOrderProcessing
            // 
            this.gvSalesOrderProcessing.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSODtlKey,
            this.colMainItem,
            this.colNumbering,
            this.colItemCode,
            this.colIsBOM,
            this.colDescription,
            this.colFurtherDescription,
            this.colLocation,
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
            this.colTaxType,
            this.colTax,
            this.colSubTotal,
            this.colTransferable,
            this.colPrintOut,
            this.colAddToSubTotal,
            this.colFromDocType,
            this.colFromDocNo,
            this.colFromDocDtlKey,
            this.colSeq,
            this.ColLocalSubTotal,
            this.colFOCQty,
            this.colSmallestUnitPrice,
            this.colUserUOM,
            this.colSmallestUOM,
            this.colTotalQty,
            this.colOutstandingQty,
            this.colOnHandQty,
            this.colAvailableQty,
            this.colTotalDeliveryRequestQty,
            this.colTotalPurchaseRequestQty,
            this.colTotalAssemblyRequestQty,
            this.colStockStatus,
            this.colStockStatusID,
            this.colPurchaseStatus,
            this.colDeliveryStatus,
            this.colAssemblyStatus});
            this.gvSalesOrderProcessing.CustomizationFormBounds = new System.Drawing.Rectangle(757, 447, 216, 178);
            this.gvSalesOrderProcessing.GridControl = this.gridctrSalesOrderProcessing;
            this.gvSalesOrderProcessing.IndicatorWidth = 5;
            this.gvSalesOrderProcessing.Name = "gvSalesOrderProcessing";
            this.gvSalesOrderProcessing.OptionsBehavior.Editable = false;
            this.gvSalesOrderProcessing.OptionsCustomization.AllowFilter = false;
            this.gvSalesOrderProcessing.OptionsCustomization.AllowSort = false;
            this.gvSalesOrderProcessing.OptionsView.RowAutoHeight = true;
            this.gvSalesOrderProcessing.OptionsView.ShowGroupPanel = false;
            this.gvSalesOrderProcessing.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvSalesOrderProcessing.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvOrderProcessing_RowCellStyle);
            this.gvSalesOrderProcessing.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvOrderProcessing_RowStyle);
            this.gvSalesOrderProcessing.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gvOrderProcessing_BeforeLeaveRow);
            this.gvSalesOrderProcessing.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvOrderProcessing_FocusedRowChanged);
            // 
            // colSODtlKey
            // 
            resources.ApplyResources(this.colSODtlKey, "colSODtlKey");
            this.colSODtlKey.FieldName = "DtlKey";
            this.colSODtlKey.Name = "colSODtlKey";
            this.colSODtlKey.OptionsColumn.AllowEdit = false;
            this.colSODtlKey.OptionsColumn.ReadOnly = true;
            this.colSODtlKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colMainItem
            // 
            resources.ApplyResources(this.colMainItem, "colMainItem");
            this.colMainItem.FieldName = "MainItem";
            this.colMainItem.Name = "colMainItem";
            this.colMainItem.OptionsColumn.AllowEdit = false;
            this.colMainItem.OptionsColumn.ReadOnly = true;
            // 
            // colNumbering
            // 
            resources.ApplyResources(this.colNumbering, "colNumbering");
            this.colNumbering.FieldName = "Numbering";
            this.colNumbering.Name = "colNumbering";
            this.colNumbering.OptionsColumn.AllowEdit = false;
            this.colNumbering.OptionsColumn.ReadOnly = true;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colItemCode.OptionsColumn.ReadOnly = true;
            // 
            // colIsBOM
            // 
            resources.ApplyResources(this.colIsBOM, "colIsBOM");
            this.colIsBOM.ColumnEdit = this.repositoryItemCheckEdit_IsBOM;
            this.colIsBOM.FieldName = "IsBOM";
            this.colIsBOM.Name = "colIsBOM";
            // 
            // repositoryItemCheckEdit_IsBOM
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_IsBOM, "repositoryItemCheckEdit_IsBOM");
            this.repositoryItemCheckEdit_IsBOM.Name = "repositoryItemCheckEdit_IsBOM";
            this.repositoryItemCheckEdit_IsBOM.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsBOM.ValueUnchecked = "F";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.ColumnEdit = this.repositoryItemButtonEdit_LongDescription;
            this.colFurtherDescription.DisplayFormat.FormatString = "BLOB";
            this.colFurtherDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
            // 
            // repositoryItemButtonEdit_LongDescription
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit_LongDescription, "repositoryItemButtonEdit_LongDescription");
            this.repositoryItemButtonEdit_LongDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons"))), resources.GetString("repositoryItemButtonEdit_LongDescription.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemButtonEdit_LongDescription.Buttons8"), resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons11"))))});
            this.repositoryItemButtonEdit_LongDescription.DisplayFormat.FormatString = "BLOB";
            this.repositoryItemButtonEdit_LongDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemButtonEdit_LongDescription.Name = "repositoryItemButtonEdit_LongDescription";
            this.repositoryItemButtonEdit_LongDescription.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit_LongDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditlongDescription_ButtonClick);
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            this.colLocation.OptionsColumn.ReadOnly = true;
            // 
            // colYourPONo
            // 
            resources.ApplyResources(this.colYourPONo, "colYourPONo");
            this.colYourPONo.FieldName = "YourPONo";
            this.colYourPONo.Name = "colYourPONo";
            this.colYourPONo.OptionsColumn.AllowEdit = false;
            this.colYourPONo.OptionsColumn.ReadOnly = true;
            // 
            // colYourPODate
            // 
            resources.ApplyResources(this.colYourPODate, "colYourPODate");
            this.colYourPODate.FieldName = "YourPODate";
            this.colYourPODate.Name = "colYourPODate";
            this.colYourPODate.OptionsColumn.AllowEdit = false;
            this.colYourPODate.OptionsColumn.ReadOnly = true;
            // 
            // colDeliveryDate
            // 
            resources.ApplyResources(this.colDeliveryDate, "colDeliveryDate");
            this.colDeliveryDate.FieldName = "DeliveryDate";
            this.colDeliveryDate.Name = "colDeliveryDate";
            this.colDeliveryDate.OptionsColumn.AllowEdit = false;
            this.colDeliveryDate.OptionsColumn.ReadOnly = true;
            // 
            // colEstimatedDeliveryDate
            // 
            resources.ApplyResources(this.colEstimatedDeliveryDate, "colEstimatedDeliveryDate");
            this.colEstimatedDeliveryDate.FieldName = "EstimatedDeliveryDate";
            this.colEstimatedDeliveryDate.Name = "colEstimatedDeliveryDate";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            this.colProjNo.OptionsColumn.ReadOnly = true;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            this.colDeptNo.OptionsColumn.ReadOnly = true;
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            this.colUOM.OptionsColumn.ReadOnly = true;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            this.colQty.OptionsColumn.ReadOnly = true;
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            this.colRate.OptionsColumn.ReadOnly = true;
            // 
            // colSmallestQty
            // 
            resources.ApplyResources(this.colSmallestQty, "colSmallestQty");
            this.colSmallestQty.FieldName = "SmallestQty";
            this.colSmallestQty.Name = "colSmallestQty";
            this.colSmallestQty.OptionsColumn.AllowEdit = false;
            this.colSmallestQty.OptionsColumn.ReadOnly = true;
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            this.colUnitPrice.OptionsColumn.AllowEdit = false;
            this.colUnitPrice.OptionsColumn.ReadOnly = true;
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            this.colDiscount.OptionsColumn.AllowEdit = false;
            this.colDiscount.OptionsColumn.ReadOnly = true;
            // 
            // colDiscountAmt
            // 
            resources.ApplyResources(this.colDiscountAmt, "colDiscountAmt");
            this.colDiscountAmt.FieldName = "DiscountAmt";
            this.colDiscountAmt.Name = "colDiscountAmt";
            this.colDiscountAmt.OptionsColumn.AllowEdit = false;
            this.colDiscountAmt.OptionsColumn.ReadOnly = true;
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            this.colTaxType.OptionsColumn.ReadOnly = true;
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.OptionsColumn.ReadOnly = true;
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            this.colSubTotal.OptionsColumn.AllowEdit = false;
            this.colSubTotal.OptionsColumn.ReadOnly = true;
            // 
            // colTransferable
            // 
            resources.ApplyResources(this.colTransferable, "colTransferable");
            this.colTransferable.ColumnEdit = this.repositoryItemCheckEdit_Transferable;
            this.colTransferable.FieldName = "Transferable";
            this.colTransferable.Name = "colTransferable";
            this.colTransferable.OptionsColumn.AllowEdit = false;
            this.colTransferable.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit_Transferable
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Transferable, "repositoryItemCheckEdit_Transferable");
            this.repositoryItemCheckEdit_Transferable.Name = "repositoryItemCheckEdit_Transferable";
            this.repositoryItemCheckEdit_Transferable.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Transferable.ValueChecked = "T";
            this.repositoryItemCheckEdit_Transferable.ValueUnchecked = "F";
            // 
            // colPrintOut
            // 
            resources.ApplyResources(this.colPrintOut, "colPrintOut");
            this.colPrintOut.ColumnEdit = this.repositoryItemCheckEdit_PrintOut;
            this.colPrintOut.FieldName = "PrintOut";
            this.colPrintOut.Name = "colPrintOut";
            this.colPrintOut.OptionsColumn.AllowEdit = false;
            this.colPrintOut.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit_PrintOut
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_PrintOut, "repositoryItemCheckEdit_PrintOut");
            this.repositoryItemCheckEdit_PrintOut.Name = "repositoryItemCheckEdit_PrintOut";
            this.repositoryItemCheckEdit_PrintOut.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_PrintOut.ValueChecked = "T";
            this.repositoryItemCheckEdit_PrintOut.ValueUnchecked = "F";
            // 
            // colAddToSubTotal
            // 
            resources.ApplyResources(this.colAddToSubTotal, "colAddToSubTotal");
            this.colAddToSubTotal.FieldName = "AddToSubTotal";
            this.colAddToSubTotal.Name = "colAddToSubTotal";
            this.colAddToSubTotal.OptionsColumn.AllowEdit = false;
            this.colAddToSubTotal.OptionsColumn.ReadOnly = true;
            // 
            // colFromDocType
            // 
            resources.ApplyResources(this.colFromDocType, "colFromDocType");
            this.colFromDocType.FieldName = "FromDocType";
            this.colFromDocType.Name = "colFromDocType";
            this.colFromDocType.OptionsColumn.AllowEdit = false;
            this.colFromDocType.OptionsColumn.ReadOnly = true;
            // 
            // colFromDocNo
            // 
            resources.ApplyResources(this.colFromDocNo, "colFromDocNo");
            this.colFromDocNo.FieldName = "FromDocNo";
            this.colFromDocNo.Name = "colFromDocNo";
            this.colFromDocNo.OptionsColumn.AllowEdit = false;
            this.colFromDocNo.OptionsColumn.ReadOnly = true;
            // 
            // colFromDocDtlKey
            // 
            resources.ApplyResources(this.colFromDocDtlKey, "colFromDocDtlKey");
            this.colFromDocDtlKey.FieldName = "FromDocDtlKey";
            this.colFromDocDtlKey.Name = "colFromDocDtlKey";
            this.colFromDocDtlKey.OptionsColumn.AllowEdit = false;
            this.colFromDocDtlKey.OptionsColumn.ReadOnly = true;
            this.colFromDocDtlKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            this.colSeq.OptionsColumn.AllowEdit = false;
            this.colSeq.OptionsColumn.ReadOnly = true;
            this.colSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // ColLocalSubTotal
            // 
            resources.ApplyResources(this.ColLocalSubTotal, "ColLocalSubTotal");
            this.ColLocalSubTotal.FieldName = "LocalSubTotal";
            this.ColLocalSubTotal.Name = "ColLocalSubTotal";
            this.ColLocalSubTotal.OptionsColumn.AllowEdit = false;
            this.ColLocalSubTotal.OptionsColumn.ReadOnly = true;
            this.ColLocalSubTotal.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            this.colFOCQty.OptionsColumn.AllowEdit = false;
            this.colFOCQty.OptionsColumn.ReadOnly = true;
            // 
            // colSmallestUnitPrice
            // 
            resources.ApplyResources(this.colSmallestUnitPrice, "colSmallestUnitPrice");
            this.colSmallestUnitPrice.FieldName = "SmallestUnitPrice";
            this.colSmallestUnitPrice.Name = "colSmallestUnitPrice";
            this.colSmallestUnitPrice.OptionsColumn.AllowEdit = false;
            this.colSmallestUnitPrice.OptionsColumn.ReadOnly = true;
            // 
            // colUserUOM
            // 
            resources.ApplyResources(this.colUserUOM, "colUserUOM");
            this.colUserUOM.FieldName = "UserUOM";
            this.colUserUOM.Name = "colUserUOM";
            this.colUserUOM.OptionsColumn.AllowEdit = false;
            this.colUserUOM.OptionsColumn.ReadOnly = true;
            // 
            // colSmallestUOM
            // 
            resources.ApplyResources(this.colSmallestUOM, "colSmallestUOM");
            this.colSmallestUOM.FieldName = "SmallestUOM";
            this.colSmallestUOM.Name = "colSmallestUOM";
            this.colSmallestUOM.OptionsColumn.AllowEdit = false;
            this.colSmallestUOM.OptionsColumn.ReadOnly = true;
            // 
            // colTotalQty
            // 
            resources.ApplyResources(this.colTotalQty, "colTotalQty");
            this.colTotalQty.FieldName = "TotalQty";
            this.colTotalQty.Name = "colTotalQty";
            this.colTotalQty.OptionsColumn.AllowEdit = false;
            this.colTotalQty.OptionsColumn.ReadOnly = true;
            // 
            // colOutstandingQty
            // 
            resources.ApplyResources(this.colOutstandingQty, "colOutstandingQty");
            this.colOutstandingQty.FieldName = "OutstandingQty";
            this.colOutstandingQty.Name = "colOutstandingQty";
            this.colOutstandingQty.OptionsColumn.AllowEdit = false;
            this.colOutstandingQty.OptionsColumn.ReadOnly = true;
            // 
            // colOnHandQty
            // 
            resources.ApplyResources(this.colOnHandQty, "colOnHandQty");
            this.colOnHandQty.FieldName = "OnHandQty";
            this.colOnHandQty.Name = "colOnHandQty";
            this.colOnHandQty.OptionsColumn.AllowEdit = false;
            // 
            // colAvailableQty
            // 
            resources.ApplyResources(this.colAvailableQty, "colAvailableQty");
            this.colAvailableQty.FieldName = "AvailableQty";
            this.colAvailableQty.Name = "colAvailableQty";
            this.colAvailableQty.OptionsColumn.AllowEdit = false;
            this.colAvailableQty.OptionsColumn.ReadOnly = true;
            // 
            // colTotalDeliveryRequestQty
            // 
            resources.ApplyResources(this.colTotalDeliveryRequestQty, "colTotalDeliveryRequestQty");
            this.colTotalDeliveryRequestQty.FieldName = "TotalDeliveryRequestQty";
            this.colTotalDeliveryRequestQty.Name = "colTotalDeliveryRequestQty";
            this.colTotalDeliveryRequestQty.OptionsColumn.AllowEdit = false;
            this.colTotalDeliveryRequestQty.OptionsColumn.ReadOnly = true;
            // 
            // colTotalPurchaseRequestQty
            // 
            resources.ApplyResources(this.colTotalPurchaseRequestQty, "colTotalPurchaseRequestQty");
            this.colTotalPurchaseRequestQty.FieldName = "TotalPurchaseRequestQty";
            this.colTotalPurchaseRequestQty.Name = "colTotalPurchaseRequestQty";
            this.colTotalPurchaseRequestQty.OptionsColumn.AllowEdit = false;
            this.colTotalPurchaseRequestQty.OptionsColumn.ReadOnly = true;
            // 
            // colTotalAssemblyRequestQty
            // 
            resources.ApplyResources(this.colTotalAssemblyRequestQty, "colTotalAssemblyRequestQty");
            this.colTotalAssemblyRequestQty.FieldName = "TotalAssemblyRequestQty";
            this.colTotalAssemblyRequestQty.Name = "colTotalAssemblyRequestQty";
            // 
            // colStockStatus
            // 
            resources.ApplyResources(this.colStockStatus, "colStockStatus");
            this.colStockStatus.FieldName = "StockStatus";
            this.colStockStatus.Name = "colStockStatus";
            this.colStockStatus.OptionsColumn.AllowEdit = false;
            this.colStockStatus.OptionsColumn.ReadOnly = true;
            // 
            // colStockStatusID
            // 
            resources.ApplyResources(this.colStockStatusID, "colStockStatusID");
            this.colStockStatusID.FieldName = "StockStatusID";
            this.colStockStatusID.Name = "colStockStatusID";
            // 
            // colPurchaseStatus
            // 
            resources.ApplyResources(this.colPurchaseStatus, "colPurchaseStatus");
            this.colPurchaseStatus.ColumnEdit = this.repositoryItemLookUpEdit_PurchaseStatus;
            this.colPurchaseStatus.FieldName = "PurchaseStatus";
            this.colPurchaseStatus.Name = "colPurchaseStatus";
            this.colPurchaseStatus.OptionsColumn.AllowEdit = false;
            this.colPurchaseStatus.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEdit_PurchaseStatus
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_PurchaseStatus, "repositoryItemLookUpEdit_PurchaseStatus");
            this.repositoryItemLookUpEdit_PurchaseStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_PurchaseStatus.Buttons"))))});
            this.repositoryItemLookUpEdit_PurchaseStatus.Name = "repositoryItemLookUpEdit_PurchaseStatus";
            // 
            // colDeliveryStatus
            // 
            resources.ApplyResources(this.colDeliveryStatus, "colDeliveryStatus");
            this.colDeliveryStatus.ColumnEdit = this.repositoryItemLookUpEdit_DeliveryStatus;
            this.colDeliveryStatus.FieldName = "DeliveryStatus";
            this.colDeliveryStatus.Name = "colDeliveryStatus";
            this.colDeliveryStatus.OptionsColumn.AllowEdit = false;
            this.colDeliveryStatus.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEdit_DeliveryStatus
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_DeliveryStatus, "repositoryItemLookUpEdit_DeliveryStatus");
            this.repositoryItemLookUpEdit_DeliveryStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_DeliveryStatus.Buttons"))))});
            this.repositoryItemLookUpEdit_DeliveryStatus.Name = "repositoryItemLookUpEdit_DeliveryStatus";
            // 
            // colAssemblyStatus
            // 
            resources.ApplyResources(this.colAssemblyStatus, "colAssemblyStatus");
            this.colAssemblyStatus.ColumnEdit = this.repositoryItemLookUpEdit_AssemblyStatus;
            this.colAssemblyStatus.FieldName = "AssemblyOrderStatus";
            this.colAssemblyStatus.Name = "colAssemblyStatus";
            this.colAssemblyStatus.OptionsColumn.AllowEdit = false;
            this.colAssemblyStatus.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEdit_AssemblyStatus
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_AssemblyStatus, "repositoryItemLookUpEdit_AssemblyStatus");
            this.repositoryItemLookUpEdit_AssemblyStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_AssemblyStatus.Buttons"))))});
            this.repositoryItemLookUpEdit_AssemblyStatus.Name = "repositoryItemLookUpEdit_AssemblyStatus";
            // 
            // repositoryItemCheckEdit_IsCheck
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_IsCheck, "repositoryItemCheckEdit_IsCheck");
            this.repositoryItemCheckEdit_IsCheck.Name = "repositoryItemCheckEdit_IsCheck";
            this.repositoryItemCheckEdit_IsCheck.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_IsCheck.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsCheck.ValueUnchecked = "F";
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.gridctrSalesOrderProcessing);
            this.pnMiddle.Controls.Add(this.pnMiddleBottom2);
            this.pnMiddle.Controls.Add(this.splitterControl2);
            this.pnMiddle.Controls.Add(this.pnMiddleBottom);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // pnMiddleBottom2
            // 
            this.pnMiddleBottom2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddleBottom2.Controls.Add(this.txtDeliveryDate);
            this.pnMiddleBottom2.Controls.Add(this.panelControl4);
            this.pnMiddleBottom2.Controls.Add(this.panelControl3);
            this.pnMiddleBottom2.Controls.Add(this.txtFOC);
            this.pnMiddleBottom2.Controls.Add(this.label19);
            this.pnMiddleBottom2.Controls.Add(this.txtQty);
            this.pnMiddleBottom2.Controls.Add(this.label16);
            this.pnMiddleBottom2.Controls.Add(this.txtTotalQty);
            this.pnMiddleBottom2.Controls.Add(this.label10);
            this.pnMiddleBottom2.Controls.Add(this.txtUom);
            this.pnMiddleBottom2.Controls.Add(this.label9);
            this.pnMiddleBottom2.Controls.Add(this.label8);
            this.pnMiddleBottom2.Controls.Add(this.txtLocation);
            this.pnMiddleBottom2.Controls.Add(this.lblLocation);
            this.pnMiddleBottom2.Controls.Add(this.txtDesc);
            this.pnMiddleBottom2.Controls.Add(this.txtItemCode);
            this.pnMiddleBottom2.Controls.Add(this.label5);
            this.pnMiddleBottom2.Controls.Add(this.label6);
            this.pnMiddleBottom2.Controls.Add(this.txtSmallestUom);
            this.pnMiddleBottom2.Controls.Add(this.label20);
            resources.ApplyResources(this.pnMiddleBottom2, "pnMiddleBottom2");
            this.pnMiddleBottom2.Name = "pnMiddleBottom2";
            // 
            // txtDeliveryDate
            // 
            resources.ApplyResources(this.txtDeliveryDate, "txtDeliveryDate");
            this.txtDeliveryDate.Name = "txtDeliveryDate";
            this.txtDeliveryDate.Properties.ReadOnly = true;
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl4.Appearance.BackColor")));
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.label18);
            this.panelControl4.Controls.Add(this.txtAssemblyRequestQty);
            this.panelControl4.Controls.Add(this.lblTotalAssemblyRequestQty);
            this.panelControl4.Controls.Add(this.luedtAssemblyStatus);
            this.panelControl4.Controls.Add(this.lblAssemblyStatus);
            this.panelControl4.Controls.Add(this.luedtPurchaseStatus);
            this.panelControl4.Controls.Add(this.txtPurchaseRequestQty);
            this.panelControl4.Controls.Add(this.txtTotalDeliveryRequestQty);
            this.panelControl4.Controls.Add(this.label15);
            this.panelControl4.Controls.Add(this.label14);
            this.panelControl4.Controls.Add(this.label13);
            this.panelControl4.Controls.Add(this.luedtDeliveryStatus);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl4.Name = "panelControl4";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // txtAssemblyRequestQty
            // 
            resources.ApplyResources(this.txtAssemblyRequestQty, "txtAssemblyRequestQty");
            this.txtAssemblyRequestQty.Name = "txtAssemblyRequestQty";
            this.txtAssemblyRequestQty.Properties.ReadOnly = true;
            // 
            // lblTotalAssemblyRequestQty
            // 
            resources.ApplyResources(this.lblTotalAssemblyRequestQty, "lblTotalAssemblyRequestQty");
            this.lblTotalAssemblyRequestQty.Name = "lblTotalAssemblyRequestQty";
            // 
            // luedtAssemblyStatus
            // 
            resources.ApplyResources(this.luedtAssemblyStatus, "luedtAssemblyStatus");
            this.luedtAssemblyStatus.Name = "luedtAssemblyStatus";
            this.luedtAssemblyStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtAssemblyStatus.Properties.Buttons"))))});
            this.luedtAssemblyStatus.Properties.NullText = resources.GetString("luedtAssemblyStatus.Properties.NullText");
            this.luedtAssemblyStatus.Properties.ReadOnly = true;
            this.luedtAssemblyStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // lblAssemblyStatus
            // 
            resources.ApplyResources(this.lblAssemblyStatus, "lblAssemblyStatus");
            this.lblAssemblyStatus.Name = "lblAssemblyStatus";
            // 
            // luedtPurchaseStatus
            // 
            resources.ApplyResources(this.luedtPurchaseStatus, "luedtPurchaseStatus");
            this.luedtPurchaseStatus.Name = "luedtPurchaseStatus";
            this.luedtPurchaseStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseStatus.Properties.Buttons"))))});
            this.luedtPurchaseStatus.Properties.NullText = resources.GetString("luedtPurchaseStatus.Properties.NullText");
            this.luedtPurchaseStatus.Properties.ReadOnly = true;
            this.luedtPurchaseStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // txtPurchaseRequestQty
            // 
            resources.ApplyResources(this.txtPurchaseRequestQty, "txtPurchaseRequestQty");
            this.txtPurchaseRequestQty.Name = "txtPurchaseRequestQty";
            this.txtPurchaseRequestQty.Properties.ReadOnly = true;
            // 
            // txtTotalDeliveryRequestQty
            // 
            resources.ApplyResources(this.txtTotalDeliveryRequestQty, "txtTotalDeliveryRequestQty");
            this.txtTotalDeliveryRequestQty.Name = "txtTotalDeliveryRequestQty";
            this.txtTotalDeliveryRequestQty.Properties.ReadOnly = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // luedtDeliveryStatus
            // 
            resources.ApplyResources(this.luedtDeliveryStatus, "luedtDeliveryStatus");
            this.luedtDeliveryStatus.Name = "luedtDeliveryStatus";
            this.luedtDeliveryStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtDeliveryStatus.Properties.Buttons"))))});
            this.luedtDeliveryStatus.Properties.NullText = resources.GetString("luedtDeliveryStatus.Properties.NullText");
            this.luedtDeliveryStatus.Properties.ReadOnly = true;
            this.luedtDeliveryStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl3.Appearance.BackColor")));
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.txtOnHandQty);
            this.panelControl3.Controls.Add(this.label21);
            this.panelControl3.Controls.Add(this.txtOutstandingQty);
            this.panelControl3.Controls.Add(this.label17);
            this.panelControl3.Controls.Add(this.label12);
            this.panelControl3.Controls.Add(this.txtStockStatus);
            this.panelControl3.Controls.Add(this.txtAvailableQty);
            this.panelControl3.Controls.Add(this.label11);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl3.Name = "panelControl3";
            // 
            // txtOnHandQty
            // 
            resources.ApplyResources(this.txtOnHandQty, "txtOnHandQty");
            this.txtOnHandQty.Name = "txtOnHandQty";
            this.txtOnHandQty.Properties.ReadOnly = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // txtOutstandingQty
            // 
            resources.ApplyResources(this.txtOutstandingQty, "txtOutstandingQty");
            this.txtOutstandingQty.Name = "txtOutstandingQty";
            this.txtOutstandingQty.Properties.ReadOnly = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtStockStatus
            // 
            resources.ApplyResources(this.txtStockStatus, "txtStockStatus");
            this.txtStockStatus.Name = "txtStockStatus";
            this.txtStockStatus.Properties.ReadOnly = true;
            // 
            // txtAvailableQty
            // 
            resources.ApplyResources(this.txtAvailableQty, "txtAvailableQty");
            this.txtAvailableQty.Name = "txtAvailableQty";
            this.txtAvailableQty.Properties.ReadOnly = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtFOC
            // 
            resources.ApplyResources(this.txtFOC, "txtFOC");
            this.txtFOC.Name = "txtFOC";
            this.txtFOC.Properties.ReadOnly = true;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // txtQty
            // 
            resources.ApplyResources(this.txtQty, "txtQty");
            this.txtQty.Name = "txtQty";
            this.txtQty.Properties.ReadOnly = true;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtTotalQty
            // 
            resources.ApplyResources(this.txtTotalQty, "txtTotalQty");
            this.txtTotalQty.Name = "txtTotalQty";
            this.txtTotalQty.Properties.ReadOnly = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtUom
            // 
            resources.ApplyResources(this.txtUom, "txtUom");
            this.txtUom.Name = "txtUom";
            this.txtUom.Properties.ReadOnly = true;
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
            // txtLocation
            // 
            resources.ApplyResources(this.txtLocation, "txtLocation");
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Properties.ReadOnly = true;
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Properties.ReadOnly = true;
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.ReadOnly = true;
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
            // txtSmallestUom
            // 
            resources.ApplyResources(this.txtSmallestUom, "txtSmallestUom");
            this.txtSmallestUom.Name = "txtSmallestUom";
            this.txtSmallestUom.Properties.ReadOnly = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // splitterControl2
            // 
            resources.ApplyResources(this.splitterControl2, "splitterControl2");
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.TabStop = false;
            // 
            // pnMiddleBottom
            // 
            this.pnMiddleBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddleBottom.Controls.Add(this.sbtnRefresh);
            this.pnMiddleBottom.Controls.Add(this.xtraTabControl1);
            this.pnMiddleBottom.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.pnMiddleBottom, "pnMiddleBottom");
            this.pnMiddleBottom.Name = "pnMiddleBottom";
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnRefresh.Appearance.Font")));
            this.sbtnRefresh.Appearance.Options.UseFont = true;
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.TabStop = false;
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtratabPRP;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtratabPRP,
            this.xtratabDRP,
            this.xtratabAORP,
            this.xtratabStockStatus,
            this.xtratabStockStatusWithDetail});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtratabPRP
            // 
            this.xtratabPRP.Controls.Add(this.sbtnPRPCancel);
            this.xtratabPRP.Controls.Add(this.sbtnPRPDel);
            this.xtratabPRP.Controls.Add(this.sbtnPRPAdd);
            this.xtratabPRP.Controls.Add(this.gridctrPRP);
            this.xtratabPRP.Controls.Add(this.sbtnPurchaseRequest);
            this.xtratabPRP.Name = "xtratabPRP";
            resources.ApplyResources(this.xtratabPRP, "xtratabPRP");
            // 
            // sbtnPRPCancel
            // 
            this.sbtnPRPCancel.ImageIndex = 2;
            this.sbtnPRPCancel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnPRPCancel, "sbtnPRPCancel");
            this.sbtnPRPCancel.Name = "sbtnPRPCancel";
            this.sbtnPRPCancel.TabStop = false;
            this.sbtnPRPCancel.Click += new System.EventHandler(this.sbtnCancelPRP_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // sbtnPRPDel
            // 
            this.sbtnPRPDel.ImageIndex = 1;
            this.sbtnPRPDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnPRPDel, "sbtnPRPDel");
            this.sbtnPRPDel.Name = "sbtnPRPDel";
            this.sbtnPRPDel.TabStop = false;
            this.sbtnPRPDel.Click += new System.EventHandler(this.sbtnPRPDel_Click);
            // 
            // sbtnPRPAdd
            // 
            this.sbtnPRPAdd.ImageIndex = 0;
            this.sbtnPRPAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnPRPAdd, "sbtnPRPAdd");
            this.sbtnPRPAdd.Name = "sbtnPRPAdd";
            this.sbtnPRPAdd.TabStop = false;
            this.sbtnPRPAdd.Click += new System.EventHandler(this.sbtnPRPAdd_Click);
            // 
            // gridctrPRP
            // 
            resources.ApplyResources(this.gridctrPRP, "gridctrPRP");
            this.gridctrPRP.MainView = this.gvPRP;
            this.gridctrPRP.Name = "gridctrPRP";
            this.gridctrPRP.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit_PRPCreditor,
            this.repositoryItemLookUpEdit4});
            this.gridctrPRP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPRP});
            // 
            // gvPRP
            // 
            this.gvPRP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPRPCreditor,
            this.colPRPRequestUOM,
            this.colPRPRequestQty,
            this.colPRPDescription,
            this.colRemark,
            this.colPRPSummary,
            this.colPRPRequestDate,
            this.colPRPIsAllowOPEdit});
            this.gvPRP.GridControl = this.gridctrPRP;
            this.gvPRP.Name = "gvPRP";
            this.gvPRP.OptionsCustomization.AllowFilter = false;
            this.gvPRP.OptionsCustomization.AllowSort = false;
            this.gvPRP.OptionsView.ShowGroupPanel = false;
            this.gvPRP.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gvPRP_ShowingEditor);
            this.gvPRP.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPRP_FocusedRowChanged);
            // 
            // colPRPCreditor
            // 
            resources.ApplyResources(this.colPRPCreditor, "colPRPCreditor");
            this.colPRPCreditor.ColumnEdit = this.repositoryItemLookUpEdit_PRPCreditor;
            this.colPRPCreditor.FieldName = "CreditorCode";
            this.colPRPCreditor.Name = "colPRPCreditor";
            // 
            // repositoryItemLookUpEdit_PRPCreditor
            // 
            this.repositoryItemLookUpEdit_PRPCreditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemLookUpEdit_PRPCreditor, "repositoryItemLookUpEdit_PRPCreditor");
            this.repositoryItemLookUpEdit_PRPCreditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_PRPCreditor.Buttons"))))});
            this.repositoryItemLookUpEdit_PRPCreditor.Name = "repositoryItemLookUpEdit_PRPCreditor";
            this.repositoryItemLookUpEdit_PRPCreditor.ReadOnly = true;
            // 
            // colPRPRequestUOM
            // 
            resources.ApplyResources(this.colPRPRequestUOM, "colPRPRequestUOM");
            this.colPRPRequestUOM.FieldName = "RequestUOM";
            this.colPRPRequestUOM.Name = "colPRPRequestUOM";
            this.colPRPRequestUOM.OptionsColumn.ReadOnly = true;
            // 
            // colPRPRequestQty
            // 
            resources.ApplyResources(this.colPRPRequestQty, "colPRPRequestQty");
            this.colPRPRequestQty.FieldName = "RequestQty";
            this.colPRPRequestQty.Name = "colPRPRequestQty";
            // 
            // colPRPDescription
            // 
            resources.ApplyResources(this.colPRPDescription, "colPRPDescription");
            this.colPRPDescription.FieldName = "Description";
            this.colPRPDescription.Name = "colPRPDescription";
            // 
            // colRemark
            // 
            resources.ApplyResources(this.colRemark, "colRemark");
            this.colRemark.FieldName = "Remark";
            this.colRemark.Name = "colRemark";
            // 
            // colPRPSummary
            // 
            resources.ApplyResources(this.colPRPSummary, "colPRPSummary");
            this.colPRPSummary.FieldName = "Summary";
            this.colPRPSummary.Name = "colPRPSummary";
            this.colPRPSummary.OptionsColumn.ReadOnly = true;
            // 
            // colPRPRequestDate
            // 
            resources.ApplyResources(this.colPRPRequestDate, "colPRPRequestDate");
            this.colPRPRequestDate.FieldName = "CreatedTimeStamp";
            this.colPRPRequestDate.Name = "colPRPRequestDate";
            this.colPRPRequestDate.OptionsColumn.AllowEdit = false;
            this.colPRPRequestDate.OptionsColumn.ReadOnly = true;
            // 
            // colPRPIsAllowOPEdit
            // 
            resources.ApplyResources(this.colPRPIsAllowOPEdit, "colPRPIsAllowOPEdit");
            this.colPRPIsAllowOPEdit.FieldName = "IsAllowOPEdit";
            this.colPRPIsAllowOPEdit.Name = "colPRPIsAllowOPEdit";
            this.colPRPIsAllowOPEdit.OptionsColumn.ReadOnly = true;
            this.colPRPIsAllowOPEdit.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemLookUpEdit4
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit4, "repositoryItemLookUpEdit4");
            this.repositoryItemLookUpEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit4.Buttons"))))});
            this.repositoryItemLookUpEdit4.Name = "repositoryItemLookUpEdit4";
            // 
            // sbtnPurchaseRequest
            // 
            resources.ApplyResources(this.sbtnPurchaseRequest, "sbtnPurchaseRequest");
            this.sbtnPurchaseRequest.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnPurchaseRequest.Name = "sbtnPurchaseRequest";
            this.sbtnPurchaseRequest.Click += new System.EventHandler(this.sbtnPurchaseRequest_Click);
            // 
            // xtratabDRP
            // 
            this.xtratabDRP.Controls.Add(this.sbtnDRPCancel);
            this.xtratabDRP.Controls.Add(this.sbtnDRPDel);
            this.xtratabDRP.Controls.Add(this.sbtnDRPAdd);
            this.xtratabDRP.Controls.Add(this.gridctrDRP);
            this.xtratabDRP.Controls.Add(this.sbtnDeliveryRequest);
            this.xtratabDRP.Name = "xtratabDRP";
            resources.ApplyResources(this.xtratabDRP, "xtratabDRP");
            // 
            // sbtnDRPCancel
            // 
            this.sbtnDRPCancel.ImageIndex = 2;
            this.sbtnDRPCancel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnDRPCancel, "sbtnDRPCancel");
            this.sbtnDRPCancel.Name = "sbtnDRPCancel";
            this.sbtnDRPCancel.TabStop = false;
            this.sbtnDRPCancel.Click += new System.EventHandler(this.sbtnDRPCancel_Click);
            // 
            // sbtnDRPDel
            // 
            this.sbtnDRPDel.ImageIndex = 1;
            this.sbtnDRPDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnDRPDel, "sbtnDRPDel");
            this.sbtnDRPDel.Name = "sbtnDRPDel";
            this.sbtnDRPDel.TabStop = false;
            this.sbtnDRPDel.Click += new System.EventHandler(this.sbtnDRPDel_Click);
            // 
            // sbtnDRPAdd
            // 
            this.sbtnDRPAdd.ImageIndex = 0;
            this.sbtnDRPAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnDRPAdd, "sbtnDRPAdd");
            this.sbtnDRPAdd.Name = "sbtnDRPAdd";
            this.sbtnDRPAdd.TabStop = false;
            this.sbtnDRPAdd.Click += new System.EventHandler(this.sbtnDRPAdd_Click);
            // 
            // gridctrDRP
            // 
            resources.ApplyResources(this.gridctrDRP, "gridctrDRP");
            this.gridctrDRP.MainView = this.gvDRP;
            this.gridctrDRP.Name = "gridctrDRP";
            this.gridctrDRP.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit_DRPDebtor,
            this.repositoryItemLookUpEdit_UOM});
            this.gridctrDRP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDRP});
            // 
            // gvDRP
            // 
            this.gvDRP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDRPDebtor,
            this.colDRPUOM,
            this.colDRPQty,
            this.colDRPRemark,
            this.colDRPSummary,
            this.colDRPRequestDate,
            this.colDRPIsAllowOPEdit});
            this.gvDRP.GridControl = this.gridctrDRP;
            this.gvDRP.Name = "gvDRP";
            this.gvDRP.OptionsCustomization.AllowFilter = false;
            this.gvDRP.OptionsView.ShowGroupPanel = false;
            this.gvDRP.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gvDRP_ShowingEditor);
            this.gvDRP.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDRP_FocusedRowChanged);
            this.gvDRP.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvDRP_FocusedColumnChanged);
            // 
            // colDRPDebtor
            // 
            resources.ApplyResources(this.colDRPDebtor, "colDRPDebtor");
            this.colDRPDebtor.ColumnEdit = this.repositoryItemLookUpEdit_DRPDebtor;
            this.colDRPDebtor.FieldName = "DebtorCode";
            this.colDRPDebtor.Name = "colDRPDebtor";
            this.colDRPDebtor.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEdit_DRPDebtor
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_DRPDebtor, "repositoryItemLookUpEdit_DRPDebtor");
            this.repositoryItemLookUpEdit_DRPDebtor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_DRPDebtor.Buttons"))))});
            this.repositoryItemLookUpEdit_DRPDebtor.Name = "repositoryItemLookUpEdit_DRPDebtor";
            // 
            // colDRPUOM
            // 
            resources.ApplyResources(this.colDRPUOM, "colDRPUOM");
            this.colDRPUOM.ColumnEdit = this.repositoryItemLookUpEdit_UOM;
            this.colDRPUOM.FieldName = "DeliveryUOM";
            this.colDRPUOM.Name = "colDRPUOM";
            // 
            // repositoryItemLookUpEdit_UOM
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_UOM, "repositoryItemLookUpEdit_UOM");
            this.repositoryItemLookUpEdit_UOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_UOM.Buttons"))))});
            this.repositoryItemLookUpEdit_UOM.Name = "repositoryItemLookUpEdit_UOM";
            // 
            // colDRPQty
            // 
            resources.ApplyResources(this.colDRPQty, "colDRPQty");
            this.colDRPQty.FieldName = "DeliveryQty";
            this.colDRPQty.Name = "colDRPQty";
            // 
            // colDRPRemark
            // 
            resources.ApplyResources(this.colDRPRemark, "colDRPRemark");
            this.colDRPRemark.FieldName = "Remark";
            this.colDRPRemark.Name = "colDRPRemark";
            // 
            // colDRPSummary
            // 
            resources.ApplyResources(this.colDRPSummary, "colDRPSummary");
            this.colDRPSummary.FieldName = "Summary";
            this.colDRPSummary.Name = "colDRPSummary";
            this.colDRPSummary.OptionsColumn.ReadOnly = true;
            // 
            // colDRPRequestDate
            // 
            resources.ApplyResources(this.colDRPRequestDate, "colDRPRequestDate");
            this.colDRPRequestDate.FieldName = "CreatedTimeStamp";
            this.colDRPRequestDate.Name = "colDRPRequestDate";
            this.colDRPRequestDate.OptionsColumn.AllowEdit = false;
            this.colDRPRequestDate.OptionsColumn.ReadOnly = true;
            // 
            // colDRPIsAllowOPEdit
            // 
            resources.ApplyResources(this.colDRPIsAllowOPEdit, "colDRPIsAllowOPEdit");
            this.colDRPIsAllowOPEdit.FieldName = "IsAllowOPEdit";
            this.colDRPIsAllowOPEdit.Name = "colDRPIsAllowOPEdit";
            this.colDRPIsAllowOPEdit.OptionsColumn.AllowEdit = false;
            this.colDRPIsAllowOPEdit.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // sbtnDeliveryRequest
            // 
            resources.ApplyResources(this.sbtnDeliveryRequest, "sbtnDeliveryRequest");
            this.sbtnDeliveryRequest.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnDeliveryRequest.Name = "sbtnDeliveryRequest";
            this.sbtnDeliveryRequest.Click += new System.EventHandler(this.sbtnDeliveryRequest_Click);
            // 
            // xtratabAORP
            // 
            this.xtratabAORP.Controls.Add(this.sbtnAORPCancel);
            this.xtratabAORP.Controls.Add(this.sbtnAORPDel);
            this.xtratabAORP.Controls.Add(this.sbtnAORPAdd);
            this.xtratabAORP.Controls.Add(this.gridctrAORP);
            this.xtratabAORP.Controls.Add(this.sbtnAORPRequest);
            this.xtratabAORP.Name = "xtratabAORP";
            resources.ApplyResources(this.xtratabAORP, "xtratabAORP");
            // 
            // sbtnAORPCancel
            // 
            this.sbtnAORPCancel.ImageIndex = 2;
            this.sbtnAORPCancel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAORPCancel, "sbtnAORPCancel");
            this.sbtnAORPCancel.Name = "sbtnAORPCancel";
            this.sbtnAORPCancel.TabStop = false;
            this.sbtnAORPCancel.Click += new System.EventHandler(this.sbtnAORPCancel_Click);
            // 
            // sbtnAORPDel
            // 
            this.sbtnAORPDel.ImageIndex = 1;
            this.sbtnAORPDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAORPDel, "sbtnAORPDel");
            this.sbtnAORPDel.Name = "sbtnAORPDel";
            this.sbtnAORPDel.TabStop = false;
            this.sbtnAORPDel.Click += new System.EventHandler(this.sbtnAORPDel_Click);
            // 
            // sbtnAORPAdd
            // 
            this.sbtnAORPAdd.ImageIndex = 0;
            this.sbtnAORPAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAORPAdd, "sbtnAORPAdd");
            this.sbtnAORPAdd.Name = "sbtnAORPAdd";
            this.sbtnAORPAdd.TabStop = false;
            this.sbtnAORPAdd.Click += new System.EventHandler(this.sbtnAORPAdd_Click);
            // 
            // gridctrAORP
            // 
            resources.ApplyResources(this.gridctrAORP, "gridctrAORP");
            this.gridctrAORP.MainView = this.gvAORP;
            this.gridctrAORP.Name = "gridctrAORP";
            this.gridctrAORP.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemLookUpEdit2});
            this.gridctrAORP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAORP});
            // 
            // gvAORP
            // 
            this.gvAORP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAORPRequestQty,
            this.colAORPDescription,
            this.colAORRemark,
            this.colAORSummary,
            this.colAORPRequestDate});
            this.gvAORP.GridControl = this.gridctrAORP;
            this.gvAORP.Name = "gvAORP";
            this.gvAORP.OptionsCustomization.AllowFilter = false;
            this.gvAORP.OptionsCustomization.AllowSort = false;
            this.gvAORP.OptionsView.ShowGroupPanel = false;
            this.gvAORP.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gvAORP_ShowingEditor);
            this.gvAORP.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvAORP_FocusedRowChanged);
            // 
            // colAORPRequestQty
            // 
            resources.ApplyResources(this.colAORPRequestQty, "colAORPRequestQty");
            this.colAORPRequestQty.FieldName = "RequestQty";
            this.colAORPRequestQty.Name = "colAORPRequestQty";
            // 
            // colAORPDescription
            // 
            resources.ApplyResources(this.colAORPDescription, "colAORPDescription");
            this.colAORPDescription.FieldName = "Description";
            this.colAORPDescription.Name = "colAORPDescription";
            // 
            // colAORRemark
            // 
            resources.ApplyResources(this.colAORRemark, "colAORRemark");
            this.colAORRemark.FieldName = "Remark";
            this.colAORRemark.Name = "colAORRemark";
            // 
            // colAORSummary
            // 
            resources.ApplyResources(this.colAORSummary, "colAORSummary");
            this.colAORSummary.FieldName = "Summary";
            this.colAORSummary.Name = "colAORSummary";
            this.colAORSummary.OptionsColumn.ReadOnly = true;
            // 
            // colAORPRequestDate
            // 
            resources.ApplyResources(this.colAORPRequestDate, "colAORPRequestDate");
            this.colAORPRequestDate.FieldName = "CreatedTimeStamp";
            this.colAORPRequestDate.Name = "colAORPRequestDate";
            this.colAORPRequestDate.OptionsColumn.AllowEdit = false;
            this.colAORPRequestDate.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // repositoryItemLookUpEdit2
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit2, "repositoryItemLookUpEdit2");
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit2.Buttons"))))});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            // 
            // sbtnAORPRequest
            // 
            resources.ApplyResources(this.sbtnAORPRequest, "sbtnAORPRequest");
            this.sbtnAORPRequest.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnAORPRequest.Name = "sbtnAORPRequest";
            this.sbtnAORPRequest.Click += new System.EventHandler(this.SbtnAORPRequest_Click);
            // 
            // xtratabStockStatus
            // 
            this.xtratabStockStatus.Controls.Add(this.ucStockStatus);
            this.xtratabStockStatus.Name = "xtratabStockStatus";
            resources.ApplyResources(this.xtratabStockStatus, "xtratabStockStatus");
            // 
            // ucStockStatus
            // 
            resources.ApplyResources(this.ucStockStatus, "ucStockStatus");
            this.ucStockStatus.ItemRowFilter = "";
            this.ucStockStatus.Name = "ucStockStatus";
            // 
            // xtratabStockStatusWithDetail
            // 
            this.xtratabStockStatusWithDetail.Controls.Add(this.ucStockStatuswithDetail);
            this.xtratabStockStatusWithDetail.Name = "xtratabStockStatusWithDetail";
            resources.ApplyResources(this.xtratabStockStatusWithDetail, "xtratabStockStatusWithDetail");
            // 
            // ucStockStatuswithDetail
            // 
            resources.ApplyResources(this.ucStockStatuswithDetail, "ucStockStatuswithDetail");
            this.ucStockStatuswithDetail.ItemRowFilter = "";
            this.ucStockStatuswithDetail.Name = "ucStockStatuswithDetail";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pnMiddle);
            this.panelControl1.Controls.Add(this.pnTop);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.chkedtShowNotEnoughBalance);
            this.pnTop.Controls.Add(this.chkedtShowOutstandingOnly);
            this.pnTop.Controls.Add(this.txtTo);
            this.pnTop.Controls.Add(this.label4);
            this.pnTop.Controls.Add(this.txtDebtor);
            this.pnTop.Controls.Add(this.label3);
            this.pnTop.Controls.Add(this.dateedtDocDate);
            this.pnTop.Controls.Add(this.label2);
            this.pnTop.Controls.Add(this.txtDocNo);
            this.pnTop.Controls.Add(this.label1);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // chkedtShowNotEnoughBalance
            // 
            resources.ApplyResources(this.chkedtShowNotEnoughBalance, "chkedtShowNotEnoughBalance");
            this.chkedtShowNotEnoughBalance.Name = "chkedtShowNotEnoughBalance";
            this.chkedtShowNotEnoughBalance.Properties.Caption = resources.GetString("chkedtShowNotEnoughBalance.Properties.Caption");
            this.chkedtShowNotEnoughBalance.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkedtFilterOutstanding_EditValueChanging);
            // 
            // chkedtShowOutstandingOnly
            // 
            resources.ApplyResources(this.chkedtShowOutstandingOnly, "chkedtShowOutstandingOnly");
            this.chkedtShowOutstandingOnly.Name = "chkedtShowOutstandingOnly";
            this.chkedtShowOutstandingOnly.Properties.Caption = resources.GetString("chkedtShowOutstandingOnly.Properties.Caption");
            this.chkedtShowOutstandingOnly.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkedtFilterOutstanding_EditValueChanging);
            // 
            // txtTo
            // 
            resources.ApplyResources(this.txtTo, "txtTo");
            this.txtTo.Name = "txtTo";
            this.txtTo.Properties.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtDebtor
            // 
            resources.ApplyResources(this.txtDebtor, "txtDebtor");
            this.txtDebtor.Name = "txtDebtor";
            this.txtDebtor.Properties.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dateedtDocDate
            // 
            resources.ApplyResources(this.dateedtDocDate, "dateedtDocDate");
            this.dateedtDocDate.Name = "dateedtDocDate";
            this.dateedtDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtDocDate.Properties.Buttons"))))});
            this.dateedtDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtDocDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateedtDocDate.Properties.ReadOnly = true;
            this.dateedtDocDate.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.dateedtDocDate_QueryPopUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtDocNo
            // 
            resources.ApplyResources(this.txtDocNo, "txtDocNo");
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.Properties.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barstaticStatus,
            this.barstaticSummary,
            this.barSubItemAutoGenerate,
            this.barbtnAutoGenPrp,
            this.barbtnAutoGenDrp});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            this.barManager1.StatusBar = this.bar1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barstaticStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.barstaticSummary, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barstaticStatus
            // 
            this.barstaticStatus.Id = 0;
            this.barstaticStatus.Name = "barstaticStatus";
            this.barstaticStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barstaticSummary
            // 
            this.barstaticSummary.Id = 1;
            this.barstaticSummary.Name = "barstaticSummary";
            this.barstaticSummary.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 2";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemAutoGenerate)});
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItemAutoGenerate
            // 
            resources.ApplyResources(this.barSubItemAutoGenerate, "barSubItemAutoGenerate");
            this.barSubItemAutoGenerate.Id = 2;
            this.barSubItemAutoGenerate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAutoGenPrp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAutoGenDrp)});
            this.barSubItemAutoGenerate.Name = "barSubItemAutoGenerate";
            // 
            // barbtnAutoGenPrp
            // 
            resources.ApplyResources(this.barbtnAutoGenPrp, "barbtnAutoGenPrp");
            this.barbtnAutoGenPrp.Id = 3;
            this.barbtnAutoGenPrp.Name = "barbtnAutoGenPrp";
            this.barbtnAutoGenPrp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAutoGenPrp_ItemClick);
            // 
            // barbtnAutoGenDrp
            // 
            resources.ApplyResources(this.barbtnAutoGenDrp, "barbtnAutoGenDrp");
            this.barbtnAutoGenDrp.Id = 4;
            this.barbtnAutoGenDrp.Name = "barbtnAutoGenDrp";
            this.barbtnAutoGenDrp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAutoGenDrp_ItemClick);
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
            this.panelHeader1.HelpTopicId = "Sales_Order_Processing2.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormSOProcessing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormSOProcessing";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormOrderProcessing_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormOrderProcessing_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOrderProcessing_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrSalesOrderProcessing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSalesOrderProcessing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_LongDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transferable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_PrintOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_PurchaseStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_DeliveryStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_AssemblyStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottom2)).EndInit();
            this.pnMiddleBottom2.ResumeLayout(false);
            this.pnMiddleBottom2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssemblyRequestQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAssemblyStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPurchaseRequestQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDeliveryRequestQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtDeliveryStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOnHandQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutstandingQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvailableQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFOC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmallestUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottom)).EndInit();
            this.pnMiddleBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtratabPRP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_PRPCreditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).EndInit();
            this.xtratabDRP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrDRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_DRPDebtor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).EndInit();
            this.xtratabAORP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAORP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAORP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            this.xtratabStockStatus.ResumeLayout(false);
            this.xtratabStockStatusWithDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowNotEnoughBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowOutstandingOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraGrid.GridControl gridctrSalesOrderProcessing;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSalesOrderProcessing;
        private DevExpress.XtraGrid.Columns.GridColumn colSODtlKey;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colYourPONo;
        private DevExpress.XtraGrid.Columns.GridColumn colYourPODate;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferable;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Transferable;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintOut;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_PrintOut;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit_LongDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colAddToSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocDtlKey;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colNumbering;
        private DevExpress.XtraGrid.Columns.GridColumn colMainItem;
        private DevExpress.XtraGrid.Columns.GridColumn ColLocalSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUserUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstandingQty; private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalDeliveryRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalPurchaseRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseStatus;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.TextEdit txtSmallestUom;
        private System.Windows.Forms.Label label20;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_PurchaseStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_DeliveryStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colStockStatus;
        private DevExpress.XtraEditors.PanelControl pnMiddleBottom2;
        private System.Windows.Forms.Label lblTotalAssemblyRequestQty;
        private DevExpress.XtraEditors.LookUpEdit luedtAssemblyStatus;
        private System.Windows.Forms.Label lblAssemblyStatus;
        private System.Windows.Forms.Label label17;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAssemblyRequestQty;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colAssemblyStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_AssemblyStatus;
        private System.Windows.Forms.Label lblLocation;
        private DevExpress.XtraEditors.TextEdit txtDesc;
        private DevExpress.XtraEditors.TextEdit txtItemCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.TextEdit txtLocation;
        private DevExpress.XtraEditors.TextEdit txtUom;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.TextEdit txtQty;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.TextEdit txtTotalQty;
        private DevExpress.XtraEditors.TextEdit txtPurchaseRequestQty;
        private DevExpress.XtraEditors.TextEdit txtTotalDeliveryRequestQty;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraGrid.Columns.GridColumn colStockStatusID;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.TextEdit txtOutstandingQty;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TextEdit txtAssemblyRequestQty;
        private DevExpress.XtraEditors.DateEdit dateedtDocDate;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtDocNo;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtAvailableQty;
        private DevExpress.XtraEditors.TextEdit txtFOC;
        private System.Windows.Forms.Label label19;
        private DevExpress.XtraEditors.TextEdit txtStockStatus;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.TextEdit txtTo;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit txtDebtor;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit txtOnHandQty;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraEditors.TextEdit txtDeliveryDate;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.Label label18;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;
        private DevExpress.XtraEditors.PanelControl pnMiddleBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtratabPRP;
        private DevExpress.XtraEditors.SimpleButton sbtnPRPCancel;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnPRPDel;
        private DevExpress.XtraEditors.SimpleButton sbtnPRPAdd;
        private DevExpress.XtraGrid.GridControl gridctrPRP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPRP;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPCreditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_PRPCreditor;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRequestUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRequestDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit4;
        private DevExpress.XtraEditors.SimpleButton sbtnPurchaseRequest;
        private DevExpress.XtraTab.XtraTabPage xtratabDRP;
        private DevExpress.XtraEditors.SimpleButton sbtnDRPCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnDRPDel;
        private DevExpress.XtraEditors.SimpleButton sbtnDRPAdd;
        private DevExpress.XtraGrid.GridControl gridctrDRP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDRP;
        private DevExpress.XtraGrid.Columns.GridColumn colDRPDebtor;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_DRPDebtor;
        private DevExpress.XtraGrid.Columns.GridColumn colDRPUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_UOM;
        private DevExpress.XtraGrid.Columns.GridColumn colDRPQty;
        private DevExpress.XtraGrid.Columns.GridColumn colDRPRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colDRPSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colDRPRequestDate;
        private DevExpress.XtraEditors.SimpleButton sbtnDeliveryRequest;
        private DevExpress.XtraTab.XtraTabPage xtratabAORP;
        private DevExpress.XtraEditors.SimpleButton sbtnAORPCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnAORPDel;
        private DevExpress.XtraEditors.SimpleButton sbtnAORPAdd;
        private DevExpress.XtraGrid.GridControl gridctrAORP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAORP;
        private DevExpress.XtraGrid.Columns.GridColumn colAORPRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAORPDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colAORRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colAORSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colAORPRequestDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.SimpleButton sbtnAORPRequest;
        private DevExpress.XtraTab.XtraTabPage xtratabStockStatus;
        private Stock.StockStatus.UCStockStatus ucStockStatus;
        private DevExpress.XtraTab.XtraTabPage xtratabStockStatusWithDetail;
        private Stock.StockStatus.UCStockStatus ucStockStatuswithDetail;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraEditors.CheckEdit chkedtShowNotEnoughBalance;
        private DevExpress.XtraEditors.CheckEdit chkedtShowOutstandingOnly;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarStaticItem barstaticStatus;
        private DevExpress.XtraBars.BarStaticItem barstaticSummary;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsBOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsBOM;
        private DevExpress.XtraBars.BarSubItem barSubItemAutoGenerate;
        private DevExpress.XtraBars.BarButtonItem barbtnAutoGenPrp;
        private DevExpress.XtraBars.BarButtonItem barbtnAutoGenDrp;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPIsAllowOPEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colDRPIsAllowOPEdit;
    }
}
