namespace CYDETOR.TelroNex.GeneralMaint.Currency {
    partial class DialogCurrencyRate {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogCurrencyRate));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.myCurrateGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankBuyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankSellRate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myCurrateGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // myCurrateGridControl
            // 
            resources.ApplyResources(this.myCurrateGridControl, "myCurrateGridControl");
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myCurrateGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myCurrateGridControl.MainView = this.gridView1;
            this.myCurrateGridControl.Name = "myCurrateGridControl";
            this.myCurrateGridControl.UseEmbeddedNavigator = true;
            this.myCurrateGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.myCurrateGridControl.DoubleClick += new System.EventHandler(this.myCurrateGridControl_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCurrencyCode,
            this.colFromDate,
            this.colToDate,
            this.colBankBuyRate,
            this.colBankSellRate});
            this.gridView1.GridControl = this.myCurrateGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            this.colCurrencyCode.OptionsColumn.ReadOnly = true;
            // 
            // colFromDate
            // 
            resources.ApplyResources(this.colFromDate, "colFromDate");
            this.colFromDate.FieldName = "FromDate";
            this.colFromDate.Name = "colFromDate";
            this.colFromDate.OptionsColumn.AllowEdit = false;
            this.colFromDate.OptionsColumn.ReadOnly = true;
            // 
            // colToDate
            // 
            resources.ApplyResources(this.colToDate, "colToDate");
            this.colToDate.FieldName = "ToDate";
            this.colToDate.Name = "colToDate";
            this.colToDate.OptionsColumn.AllowEdit = false;
            this.colToDate.OptionsColumn.ReadOnly = true;
            // 
            // colBankBuyRate
            // 
            resources.ApplyResources(this.colBankBuyRate, "colBankBuyRate");
            this.colBankBuyRate.FieldName = "BankBuyRate";
            this.colBankBuyRate.Name = "colBankBuyRate";
            this.colBankBuyRate.OptionsColumn.AllowEdit = false;
            this.colBankBuyRate.OptionsColumn.ReadOnly = true;
            // 
            // colBankSellRate
            // 
            resources.ApplyResources(this.colBankSellRate, "colBankSellRate");
            this.colBankSellRate.FieldName = "BankSellRate";
            this.colBankSellRate.Name = "colBankSellRate";
            // 
            // DialogCurrencyRate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.myCurrateGridControl);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogCurrencyRate";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogCurrencyRate_FormClosed);
            this.Load += new System.EventHandler(this.DialogCurrencyRate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DialogCurrencyRate_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myCurrateGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colBankBuyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colBankSellRate;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate;
        private DevExpress.XtraGrid.GridControl myCurrateGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
