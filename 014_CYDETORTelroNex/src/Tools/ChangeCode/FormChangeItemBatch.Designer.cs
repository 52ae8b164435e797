namespace CYDETOR.TelroNex.Tools.ChangeCode {
	partial class FormChangeItemBatch {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeItemBatch));
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBatchNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNewBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ckEdtChangeOperation = new DevExpress.XtraEditors.CheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBatchNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.HelpTopicId = "Change_Item_Batch.htm";
            // 
            // chkedtShowStatusLog.Properties
            // 
            this.chkedtShowStatusLog.Properties.Caption = resources.GetString("chkedtShowStatusLog.Properties.Caption");
            resources.ApplyResources(this.memoedtStatusLog, "memoedtStatusLog");
            // 
            // pnMiddle
            // 
            this.pnMiddle.Controls.Add(this.ckEdtChangeOperation);
            this.pnMiddle.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Controls.SetChildIndex(this.gridControl1, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnAdd, 0);
            this.pnMiddle.Controls.SetChildIndex(this.sbtnDelete, 0);
            this.pnMiddle.Controls.SetChildIndex(this.ckEdtChangeOperation, 0);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.ColumnEdit = this.repositoryItemLookUpEditItemCode;
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // repositoryItemLookUpEditItemCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditItemCode, "repositoryItemLookUpEditItemCode");
            this.repositoryItemLookUpEditItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditItemCode.Buttons"))))});
            this.repositoryItemLookUpEditItemCode.Name = "repositoryItemLookUpEditItemCode";
            this.repositoryItemLookUpEditItemCode.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditItemCode_EditValueChanged);
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.ColumnEdit = this.repositoryItemLookUpEditBatchNo;
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // repositoryItemLookUpEditBatchNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBatchNo, "repositoryItemLookUpEditBatchNo");
            this.repositoryItemLookUpEditBatchNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBatchNo.Buttons"))))});
            this.repositoryItemLookUpEditBatchNo.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditBatchNo.Columns"), resources.GetString("repositoryItemLookUpEditBatchNo.Columns1")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditBatchNo.Columns2"), resources.GetString("repositoryItemLookUpEditBatchNo.Columns3")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditBatchNo.Columns4"), resources.GetString("repositoryItemLookUpEditBatchNo.Columns5"), ((int)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns6"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns7"))), resources.GetString("repositoryItemLookUpEditBatchNo.Columns8"), ((bool)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns9"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns10")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditBatchNo.Columns11"), resources.GetString("repositoryItemLookUpEditBatchNo.Columns12"), ((int)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns13"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns14"))), resources.GetString("repositoryItemLookUpEditBatchNo.Columns15"), ((bool)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns16"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns17")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditBatchNo.Columns18"), resources.GetString("repositoryItemLookUpEditBatchNo.Columns19"), ((int)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns20"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns21"))), resources.GetString("repositoryItemLookUpEditBatchNo.Columns22"), ((bool)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns23"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns24")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditBatchNo.Columns25"), resources.GetString("repositoryItemLookUpEditBatchNo.Columns26"), ((int)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns27"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns28"))), resources.GetString("repositoryItemLookUpEditBatchNo.Columns29"), ((bool)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns30"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditBatchNo.Columns31"))))});
            this.repositoryItemLookUpEditBatchNo.DisplayMember = "BatchNo";
            this.repositoryItemLookUpEditBatchNo.Name = "repositoryItemLookUpEditBatchNo";
            this.repositoryItemLookUpEditBatchNo.PopupWidth = 500;
            this.repositoryItemLookUpEditBatchNo.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.repositoryItemLookUpEditBatchNo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemLookUpEditBatchNo.ValueMember = "BatchNo";
            // 
            // colNewBatchNo
            // 
            resources.ApplyResources(this.colNewBatchNo, "colNewBatchNo");
            this.colNewBatchNo.FieldName = "NewBatchNo";
            this.colNewBatchNo.Name = "colNewBatchNo";
            // 
            // ckEdtChangeOperation
            // 
            resources.ApplyResources(this.ckEdtChangeOperation, "ckEdtChangeOperation");
            this.ckEdtChangeOperation.Name = "ckEdtChangeOperation";
            this.ckEdtChangeOperation.Properties.Caption = resources.GetString("ckEdtChangeOperation.Properties.Caption");
            this.ckEdtChangeOperation.TabStop = false;
            this.ckEdtChangeOperation.CheckedChanged += new System.EventHandler(this.ckEdtChangeOperation_CheckedChanged);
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
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditBatchNo,
            this.repositoryItemLookUpEditItemCode});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colBatchNo,
            this.colNewBatchNo});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            // 
            // FormChangeItemBatch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormChangeItemBatch";
            this.Activated += new System.EventHandler(this.FormChangeItemBatch_Activated);
            this.Load += new System.EventHandler(this.FormChangeItemBatch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBatchNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtChangeOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.CheckEdit ckEdtChangeOperation;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBatchNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colNewBatchNo;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Data.DataTable myBatchTable;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemLookupEditBuilder myItemLookupEditBuilder;
	}
}
