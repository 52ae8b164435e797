// Written for round 14: Management Studio's "Repost GL/AR/AP Transactions" window (FormStudio's
// barBtnRepostGLARAP), which is not part of the project. Like FormRepostSalesPurchaseStockTrans
// does for sales, purchase and stock, it loads each cash book, journal, A/R and A/P document of
// the ticked types dated in the range and saves it again through its own command or data access
// (DocumentRepost), so its postings are rebuilt; FormRebuildGLTrans saves the same documents the
// same way after deleting the ledger, which this window does not do.

using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Fixes
{
    public class FormRepostGLARAPTrans : FormFixProgress
    {
        private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
        private DevExpress.XtraEditors.CheckEdit ckEdtCB, ckEdtJE, ckEdtARIV, ckEdtARPM, ckEdtARCN, ckEdtARDN, ckEdtARRF, ckEdtARDP,
            ckEdtContra, ckEdtAPIV, ckEdtAPPM, ckEdtAPCN, ckEdtAPDN, ckEdtAPRF, ckEdtAPDP;

        public FormRepostGLARAPTrans(DBSetting dbSetting) : base(dbSetting)
        {
            this.Text = "Repost GL/AR/AP Transactions";
            AddDateRange();
            DevExpress.XtraEditors.CheckEdit[] options = AddOptions(true,
                "Cash Book Entry", "Journal Entry",
                "A/R Invoice", "A/P Invoice",
                "A/R Payment", "A/P Payment",
                "A/R Credit Note", "A/P Credit Note",
                "A/R Debit Note", "A/P Debit Note",
                "A/R Refund", "A/P Refund",
                "A/R Deposit", "A/P Deposit",
                "Contra");
            ckEdtCB = options[0]; ckEdtJE = options[1];
            ckEdtARIV = options[2]; ckEdtAPIV = options[3];
            ckEdtARPM = options[4]; ckEdtAPPM = options[5];
            ckEdtARCN = options[6]; ckEdtAPCN = options[7];
            ckEdtARDN = options[8]; ckEdtAPDN = options[9];
            ckEdtARRF = options[10]; ckEdtAPRF = options[11];
            ckEdtARDP = options[12]; ckEdtAPDP = options[13];
            ckEdtContra = options[14];
            chkedtAllowByPassTaxTransSeverity = AddByPassTaxOption();
            AddButton("simpleButton1", "Repost", simpleButton1_Click);
            AddProgressRows();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (!CheckAdmin(RepostGLARAPTransFormStringId.ErrorMessage_AdminCanPerformThisFunc))
                return;
            RunFix(RepostGLARAPTransFormStringId.ShowMessage_SuccessRepostGLARAPTrans, Repost);
        }

        /// <summary>
        /// The ticked types run in FormRebuildGLTrans's order: G/L entries, then receivables, then
        /// payables, contra last. Each type reads its own list when it starts.
        /// </summary>
        private void Repost()
        {
            bool byPass = chkedtAllowByPassTaxTransSeverity.Checked;
            // Cash book and journal entries with a source are reposted by their source documents.
            if (ckEdtCB.Checked)
                ForEachDocumentInRange("CB", RepostGLARAPTransFormStringId.RepostCashBookEntry, DocumentRepost.CashBook(myDBSetting, byPass), "SourceType IS NULL");
            if (ckEdtJE.Checked)
                ForEachDocumentInRange("JE", RepostGLARAPTransFormStringId.RepostJournalEntry, DocumentRepost.JournalEntry(myDBSetting, byPass), "SourceType IS NULL");
            if (ckEdtARDP.Checked)
                ForEachDocumentInRange("ARDeposit", RepostGLARAPTransFormStringId.RepostARDepositEntry, DocumentRepost.ARDeposit(myDBSetting, byPass));
            if (ckEdtARIV.Checked)
                ForEachDocumentInRange("ARInvoice", RepostGLARAPTransFormStringId.RepostARInvoiceEntry, DocumentRepost.ARInvoice(myDBSetting, byPass));
            if (ckEdtARDN.Checked)
                ForEachDocumentInRange("ARDN", RepostGLARAPTransFormStringId.RepostARDNEntry, DocumentRepost.ARDN(myDBSetting, byPass));
            if (ckEdtARCN.Checked)
                ForEachDocumentInRange("ARCN", RepostGLARAPTransFormStringId.RepostARCNEntry, DocumentRepost.ARCN(myDBSetting, byPass));
            if (ckEdtARPM.Checked)
                ForEachDocumentInRange("ARPayment", RepostGLARAPTransFormStringId.RepostARPaymentEntry, DocumentRepost.ARPayment(myDBSetting, byPass));
            if (ckEdtARRF.Checked)
                ForEachDocumentInRange("ARRefund", RepostGLARAPTransFormStringId.RepostARRefundEntry, DocumentRepost.ARRefund(myDBSetting, byPass));
            if (ckEdtAPDP.Checked)
                ForEachDocumentInRange("APDeposit", RepostGLARAPTransFormStringId.RepostAPDepositEntry, DocumentRepost.APDeposit(myDBSetting, byPass));
            if (ckEdtAPIV.Checked)
                ForEachDocumentInRange("APInvoice", RepostGLARAPTransFormStringId.RepostAPInvoiceEntry, DocumentRepost.APInvoice(myDBSetting, byPass));
            if (ckEdtAPDN.Checked)
                ForEachDocumentInRange("APDN", RepostGLARAPTransFormStringId.RepostAPDNEntry, DocumentRepost.APDN(myDBSetting, byPass));
            if (ckEdtAPCN.Checked)
                ForEachDocumentInRange("APCN", RepostGLARAPTransFormStringId.RepostAPCNEntry, DocumentRepost.APCN(myDBSetting, byPass));
            if (ckEdtAPPM.Checked)
                ForEachDocumentInRange("APPayment", RepostGLARAPTransFormStringId.RepostAPPaymentEntry, DocumentRepost.APPayment(myDBSetting, byPass));
            if (ckEdtAPRF.Checked)
                ForEachDocumentInRange("APRefund", RepostGLARAPTransFormStringId.RepostAPRefundEntry, DocumentRepost.APRefund(myDBSetting, byPass));
            if (ckEdtContra.Checked)
                ForEachDocumentInRange("ARAPContra", RepostGLARAPTransFormStringId.RepostContraEntry, DocumentRepost.Contra(myDBSetting));
        }
    }
}
