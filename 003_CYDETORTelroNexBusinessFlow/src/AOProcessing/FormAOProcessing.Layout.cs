namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
    public partial class FormAOProcessing : DevExpress.XtraEditors.XtraForm
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAOProcessing));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridctrAOProcessing = new DevExpress.XtraGrid.GridControl();
            this.gvAOProcessing = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumbering = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsBOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsBOM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit_LongDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverheadCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotalCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocDtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_PrintOut = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSmallestUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalPurchaseRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAssemblyRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockStatusID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_PurchaseStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAssemblyStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_AssemblyStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit_Transferable = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit_IsCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemLookUpEdit_DeliveryStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.xtratabctr1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtratabMaster = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.xtratabctrMaster = new DevExpress.XtraTab.XtraTabControl();
            this.xtratabARProcessing = new DevExpress.XtraTab.XtraTabPage();
            this.sbtnAOPCancel = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.sbtnAOPDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAOPAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrARP = new DevExpress.XtraGrid.GridControl();
            this.gvARP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAsmOPRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAsmOPDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAsmOPRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAsmOPSummary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAsmOPRequestDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.sbtnAOPRequest = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose1 = new DevExpress.XtraEditors.SimpleButton();
            this.pnMiddleBottomMaster = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.luedtAsmOStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.txtTotalAsmOQty = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.label9 = new System.Windows.Forms.Label();
            this.txtOutstandingQty = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.txtOnHandQty = new DevExpress.XtraEditors.TextEdit();
            this.txtStockStatus = new DevExpress.XtraEditors.TextEdit();
            this.label28 = new System.Windows.Forms.Label();
            this.txtAvailableQty = new DevExpress.XtraEditors.TextEdit();
            this.label29 = new System.Windows.Forms.Label();
            this.txtQty = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtProject = new DevExpress.XtraEditors.TextEdit();
            this.lblBatch = new System.Windows.Forms.Label();
            this.txtLocation = new DevExpress.XtraEditors.TextEdit();
            this.txtNetTotal = new DevExpress.XtraEditors.TextEdit();
            this.label23 = new System.Windows.Forms.Label();
            this.txtDeptNo = new DevExpress.XtraEditors.TextEdit();
            this.lblProject = new System.Windows.Forms.Label();
            this.lblDeptNo = new System.Windows.Forms.Label();
            this.txtBatch = new DevExpress.XtraEditors.TextEdit();
            this.xtratabDetail = new DevExpress.XtraTab.XtraTabPage();
            this.pnMiddleBottom = new DevExpress.XtraEditors.PanelControl();
            this.xtratabctrDetail = new DevExpress.XtraTab.XtraTabControl();
            this.xtratabPRP = new DevExpress.XtraTab.XtraTabPage();
            this.sbtnPRPCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPRPDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPRPAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrPRP = new DevExpress.XtraGrid.GridControl();
            this.gvPRP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPRPCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPRequestUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPSummary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPRPRequestDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsAllowOPEdit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.sbtnPurchaseRequest = new DevExpress.XtraEditors.SimpleButton();
            this.xtratabAORP = new DevExpress.XtraTab.XtraTabPage();
            this.sbtnAORPCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAORPDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAORPAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrAORP = new DevExpress.XtraGrid.GridControl();
            this.gvAORP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colASMRequestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colASMDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colASMRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colASMSummary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colASMRequestDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.sbtnAORPRequest = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose2 = new DevExpress.XtraEditors.SimpleButton();
            this.pnMiddleBottomDetail = new DevExpress.XtraEditors.PanelControl();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.luedtAORStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.luedtPurchaseStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPurchaseRequestQty = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalAORequestQty = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.txtDetailOutstandingQty = new DevExpress.XtraEditors.TextEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtDetailOnHandQty = new DevExpress.XtraEditors.TextEdit();
            this.txtDetailStockStatus = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.txtDetailAvailableQty = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.txtDetailQty = new DevExpress.XtraEditors.TextEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.txtDetailDesc = new DevExpress.XtraEditors.TextEdit();
            this.txtDetailItemCode = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.xtratabStockStatus = new DevExpress.XtraTab.XtraTabPage();
            this.ucStockStatus = new CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus();
            this.xtratabStockStatuswithDetail = new DevExpress.XtraTab.XtraTabPage();
            this.ucStockStatuswithDetail = new CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowOutstandingOnly = new DevExpress.XtraEditors.CheckEdit();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.txtItemCode = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.dateedtDocDate = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDocNo = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barstaticStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barstaticSummary = new DevExpress.XtraBars.BarStaticItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAOProcessing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAOProcessing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsBOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_LongDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_PrintOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_PurchaseStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_AssemblyStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transferable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_DeliveryStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtratabctr1)).BeginInit();
            this.xtratabctr1.SuspendLayout();
            this.xtratabMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtratabctrMaster)).BeginInit();
            this.xtratabctrMaster.SuspendLayout();
            this.xtratabARProcessing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrARP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvARP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottomMaster)).BeginInit();
            this.pnMiddleBottomMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAsmOStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAsmOQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutstandingQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOnHandQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvailableQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBatch.Properties)).BeginInit();
            this.xtratabDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottom)).BeginInit();
            this.pnMiddleBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtratabctrDetail)).BeginInit();
            this.xtratabctrDetail.SuspendLayout();
            this.xtratabPRP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).BeginInit();
            this.xtratabAORP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAORP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAORP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottomDetail)).BeginInit();
            this.pnMiddleBottomDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAORStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPurchaseRequestQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAORequestQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailOutstandingQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailOnHandQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailStockStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailAvailableQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailItemCode.Properties)).BeginInit();
            this.xtratabStockStatus.SuspendLayout();
            this.xtratabStockStatuswithDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowOutstandingOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtDocDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridctrAOProcessing
            // 
            resources.ApplyResources(this.gridctrAOProcessing, "gridctrAOProcessing");
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridctrAOProcessing.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrAOProcessing.MainView = this.gvAOProcessing;
            this.gridctrAOProcessing.Name = "gridctrAOProcessing";
            this.gridctrAOProcessing.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Transferable,
            this.repositoryItemCheckEdit_PrintOut,
            this.repositoryItemButtonEdit_LongDescription,
            this.repositoryItemCheckEdit_IsCheck,
            this.repositoryItemLookUpEdit_PurchaseStatus,
            this.repositoryItemLookUpEdit_DeliveryStatus,
            this.repositoryItemLookUpEdit_AssemblyStatus,
            this.repositoryItemCheckEdit_IsBOM});
            this.gridctrAOProcessing.UseEmbeddedNavigator = true;
            this.gridctrAOProcessing.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAOProcessing});
            // 
            // gvAOProcessing
            // 
            this.gvAOProcessing.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeq,
            this.colNumbering,
            this.colItemCode,
            this.colIsBOM,
            this.colLocation,
            this.colBatchNo,
            this.colDescription,
            this.colFurtherDescription,
            this.colProjNo,
            this.colDeptNo,
            this.colRate,
            this.colQty,
            this.colItemCost,
            this.colOverheadCost,
            this.colSubTotalCost,
            this.colFromDocType,
            this.colFromDocDtlKey,
            this.colRemark,
            this.colPrintOut,
            this.colSmallestUOM,
            this.colOnHandQty,
            this.colAvailableQty,
            this.colTotalPurchaseRequestQty,
            this.colTotalAssemblyRequestQty,
            this.colStockStatus,
            this.colStockStatusID,
            this.colPurchaseStatus,
            this.colAssemblyStatus});
            this.gvAOProcessing.GridControl = this.gridctrAOProcessing;
            this.gvAOProcessing.IndicatorWidth = 5;
            this.gvAOProcessing.Name = "gvAOProcessing";
            this.gvAOProcessing.OptionsCustomization.AllowFilter = false;
            this.gvAOProcessing.OptionsCustomization.AllowSort = false;
            this.gvAOProcessing.OptionsView.RowAutoHeight = true;
            this.gvAOProcessing.OptionsView.ShowGroupPanel = false;
            this.gvAOProcessing.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvAOProcessing.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvAOProcessing_RowCellStyle);
            this.gvAOProcessing.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvAOProcessing_RowStyle);
            this.gvAOProcessing.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvAOProcessing_FocusedRowChanged);
            this.gvAOProcessing.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gvAOProcessing_BeforeLeaveRow);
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
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            this.colLocation.OptionsColumn.ReadOnly = true;
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            this.colBatchNo.OptionsColumn.AllowEdit = false;
            this.colBatchNo.OptionsColumn.ReadOnly = true;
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
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons"))), resources.GetString("repositoryItemButtonEdit_LongDescription.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemButtonEdit_LongDescription.Buttons8"), ((object)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons9"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_LongDescription.Buttons11"))))});
            this.repositoryItemButtonEdit_LongDescription.DisplayFormat.FormatString = "BLOB";
            this.repositoryItemButtonEdit_LongDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemButtonEdit_LongDescription.Name = "repositoryItemButtonEdit_LongDescription";
            this.repositoryItemButtonEdit_LongDescription.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit_LongDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditlongDescription_ButtonClick);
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
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            this.colRate.OptionsColumn.ReadOnly = true;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            this.colQty.OptionsColumn.ReadOnly = true;
            // 
            // colItemCost
            // 
            resources.ApplyResources(this.colItemCost, "colItemCost");
            this.colItemCost.FieldName = "ItemCost";
            this.colItemCost.Name = "colItemCost";
            this.colItemCost.OptionsColumn.AllowEdit = false;
            this.colItemCost.OptionsColumn.ReadOnly = true;
            // 
            // colOverheadCost
            // 
            resources.ApplyResources(this.colOverheadCost, "colOverheadCost");
            this.colOverheadCost.FieldName = "OverheadCost";
            this.colOverheadCost.Name = "colOverheadCost";
            this.colOverheadCost.OptionsColumn.AllowEdit = false;
            this.colOverheadCost.OptionsColumn.ReadOnly = true;
            // 
            // colSubTotalCost
            // 
            resources.ApplyResources(this.colSubTotalCost, "colSubTotalCost");
            this.colSubTotalCost.FieldName = "SubTotalCost";
            this.colSubTotalCost.Name = "colSubTotalCost";
            this.colSubTotalCost.OptionsColumn.AllowEdit = false;
            this.colSubTotalCost.OptionsColumn.ReadOnly = true;
            // 
            // colFromDocType
            // 
            resources.ApplyResources(this.colFromDocType, "colFromDocType");
            this.colFromDocType.FieldName = "FromDocType";
            this.colFromDocType.Name = "colFromDocType";
            this.colFromDocType.OptionsColumn.AllowEdit = false;
            this.colFromDocType.OptionsColumn.ReadOnly = true;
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
            // colRemark
            // 
            resources.ApplyResources(this.colRemark, "colRemark");
            this.colRemark.FieldName = "Remark";
            this.colRemark.Name = "colRemark";
            this.colRemark.OptionsColumn.AllowEdit = false;
            this.colRemark.OptionsColumn.ReadOnly = true;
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
            // colSmallestUOM
            // 
            resources.ApplyResources(this.colSmallestUOM, "colSmallestUOM");
            this.colSmallestUOM.FieldName = "SmallestUOM";
            this.colSmallestUOM.Name = "colSmallestUOM";
            this.colSmallestUOM.OptionsColumn.AllowEdit = false;
            this.colSmallestUOM.OptionsColumn.ReadOnly = true;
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
            // repositoryItemCheckEdit_Transferable
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Transferable, "repositoryItemCheckEdit_Transferable");
            this.repositoryItemCheckEdit_Transferable.Name = "repositoryItemCheckEdit_Transferable";
            this.repositoryItemCheckEdit_Transferable.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Transferable.ValueChecked = "T";
            this.repositoryItemCheckEdit_Transferable.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit_IsCheck
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_IsCheck, "repositoryItemCheckEdit_IsCheck");
            this.repositoryItemCheckEdit_IsCheck.Name = "repositoryItemCheckEdit_IsCheck";
            this.repositoryItemCheckEdit_IsCheck.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_IsCheck.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsCheck.ValueUnchecked = "F";
            // 
            // repositoryItemLookUpEdit_DeliveryStatus
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_DeliveryStatus, "repositoryItemLookUpEdit_DeliveryStatus");
            this.repositoryItemLookUpEdit_DeliveryStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_DeliveryStatus.Buttons"))))});
            this.repositoryItemLookUpEdit_DeliveryStatus.Name = "repositoryItemLookUpEdit_DeliveryStatus";
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.splitterControl1);
            this.pnMiddle.Controls.Add(this.gridctrAOProcessing);
            this.pnMiddle.Controls.Add(this.panelControl9);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panelControl9
            // 
            this.panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl9.Controls.Add(this.sbtnRefresh);
            this.panelControl9.Controls.Add(this.xtratabctr1);
            resources.ApplyResources(this.panelControl9, "panelControl9");
            this.panelControl9.Name = "panelControl9";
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
            // xtratabctr1
            // 
            resources.ApplyResources(this.xtratabctr1, "xtratabctr1");
            this.xtratabctr1.Name = "xtratabctr1";
            this.xtratabctr1.SelectedTabPage = this.xtratabMaster;
            this.xtratabctr1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtratabMaster,
            this.xtratabDetail,
            this.xtratabStockStatus,
            this.xtratabStockStatuswithDetail});
            this.xtratabctr1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtratabctr1_SelectedPageChanged);
            // 
            // xtratabMaster
            // 
            this.xtratabMaster.Controls.Add(this.panelControl3);
            this.xtratabMaster.Controls.Add(this.pnMiddleBottomMaster);
            this.xtratabMaster.Name = "xtratabMaster";
            resources.ApplyResources(this.xtratabMaster, "xtratabMaster");
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.xtratabctrMaster);
            this.panelControl3.Controls.Add(this.panelControl4);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // xtratabctrMaster
            // 
            resources.ApplyResources(this.xtratabctrMaster, "xtratabctrMaster");
            this.xtratabctrMaster.Name = "xtratabctrMaster";
            this.xtratabctrMaster.SelectedTabPage = this.xtratabARProcessing;
            this.xtratabctrMaster.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtratabARProcessing});
            // 
            // xtratabARProcessing
            // 
            this.xtratabARProcessing.Controls.Add(this.sbtnAOPCancel);
            this.xtratabARProcessing.Controls.Add(this.sbtnAOPDel);
            this.xtratabARProcessing.Controls.Add(this.sbtnAOPAdd);
            this.xtratabARProcessing.Controls.Add(this.gridctrARP);
            this.xtratabARProcessing.Controls.Add(this.sbtnAOPRequest);
            this.xtratabARProcessing.Name = "xtratabARProcessing";
            resources.ApplyResources(this.xtratabARProcessing, "xtratabARProcessing");
            // 
            // sbtnAOPCancel
            // 
            this.sbtnAOPCancel.ImageIndex = 2;
            this.sbtnAOPCancel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAOPCancel, "sbtnAOPCancel");
            this.sbtnAOPCancel.Name = "sbtnAOPCancel";
            this.sbtnAOPCancel.TabStop = false;
            this.sbtnAOPCancel.Click += new System.EventHandler(this.sbtnAOPCancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // sbtnAOPDel
            // 
            this.sbtnAOPDel.ImageIndex = 1;
            this.sbtnAOPDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAOPDel, "sbtnAOPDel");
            this.sbtnAOPDel.Name = "sbtnAOPDel";
            this.sbtnAOPDel.TabStop = false;
            this.sbtnAOPDel.Click += new System.EventHandler(this.sbtnARPDel_Click);
            // 
            // sbtnAOPAdd
            // 
            this.sbtnAOPAdd.ImageIndex = 0;
            this.sbtnAOPAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAOPAdd, "sbtnAOPAdd");
            this.sbtnAOPAdd.Name = "sbtnAOPAdd";
            this.sbtnAOPAdd.TabStop = false;
            this.sbtnAOPAdd.Click += new System.EventHandler(this.sbtnARPAdd_Click);
            // 
            // gridctrARP
            // 
            resources.ApplyResources(this.gridctrARP, "gridctrARP");
            this.gridctrARP.MainView = this.gvARP;
            this.gridctrARP.Name = "gridctrARP";
            this.gridctrARP.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit6,
            this.repositoryItemLookUpEdit7});
            this.gridctrARP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvARP});
            // 
            // gvARP
            // 
            this.gvARP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAsmOPRequestQty,
            this.colAsmOPDesc,
            this.colAsmOPRemark,
            this.colAsmOPSummary,
            this.colAsmOPRequestDate});
            this.gvARP.GridControl = this.gridctrARP;
            this.gvARP.Name = "gvARP";
            this.gvARP.OptionsCustomization.AllowFilter = false;
            this.gvARP.OptionsCustomization.AllowSort = false;
            this.gvARP.OptionsView.ShowGroupPanel = false;
            this.gvARP.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gvARP_ShowingEditor);
            this.gvARP.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvARP_FocusedRowChanged);
            // 
            // colAsmOPRequestQty
            // 
            resources.ApplyResources(this.colAsmOPRequestQty, "colAsmOPRequestQty");
            this.colAsmOPRequestQty.FieldName = "RequestQty";
            this.colAsmOPRequestQty.Name = "colAsmOPRequestQty";
            // 
            // colAsmOPDesc
            // 
            resources.ApplyResources(this.colAsmOPDesc, "colAsmOPDesc");
            this.colAsmOPDesc.FieldName = "Description";
            this.colAsmOPDesc.Name = "colAsmOPDesc";
            // 
            // colAsmOPRemark
            // 
            resources.ApplyResources(this.colAsmOPRemark, "colAsmOPRemark");
            this.colAsmOPRemark.FieldName = "Remark";
            this.colAsmOPRemark.Name = "colAsmOPRemark";
            // 
            // colAsmOPSummary
            // 
            resources.ApplyResources(this.colAsmOPSummary, "colAsmOPSummary");
            this.colAsmOPSummary.FieldName = "Summary";
            this.colAsmOPSummary.Name = "colAsmOPSummary";
            this.colAsmOPSummary.OptionsColumn.ReadOnly = true;
            // 
            // colAsmOPRequestDate
            // 
            resources.ApplyResources(this.colAsmOPRequestDate, "colAsmOPRequestDate");
            this.colAsmOPRequestDate.FieldName = "CreatedTimeStamp";
            this.colAsmOPRequestDate.Name = "colAsmOPRequestDate";
            this.colAsmOPRequestDate.OptionsColumn.AllowEdit = false;
            this.colAsmOPRequestDate.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEdit6
            // 
            this.repositoryItemLookUpEdit6.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemLookUpEdit6, "repositoryItemLookUpEdit6");
            this.repositoryItemLookUpEdit6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit6.Buttons"))))});
            this.repositoryItemLookUpEdit6.Name = "repositoryItemLookUpEdit6";
            // 
            // repositoryItemLookUpEdit7
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit7, "repositoryItemLookUpEdit7");
            this.repositoryItemLookUpEdit7.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit7.Buttons"))))});
            this.repositoryItemLookUpEdit7.Name = "repositoryItemLookUpEdit7";
            // 
            // sbtnAOPRequest
            // 
            resources.ApplyResources(this.sbtnAOPRequest, "sbtnAOPRequest");
            this.sbtnAOPRequest.Name = "sbtnAOPRequest";
            this.sbtnAOPRequest.Click += new System.EventHandler(this.sbtnARPRequest_Click);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.sbtnClose1);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // sbtnClose1
            // 
            resources.ApplyResources(this.sbtnClose1, "sbtnClose1");
            this.sbtnClose1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose1.Name = "sbtnClose1";
            this.sbtnClose1.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // pnMiddleBottomMaster
            // 
            this.pnMiddleBottomMaster.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddleBottomMaster.Controls.Add(this.panelControl6);
            this.pnMiddleBottomMaster.Controls.Add(this.panelControl5);
            this.pnMiddleBottomMaster.Controls.Add(this.txtQty);
            this.pnMiddleBottomMaster.Controls.Add(this.label8);
            this.pnMiddleBottomMaster.Controls.Add(this.lblLocation);
            this.pnMiddleBottomMaster.Controls.Add(this.txtProject);
            this.pnMiddleBottomMaster.Controls.Add(this.lblBatch);
            this.pnMiddleBottomMaster.Controls.Add(this.txtLocation);
            this.pnMiddleBottomMaster.Controls.Add(this.txtNetTotal);
            this.pnMiddleBottomMaster.Controls.Add(this.label23);
            this.pnMiddleBottomMaster.Controls.Add(this.txtDeptNo);
            this.pnMiddleBottomMaster.Controls.Add(this.lblProject);
            this.pnMiddleBottomMaster.Controls.Add(this.lblDeptNo);
            this.pnMiddleBottomMaster.Controls.Add(this.txtBatch);
            resources.ApplyResources(this.pnMiddleBottomMaster, "pnMiddleBottomMaster");
            this.pnMiddleBottomMaster.Name = "pnMiddleBottomMaster";
            // 
            // panelControl6
            // 
            this.panelControl6.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl6.Appearance.BackColor")));
            this.panelControl6.Appearance.Options.UseBackColor = true;
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.luedtAsmOStatus);
            this.panelControl6.Controls.Add(this.label19);
            this.panelControl6.Controls.Add(this.txtTotalAsmOQty);
            this.panelControl6.Controls.Add(this.label10);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl6.Name = "panelControl6";
            // 
            // luedtAsmOStatus
            // 
            resources.ApplyResources(this.luedtAsmOStatus, "luedtAsmOStatus");
            this.luedtAsmOStatus.Name = "luedtAsmOStatus";
            this.luedtAsmOStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtAsmOStatus.Properties.Buttons"))))});
            this.luedtAsmOStatus.Properties.NullText = resources.GetString("luedtAsmOStatus.Properties.NullText");
            this.luedtAsmOStatus.Properties.ReadOnly = true;
            this.luedtAsmOStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // txtTotalAsmOQty
            // 
            resources.ApplyResources(this.txtTotalAsmOQty, "txtTotalAsmOQty");
            this.txtTotalAsmOQty.Name = "txtTotalAsmOQty";
            this.txtTotalAsmOQty.Properties.ReadOnly = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // panelControl5
            // 
            this.panelControl5.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl5.Appearance.BackColor")));
            this.panelControl5.Appearance.Options.UseBackColor = true;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.label9);
            this.panelControl5.Controls.Add(this.txtOutstandingQty);
            this.panelControl5.Controls.Add(this.label7);
            this.panelControl5.Controls.Add(this.txtOnHandQty);
            this.panelControl5.Controls.Add(this.txtStockStatus);
            this.panelControl5.Controls.Add(this.label28);
            this.panelControl5.Controls.Add(this.txtAvailableQty);
            this.panelControl5.Controls.Add(this.label29);
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl5.Name = "panelControl5";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtOutstandingQty
            // 
            resources.ApplyResources(this.txtOutstandingQty, "txtOutstandingQty");
            this.txtOutstandingQty.Name = "txtOutstandingQty";
            this.txtOutstandingQty.Properties.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtOnHandQty
            // 
            resources.ApplyResources(this.txtOnHandQty, "txtOnHandQty");
            this.txtOnHandQty.Name = "txtOnHandQty";
            this.txtOnHandQty.Properties.ReadOnly = true;
            // 
            // txtStockStatus
            // 
            resources.ApplyResources(this.txtStockStatus, "txtStockStatus");
            this.txtStockStatus.Name = "txtStockStatus";
            this.txtStockStatus.Properties.ReadOnly = true;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // txtAvailableQty
            // 
            resources.ApplyResources(this.txtAvailableQty, "txtAvailableQty");
            this.txtAvailableQty.Name = "txtAvailableQty";
            this.txtAvailableQty.Properties.ReadOnly = true;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // txtQty
            // 
            resources.ApplyResources(this.txtQty, "txtQty");
            this.txtQty.Name = "txtQty";
            this.txtQty.Properties.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
            // 
            // txtProject
            // 
            resources.ApplyResources(this.txtProject, "txtProject");
            this.txtProject.Name = "txtProject";
            this.txtProject.Properties.ReadOnly = true;
            // 
            // lblBatch
            // 
            resources.ApplyResources(this.lblBatch, "lblBatch");
            this.lblBatch.Name = "lblBatch";
            // 
            // txtLocation
            // 
            resources.ApplyResources(this.txtLocation, "txtLocation");
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Properties.ReadOnly = true;
            // 
            // txtNetTotal
            // 
            resources.ApplyResources(this.txtNetTotal, "txtNetTotal");
            this.txtNetTotal.Name = "txtNetTotal";
            this.txtNetTotal.Properties.ReadOnly = true;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // txtDeptNo
            // 
            resources.ApplyResources(this.txtDeptNo, "txtDeptNo");
            this.txtDeptNo.Name = "txtDeptNo";
            this.txtDeptNo.Properties.ReadOnly = true;
            // 
            // lblProject
            // 
            resources.ApplyResources(this.lblProject, "lblProject");
            this.lblProject.Name = "lblProject";
            // 
            // lblDeptNo
            // 
            resources.ApplyResources(this.lblDeptNo, "lblDeptNo");
            this.lblDeptNo.Name = "lblDeptNo";
            // 
            // txtBatch
            // 
            resources.ApplyResources(this.txtBatch, "txtBatch");
            this.txtBatch.Name = "txtBatch";
            this.txtBatch.Properties.ReadOnly = true;
            // 
            // xtratabDetail
            // 
            this.xtratabDetail.Controls.Add(this.pnMiddleBottom);
            this.xtratabDetail.Controls.Add(this.pnMiddleBottomDetail);
            this.xtratabDetail.Name = "xtratabDetail";
            resources.ApplyResources(this.xtratabDetail, "xtratabDetail");
            // 
            // pnMiddleBottom
            // 
            this.pnMiddleBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddleBottom.Controls.Add(this.xtratabctrDetail);
            this.pnMiddleBottom.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.pnMiddleBottom, "pnMiddleBottom");
            this.pnMiddleBottom.Name = "pnMiddleBottom";
            // 
            // xtratabctrDetail
            // 
            resources.ApplyResources(this.xtratabctrDetail, "xtratabctrDetail");
            this.xtratabctrDetail.Name = "xtratabctrDetail";
            this.xtratabctrDetail.SelectedTabPage = this.xtratabPRP;
            this.xtratabctrDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtratabPRP,
            this.xtratabAORP});
            this.xtratabctrDetail.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtratabctrDetail_SelectedPageChanged);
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
            this.sbtnPRPCancel.Click += new System.EventHandler(this.sbtnPRPCancel_Click);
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
            this.colPRPRemark,
            this.colPRPSummary,
            this.colPRPRequestDate,
            this.colIsAllowOPEdit});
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
            this.colPRPCreditor.FieldName = "CreditorCode";
            this.colPRPCreditor.Name = "colPRPCreditor";
            this.colPRPCreditor.OptionsColumn.ReadOnly = true;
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
            // colPRPRemark
            // 
            resources.ApplyResources(this.colPRPRemark, "colPRPRemark");
            this.colPRPRemark.FieldName = "Remark";
            this.colPRPRemark.Name = "colPRPRemark";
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
            // colIsAllowOPEdit
            // 
            resources.ApplyResources(this.colIsAllowOPEdit, "colIsAllowOPEdit");
            this.colIsAllowOPEdit.FieldName = "IsAllowOPEdit";
            this.colIsAllowOPEdit.Name = "colIsAllowOPEdit";
            this.colIsAllowOPEdit.OptionsColumn.ReadOnly = true;
            this.colIsAllowOPEdit.OptionsColumn.ShowInCustomizationForm = false;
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
            this.sbtnPurchaseRequest.Name = "sbtnPurchaseRequest";
            this.sbtnPurchaseRequest.Click += new System.EventHandler(this.sbtnPurchaseRequest_Click);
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
            this.colASMRequestQty,
            this.colASMDescription,
            this.colASMRemark,
            this.colASMSummary,
            this.colASMRequestDate});
            this.gvAORP.GridControl = this.gridctrAORP;
            this.gvAORP.Name = "gvAORP";
            this.gvAORP.OptionsCustomization.AllowFilter = false;
            this.gvAORP.OptionsCustomization.AllowSort = false;
            this.gvAORP.OptionsView.ShowGroupPanel = false;
            this.gvAORP.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gvAORP_ShowingEditor);
            this.gvAORP.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvAORP_FocusedRowChanged);
            // 
            // colASMRequestQty
            // 
            resources.ApplyResources(this.colASMRequestQty, "colASMRequestQty");
            this.colASMRequestQty.FieldName = "RequestQty";
            this.colASMRequestQty.Name = "colASMRequestQty";
            // 
            // colASMDescription
            // 
            resources.ApplyResources(this.colASMDescription, "colASMDescription");
            this.colASMDescription.FieldName = "Description";
            this.colASMDescription.Name = "colASMDescription";
            // 
            // colASMRemark
            // 
            resources.ApplyResources(this.colASMRemark, "colASMRemark");
            this.colASMRemark.FieldName = "Remark";
            this.colASMRemark.Name = "colASMRemark";
            // 
            // colASMSummary
            // 
            resources.ApplyResources(this.colASMSummary, "colASMSummary");
            this.colASMSummary.FieldName = "Summary";
            this.colASMSummary.Name = "colASMSummary";
            this.colASMSummary.OptionsColumn.ReadOnly = true;
            // 
            // colASMRequestDate
            // 
            resources.ApplyResources(this.colASMRequestDate, "colASMRequestDate");
            this.colASMRequestDate.FieldName = "CreatedTimeStamp";
            this.colASMRequestDate.Name = "colASMRequestDate";
            this.colASMRequestDate.OptionsColumn.AllowEdit = false;
            this.colASMRequestDate.OptionsColumn.ReadOnly = true;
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
            this.sbtnAORPRequest.Name = "sbtnAORPRequest";
            this.sbtnAORPRequest.Click += new System.EventHandler(this.sbtnAORPRequest_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnClose2);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnClose2
            // 
            resources.ApplyResources(this.sbtnClose2, "sbtnClose2");
            this.sbtnClose2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose2.Name = "sbtnClose2";
            this.sbtnClose2.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // pnMiddleBottomDetail
            // 
            this.pnMiddleBottomDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddleBottomDetail.Controls.Add(this.panelControl8);
            this.pnMiddleBottomDetail.Controls.Add(this.panelControl7);
            this.pnMiddleBottomDetail.Controls.Add(this.txtDetailQty);
            this.pnMiddleBottomDetail.Controls.Add(this.label16);
            this.pnMiddleBottomDetail.Controls.Add(this.txtDetailDesc);
            this.pnMiddleBottomDetail.Controls.Add(this.txtDetailItemCode);
            this.pnMiddleBottomDetail.Controls.Add(this.label5);
            this.pnMiddleBottomDetail.Controls.Add(this.label6);
            resources.ApplyResources(this.pnMiddleBottomDetail, "pnMiddleBottomDetail");
            this.pnMiddleBottomDetail.Name = "pnMiddleBottomDetail";
            // 
            // panelControl8
            // 
            this.panelControl8.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl8.Appearance.BackColor")));
            this.panelControl8.Appearance.Options.UseBackColor = true;
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.luedtAORStatus);
            this.panelControl8.Controls.Add(this.label14);
            this.panelControl8.Controls.Add(this.luedtPurchaseStatus);
            this.panelControl8.Controls.Add(this.label18);
            this.panelControl8.Controls.Add(this.label13);
            this.panelControl8.Controls.Add(this.txtPurchaseRequestQty);
            this.panelControl8.Controls.Add(this.txtTotalAORequestQty);
            this.panelControl8.Controls.Add(this.label15);
            resources.ApplyResources(this.panelControl8, "panelControl8");
            this.panelControl8.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl8.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl8.Name = "panelControl8";
            // 
            // luedtAORStatus
            // 
            resources.ApplyResources(this.luedtAORStatus, "luedtAORStatus");
            this.luedtAORStatus.Name = "luedtAORStatus";
            this.luedtAORStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtAORStatus.Properties.Buttons"))))});
            this.luedtAORStatus.Properties.NullText = resources.GetString("luedtAORStatus.Properties.NullText");
            this.luedtAORStatus.Properties.ReadOnly = true;
            this.luedtAORStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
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
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtPurchaseRequestQty
            // 
            resources.ApplyResources(this.txtPurchaseRequestQty, "txtPurchaseRequestQty");
            this.txtPurchaseRequestQty.Name = "txtPurchaseRequestQty";
            this.txtPurchaseRequestQty.Properties.ReadOnly = true;
            // 
            // txtTotalAORequestQty
            // 
            resources.ApplyResources(this.txtTotalAORequestQty, "txtTotalAORequestQty");
            this.txtTotalAORequestQty.Name = "txtTotalAORequestQty";
            this.txtTotalAORequestQty.Properties.ReadOnly = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // panelControl7
            // 
            this.panelControl7.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl7.Appearance.BackColor")));
            this.panelControl7.Appearance.Options.UseBackColor = true;
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.txtDetailOutstandingQty);
            this.panelControl7.Controls.Add(this.label17);
            this.panelControl7.Controls.Add(this.label21);
            this.panelControl7.Controls.Add(this.txtDetailOnHandQty);
            this.panelControl7.Controls.Add(this.txtDetailStockStatus);
            this.panelControl7.Controls.Add(this.label12);
            this.panelControl7.Controls.Add(this.txtDetailAvailableQty);
            this.panelControl7.Controls.Add(this.label11);
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl7.Name = "panelControl7";
            // 
            // txtDetailOutstandingQty
            // 
            resources.ApplyResources(this.txtDetailOutstandingQty, "txtDetailOutstandingQty");
            this.txtDetailOutstandingQty.Name = "txtDetailOutstandingQty";
            this.txtDetailOutstandingQty.Properties.ReadOnly = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // txtDetailOnHandQty
            // 
            resources.ApplyResources(this.txtDetailOnHandQty, "txtDetailOnHandQty");
            this.txtDetailOnHandQty.Name = "txtDetailOnHandQty";
            this.txtDetailOnHandQty.Properties.ReadOnly = true;
            // 
            // txtDetailStockStatus
            // 
            resources.ApplyResources(this.txtDetailStockStatus, "txtDetailStockStatus");
            this.txtDetailStockStatus.Name = "txtDetailStockStatus";
            this.txtDetailStockStatus.Properties.ReadOnly = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtDetailAvailableQty
            // 
            resources.ApplyResources(this.txtDetailAvailableQty, "txtDetailAvailableQty");
            this.txtDetailAvailableQty.Name = "txtDetailAvailableQty";
            this.txtDetailAvailableQty.Properties.ReadOnly = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtDetailQty
            // 
            resources.ApplyResources(this.txtDetailQty, "txtDetailQty");
            this.txtDetailQty.Name = "txtDetailQty";
            this.txtDetailQty.Properties.ReadOnly = true;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtDetailDesc
            // 
            resources.ApplyResources(this.txtDetailDesc, "txtDetailDesc");
            this.txtDetailDesc.Name = "txtDetailDesc";
            this.txtDetailDesc.Properties.ReadOnly = true;
            // 
            // txtDetailItemCode
            // 
            resources.ApplyResources(this.txtDetailItemCode, "txtDetailItemCode");
            this.txtDetailItemCode.Name = "txtDetailItemCode";
            this.txtDetailItemCode.Properties.ReadOnly = true;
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
            // xtratabStockStatuswithDetail
            // 
            this.xtratabStockStatuswithDetail.Controls.Add(this.ucStockStatuswithDetail);
            this.xtratabStockStatuswithDetail.Name = "xtratabStockStatuswithDetail";
            resources.ApplyResources(this.xtratabStockStatuswithDetail, "xtratabStockStatuswithDetail");
            // 
            // ucStockStatuswithDetail
            // 
            resources.ApplyResources(this.ucStockStatuswithDetail, "ucStockStatuswithDetail");
            this.ucStockStatuswithDetail.ItemRowFilter = "";
            this.ucStockStatuswithDetail.Name = "ucStockStatuswithDetail";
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
            this.pnTop.Controls.Add(this.chkedtShowOutstandingOnly);
            this.pnTop.Controls.Add(this.txtDesc);
            this.pnTop.Controls.Add(this.label4);
            this.pnTop.Controls.Add(this.txtItemCode);
            this.pnTop.Controls.Add(this.label3);
            this.pnTop.Controls.Add(this.dateedtDocDate);
            this.pnTop.Controls.Add(this.label2);
            this.pnTop.Controls.Add(this.txtDocNo);
            this.pnTop.Controls.Add(this.label1);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // chkedtShowOutstandingOnly
            // 
            resources.ApplyResources(this.chkedtShowOutstandingOnly, "chkedtShowOutstandingOnly");
            this.chkedtShowOutstandingOnly.Name = "chkedtShowOutstandingOnly";
            this.chkedtShowOutstandingOnly.Properties.Caption = resources.GetString("chkedtShowOutstandingOnly.Properties.Caption");
            this.chkedtShowOutstandingOnly.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkedtShowOutstandingOnly_EditValueChanging);
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Properties.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.ReadOnly = true;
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
            this.barstaticSummary});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 2;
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
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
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
            this.panelHeader1.HelpTopicId = "Assembly_Order_Processing2.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAOProcessing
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
            this.Name = "FormAOProcessing";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAOProcessing_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAOProcessing_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAOProcessing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAOProcessing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_LongDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_PrintOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_PurchaseStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_AssemblyStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transferable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_DeliveryStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtratabctr1)).EndInit();
            this.xtratabctr1.ResumeLayout(false);
            this.xtratabMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtratabctrMaster)).EndInit();
            this.xtratabctrMaster.ResumeLayout(false);
            this.xtratabARProcessing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrARP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvARP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottomMaster)).EndInit();
            this.pnMiddleBottomMaster.ResumeLayout(false);
            this.pnMiddleBottomMaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAsmOStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAsmOQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutstandingQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOnHandQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvailableQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBatch.Properties)).EndInit();
            this.xtratabDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottom)).EndInit();
            this.pnMiddleBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtratabctrDetail)).EndInit();
            this.xtratabctrDetail.ResumeLayout(false);
            this.xtratabPRP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).EndInit();
            this.xtratabAORP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrAORP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAORP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddleBottomDetail)).EndInit();
            this.pnMiddleBottomDetail.ResumeLayout(false);
            this.pnMiddleBottomDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            this.panelControl8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAORStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPurchaseRequestQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAORequestQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailOutstandingQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailOnHandQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailStockStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailAvailableQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailItemCode.Properties)).EndInit();
            this.xtratabStockStatus.ResumeLayout(false);
            this.xtratabStockStatuswithDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowOutstandingOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateedtDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
