namespace CYDETOR.TelroNex.Fixes {
	partial class FormFixORNoFromCashSale {
		private System.ComponentModel.IContainer components = null;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnFixCashSalePaymentNo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.Label lblRecordCount;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixORNoFromCashSale));
			this.lblAction = new System.Windows.Forms.Label();
			this.sbtnFixCashSalePaymentNo = new DevExpress.XtraEditors.SimpleButton();
			this.lblRecordCount = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblAction
			// 
			resources.ApplyResources(this.lblAction, "lblAction");
			this.lblAction.Name = "lblAction";
			// 
			// sbtnFixCashSalePaymentNo
			// 
			resources.ApplyResources(this.sbtnFixCashSalePaymentNo, "sbtnFixCashSalePaymentNo");
			this.sbtnFixCashSalePaymentNo.Name = "sbtnFixCashSalePaymentNo";
			this.sbtnFixCashSalePaymentNo.Click += new System.EventHandler(this.sbtnFixCashSalePaymentNo_Click);
			// 
			// lblRecordCount
			// 
			resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
			this.lblRecordCount.Name = "lblRecordCount";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// progressBarControl1
			// 
			resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
			this.progressBarControl1.Name = "progressBarControl1";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnFixCashSalePaymentNo);
			this.panelControl1.Controls.Add(this.lblRecordCount);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.progressBarControl1);
			this.panelControl1.Controls.Add(this.lblAction);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormFixORNoFromCashSale
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelHeader1);
			this.Name = "FormFixORNoFromCashSale";
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
