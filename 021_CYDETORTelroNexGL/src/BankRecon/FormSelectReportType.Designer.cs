namespace CYDETOR.TelroNex.GL.BankRecon
{
    partial class FormSelectReportType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectReportType));
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnBankReconciliationReport = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnBankReconciledTransactionReport = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // sbtnBankReconciliationReport
            // 
            resources.ApplyResources(this.sbtnBankReconciliationReport, "sbtnBankReconciliationReport");
            this.sbtnBankReconciliationReport.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnBankReconciliationReport.Appearance.Font")));
            this.sbtnBankReconciliationReport.Appearance.Options.UseFont = true;
            this.sbtnBankReconciliationReport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnBankReconciliationReport.Name = "sbtnBankReconciliationReport";
            this.sbtnBankReconciliationReport.Click += new System.EventHandler(this.sbtnBankReconciliationReport_Click);
            // 
            // sbtnBankReconciledTransactionReport
            // 
            resources.ApplyResources(this.sbtnBankReconciledTransactionReport, "sbtnBankReconciledTransactionReport");
            this.sbtnBankReconciledTransactionReport.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnBankReconciledTransactionReport.Appearance.Font")));
            this.sbtnBankReconciledTransactionReport.Appearance.Options.UseFont = true;
            this.sbtnBankReconciledTransactionReport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnBankReconciledTransactionReport.Name = "sbtnBankReconciledTransactionReport";
            this.sbtnBankReconciledTransactionReport.Click += new System.EventHandler(this.sbtnBankReconciledTransactionReport_Click);
            // 
            // FormSelectReportType
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sbtnBankReconciledTransactionReport);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnBankReconciliationReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectReportType";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton sbtnBankReconciliationReport;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnBankReconciledTransactionReport;
    }
}
