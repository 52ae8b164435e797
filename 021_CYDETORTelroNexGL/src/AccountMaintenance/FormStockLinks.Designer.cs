namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    partial class FormStockLinks
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colOpenStock;
        private DevExpress.XtraGrid.Columns.GridColumn colOpenStockDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colCloseStock;
        private DevExpress.XtraGrid.Columns.GridColumn colCloseStockDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLuEdtOpenStock;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLuEdtCloseStock;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceStock;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceStockDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLuEdtBalanceStock;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockLinks));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOpenStock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLuEdtOpenStock = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colOpenStockDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCloseStock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLuEdtCloseStock = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCloseStockDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceStock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLuEdtBalanceStock = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBalanceStockDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtOpenStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtCloseStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtBalanceStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repItemLuEdtOpenStock,
            this.repItemLuEdtCloseStock,
            this.repItemLuEdtBalanceStock});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOpenStock,
            this.colOpenStockDesc,
            this.colCloseStock,
            this.colCloseStockDesc,
            this.colBalanceStock,
            this.colBalanceStockDesc});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView1_InitNewRow);
            // 
            // colOpenStock
            // 
            resources.ApplyResources(this.colOpenStock, "colOpenStock");
            this.colOpenStock.ColumnEdit = this.repItemLuEdtOpenStock;
            this.colOpenStock.FieldName = "OpenStock";
            this.colOpenStock.Name = "colOpenStock";
            // 
            // repItemLuEdtOpenStock
            // 
            resources.ApplyResources(this.repItemLuEdtOpenStock, "repItemLuEdtOpenStock");
            this.repItemLuEdtOpenStock.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLuEdtOpenStock.Buttons"))))});
            this.repItemLuEdtOpenStock.Name = "repItemLuEdtOpenStock";
            // 
            // colOpenStockDesc
            // 
            resources.ApplyResources(this.colOpenStockDesc, "colOpenStockDesc");
            this.colOpenStockDesc.FieldName = "OpenStockDesc";
            this.colOpenStockDesc.Name = "colOpenStockDesc";
            this.colOpenStockDesc.OptionsColumn.AllowEdit = false;
            this.colOpenStockDesc.OptionsColumn.ReadOnly = true;
            // 
            // colCloseStock
            // 
            resources.ApplyResources(this.colCloseStock, "colCloseStock");
            this.colCloseStock.ColumnEdit = this.repItemLuEdtCloseStock;
            this.colCloseStock.FieldName = "CloseStock";
            this.colCloseStock.Name = "colCloseStock";
            // 
            // repItemLuEdtCloseStock
            // 
            resources.ApplyResources(this.repItemLuEdtCloseStock, "repItemLuEdtCloseStock");
            this.repItemLuEdtCloseStock.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLuEdtCloseStock.Buttons"))))});
            this.repItemLuEdtCloseStock.Name = "repItemLuEdtCloseStock";
            // 
            // colCloseStockDesc
            // 
            resources.ApplyResources(this.colCloseStockDesc, "colCloseStockDesc");
            this.colCloseStockDesc.FieldName = "CloseStockDesc";
            this.colCloseStockDesc.Name = "colCloseStockDesc";
            this.colCloseStockDesc.OptionsColumn.AllowEdit = false;
            this.colCloseStockDesc.OptionsColumn.ReadOnly = true;
            // 
            // colBalanceStock
            // 
            resources.ApplyResources(this.colBalanceStock, "colBalanceStock");
            this.colBalanceStock.ColumnEdit = this.repItemLuEdtBalanceStock;
            this.colBalanceStock.FieldName = "BalanceStock";
            this.colBalanceStock.Name = "colBalanceStock";
            // 
            // repItemLuEdtBalanceStock
            // 
            resources.ApplyResources(this.repItemLuEdtBalanceStock, "repItemLuEdtBalanceStock");
            this.repItemLuEdtBalanceStock.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLuEdtBalanceStock.Buttons"))))});
            this.repItemLuEdtBalanceStock.Name = "repItemLuEdtBalanceStock";
            // 
            // colBalanceStockDesc
            // 
            resources.ApplyResources(this.colBalanceStockDesc, "colBalanceStockDesc");
            this.colBalanceStockDesc.FieldName = "BalanceStockDesc";
            this.colBalanceStockDesc.Name = "colBalanceStockDesc";
            this.colBalanceStockDesc.OptionsColumn.AllowEdit = false;
            this.colBalanceStockDesc.OptionsColumn.ReadOnly = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnSave);
            this.panelControl2.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnSave
            // 
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // FormStockLinks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStockLinks";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormFixedAssetLinks_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtOpenStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtCloseStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtBalanceStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
