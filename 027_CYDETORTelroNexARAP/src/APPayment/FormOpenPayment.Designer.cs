namespace CYDETOR.TelroNex.ARAP.APPayment {
    partial class FormOpenPayment {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOpenPayment));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.checkEditClosePaymentEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditClosePaymentEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDocDate,
            this.gridColumnDocNo,
            this.gridColumnUnappliedAmount,
            this.gridColumnType});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnDocDate, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumnDocDate
            // 
            resources.ApplyResources(this.gridColumnDocDate, "gridColumnDocDate");
            this.gridColumnDocDate.FieldName = "DocDate";
            this.gridColumnDocDate.Name = "gridColumnDocDate";
            // 
            // gridColumnDocNo
            // 
            resources.ApplyResources(this.gridColumnDocNo, "gridColumnDocNo");
            this.gridColumnDocNo.FieldName = "DocNo";
            this.gridColumnDocNo.Name = "gridColumnDocNo";
            // 
            // gridColumnUnappliedAmount
            // 
            resources.ApplyResources(this.gridColumnUnappliedAmount, "gridColumnUnappliedAmount");
            this.gridColumnUnappliedAmount.FieldName = "UnappliedAmount";
            this.gridColumnUnappliedAmount.Name = "gridColumnUnappliedAmount";
            // 
            // gridColumnType
            // 
            resources.ApplyResources(this.gridColumnType, "gridColumnType");
            this.gridColumnType.FieldName = "DocType";
            this.gridColumnType.Name = "gridColumnType";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkEditClosePaymentEdit
            // 
            resources.ApplyResources(this.checkEditClosePaymentEdit, "checkEditClosePaymentEdit");
            this.checkEditClosePaymentEdit.Name = "checkEditClosePaymentEdit";
            this.checkEditClosePaymentEdit.Properties.Caption = resources.GetString("checkEditClosePaymentEdit.Properties.Caption");
            // 
            // FormOpenPayment
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.checkEditClosePaymentEdit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.gridControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOpenPayment";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOpenPayment_FormClosed);
            this.Load += new System.EventHandler(this.FormOpenPayment_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditClosePaymentEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUnappliedAmount;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit checkEditClosePaymentEdit;
    }
}
