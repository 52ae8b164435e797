/*
 * Rebuilds general ledger postings. After the user confirms, the button handler deletes ledger
 * detail and period balances in one transaction, then reloads and re-saves or re-posts each kind
 * of source document so its ledger entries are written again. Every repost method follows one
 * pattern: query keys and document numbers, size the progress bar with SetRecordCount, step it
 * with UpdateProgress per row, and log a failure on a single document through WriteErrorLog
 * without stopping. The fiscal year held in a field supplies the start period and start date that
 * bound the delete and most queries. Transaction date checking and the transaction counter are off
 * for the whole run and are switched back on in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    public partial class FormRebuildGLTrans : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings passed in by the caller; every query, delete and document command in
        /// the form is built from this one object.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Loaded once in the constructor. Its ActualDataStartPeriod bounds the balance delete, its
        /// ActualDataStartDate bounds the AR and AP queries, and its date checking is switched off
        /// and on around a rebuild.
        /// </summary>
        private FiscalYear myFiscalYear = null;

        /// <summary>
        /// Captures the settings and the fiscal year that every later step reads; the fiscal year
        /// comes from GetOrCreate on the same settings.
        /// </summary>
        public FormRebuildGLTrans(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            this.Icon = TelroNex.Application.Icon;

            // The bypass checkbox is shown only when the UseTaxType registry flag is true. The
            // repost methods still read its Checked value when it is hidden.
            bool isUseTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            chkedtAllowByPassTaxTransSeverity.Visible = isUseTaxType;
        }

        /// <summary>
        /// Runs the whole rebuild synchronously on the UI thread, and returns with nothing changed
        /// when the user declines the confirmation. The delete runs first so the reposts write into
        /// an emptied ledger. The reposts then run in this order: cash book, journal, revaluation,
        /// unrealized gain/loss, the AR types, the AP types, and contra last.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(RebuidGLTransFormStringId.ConfirmMessage_RebuildGLTrans))) return;

            // Clears the log from any earlier run, because WriteErrorLog only appends.
            mmEdtErrorMessage.Text = "";
            // Both switches are turned off before the try so that the finally block always has a
            // matching enable, even when the delete fails.
            myFiscalYear.DisableTransactionDateChecking();
            LicenseControl.TransactionControl.DisableTransactionCounter();
            try
            {
                // Only AppException is caught below and shown. Any other exception leaves the
                // handler, though the finally block still re-enables both switches. A failure here
                // skips every repost, while failures on single documents are caught inside each
                // repost method and never reach this try.
                DeleteGLTrans();
                RepostCashBookEntry();
                RepostJournalEntry();
                RepostForeignCurrencyRevaluation();
                RepostUnrealizedGainLoss();
                RepostARDeposit();
                RepostARInvoice();
                RepostARDN();
                RepostARCN();
                RepostARPayment();
                RepostARRefund();
                RepostAPDeposit();
                RepostAPInvoice();
                RepostAPDN();
                RepostAPCN();
                RepostAPPayment();
                RepostAPRefund();
                // Contra documents are reposted after every AR and AP document type.
                RepostARAPContra();

                // Shown whenever every step returns, even when some documents were logged as
                // failed in the memo.
                AppMessage.ShowMessage(Localizer.GetString(RebuidGLTransFormStringId.ShowMessage_SuccessRebuildGLTrans));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                // Re-enabled in the reverse order of the disable calls.
                LicenseControl.TransactionControl.EnableTransactionCounter();
                myFiscalYear.EnableTransactionDateChecking();
            }
        }

        /// <summary>
        /// Appends one line by copying the current lines into an array one slot longer. For
        /// example, with two existing lines the new array has three slots and msg goes into index
        /// 2. Each call reassigns the whole Lines array.
        /// </summary>
        private void WriteErrorLog(string msg)
        {
            string[] lines = new string[mmEdtErrorMessage.Lines.Length + 1];
            mmEdtErrorMessage.Lines.CopyTo(lines, 0);
            lines[lines.Length - 1] = msg;

            mmEdtErrorMessage.Lines = lines;
        }

        /// <summary>
        /// Called once per document type, before its loop. It sets the bar maximum to the row count
        /// and resets the position to 0. DoEvents lets pending window messages run, so the labels
        /// and bar repaint while the loop blocks the UI thread. With zero rows the maximum is 0 and
        /// the loop body never runs.
        /// </summary>
        private void SetRecordCount(int count)
        {
            progressBarControl1.Properties.Maximum = count;
            progressBarControl1.Position = 0;
            lblRecordCount.Text = count.ToString();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Callers pass a counter that starts at 1, so after the last of, say, 3 rows the position
        /// is 3, which equals the maximum set by SetRecordCount.
        /// </summary>
        private void UpdateProgress(string action, int pos)
        {
            lblAction.Text = action;
            progressBarControl1.Position = pos;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Runs both deletes in a single transaction, so they are committed together. If either
        /// statement throws, Commit is not reached and the exception leaves the method.
        /// </summary>
        private void DeleteGLTrans()
        {
            using (DBSetting runDBSetting = myDBSetting.StartTransaction())
            {
                // Raised to 600 for these bulk deletes on the transaction's settings object.
                runDBSetting.CommandTimeOut = 600;
                // Period balances before ActualDataStartPeriod are kept, while every GLDTL row is
                // removed whatever its period.
                runDBSetting.ExecuteNonQuery("DELETE FROM PBALANCE WHERE PeriodNo>=@PeriodNo", new System.Data.SqlClient.SqlParameter("@PeriodNo", myFiscalYear.ActualDataStartPeriod.PeriodNo));
                runDBSetting.ExecuteNonQuery("DELETE FROM GLDTL");
                runDBSetting.Commit();
            }
        }

        /// <summary>
        /// Only cash book documents with a null SourceType are reposted, in DocKey order and with
        /// no date filter. Each one is opened through Edit and saved again.
        /// </summary>
        private void RepostCashBookEntry()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM CB WHERE SourceType IS NULL ORDER BY DocKey", false);
            CYDETOR.TelroNex.GL.CashBook.CashBookCommand cmd = CYDETOR.TelroNex.GL.CashBook.CashBookCommand.Create(myDBSetting);
            // The checkbox value is copied once before the loop, so a change made while the loop
            // runs has no effect on this document type.
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            // Sizing the bar before the loop gives UpdateProgress a maximum equal to the row
            // count.
            SetRecordCount(dt.Rows.Count);
            // Starts at 1 and is post-incremented, so the first document shows position 1.
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostCashBookEntry, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.GL.CashBook.CashBook cb = cmd.Edit(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    // Assigns DealWith its own value, so the stored value stays the same while the
                    // property setter still runs before Save.
                    cb.DealWith = cb.DealWith;
                    cb.KeepLastModifiedInfo = true;
                    cb.Save();
                }
                catch (Exception ex)
                {
                    // Any exception on one document is logged with its DocNo and message, and the
                    // loop moves on to the next row.
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnCashBookEntry, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same Edit and Save flow as the cash book repost, on JE rows with a null SourceType and
        /// no date filter.
        /// </summary>
        private void RepostJournalEntry()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM JE WHERE SourceType IS NULL ORDER BY DocKey", false);
            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand cmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(myDBSetting);
            // Set only for journal entries; no other command in this form gets this flag.
            cmd.AllowNotBalanceByProjectDepartment = true;
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostJournalEntry, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.GL.JournalEntry.JournalEntry je = cmd.Edit(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    // Self-assignment of Description runs the setter without changing the value,
                    // as DealWith does in the cash book repost.
                    je.Description = je.Description;
                    je.KeepLastModifiedInfo = true;
                    je.Save();
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnJournalEntry, dr["DocNo"].ToString(), ex.Message));
                }

            }
        }

        /// <summary>
        /// Revaluations are read with no date or SourceType filter and ordered by DocDate rather
        /// than by key. Each one is loaded and passed straight to InternalPostToGL instead of being
        /// edited and saved, and no bypass flag is set on this command.
        /// </summary>
        private void RepostForeignCurrencyRevaluation()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT FCRevalueKey, DocNo FROM FCRevalue ORDER BY DocDate", false);
            CYDETOR.TelroNex.ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand cmd = CYDETOR.TelroNex.ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostForeignCurrencyRevaluation, dr["DocNo"].ToString()), i++);

                CYDETOR.TelroNex.ForeignCurrencyRevaluation.ForeignCurrencyRevaluation fr;
                try
                {
                    fr = cmd.GetForeignCurrencyRevaluation(CYDETOR.Data.Convert.ToInt64(dr["FCRevalueKey"]));
                    cmd.InternalPostToGL(fr);
                }
                catch (Exception ex)
                {
                    // The DocNo from the query row names the failed document, since fr may never
                    // have been assigned if the load threw.
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnForeignCurrencyRevaluation, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Mirrors the revaluation repost: every row in DocDate order, posted through
        /// InternalPostToGL, with no bypass flag.
        /// </summary>
        private void RepostUnrealizedGainLoss()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT UnrealizedGainLossKey, DocNo FROM UnrealizedGainLoss ORDER BY DocDate", false);
            CYDETOR.TelroNex.UnrealizedGainLoss.UnrealizedGainLossCommand cmd = CYDETOR.TelroNex.UnrealizedGainLoss.UnrealizedGainLossCommand.Create(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostUnrealizedGainLoss, dr["DocNo"].ToString()), i++);

                CYDETOR.TelroNex.UnrealizedGainLoss.UnrealizedGainLoss ugl;
                try
                {
                    ugl = cmd.GetUnrealizedGainLoss(CYDETOR.Data.Convert.ToInt64(dr["UnrealizedGainLossKey"]));
                    cmd.InternalPostToGL(ugl);
                }
                catch (Exception ex)
                {
                    // Logged by DocNo from the query row, as in the revaluation repost.
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnUnrealizedGainLoss, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same Edit and Save flow as the cash book repost, limited to deposits dated on or after
        /// ActualDataStartDate.
        /// </summary>
        private void RepostARDeposit()
        {
            // Documents dated before ActualDataStartDate are left out of this query and are not
            // reposted here.
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM ARDeposit WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.ARDeposit.ARDepositCommand cmd = CYDETOR.TelroNex.ARAP.ARDeposit.ARDepositCommand.Create(myDBSetting);
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostARDeposit, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.ARDeposit.ARDeposit ardeposit = cmd.Edit(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    ardeposit.Description = ardeposit.Description;
                    ardeposit.KeepLastModifiedInfo = true;
                    ardeposit.Save();
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnARDeposit, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Invoices go through the data access object: each is loaded with GetARInvoice and passed
        /// back to SaveARInvoice, with no Edit step or self-assignment.
        /// </summary>
        private void RepostARInvoice()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM ARInvoice WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess ardm = CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess.Create(myDBSetting);
            ardm.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostARInvoice, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceEntity inv = ardm.GetARInvoice(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    // Passes the invoice's own stored LastModifiedUserID as the saving user.
                    ardm.SaveARInvoice(inv, inv.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnARInvoice, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same load-and-save flow as the AR invoice repost, for debit notes dated on or after
        /// ActualDataStartDate.
        /// </summary>
        private void RepostARDN()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM ARDN WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess ardm = CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess.Create(myDBSetting);
            ardm.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostARDebitNote, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.ARDN.ARDNEntity dn = ardm.GetARDN(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    ardm.SaveARDN(dn, dn.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnARDebitNote, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same load-and-save flow as the AR invoice repost, for credit notes dated on or after
        /// ActualDataStartDate.
        /// </summary>
        private void RepostARCN()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM ARCN WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess arcnd = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(myDBSetting);
            arcnd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostARCreditNote,dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity arcn = arcnd.GetARCN(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    arcnd.SaveARCN(arcn, arcn.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnARCreditNote, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same load-and-save flow as the AR invoice repost, for payments dated on or after
        /// ActualDataStartDate.
        /// </summary>
        private void RepostARPayment()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM ARPayment WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess paym = CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess.Create(myDBSetting);
            paym.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostARPayment, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity arpayment = paym.GetARPayment(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    paym.SaveARPayment(arpayment, arpayment.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnARPayment, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same load-and-save flow as the AR invoice repost, for refunds dated on or after
        /// ActualDataStartDate.
        /// </summary>
        private void RepostARRefund()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM ARRefund WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.ARRefund.ARRefundDataAccess refund = CYDETOR.TelroNex.ARAP.ARRefund.ARRefundDataAccess.Create(myDBSetting);
            refund.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostARRefund, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.ARRefund.ARRefundEntity arrefund = refund.GetARRefund(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    refund.SaveARRefund(arrefund, arrefund.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnARRefund, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Placed here but called last by the button handler, after every AP repost. Unlike the
        /// other AR and AP steps, it sets no bypass flag on its data access object.
        /// </summary>
        private void RepostARAPContra()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM ARAPContra WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess cont = CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess.Create(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostARAndAPContra, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.Contra.ContraEntity contra = cont.GetContra(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    // Saved with the contra's own stored LastModifiedUserID, as the other data
                    // access reposts do.
                    cont.SaveContra(contra, contra.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnARandAPContra, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same Edit, self-assign and Save flow as the AR deposit repost, for AP deposits dated on
        /// or after ActualDataStartDate.
        /// </summary>
        private void RepostAPDeposit()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM APDeposit WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.APDeposit.APDepositCommand cmd = CYDETOR.TelroNex.ARAP.APDeposit.APDepositCommand.Create(myDBSetting);
            cmd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostAPDeposit, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.APDeposit.APDeposit apdeposit = cmd.Edit(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    apdeposit.Description = apdeposit.Description;
                    apdeposit.KeepLastModifiedInfo = true;
                    apdeposit.Save();
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnAPDeposit, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same load-and-save flow as the AR invoice repost, for AP invoices dated on or after
        /// ActualDataStartDate.
        /// </summary>
        private void RepostAPInvoice()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM APInvoice WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess apm = CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess.Create(myDBSetting);
            apm.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostAPInvoice,dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceEntity inv = apm.GetAPInvoice(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    // As on the AR side, the stored LastModifiedUserID is passed as the saving
                    // user.
                    apm.SaveAPInvoice(inv, inv.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnAPInvoice, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same load-and-save flow as the AR invoice repost, for AP debit notes dated on or after
        /// ActualDataStartDate.
        /// </summary>
        private void RepostAPDN()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM APDN WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.APDN.APDNDataAccess apm = CYDETOR.TelroNex.ARAP.APDN.APDNDataAccess.Create(myDBSetting);
            apm.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostAPDebitNote, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.APDN.APDNEntity apdn = apm.GetAPDN(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    apm.SaveAPDN(apdn, apdn.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnAPDebitNote, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same load-and-save flow as the AR invoice repost, for AP credit notes dated on or after
        /// ActualDataStartDate.
        /// </summary>
        private void RepostAPCN()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM APCN WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.APCN.APCNDataAccess apcnd = CYDETOR.TelroNex.ARAP.APCN.APCNDataAccess.Create(myDBSetting);
            apcnd.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostAPCreditNote, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.APCN.APCNEntity apCN = apcnd.GetAPCN(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    apcnd.SaveAPCN(apCN, apCN.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnAPCreditNote, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same load-and-save flow as the AR invoice repost, for AP payments dated on or after
        /// ActualDataStartDate.
        /// </summary>
        private void RepostAPPayment()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM APPayment WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess apm = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(myDBSetting);
            apm.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostAPPayment, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.APPayment.APPaymentEntity apPayment = apm.GetAPPayment(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    apm.SaveAPPayment(apPayment, apPayment.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnAPPayment, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }

        /// <summary>
        /// Same load-and-save flow as the AR invoice repost, for AP refunds dated on or after
        /// ActualDataStartDate. It is the last AP step the button handler calls before the contra
        /// repost.
        /// </summary>
        private void RepostAPRefund()
        {
            System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT DocKey, DocNo FROM APRefund WHERE DocDate>=@DocDate ORDER BY DocKey", false,
                new System.Data.SqlClient.SqlParameter("@DocDate", myFiscalYear.ActualDataStartDate));
            CYDETOR.TelroNex.ARAP.APRefund.APRefundDataAccess refund = CYDETOR.TelroNex.ARAP.APRefund.APRefundDataAccess.Create(myDBSetting);
            refund.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

            SetRecordCount(dt.Rows.Count);
            int i = 1;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(RebuidGLTransFormStringId.RepostAPRefund, dr["DocNo"].ToString()), i++);
                try
                {
                    CYDETOR.TelroNex.ARAP.APRefund.APRefundEntity apRefund = refund.GetAPRefund(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    refund.SaveAPRefund(apRefund, apRefund.LastModifiedUserID);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(Localizer.GetString(RebuidGLTransFormStringId.ErrorOnAPRefund, dr["DocNo"].ToString(), ex.Message));
                }
            }
        }
    }
}
