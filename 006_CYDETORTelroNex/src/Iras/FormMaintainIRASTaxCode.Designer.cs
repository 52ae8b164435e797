namespace CYDETOR.TelroNex.Iras
{
    partial class FormMaintainIRASTaxCode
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMaintainIRASTaxCode));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridPurchase = new DevExpress.XtraGrid.GridControl();
            this.gvPurchase = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditInclusive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIrasTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelPurchaseTax = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.gridSupply = new DevExpress.XtraGrid.GridControl();
            this.gvSupply = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnTaxCodeTable = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSupply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSupply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gridPurchase);
            this.splitContainer1.Panel1.Controls.Add(this.panelPurchaseTax);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gridSupply);
            this.splitContainer1.Panel2.Controls.Add(this.panelHeader1);
            this.splitContainer1.TabStop = false;
            // 
            // gridPurchase
            // 
            resources.ApplyResources(this.gridPurchase, "gridPurchase");
            this.gridPurchase.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridPurchase.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridPurchase.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridPurchase.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridPurchase.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridPurchase.MainView = this.gvPurchase;
            this.gridPurchase.Name = "gridPurchase";
            this.gridPurchase.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemCheckEditInclusive});
            this.gridPurchase.UseEmbeddedNavigator = true;
            this.gridPurchase.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPurchase});
            // 
            // gvPurchase
            // 
            this.gvPurchase.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTaxType,
            this.colDescription,
            this.colTaxRate,
            this.colTaxAccNo,
            this.colInclusive,
            this.colIrasTaxCode});
            this.gvPurchase.GridControl = this.gridPurchase;
            this.gvPurchase.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvPurchase.GroupSummary"))), resources.GetString("gvPurchase.GroupSummary1"), this.colDescription, resources.GetString("gvPurchase.GroupSummary2")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvPurchase.GroupSummary3"))), resources.GetString("gvPurchase.GroupSummary4"), this.colIrasTaxCode, resources.GetString("gvPurchase.GroupSummary5"))});
            this.gvPurchase.Name = "gvPurchase";
            this.gvPurchase.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPurchase.OptionsView.ShowFooter = true;
            // 
            // colTaxType
            // 
            this.colTaxType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxType.AppearanceCell.BackColor")));
            this.colTaxType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            this.colDescription.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colDescription.AppearanceCell.BackColor")));
            this.colDescription.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colTaxRate
            // 
            this.colTaxRate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxRate.AppearanceCell.BackColor")));
            this.colTaxRate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxRate, "colTaxRate");
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            this.colTaxRate.OptionsColumn.AllowEdit = false;
            // 
            // colTaxAccNo
            // 
            resources.ApplyResources(this.colTaxAccNo, "colTaxAccNo");
            this.colTaxAccNo.FieldName = "TaxAccNo";
            this.colTaxAccNo.Name = "colTaxAccNo";
            this.colTaxAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colInclusive
            // 
            resources.ApplyResources(this.colInclusive, "colInclusive");
            this.colInclusive.ColumnEdit = this.repositoryItemCheckEditInclusive;
            this.colInclusive.FieldName = "Inclusive";
            this.colInclusive.Name = "colInclusive";
            this.colInclusive.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEditInclusive
            // 
            resources.ApplyResources(this.repositoryItemCheckEditInclusive, "repositoryItemCheckEditInclusive");
            this.repositoryItemCheckEditInclusive.Name = "repositoryItemCheckEditInclusive";
            this.repositoryItemCheckEditInclusive.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditInclusive.ValueChecked = "T";
            this.repositoryItemCheckEditInclusive.ValueUnchecked = "F";
            // 
            // colIrasTaxCode
            // 
            resources.ApplyResources(this.colIrasTaxCode, "colIrasTaxCode");
            this.colIrasTaxCode.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colIrasTaxCode.FieldName = "IRASTaxCode";
            this.colIrasTaxCode.Name = "colIrasTaxCode";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns"), resources.GetString("repositoryItemLookUpEdit1.Columns1")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns2"), resources.GetString("repositoryItemLookUpEdit1.Columns3")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns4"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns5"))), resources.GetString("repositoryItemLookUpEdit1.Columns6"))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.PopupWidth = 500;
            // 
            // panelPurchaseTax
            // 
            resources.ApplyResources(this.panelPurchaseTax, "panelPurchaseTax");
            this.panelPurchaseTax.HelpTopicId = "Gst_updates_in_1_3_3_21.htm";
            this.panelPurchaseTax.Name = "panelPurchaseTax";
            // 
            // gridSupply
            // 
            resources.ApplyResources(this.gridSupply, "gridSupply");
            this.gridSupply.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridSupply.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridSupply.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridSupply.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridSupply.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridSupply.MainView = this.gvSupply;
            this.gridSupply.Name = "gridSupply";
            this.gridSupply.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit3,
            this.repositoryItemCheckEdit1});
            this.gridSupply.UseEmbeddedNavigator = true;
            this.gridSupply.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSupply});
            // 
            // gvSupply
            // 
            this.gvSupply.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6});
            this.gvSupply.GridControl = this.gridSupply;
            this.gvSupply.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvSupply.GroupSummary"))), resources.GetString("gvSupply.GroupSummary1"), this.gridColumn2, resources.GetString("gvSupply.GroupSummary2")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvSupply.GroupSummary3"))), resources.GetString("gvSupply.GroupSummary4"), this.gridColumn6, resources.GetString("gvSupply.GroupSummary5"))});
            this.gvSupply.Name = "gvSupply";
            this.gvSupply.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSupply.OptionsView.ShowFooter = true;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumn1.AppearanceCell.BackColor")));
            this.gridColumn1.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "TaxType";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumn2.AppearanceCell.BackColor")));
            this.gridColumn2.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "Description";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumn3.AppearanceCell.BackColor")));
            this.gridColumn3.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "TaxRate";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "TaxAccNo";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn5.FieldName = "Inclusive";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // gridColumn6
            // 
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.ColumnEdit = this.repositoryItemLookUpEdit3;
            this.gridColumn6.FieldName = "IRASTaxCode";
            this.gridColumn6.Name = "gridColumn6";
            // 
            // repositoryItemLookUpEdit3
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit3, "repositoryItemLookUpEdit3");
            this.repositoryItemLookUpEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit3.Buttons"))))});
            this.repositoryItemLookUpEdit3.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit3.Columns"), resources.GetString("repositoryItemLookUpEdit3.Columns1")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit3.Columns2"), resources.GetString("repositoryItemLookUpEdit3.Columns3")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit3.Columns4"), ((int)(resources.GetObject("repositoryItemLookUpEdit3.Columns5"))), resources.GetString("repositoryItemLookUpEdit3.Columns6"))});
            this.repositoryItemLookUpEdit3.Name = "repositoryItemLookUpEdit3";
            this.repositoryItemLookUpEdit3.PopupWidth = 500;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Gst_updates_in_1_3_3_21.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnTaxCodeTable);
            this.panelControl2.Controls.Add(this.sbtnClose);
            this.panelControl2.Controls.Add(this.sbtnSave);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnTaxCodeTable
            // 
            resources.ApplyResources(this.sbtnTaxCodeTable, "sbtnTaxCodeTable");
            this.sbtnTaxCodeTable.Name = "sbtnTaxCodeTable";
            this.sbtnTaxCodeTable.Click += new System.EventHandler(this.sbtnTaxCodeTable_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormMaintainIRASTaxCode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelControl2);
            this.KeyPreview = true;
            this.Name = "FormMaintainIRASTaxCode";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MaintainIRASTaxCode_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSupply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSupply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelPurchaseTax;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIrasTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusive;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.GridControl gridPurchase;
        private DevExpress.XtraGrid.GridControl gridSupply;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPurchase;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSupply;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton sbtnTaxCodeTable;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    }
}
