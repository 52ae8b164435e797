namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment
{
    partial class FormAdvOptions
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtUseCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.cbUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblUOM = new System.Windows.Forms.Label();
            this.chkedtShowByLocation = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowByBranch = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtUseDesc2 = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.lblTotalNo = new System.Windows.Forms.Label();
            this.panelPurchase = new DevExpress.XtraEditors.PanelControl();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gvPurchase = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditToBeUpdate2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllP = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllP = new DevExpress.XtraEditors.SimpleButton();
            this.panelSales = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gvSales = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditToBeUpdate = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtPrintInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPrintActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.cbBatchOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtPurchaseConsignment = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSalesConsignment = new DevExpress.XtraEditors.CheckEdit();
            this.lblItemActiveOption = new System.Windows.Forms.Label();
            this.lblBatch = new System.Windows.Forms.Label();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.lblLocation = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.colCheck2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowByLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowByBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPurchase)).BeginInit();
            this.panelPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditToBeUpdate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSales)).BeginInit();
            this.panelSales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditToBeUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseConsignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesConsignment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.sbtnClose);
            this.panelCriteria.Controls.Add(this.sbtnOK);
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbOther);
            this.panelCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.cbSortBy);
            this.gbReport.Controls.Add(this.label9);
            this.gbReport.Controls.Add(this.cbGroupBy);
            this.gbReport.Controls.Add(this.label10);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // cbSortBy
            // 
            this.cbSortBy.AllowDrop = true;
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cbSortBy.Properties.Appearance.ForeColor")));
            this.cbSortBy.Properties.Appearance.Options.UseForeColor = true;
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.DropDownRows = 8;
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Name = "label9";
            // 
            // cbGroupBy
            // 
            this.cbGroupBy.AllowDrop = true;
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cbGroupBy.Properties.Appearance.ForeColor")));
            this.cbGroupBy.Properties.Appearance.Options.UseForeColor = true;
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.DropDownRows = 8;
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Name = "label10";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtUseCompanyName);
            this.gbOther.Controls.Add(this.cbUOMOption);
            this.gbOther.Controls.Add(this.lblUOM);
            this.gbOther.Controls.Add(this.chkedtShowByLocation);
            this.gbOther.Controls.Add(this.chkedtIncludeZeroBalance);
            this.gbOther.Controls.Add(this.chkedtShowByBranch);
            this.gbOther.Controls.Add(this.chkedtUseDesc2);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtUseCompanyName
            // 
            resources.ApplyResources(this.chkedtUseCompanyName, "chkedtUseCompanyName");
            this.chkedtUseCompanyName.Name = "chkedtUseCompanyName";
            this.chkedtUseCompanyName.Properties.Caption = resources.GetString("chkedtUseCompanyName.Properties.Caption");
            // 
            // cbUOMOption
            // 
            this.cbUOMOption.AllowDrop = true;
            this.cbUOMOption.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cbUOMOption, "cbUOMOption");
            this.cbUOMOption.Name = "cbUOMOption";
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject1.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cbUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUOMOption.Properties.Buttons"))), resources.GetString("cbUOMOption.Properties.Buttons1"), ((int)(resources.GetObject("cbUOMOption.Properties.Buttons2"))), ((bool)(resources.GetObject("cbUOMOption.Properties.Buttons3"))), ((bool)(resources.GetObject("cbUOMOption.Properties.Buttons4"))), ((bool)(resources.GetObject("cbUOMOption.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cbUOMOption.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cbUOMOption.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("cbUOMOption.Properties.Buttons8"), resources.GetObject("cbUOMOption.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cbUOMOption.Properties.Buttons10"))), ((bool)(resources.GetObject("cbUOMOption.Properties.Buttons11"))))});
            this.cbUOMOption.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
            this.cbUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblUOM
            // 
            resources.ApplyResources(this.lblUOM, "lblUOM");
            this.lblUOM.Name = "lblUOM";
            // 
            // chkedtShowByLocation
            // 
            resources.ApplyResources(this.chkedtShowByLocation, "chkedtShowByLocation");
            this.chkedtShowByLocation.Name = "chkedtShowByLocation";
            this.chkedtShowByLocation.Properties.Caption = resources.GetString("chkedtShowByLocation.Properties.Caption");
            // 
            // chkedtIncludeZeroBalance
            // 
            resources.ApplyResources(this.chkedtIncludeZeroBalance, "chkedtIncludeZeroBalance");
            this.chkedtIncludeZeroBalance.Name = "chkedtIncludeZeroBalance";
            this.chkedtIncludeZeroBalance.Properties.Caption = resources.GetString("chkedtIncludeZeroBalance.Properties.Caption");
            // 
            // chkedtShowByBranch
            // 
            resources.ApplyResources(this.chkedtShowByBranch, "chkedtShowByBranch");
            this.chkedtShowByBranch.Name = "chkedtShowByBranch";
            this.chkedtShowByBranch.Properties.Caption = resources.GetString("chkedtShowByBranch.Properties.Caption");
            // 
            // chkedtUseDesc2
            // 
            resources.ApplyResources(this.chkedtUseDesc2, "chkedtUseDesc2");
            this.chkedtUseDesc2.Name = "chkedtUseDesc2";
            this.chkedtUseDesc2.Properties.Caption = resources.GetString("chkedtUseDesc2.Properties.Caption");
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.lblTotalNo);
            this.gbFilter.Controls.Add(this.panelPurchase);
            this.gbFilter.Controls.Add(this.panelSales);
            this.gbFilter.Controls.Add(this.chkedtPrintInactiveItem);
            this.gbFilter.Controls.Add(this.chkedtPrintActiveItem);
            this.gbFilter.Controls.Add(this.cbBatchOption);
            this.gbFilter.Controls.Add(this.chkedtPurchaseConsignment);
            this.gbFilter.Controls.Add(this.chkedtSalesConsignment);
            this.gbFilter.Controls.Add(this.lblItemActiveOption);
            this.gbFilter.Controls.Add(this.lblBatch);
            this.gbFilter.Controls.Add(this.ucLocationSelector1);
            this.gbFilter.Controls.Add(this.ucItemTypeSelector1);
            this.gbFilter.Controls.Add(this.ucItemGroupSelector1);
            this.gbFilter.Controls.Add(this.lblLocation);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // lblTotalNo
            // 
            resources.ApplyResources(this.lblTotalNo, "lblTotalNo");
            this.lblTotalNo.Name = "lblTotalNo";
            // 
            // panelPurchase
            // 
            this.panelPurchase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPurchase.Controls.Add(this.gridControl2);
            this.panelPurchase.Controls.Add(this.panelControl6);
            resources.ApplyResources(this.panelPurchase, "panelPurchase");
            this.panelPurchase.Name = "panelPurchase";
            // 
            // gridControl2
            // 
            resources.ApplyResources(this.gridControl2, "gridControl2");
            this.gridControl2.MainView = this.gvPurchase;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditToBeUpdate2});
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPurchase});
            // 
            // gvPurchase
            // 
            this.gvPurchase.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gvPurchase.GridControl = this.gridControl2;
            this.gvPurchase.Name = "gvPurchase";
            this.gvPurchase.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPurchase.OptionsView.ShowGroupPanel = false;
            this.gvPurchase.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEditToBeUpdate2;
            this.gridColumn1.FieldName = "ToBeUpdate";
            this.gridColumn1.Name = "gridColumn1";
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            // 
            // repositoryItemCheckEditToBeUpdate2
            // 
            resources.ApplyResources(this.repositoryItemCheckEditToBeUpdate2, "repositoryItemCheckEditToBeUpdate2");
            this.repositoryItemCheckEditToBeUpdate2.Name = "repositoryItemCheckEditToBeUpdate2";
            this.repositoryItemCheckEditToBeUpdate2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditToBeUpdate2.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditToBeUpdate2_CheckedChanged);
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "CreditorCode";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "CreditorName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.sbtnUncheckAllP);
            this.panelControl6.Controls.Add(this.sbtnCheckAllP);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            // 
            // sbtnUncheckAllP
            // 
            resources.ApplyResources(this.sbtnUncheckAllP, "sbtnUncheckAllP");
            this.sbtnUncheckAllP.Name = "sbtnUncheckAllP";
            this.sbtnUncheckAllP.Click += new System.EventHandler(this.sbtnUncheckAllP_Click);
            // 
            // sbtnCheckAllP
            // 
            resources.ApplyResources(this.sbtnCheckAllP, "sbtnCheckAllP");
            this.sbtnCheckAllP.Name = "sbtnCheckAllP";
            this.sbtnCheckAllP.Click += new System.EventHandler(this.sbtnCheckAllP_Click);
            // 
            // panelSales
            // 
            this.panelSales.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSales.Controls.Add(this.gridControl1);
            this.panelSales.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.panelSales, "panelSales");
            this.panelSales.Name = "panelSales";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gvSales;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditToBeUpdate});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSales});
            // 
            // gvSales
            // 
            this.gvSales.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.gridColumn4,
            this.colDebtorName});
            this.gvSales.GridControl = this.gridControl1;
            this.gvSales.Name = "gvSales";
            this.gvSales.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSales.OptionsView.ShowGroupPanel = false;
            this.gvSales.OptionsView.ShowIndicator = false;
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEditToBeUpdate;
            this.colCheck.FieldName = "ToBeUpdate";
            this.colCheck.Name = "colCheck";
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // repositoryItemCheckEditToBeUpdate
            // 
            resources.ApplyResources(this.repositoryItemCheckEditToBeUpdate, "repositoryItemCheckEditToBeUpdate");
            this.repositoryItemCheckEditToBeUpdate.Name = "repositoryItemCheckEditToBeUpdate";
            this.repositoryItemCheckEditToBeUpdate.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditToBeUpdate.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditToBeUpdate_CheckedChanged);
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "DebtorCode";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            this.colDebtorName.OptionsColumn.AllowEdit = false;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnUncheckAll);
            this.panelControl2.Controls.Add(this.sbtnCheckAll);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnUncheckAll
            // 
            resources.ApplyResources(this.sbtnUncheckAll, "sbtnUncheckAll");
            this.sbtnUncheckAll.Name = "sbtnUncheckAll";
            this.sbtnUncheckAll.Click += new System.EventHandler(this.sbtnUncheckAll_Click);
            // 
            // sbtnCheckAll
            // 
            resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
            // 
            // chkedtPrintInactiveItem
            // 
            resources.ApplyResources(this.chkedtPrintInactiveItem, "chkedtPrintInactiveItem");
            this.chkedtPrintInactiveItem.Name = "chkedtPrintInactiveItem";
            this.chkedtPrintInactiveItem.Properties.Caption = resources.GetString("chkedtPrintInactiveItem.Properties.Caption");
            // 
            // chkedtPrintActiveItem
            // 
            resources.ApplyResources(this.chkedtPrintActiveItem, "chkedtPrintActiveItem");
            this.chkedtPrintActiveItem.Name = "chkedtPrintActiveItem";
            this.chkedtPrintActiveItem.Properties.Caption = resources.GetString("chkedtPrintActiveItem.Properties.Caption");
            // 
            // cbBatchOption
            // 
            this.cbBatchOption.AllowDrop = true;
            resources.ApplyResources(this.cbBatchOption, "cbBatchOption");
            this.cbBatchOption.Name = "cbBatchOption";
            this.cbBatchOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBatchOption.Properties.Buttons"))))});
            this.cbBatchOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // chkedtPurchaseConsignment
            // 
            resources.ApplyResources(this.chkedtPurchaseConsignment, "chkedtPurchaseConsignment");
            this.chkedtPurchaseConsignment.Name = "chkedtPurchaseConsignment";
            this.chkedtPurchaseConsignment.Properties.Caption = resources.GetString("chkedtPurchaseConsignment.Properties.Caption");
            this.chkedtPurchaseConsignment.CheckedChanged += new System.EventHandler(this.chkedtPurchaseConsignment_CheckedChanged);
            // 
            // chkedtSalesConsignment
            // 
            resources.ApplyResources(this.chkedtSalesConsignment, "chkedtSalesConsignment");
            this.chkedtSalesConsignment.Name = "chkedtSalesConsignment";
            this.chkedtSalesConsignment.Properties.Caption = resources.GetString("chkedtSalesConsignment.Properties.Caption");
            this.chkedtSalesConsignment.CheckedChanged += new System.EventHandler(this.chkedtSalesConsignment_CheckedChanged);
            // 
            // lblItemActiveOption
            // 
            resources.ApplyResources(this.lblItemActiveOption, "lblItemActiveOption");
            this.lblItemActiveOption.Name = "lblItemActiveOption";
            // 
            // lblBatch
            // 
            resources.ApplyResources(this.lblBatch, "lblBatch");
            this.lblBatch.Name = "lblBatch";
            // 
            // ucLocationSelector1
            // 
            this.ucLocationSelector1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.ForeColor")));
            this.ucLocationSelector1.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.ItemLocation;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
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
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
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
            // colCheck2
            // 
            this.colCheck2.FieldName = "ToBeUpdate";
            this.colCheck2.Name = "colCheck2";
            resources.ApplyResources(this.colCheck2, "colCheck2");
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorName
            // 
            resources.ApplyResources(this.colCreditorName, "colCreditorName");
            this.colCreditorName.FieldName = "CreditorName";
            this.colCreditorName.Name = "colCreditorName";
            this.colCreditorName.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // FormAdvOptions
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelCriteria);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowByLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowByBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPurchase)).EndInit();
            this.panelPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditToBeUpdate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSales)).EndInit();
            this.panelSales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditToBeUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseConsignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesConsignment.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.Columns.GridColumn colCheck2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditToBeUpdate2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditToBeUpdate;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorName;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPurchase;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSales;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private System.Windows.Forms.Label lblTotalNo;
        private DevExpress.XtraEditors.PanelControl panelPurchase;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllP;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllP;
        private DevExpress.XtraEditors.PanelControl panelSales;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintInactiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintActiveItem;
        private DevExpress.XtraEditors.ComboBoxEdit cbBatchOption;
        private DevExpress.XtraEditors.CheckEdit chkedtPurchaseConsignment;
        private DevExpress.XtraEditors.CheckEdit chkedtSalesConsignment;
        private System.Windows.Forms.Label lblItemActiveOption;
        private System.Windows.Forms.Label lblBatch;
        private DevExpress.XtraEditors.ComboBoxEdit cbUOMOption;
        private System.Windows.Forms.Label lblUOM;
        private DevExpress.XtraEditors.CheckEdit chkedtShowByLocation;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeZeroBalance;
        private DevExpress.XtraEditors.CheckEdit chkedtShowByBranch;
        private DevExpress.XtraEditors.CheckEdit chkedtUseDesc2;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblLocation;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.CheckEdit chkedtUseCompanyName;
    }
}
