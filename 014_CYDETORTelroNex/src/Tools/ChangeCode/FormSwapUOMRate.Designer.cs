namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    partial class FormSwapUOMRate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSwapUOMRate));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.pnlInquiry = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEdit_ItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblItemCode = new System.Windows.Forms.Label();
            this.pnlButton = new DevExpress.XtraEditors.PanelControl();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.pnlGrid = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIsBaseUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOldRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewRate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInquiry)).BeginInit();
            this.pnlInquiry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGrid)).BeginInit();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // pnlInquiry
            // 
            this.pnlInquiry.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlInquiry.Controls.Add(this.lookUpEdit_ItemCode);
            this.pnlInquiry.Controls.Add(this.lblItemCode);
            resources.ApplyResources(this.pnlInquiry, "pnlInquiry");
            this.pnlInquiry.Name = "pnlInquiry";
            // 
            // lookUpEdit_ItemCode
            // 
            resources.ApplyResources(this.lookUpEdit_ItemCode, "lookUpEdit_ItemCode");
            this.lookUpEdit_ItemCode.Name = "lookUpEdit_ItemCode";
            this.lookUpEdit_ItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_ItemCode.Properties.Buttons"))))});
            this.lookUpEdit_ItemCode.EditValueChanged += new System.EventHandler(this.lookUpEdit_ItemCode_EditValueChanged);
            // 
            // lblItemCode
            // 
            resources.ApplyResources(this.lblItemCode, "lblItemCode");
            this.lblItemCode.Name = "lblItemCode";
            // 
            // pnlButton
            // 
            this.pnlButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButton.Controls.Add(this.sBtnCancel);
            this.pnlButton.Controls.Add(this.sBtnSave);
            this.pnlButton.Controls.Add(this.sBtnClear);
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";
            // 
            // sBtnCancel
            // 
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.Name = "sBtnCancel";
            // 
            // sBtnSave
            // 
            resources.ApplyResources(this.sBtnSave, "sBtnSave");
            this.sBtnSave.Name = "sBtnSave";
            this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
            // 
            // sBtnClear
            // 
            resources.ApplyResources(this.sBtnClear, "sBtnClear");
            this.sBtnClear.Name = "sBtnClear";
            this.sBtnClear.Click += new System.EventHandler(this.sBtnClear_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlGrid.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.pnlGrid, "pnlGrid");
            this.pnlGrid.Name = "pnlGrid";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIsBaseUOM,
            this.colUOM,
            this.colOldRate,
            this.colNewRate});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colIsBaseUOM
            // 
            this.colIsBaseUOM.ColumnEdit = this.repositoryItemCheckEdit1;
            resources.ApplyResources(this.colIsBaseUOM, "colIsBaseUOM");
            this.colIsBaseUOM.FieldName = "IsBaseUOM";
            this.colIsBaseUOM.Name = "colIsBaseUOM";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            // 
            // colOldRate
            // 
            resources.ApplyResources(this.colOldRate, "colOldRate");
            this.colOldRate.FieldName = "OldRate";
            this.colOldRate.Name = "colOldRate";
            this.colOldRate.OptionsColumn.AllowEdit = false;
            // 
            // colNewRate
            // 
            resources.ApplyResources(this.colNewRate, "colNewRate");
            this.colNewRate.FieldName = "NewRate";
            this.colNewRate.Name = "colNewRate";
            // 
            // FormSwapUOMRate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sBtnCancel;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlInquiry);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSwapUOMRate";
            this.Load += new System.EventHandler(this.FormSwapUOMRate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlInquiry)).EndInit();
            this.pnlInquiry.ResumeLayout(false);
            this.pnlInquiry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).EndInit();
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlGrid)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsBaseUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colNewRate;
        private DevExpress.XtraGrid.Columns.GridColumn colOldRate;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label lblItemCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ItemCode;
        private DevExpress.XtraEditors.PanelControl pnlButton;
        private DevExpress.XtraEditors.PanelControl pnlGrid;
        private DevExpress.XtraEditors.PanelControl pnlInquiry;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnClear;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
    }
}
