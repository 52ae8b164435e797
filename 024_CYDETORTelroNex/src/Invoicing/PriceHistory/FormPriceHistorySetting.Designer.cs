namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    partial class FormPriceHistorySetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPriceHistorySetting));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtPurchasePriceHistory = new DevExpress.XtraEditors.CheckEdit();
            this.chklstboxPO = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.chkedtSalesPriceHistory = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.chklstboxSO = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.ucDateSelector1 = new CYDETOR.TelroNex.FilterUI.UCDateSelector();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchasePriceHistory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chklstboxPO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesPriceHistory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chklstboxSO)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtPurchasePriceHistory);
            this.panelControl1.Controls.Add(this.chklstboxPO);
            this.panelControl1.Controls.Add(this.chkedtSalesPriceHistory);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // chkedtPurchasePriceHistory
            // 
            resources.ApplyResources(this.chkedtPurchasePriceHistory, "chkedtPurchasePriceHistory");
            this.chkedtPurchasePriceHistory.Name = "chkedtPurchasePriceHistory";
            this.chkedtPurchasePriceHistory.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtPurchasePriceHistory.Properties.Appearance.BackColor")));
            this.chkedtPurchasePriceHistory.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtPurchasePriceHistory.Properties.Caption = resources.GetString("chkedtPurchasePriceHistory.Properties.Caption");
            this.chkedtPurchasePriceHistory.CheckedChanged += new System.EventHandler(this.chkedtPO_CheckedChanged);
            // 
            // chklstboxPO
            // 
            this.chklstboxPO.CheckOnClick = true;
            this.chklstboxPO.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxPO.Items")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxPO.Items1")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxPO.Items2")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxPO.Items3")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxPO.Items4")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxPO.Items5")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxPO.Items6")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxPO.Items7"))});
            resources.ApplyResources(this.chklstboxPO, "chklstboxPO");
            this.chklstboxPO.MultiColumn = true;
            this.chklstboxPO.Name = "chklstboxPO";
            // 
            // chkedtSalesPriceHistory
            // 
            resources.ApplyResources(this.chkedtSalesPriceHistory, "chkedtSalesPriceHistory");
            this.chkedtSalesPriceHistory.Name = "chkedtSalesPriceHistory";
            this.chkedtSalesPriceHistory.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtSalesPriceHistory.Properties.Appearance.BackColor")));
            this.chkedtSalesPriceHistory.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtSalesPriceHistory.Properties.Caption = resources.GetString("chkedtSalesPriceHistory.Properties.Caption");
            this.chkedtSalesPriceHistory.CheckedChanged += new System.EventHandler(this.chkedtSO_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            // 
            // chklstboxSO
            // 
            this.chklstboxSO.CheckOnClick = true;
            this.chklstboxSO.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxSO.Items")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxSO.Items1")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxSO.Items2")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxSO.Items3")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxSO.Items4")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxSO.Items5")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxSO.Items6")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxSO.Items7")),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(resources.GetString("chklstboxSO.Items8"))});
            resources.ApplyResources(this.chklstboxSO, "chklstboxSO");
            this.chklstboxSO.MultiColumn = true;
            this.chklstboxSO.Name = "chklstboxSO";
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // ucDateSelector1
            // 
            resources.ApplyResources(this.ucDateSelector1, "ucDateSelector1");
            this.ucDateSelector1.Name = "ucDateSelector1";
            // 
            // FormPriceHistorySetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.chklstboxSO);
            this.Controls.Add(this.sbtnClose);
            this.Controls.Add(this.ucDateSelector1);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPriceHistorySetting";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormDateRange_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchasePriceHistory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chklstboxPO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesPriceHistory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chklstboxSO)).EndInit();
            this.ResumeLayout(false);
        }

        private CYDETOR.TelroNex.FilterUI.UCDateSelector ucDateSelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtPurchasePriceHistory;
        private DevExpress.XtraEditors.CheckEdit chkedtSalesPriceHistory;
        private DevExpress.XtraEditors.CheckedListBoxControl chklstboxPO;
        private DevExpress.XtraEditors.CheckedListBoxControl chklstboxSO;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Label label1;
    }
}
