namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    partial class FormChangeItemUOMRate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeItemUOMRate));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.memoEditLog = new DevExpress.XtraEditors.MemoEdit();
            this.txtEdtNewRate = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_ItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.gridLookUpEditItemUOM = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEditItemUOMView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblStatus = new System.Windows.Forms.Label();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.lblRate = new System.Windows.Forms.Label();
            this.lblNewRate = new System.Windows.Forms.Label();
            this.lblCurrRate = new System.Windows.Forms.Label();
            this.lblCurrUOM = new System.Windows.Forms.Label();
            this.lblItemCode = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtNewRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditItemUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditItemUOMView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.memoEditLog);
            this.panelControl1.Controls.Add(this.txtEdtNewRate);
            this.panelControl1.Controls.Add(this.lookUpEdit_ItemCode);
            this.panelControl1.Controls.Add(this.gridLookUpEditItemUOM);
            this.panelControl1.Controls.Add(this.lblStatus);
            this.panelControl1.Controls.Add(this.sBtnCancel);
            this.panelControl1.Controls.Add(this.sBtnSave);
            this.panelControl1.Controls.Add(this.sBtnClear);
            this.panelControl1.Controls.Add(this.lblRate);
            this.panelControl1.Controls.Add(this.lblNewRate);
            this.panelControl1.Controls.Add(this.lblCurrRate);
            this.panelControl1.Controls.Add(this.lblCurrUOM);
            this.panelControl1.Controls.Add(this.lblItemCode);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // memoEditLog
            // 
            resources.ApplyResources(this.memoEditLog, "memoEditLog");
            this.memoEditLog.Name = "memoEditLog";
            this.memoEditLog.Properties.ReadOnly = true;
            // 
            // txtEdtNewRate
            // 
            resources.ApplyResources(this.txtEdtNewRate, "txtEdtNewRate");
            this.txtEdtNewRate.Name = "txtEdtNewRate";
            // 
            // lookUpEdit_ItemCode
            // 
            resources.ApplyResources(this.lookUpEdit_ItemCode, "lookUpEdit_ItemCode");
            this.lookUpEdit_ItemCode.Name = "lookUpEdit_ItemCode";
            this.lookUpEdit_ItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_ItemCode.EditValueChanged += new System.EventHandler(this.lookUpEdit_ItemCode_EditValueChanged);
            // 
            // gridLookUpEditItemUOM
            // 
            resources.ApplyResources(this.gridLookUpEditItemUOM, "gridLookUpEditItemUOM");
            this.gridLookUpEditItemUOM.Name = "gridLookUpEditItemUOM";
            this.gridLookUpEditItemUOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLookUpEditItemUOM.Properties.NullText = resources.GetString("gridLookUpEditItemUOM.Properties.NullText");
            this.gridLookUpEditItemUOM.Properties.View = this.gridLookUpEditItemUOMView;
            this.gridLookUpEditItemUOM.EditValueChanged += new System.EventHandler(this.gridLookUpEditItemUOM_EditValueChanged);
            // 
            // gridLookUpEditItemUOMView
            // 
            this.gridLookUpEditItemUOMView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUOM,
            this.colRate});
            this.gridLookUpEditItemUOMView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEditItemUOMView.Name = "gridLookUpEditItemUOMView";
            this.gridLookUpEditItemUOMView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEditItemUOMView.OptionsView.ShowGroupPanel = false;
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            this.colUOM.OptionsColumn.ReadOnly = true;
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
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
            // lblRate
            // 
            resources.ApplyResources(this.lblRate, "lblRate");
            this.lblRate.Name = "lblRate";
            // 
            // lblNewRate
            // 
            resources.ApplyResources(this.lblNewRate, "lblNewRate");
            this.lblNewRate.Name = "lblNewRate";
            // 
            // lblCurrRate
            // 
            resources.ApplyResources(this.lblCurrRate, "lblCurrRate");
            this.lblCurrRate.Name = "lblCurrRate";
            // 
            // lblCurrUOM
            // 
            resources.ApplyResources(this.lblCurrUOM, "lblCurrUOM");
            this.lblCurrUOM.Name = "lblCurrUOM";
            // 
            // lblItemCode
            // 
            resources.ApplyResources(this.lblItemCode, "lblItemCode");
            this.lblItemCode.Name = "lblItemCode";
            // 
            // FormChangeItemUOMRate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sBtnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChangeItemUOMRate";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtNewRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditItemUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditItemUOMView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label lblItemCode;
        private System.Windows.Forms.Label lblCurrRate;
        private System.Windows.Forms.Label lblCurrUOM;
        private System.Windows.Forms.Label lblNewRate;
        private System.Windows.Forms.Label lblRate;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEditItemUOM;
        private DevExpress.XtraEditors.SimpleButton sBtnClear;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private System.Windows.Forms.Label lblStatus;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEditItemUOMView;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ItemCode;
        private DevExpress.XtraEditors.TextEdit txtEdtNewRate;
        private DevExpress.XtraEditors.MemoEdit memoEditLog;
    }
}
