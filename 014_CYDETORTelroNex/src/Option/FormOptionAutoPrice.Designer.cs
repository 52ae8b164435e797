namespace CYDETOR.TelroNex.Option
{
    partial class FormOptionAutoPrice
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionAutoPrice));
            this.pnlAutoPrice = new System.Windows.Forms.Panel();
            this.cbEdtUpdateItemPriceConfirmationOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.cbEdtUpdateItemPriceOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.ckEdtAutoConvertPriceBasedOnCurrencyRate = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.sbtnDown2 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp2 = new DevExpress.XtraEditors.SimpleButton();
            this.gcPurchaseAutoPrice = new DevExpress.XtraGrid.GridControl();
            this.gvPurchaseAutoPrice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.gcSalesAutoPrice = new DevExpress.XtraGrid.GridControl();
            this.gvSalesAutoPrice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEnable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlAutoPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUpdateItemPriceConfirmationOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUpdateItemPriceOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutoConvertPriceBasedOnCurrencyRate.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPurchaseAutoPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchaseAutoPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcSalesAutoPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSalesAutoPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAutoPrice
            // 
            this.pnlAutoPrice.Controls.Add(this.cbEdtUpdateItemPriceConfirmationOption);
            this.pnlAutoPrice.Controls.Add(this.label1);
            this.pnlAutoPrice.Controls.Add(this.cbEdtUpdateItemPriceOption);
            this.pnlAutoPrice.Controls.Add(this.label11);
            this.pnlAutoPrice.Controls.Add(this.ckEdtAutoConvertPriceBasedOnCurrencyRate);
            this.pnlAutoPrice.Controls.Add(this.groupBox4);
            this.pnlAutoPrice.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.pnlAutoPrice, "pnlAutoPrice");
            this.pnlAutoPrice.Name = "pnlAutoPrice";
            // 
            // cbEdtUpdateItemPriceConfirmationOption
            // 
            resources.ApplyResources(this.cbEdtUpdateItemPriceConfirmationOption, "cbEdtUpdateItemPriceConfirmationOption");
            this.cbEdtUpdateItemPriceConfirmationOption.Name = "cbEdtUpdateItemPriceConfirmationOption";
            this.cbEdtUpdateItemPriceConfirmationOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtUpdateItemPriceConfirmationOption.Properties.Buttons"))))});
            this.cbEdtUpdateItemPriceConfirmationOption.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtUpdateItemPriceConfirmationOption.Properties.Items"),
            resources.GetString("cbEdtUpdateItemPriceConfirmationOption.Properties.Items1")});
            this.cbEdtUpdateItemPriceConfirmationOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEdtUpdateItemPriceConfirmationOption.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbEdtUpdateItemPriceOption
            // 
            resources.ApplyResources(this.cbEdtUpdateItemPriceOption, "cbEdtUpdateItemPriceOption");
            this.cbEdtUpdateItemPriceOption.Name = "cbEdtUpdateItemPriceOption";
            this.cbEdtUpdateItemPriceOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtUpdateItemPriceOption.Properties.Buttons"))))});
            this.cbEdtUpdateItemPriceOption.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtUpdateItemPriceOption.Properties.Items"),
            resources.GetString("cbEdtUpdateItemPriceOption.Properties.Items1"),
            resources.GetString("cbEdtUpdateItemPriceOption.Properties.Items2"),
            resources.GetString("cbEdtUpdateItemPriceOption.Properties.Items3")});
            this.cbEdtUpdateItemPriceOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEdtUpdateItemPriceOption.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // ckEdtAutoConvertPriceBasedOnCurrencyRate
            // 
            resources.ApplyResources(this.ckEdtAutoConvertPriceBasedOnCurrencyRate, "ckEdtAutoConvertPriceBasedOnCurrencyRate");
            this.ckEdtAutoConvertPriceBasedOnCurrencyRate.Name = "ckEdtAutoConvertPriceBasedOnCurrencyRate";
            this.ckEdtAutoConvertPriceBasedOnCurrencyRate.Properties.Caption = resources.GetString("ckEdtAutoConvertPriceBasedOnCurrencyRate.Properties.Caption");
            this.ckEdtAutoConvertPriceBasedOnCurrencyRate.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.sbtnDown2);
            this.groupBox4.Controls.Add(this.sbtnUp2);
            this.groupBox4.Controls.Add(this.gcPurchaseAutoPrice);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // sbtnDown2
            // 
            this.sbtnDown2.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown2.Image")));
            resources.ApplyResources(this.sbtnDown2, "sbtnDown2");
            this.sbtnDown2.Name = "sbtnDown2";
            this.sbtnDown2.TabStop = false;
            this.sbtnDown2.Click += new System.EventHandler(this.sbtnDown2_Click);
            // 
            // sbtnUp2
            // 
            this.sbtnUp2.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp2.Image")));
            resources.ApplyResources(this.sbtnUp2, "sbtnUp2");
            this.sbtnUp2.Name = "sbtnUp2";
            this.sbtnUp2.TabStop = false;
            this.sbtnUp2.Click += new System.EventHandler(this.sbtnUp2_Click);
            // 
            // gcPurchaseAutoPrice
            // 
            resources.ApplyResources(this.gcPurchaseAutoPrice, "gcPurchaseAutoPrice");
            this.gcPurchaseAutoPrice.MainView = this.gvPurchaseAutoPrice;
            this.gcPurchaseAutoPrice.Name = "gcPurchaseAutoPrice";
            this.gcPurchaseAutoPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.gcPurchaseAutoPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPurchaseAutoPrice});
            // 
            // gvPurchaseAutoPrice
            // 
            this.gvPurchaseAutoPrice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gvPurchaseAutoPrice.GridControl = this.gcPurchaseAutoPrice;
            this.gvPurchaseAutoPrice.Name = "gvPurchaseAutoPrice";
            this.gvPurchaseAutoPrice.OptionsView.ShowGroupPanel = false;
            this.gvPurchaseAutoPrice.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn1, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "Seq";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumn2.FieldName = "Enable";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            this.repositoryItemCheckEdit2.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.sbtnDown);
            this.groupBox3.Controls.Add(this.sbtnUp);
            this.groupBox3.Controls.Add(this.gcSalesAutoPrice);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // sbtnDown
            // 
            this.sbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown.Image")));
            resources.ApplyResources(this.sbtnDown, "sbtnDown");
            this.sbtnDown.Name = "sbtnDown";
            this.sbtnDown.TabStop = false;
            this.sbtnDown.Click += new System.EventHandler(this.sbtnDown_Click);
            // 
            // sbtnUp
            // 
            this.sbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp.Image")));
            resources.ApplyResources(this.sbtnUp, "sbtnUp");
            this.sbtnUp.Name = "sbtnUp";
            this.sbtnUp.TabStop = false;
            this.sbtnUp.Click += new System.EventHandler(this.sbtnUp_Click);
            // 
            // gcSalesAutoPrice
            // 
            resources.ApplyResources(this.gcSalesAutoPrice, "gcSalesAutoPrice");
            this.gcSalesAutoPrice.MainView = this.gvSalesAutoPrice;
            this.gcSalesAutoPrice.Name = "gcSalesAutoPrice";
            this.gcSalesAutoPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gcSalesAutoPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSalesAutoPrice});
            // 
            // gvSalesAutoPrice
            // 
            this.gvSalesAutoPrice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeq,
            this.colEnable,
            this.colName});
            this.gvSalesAutoPrice.GridControl = this.gcSalesAutoPrice;
            this.gvSalesAutoPrice.Name = "gvSalesAutoPrice";
            this.gvSalesAutoPrice.OptionsView.ShowGroupPanel = false;
            this.gvSalesAutoPrice.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            // 
            // colEnable
            // 
            resources.ApplyResources(this.colEnable, "colEnable");
            this.colEnable.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colEnable.FieldName = "Enable";
            this.colEnable.Name = "colEnable";
            this.colEnable.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.OptionsFilter.AllowFilter = false;
            // 
            // FormOptionAutoPrice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlAutoPrice);
            this.Name = "FormOptionAutoPrice";
            this.pnlAutoPrice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUpdateItemPriceConfirmationOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUpdateItemPriceOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutoConvertPriceBasedOnCurrencyRate.Properties)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcPurchaseAutoPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchaseAutoPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcSalesAutoPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSalesAutoPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit ckEdtAutoConvertPriceBasedOnCurrencyRate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.SimpleButton sbtnDown;
        private DevExpress.XtraEditors.SimpleButton sbtnDown2;
        private DevExpress.XtraEditors.SimpleButton sbtnUp;
        private DevExpress.XtraEditors.SimpleButton sbtnUp2;
        private DevExpress.XtraGrid.Columns.GridColumn colEnable;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.GridControl gcPurchaseAutoPrice;
        private DevExpress.XtraGrid.GridControl gcSalesAutoPrice;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPurchaseAutoPrice;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSalesAutoPrice;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel pnlAutoPrice;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtUpdateItemPriceConfirmationOption;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtUpdateItemPriceOption;
        private System.Windows.Forms.Label label11;
    }
}
