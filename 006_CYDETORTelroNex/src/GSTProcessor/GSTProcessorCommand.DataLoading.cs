/*
 * Undoes posted GST processing runs and builds report data from stored runs. ResetGSTProcessor
 * works inside one database transaction. For each run row, it deletes or cancels the run's journal
 * entry and reverses the DO, payment, gain/loss, partial exemption and capital goods postings
 * recorded in that run's serialized tax report. It then removes the run rows and unwinds AR/AP bad
 * debt recovery, bad debt and relief, commits, and logs audit and activity entries. The report
 * methods turn a stored or freshly built tax DataSet into a report DataSet with added company and
 * partial-exemption columns. The base virtual loaders return null, false, zero, an empty string or
 * nothing, and the nested GSTProcessorSQL subclass replaces them with real queries.
 */
#define TelroNex2
#define R2
#define R6
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Linq;
using System.Xml.Serialization;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using ARBadDebt = CYDETOR.TelroNex.ARAP.ARBadDebt;
using APBadDebt = CYDETOR.TelroNex.ARAP.APBadDebt;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class GSTProcessorCommand
    {
        #region Private Function
        /// <summary>
        /// Resets either every GST processor run (gstKey of -1) or one run together with its
        /// amendments, which are the rows whose ParentGSTKey equals gstKey. When
        /// isDeleteGSTDocument is true, journal entries and related documents are deleted;
        /// otherwise they are cancelled under the login user. It returns true after a commit,
        /// returns true immediately when the key matches no rows, and returns false when a
        /// SqlException goes to DataError.HandleSqlException and that handler returns.
        /// </summary>
        private bool ResetGSTProcessor(long gstKey, bool isDeleteGSTDocument)
        {
            bool result = false;
            // The value -1 is the sentinel that switches every later step from date-window
            // filtering to removing everything.
            bool resetAll = (gstKey == -1);
            DataTable dt = new DataTable();
            // These stay at the default DateTime in the reset-all path, where they are never used
            // as filters. They are only assigned from the loaded run in the single-run path.
            DateTime deleteFromDate = new DateTime();
            DateTime deleteToDate = new DateTime();

            // Fetched before the transaction so that date checking can be switched off for the
            // cancel and undo calls and switched back on in the finally block.
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);

            #region Load GSTProcessor Data
            if (resetAll)
            {
                dt = LoadGSTProcessorTable();
            }
            else
            {
                // Loads the run and its amendments in one query. The first returned row's FromDate
                // and ToDate become the window that later limits which bad debt and recovery
                // records are removed.
                dt = LoadGSTProcessorMasterDetailData(gstKey);
                if (dt.Rows.Count > 0)
                {
                    deleteFromDate = CYDETOR.Data.Convert.ToDateTime(dt.Rows[0]["FromDate"]);
                    deleteToDate = CYDETOR.Data.Convert.ToDateTime(dt.Rows[0]["ToDate"]);
                }
                else
                {
                    // A key with no matching row counts as a successful reset. Nothing is opened,
                    // changed or logged.
                    return true;
                }
            }
            #endregion Load GSTProcessor Data

            // These three switches are turned off before the transaction starts. The finally block
            // turns each one back on, so they are restored even when an exception leaves the try
            // block.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            fiscalYear.DisableTransactionDateChecking();
            PostTaxTransAudit(false);

            // Every command object below is created from this transactional DBSetting, so all
            // deletes and undo calls join the same transaction. Nothing is committed until the
            // final Commit call, after every step has succeeded.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                #region Delete Artifact and Report by GSTProcessor
                foreach (DataRow dr in dt.Rows)
                {
                    DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]);
                    DateTime toDate = CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]);
                    bool isPartExemption = CYDETOR.Data.Convert.TextToBoolean(dr["IsPartialExemption"]);
                    bool isCapitalGoodsAdj = CYDETOR.Data.Convert.TextToBoolean(dr["IsCapitalGoodsAdj"]);
                    // Amendment rows carry a ParentGSTKey. For them, only the journal entry,
                    // partial exemption and capital goods steps run; the DO, payment and gain/loss
                    // undo is reserved for original runs.
                    bool isAmendment = (dr["ParentGSTKey"] != DBNull.Value);

                    #region Delete Journal Entry
                    if (dr["JEDocKey"] != DBNull.Value)
                    {
                        // A DBConcurrencyException from deleting or cancelling the journal entry
                        // is swallowed. The reset then carries on with the report-based undo steps
                        // for the same row.
                        try
                        {
                            GL.JournalEntry.JournalEntryCommand journalEntryCmd = GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
                            // The same flag picks physical deletion here and is also passed to
                            // each undo command below, so a single reset never mixes deleting and
                            // cancelling.
                            if (isDeleteGSTDocument)
                            {
                                journalEntryCmd.Delete(CYDETOR.Data.Convert.ToInt64(dr["JEDocKey"]));
                            }
                            else
                            {
                                journalEntryCmd.CancelDocument(CYDETOR.Data.Convert.ToInt64(dr["JEDocKey"]), CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                            }
                        }
                        catch (DBConcurrencyException)
                        {
                        }
                    }
                    #endregion Delete Journal Entry

                    #region Undo JE For GSTProcessorType.DetailedGSTReport
                    DataSet ds = new DataSet();
                    // The Compressed flag chooses the deserializer. Compressed blobs go through a
                    // temporary file, and plain ones are deserialized directly from the byte
                    // array.
                    if (CYDETOR.Data.Convert.TextToBoolean(dr["Compressed"]) == true)
                    {
                        ds = DeserializeTaxDataReportViaTempFile((byte[])dr["TaxDataReport"]);
                    }
                    else
                    {
                        ds = DeserializeTaxDataReport((byte[])dr["TaxDataReport"]);
                    }

                    // Partial exemption postings are removed when the row is flagged, or when the
                    // stored report holds a deminimis table even though the flag is off.
                    if (isPartExemption || ds.Tables.Contains("GSTPartialExemptionDeminimis"))
                    {
                        DeleteGSTPartialExemption(dbSetting, fromDate, toDate, -1, isDeleteGSTDocument);
                    }

                    if (isCapitalGoodsAdj)
                    {
                        DeleteGSTCapitalGoodsSchedule(dbSetting, fromDate, toDate, -1, isDeleteGSTDocument);
                    }

                    // Outstanding DO, unapplied payment and realized gain/loss reversals are
                    // undone only for original runs. Each undo call runs only when its table
                    // exists in the stored report, so reports without a table simply skip that
                    // call.
                    if (!isAmendment)
                    {
                        GSTDOCommand gstDOCmd = GSTDOCommand.Create(dbSetting);
                        gstDOCmd.IsDeleteGSTDocument = isDeleteGSTDocument;
                        if (ds.Tables.Contains("GSTDOMaster"))
                        {
                            gstDOCmd.UndoJEForOutstandingDO(ds.Tables["GSTDOMaster"]);
                        }
                        if (ds.Tables.Contains("ReverseGSTDOMaster"))
                        {
                            gstDOCmd.UndoReverseJEForTransferedDO(ds.Tables["ReverseGSTDOMaster"]);
                        }

                        GSTPaymentCommand gstPymtCmd = GSTPaymentCommand.Create(dbSetting);
                        gstPymtCmd.IsDeleteGSTDocument = isDeleteGSTDocument;
                        if (ds.Tables.Contains("GSTPayment"))
                        {
                            gstPymtCmd.UndoJEForUnappliedPayment(ds.Tables["GSTPayment"]);
                        }
                        // Reversing applied payments needs both the master and the detail tables.
                        // If only one of them is present, the step is skipped.
                        if (ds.Tables.Contains("ReverseGSTPaymentMaster") && ds.Tables.Contains("ReverseGSTPaymentDetail"))
                        {
                            gstPymtCmd.UndoReverseJEForAppliedPayment(ds.Tables["ReverseGSTPaymentMaster"], ds.Tables["ReverseGSTPaymentDetail"]);
                        }

                        GSTRealizedGainLossCommand gainLossCmd = GSTRealizedGainLossCommand.Create(dbSetting);
                        gainLossCmd.IsDeleteGSTDocument = isDeleteGSTDocument;
                        gainLossCmd.UndoJEForGSTRealizedGainLoss(CYDETOR.Data.Convert.ToInt64(dr["JEGainLossDocKey"]));
                    }
                    #endregion Undo JE For GSTProcessorType.DetailedGSTReport
                }

                // The run rows are deleted only after the loop has used them. The in-memory table
                // dt still holds them, and the audit logging after the commit relies on it.
                if (resetAll)
                {
                    dbSetting.ExecuteNonQuery("DELETE FROM GSTProcessor", new object[] { });
                }
                else
                {
                    // This uses the same OR condition as LoadGSTProcessorMasterDetailData, so
                    // exactly the rows that were processed above are deleted.
                    dbSetting.ExecuteNonQuery("DELETE FROM GSTProcessor Where GSTKey = @GSTKey OR ParentGSTKey = @GSTKey", new object[] { 
                        new SqlParameter("@GSTKey", gstKey) });
                }
                #endregion Delete Artifact and Report by GSTProcessor

                #region Delete AR Bad Debt Recovery in GSTProcessor
                ARBadDebt.ARBadDebtCommand arBadDebtCmd = ARBadDebt.ARBadDebtCommand.Create(dbSetting);
                arBadDebtCmd.IsDeleteGSTDocument = isDeleteGSTDocument;
                DataTable dtArBdr = new DataTable();
                // Recovery records are loaded either in full or limited to the deletion window
                // taken from the run, and each record's journal entry is removed.
                if (resetAll)
                {
                    dtArBdr = arBadDebtCmd.LoadARBadDebtRecoveryData();
                }
                else
                {
                    dtArBdr = arBadDebtCmd.LoadARBadDebtRecoveryData(deleteFromDate, deleteToDate);
                }
                foreach (DataRow dr in dtArBdr.Rows)
                {
                    // Each recovery is identified by its own document key and type plus the
                    // payment document key and type that triggered it.
                    arBadDebtCmd.RemoveJEWithARBadDebtRecovery(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]),
                        dr["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["PaymentDocKey"]), dr["PaymentDocType"].ToString());
                }
                #endregion Delete AR Bad Debt Recovery

                #region Delete AP Bad Debt Recovery in GSTProcessor
                APBadDebt.APBadDebtCommand apBadDebtCmd = APBadDebt.APBadDebtCommand.Create(dbSetting);
                apBadDebtCmd.IsDeleteGSTDocument = isDeleteGSTDocument;
                DataTable dtApBdr = new DataTable();
                if (resetAll)
                {
                    dtApBdr = apBadDebtCmd.LoadAPBadDebtRecoveryData();
                }
                else
                {
                    dtApBdr = apBadDebtCmd.LoadAPBadDebtRecoveryData(deleteFromDate, deleteToDate);
                }
                foreach (DataRow dr in dtApBdr.Rows)
                {
                    apBadDebtCmd.RemoveJEWithAPBadDebtRecovery(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]),
                        dr["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["PaymentDocKey"]), dr["PaymentDocType"].ToString());
                }

                //Remove ARAPBadDebtRecovery
                if (resetAll)
                {
                    // The recovery rows themselves are deleted after their journal entries. In the
                    // single-run path, the JEDocDate bounds are inclusive, so with an April to
                    // June window a row dated the last day of June is deleted too.
                    dbSetting.ExecuteNonQuery("DELETE FROM ARAPBadDebtRecovery", new object[] { });
                }
                else
                {
                    dbSetting.ExecuteNonQuery("DELETE FROM ARAPBadDebtRecovery Where JEDocDate>=? AND JEDocDate<=?", new object[] { deleteFromDate, deleteToDate });
                }
                #endregion Delete AP Bad Debt Recovery

                #region Undo AR Bad Debt and Relief

                // All AR bad debt entries are loaded regardless of date. The per-row checks below
                // decide which ones fall inside the deletion window.
                DataTable dtArBdEntry = arBadDebtCmd.LoadARBadDebtData();
                // Collects the DocKeys whose relief was undone in the single-run path. Only these
                // keys later have their ARAPBadDebt and ARAPBadDebtRecovery rows deleted under
                // DocType RI.
                ArrayList undoArReliefKeyArrList = new ArrayList();
                // Undo failures from both the AR and the AP loops are gathered here, so one
                // failing document does not stop the others from being attempted.
                string errorMessage = string.Empty;
                foreach (DataRow dr in dtArBdEntry.Rows)
                {
                    try
                    {
                        ARBadDebt.ARBadDebtEntity arBadDebt = arBadDebtCmd.LoadARBadDebt(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
                        // For a plain bad debt, the write-off is undone when BDCNDocDate lies in
                        // the window. The relief is undone, and the key recorded, only when
                        // JEDocDate also lies in it. Example: with an April to June window, a
                        // BDCNDocDate in May and a JEDocDate in July undo the debt but keep the
                        // relief, and the ARAPBadDebt row remains.
                        if ((ARBadDebt.ARBadDebtType)dr["BadDebtType"] == ARBadDebt.ARBadDebtType.BD)
                        {
                            // In a full reset, both the debt and the relief are undone with no
                            // date test, and no keys are recorded because the whole table is
                            // cleared later.
                            if (resetAll)
                            {
                                arBadDebt.UndoBadDebt();
                                arBadDebt.UndoBadDebtRelief();
                            }
                            else
                            {
                                if (CYDETOR.Data.Convert.ToDateTime(dr["BDCNDocDate"]) >= deleteFromDate &&
                                    CYDETOR.Data.Convert.ToDateTime(dr["BDCNDocDate"]) <= deleteToDate)
                                {
                                    //Remove debt
                                    arBadDebt.UndoBadDebt();

                                    //Remove relief, if JEDocDate falls within deleting period
                                    if (CYDETOR.Data.Convert.ToDateTime(dr["JEDocDate"]) >= deleteFromDate &&
                                        CYDETOR.Data.Convert.ToDateTime(dr["JEDocDate"]) <= deleteToDate)
                                    {
                                        arBadDebt.UndoBadDebtRelief();
                                        undoArReliefKeyArrList.Add(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                    }
                                }
                            }
                        }
                        else if ((ARBadDebt.ARBadDebtType)dr["BadDebtType"] == ARBadDebt.ARBadDebtType.BDR)
                        {
                            // A relief-only entry is tested only on JEDocDate. The key is recorded
                            // when the relief is undone.
                            if (resetAll)
                            {
                                arBadDebt.UndoBadDebtRelief();
                            }
                            else
                            {
                                //Remove relief, if JEDocDate falls within deleting period
                                if (CYDETOR.Data.Convert.ToDateTime(dr["JEDocDate"]) >= deleteFromDate &&
                                    CYDETOR.Data.Convert.ToDateTime(dr["JEDocDate"]) <= deleteToDate)
                                {
                                    arBadDebt.UndoBadDebtRelief();
                                    undoArReliefKeyArrList.Add(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                }
                            }
                        }
                        else if ((ARBadDebt.ARBadDebtType)dr["BadDebtType"] == ARBadDebt.ARBadDebtType.BDWithBDR)
                        {
                            // The combined entry is judged by its own BDWithBDRCNDocDate and is
                            // undone in one call instead of two.
                            if (resetAll)
                            {
                                arBadDebt.UndoBadDebtWithBadDebtRelief();
                            }
                            else
                            {
                                if (CYDETOR.Data.Convert.ToDateTime(dr["BDWithBDRCNDocDate"]) >= deleteFromDate &&
                                    CYDETOR.Data.Convert.ToDateTime(dr["BDWithBDRCNDocDate"]) <= deleteToDate)
                                {
                                    arBadDebt.UndoBadDebtWithBadDebtRelief();
                                    undoArReliefKeyArrList.Add(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                }
                            }
                        }
                    }
                    catch (ARBadDebt.UnableToUndoARBDRContainsBDRRException ex)
                    {
                        // Only this exception type is collected. Any other exception leaves the
                        // try block uncommitted, and the finally block still runs.
                        errorMessage += ex.Message + "\r\n";
                    }
                }

                #endregion Undo AR Bad Debt and Relief

                #region Undo AP Bad Debt and Relief

                // The AP side mirrors the AR loop, but the relief-only case uses the enum member
                // BadDebtRelief, and recorded keys go to the AP list and DocType PB.
                DataTable dtApBdEntry = apBadDebtCmd.LoadAPBadDebtData();
                ArrayList undoApReliefKeyArrList = new ArrayList();
                foreach (DataRow dr in dtApBdEntry.Rows)
                {
                    try
                    {
                        APBadDebt.APBadDebtEntity apBadDebt = apBadDebtCmd.LoadAPBadDebt(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString());
                        if ((APBadDebt.APBadDebtType)dr["BadDebtType"] == APBadDebt.APBadDebtType.BD)
                        {
                            if (resetAll)
                            {
                                apBadDebt.UndoBadDebt();
                                apBadDebt.UndoBadDebtRelief();
                            }
                            else
                            {
                                if (CYDETOR.Data.Convert.ToDateTime(dr["BDCNDocDate"]) >= deleteFromDate &&
                                    CYDETOR.Data.Convert.ToDateTime(dr["BDCNDocDate"]) <= deleteToDate)
                                {
                                    //Remove debt
                                    apBadDebt.UndoBadDebt();

                                    //Remove relief, if JEDocDate falls within deleting period
                                    if (CYDETOR.Data.Convert.ToDateTime(dr["JEDocDate"]) >= deleteFromDate &&
                                        CYDETOR.Data.Convert.ToDateTime(dr["JEDocDate"]) <= deleteToDate)
                                    {
                                        apBadDebt.UndoBadDebtRelief();
                                        undoApReliefKeyArrList.Add(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                    }
                                }
                            }
                        }
                        else if ((APBadDebt.APBadDebtType)dr["BadDebtType"] == APBadDebt.APBadDebtType.BadDebtRelief)
                        {
                            if (resetAll)
                            {
                                apBadDebt.UndoBadDebtRelief();
                            }
                            else
                            {
                                //Remove relief, if JEDocDate falls within deleting period
                                if (CYDETOR.Data.Convert.ToDateTime(dr["JEDocDate"]) >= deleteFromDate &&
                                    CYDETOR.Data.Convert.ToDateTime(dr["JEDocDate"]) <= deleteToDate)
                                {
                                    apBadDebt.UndoBadDebtRelief();
                                    undoApReliefKeyArrList.Add(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                }
                            }
                        }
                        else if ((APBadDebt.APBadDebtType)dr["BadDebtType"] == APBadDebt.APBadDebtType.BDWithBDR)
                        {
                            if (resetAll)
                            {
                                apBadDebt.UndoBadDebtWithBadDebtRelief();
                            }
                            else
                            {
                                if (CYDETOR.Data.Convert.ToDateTime(dr["BDWithBDRCNDocDate"]) >= deleteFromDate &&
                                    CYDETOR.Data.Convert.ToDateTime(dr["BDWithBDRCNDocDate"]) <= deleteToDate)
                                {
                                    apBadDebt.UndoBadDebtWithBadDebtRelief();
                                    undoApReliefKeyArrList.Add(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                }
                            }
                        }
                    }
                    catch (APBadDebt.UnableToUndoAPBDRContainsBDRRException ex)
                    {
                        // AP messages are appended to the same string as the AR ones, one per
                        // line.
                        errorMessage += ex.Message + "\r\n";
                    }
                }

                // If any undo failed, the combined messages are thrown before the commit. The
                // AppException handler below rethrows them, so the caller sees every collected
                // message and the transaction is never committed.
                if (errorMessage.Length > 0)
                {
                    throw new AppException(errorMessage);
                }

                if (resetAll)
                {
                    // A full reset clears every bad debt row once all entries have been undone.
                    dbSetting.ExecuteNonQuery("DELETE FROM ARAPBadDebt", new object[] { });
                }
                else
                {
                    // Invoicing.Utils.ArrayToString turns each key list into one string. That
                    // string is bound as the single parameter of LIST(?) in the deletes below.
                    string undoArReliefKeys = Invoicing.Utils.ArrayToString(undoArReliefKeyArrList);
                    string undoApReliefKeys = Invoicing.Utils.ArrayToString(undoApReliefKeyArrList);
                    // The DocType literal is substituted through string.Format. RI selects the AR
                    // keys and PB selects the AP keys, and recovery rows are removed before the
                    // bad debt rows.
                    dbSetting.ExecuteNonQuery(string.Format("DELETE FROM ARAPBadDebtRecovery Where DocType='{0}' AND DocKey IN (SELECT * FROM LIST(?))", "RI"),
                        new object[] { undoArReliefKeys });
                    dbSetting.ExecuteNonQuery(string.Format("DELETE FROM ARAPBadDebtRecovery Where DocType='{0}' AND DocKey IN (SELECT * FROM LIST(?))", "PB"),
                        new object[] { undoApReliefKeys });
                    dbSetting.ExecuteNonQuery(string.Format("DELETE FROM ARAPBadDebt Where DocType='{0}' AND DocKey IN (SELECT * FROM LIST(?))", "RI"),
                        new object[] { undoArReliefKeys });
                    dbSetting.ExecuteNonQuery(string.Format("DELETE FROM ARAPBadDebt Where DocType='{0}' AND DocKey IN (SELECT * FROM LIST(?))", "PB"),
                        new object[] { undoApReliefKeys });
                }

                #endregion Undo AP Bad Debt and Relief

                // This is reached only when every step above has succeeded, which is the only way
                // result becomes true.
                dbSetting.Commit();
                result = true;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            catch (AppException ex)
            {
                // The rethrow keeps only the message. The finally block still restores the
                // counters and date checking.
                throw new AppException(ex.Message);
            }
            finally
            {
                // The finally block ends the transaction first, then restores the switches turned
                // off at the start in the same grouping, so a failed commit still re-enables them.
                dbSetting.EndTransaction();
                fiscalYear.EnableTransactionDateChecking();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
                PostTaxTransAudit(true);
            }

            // Audit entries are written only after a successful commit and go through myDBSetting,
            // outside the finished transaction. There is one entry per processed row, amendments
            // included.
            if (result)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Both dates are formatted as dd/MM/yyyy with the invariant culture, so a run
                    // covering June reads as 01/06 through 30/06 of its year, joined by " - ".
                    string periodStr = string.Format("{0} - {1}", CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    AuditTrail.Log(myDBSetting, "", 0,
                        AuditTrail.EventType.DeleteDocument,
                        Localizer.GetString(GSTProcessorString.ResetGSTProcessor, periodStr),
                        GenerateAuditTrailEventMessage(dr));

                    ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GSTProcessorString.ResetbyDeletedGSTProcessor, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, periodStr), "");
                }
            }

            return result;
        }

        /// <summary>
        /// Adds AccNo, CompanyName and DocTypeDesc columns to a credit/debit note list when they
        /// are missing. It then fills them for each row by looking up the debtor or creditor
        /// through the note's DocKey.
        /// </summary>
        public void AddCompanyInfoCol(DataTable dtCNDNList)
        {
            string sql = string.Empty;
            if (!dtCNDNList.Columns.Contains("AccNo"))
                dtCNDNList.Columns.Add("AccNo", typeof(string));
            if (!dtCNDNList.Columns.Contains("CompanyName"))
                dtCNDNList.Columns.Add("CompanyName", typeof(string));
            if (!dtCNDNList.Columns.Contains("DocTypeDesc"))
                dtCNDNList.Columns.Add("DocTypeDesc", typeof(string));

            foreach (DataRow dr in dtCNDNList.Rows)
            {
                // RD, RC and PD select AR debit, AR credit and AP debit notes. Any other DocType,
                // including an empty one, falls through to the AP credit note query.
                if (dr["DocType"].ToString() == "RD")
                {
                    sql = "Select A.AccNo, A.CompanyName From Debtor A Inner Join ARDN B ON A.AccNo = B.DebtorCode Where B.DocKey = ?";
                    dr["DocTypeDesc"] = "A/R Debit Note";
                }
                else if (dr["DocType"].ToString() == "RC")
                {
                    sql = "Select A.AccNo, A.CompanyName From Debtor A Inner Join ARCN B ON A.AccNo = B.DebtorCode Where B.DocKey = ?";
                    dr["DocTypeDesc"] = "A/R Credit Note";
                }
                else if (dr["DocType"].ToString() == "PD")
                {
                    sql = "Select A.AccNo, A.CompanyName From Creditor A Inner Join APDN B ON A.AccNo = B.CreditorCode Where B.DocKey = ?";
                    dr["DocTypeDesc"] = "A/P Debit Note";
                }
                else
                {
                    sql = "Select A.AccNo, A.CompanyName From Creditor A Inner Join APCN B ON A.AccNo = B.CreditorCode Where B.DocKey = ?";
                    dr["DocTypeDesc"] = "A/P Credit Note";
                }

                // When no matching debtor or creditor exists, AccNo and CompanyName are left as
                // they were. In a newly added column, that means DBNull.
                DataRow drCompany = myDBSetting.GetFirstDataRow(sql, CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                if (drCompany != null)
                {
                    dr["AccNo"] = drCompany["AccNo"];
                    dr["CompanyName"] = drCompany["CompanyName"];
                }
            }
        }

        /// <summary>
        /// Adds IsPartialExemption and IsDeminimis flags and sets the same two values on every
        /// summary row. A GSTPartialExemptionPeriod table marks the period as partially exempt, and
        /// its last GSTA3 row decides the deminimis flag, since that loop does not break. Example:
        /// two GSTA3 rows with IsDeminimis true, then false, give false.
        /// </summary>
        public void AddIsPEAndDeminisRuleCol(DataTable dtTaxSummaryInfo, DataSet ds)
        {
            if (!dtTaxSummaryInfo.Columns.Contains("IsPartialExemption"))
                dtTaxSummaryInfo.Columns.Add("IsPartialExemption", typeof(bool));
            if (!dtTaxSummaryInfo.Columns.Contains("IsDeminimis"))
                dtTaxSummaryInfo.Columns.Add("IsDeminimis", typeof(bool));

            bool isPEPeriod = false;
            bool isDeminimis = false;
            if (ds.Tables.Contains("GSTPartialExemptionPeriod"))
            {
                isPEPeriod = true;
                foreach (DataRow dr in ds.Tables["GSTPartialExemptionPeriod"].Rows)
                {
                    string status = dr["Status"].ToString();
                    if (status == PartialExemptionStatus.GSTA3.ToString())
                    {
                        isDeminimis = CYDETOR.Data.Convert.TextToBoolean(dr["IsDeminimis"]);
                    }
                }
            }
            else if (ds.Tables.Contains("GSTPartialExemptionDeminimis"))
            {
                foreach (DataRow dr in ds.Tables["GSTPartialExemptionDeminimis"].Rows)
                {
                    string status = dr["Status"].ToString();
                    if (status == PartialExemptionStatus.GSTA3.ToString())
                    {
                        isPEPeriod = true;
                        isDeminimis = CYDETOR.Data.Convert.TextToBoolean(dr["IsDeminimis"]);
                        break;
                    }
                }
            }

            foreach (DataRow dr in dtTaxSummaryInfo.Rows)
            {
                dr["IsPartialExemption"] = isPEPeriod;
                dr["IsDeminimis"] = isDeminimis;
            }
        }

        #endregion Private Function

        #region Abstract Function Definitions
        /// <summary>
        /// The base implementations below do nothing or return null, false, zero or an empty
        /// string. ResetGSTProcessor and GetReportDataSource(long) read rows from the returned
        /// tables, so those paths need an instance that overrides the loaders, as GSTProcessorSQL
        /// does.
        /// </summary>
        public virtual void LoadCompanyProfileAndGSTRate()
        {
        }

        public virtual void LoadTaxType()
        {
        }

        public virtual DataSet LoadGSTProcessorDataSetCmd()
        {
            return null;
        }

        protected virtual DataTable LoadGSTProcessorMasterDetailData(long gstKey)
        {
            return null;
        }

        public virtual DataTable LoadGSTProcessorTable()
        {
            return null;
        }

        protected virtual DataTable LoadGSTProcessorData(long gstKey)
        {
            return null;
        }

        public virtual bool IsGSTProcessorExist()
        {
            return false;
        }

        public virtual bool IsGSTProcessorExist(DateTime fromDate, DateTime toDate)
        {
            return false;
        }

        public virtual bool IsJEDocExist(long docKey)
        {
            return false;
        }

        protected virtual bool IsNextGSTProcessorAmendmentExist(long parentGSTKey, int seq)
        {
            return false;
        }

        public virtual DataRow LoadLatestGSTProcessorData()
        {
            return null;
        }

        public virtual int LoadLastGSTProcessorSeq(long parentGSTKey)
        {
            return 0;
        }

        protected virtual long LoadPrevGSTProcessorKey(long parentGSTKey, int seq)
        {
            return 0;
        }

        internal virtual void LoadTaxSummaryTable(DataSet ds, DateTime fromDate, DateTime toDate)
        {
        }

        internal virtual void LoadTaxDateSummaryTable(DataSet ds, DateTime fromDate, DateTime toDate)
        {
        }

        protected virtual DataSet LoadGSTReportDataSet(DateTime fromDate, DateTime toDate)
        {
            return null;
        }

        protected virtual DataSet LoadGSTReportDataSet2(DataSet ds, DateTime fromDate, DateTime toDate)
        {
            return null;
        }

        protected virtual DataTable CNDNListJoinIV(long docKey, string docType, string docNos, DBSetting dbSetting)
        {
            return null;
        }

        protected virtual DataTable CNKnockOffListJoinIV(long docKey, string docType, DBSetting dbSetting)
        {
            return null;
        }

        public virtual DataTable JEBadDebtRecoveredFromARAPInvoice(long docKey, string docType, DateTime fromDate, DateTime toDate)
        {
            return null;
        }

        protected virtual void SaveGSTProcessorData(DataTable dt, DBSetting dbSetting)
        {
        }

        protected virtual void DeleteGSTProcessorData(long gstKey, DBSetting dbSetting)
        {
        }

        protected virtual DataRow LoadParentAccNoMSICCode(string accNo)
        {
            return null;
        }

        public virtual DataTable LoadUnappliedAmountARAPCNTable(DateTime fromDate, DateTime toDate)
        {
            return null;
        }

        public virtual string GetTaxRegistrationNo()
        {
            return string.Empty;
        }

        public virtual void UpdateCIMBRefNo(long gstKey, string refNo, string mediaNo, long cbKey)
        {
        }

        public virtual void UpdateCIMBStatus(long gstKey, string statusCode, string statusDesc)
        {
        }

        #endregion Abstract Function Definitions

        #region Report Designer
        /// <summary>
        /// Builds a sample report for the designer from the current calendar month. The month is
        /// taken from its first day to the day before the next month's first day, which yields 28,
        /// 29, 30 or 31 days as needed.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            DateTime fromDate, toDate;
            fromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            toDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);

            // The partial exemption data is prepared for the same month before the report DataSet
            // is built, so that its tables can be copied in below.
            DataSet dsGSTPE = AddGSTPartialExemption(fromDate, toDate, -1, true);
            
            #region Load Prepare Report
            DataSet ds = new DataSet();
            ds = LoadGSTReportDataSet(fromDate, toDate);
            // The note list gets its invoice details before the GAF file is generated and before
            // the other tables are merged, so both of those steps see the filled rows.
            FillInIVInfoInCNDNList(ds, fromDate, toDate);

            GenerateGAFFile(ds, fromDate, toDate);

            // The partial exemption tables are copied only when the report lacks them. Copy is
            // needed because a DataTable can belong to only one DataSet.
            if (dsGSTPE != null)
            {
                if (dsGSTPE.Tables.Contains("GSTPartialExemptionPeriod") && !ds.Tables.Contains("GSTPartialExemptionPeriod"))
                    ds.Tables.Add(dsGSTPE.Tables["GSTPartialExemptionPeriod"].Copy());
                if (dsGSTPE.Tables.Contains("GSTPartialExemptionAnnual") && !ds.Tables.Contains("GSTPartialExemptionAnnual"))
                    ds.Tables.Add(dsGSTPE.Tables["GSTPartialExemptionAnnual"].Copy());
            }

            AddOtherTablesInTaxReportDataSetAndMergeTaxCode(ds, fromDate, toDate);
            #endregion Load Prepare Report

            return GetReportDataSource(ds);
        }

        /// <summary>
        /// Rebuilds the report for a stored run by deserializing its TaxDataReport blob. It throws
        /// a localized AppException when the key has no row.
        /// </summary>
        public object GetReportDataSource(long gstKey)
        {
            DataSet ds = new DataSet();
            DataTable dt = LoadGSTProcessorData(gstKey);

            if (dt.Rows.Count == 0)
                throw new AppException(Localizer.GetString(GSTProcessorString.CannotFindGSTProcessor));

            if (CYDETOR.Data.Convert.TextToBoolean(dt.Rows[0]["Compressed"]) == true)
            {
                ds = DeserializeTaxDataReportViaTempFile((byte[])dt.Rows[0]["TaxDataReport"]);
            }
            else
            {
                ds = DeserializeTaxDataReport((byte[])dt.Rows[0]["TaxDataReport"]);
            }

            return GetReportDataSource(ds);
        }

        /// <summary>
        /// Assembles the report DataSet. The input must contain every table indexed below,
        /// including PurchaseLines, SupplierLines, TaxSummaryInfo and CNDNList.
        /// </summary>
        public object GetReportDataSource(DataSet ds)
        {
            Report.DocumentReportDataSet reportDS = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, "GST Processor", "Master");

            // Setting Sort on DefaultView also changes the source table's default view in ds.
            // ToTable produces a new table whose rows are in that order, by date, number, source
            // key and sequence.
            DataView dv = ds.Tables["PurchaseLines"].DefaultView;
            dv.Sort = "InvoiceDate, InvoiceNo, SourceKey, Seq ASC";
            DataTable dtPurchaseLines = dv.ToTable();
            DataView dv2 = ds.Tables["SupplierLines"].DefaultView;
            dv2.Sort = "InvoiceDate, InvoiceNo, SourceKey, Seq ASC";
            DataTable dtSupplierLines = dv2.ToTable();

            // The summary and note tables are copied before columns are added, so the caller's
            // DataSet keeps its original schema.
            DataTable dtTaxSummaryInfo = ds.Tables["TaxSummaryInfo"].Copy();
            AddIsPEAndDeminisRuleCol(dtTaxSummaryInfo, ds);

            DataTable dtCNDNList = ds.Tables["CNDNList"].Copy();
            AddCompanyInfoCol(dtCNDNList);

            reportDS.Tables.Add(ds.Tables["PurchaseTaxSummary"].Copy());
            reportDS.Tables.Add(ds.Tables["SupplyTaxSummary"].Copy());
            reportDS.Tables.Add(ds.Tables["AddInfoTaxSummary"].Copy());
            reportDS.Tables.Add(dtTaxSummaryInfo);
            reportDS.Tables.Add(dtCNDNList);
            reportDS.Tables.Add(ds.Tables["BadDebtRelief"].Copy());
            reportDS.Tables.Add(ds.Tables["BadDebtRecovery"].Copy());
            reportDS.Tables.Add(ds.Tables["CompanyInfo"].Copy());
            reportDS.Tables.Add(ds.Tables["PurchaseTaxType"].Copy());
            reportDS.Tables.Add(ds.Tables["SupplyTaxType"].Copy());
            reportDS.Tables.Add(dtPurchaseLines);
            reportDS.Tables.Add(dtSupplierLines);
            // The copied summary table is renamed after it is added, so it becomes the Master
            // table named when the report DataSet was constructed.
            reportDS.Tables["TaxSummaryInfo"].TableName = "Master";
            reportDS.AddDefaultTables();

            return reportDS;
        }
        #endregion Report Designer

        #region SQL Function Definitions
        public partial class GSTProcessorSQL : GSTProcessorCommand
        {
            /// <summary>
            /// Reads the company name, registration number and tax registration number from
            /// Profile. It then adds a GSTRate column whose value comes from myGSTRate and is set
            /// on the first row only, so an empty Profile leaves no rate at all.
            /// </summary>
            public override void LoadCompanyProfileAndGSTRate()
            {
                myCompanyInfo = new DataTable("CompanyInfo");
                myDBSetting.LoadDataTable(myCompanyInfo, "SELECT CompanyName, RegisterNo AS CompanyID, TaxRegisterNo AS GSTNo From Profile", true);

                if (!myCompanyInfo.Columns.Contains("GSTRate"))
                    myCompanyInfo.Columns.Add("GSTRate", typeof(decimal));

                if (myCompanyInfo.Rows.Count > 0)
                {
                    myCompanyInfo.Rows[0]["GSTRate"] = myGSTRate;
                }
            }

            /// <summary>
            /// Keeps only purchase (P) and supply (S) tax types that have an IRASTaxCode. ISNULL
            /// maps a missing code to an empty string, so both NULL and empty codes are excluded.
            /// </summary>
            public override void LoadTaxType()
            {
                myPurchaseTaxType = new DataTable("PurchaseTaxType");
                mySupplyTaxType = new DataTable("SupplyTaxType");
                myDBSetting.LoadDataTable(myPurchaseTaxType, "SELECT * From TaxType Where SupplyPurchase = 'P' AND ISNULL(IRASTaxCode, '') <> ''", true);
                myDBSetting.LoadDataTable(mySupplyTaxType, "SELECT * From TaxType Where SupplyPurchase = 'S' AND ISNULL(IRASTaxCode, '') <> ''", true);
            }

            /// <summary>
            /// Splits the runs into originals (Master) and amendments (Detail) and links them by
            /// GSTKey. By default, DataRelation adds a unique constraint on Master.GSTKey and a
            /// foreign key on Detail.ParentGSTKey, so an amendment without a matching original
            /// makes Add throw.
            /// </summary>
            public override DataSet LoadGSTProcessorDataSetCmd()
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                myDBSetting.LoadDataSet(ds, "Master", "Select * From GSTProcessor Where ParentGSTKey IS NULL", true);
                myDBSetting.LoadDataSet(ds, "Detail", "Select * From GSTProcessor Where ParentGSTKey IS NOT NULL", true);
                ds.Relations.Add("AmendRelation", ds.Tables["Master"].Columns["GSTKey"], ds.Tables["Detail"].Columns["ParentGSTKey"]);
                return ds;
            }

            protected override DataTable LoadGSTProcessorMasterDetailData(long gstKey)
            {
                DataTable dt = new DataTable();
                // This matches the OR condition that ResetGSTProcessor uses in its delete, so the
                // rows loaded here are the rows later removed.
                return myDBSetting.GetDataTable("Select * From GSTProcessor Where GSTKey = @GSTKey OR ParentGSTKey = @GSTKey",
                    true, new SqlParameter("@GSTKey", gstKey));
            }

            public override DataTable LoadGSTProcessorTable()
            {
                DataTable dt = new DataTable();
                return myDBSetting.GetDataTable("Select * From GSTProcessor", true);
            }

            protected override DataTable LoadGSTProcessorData(long gstKey)
            {
                DataTable dt = new DataTable();
                return myDBSetting.GetDataTable("Select * From GSTProcessor Where GSTKey=?", true, gstKey);
            }

            public override bool IsGSTProcessorExist()
            {
                // The int cast relies on SQL Server returning COUNT(*) as int.
                return ((int)myDBSetting.ExecuteScalar("Select Count(*) From GSTProcessor") > 0);
            }

            public override bool IsGSTProcessorExist(DateTime fromDate, DateTime toDate)
            {
                // This is true only when an existing run fully covers the requested range.
                // Example: a stored January to March run makes a February-only check true, while a
                // mid-March to mid-April check stays false.
                return ((int)myDBSetting.ExecuteScalar("Select Count(*) From GSTProcessor Where FromDate<=? AND ToDate>=?", fromDate, toDate) > 0);
            }

            public override bool IsJEDocExist(long docKey)
            {
                return ((int)myDBSetting.ExecuteScalar("Select Count(*) From JE Where DocKey=?", docKey) > 0);
            }

            protected override bool IsNextGSTProcessorAmendmentExist(long parentGSTKey, int seq)
            {
                // Reports whether any amendment of the same parent has a higher sequence than seq.
                return ((int)myDBSetting.ExecuteScalar("Select Count(*) From GSTProcessor Where ParentGSTKey=? AND Seq>?", parentGSTKey, seq) > 0);
            }

            public override DataRow LoadLatestGSTProcessorData()
            {
                // Picks the original run with the latest ToDate. Amendments are excluded by the
                // ParentGSTKey IS NULL filter.
                return myDBSetting.GetFirstDataRow("Select TOP 1 * From GSTProcessor Where ParentGSTKey IS NULL Order By ToDate Desc");
            }

            public override int LoadLastGSTProcessorSeq(long parentGSTKey)
            {
                return CYDETOR.Data.Convert.ToInt32(myDBSetting.ExecuteScalar("Select Max(Seq) From GSTProcessor Where ParentGSTKey=?", parentGSTKey));
            }

            protected override long LoadPrevGSTProcessorKey(long parentGSTKey, int seq)
            {
                // Finds the amendment immediately before seq; when the conversion yields 0, the
                // parent key is used instead. Example: parent 10 with amendments Seq 1 (key 11)
                // and Seq 2 (key 12) gives 11 for seq 2, and gives 10 for seq 1.
                long lastGSTKey = CYDETOR.Data.Convert.ToInt64(myDBSetting.ExecuteScalar("Select TOP 1 GSTKey From GSTProcessor Where ParentGSTKey=? AND Seq<? Order By Seq Desc", parentGSTKey, seq));
                if (lastGSTKey == 0)
                    lastGSTKey = parentGSTKey;
                return lastGSTKey;
            }
        }
        #endregion SQL Function Definitions
    }
}
