namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    partial class FormChangePurchaseAgent
    {
        private System.ComponentModel.IContainer components;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangePurchaseAgent));
            this.ckEdtChangeOperation = new DevExpress.XtraEditors.CheckEdit();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colOldPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.HelpTopicId = "Change_Purchase_Agent.htm";
            // 
            // chkedtShowStatusLog
            // 
            this.chkedtShowStatusLog.Properties.Caption = resources.GetString("chkedtShowStatusLog.Properties.Caption");
            // 
            // memoedtStatusLog
            // 
            resources.ApplyResources(this.memoedtStatusLog, "memoedtStatusLog");
            // 
            // pnMiddle
            // 
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Controls.Add(this.gridControl1);
            this.pnMiddle.Controls.Add(this.ckEdtChangeOperation);
            this.pnMiddle.Controls.SetChildIndex(this.ckEdtChangeOperation, 0);
            this.pnMiddle.Controls.SetChildIndex(this.gridControl1, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnAdd, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnDelete, 0);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // ckEdtChangeOperation
            // 
            resources.ApplyResources(this.ckEdtChangeOperation, "ckEdtChangeOperation");
            this.ckEdtChangeOperation.Name = "ckEdtChangeOperation";
            this.ckEdtChangeOperation.Properties.Caption = resources.GetString("ckEdtChangeOperation.Properties.Caption");
            this.ckEdtChangeOperation.TabStop = false;
            this.ckEdtChangeOperation.CheckedChanged += new System.EventHandler(this.ckEdtChangeOperation_CheckedChanged);
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.MaxLength = 12;
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colOldPurchaseAgent
            // 
            resources.ApplyResources(this.colOldPurchaseAgent, "colOldPurchaseAgent");
            this.colOldPurchaseAgent.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colOldPurchaseAgent.FieldName = "OldPurchaseAgent";
            this.colOldPurchaseAgent.Name = "colOldPurchaseAgent";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // colNewPurchaseAgent
            // 
            resources.ApplyResources(this.colNewPurchaseAgent, "colNewPurchaseAgent");
            this.colNewPurchaseAgent.FieldName = "NewPurchaseAgent";
            this.colNewPurchaseAgent.Name = "colNewPurchaseAgent";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOldPurchaseAgent,
            this.colNewPurchaseAgent,
            this.colDescription});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            // 
            // FormChangePurchaseAgent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormChangePurchaseAgent";
            this.Activated += new System.EventHandler(this.FormChangeLocationID_Activated);
            this.Load += new System.EventHandler(this.FormChangePurchaseAgent_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit ckEdtChangeOperation;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colNewPurchaseAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colOldPurchaseAgent;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private System.Data.DataTable myAgentTable;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PurchaseAgentLookupEditBuilder myPurchaseAgentLookupEditBuilder;

    }
}
