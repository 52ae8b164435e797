namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    public partial class FormFixedAssetLinks
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colAssetAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAssetDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colAssetDeprnAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAssetDeprnDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLuEdtAssetAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLuEdtAssetDeprnAccNo;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixedAssetLinks));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAssetAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLuEdtAssetAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAssetDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssetDeprnAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLuEdtAssetDeprnAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAssetDeprnDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtAssetAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtAssetDeprnAccNo)).BeginInit();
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
            this.repItemLuEdtAssetAccNo,
            this.repItemLuEdtAssetDeprnAccNo});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAssetAccNo,
            this.colAssetDesc,
            this.colAssetDeprnAccNo,
            this.colAssetDeprnDesc});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colAssetAccNo
            // 
            resources.ApplyResources(this.colAssetAccNo, "colAssetAccNo");
            this.colAssetAccNo.ColumnEdit = this.repItemLuEdtAssetAccNo;
            this.colAssetAccNo.FieldName = "AssetAccNo";
            this.colAssetAccNo.Name = "colAssetAccNo";
            // 
            // repItemLuEdtAssetAccNo
            // 
            resources.ApplyResources(this.repItemLuEdtAssetAccNo, "repItemLuEdtAssetAccNo");
            this.repItemLuEdtAssetAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLuEdtAssetAccNo.Buttons"))))});
            this.repItemLuEdtAssetAccNo.Name = "repItemLuEdtAssetAccNo";
            // 
            // colAssetDesc
            // 
            resources.ApplyResources(this.colAssetDesc, "colAssetDesc");
            this.colAssetDesc.FieldName = "AssetDesc";
            this.colAssetDesc.Name = "colAssetDesc";
            this.colAssetDesc.OptionsColumn.AllowEdit = false;
            this.colAssetDesc.OptionsColumn.ReadOnly = true;
            // 
            // colAssetDeprnAccNo
            // 
            resources.ApplyResources(this.colAssetDeprnAccNo, "colAssetDeprnAccNo");
            this.colAssetDeprnAccNo.ColumnEdit = this.repItemLuEdtAssetDeprnAccNo;
            this.colAssetDeprnAccNo.FieldName = "AssetDeprnAccNo";
            this.colAssetDeprnAccNo.Name = "colAssetDeprnAccNo";
            // 
            // repItemLuEdtAssetDeprnAccNo
            // 
            resources.ApplyResources(this.repItemLuEdtAssetDeprnAccNo, "repItemLuEdtAssetDeprnAccNo");
            this.repItemLuEdtAssetDeprnAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLuEdtAssetDeprnAccNo.Buttons"))))});
            this.repItemLuEdtAssetDeprnAccNo.Name = "repItemLuEdtAssetDeprnAccNo";
            // 
            // colAssetDeprnDesc
            // 
            resources.ApplyResources(this.colAssetDeprnDesc, "colAssetDeprnDesc");
            this.colAssetDeprnDesc.FieldName = "AssetDeprnDesc";
            this.colAssetDeprnDesc.Name = "colAssetDeprnDesc";
            this.colAssetDeprnDesc.OptionsColumn.AllowEdit = false;
            this.colAssetDeprnDesc.OptionsColumn.ReadOnly = true;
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
            // FormFixedAssetLinks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixedAssetLinks";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormFixedAssetLinks_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtAssetAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuEdtAssetDeprnAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
