/*
 * Provides a dialog for choosing which bank reconciliation report to open. Both report buttons
 * close the form with DialogResult OK, and each click handler stores its choice in reportType
 * first. Callers should read reportType only after an OK result; Cancel leaves it at whatever
 * value it held.
 */
using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.GL.BankRecon
{
    public partial class FormSelectReportType : DevExpress.XtraEditors.XtraForm
    {
        private BankReconReportType myReportType;

        public FormSelectReportType()
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;

        }

        public BankReconReportType reportType
        {
            get { return myReportType; }
            set { myReportType = value; }
        }

        private void sbtnBankReconciliationReport_Click(object sender, EventArgs e)
        {
            this.reportType = BankReconReportType.BankReconciliationReport;        
        }

        private void sbtnBankReconciledTransactionReport_Click(object sender, EventArgs e)
        {
            this.reportType = BankReconReportType.BankReconciledTransactionReport;
        }
    }
}
