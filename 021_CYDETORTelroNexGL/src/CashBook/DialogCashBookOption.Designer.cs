namespace CYDETOR.TelroNex.GL.CashBook
{
    partial class DialogCashBookOption
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnPaymentVoucher;
        private DevExpress.XtraEditors.SimpleButton btnReciptVoucher;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnNewAPPayment;
        private DevExpress.XtraEditors.SimpleButton sbtnNewAPDeposit;
        private DevExpress.XtraEditors.SimpleButton sbtnNewAPRefund;
        private DevExpress.XtraEditors.SimpleButton sbtnNewARPayment;
        private DevExpress.XtraEditors.SimpleButton sbtnNewARDeposit;
        private DevExpress.XtraEditors.SimpleButton sbtnNewARRefund;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl panelControl1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogCashBookOption));
            this.btnPaymentVoucher = new DevExpress.XtraEditors.SimpleButton();
            this.btnReciptVoucher = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNewAPPayment = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNewAPDeposit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNewAPRefund = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNewARPayment = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNewARDeposit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNewARRefund = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPaymentVoucher
            // 
            this.btnPaymentVoucher.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnPaymentVoucher.Appearance.Font")));
            this.btnPaymentVoucher.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnPaymentVoucher.Appearance.ForeColor")));
            this.btnPaymentVoucher.Appearance.Options.UseFont = true;
            this.btnPaymentVoucher.Appearance.Options.UseForeColor = true;
            this.btnPaymentVoucher.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnPaymentVoucher, "btnPaymentVoucher");
            this.btnPaymentVoucher.Name = "btnPaymentVoucher";
            this.btnPaymentVoucher.Click += new System.EventHandler(this.btnPaymentVoucher_Click);
            // 
            // btnReciptVoucher
            // 
            this.btnReciptVoucher.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnReciptVoucher.Appearance.Font")));
            this.btnReciptVoucher.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnReciptVoucher.Appearance.ForeColor")));
            this.btnReciptVoucher.Appearance.Options.UseFont = true;
            this.btnReciptVoucher.Appearance.Options.UseForeColor = true;
            this.btnReciptVoucher.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnReciptVoucher, "btnReciptVoucher");
            this.btnReciptVoucher.Name = "btnReciptVoucher";
            this.btnReciptVoucher.Click += new System.EventHandler(this.btnReciptVoucher_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // sbtnNewAPPayment
            // 
            this.sbtnNewAPPayment.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnNewAPPayment.Appearance.Font")));
            this.sbtnNewAPPayment.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnNewAPPayment.Appearance.ForeColor")));
            this.sbtnNewAPPayment.Appearance.Options.UseFont = true;
            this.sbtnNewAPPayment.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnNewAPPayment, "sbtnNewAPPayment");
            this.sbtnNewAPPayment.Name = "sbtnNewAPPayment";
            this.sbtnNewAPPayment.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // sbtnNewAPDeposit
            // 
            this.sbtnNewAPDeposit.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnNewAPDeposit.Appearance.Font")));
            this.sbtnNewAPDeposit.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnNewAPDeposit.Appearance.ForeColor")));
            this.sbtnNewAPDeposit.Appearance.Options.UseFont = true;
            this.sbtnNewAPDeposit.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnNewAPDeposit, "sbtnNewAPDeposit");
            this.sbtnNewAPDeposit.Name = "sbtnNewAPDeposit";
            this.sbtnNewAPDeposit.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // sbtnNewAPRefund
            // 
            this.sbtnNewAPRefund.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnNewAPRefund.Appearance.Font")));
            this.sbtnNewAPRefund.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnNewAPRefund.Appearance.ForeColor")));
            this.sbtnNewAPRefund.Appearance.Options.UseFont = true;
            this.sbtnNewAPRefund.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnNewAPRefund, "sbtnNewAPRefund");
            this.sbtnNewAPRefund.Name = "sbtnNewAPRefund";
            this.sbtnNewAPRefund.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // sbtnNewARPayment
            // 
            this.sbtnNewARPayment.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnNewARPayment.Appearance.Font")));
            this.sbtnNewARPayment.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnNewARPayment.Appearance.ForeColor")));
            this.sbtnNewARPayment.Appearance.Options.UseFont = true;
            this.sbtnNewARPayment.Appearance.Options.UseForeColor = true;
            this.sbtnNewARPayment.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnNewARPayment, "sbtnNewARPayment");
            this.sbtnNewARPayment.Name = "sbtnNewARPayment";
            this.sbtnNewARPayment.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // sbtnNewARDeposit
            // 
            this.sbtnNewARDeposit.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnNewARDeposit.Appearance.Font")));
            this.sbtnNewARDeposit.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnNewARDeposit.Appearance.ForeColor")));
            this.sbtnNewARDeposit.Appearance.Options.UseFont = true;
            this.sbtnNewARDeposit.Appearance.Options.UseForeColor = true;
            this.sbtnNewARDeposit.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnNewARDeposit, "sbtnNewARDeposit");
            this.sbtnNewARDeposit.Name = "sbtnNewARDeposit";
            this.sbtnNewARDeposit.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // sbtnNewARRefund
            // 
            this.sbtnNewARRefund.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnNewARRefund.Appearance.Font")));
            this.sbtnNewARRefund.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnNewARRefund.Appearance.ForeColor")));
            this.sbtnNewARRefund.Appearance.Options.UseFont = true;
            this.sbtnNewARRefund.Appearance.Options.UseForeColor = true;
            this.sbtnNewARRefund.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnNewARRefund, "sbtnNewARRefund");
            this.sbtnNewARRefund.Name = "sbtnNewARRefund";
            this.sbtnNewARRefund.Click += new System.EventHandler(this.simpleButton6_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.sbtnNewARRefund);
            this.panel1.Controls.Add(this.sbtnNewARDeposit);
            this.panel1.Controls.Add(this.sbtnNewARPayment);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.sbtnNewAPPayment);
            this.panel2.Controls.Add(this.sbtnNewAPRefund);
            this.panel2.Controls.Add(this.sbtnNewAPDeposit);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.PaleGoldenrod;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.SaddleBrown;
            this.label2.Name = "label2";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panel2);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.btnReciptVoucher);
            this.panelControl1.Controls.Add(this.btnPaymentVoucher);
            this.panelControl1.Controls.Add(this.panel1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // DialogCashBookOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogCashBookOption";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DialogCashBookOption_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
