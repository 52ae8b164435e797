namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation
{
    partial class FormAdvancedOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedOptions));
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.pnLocation = new DevExpress.XtraEditors.PanelControl();
            this.gCtlStockLocation = new DevExpress.XtraGrid.GridControl();
            this.gvLocation = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colStockLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkedtAll = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.pnFilterBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.pnBatch = new DevExpress.XtraEditors.PanelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.cbBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnFilterTop = new DevExpress.XtraEditors.PanelControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.gbOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.pnOptionBottom = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.cbUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnOptionTop = new DevExpress.XtraEditors.PanelControl();
            this.chkIncludeNoTransactionItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtUseDesc = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowAllRecords = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDoNotShowZeroBalanceQtyAndCost = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDoNotShowZeroBalanceQty = new DevExpress.XtraEditors.CheckEdit();
            this.gbReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnLocation)).BeginInit();
            this.pnLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).BeginInit();
            this.pnFilterBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).BeginInit();
            this.pnBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).BeginInit();
            this.pnFilterTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOptions)).BeginInit();
            this.gbOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).BeginInit();
            this.pnOptionBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionTop)).BeginInit();
            this.pnOptionTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowAllRecords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).BeginInit();
            this.gbReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.pnLocation);
            this.gbFilter.Controls.Add(this.pnFilterBottom);
            this.gbFilter.Controls.Add(this.pnBatch);
            this.gbFilter.Controls.Add(this.pnFilterTop);
            this.gbFilter.Name = "gbFilter";
            // 
            // pnLocation
            // 
            resources.ApplyResources(this.pnLocation, "pnLocation");
            this.pnLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnLocation.Controls.Add(this.gCtlStockLocation);
            this.pnLocation.Controls.Add(this.chkedtAll);
            this.pnLocation.Controls.Add(this.label3);
            this.pnLocation.Name = "pnLocation";
            // 
            // gCtlStockLocation
            // 
            resources.ApplyResources(this.gCtlStockLocation, "gCtlStockLocation");
            this.gCtlStockLocation.EmbeddedNavigator.AccessibleDescription = resources.GetString("gCtlStockLocation.EmbeddedNavigator.AccessibleDescription");
            this.gCtlStockLocation.EmbeddedNavigator.AccessibleName = resources.GetString("gCtlStockLocation.EmbeddedNavigator.AccessibleName");
            this.gCtlStockLocation.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gCtlStockLocation.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.Anchor")));
            this.gCtlStockLocation.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.BackgroundImage")));
            this.gCtlStockLocation.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.BackgroundImageLayout")));
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.Append.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.ImeMode")));
            this.gCtlStockLocation.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.MaximumSize")));
            this.gCtlStockLocation.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.TextLocation")));
            this.gCtlStockLocation.EmbeddedNavigator.ToolTip = resources.GetString("gCtlStockLocation.EmbeddedNavigator.ToolTip");
            this.gCtlStockLocation.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.ToolTipIconType")));
            this.gCtlStockLocation.EmbeddedNavigator.ToolTipTitle = resources.GetString("gCtlStockLocation.EmbeddedNavigator.ToolTipTitle");
            this.gCtlStockLocation.MainView = this.gvLocation;
            this.gCtlStockLocation.Name = "gCtlStockLocation";
            this.gCtlStockLocation.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gCtlStockLocation.UseEmbeddedNavigator = true;
            this.gCtlStockLocation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLocation});
            // 
            // gvLocation
            // 
            resources.ApplyResources(this.gvLocation, "gvLocation");
            this.gvLocation.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colStockLocation,
            this.colDescription,
            this.colDesc2});
            this.gvLocation.GridControl = this.gCtlStockLocation;
            this.gvLocation.Name = "gvLocation";
            this.gvLocation.OptionsView.ShowGroupPanel = false;
            this.gvLocation.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvLocation_RowStyle);
            // 
            // colTick
            // 
            resources.ApplyResources(this.colTick, "colTick");
            this.colTick.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colStockLocation
            // 
            resources.ApplyResources(this.colStockLocation, "colStockLocation");
            this.colStockLocation.FieldName = "Location";
            this.colStockLocation.Name = "colStockLocation";
            this.colStockLocation.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
            // 
            // chkedtAll
            // 
            resources.ApplyResources(this.chkedtAll, "chkedtAll");
            this.chkedtAll.Name = "chkedtAll";
            this.chkedtAll.Properties.AccessibleDescription = resources.GetString("chkedtAll.Properties.AccessibleDescription");
            this.chkedtAll.Properties.AccessibleName = resources.GetString("chkedtAll.Properties.AccessibleName");
            this.chkedtAll.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtAll.Properties.AutoHeight")));
            this.chkedtAll.Properties.Caption = resources.GetString("chkedtAll.Properties.Caption");
            this.chkedtAll.Properties.DisplayValueChecked = resources.GetString("chkedtAll.Properties.DisplayValueChecked");
            this.chkedtAll.Properties.DisplayValueGrayed = resources.GetString("chkedtAll.Properties.DisplayValueGrayed");
            this.chkedtAll.Properties.DisplayValueUnchecked = resources.GetString("chkedtAll.Properties.DisplayValueUnchecked");
            this.chkedtAll.CheckedChanged += new System.EventHandler(this.chkedtAll_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pnFilterBottom
            // 
            resources.ApplyResources(this.pnFilterBottom, "pnFilterBottom");
            this.pnFilterBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterBottom.Controls.Add(this.chkedtInactiveItem);
            this.pnFilterBottom.Controls.Add(this.chkedtActiveItem);
            this.pnFilterBottom.Controls.Add(this.label2);
            this.pnFilterBottom.Name = "pnFilterBottom";
            // 
            // chkedtInactiveItem
            // 
            resources.ApplyResources(this.chkedtInactiveItem, "chkedtInactiveItem");
            this.chkedtInactiveItem.Name = "chkedtInactiveItem";
            this.chkedtInactiveItem.Properties.AccessibleDescription = resources.GetString("chkedtInactiveItem.Properties.AccessibleDescription");
            this.chkedtInactiveItem.Properties.AccessibleName = resources.GetString("chkedtInactiveItem.Properties.AccessibleName");
            this.chkedtInactiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtInactiveItem.Properties.AutoHeight")));
            this.chkedtInactiveItem.Properties.Caption = resources.GetString("chkedtInactiveItem.Properties.Caption");
            this.chkedtInactiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtInactiveItem.Properties.DisplayValueChecked");
            this.chkedtInactiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtInactiveItem.Properties.DisplayValueGrayed");
            this.chkedtInactiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtInactiveItem.Properties.DisplayValueUnchecked");
            // 
            // chkedtActiveItem
            // 
            resources.ApplyResources(this.chkedtActiveItem, "chkedtActiveItem");
            this.chkedtActiveItem.Name = "chkedtActiveItem";
            this.chkedtActiveItem.Properties.AccessibleDescription = resources.GetString("chkedtActiveItem.Properties.AccessibleDescription");
            this.chkedtActiveItem.Properties.AccessibleName = resources.GetString("chkedtActiveItem.Properties.AccessibleName");
            this.chkedtActiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtActiveItem.Properties.AutoHeight")));
            this.chkedtActiveItem.Properties.Caption = resources.GetString("chkedtActiveItem.Properties.Caption");
            this.chkedtActiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtActiveItem.Properties.DisplayValueChecked");
            this.chkedtActiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtActiveItem.Properties.DisplayValueGrayed");
            this.chkedtActiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtActiveItem.Properties.DisplayValueUnchecked");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pnBatch
            // 
            resources.ApplyResources(this.pnBatch, "pnBatch");
            this.pnBatch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBatch.Controls.Add(this.label8);
            this.pnBatch.Controls.Add(this.cbBatchNo);
            this.pnBatch.Name = "pnBatch";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbBatchNo
            // 
            resources.ApplyResources(this.cbBatchNo, "cbBatchNo");
            this.cbBatchNo.Name = "cbBatchNo";
            this.cbBatchNo.Properties.AccessibleDescription = resources.GetString("cbBatchNo.Properties.AccessibleDescription");
            this.cbBatchNo.Properties.AccessibleName = resources.GetString("cbBatchNo.Properties.AccessibleName");
            this.cbBatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("cbBatchNo.Properties.AutoHeight")));
            this.cbBatchNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBatchNo.Properties.Buttons"))))});
            this.cbBatchNo.Properties.NullValuePrompt = resources.GetString("cbBatchNo.Properties.NullValuePrompt");
            this.cbBatchNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbBatchNo.Properties.NullValuePromptShowForEmptyValue")));
            this.cbBatchNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // pnFilterTop
            // 
            resources.ApplyResources(this.pnFilterTop, "pnFilterTop");
            this.pnFilterTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterTop.Controls.Add(this.label6);
            this.pnFilterTop.Controls.Add(this.label5);
            this.pnFilterTop.Controls.Add(this.ucItemTypeSelector1);
            this.pnFilterTop.Controls.Add(this.ucItemGroupSelector1);
            this.pnFilterTop.Name = "pnFilterTop";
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
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
            this.ucItemTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
            this.ucItemGroupSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // gbOtherOptions
            // 
            resources.ApplyResources(this.gbOtherOptions, "gbOtherOptions");
            this.gbOtherOptions.Controls.Add(this.pnOptionBottom);
            this.gbOtherOptions.Controls.Add(this.pnOptionTop);
            this.gbOtherOptions.Name = "gbOtherOptions";
            // 
            // pnOptionBottom
            // 
            resources.ApplyResources(this.pnOptionBottom, "pnOptionBottom");
            this.pnOptionBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionBottom.Controls.Add(this.label7);
            this.pnOptionBottom.Controls.Add(this.cbUOMOption);
            this.pnOptionBottom.Name = "pnOptionBottom";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbUOMOption
            // 
            resources.ApplyResources(this.cbUOMOption, "cbUOMOption");
            this.cbUOMOption.Name = "cbUOMOption";
            this.cbUOMOption.Properties.AccessibleDescription = resources.GetString("cbUOMOption.Properties.AccessibleDescription");
            this.cbUOMOption.Properties.AccessibleName = resources.GetString("cbUOMOption.Properties.AccessibleName");
            this.cbUOMOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbUOMOption.Properties.AutoHeight")));
            this.cbUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUOMOption.Properties.Buttons"))))});
            this.cbUOMOption.Properties.NullText = resources.GetString("cbUOMOption.Properties.NullText");
            this.cbUOMOption.Properties.NullValuePrompt = resources.GetString("cbUOMOption.Properties.NullValuePrompt");
            this.cbUOMOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbUOMOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // pnOptionTop
            // 
            resources.ApplyResources(this.pnOptionTop, "pnOptionTop");
            this.pnOptionTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionTop.Controls.Add(this.chkIncludeNoTransactionItem);
            this.pnOptionTop.Controls.Add(this.chkedtUseDesc);
            this.pnOptionTop.Controls.Add(this.chkedtShowAllRecords);
            this.pnOptionTop.Controls.Add(this.chkedtDoNotShowZeroBalanceQtyAndCost);
            this.pnOptionTop.Controls.Add(this.chkedtDoNotShowZeroBalanceQty);
            this.pnOptionTop.Name = "pnOptionTop";
            // 
            // chkIncludeNoTransactionItem
            // 
            resources.ApplyResources(this.chkIncludeNoTransactionItem, "chkIncludeNoTransactionItem");
            this.chkIncludeNoTransactionItem.Name = "chkIncludeNoTransactionItem";
            this.chkIncludeNoTransactionItem.Properties.AccessibleDescription = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleDescription");
            this.chkIncludeNoTransactionItem.Properties.AccessibleName = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleName");
            this.chkIncludeNoTransactionItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkIncludeNoTransactionItem.Properties.AutoHeight")));
            this.chkIncludeNoTransactionItem.Properties.Caption = resources.GetString("chkIncludeNoTransactionItem.Properties.Caption");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueChecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueChecked");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueGrayed = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueGrayed");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked");
            this.chkIncludeNoTransactionItem.CheckedChanged += new System.EventHandler(this.chkIncludeNoTransactionItem_CheckedChanged);
            // 
            // chkedtUseDesc
            // 
            resources.ApplyResources(this.chkedtUseDesc, "chkedtUseDesc");
            this.chkedtUseDesc.Name = "chkedtUseDesc";
            this.chkedtUseDesc.Properties.AccessibleDescription = resources.GetString("chkedtUseDesc.Properties.AccessibleDescription");
            this.chkedtUseDesc.Properties.AccessibleName = resources.GetString("chkedtUseDesc.Properties.AccessibleName");
            this.chkedtUseDesc.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtUseDesc.Properties.AutoHeight")));
            this.chkedtUseDesc.Properties.Caption = resources.GetString("chkedtUseDesc.Properties.Caption");
            this.chkedtUseDesc.Properties.DisplayValueChecked = resources.GetString("chkedtUseDesc.Properties.DisplayValueChecked");
            this.chkedtUseDesc.Properties.DisplayValueGrayed = resources.GetString("chkedtUseDesc.Properties.DisplayValueGrayed");
            this.chkedtUseDesc.Properties.DisplayValueUnchecked = resources.GetString("chkedtUseDesc.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowAllRecords
            // 
            resources.ApplyResources(this.chkedtShowAllRecords, "chkedtShowAllRecords");
            this.chkedtShowAllRecords.Name = "chkedtShowAllRecords";
            this.chkedtShowAllRecords.Properties.AccessibleDescription = resources.GetString("chkedtShowAllRecords.Properties.AccessibleDescription");
            this.chkedtShowAllRecords.Properties.AccessibleName = resources.GetString("chkedtShowAllRecords.Properties.AccessibleName");
            this.chkedtShowAllRecords.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowAllRecords.Properties.AutoHeight")));
            this.chkedtShowAllRecords.Properties.Caption = resources.GetString("chkedtShowAllRecords.Properties.Caption");
            this.chkedtShowAllRecords.Properties.DisplayValueChecked = resources.GetString("chkedtShowAllRecords.Properties.DisplayValueChecked");
            this.chkedtShowAllRecords.Properties.DisplayValueGrayed = resources.GetString("chkedtShowAllRecords.Properties.DisplayValueGrayed");
            this.chkedtShowAllRecords.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowAllRecords.Properties.DisplayValueUnchecked");
            this.chkedtShowAllRecords.Properties.RadioGroupIndex = 0;
            this.chkedtShowAllRecords.TabStop = false;
            this.chkedtShowAllRecords.CheckedChanged += new System.EventHandler(this.chkedtShowAllRecords_CheckedChanged);
            // 
            // chkedtDoNotShowZeroBalanceQtyAndCost
            // 
            resources.ApplyResources(this.chkedtDoNotShowZeroBalanceQtyAndCost, "chkedtDoNotShowZeroBalanceQtyAndCost");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Name = "chkedtDoNotShowZeroBalanceQtyAndCost";
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleDescription = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleDescription");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleName = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleName");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AutoHeight")));
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.Caption = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.Caption");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueChecked = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueChecked");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueGrayed = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueGrayed");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueUnchecked = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueUnchecked");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.RadioGroupIndex = 0;
            this.chkedtDoNotShowZeroBalanceQtyAndCost.TabStop = false;
            this.chkedtDoNotShowZeroBalanceQtyAndCost.CheckedChanged += new System.EventHandler(this.chkedtDoNotShowZeroBalanceQtyAndCost_CheckedChanged);
            // 
            // chkedtDoNotShowZeroBalanceQty
            // 
            resources.ApplyResources(this.chkedtDoNotShowZeroBalanceQty, "chkedtDoNotShowZeroBalanceQty");
            this.chkedtDoNotShowZeroBalanceQty.Name = "chkedtDoNotShowZeroBalanceQty";
            this.chkedtDoNotShowZeroBalanceQty.Properties.AccessibleDescription = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.AccessibleDescription");
            this.chkedtDoNotShowZeroBalanceQty.Properties.AccessibleName = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.AccessibleName");
            this.chkedtDoNotShowZeroBalanceQty.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDoNotShowZeroBalanceQty.Properties.AutoHeight")));
            this.chkedtDoNotShowZeroBalanceQty.Properties.Caption = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.Caption");
            this.chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueChecked = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueChecked");
            this.chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueGrayed = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueGrayed");
            this.chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueUnchecked = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueUnchecked");
            this.chkedtDoNotShowZeroBalanceQty.Properties.RadioGroupIndex = 0;
            this.chkedtDoNotShowZeroBalanceQty.TabStop = false;
            this.chkedtDoNotShowZeroBalanceQty.CheckedChanged += new System.EventHandler(this.chkedtDoNotShowZeroBalanceQty_CheckedChanged);
            // 
            // gbReportOptions
            // 
            resources.ApplyResources(this.gbReportOptions, "gbReportOptions");
            this.gbReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.gbReportOptions.Controls.Add(this.cbGroupBy);
            this.gbReportOptions.Controls.Add(this.label9);
            this.gbReportOptions.Name = "gbReportOptions";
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
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.AccessibleDescription = resources.GetString("cbGroupBy.Properties.AccessibleDescription");
            this.cbGroupBy.Properties.AccessibleName = resources.GetString("cbGroupBy.Properties.AccessibleName");
            this.cbGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbGroupBy.Properties.AutoHeight")));
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.NullValuePrompt = resources.GetString("cbGroupBy.Properties.NullValuePrompt");
            this.cbGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // FormAdvancedOptions
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.sbtnClose);
            this.Controls.Add(this.gbReportOptions);
            this.Controls.Add(this.gbOtherOptions);
            this.Controls.Add(this.gbFilter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAdvancedOptions";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.XtraFormAdvancedOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnLocation)).EndInit();
            this.pnLocation.ResumeLayout(false);
            this.pnLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).EndInit();
            this.pnFilterBottom.ResumeLayout(false);
            this.pnFilterBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).EndInit();
            this.pnBatch.ResumeLayout(false);
            this.pnBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).EndInit();
            this.pnFilterTop.ResumeLayout(false);
            this.pnFilterTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOptions)).EndInit();
            this.gbOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).EndInit();
            this.pnOptionBottom.ResumeLayout(false);
            this.pnOptionBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionTop)).EndInit();
            this.pnOptionTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowAllRecords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).EndInit();
            this.gbReportOptions.ResumeLayout(false);
            this.gbReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.PanelControl pnLocation;
        private DevExpress.XtraEditors.CheckEdit chkedtAll;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.PanelControl pnFilterBottom;
        private DevExpress.XtraEditors.CheckEdit chkedtInactiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtActiveItem;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl pnBatch;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.ComboBoxEdit cbBatchNo;
        private DevExpress.XtraEditors.PanelControl pnFilterTop;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private DevExpress.XtraEditors.GroupControl gbOtherOptions;
        private DevExpress.XtraEditors.GroupControl gbReportOptions;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl pnOptionTop;
        private DevExpress.XtraEditors.CheckEdit chkedtUseDesc;
        private DevExpress.XtraEditors.CheckEdit chkedtShowAllRecords;
        private DevExpress.XtraEditors.CheckEdit chkedtDoNotShowZeroBalanceQtyAndCost;
        private DevExpress.XtraEditors.CheckEdit chkedtDoNotShowZeroBalanceQty;
        private DevExpress.XtraEditors.PanelControl pnOptionBottom;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.ComboBoxEdit cbUOMOption;
        private DevExpress.XtraGrid.GridControl gCtlStockLocation;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colStockLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraEditors.CheckEdit chkIncludeNoTransactionItem;
    }
}
