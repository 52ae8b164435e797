// Written for round 14: Management Studio's "Repost GL/AR/AP Transactions" window (FormStudio's
// barBtnRepostGLARAP), which is not part of the project. Like FormRepostSalesPurchaseStockTrans
// does for sales, purchase and stock, it loads each cash book, journal, A/R and A/P document of
// the ticked types dated in the range and saves it again through its own command or data access,
// so its postings are rebuilt; the calls are the ones FormRebuildGLTrans makes for the same
// documents, without its deleting of the ledger first.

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
            // As in the sibling repost windows, the tax severity bypass shows only when tax types
            // are in use; hidden, it stays unticked.
            chkedtAllowByPassTaxTransSeverity = AddOption("chkedtAllowByPassTaxTransSeverity", "Allow bypass tax transaction severity", false);
            chkedtAllowByPassTaxTransSeverity.Visible = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseTaxType());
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
            if (ckEdtCB.Checked)
            {
                GL.CashBook.CashBookCommand cmd = GL.CashBook.CashBookCommand.Create(myDBSetting);
                cmd.AllowByPassTaxTransSeverity = byPass;
                // Entries with a source are reposted by their source documents.
                ForEachDocument("SELECT DocKey, DocNo FROM CB WHERE SourceType IS NULL AND DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo",
                    RepostGLARAPTransFormStringId.RepostCashBookEntry, docKey =>
                    {
                        GL.CashBook.CashBook doc = cmd.Edit(docKey);
                        doc.DealWith = doc.DealWith;
                        doc.KeepLastModifiedInfo = true;
                        doc.Save();
                    }, DateParameters());
            }
            if (ckEdtJE.Checked)
            {
                GL.JournalEntry.JournalEntryCommand cmd = GL.JournalEntry.JournalEntryCommand.Create(myDBSetting);
                cmd.AllowNotBalanceByProjectDepartment = true;
                cmd.AllowByPassTaxTransSeverity = byPass;
                ForEachDocument("SELECT DocKey, DocNo FROM JE WHERE SourceType IS NULL AND DocDate>=@FromDate AND DocDate<=@ToDate ORDER BY DocDate, DocNo",
                    RepostGLARAPTransFormStringId.RepostJournalEntry, docKey =>
                    {
                        GL.JournalEntry.JournalEntry doc = cmd.Edit(docKey);
                        doc.Description = doc.Description;
                        doc.KeepLastModifiedInfo = true;
                        doc.Save();
                    }, DateParameters());
            }
            if (ckEdtARDP.Checked)
            {
                ARAP.ARDeposit.ARDepositCommand cmd = ARAP.ARDeposit.ARDepositCommand.Create(myDBSetting);
                cmd.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("ARDeposit", RepostGLARAPTransFormStringId.RepostARDepositEntry, docKey =>
                {
                    ARAP.ARDeposit.ARDeposit doc = cmd.Edit(docKey);
                    doc.Description = doc.Description;
                    doc.KeepLastModifiedInfo = true;
                    doc.Save();
                });
            }
            if (ckEdtARIV.Checked)
            {
                ARAP.ARInvoice.ARInvoiceDataAccess da = ARAP.ARInvoice.ARInvoiceDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("ARInvoice", RepostGLARAPTransFormStringId.RepostARInvoiceEntry, docKey =>
                {
                    ARAP.ARInvoice.ARInvoiceEntity doc = da.GetARInvoice(docKey);
                    da.SaveARInvoice(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtARDN.Checked)
            {
                ARAP.ARDN.ARDNDataAccess da = ARAP.ARDN.ARDNDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("ARDN", RepostGLARAPTransFormStringId.RepostARDNEntry, docKey =>
                {
                    ARAP.ARDN.ARDNEntity doc = da.GetARDN(docKey);
                    da.SaveARDN(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtARCN.Checked)
            {
                ARAP.ARCN.ARCNDataAccess da = ARAP.ARCN.ARCNDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("ARCN", RepostGLARAPTransFormStringId.RepostARCNEntry, docKey =>
                {
                    ARAP.ARCN.ARCNEntity doc = da.GetARCN(docKey);
                    da.SaveARCN(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtARPM.Checked)
            {
                ARAP.ARPayment.ARPaymentDataAccess da = ARAP.ARPayment.ARPaymentDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("ARPayment", RepostGLARAPTransFormStringId.RepostARPaymentEntry, docKey =>
                {
                    ARAP.ARPayment.ARPaymentEntity doc = da.GetARPayment(docKey);
                    da.SaveARPayment(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtARRF.Checked)
            {
                ARAP.ARRefund.ARRefundDataAccess da = ARAP.ARRefund.ARRefundDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("ARRefund", RepostGLARAPTransFormStringId.RepostARRefundEntry, docKey =>
                {
                    ARAP.ARRefund.ARRefundEntity doc = da.GetARRefund(docKey);
                    da.SaveARRefund(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtAPDP.Checked)
            {
                ARAP.APDeposit.APDepositCommand cmd = ARAP.APDeposit.APDepositCommand.Create(myDBSetting);
                cmd.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("APDeposit", RepostGLARAPTransFormStringId.RepostAPDepositEntry, docKey =>
                {
                    ARAP.APDeposit.APDeposit doc = cmd.Edit(docKey);
                    doc.Description = doc.Description;
                    doc.KeepLastModifiedInfo = true;
                    doc.Save();
                });
            }
            if (ckEdtAPIV.Checked)
            {
                ARAP.APInvoice.APInvoiceDataAccess da = ARAP.APInvoice.APInvoiceDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("APInvoice", RepostGLARAPTransFormStringId.RepostAPInvoiceEntry, docKey =>
                {
                    ARAP.APInvoice.APInvoiceEntity doc = da.GetAPInvoice(docKey);
                    da.SaveAPInvoice(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtAPDN.Checked)
            {
                ARAP.APDN.APDNDataAccess da = ARAP.APDN.APDNDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("APDN", RepostGLARAPTransFormStringId.RepostAPDNEntry, docKey =>
                {
                    ARAP.APDN.APDNEntity doc = da.GetAPDN(docKey);
                    da.SaveAPDN(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtAPCN.Checked)
            {
                ARAP.APCN.APCNDataAccess da = ARAP.APCN.APCNDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("APCN", RepostGLARAPTransFormStringId.RepostAPCNEntry, docKey =>
                {
                    ARAP.APCN.APCNEntity doc = da.GetAPCN(docKey);
                    da.SaveAPCN(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtAPPM.Checked)
            {
                ARAP.APPayment.APPaymentDataAccess da = ARAP.APPayment.APPaymentDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("APPayment", RepostGLARAPTransFormStringId.RepostAPPaymentEntry, docKey =>
                {
                    ARAP.APPayment.APPaymentEntity doc = da.GetAPPayment(docKey);
                    da.SaveAPPayment(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtAPRF.Checked)
            {
                ARAP.APRefund.APRefundDataAccess da = ARAP.APRefund.APRefundDataAccess.Create(myDBSetting);
                da.AllowByPassTaxTransSeverity = byPass;
                ForEachDocumentInRange("APRefund", RepostGLARAPTransFormStringId.RepostAPRefundEntry, docKey =>
                {
                    ARAP.APRefund.APRefundEntity doc = da.GetAPRefund(docKey);
                    da.SaveAPRefund(doc, doc.LastModifiedUserID);
                });
            }
            if (ckEdtContra.Checked)
            {
                ARAP.Contra.ContraDataAccess da = ARAP.Contra.ContraDataAccess.Create(myDBSetting);
                ForEachDocumentInRange("ARAPContra", RepostGLARAPTransFormStringId.RepostContraEntry, docKey =>
                {
                    ARAP.Contra.ContraEntity doc = da.GetContra(docKey);
                    da.SaveContra(doc, doc.LastModifiedUserID);
                });
            }
        }
    }
}
