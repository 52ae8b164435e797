/*
 * Creates, loads, saves and deletes foreign-currency revaluation documents. Each one is held in a
 * DataSet of five tables keyed by FCRevalueKey: master, rate, document, lock and GL-account rows.
 * Create returns the SQL subclass, which supplies the queries behind the base class's virtual
 * stubs. Save stamps user and time on the master row, then SaveData runs one transaction that
 * numbers the document, writes revaluation rates and knock-off flags onto AR/AP documents, adds
 * gain/loss totals, posts a journal entry and GL entries, and stores the five tables. DeleteData
 * reverses each of those steps, but only for the newest revaluation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.JournalEntry;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
	/// <summary>
	/// Holds the shared state and the public workflow. Its data-access members are virtual and
	/// return null or do nothing, so real loading, saving and posting happen only in an instance
	/// built by Create.
	/// </summary>
	public class ForeignCurrencyRevaluationCommand {
        /// <summary>
        /// Connection settings fixed by Create. Loads and the RefCount updates run on it directly,
        /// while SaveData and DeleteData start their transactions from it.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Registry that supplies GlobalUniqueKey values for new master rows and new rate rows.
        /// </summary>
        internal DBRegistry myDBReg;
        /// <summary>
        /// Key given to the latest master row built by InitNewMasterRow on this instance; each new
        /// document overwrites it.
        /// </summary>
        internal long myFCRevalueKey;

        /// <summary>
        /// Names given to the DataTables inside a revaluation DataSet. LoadData sets them on every
        /// table it adds, and SaveData, DeleteData, PostJournalEntry, PostGL and the report code
        /// look tables up by these names, so a table added under another name would not be found.
        /// </summary>
        internal const string REVALUE_TABLE = "FCRevalue";
        internal const string REVALUE_RATE_TABLE = "FCRevalueRate";
        internal const string REVALUE_DOC_TABLE = "FCRevalueDocument";
        internal const string REVALUE_LOCK_TABLE = "FCRevalueLock";
        internal const string REVALUE_GLACCOUNT_TABLE = "FCRevalueGLAccount";
        /// <summary>
        /// Static, so one updater is shared by every command instance; the DataSetUpdate property
        /// creates it on first use.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        /// <summary>
        /// Used by PostJournalEntry and PostGL for the GetAccountDescription text of GL-account
        /// rows.
        /// </summary>
        protected GL.GL myGLHelper;
        /// <summary>
        /// Save checks the revaluation date against it before saving, and DeleteData checks it
        /// before reversing.
        /// </summary>
        protected internal FiscalYear myFiscalYear;
        /// <summary>
        /// Supplies LocalCurrencyCode, which every foreign-currency query excludes and PostGL
        /// passes as the currency of each GL entry.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Empty. All fields stay null until Create assigns them, so an instance built any other
        /// way has nothing to load or save with.
        /// </summary>
        internal ForeignCurrencyRevaluationCommand() {
        }

        /// <summary>
        /// Only DBServerType.SQL2000 produces an instance; any other server type is handed to
        /// ThrowServerTypeNotSupportedException. Fields are assigned after construction, so nothing
        /// in a constructor can depend on them. All helper objects are obtained for the same
        /// dbSetting.
        /// </summary>
        public static ForeignCurrencyRevaluationCommand Create(DBSetting dbSetting) {
            ForeignCurrencyRevaluationCommand command = null;
            if (dbSetting.ServerType == DBServerType.SQL2000) {
                command = new ForeignCurrencyRevaluationCommandSQL();
            } else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            command.myDBSetting = dbSetting;
            command.myDBReg = DBRegistry.Create(dbSetting);
            command.myGLHelper = GL.GL.Create(dbSetting);
            command.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            command.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return command;
        }

        #region class ForeignCurrencyRevaluationCommandSQL
        /// <summary>
        /// SQL Server implementation that overrides every virtual data member of the base class.
        /// </summary>
        public class ForeignCurrencyRevaluationCommandSQL : ForeignCurrencyRevaluationCommand {
            public override DataTable LoadBrowseTable() {
                // Returns every master row, unfiltered and unsorted.
                return myDBSetting.GetDataTable("SELECT * FROM FCRevalue", true);
            }

            /// <summary>
            /// A key of zero or less yields empty tables that carry only the column schema, which
            /// NewForeignCurrencyRevaluation then fills. A positive key yields that revaluation's
            /// rows. An unknown key yields empty tables rather than an error. Both branches add the
            /// same five tables under the same names.
            /// </summary>
            protected override DataSet LoadData(long fcRevalueKey) {
                DataSet dataSet = new DataSet();
                DataTable dt;
                if (fcRevalueKey <= 0) {
                    dataSet.Tables.Add(dt = myDBSetting.GetSchema("SELECT * FROM FCRevalue"));
                    dt.TableName = REVALUE_TABLE;
                    dataSet.Tables.Add(dt = myDBSetting.GetSchema("SELECT * FROM FCRevalueRate"));
                    dt.TableName = REVALUE_RATE_TABLE;
                    dataSet.Tables.Add(dt = myDBSetting.GetSchema("SELECT * FROM FCRevalueDocument"));
                    dt.TableName = REVALUE_DOC_TABLE;
                    dataSet.Tables.Add(dt = myDBSetting.GetSchema("SELECT * FROM FCRevalueLock"));
                    dt.TableName = REVALUE_LOCK_TABLE;
                    // The inner join on GLMAST adds each account's CurrencyCode, so a GL-account
                    // row whose AccNo has no GLMAST entry is not loaded.
                    dataSet.Tables.Add(dt = myDBSetting.GetSchema("SELECT A.*, B.CurrencyCode FROM FCRevalueGLAccount A, GLMAST B WHERE A.AccNo=B.AccNo"));
                    dt.TableName = REVALUE_GLACCOUNT_TABLE;
                } else {
                    dataSet.Tables.Add(dt = myDBSetting.GetDataTable("SELECT * FROM FCRevalue WHERE FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
                    dt.TableName = REVALUE_TABLE;
                    dataSet.Tables.Add(dt = myDBSetting.GetDataTable("SELECT * FROM FCRevalueRate WHERE FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
                    dt.TableName = REVALUE_RATE_TABLE;
                    dataSet.Tables.Add(dt = myDBSetting.GetDataTable("SELECT * FROM FCRevalueDocument WHERE FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
                    dt.TableName = REVALUE_DOC_TABLE;
                    dataSet.Tables.Add(dt = myDBSetting.GetDataTable("SELECT * FROM FCRevalueLock WHERE FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
                    dt.TableName = REVALUE_LOCK_TABLE;
                    dataSet.Tables.Add(dt = myDBSetting.GetDataTable("SELECT A.*, B.CurrencyCode FROM FCRevalueGLAccount A, GLMAST B WHERE A.AccNo=B.AccNo AND FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
                    dt.TableName = REVALUE_GLACCOUNT_TABLE;
                }
                return dataSet;
            }

            /// <summary>
            /// Sample data for the report designer: the five lowest-keyed revaluations, plus only
            /// the child rows of those same five masters, through the repeated TOP 5 subquery. With
            /// fewer than five revaluations all are returned; with none, every table is empty.
            /// </summary>
            protected override DataSet LoadDesignReportData() {
                DataSet dataSet = new DataSet();
                DataTable dt = myDBSetting.GetDataTable("SELECT TOP 5 * FROM FCRevalue ORDER BY FCRevalueKey", true);
                dt.TableName = REVALUE_TABLE;
                dataSet.Tables.Add(dt);

                dt = myDBSetting.GetDataTable("SELECT * FROM FCRevalueRate WHERE FCRevalueKey IN (SELECT TOP 5 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey)", true);
                dt.TableName = REVALUE_RATE_TABLE;
                dataSet.Tables.Add(dt);

                dt = myDBSetting.GetDataTable("SELECT * FROM FCRevalueDocument WHERE FCRevalueKey IN (SELECT TOP 5 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey)", true);
                dt.TableName = REVALUE_DOC_TABLE;
                dataSet.Tables.Add(dt);

                dt = myDBSetting.GetDataTable("SELECT * FROM FCRevalueLock WHERE FCRevalueKey IN (SELECT TOP 5 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey)", true);
                dt.TableName = REVALUE_LOCK_TABLE;
                dataSet.Tables.Add(dt);

                dt = myDBSetting.GetDataTable("SELECT A.*, B.CurrencyCode FROM FCRevalueGLAccount A, GLMAST B WHERE A.AccNo=B.AccNo AND FCRevalueKey IN (SELECT TOP 5 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey)", true);
                dt.TableName = REVALUE_GLACCOUNT_TABLE;
                dataSet.Tables.Add(dt);

                return dataSet;
            }

            /// <summary>
            /// Persists the whole revaluation in one transaction. All work happens on a copy, so
            /// the JEKey, GLTrxID and document number written during posting reach the caller's
            /// DataSet only through the explicit copy-back after the transaction ends.
            /// </summary>
            protected override void SaveData(DataSet ds, string docNoFormatName) {
                DataSet revalueDS = ds.Copy();
                DataTable revalueTable = revalueDS.Tables[REVALUE_TABLE];
                DataTable documentTable = revalueDS.Tables[REVALUE_DOC_TABLE];
                DataTable lockTable = revalueDS.Tables[REVALUE_LOCK_TABLE];
                DataTable rateTable = revalueDS.Tables[REVALUE_RATE_TABLE];
                DataTable accountTable = revalueDS.Tables[REVALUE_GLACCOUNT_TABLE];
                // Rejects a save with nothing to post. It throws when the document table or the
                // lock table is empty and the GL-account table is also empty. For example, 3
                // document rows, 0 lock rows and 0 account rows throws, while 0, 0 and 2 passes.
                if (documentTable.Rows.Count == 0 || lockTable.Rows.Count == 0) {
                    if (accountTable.Rows.Count == 0) {
                        throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_CannotSaveCauseNoRevalueTransaction));
                    }
                }

                string docNo = "";
                // Only the first master row is read; an empty master table fails here with an
                // index error before any database work.
                DataRow masterRow = revalueTable.Rows[0];
                // The literal matches the DocNo that InitNewMasterRow assigns. Only then is a new
                // number drawn, so a row whose DocNo holds anything else keeps it.
                bool isNewDoc = masterRow["DocNo"].ToString() == "<<New>>";
                GL.GL glHelper = GL.GL.Create(myDBSetting);
                // Both unrealized accounts and the journal type are checked before the transaction
                // starts, so a failure here writes nothing.
                if (!glHelper.IsLeafAccount(masterRow["UnrealizedGainAccount"].ToString())) {
                    throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_InvalidUnrealizedGainAcc));
                }
                if (!glHelper.IsLeafAccount(masterRow["UnrealizedLossAccount"].ToString())) {
                    throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_InvalidUnrealizedLossAcc));
                }
                if (masterRow["GainLossJournalType"].ToString().Length == 0) {
                    throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_InvalidUnrealizedGain_Loss));
                }

                // Every write below goes through this transaction-bound setting. The posting
                // helpers receive it instead of myDBSetting, so their writes share the one
                // transaction.
                DBSetting trans = myDBSetting.StartTransaction();

                try {
                    if (isNewDoc) {
                        // Draws the next number under the "JE" key and the given format name,
                        // dated by DocDate. The number goes into the copy's master row, so
                        // PostJournalEntry and PostGL pick it up.
                        docNo = Document.Document.CreateDocument(trans).IncreaseNextNumber("JE", docNoFormatName, Convert.ToDateTime(masterRow["DocDate"]));
                        masterRow["DocNo"] = docNo;
                    }

                    // Order matters. PostJournalEntry stores JEKey and PostGL may assign GLTrxID
                    // through GenerateGLTrxID, both on the master row, and both must happen before
                    // the master table is saved or the stored row would lack those links.
                    UpdateRevalueLock(trans, lockTable, Convert.ToInt64(masterRow["FCRevalueKey"]));

                    UpdateTotalGainLossInDocument(trans, documentTable);

                    PostJournalEntry(trans, revalueDS);

                    PostGL(trans, revalueDS);

                    // Tables are written only after posting, so the saved master row carries the
                    // JEKey and any GLTrxID assigned above.
                    trans.SimpleSaveDataTable(revalueTable, "SELECT * FROM FCRevalue");
                    trans.SimpleSaveDataTable(documentTable, "SELECT * FROM FCRevalueDocument");
                    trans.SimpleSaveDataTable(lockTable, "SELECT * FROM FCRevalueLock");
                    trans.SimpleSaveDataTable(rateTable, "SELECT * FROM FCRevalueRate");
                    trans.SimpleSaveDataTable(accountTable, "SELECT * FROM FCRevalueGLAccount");

                    // Reached only if every step above finished. An AppException from a helper
                    // skips Commit and propagates after EndTransaction runs; a SqlException is
                    // passed to DataError.HandleSqlException.
                    trans.Commit();
                } catch (SqlException dbe) {
                    DataError.HandleSqlException(dbe);
                } finally {
                    trans.EndTransaction();
                }

                // The copy received the number, JEKey and GLTrxID, so the caller's row is updated to match.
                // AcceptChanges then leaves every row Unchanged, which InternalPostToGL requires.
                if (isNewDoc) {
                    ds.Tables[REVALUE_TABLE].Rows[0]["DocNo"] = docNo;
                }
                ds.Tables[REVALUE_TABLE].Rows[0]["JEKey"] = masterRow["JEKey"];
                ds.Tables[REVALUE_TABLE].Rows[0]["GLTrxID"] = masterRow["GLTrxID"];
                ds.AcceptChanges();
                // Hands the accepted DataSet to the shared AsyncDataSetUpdate as an insert, on
                // myDBSetting rather than the finished transaction.
                DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Insert);
            }

            /// <summary>
            /// Adds each document row's GainLoss to the TotalRevalueGainLoss of its source
            /// document, choosing the table by DocType: RI ARInvoice, RD ARDN, RP ARPayment, RC
            /// ARCN, PB APInvoice, PD APDN, PP APPayment, PC APCN. Rows of other types and rows
            /// with zero GainLoss are skipped. ISNULL counts a missing total as 0, so NULL plus
            /// 12.50 gives 12.50, and a later -3.00 gives 9.50.
            /// </summary>
            private void UpdateTotalGainLossInDocument(DBSetting dbSetting, DataTable documentTable) {
                foreach (DataRow row in documentTable.Select("DocType = \'RI\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARInvoice SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'RD\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARDN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'RP\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARPayment SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'RC\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARCN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'PB\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE APInvoice SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'PD\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE APDN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'PP\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE APPayment SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'PC\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE APCN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
            }

            /// <summary>
            /// Stamps each locked document with this revaluation's rate, taking RevalueRate from
            /// the lock row and using ObjKey as DocKey. ObjType picks the table for the ten
            /// document types RI, RD, RP, RC, RF, CT, PB, PD, PP and PF. Lock rows of any other
            /// type are ignored. The stamped RevalueRate is what LoadOutstandingARAPFCTransaction
            /// later reads, through ISNULL, in place of the document's own rate.
            /// </summary>
            private void UpdateRevalueLock(DBSetting dbSetting, DataTable lockTable, long fcRevalueKey) {
                foreach (DataRow row in lockTable.Select("ObjType = 'RI'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARInvoice SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'RD'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARDN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'RP'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARPayment SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'RC'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARCN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'RF'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARRefund SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'CT'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARAPContra SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PB'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APInvoice SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PD'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APDN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PP'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APPayment SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PC'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APCN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PF'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APRefund SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }

                //Update Knockoff
                foreach (DataRow row in lockTable.Select("ObjType = 'K2'")) {
                    // Knock-off lock rows are keyed by KnockOffKey. Each is flagged Revalue='T'
                    // and tied to fcRevalueKey, which keeps it out of
                    // GetCannotDeleteKnockOffLinkTable until ReverseRevalueLock undoes it. K2 maps
                    // to ARPaymentKnockOff, K1 ARCNKnockOff, K4 ARContraKnockOff, K3
                    // ARRefundKnockOff, K6 APPaymentKnockOff, K5 APCNKnockOff, K8 APContraKnockOff
                    // and K7 APRefundKnockOff.
                    dbSetting.ExecuteNonQuery("UPDATE ARPaymentKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                        new SqlParameter("@FCRevalueKey", fcRevalueKey));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K1'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARCNKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                        new SqlParameter("@FCRevalueKey", fcRevalueKey));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K4'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARContraKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                        new SqlParameter("@FCRevalueKey", fcRevalueKey));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K3'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARRefundKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                        new SqlParameter("@FCRevalueKey", fcRevalueKey));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K6'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APPaymentKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                        new SqlParameter("@FCRevalueKey", fcRevalueKey));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K5'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APCNKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                        new SqlParameter("@FCRevalueKey", fcRevalueKey));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K8'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APContraKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                        new SqlParameter("@FCRevalueKey", fcRevalueKey));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K7'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APRefundKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                        new SqlParameter("@FCRevalueKey", fcRevalueKey));
                }
            }

            /// <summary>
            /// Builds one journal entry for the whole revaluation, with two lines per document row
            /// and per GL-account row: the row's own account, and the unrealized gain or loss
            /// account opposite it. A GainLoss of 150 debits AccNo 150 and credits the gain account
            /// 150; -80 credits AccNo 80 and debits the loss account 80. A zero GainLoss still adds
            /// both lines with no amount set, the second on the loss account, while PostGL skips
            /// zero rows.
            /// </summary>
            private void PostJournalEntry(DBSetting dbSetting, DataSet ds) {
                DataTable documentTable = ds.Tables[REVALUE_DOC_TABLE];
                DataRow masterRow = ds.Tables[REVALUE_TABLE].Rows[0];

                JournalEntry je = JournalEntryCommand.Create(dbSetting).AddNew();
                // JEKey is taken before Save, so the master row saved later by SaveData links to
                // this entry, and DeleteJournalEntry can find the entry through it.
                masterRow["JEKey"] = je.DocKey;
                je.DocNo = masterRow["DocNo"].ToString();
                je.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                je.Description = masterRow["Description"].ToString();
                // SourceKey and the "FR" SourceType point the entry back at this revaluation;
                // PostGL and DeleteGL use the same "FR" code with FCRevalueKey.
                je.SourceKey = Convert.ToInt64(masterRow["FCRevalueKey"]);
                je.SourceType = "FR";
                // Net-total calculation is suspended while the lines are added and switched back
                // on before Save.
                je.DisableCalculateNetTotal();

                foreach (DataRow row in documentTable.Rows) {
                    decimal gainLoss = Convert.ToDecimal(row["GainLoss"]);
                    // Line text is the localized gain, loss or no-gain prefix, then the document
                    // type name, ": " and the DocNo. Both lines of the pair share it.
                    string description = DocumentType.DocTypeToString(row["DocType"].ToString()) + @": " + row["DocNo"].ToString();

                    JournalEntryDetail detail = je.AddDetail();
                    detail.AccNo = row["AccNo"].ToString();
                    detail.ToAccountRate = 0;
                    // Project and department from the document row are repeated on the offset
                    // line, so both lines of a pair carry the same codes.
                    detail.ProjNo = Convert.ToDBString(row["ProjNo"]);
                    detail.DeptNo = Convert.ToDBString(row["DeptNo"]);
                    if (gainLoss > 0) {
                        description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedGain) + description;
                        detail.DR = gainLoss;
                    } else if (gainLoss < 0) {
                        description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedLoss) + description;
                        detail.CR = -gainLoss;
                    } else {
                        description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_NoUnrealizedGain_Loss) + description;
                    }
                    detail.Description = description;
                    detail.TaxType = DBNull.Value;

                    detail = je.AddDetail();
                    detail.Description = description;
                    if (gainLoss > 0) {
                        detail.AccNo = masterRow["UnrealizedGainAccount"].ToString();
                    } else {
                        detail.AccNo = masterRow["UnrealizedLossAccount"].ToString();
                    }
                    detail.ProjNo = Convert.ToDBString(row["ProjNo"]);
                    detail.DeptNo = Convert.ToDBString(row["DeptNo"]);
                    if (gainLoss > 0) {
                        detail.CR = gainLoss;
                    } else {
                        detail.DR = -gainLoss;
                    }
                    detail.TaxType = DBNull.Value;
                }

                // GL-account rows follow the same pairing. The text uses the account's
                // GetAccountDescription instead of a document number, and neither line gets a
                // project or department.
                foreach (DataRow row in ds.Tables[REVALUE_GLACCOUNT_TABLE].Rows) {
                    decimal gainLoss = Convert.ToDecimal(row["GainLoss"]);
                    string description = myGLHelper.GetAccountDescription(row["AccNo"].ToString());

                    JournalEntryDetail detail = je.AddDetail();
                    detail.AccNo = row["AccNo"].ToString();
                    detail.ToAccountRate = 0;
                    if (gainLoss > 0) {
                        description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedGain) + description;
                        detail.DR = gainLoss;
                    } else if (gainLoss < 0) {
                        description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedLoss) + description;
                        detail.CR = -gainLoss;
                    } else {
                        description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_NoUnrealizedGain_Loss) + description;
                    }
                    detail.Description = description;
                    detail.TaxType = DBNull.Value;

                    detail = je.AddDetail();
                    detail.Description = description;
                    if (gainLoss > 0) {
                        detail.AccNo = masterRow["UnrealizedGainAccount"].ToString();
                    } else {
                        detail.AccNo = masterRow["UnrealizedLossAccount"].ToString();
                    }
                    if (gainLoss > 0) {
                        detail.CR = gainLoss;
                    } else {
                        detail.DR = -gainLoss;
                    }
                    detail.TaxType = DBNull.Value;
                }

                je.EnableCalculateNetTotal();
                // Saved under the user that Save stamped on the master row before SaveData ran.
                string createdUserID = masterRow["CreatedUserID"].ToString();
                je.Save(createdUserID);
            }

            /// <summary>
            /// Returns 0 for a deleted master row. Otherwise it assigns a registry GLTrxID only
            /// when the column is DBNull and writes it into the row, so repeated calls return the
            /// same ID and SaveData stores it with the master table.
            /// </summary>
            protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting) {
                DataRow masterRow = ds.Tables[REVALUE_TABLE].Rows[0];
                if (masterRow.RowState == DataRowState.Deleted) {
                    return 0;
                }
                if (masterRow["GLTrxID"] == DBNull.Value) {
                    masterRow["GLTrxID"] = DBRegistry.Create(dbSetting).IncOne(new GLTrxID());
                }
                return Convert.ToInt64(masterRow["GLTrxID"]);
            }

            protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting) {
            }

            /// <summary>
            /// Writes the DataSet as XML with its schema, so DeserializeGLTrxIDTrashData can
            /// rebuild the tables with their column types.
            /// </summary>
            protected byte[] SerializeGLTrxIDTrashData(DataSet ds) {
                using (MemoryStream ms = new MemoryStream()) {
                    ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                    return ms.ToArray();
                }
            }

            /// <summary>
            /// Produces the same XML as SerializeGLTrxIDTrashData, zipped as a single entry named
            /// "data" whose Size is the XML length. The copy loop reads 10240-byte blocks until the
            /// bytes read reach the stream length, so 25,000 bytes of XML pass as 10240, 10240 and
            /// 4520.
            /// </summary>
            protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds) {
                int blockSize = 10240;
                byte[] unzippedBuffer;
                using (MemoryStream msUnzipped = new MemoryStream()) {
                    ds.WriteXml(msUnzipped, XmlWriteMode.WriteSchema);
                    unzippedBuffer = msUnzipped.ToArray();
                    msUnzipped.Close();
                }
                using (MemoryStream msZipped = new MemoryStream()) {
                    using (MemoryStream ms = new MemoryStream(unzippedBuffer)) {
                        using (ZipOutputStream zipOut = new ZipOutputStream(msZipped)) {
                            ZipEntry entry = new ZipEntry("data");
                            entry.Size = ms.Length;
                            zipOut.PutNextEntry(entry);
                            byte[] buffer = new byte[blockSize];
                            int i = ms.Read(buffer, 0, buffer.Length);
                            zipOut.Write(buffer, 0, i);
                            while (i < ms.Length) {
                                int j = ms.Read(buffer, 0, buffer.Length);
                                zipOut.Write(buffer, 0, j);
                                i += j;
                            }
                            zipOut.Close();
                        }
                        ms.Close();
                    }
                    return msZipped.GetBuffer();
                }
            }

            /// <summary>
            /// Reverses SerializeGLTrxIDTrashData; an empty array returns an empty DataSet without
            /// reading anything.
            /// </summary>
            protected DataSet DeserializeGLTrxIDTrashData(byte[] data) {
                DataSet ds = new DataSet();
                byte[] dataArray = data;
                if (dataArray.Length > 0) {
                    using (MemoryStream ms = new MemoryStream(dataArray)) {
                        ds.ReadXml(ms);
                    }
                }
                return ds;
            }

            /// <summary>
            /// Reverses the zipped form by reading only the first entry, in 10240-byte blocks.
            /// blockSize is reused as the count of bytes just read, until Read returns 0; the
            /// unzipped XML is then loaded. An empty array returns an empty DataSet.
            /// </summary>
            protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data) {
                DataSet ds = new DataSet();
                byte[] dataArray = data;
                if (dataArray.Length > 0) {
                    int blockSize = 10240;
                    using (MemoryStream msZipped = new MemoryStream(dataArray)) {
                        using (ZipInputStream zipIn = new ZipInputStream(msZipped)) {
                            zipIn.GetNextEntry();
                            byte[] unzippedBuffer;
                            using (MemoryStream ms = new MemoryStream()) {
                                byte[] buffer = new byte[blockSize];
                                while ((blockSize = zipIn.Read(buffer, 0, buffer.Length)) > 0) {
                                    ms.Write(buffer, 0, blockSize);
                                }
                                unzippedBuffer = ms.ToArray();
                                ms.Close();
                            }
                            using (MemoryStream ms = new MemoryStream(unzippedBuffer)) {
                                ds.ReadXml(ms);
                                ms.Close();
                            }
                            zipIn.Close();
                        }
                        msZipped.Close();
                    }
                }
                return ds;
            }

            /// <summary>
            /// Builds GL entries from the same document and GL-account rows the journal entry uses,
            /// skipping rows whose GainLoss is zero. The entries are collected under source "FR"
            /// and this FCRevalueKey, then passed to GLTransCommand.AddReplace.
            /// </summary>
            protected override void PostGL(DBSetting dbSetting, DataSet ds) {
                DataTable documentTable = ds.Tables[REVALUE_DOC_TABLE];
                DataRow masterRow = ds.Tables[REVALUE_TABLE].Rows[0];

                long fcRevalueKey = Convert.ToInt64(masterRow["FCRevalueKey"]);
                long glTrxID = Convert.ToInt64(masterRow["GLTrxID"]);
                GLTrans gl = new GLTrans("FR", fcRevalueKey, glTrxID, dbSetting);

                string myLocalCurrencyCode = myGeneralSetting.LocalCurrencyCode;
                DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
                string docNo = masterRow["DocNo"].ToString();
                // One ID is reserved up front and nextID starts one below it. The first nonzero
                // row therefore uses firstID and each later one the next number, with both entries
                // of a row sharing its ID. Three nonzero rows use firstID, firstID+1 and
                // firstID+2.
                long firstID = gl.NewDEKey();
                long nextID = firstID - 1;

                foreach (DataRow row in documentTable.Rows) {
                    long dtlKey = Convert.ToInt64(row["DtlKey"]);
                    decimal gainLoss = Convert.ToDecimal(row["GainLoss"]);
                    if (gainLoss != decimal.Zero) {
                        string description = DocumentType.DocTypeToString(row["DocType"].ToString()) + @": " + row["DocNo"].ToString();

                        string journalType = masterRow["GainLossJournalType"].ToString();
                        string glAccountNo;
                        if (gainLoss > 0) {
                            description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedGain) + description;
                            glAccountNo = masterRow["UnrealizedGainAccount"].ToString();
                        } else {
                            description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedLoss) + description;
                            glAccountNo = masterRow["UnrealizedLossAccount"].ToString();
                        }

                        //In
                        nextID++;
                        // Each nonzero row becomes a pair with account and contra account swapped
                        // and opposite amounts, so the pair nets to zero. A gain of 150 gives +150
                        // on AccNo against the gain account, and -150 on the gain account against
                        // AccNo. Both entries carry LocalCurrencyCode and the row's DtlKey.
                        gl.AddSingleEntry(nextID, row["AccNo"].ToString(), glAccountNo, journalType, row["ProjNo"], row["DeptNo"], myLocalCurrencyCode, decimal.Zero, decimal.One, gainLoss, docDate, description, docNo, "", null, dtlKey);
                        //Out
                        gl.AddSingleEntry(nextID, glAccountNo, row["AccNo"].ToString(), journalType, row["ProjNo"], row["DeptNo"], myLocalCurrencyCode, decimal.One, decimal.One, -gainLoss, docDate, description, docNo, "", null, dtlKey);
                    }
                }

                foreach (DataRow row in ds.Tables[REVALUE_GLACCOUNT_TABLE].Rows) {
                    long dtlKey = Convert.ToInt64(row["DtlKey"]);
                    decimal gainLoss = Convert.ToDecimal(row["GainLoss"]);
                    if (gainLoss != decimal.Zero) {
                        string description = myGLHelper.GetAccountDescription(row["AccNo"].ToString());

                        string journalType = masterRow["GainLossJournalType"].ToString();
                        string glAccountNo;
                        if (gainLoss > 0) {
                            description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedGain) + description;
                            glAccountNo = masterRow["UnrealizedGainAccount"].ToString();
                        } else {
                            description = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedLoss) + description;
                            glAccountNo = masterRow["UnrealizedLossAccount"].ToString();
                        }

                        //In
                        nextID++;
                        // GL-account rows pass DBNull for project and department, matching the
                        // journal lines built for them.
                        gl.AddSingleEntry(nextID, row["AccNo"].ToString(), glAccountNo, journalType, DBNull.Value, DBNull.Value, myLocalCurrencyCode, decimal.Zero, decimal.One, gainLoss, docDate, description, docNo, "", null, dtlKey);
                        //Out
                        gl.AddSingleEntry(nextID, glAccountNo, row["AccNo"].ToString(), journalType, DBNull.Value, DBNull.Value, myLocalCurrencyCode, decimal.One, decimal.One, -gainLoss, docDate, description, docNo, "", null, dtlKey);
                    }
                }

                GLTransCommand glTransCommand = GLTransCommand.Create(dbSetting);
                string createdUserID = masterRow["CreatedUserID"].ToString();
                // A GLTrxID is generated only when entries exist and the GLTrans holds 0.
                // GenerateGLTrxID also writes it back, so the master table saved afterwards stores
                // it.
                if (gl.Count > 0 && gl.GLTrxId == 0) {
                    gl.GLTrxId = GenerateGLTrxID(ds, dbSetting);
                }
                glTransCommand.AddReplace(gl, createdUserID);
                // Reserves the IDs used beyond the first. With three nonzero rows, nextID -
                // firstID is 2 and two more are requested. One nonzero row gives 0 and no rows
                // gives -1, so no call is made and the uint cast never sees a negative value.
                if ((nextID - firstID) > 0) {
                    gl.NewDEKey((uint)(nextID - firstID));
                }
            }

            /// <summary>
            /// Deletes a revaluation and reverses what SaveData did. It refuses unless the key is
            /// the newest revaluation and GetCannotDeleteKnockOffLinkTable returns no rows; both
            /// checks run before the transaction. Inside the transaction the steps run in order:
            /// locks and knock-off flags are restored, document totals reduced, the journal entry
            /// and GL entries removed, and the rows of all five tables deleted.
            /// </summary>
            public override void DeleteData(long fcRevalueKey) {
                if (!IsLastForeignCurrencyRevaluation(fcRevalueKey)) {
                    throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_NotLastFCRevalue));
                }
                DataTable dt = GetCannotDeleteKnockOffLinkTable();
                if (dt != null && dt.Rows.Count > 0) {
                    // The message is formatted with the number of blocking knock-off rows.
                    throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_KnockOff, dt.Rows.Count));
                }

                DataSet ds = null;
                DBSetting trans = myDBSetting.StartTransaction();
                try {
                    // Checked again under a lock, so no newer revaluation can be saved meanwhile.
                    object lastFCRevalueKey = trans.ExecuteScalar("SELECT TOP 1 FCRevalueKey FROM FCRevalue WITH (UPDLOCK, HOLDLOCK) ORDER BY FCRevalueKey DESC");
                    // A null or DBNull result means no revaluation exists any more, which fails
                    // the same way as a newer one existing.
                    if (lastFCRevalueKey == null || lastFCRevalueKey == DBNull.Value || Convert.ToInt64(lastFCRevalueKey) != fcRevalueKey) {
                        throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_CannotDeleteCauseNotLast));
                    }
                    // Loaded through myDBSetting, not the transaction; the result feeds both the
                    // reversals and the final async delete.
                    ds = LoadData(fcRevalueKey);
                    // A missing master row aborts with DeletionAborted before anything is changed.
                    if (ds.Tables[REVALUE_TABLE].Rows.Count > 0) {
                        DataTable revalueTable = ds.Tables[REVALUE_TABLE];
                        DataTable lockTable = ds.Tables[REVALUE_LOCK_TABLE];
                        DataTable documentTable = ds.Tables[REVALUE_DOC_TABLE];
                        DateTime docDate = Convert.ToDateTime(revalueTable.Rows[0]["DocDate"]);

                        //Validate Fiscal Year
                        myFiscalYear.CheckTransactionDate(docDate, "ForeignCurrencyRevaluation", myDBSetting);

                        PostGLTrxIDTrash(ds, trans);

                        //Find last Revalue
                        object fcRevalueKey2 = trans.ExecuteScalar("SELECT TOP 1 FCRevalueKey FROM FCRevalue WHERE FCRevalueKey<>? ORDER BY FCRevalueKey DESC", fcRevalueKey);
                        
                        //Clean up Revalue Lock
                        ReverseRevalueLock(trans, lockTable, fcRevalueKey2);

                        //Clean up total gain loss in document
                        ReverseTotalGainLossInDocument(trans, documentTable);

                        //Clean up JE
                        DeleteJournalEntry(trans, revalueTable);

                        //Clean up GL
                        DeleteGL(trans, fcRevalueKey);

                        //Delete Revalue Doument
                        trans.ExecuteNonQuery("DELETE FROM FCRevalue WHERE FCRevalueKey=@FCRevalueKey",
                            new SqlParameter("@FCRevalueKey", fcRevalueKey));
                        // Child rows are removed after the master, all by FCRevalueKey and all in
                        // the same transaction.
                        trans.ExecuteNonQuery("DELETE FROM FCRevalueDocument WHERE FCRevalueKey=@FCRevalueKey",
                            new SqlParameter("@FCRevalueKey", fcRevalueKey));
                        trans.ExecuteNonQuery("DELETE FROM FCRevalueLock WHERE FCRevalueKey=@FCRevalueKey",
                            new SqlParameter("@FCRevalueKey", fcRevalueKey));
                        trans.ExecuteNonQuery("DELETE FROM FCRevalueRate WHERE FCRevalueKey=@FCRevalueKey",
                            new SqlParameter("@FCRevalueKey", fcRevalueKey));
                        trans.ExecuteNonQuery("DELETE FROM FCRevalueGLAccount WHERE FCRevalueKey=@FCRevalueKey",
                            new SqlParameter("@FCRevalueKey", fcRevalueKey));
                    } else {
                        throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_DeletionAborted));
                    }
                    trans.Commit();
                } catch (SqlException dbe) {
                    DataError.HandleSqlException(dbe);
                } finally {
                    trans.EndTransaction();
                }

                // ds stays null only if nothing was loaded. Otherwise the removed revaluation is
                // passed to the shared updater as a delete.
                if (ds != null) {
                    DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
                }
            }

            /// <summary>
            /// Undoes UpdateRevalueLock from values captured in each lock row. Documents get
            /// PrevRevalueRate back as a raw value, so a DBNull previous rate restores NULL and the
            /// outstanding query falls back to the document's own rate. Knock-offs whose
            /// PrevRevalue was "T" stay flagged but are tied to prevFCRevalueKey, the newest
            /// remaining revaluation found by DeleteData. Any other previous value is restored and
            /// FCRevalueKey cleared.
            /// </summary>
            private void ReverseRevalueLock(DBSetting dbSetting, DataTable lockTable, object prevFCRevalueKey) {
                foreach (DataRow row in lockTable.Select("ObjType = 'RI'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARInvoice SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'RD'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARDN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'RP'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARPayment SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'RC'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARCN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'RF'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARRefund SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'CT'")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARAPContra SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PB'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APInvoice SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PD'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APDN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PP'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APPayment SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PC'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APCN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'PF'")) {
                    dbSetting.ExecuteNonQuery("UPDATE APRefund SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                }

                //Update Knockoff
                foreach (DataRow row in lockTable.Select("ObjType = 'K2'")) {
                    if (row["PrevRevalue"].ToString() == "T") {
                        dbSetting.ExecuteNonQuery("UPDATE ARPaymentKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
                    } else {
                        dbSetting.ExecuteNonQuery("UPDATE ARPaymentKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                    }
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K1'")) {
                    if (row["PrevRevalue"].ToString() == "T") {
                        dbSetting.ExecuteNonQuery("UPDATE ARCNKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
                    } else {
                        dbSetting.ExecuteNonQuery("UPDATE ARCNKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                    }
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K4'")) {
                    if (row["PrevRevalue"].ToString() == "T") {
                        dbSetting.ExecuteNonQuery("UPDATE ARContraKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
                    } else {
                        dbSetting.ExecuteNonQuery("UPDATE ARContraKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                    }
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K3'")) {
                    if (row["PrevRevalue"].ToString() == "T") {
                        dbSetting.ExecuteNonQuery("UPDATE ARRefundKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
                    } else {
                        dbSetting.ExecuteNonQuery("UPDATE ARRefundKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                    }
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K6'")) {
                    if (row["PrevRevalue"].ToString() == "T") {
                        dbSetting.ExecuteNonQuery("UPDATE APPaymentKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
                    } else {
                        dbSetting.ExecuteNonQuery("UPDATE APPaymentKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                    }
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K5'")) {
                    if (row["PrevRevalue"].ToString() == "T") {
                        dbSetting.ExecuteNonQuery("UPDATE APCNKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
                    } else {
                        dbSetting.ExecuteNonQuery("UPDATE APCNKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                    }
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K8'")) {
                    if (row["PrevRevalue"].ToString() == "T") {
                        dbSetting.ExecuteNonQuery("UPDATE APContraKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
                    } else {
                        dbSetting.ExecuteNonQuery("UPDATE APContraKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                    }
                }
                foreach (DataRow row in lockTable.Select("ObjType = 'K7'")) {
                    if (row["PrevRevalue"].ToString() == "T") {
                        dbSetting.ExecuteNonQuery("UPDATE APRefundKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
                            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
                    } else {
                        dbSetting.ExecuteNonQuery("UPDATE APRefundKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
                            new SqlParameter("@Revalue", row["PrevRevalue"]),
                            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
                    }
                }
            }

            /// <summary>
            /// Subtracts exactly what UpdateTotalGainLossInDocument added, with the same eight
            /// DocType-to-table mappings and the same zero filter. A total of 9.50 with a row
            /// GainLoss of -3.00 returns to 12.50.
            /// </summary>
            private void ReverseTotalGainLossInDocument(DBSetting dbSetting, DataTable documentTable) {
                foreach (DataRow row in documentTable.Select("DocType = \'RI\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARInvoice SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'RD\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARDN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'RP\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARPayment SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'RC\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE ARCN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'PB\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE APInvoice SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'PD\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE APDN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'PP\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE APPayment SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
                foreach (DataRow row in documentTable.Select("DocType = \'PC\' AND GainLoss<>0")) {
                    dbSetting.ExecuteNonQuery("UPDATE APCN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
                        new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
                        new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
                }
            }

            /// <summary>
            /// Removes the journal entry whose key PostJournalEntry stored in JEKey. A
            /// DBConcurrencyException from the delete is swallowed, so the rest of the deletion
            /// still runs.
            /// </summary>
            private void DeleteJournalEntry(DBSetting dbSetting, DataTable revalueTable) {
                DataRow masterRow = revalueTable.Rows[0];

                JournalEntryCommand jeCommand = JournalEntryCommand.Create(dbSetting);
                try {
                    InternalJournalEntryCommandHelper.DeleteByDocKey(jeCommand, Convert.ToInt64(masterRow["JEKey"]));
                } catch (System.Data.DBConcurrencyException) {
                    //Ignore Concurrency Exeption when delete
                }
            }

            /// <summary>
            /// Removes GL entries by the same "FR" source code and FCRevalueKey that PostGL used to
            /// build them.
            /// </summary>
            private void DeleteGL(DBSetting dbSetting, long fcRevalueKey) {
                GLTransCommand glTransCommand = GLTransCommand.Create(dbSetting);
                glTransCommand.Remove("FR", fcRevalueKey);
            }

            /// <summary>
            /// Targets the newest revaluation by key, not a chosen one.
            /// </summary>
            public override void IncRefCount() {
                myDBSetting.ExecuteNonQuery("UPDATE FCRevalue SET RefCount=RefCount+1 WHERE FCRevalueKey IN (SELECT TOP 1 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey DESC)");
            }

            public override void DecRefCount() {
                // RefCount>0 keeps the count from going below zero: a count of 0 stays 0.
                myDBSetting.ExecuteNonQuery("UPDATE FCRevalue SET RefCount=RefCount-1 WHERE RefCount>0 AND FCRevalueKey IN (SELECT TOP 1 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey DESC)");
            }

            /// <summary>
            /// Newest means highest FCRevalueKey, not latest DocDate.
            /// IsLastForeignCurrencyRevaluation, GetLastForeignCurrencyRevaluationDate and
            /// InitNewMasterRow all rely on this choice.
            /// </summary>
            internal override DataRow LoadLastFCRevalueRow() {
                return myDBSetting.GetFirstDataRow("SELECT TOP 1 * FROM FCRevalue ORDER BY FCRevalueKey DESC");
            }

            /// <summary>
            /// Every currency except the local one, with its bank buy and sell rates;
            /// NewForeignCurrencyRevaluation seeds rate rows from it.
            /// </summary>
            protected override DataTable LoadForeignCurrencyTable() {
                return myDBSetting.GetDataTable("SELECT CurrencyCode, BankBuyRate, BankSellRate FROM CURRENCY WHERE CurrencyCode<>@LocalCurrencyCode", true,
                    new SqlParameter("@LocalCurrencyCode", myGeneralSetting.LocalCurrencyCode));
            }

            /// <summary>
            /// Collects every open foreign-currency AR and AP document dated on or before
            /// revalueDate into one table; the first query creates it and each later query appends
            /// rows with the same column layout. A document qualifies when its currency is not the
            /// local one, it is not cancelled and a balance remains. CurrencyRate is the stamped
            /// revaluation rate when present, otherwise the document's own rate.
            /// </summary>
            internal override DataTable LoadOutstandingARAPFCTransaction(DateTime revalueDate) {
                DecimalSetting autoNumberingSetting = DecimalSetting.GetOrCreate(myDBSetting);
                string myLocalCurrencyCode = myGeneralSetting.LocalCurrencyCode;

                string sql;

                SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@LocalCurrencyCode", myLocalCurrencyCode),
                    new SqlParameter("@RevalueDate", revalueDate)
                };
                DataTable dt;

                //AR Invoice
                sql = @"SELECT 'RI' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, A.Outstanding, m.* 
FROM ARInvoice A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM ARInvoiceDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Debtor B
WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode
AND A.DocDate<=@RevalueDate
AND A.Outstanding>0 AND A.Cancelled='F'";
                // Outstanding is signed by document type. AR invoices, debit notes and refunds are
                // positive; AR payments, credit notes and the AR side of contras are negative. AP
                // invoices, debit notes and refunds are negative; AP payments, credit notes and
                // the AP side of contras are positive. An AR payment of 1000 with 600 knocked off
                // and 100 refunded gives -300. OUTER APPLY takes ProjNo and DeptNo from the first
                // detail line by Seq, or NULL when there is none.
                dt = myDBSetting.GetDataTable(sql, false, parameters);

                //AR Debit Note
                sql = @"SELECT 'RD' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, A.Outstanding, m.* 
FROM ARDN A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM ARDNDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Debtor B
WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode
AND A.DocDate<=@RevalueDate
AND A.Outstanding>0 AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //AR Payment
                sql = @"SELECT 'RP' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.ToHomeRate) AS CurrencyRate, -(A.PaymentAmt - A.KnockOffAmt - A.RefundAmt) AS Outstanding, A.ProjNo, A.DeptNo 
FROM ARPayment A, Debtor B
WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.PaymentAmt > A.KnockOffAmt + A.RefundAmt AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //AR Credit Note
                sql = @"SELECT 'RC' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, -(A.NetTotal - A.KnockOffAmt - A.RefundAmt) AS Outstanding, m.* 
FROM ARCN A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM ARCNDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Debtor B
WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.NetTotal > A.KnockOffAmt + A.RefundAmt AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //AR Refund
                sql = @"SELECT 'RF' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.ToHomeRate) AS CurrencyRate, A.PaymentAmt - A.KnockOffAmt AS Outstanding, A.ProjNo, A.DeptNo
FROM ARRefund A, Debtor B
WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.PaymentAmt > A.KnockOffAmt AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //AR/AP Contra
                sql = @"SELECT 'CT' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, -(A.NetTotal - A.ARKnockOffAmt) AS Outstanding, A.ProjNo, A.DeptNo 
FROM ARAPContra A, Debtor B
WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.NetTotal > A.ARKnockOffAmt AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                // ARAPContra is read twice: against Debtor with ARKnockOffAmt for the AR side, and
                // against Creditor with APKnockOffAmt for the AP side. One contra can therefore
                // yield two CT rows that differ in Category and AccNo.
                sql = @"SELECT 'CT' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, A.NetTotal - A.APKnockOffAmt AS Outstanding, A.ProjNo, A.DeptNo 
FROM ARAPContra A, Creditor B
WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.NetTotal > A.APKnockOffAmt AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //AP Invoice
                sql = @"SELECT 'PB' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, -A.Outstanding AS Outstanding, m.* 
FROM APInvoice A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM APInvoiceDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Creditor B
WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.Outstanding > 0 AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //AP Debit Note
                sql = @"SELECT 'PD' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, -A.Outstanding AS Outstanding, m.* 
FROM APDN A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM APDNDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Creditor B
WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.Outstanding>0 AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //AP Payment
                sql = @"SELECT 'PP' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.ToHomeRate) AS CurrencyRate, A.PaymentAmt - A.KnockOffAmt - A.RefundAmt AS Outstanding, A.ProjNo, A.DeptNo 
FROM APPayment A, Creditor B
WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.PaymentAmt > A.KnockOffAmt + A.RefundAmt AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //AP Credit Note
                sql = @"SELECT 'PC' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, A.NetTotal - A.KnockOffAmt - A.RefundAmt AS Outstanding, m.* 
FROM APCN A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM APCNDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Creditor B
WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.NetTotal > A.KnockOffAmt + A.RefundAmt AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //AP Refund
                sql = @"SELECT 'PF' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode
, ISNULL(A.RevalueRate, A.ToHomeRate) AS CurrencyRate, -(A.PaymentAmt - A.KnockOffAmt) AS Outstanding, A.ProjNo, A.DeptNo
FROM APRefund A, Creditor B
WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode 
AND A.DocDate<=@RevalueDate
AND A.PaymentAmt > A.KnockOffAmt AND A.Cancelled='F'";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //Convert Home Currency to Debtor/Creditor Currency
                foreach (DataRow row in dt.Rows) {
                    if (row.RowState != DataRowState.Deleted) {
                        DataRow currencyRow = null;
                        string docType = row["DocType"].ToString();
                        long docKey = Convert.ToInt64(row["DocKey"]);
                        // Only payment and refund rows are converted. RP and RF read ToDebtorRate,
                        // PP and PF read ToCreditorRate, and Outstanding is divided by that rate
                        // and rounded with RoundCurrency; -300 at rate 1.5 becomes -200. A row
                        // stays as loaded when the lookup finds nothing, Outstanding is DBNull or
                        // the rate is 0. Each converted type costs one extra query per row.
                        if (docType == "RP") {
                            currencyRow = myDBSetting.GetFirstDataRow("SELECT TOP 1 ToDebtorRate AS ToAccountRate FROM ARPayment WHERE DocKey=?", docKey);
                        } else if (docType == "RF") {
                            currencyRow = myDBSetting.GetFirstDataRow("SELECT TOP 1 ToDebtorRate AS ToAccountRate FROM ARRefund WHERE DocKey=?", docKey);
                        } else if (docType == "PP") {
                            currencyRow = myDBSetting.GetFirstDataRow("SELECT TOP 1 ToCreditorRate AS ToAccountRate FROM APPayment WHERE DocKey=?", docKey);
                        } else if (docType == "PF") {
                            currencyRow = myDBSetting.GetFirstDataRow("SELECT TOP 1 ToCreditorRate AS ToAccountRate FROM APRefund WHERE DocKey=?", docKey);
                        }
                        if (currencyRow != null && row["Outstanding"] != DBNull.Value && Convert.ToDecimal(currencyRow["ToAccountRate"]) != 0) {
                            row["Outstanding"] = autoNumberingSetting.RoundCurrency(Convert.ToDecimal(row["Outstanding"]) / Convert.ToDecimal(currencyRow["ToAccountRate"]));
                        }
                    }
                }
                return dt;
            }

            /// <summary>
            /// Lists, in one table named Document, what a revaluation dated revalueDate would lock.
            /// First come all foreign-currency documents of the ten types dated on or before that
            /// date, whatever their balance or cancelled state, with their current RevalueRate.
            /// Then come knock-off rows whose target is such a document, with KnockOffKey returned
            /// as DocKey, plus their Revalue. These DocType codes are the ObjType codes that
            /// UpdateRevalueLock and ReverseRevalueLock dispatch on.
            /// </summary>
            internal override DataTable LoadARAPLockTransaction(DateTime revalueDate) {
                string myLocalCurrencyCode = myGeneralSetting.LocalCurrencyCode;

                string sql;
                DataTable dt;

                SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@LocalCurrencyCode", myLocalCurrencyCode),
                    new SqlParameter("@RevalueDate", revalueDate)
                };

                //Document
                sql = "SELECT 'AR' AS Category, 'RI' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                dt = myDBSetting.GetDataTable(sql, false, parameters);
                dt.TableName = "Document";
                sql = "SELECT 'AR' AS Category, 'RD' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = "SELECT 'AR' AS Category, 'RP' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARPayment WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = "SELECT 'AR' AS Category, 'RC' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARCN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = "SELECT 'AR' AS Category, 'RF' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARRefund WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = "SELECT 'AR' AS Category, 'CT' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARAPContra WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = "SELECT 'AP' AS Category, 'PB' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = "SELECT 'AP' AS Category, 'PD' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = "SELECT 'AP' AS Category, 'PP' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APPayment WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = "SELECT 'AP' AS Category, 'PC' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APCN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = "SELECT 'AP' AS Category, 'PF' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APRefund WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                //Knockoff 
                sql = @"SELECT 'AR' AS Category, 'K2' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM ARPaymentKnockOff WHERE KnockOffDocType='RI' 
AND KnockOffDocKey IN (SELECT DocKey FROM ARInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                // Each knock-off table is queried twice, once for each target type it can point
                // at. Payment, credit-note and contra knock-offs target invoices and debit notes;
                // refund knock-offs target payments and credit notes.
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AR' AS Category, 'K2' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM ARPaymentKnockOff WHERE KnockOffDocType='RD' 
AND KnockOffDocKey IN (SELECT DocKey FROM ARDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AR' AS Category, 'K1' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM ARCNKnockOff WHERE KnockOffDocType='RI' 
AND KnockOffDocKey IN (SELECT DocKey FROM ARInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AR' AS Category, 'K1' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM ARCNKnockOff WHERE KnockOffDocType='RD' 
AND KnockOffDocKey IN (SELECT DocKey FROM ARDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AR' AS Category, 'K4' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM ARContraKnockOff WHERE KnockOffDocType='RI' 
AND KnockOffDocKey IN (SELECT DocKey FROM ARInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AR' AS Category, 'K4' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM ARContraKnockOff WHERE KnockOffDocType='RD' 
AND KnockOffDocKey IN (SELECT DocKey FROM ARDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AR' AS Category, 'K3' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM ARRefundKnockOff WHERE KnockOffDocType='RP' 
AND KnockOffDocKey IN (SELECT DocKey FROM ARPayment WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AR' AS Category, 'K3' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM ARRefundKnockOff WHERE KnockOffDocType='RC' 
AND KnockOffDocKey IN (SELECT DocKey FROM ARCN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AP' AS Category, 'K6' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM APPaymentKnockOff WHERE KnockOffDocType='PB' 
AND KnockOffDocKey IN (SELECT DocKey FROM APInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AP' AS Category, 'K6' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM APPaymentKnockOff WHERE KnockOffDocType='PD' 
AND KnockOffDocKey IN (SELECT DocKey FROM APDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AP' AS Category, 'K5' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM APCNKnockOff WHERE KnockOffDocType='PB' 
AND KnockOffDocKey IN (SELECT DocKey FROM APInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AP' AS Category, 'K5' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM APCNKnockOff WHERE KnockOffDocType='PD' 
AND KnockOffDocKey IN (SELECT DocKey FROM APDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AP' AS Category, 'K8' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM APContraKnockOff WHERE KnockOffDocType='PB' 
AND KnockOffDocKey IN (SELECT DocKey FROM APInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AP' AS Category, 'K8' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM APContraKnockOff WHERE KnockOffDocType='PD' 
AND KnockOffDocKey IN (SELECT DocKey FROM APDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AP' AS Category, 'K7' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM APRefundKnockOff WHERE KnockOffDocType='PP' 
AND KnockOffDocKey IN (SELECT DocKey FROM APPayment WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);
                sql = @"SELECT 'AP' AS Category, 'K7' AS DocType, KnockOffKey AS DocKey, Revalue 
FROM APRefundKnockOff WHERE KnockOffDocType='PC' 
AND KnockOffDocKey IN (SELECT DocKey FROM APCN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
                myDBSetting.LoadDataTable(dt, sql, false, parameters);

                return dt;
            }

            /// <summary>
            /// Lists knock-offs that block deleting a revaluation: links where either the paying
            /// document or the foreign-currency target carries a RevalueRate but the knock-off's
            /// Revalue is 'F' or NULL. Sixteen queries pair each knock-off table with each target
            /// type, appending rows with the same columns. DocType and DocType2 hold display
            /// labels. DeleteData refuses when any row comes back.
            /// </summary>
            public override DataTable GetCannotDeleteKnockOffLinkTable() {
                SqlParameter param = new SqlParameter("@LocalCurrencyCode", myGeneralSetting.LocalCurrencyCode);

                // One shared column list gives every appended query the same layout: number and
                // date of both documents, plus the knock-off Amount.
                string selectColumns = "A.DocNo, A.DocDate, B.Amount, C.DocNo AS DocNo2, C.DocDate AS DocDate2";

                string sql = string.Format(@"SELECT 'A/R Payment' AS DocType, 'A/R Invoice' AS DocType2, {0} FROM ARPayment A, ARPaymentKnockOff B, ARInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RI' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                DataTable dt = myDBSetting.GetDataTable(sql, false, param);

                sql = string.Format(@"SELECT 'A/R Payment' AS DocType, 'A/R D/N' AS DocType2, {0} FROM ARPayment A, ARPaymentKnockOff B, ARDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RD' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/R C/N' AS DocType, 'A/R Invoice' AS DocType2, {0} FROM ARCN A, ARCNKnockOff B, ARInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RI' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/R C/N' AS DocType, 'A/R D/N' AS DocType2, {0} FROM ARCN A, ARCNKnockOff B, ARDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RD' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'Contra' AS DocType, 'A/R Invoice' AS DocType2, {0} FROM ARAPContra A, ARContraKnockOff B, ARInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RI' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'Contra' AS DocType, 'A/R D/N' AS DocType2, {0} FROM ARAPContra A, ARContraKnockOff B, ARDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RD' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/R Refund' AS DocType, 'A/R Payment' AS DocType2, {0} FROM ARRefund A, ARRefundKnockOff B, ARPayment C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RP' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/R Refund' AS DocType, 'A/R C/N' AS DocType2, {0} FROM ARRefund A, ARRefundKnockOff B, ARCN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RC' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/P Payment' AS DocType, 'A/P Invoice' AS DocType2, {0} FROM APPayment A, APPaymentKnockOff B, APInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PB' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/P Payment' AS DocType, 'A/P D/N' AS DocType2, {0} FROM APPayment A, APPaymentKnockOff B, APDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PD' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/P C/N' AS DocType, 'A/P Invoice' AS DocType2, {0} FROM APCN A, APCNKnockOff B, APInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PB' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/P C/N' AS DocType, 'A/P D/N' AS DocType2, {0} FROM APCN A, APCNKnockOff B, APDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PD' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'Contra' AS DocType, 'A/P Invoice' AS DocType2, {0} FROM ARAPContra A, APContraKnockOff B, APInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PB' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'Contra' AS DocType, 'A/P D/N' AS DocType2, {0} FROM ARAPContra A, APContraKnockOff B, APDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PD' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/P Refund' AS DocType, 'A/P Payment' AS DocType2, {0} FROM APRefund A, APRefundKnockOff B, APPayment C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PP' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                sql = string.Format(@"SELECT 'A/P Refund' AS DocType, 'A/P C/N' AS DocType2, {0} FROM APRefund A, APRefundKnockOff B, APCN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PC' AND B.KnockOffDocKey=C.DocKey 
AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)", selectColumns);
                myDBSetting.LoadDataTable(dt, sql, false, param);

                return dt;
            }
        }
        #endregion

        public DBSetting DBSetting {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Creates the shared updater on first access; later calls from any instance return the
        /// same object.
        /// </summary>
        public AsyncDataSetUpdate DataSetUpdate {
            get {
                if (myDataSetUpdate == null) {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

        public virtual DataTable LoadBrowseTable() {
            return null;
        }

        /// <summary>
        /// Builds an unsaved revaluation. LoadData(-1) supplies empty tables, InitNewMasterRow
        /// fills the master row, and one rate row per foreign currency is added with a fresh DtlKey
        /// and the currency's bank rates. With four currencies of which one is local, three rate
        /// rows are created. The document, lock and GL-account tables are left empty.
        /// </summary>
        public ForeignCurrencyRevaluation NewForeignCurrencyRevaluation() {
            DataSet ds = LoadData(-1);
            DataRow masterRow = ds.Tables[REVALUE_TABLE].NewRow();
            InitNewMasterRow(masterRow);
            ds.Tables[REVALUE_TABLE].Rows.Add(masterRow);

            DataTable currencyTable = LoadForeignCurrencyTable();
            DataTable rateTable = ds.Tables[REVALUE_RATE_TABLE];
            foreach (DataRow row in currencyTable.Rows) {
                DataRow newRow = rateTable.NewRow();
                newRow["DtlKey"] = myDBReg.IncOne(new GlobalUniqueKey());
                // Rate rows carry the new master's key, which the report relations and saved rows
                // use to link them.
                newRow["FCRevalueKey"] = masterRow["FCRevalueKey"];
                newRow["CurrencyCode"] = row["CurrencyCode"];
                newRow["BankBuyRate"] = row["BankBuyRate"];
                newRow["BankSellRate"] = row["BankSellRate"];
                newRow.EndEdit();
                rateTable.Rows.Add(newRow);
            }
            return new ForeignCurrencyRevaluation(this, ds);
        }

        /// <summary>
        /// An unknown key gives a revaluation whose tables are all empty; nothing is thrown here.
        /// </summary>
        public ForeignCurrencyRevaluation GetForeignCurrencyRevaluation(long fcRevalueKey) {
            DataSet ds = LoadData(fcRevalueKey);
            return new ForeignCurrencyRevaluation(this, ds);
        }

        /// <summary>
        /// Checks the revaluation date against the fiscal year under the "JournalEntry" name, while
        /// DeleteData uses "ForeignCurrencyRevaluation". It then stamps server time and userID on
        /// the master row and saves. The stamp must come before SaveData because PostJournalEntry
        /// and PostGL save under the CreatedUserID read from that row.
        /// </summary>
        public void Save(ForeignCurrencyRevaluation fcRevalue, string userID, string docNoFormatName) {
            //Validate Fiscal Year
            DateTime revalueDate = Convert.ToDateTime(fcRevalue.RevalueTable.Rows[0]["DocDate"]);
            myFiscalYear.CheckTransactionDate(revalueDate, "JournalEntry", myDBSetting);

            //Update Created Timestamp and UserID in table level
            fcRevalue.RevalueTable.Rows[0]["CreatedTimeStamp"] = myDBSetting.GetServerTime();
            fcRevalue.RevalueTable.Rows[0]["CreatedUserID"] = userID;

            SaveData(fcRevalue.RevalueDataSet, docNoFormatName);
        }

        /// <summary>
        /// Requires the master row to be Unchanged, which SaveData's AcceptChanges provides after a
        /// save. It then posts GL entries with myDBSetting rather than a transaction setting.
        /// </summary>
        public void InternalPostToGL(ForeignCurrencyRevaluation fcRevalue) {
            if (fcRevalue.RevalueTable.Rows[0].RowState != DataRowState.Unchanged) {
                throw new AppException(Localizer.GetString(ForeignCurrencyRevStringId.RevTableNotInUnchangedState));
            }
            PostGL(myDBSetting, fcRevalue.RevalueDataSet);
        }

        /// <summary>
        /// False when no revaluation exists; otherwise true only for the highest key.
        /// </summary>
        public bool IsLastForeignCurrencyRevaluation(long fcRevalueKey) {
            DataRow row = LoadLastFCRevalueRow();
            if (row == null) {
                return false;
            } else {
                return Convert.ToInt64(row["FCRevalueKey"]) == fcRevalueKey;
            }
        }

        /// <summary>
        /// DateTime.MinValue when there is no revaluation; otherwise the DocDate of the
        /// highest-keyed one.
        /// </summary>
        public DateTime GetLastForeignCurrencyRevaluationDate() {
            DataRow row = LoadLastFCRevalueRow();
            if (row == null) {
                return DateTime.MinValue;
            } else {
                return Convert.ToDateTime(row["DocDate"]);
            }
        }

        /// <summary>
        /// Base versions do nothing or return null; a null from GetCannotDeleteKnockOffLinkTable
        /// passes DeleteData's check.
        /// </summary>
        public virtual void IncRefCount() { }
        public virtual void DecRefCount() { }
        public virtual DataTable GetCannotDeleteKnockOffLinkTable() {
            return null;
        }

        /// <summary>
        /// Fills a new master row with a registry key (also kept in myFCRevalueKey), zero counters
        /// and totals, the "&lt;&lt;New&gt;&gt;" DocNo that SaveData looks for, and today's date.
        /// Gain and loss accounts, journal type and description are copied from the newest
        /// revaluation. With none, they start empty, and SaveData rejects an empty
        /// GainLossJournalType unless the caller sets one.
        /// </summary>
        private void InitNewMasterRow(DataRow row) {
            myFCRevalueKey = myDBReg.IncOne(new GlobalUniqueKey());
            row["FCRevalueKey"] = myFCRevalueKey;
            row["PrintCount"] = 0;
            row["RefCount"] = 0;
            row["TotalGainLoss"] = 0;
            row["DocNo"] = "<<New>>";
            row["DocDate"] = DateTime.Today;
            row["UseSingleGainLossAccount"] = Convert.BooleanToText(true);

            DataRow lastRow = LoadLastFCRevalueRow();
            if (lastRow != null) {
                row["UnrealizedGainAccount"] = lastRow["UnrealizedGainAccount"];
                row["UnrealizedLossAccount"] = lastRow["UnrealizedLossAccount"];
                row["GainLossJournalType"] = lastRow["GainLossJournalType"];
                row["Description"] = lastRow["Description"];
            } else {
                row["UnrealizedGainAccount"] = "";
                row["UnrealizedLossAccount"] = "";
                row["GainLossJournalType"] = "";
            }

            row["CreatedUserID"] = "";
            // Save replaces this with server time before SaveData runs.
            row["CreatedTimeStamp"] = DateTime.MinValue;
            row.EndEdit();
        }

        #region Report
        /// <summary>
        /// Report type key passed to ReportTool and to the DocumentReportDataSet built in
        /// PreparingReportDataSet.
        /// </summary>
        public const string DocumentStyleReportType = "Foreign Currency Revaluation";
        /// <summary>
        /// File name under which LoadReportOption and SaveReportOption keep the per-user report
        /// option.
        /// </summary>
        protected const string ReportOptionSettingFileName = "ForeignCurrencyRevaluationReportOption.setting";

        /// <summary>
        /// The designer sees the five sample revaluations from LoadDesignReportData, shaped exactly
        /// like a real report.
        /// </summary>
        public object GetReportDesignerDataSource() {
            DataSet reportDS = LoadDesignReportData();
            return PreparingReportDataSet(reportDS);
        }

        /// <summary>
        /// Names FCRevalue and FCRevalueKey as the table and key for print-count updates, then
        /// previews the report for docKey with the saved options.
        /// </summary>
        public void PreviewReport(long docKey, bool defaultReport, bool showModal) {
            ReportInfo updatePrintCountInfo = new ReportInfo(Localizer.GetString(ForeignCurrencyRevaluationStringId.ForeignCurrencyRevaluationReport), "FCRV_DOC_REPORT_PRINT", "FCRV_DOC_REPORT_EXPORT", "");
            updatePrintCountInfo.UpdatePrintCountTableName = REVALUE_TABLE;
            updatePrintCountInfo.UpdatePrintCountPrimaryKeyName = "FCRevalueKey";
            ReportTool.PreviewReport(DocumentStyleReportType, GetReportDataSource(docKey), myDBSetting, defaultReport, showModal, LoadReportOption(), updatePrintCountInfo);
        }

        /// <summary>
        /// Same setup as PreviewReport, but sends the report straight to print.
        /// </summary>
        public void PrintReport(long docKey, bool defaultReport) {
            ReportInfo updatePrintCountInfo = new ReportInfo(Localizer.GetString(ForeignCurrencyRevaluationStringId.ForeignCurrencyRevaluationReport), "FCRV_DOC_REPORT_PRINT", "FCRV_DOC_REPORT_EXPORT", "");
            updatePrintCountInfo.UpdatePrintCountTableName = REVALUE_TABLE;
            updatePrintCountInfo.UpdatePrintCountPrimaryKeyName = "FCRevalueKey";
            ReportTool.PrintReport(DocumentStyleReportType, GetReportDataSource(docKey), myDBSetting, defaultReport, LoadReportOption(), updatePrintCountInfo);
        }

        /// <summary>
        /// docKey is an FCRevalueKey. A key of zero or less reaches LoadData's schema-only branch
        /// and yields empty tables.
        /// </summary>
        public object GetReportDataSource(long docKey) {
            DataSet reportDS = LoadData(docKey);
            return PreparingReportDataSet(reportDS);
        }

        /// <summary>
        /// Any exception while loading, including a failed cast, is swallowed, and a missing option
        /// falls back to a new BasicReportOption, so the result is never null.
        /// </summary>
        public BasicReportOption LoadReportOption() {
            BasicReportOption printFSOption = null;
            try {
                printFSOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
            } catch {
            }
            if (printFSOption == null) {
                printFSOption = new BasicReportOption();
            }
            return printFSOption;
        }

        public void SaveReportOption(BasicReportOption reportOption) {
            PersistenceUtil.SaveUserSetting(reportOption, ReportOptionSettingFileName);
        }

        /// <summary>
        /// Copies four of the loaded tables into a DocumentReportDataSet, leaving out the lock
        /// table, and relates the master to each child on FCRevalueKey. The false argument creates
        /// the relations without constraints, so child rows whose master is absent raise no error.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData) {
            DocumentReportDataSet reportDS = new DocumentReportDataSet(myDBSetting, DocumentStyleReportType, "Revalue Currency Rate Table", "Revalue Document List Table");

            reportDS.Tables.Add(dsReportData.Tables[REVALUE_TABLE].Copy());
            reportDS.Tables.Add(dsReportData.Tables[REVALUE_RATE_TABLE].Copy());
            reportDS.Tables.Add(dsReportData.Tables[REVALUE_DOC_TABLE].Copy());
            reportDS.Tables.Add(dsReportData.Tables[REVALUE_GLACCOUNT_TABLE].Copy());

            DataRelation relation = new DataRelation("MasterRateRelation", reportDS.Tables[REVALUE_TABLE].Columns["FCRevalueKey"], reportDS.Tables[REVALUE_RATE_TABLE].Columns["FCRevalueKey"], false);
            reportDS.Relations.Add(relation);
            relation = new DataRelation("MasterDocumentRelation", reportDS.Tables[REVALUE_TABLE].Columns["FCRevalueKey"], reportDS.Tables[REVALUE_DOC_TABLE].Columns["FCRevalueKey"], false);
            reportDS.Relations.Add(relation);
            relation = new DataRelation("MasterGLAccountRelation", reportDS.Tables[REVALUE_TABLE].Columns["FCRevalueKey"], reportDS.Tables[REVALUE_GLACCOUNT_TABLE].Columns["FCRevalueKey"], false);
            reportDS.Relations.Add(relation);
            reportDS.AddDefaultTables();
            return reportDS;
        }

        /// <summary>
        /// Base stubs return null or do nothing; the SQL subclass overrides each of them.
        /// </summary>
        protected virtual DataSet LoadData(long fcRevalueKey) {
            return null;
        }

        protected virtual DataSet LoadDesignReportData() {
            return null;
        }

        protected virtual void SaveData(DataSet ds, string docNoFormatName) {
        }

        protected virtual void PostGL(DBSetting dbSetting, DataSet ds) {
        }
        #endregion

        #region Delegate Method
        /// <summary>
        /// Base versions do nothing or return null; the SQL subclass overrides each.
        /// </summary>
        public virtual void DeleteData(long fcRevalueKey) {}
        internal virtual DataRow LoadLastFCRevalueRow() {
            return null;
        }
        protected virtual DataTable LoadForeignCurrencyTable() {
            return null;
        }
        internal virtual DataTable LoadOutstandingARAPFCTransaction(DateTime revalueDate) {
            return null;
        }
        internal virtual DataTable LoadARAPLockTransaction(DateTime revalueDate) {
            return null;
        }
        #endregion
	}
}
