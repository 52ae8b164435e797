namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    partial class FormBOMOptional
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBOMOptional));
            this.gCtlBOMOptional = new DevExpress.XtraGrid.GridControl();
            this.gvBOMOptional = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryChkedtTick = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBOMOptionalCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlBOMOptional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOMOptional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryChkedtTick)).BeginInit();
            this.SuspendLayout();
            // 
            // gCtlBOMOptional
            // 
            resources.ApplyResources(this.gCtlBOMOptional, "gCtlBOMOptional");
            this.gCtlBOMOptional.MainView = this.gvBOMOptional;
            this.gCtlBOMOptional.Name = "gCtlBOMOptional";
            this.gCtlBOMOptional.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryChkedtTick});
            this.gCtlBOMOptional.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBOMOptional});
            // 
            // gvBOMOptional
            // 
            this.gvBOMOptional.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colQty,
            this.colBOMOptionalCode,
            this.colDescription,
            this.colDesc2});
            this.gvBOMOptional.GridControl = this.gCtlBOMOptional;
            this.gvBOMOptional.Name = "gvBOMOptional";
            this.gvBOMOptional.OptionsView.ShowGroupPanel = false;
            // 
            // colTick
            // 
            this.colTick.ColumnEdit = this.repositoryChkedtTick;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            resources.ApplyResources(this.colTick, "colTick");
            // 
            // repositoryChkedtTick
            // 
            resources.ApplyResources(this.repositoryChkedtTick, "repositoryChkedtTick");
            this.repositoryChkedtTick.Name = "repositoryChkedtTick";
            this.repositoryChkedtTick.ValueChecked = "T";
            this.repositoryChkedtTick.ValueUnchecked = "F";
            this.repositoryChkedtTick.CheckedChanged += new System.EventHandler(this.repositoryChkedtTick_CheckedChanged);
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colBOMOptionalCode
            // 
            resources.ApplyResources(this.colBOMOptionalCode, "colBOMOptionalCode");
            this.colBOMOptionalCode.FieldName = "BOMOptionalCode";
            this.colBOMOptionalCode.Name = "colBOMOptionalCode";
            this.colBOMOptionalCode.OptionsColumn.AllowEdit = false;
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
            // sBtnOK
            // 
            this.sBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            // 
            // sBtnCancel
            // 
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.Name = "sBtnCancel";
            // 
            // FormBOMOptional
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.sBtnCancel);
            this.Controls.Add(this.sBtnOK);
            this.Controls.Add(this.gCtlBOMOptional);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBOMOptional";
            ((System.ComponentModel.ISupportInitialize)(this.gCtlBOMOptional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOMOptional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryChkedtTick)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryChkedtTick;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private DevExpress.XtraGrid.Columns.GridColumn colBOMOptionalCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraGrid.GridControl gCtlBOMOptional;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBOMOptional;
    }
}
