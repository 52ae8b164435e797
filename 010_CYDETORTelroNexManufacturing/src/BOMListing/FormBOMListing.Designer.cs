namespace CYDETOR.TelroNex.Manufacturing.BOMListing
{
    partial class FormBOMListing
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該釋放 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改此方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBOMListing));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvSubItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSubItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubItemDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRequiredQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyInSO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyInPO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverheadCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvBOM = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroupDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemTypeDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxManufacturedQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssemblyCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.groupBoxReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.cboedtDetailSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.cboedtSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.cboedtGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.panItemActive = new DevExpress.XtraEditors.PanelControl();
            this.chkedtPrintInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPrintActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.panUOM = new DevExpress.XtraEditors.PanelControl();
            this.chkedtCalculateAllUOM = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeOutstandingPOSO = new DevExpress.XtraEditors.CheckEdit();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem();
            this.printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).BeginInit();
            this.groupBoxReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtDetailSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panItemActive)).BeginInit();
            this.panItemActive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panUOM)).BeginInit();
            this.panUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCalculateAllUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOutstandingPOSO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printableComponentLink1.ImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvSubItem
            // 
            resources.ApplyResources(this.gvSubItem, "gvSubItem");
            this.gvSubItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSubItemCode,
            this.colSubItemDesc,
            this.colUOM,
            this.colSubItemDesc2,
            this.colRequiredQty,
            this.colOnHandQty,
            this.colQtyInSO,
            this.colQtyInPO,
            this.colAvailableQty,
            this.colRatio,
            this.colCost,
            this.colOverheadCost,
            this.colTotalCost,
            this.colSeq});
            this.gvSubItem.GridControl = this.gctrReport;
            this.gvSubItem.Name = "gvSubItem";
            this.gvSubItem.OptionsBehavior.Editable = false;
            this.gvSubItem.OptionsDetail.AllowZoomDetail = false;
            this.gvSubItem.OptionsDetail.AutoZoomDetail = true;
            this.gvSubItem.OptionsPrint.ExpandAllGroups = false;
            this.gvSubItem.OptionsPrint.PrintDetails = true;
            this.gvSubItem.OptionsView.ShowDetailButtons = false;
            this.gvSubItem.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ColumnAndGroupRowsUsed;
            this.gvSubItem.OptionsView.ShowGroupPanel = false;
            this.gvSubItem.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // colSubItemCode
            // 
            resources.ApplyResources(this.colSubItemCode, "colSubItemCode");
            this.colSubItemCode.FieldName = "SubItemCode";
            this.colSubItemCode.Name = "colSubItemCode";
            // 
            // colSubItemDesc
            // 
            resources.ApplyResources(this.colSubItemDesc, "colSubItemDesc");
            this.colSubItemDesc.FieldName = "SubItemDesc";
            this.colSubItemDesc.Name = "colSubItemDesc";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colSubItemDesc2
            // 
            resources.ApplyResources(this.colSubItemDesc2, "colSubItemDesc2");
            this.colSubItemDesc2.FieldName = "SubItemDesc2";
            this.colSubItemDesc2.Name = "colSubItemDesc2";
            // 
            // colRequiredQty
            // 
            resources.ApplyResources(this.colRequiredQty, "colRequiredQty");
            this.colRequiredQty.FieldName = "RequiredQty";
            this.colRequiredQty.Name = "colRequiredQty";
            // 
            // colOnHandQty
            // 
            resources.ApplyResources(this.colOnHandQty, "colOnHandQty");
            this.colOnHandQty.FieldName = "OnHandQty";
            this.colOnHandQty.Name = "colOnHandQty";
            // 
            // colQtyInSO
            // 
            resources.ApplyResources(this.colQtyInSO, "colQtyInSO");
            this.colQtyInSO.FieldName = "SOQty";
            this.colQtyInSO.Name = "colQtyInSO";
            // 
            // colQtyInPO
            // 
            resources.ApplyResources(this.colQtyInPO, "colQtyInPO");
            this.colQtyInPO.FieldName = "POQty";
            this.colQtyInPO.Name = "colQtyInPO";
            // 
            // colAvailableQty
            // 
            resources.ApplyResources(this.colAvailableQty, "colAvailableQty");
            this.colAvailableQty.FieldName = "AvailableQty";
            this.colAvailableQty.Name = "colAvailableQty";
            // 
            // colRatio
            // 
            resources.ApplyResources(this.colRatio, "colRatio");
            this.colRatio.FieldName = "Ratio";
            this.colRatio.Name = "colRatio";
            // 
            // colCost
            // 
            resources.ApplyResources(this.colCost, "colCost");
            this.colCost.FieldName = "Cost";
            this.colCost.Name = "colCost";
            // 
            // colOverheadCost
            // 
            resources.ApplyResources(this.colOverheadCost, "colOverheadCost");
            this.colOverheadCost.FieldName = "OverheadCost";
            this.colOverheadCost.Name = "colOverheadCost";
            // 
            // colTotalCost
            // 
            resources.ApplyResources(this.colTotalCost, "colTotalCost");
            this.colTotalCost.FieldName = "TotalCost";
            this.colTotalCost.Name = "colTotalCost";
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            // 
            // 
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
            gridLevelNode1.LevelTemplate = this.gvSubItem;
            gridLevelNode1.RelationName = "BOMSubItemRelation";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvBOM;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBOM,
            this.gvSubItem});
            // 
            // gvBOM
            // 
            resources.ApplyResources(this.gvBOM, "gvBOM");
            this.gvBOM.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colItemDesc,
            this.colItemGroup,
            this.colItemGroupDesc,
            this.colItemType,
            this.colItemTypeDesc,
            this.colItemDesc2,
            this.colMaxManufacturedQty,
            this.colAssemblyCost});
            this.gvBOM.GridControl = this.gctrReport;
            this.gvBOM.Name = "gvBOM";
            this.gvBOM.OptionsBehavior.Editable = false;
            this.gvBOM.OptionsDetail.AllowZoomDetail = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colItemDesc
            // 
            resources.ApplyResources(this.colItemDesc, "colItemDesc");
            this.colItemDesc.FieldName = "ItemDesc";
            this.colItemDesc.Name = "colItemDesc";
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // colItemGroupDesc
            // 
            resources.ApplyResources(this.colItemGroupDesc, "colItemGroupDesc");
            this.colItemGroupDesc.FieldName = "ItemGroupDesc";
            this.colItemGroupDesc.Name = "colItemGroupDesc";
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // colItemTypeDesc
            // 
            resources.ApplyResources(this.colItemTypeDesc, "colItemTypeDesc");
            this.colItemTypeDesc.FieldName = "ItemTypeDesc";
            this.colItemTypeDesc.Name = "colItemTypeDesc";
            // 
            // colItemDesc2
            // 
            resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
            this.colItemDesc2.FieldName = "ItemDesc2";
            this.colItemDesc2.Name = "colItemDesc2";
            // 
            // colMaxManufacturedQty
            // 
            resources.ApplyResources(this.colMaxManufacturedQty, "colMaxManufacturedQty");
            this.colMaxManufacturedQty.FieldName = "MaxManufacturedQty";
            this.colMaxManufacturedQty.Name = "colMaxManufacturedQty";
            // 
            // colAssemblyCost
            // 
            resources.ApplyResources(this.colAssemblyCost, "colAssemblyCost");
            this.colAssemblyCost.FieldName = "AssemblyCost";
            this.colAssemblyCost.Name = "colAssemblyCost";
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.groupBoxReportOptions);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // groupBoxReportOptions
            // 
            resources.ApplyResources(this.groupBoxReportOptions, "groupBoxReportOptions");
            this.groupBoxReportOptions.Controls.Add(this.cboedtDetailSortBy);
            this.groupBoxReportOptions.Controls.Add(this.label6);
            this.groupBoxReportOptions.Controls.Add(this.cboedtSortBy);
            this.groupBoxReportOptions.Controls.Add(this.label7);
            this.groupBoxReportOptions.Controls.Add(this.cboedtGroupBy);
            this.groupBoxReportOptions.Controls.Add(this.label2);
            this.groupBoxReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.groupBoxReportOptions.Name = "groupBoxReportOptions";
            // 
            // cboedtDetailSortBy
            // 
            this.cboedtDetailSortBy.AllowDrop = true;
            resources.ApplyResources(this.cboedtDetailSortBy, "cboedtDetailSortBy");
            this.cboedtDetailSortBy.Name = "cboedtDetailSortBy";
            this.cboedtDetailSortBy.Properties.AccessibleDescription = resources.GetString("cboedtDetailSortBy.Properties.AccessibleDescription");
            this.cboedtDetailSortBy.Properties.AccessibleName = resources.GetString("cboedtDetailSortBy.Properties.AccessibleName");
            this.cboedtDetailSortBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtDetailSortBy.Properties.Appearance.ForeColor")));
            this.cboedtDetailSortBy.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cboedtDetailSortBy.Properties.Appearance.GradientMode")));
            this.cboedtDetailSortBy.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cboedtDetailSortBy.Properties.Appearance.Image")));
            this.cboedtDetailSortBy.Properties.Appearance.Options.UseForeColor = true;
            this.cboedtDetailSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtDetailSortBy.Properties.AutoHeight")));
            this.cboedtDetailSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtDetailSortBy.Properties.Buttons"))))});
            this.cboedtDetailSortBy.Properties.DropDownRows = 8;
            this.cboedtDetailSortBy.Properties.NullValuePrompt = resources.GetString("cboedtDetailSortBy.Properties.NullValuePrompt");
            this.cboedtDetailSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtDetailSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cboedtDetailSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboedtDetailSortBy.SelectedIndexChanged += new System.EventHandler(this.cboedtDetailSortBy_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = "label6";
            // 
            // cboedtSortBy
            // 
            this.cboedtSortBy.AllowDrop = true;
            resources.ApplyResources(this.cboedtSortBy, "cboedtSortBy");
            this.cboedtSortBy.Name = "cboedtSortBy";
            this.cboedtSortBy.Properties.AccessibleDescription = resources.GetString("cboedtSortBy.Properties.AccessibleDescription");
            this.cboedtSortBy.Properties.AccessibleName = resources.GetString("cboedtSortBy.Properties.AccessibleName");
            this.cboedtSortBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtSortBy.Properties.Appearance.ForeColor")));
            this.cboedtSortBy.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cboedtSortBy.Properties.Appearance.GradientMode")));
            this.cboedtSortBy.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cboedtSortBy.Properties.Appearance.Image")));
            this.cboedtSortBy.Properties.Appearance.Options.UseForeColor = true;
            this.cboedtSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtSortBy.Properties.AutoHeight")));
            this.cboedtSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtSortBy.Properties.Buttons"))))});
            this.cboedtSortBy.Properties.DropDownRows = 8;
            this.cboedtSortBy.Properties.NullValuePrompt = resources.GetString("cboedtSortBy.Properties.NullValuePrompt");
            this.cboedtSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cboedtSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboedtSortBy.SelectedIndexChanged += new System.EventHandler(this.cboedtSortBy_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Name = "label7";
            // 
            // cboedtGroupBy
            // 
            this.cboedtGroupBy.AllowDrop = true;
            resources.ApplyResources(this.cboedtGroupBy, "cboedtGroupBy");
            this.cboedtGroupBy.Name = "cboedtGroupBy";
            this.cboedtGroupBy.Properties.AccessibleDescription = resources.GetString("cboedtGroupBy.Properties.AccessibleDescription");
            this.cboedtGroupBy.Properties.AccessibleName = resources.GetString("cboedtGroupBy.Properties.AccessibleName");
            this.cboedtGroupBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtGroupBy.Properties.Appearance.ForeColor")));
            this.cboedtGroupBy.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cboedtGroupBy.Properties.Appearance.GradientMode")));
            this.cboedtGroupBy.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cboedtGroupBy.Properties.Appearance.Image")));
            this.cboedtGroupBy.Properties.Appearance.Options.UseForeColor = true;
            this.cboedtGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtGroupBy.Properties.AutoHeight")));
            this.cboedtGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtGroupBy.Properties.Buttons"))))});
            this.cboedtGroupBy.Properties.DropDownRows = 8;
            this.cboedtGroupBy.Properties.NullValuePrompt = resources.GetString("cboedtGroupBy.Properties.NullValuePrompt");
            this.cboedtGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cboedtGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboedtGroupBy.SelectedIndexChanged += new System.EventHandler(this.cboedtGroupBy_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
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
            this.chkedtShowCriteria.CheckedChanged += new System.EventHandler(this.chkedtShowCriteria_CheckedChanged);
            // 
            // groupBoxFilterOptions
            // 
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Controls.Add(this.panItemActive);
            this.groupBoxFilterOptions.Controls.Add(this.panUOM);
            this.groupBoxFilterOptions.Controls.Add(this.chkedtIncludeOutstandingPOSO);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemGroupSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            this.groupBoxFilterOptions.Controls.Add(this.label3);
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // panItemActive
            // 
            resources.ApplyResources(this.panItemActive, "panItemActive");
            this.panItemActive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panItemActive.Controls.Add(this.chkedtPrintInactiveItem);
            this.panItemActive.Controls.Add(this.chkedtPrintActiveItem);
            this.panItemActive.Controls.Add(this.label5);
            this.panItemActive.Name = "panItemActive";
            // 
            // chkedtPrintInactiveItem
            // 
            resources.ApplyResources(this.chkedtPrintInactiveItem, "chkedtPrintInactiveItem");
            this.chkedtPrintInactiveItem.Name = "chkedtPrintInactiveItem";
            this.chkedtPrintInactiveItem.Properties.AccessibleDescription = resources.GetString("chkedtPrintInactiveItem.Properties.AccessibleDescription");
            this.chkedtPrintInactiveItem.Properties.AccessibleName = resources.GetString("chkedtPrintInactiveItem.Properties.AccessibleName");
            this.chkedtPrintInactiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtPrintInactiveItem.Properties.AutoHeight")));
            this.chkedtPrintInactiveItem.Properties.Caption = resources.GetString("chkedtPrintInactiveItem.Properties.Caption");
            this.chkedtPrintInactiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtPrintInactiveItem.Properties.DisplayValueChecked");
            this.chkedtPrintInactiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtPrintInactiveItem.Properties.DisplayValueGrayed");
            this.chkedtPrintInactiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtPrintInactiveItem.Properties.DisplayValueUnchecked");
            // 
            // chkedtPrintActiveItem
            // 
            resources.ApplyResources(this.chkedtPrintActiveItem, "chkedtPrintActiveItem");
            this.chkedtPrintActiveItem.Name = "chkedtPrintActiveItem";
            this.chkedtPrintActiveItem.Properties.AccessibleDescription = resources.GetString("chkedtPrintActiveItem.Properties.AccessibleDescription");
            this.chkedtPrintActiveItem.Properties.AccessibleName = resources.GetString("chkedtPrintActiveItem.Properties.AccessibleName");
            this.chkedtPrintActiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtPrintActiveItem.Properties.AutoHeight")));
            this.chkedtPrintActiveItem.Properties.Caption = resources.GetString("chkedtPrintActiveItem.Properties.Caption");
            this.chkedtPrintActiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtPrintActiveItem.Properties.DisplayValueChecked");
            this.chkedtPrintActiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtPrintActiveItem.Properties.DisplayValueGrayed");
            this.chkedtPrintActiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtPrintActiveItem.Properties.DisplayValueUnchecked");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // panUOM
            // 
            resources.ApplyResources(this.panUOM, "panUOM");
            this.panUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panUOM.Controls.Add(this.chkedtCalculateAllUOM);
            this.panUOM.Name = "panUOM";
            // 
            // chkedtCalculateAllUOM
            // 
            resources.ApplyResources(this.chkedtCalculateAllUOM, "chkedtCalculateAllUOM");
            this.chkedtCalculateAllUOM.Name = "chkedtCalculateAllUOM";
            this.chkedtCalculateAllUOM.Properties.AccessibleDescription = resources.GetString("chkedtCalculateAllUOM.Properties.AccessibleDescription");
            this.chkedtCalculateAllUOM.Properties.AccessibleName = resources.GetString("chkedtCalculateAllUOM.Properties.AccessibleName");
            this.chkedtCalculateAllUOM.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtCalculateAllUOM.Properties.AutoHeight")));
            this.chkedtCalculateAllUOM.Properties.Caption = resources.GetString("chkedtCalculateAllUOM.Properties.Caption");
            this.chkedtCalculateAllUOM.Properties.DisplayValueChecked = resources.GetString("chkedtCalculateAllUOM.Properties.DisplayValueChecked");
            this.chkedtCalculateAllUOM.Properties.DisplayValueGrayed = resources.GetString("chkedtCalculateAllUOM.Properties.DisplayValueGrayed");
            this.chkedtCalculateAllUOM.Properties.DisplayValueUnchecked = resources.GetString("chkedtCalculateAllUOM.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludeOutstandingPOSO
            // 
            resources.ApplyResources(this.chkedtIncludeOutstandingPOSO, "chkedtIncludeOutstandingPOSO");
            this.chkedtIncludeOutstandingPOSO.Name = "chkedtIncludeOutstandingPOSO";
            this.chkedtIncludeOutstandingPOSO.Properties.AccessibleDescription = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.AccessibleDescription");
            this.chkedtIncludeOutstandingPOSO.Properties.AccessibleName = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.AccessibleName");
            this.chkedtIncludeOutstandingPOSO.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeOutstandingPOSO.Properties.AutoHeight")));
            this.chkedtIncludeOutstandingPOSO.Properties.Caption = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.Caption");
            this.chkedtIncludeOutstandingPOSO.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.DisplayValueChecked");
            this.chkedtIncludeOutstandingPOSO.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.DisplayValueGrayed");
            this.chkedtIncludeOutstandingPOSO.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.DisplayValueUnchecked");
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Name = "panel1";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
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
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.printButton1);
            this.panel3.Controls.Add(this.previewButton1);
            this.panel3.Controls.Add(this.sBtnInquiry);
            this.panel3.Controls.Add(this.sbtnToggleOptions);
            this.panel3.Controls.Add(this.sBtnClose);
            this.panel3.Name = "panel3";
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
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // printingSystem1
            // 
            this.printingSystem1.Links.AddRange(new object[] {
            this.printableComponentLink1});
            this.printingSystem1.Watermark.Text = resources.GetString("printingSystem1.Watermark.Text");
            // 
            // printableComponentLink1
            // 
            this.printableComponentLink1.ImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("printableComponentLink1.ImageCollection.ImageStream")));
            this.printableComponentLink1.Landscape = true;
            this.printableComponentLink1.Margins = new System.Drawing.Printing.Margins(80, 80, 80, 80);
            this.printableComponentLink1.PrintingSystemBase = this.printingSystem1;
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
            this.barBtnDesignReport,
            this.barButtonItem3});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 2;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 3;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 4;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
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
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Bill_of_Material.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormBOMListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormBOMListing";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormBOMListing_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBOMListing_FormClosed);
            this.Load += new System.EventHandler(this.FormBOMListing_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBOMListing_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvSubItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).EndInit();
            this.groupBoxReportOptions.ResumeLayout(false);
            this.groupBoxReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtDetailSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panItemActive)).EndInit();
            this.panItemActive.ResumeLayout(false);
            this.panItemActive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panUOM)).EndInit();
            this.panUOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCalculateAllUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOutstandingPOSO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printableComponentLink1.ImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion



        private Controls.PanelHeader panelHeader1;
		private Controls.PreviewButton previewButton1;
		private Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraEditors.CheckEdit chkedtCalculateAllUOM;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeOutstandingPOSO;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintActiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintInactiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtDetailSortBy;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtSortBy;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxReportOptions;
		private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.PanelControl panel2;
		private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
		private DevExpress.XtraEditors.PanelControl panItemActive;
		private DevExpress.XtraEditors.PanelControl panUOM;
		private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colAssemblyCost;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty;
        private DevExpress.XtraGrid.Columns.GridColumn colCost;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroupDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colItemTypeDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxManufacturedQty;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colOverheadCost;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyInPO;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyInSO;
        private DevExpress.XtraGrid.Columns.GridColumn colRatio;
        private DevExpress.XtraGrid.Columns.GridColumn colRequiredQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colSubItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSubItemDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colSubItemDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalCost;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBOM;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubItem;
        private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1;
        private DevExpress.XtraPrinting.PrintingSystem printingSystem1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
    }
}
