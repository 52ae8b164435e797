namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    partial class FormChangeItemUom
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeItemUom));
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditUOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNewUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.HelpTopicId = "Change_Item_UOM.htm";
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
            this.pnMiddle.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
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
            this.repositoryItemLookUpEditItemCode.DisplayMember = "(None)";
            this.repositoryItemLookUpEditItemCode.Name = "repositoryItemLookUpEditItemCode";
            this.repositoryItemLookUpEditItemCode.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditItemCode_EditValueChanged);
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.ColumnEdit = this.repositoryItemLookUpEditUOM;
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // repositoryItemLookUpEditUOM
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditUOM, "repositoryItemLookUpEditUOM");
            this.repositoryItemLookUpEditUOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditUOM.Buttons"))))});
            this.repositoryItemLookUpEditUOM.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditUOM.Columns"), resources.GetString("repositoryItemLookUpEditUOM.Columns1")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditUOM.Columns2"), resources.GetString("repositoryItemLookUpEditUOM.Columns3"), ((int)(resources.GetObject("repositoryItemLookUpEditUOM.Columns4"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditUOM.Columns5"))), resources.GetString("repositoryItemLookUpEditUOM.Columns6"), ((bool)(resources.GetObject("repositoryItemLookUpEditUOM.Columns7"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditUOM.Columns8"))))});
            this.repositoryItemLookUpEditUOM.DisplayMember = "UOM";
            this.repositoryItemLookUpEditUOM.Name = "repositoryItemLookUpEditUOM";
            this.repositoryItemLookUpEditUOM.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            this.repositoryItemLookUpEditUOM.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemLookUpEditUOM.ValueMember = "UOM";
            // 
            // colNewUOM
            // 
            resources.ApplyResources(this.colNewUOM, "colNewUOM");
            this.colNewUOM.FieldName = "NewUOM";
            this.colNewUOM.Name = "colNewUOM";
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
            this.repositoryItemLookUpEditItemCode,
            this.repositoryItemLookUpEditUOM});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colUOM,
            this.colNewUOM});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormChangeItemUom";
            this.Activated += new System.EventHandler(this.FormChangeItemUom_Activated);
            this.Load += new System.EventHandler(this.FormChangeItemUom_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditItemCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colNewUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
