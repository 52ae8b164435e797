/*
 * Reads and writes accounts-payable debit notes, held in the APDN master table and the APDNDTL
 * detail table, through SqlClient data adapters for the abstract APDNDataAccess base. Creating,
 * loading, saving and deleting a document each run inside a transaction taken from the stored
 * DBSetting, and that transaction is ended in a finally block. Saves and deletes first check
 * fiscal dates, creditor status and tax-change confirmations outside the transaction. They then
 * post GL, audit, tax and journal entries and write the rows, and a save works on a copy that is
 * merged back only after commit. Script hooks on the entity run at new, save and delete, and the
 * listing queries build SQL from the caller's columns plus criteria, purchase-agent and user
 * filters.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.APDN.Exceptions;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Application;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.APDN
{
    /// <summary>
    /// Provide SQL implementation method for APDN data access.
    /// </summary>
    internal class SqlAPDNDataAccess : APDNDataAccess
    {
        /// <summary>
        /// Base connection setting for every query. Each transactional method calls
        /// StartTransaction on it and uses the returned setting for that unit of work, while single
        /// lookups such as GetDocKey run on it directly.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Create a SqlDataAccess instance using given database connection string.
        /// </summary>
        /// <param name="dbSetting">A database connection setting.</param>
        public SqlAPDNDataAccess(DBSetting dbSetting)
        {
            // A null setting is rejected here, so every later member can use myDBSetting without a
            // null check.
            if (dbSetting == null) throw new ArgumentNullException("setting");

            myDBSetting = dbSetting;
        }

        #region SQL Script

        /// <summary>
        /// Unfiltered selects over the whole tables that are never filled. NewAPDN uses them only
        /// for FillSchema, and SaveAPDN and DeleteAPDN use them as the select command from which
        /// SqlCommandBuilder derives INSERT, UPDATE and DELETE statements.
        /// </summary>
        private const string SAVEAPDN_SQL =
            "SELECT * FROM APDN";

        private const string SAVEAPDNDTL_SQL =
            "SELECT * FROM APDNDTL";

        private const string LOADAPDN_SQL =
            "SELECT * FROM APDN WHERE DocKey=@DocKey";

        private const string LOADAPDNDTL_SQL =
            "SELECT * FROM APDNDTL WHERE DocKey=@DocKey";

        /// <summary>
        /// These column names are read back by name in GetCreditorData, so renaming one here needs
        /// the matching read changed too.
        /// </summary>
        private const string CREDITORDATA_SQL =
            "SELECT CompanyName, Address1, Address2, Address3, Address4, CurrencyCode, DisplayTerm, PurchaseAgent FROM Creditor WHERE AccNo=@AccNo";

        /// <summary>
        /// Selects only leaf GL accounts, meaning accounts never named as any account's
        /// ParentAccNo, whose SpecialAccType is null, empty or SFA, together with their currency
        /// code.
        /// </summary>
        private const string GLMASTCURRENCY_SQL =
            "SELECT AccNo, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA')))";

        private const string CREDITORNAME_SQL =
            "SELECT CompanyName FROM Creditor WHERE AccNo=@AccNo";

        private const string CREDITORCURRENCYCODE_SQL =
            "SELECT CurrencyCode FROM Creditor WHERE AccNo=@AccNo";

        private const string LOADAPPAYMENT_SQL =
            "SELECT DocNo, Description, DocDate, Amount, a.DocKey FROM APPayment a,APPaymentKnockOff b WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=@DocKey";

        private const string LOADAPCN_SQL =
            "SELECT DocNo, Description, DocDate, Amount, a.DocKey FROM APCN a,APCNKnockOff b WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=@DocKey";

        private const string LOADARAPCONTRA_SQL =
            "SELECT DocNo, Description, DocDate, Amount, a.DocKey FROM ARAPContra a,APContraKnockOff b WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=@DocKey";

        /// <summary>
        /// Bad-debt recovery variants follow a knock-off through ARAPBadDebtRecovery to its journal
        /// entry and keep only journal entries whose Cancelled flag is 'F'. They take the amount
        /// from the knock-off row rather than the document and append the journal DocKey and DocNo,
        /// which FillBadDebtRecoveryRecord reads by position.
        /// </summary>
        private const string LOADAPBADDEBTRECOVERYWITHAPPAYMENT_SQL =
            "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM APPayment a,APPaymentKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";

        private const string LOADAPBADDEBTRECOVERYWITHAPCN_SQL =
            "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM APCN a,APCNKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";

        private const string LOADAPBADDEBTRECOVERYWITHAPCONTRA_SQL =
            "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM ARAPContra a,APContraKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";

        #endregion

        #region Private Method

        private SqlCommand CreateCommand(DBSetting dbSetting, string sql, long docKey)
        {
            SqlCommand cmd = dbSetting.CreateCommand(sql);
            cmd.Parameters.AddWithValue("@DocKey", docKey);
            return cmd;
        }

        /// <summary>
        /// Looks up the document key by document number and returns 0 when the lookup gives null;
        /// callers pass that 0 unchanged to GetAPDN(long) or DeleteAPDN(long).
        /// </summary>
        protected override long GetDocKey(string docNo)
        {
            object obj = myDBSetting.ExecuteScalar(
                "SELECT DocKey FROM APDN WHERE DocNo=?", docNo);
            if (obj != null)
            {
                return CYDETOR.Data.Convert.ToInt64(obj);
            }
            return 0;
        }

        /// <summary>
        /// Same lookup keyed by the supplier's own debit note number together with the creditor
        /// code, again returning 0 when the lookup gives null.
        /// </summary>
        protected override long GetDocKey(string supplierDNNo, string creditorCode)
        {
            object obj = myDBSetting.ExecuteScalar(
                "SELECT DocKey FROM APDN WHERE SupplierDNNo=? AND CreditorCode=?", supplierDNNo, creditorCode);
            if (obj != null)
            {
                return CYDETOR.Data.Convert.ToInt64(obj);
            }
            return 0;
        }

        #endregion

        #region APDNDataAccess Members

        /// <summary>
        /// Create a new empty APDN entity.
        /// </summary>
        /// <returns>A new APDN entity.</returns>
        public override APDNEntity NewAPDN()
        {
            // The transaction covers only the schema reads and is committed before the UDF
            // defaults, AddNewRecord and the script hook run. All three of those use myDBSetting
            // rather than the transactional setting.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand apdnCmd = dbSetting.CreateCommand(SAVEAPDN_SQL);
                SqlCommand apdndtlCmd = dbSetting.CreateCommand(SAVEAPDNDTL_SQL);

                SqlDataAdapter apdnDA = new SqlDataAdapter(apdnCmd);
                SqlDataAdapter apdndtlDA = new SqlDataAdapter(apdndtlCmd);

                DataSet dataSet = new DataSet(APDN_TABLE);

                // FillSchema loads column definitions and keys without rows, so the DataSet starts
                // typed but empty; both tables go into one DataSet named after the master table.
                apdnDA.FillSchema(dataSet, SchemaType.Source, APDN_TABLE);
                apdndtlDA.FillSchema(dataSet, SchemaType.Source, APDNDTL_TABLE);

                dbSetting.Commit();

                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                udfUtil.SetDefaultValue(APDN_TABLE, dataSet.Tables[APDN_TABLE]);
                udfUtil.SetDefaultValue(APDNDTL_TABLE, dataSet.Tables[APDNDTL_TABLE]);

                // The UDF defaults have already been applied to both schema-only tables when the
                // base class adds the new record here.
                AddNewRecord(dataSet, myDBSetting);

                APDNEntity newAPDN = new APDNEntity(dataSet, myDBSetting);

                APDNEventArgs e = new APDNEventArgs(newAPDN, myDBSetting);
                // The OnNewDocument hook receives an entity that already holds its new record, and
                // it runs before the entity is returned to the caller.
                newAPDN.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });

                return newAPDN;
            }
            catch (SqlException ex)
            {
                // If HandleSqlException returns instead of throwing, control falls through to the
                // final return null, so callers can receive null.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // Runs whether or not Commit was reached, so the transactional setting is ended on
                // every path out of the try block.
                dbSetting.EndTransaction();
            }

            return null;
        }

        /// <summary>
        /// Retrieve APDN given APDN docKey.
        /// </summary>
        /// <param name="docKey">A APDN dockey.</param>
        /// <returns>A APDN entity.</returns>
        public override APDNEntity GetAPDN(long docKey)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand apdnCmd = CreateCommand(dbSetting, LOADAPDN_SQL, docKey);
                SqlCommand apdndtlCmd = CreateCommand(dbSetting, LOADAPDNDTL_SQL, docKey);

                SqlDataAdapter apdnDA = new SqlDataAdapter(apdnCmd);
                SqlDataAdapter apdndtlDA = new SqlDataAdapter(apdndtlCmd);

                // AddWithKey makes Fill load primary key information as well, which lets Merge in
                // SaveAPDN match saved rows back to these rows by key.
                apdnDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                apdndtlDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataSet dataSet = new DataSet(APDN_TABLE);
                // Both tables are filled before the existence check. Only the master row count
                // decides, so a master row with no detail lines is still returned as a document.
                int apdnFlag = apdnDA.Fill(dataSet, APDN_TABLE);
                apdndtlDA.Fill(dataSet, APDNDTL_TABLE);

                if (apdnFlag == 0)
                {
                    // A master row that is not found is reported with its key. This is also the
                    // outcome of the by-number overloads when their lookup returns 0 and no
                    // document has key 0.
                    throw new APDNRecordNotFoundException(Localizer.GetString(APDNString.APDNRecordNotFound, docKey));
                }

                // UDF defaults are applied to the loaded tables inside the transaction, before
                // Commit.
                UDFUtil udfUtil = new UDFUtil(dbSetting);
                udfUtil.SetDefaultValue(APDN_TABLE, dataSet.Tables[APDN_TABLE]);
                udfUtil.SetDefaultValue(APDNDTL_TABLE, dataSet.Tables[APDNDTL_TABLE]);

                dbSetting.Commit();

                // The entity is built with myDBSetting, not the transactional setting that is
                // about to be ended.
                return new APDNEntity(dataSet, myDBSetting);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return null;
        }

        /// <summary>
        /// For year end.
        /// </summary>
        /// <param name="aDN"></param>
        /// <param name="endDate"></param>
        internal override void YearEndPostOBTrans(APDNEntity aDN, DateTime endDate)
        {
            // Works on a copy of the entity's data, so PostOBTrans cannot alter the caller's
            // DataSet. Commit is the last step, so an exception from PostOBTrans skips it.
            using (DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                DataSet serverDataSet = aDN.Data.Copy();
                PostOBTrans(serverDataSet, dbSetting, endDate);

                dbSetting.Commit();
            }
        }

        /// <summary>
        /// Save APDN given APDN entity.
        /// </summary>
        /// <param name="aDN">A APDN entity.</param>
        /// <param name="userID">User post this DN.</param>
        public override void SaveAPDN(APDNEntity aDN, string userID)
        {
            if (aDN == null) throw new ArgumentNullException("aDN");

            // Fiscal checks run before any transaction is opened. DocDate uses the three-argument
            // check, while DocDate2 and TaxDate are checked with the extra false argument.
            myFiscalYear.CheckTransactionDate(aDN.DocDate, APDN_TABLE, myDBSetting);
            if (aDN.DocDate2.HasValue == true)
            {
                myFiscalYear.CheckTransactionDate(aDN.DocDate2.Value, APDN_TABLE, myDBSetting, false);
            }

            // The tax base currency falls back to the local currency when the registry value is
            // empty. TaxDate is checked only when the resulting code is MYR and a tax date is set.
            string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0) taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            if (taxBaseCurrencyCode == "MYR")
            {
                if (aDN.TaxDate != null)
                {
                    myFiscalYear.CheckTransactionDate((DateTime)aDN.TaxDate, APDN_TABLE, myDBSetting, false);
                }
            }

            // Rejects a new document, or one whose creditor was changed, when that creditor's
            // IsActive flag is F; see CheckInactiveAccNo.
            if (CheckInactiveAccNo(aDN) == false)
            {
                throw new ContextException.StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aDN.CreditorCode));
            }

            // For an edited document the original dates are checked as well as the new ones.
            // Because the old date must also pass, an edit cannot move a debit note that sits in a
            // closed period. Rows[0] must exist here.
            if (aDN.APDNTable.Rows[0].RowState == DataRowState.Modified)
            {
                myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aDN.APDNTable.Rows[0][DOCDATE_COL, DataRowVersion.Original]), APDN_TABLE, myDBSetting);
                if (aDN.APDNTable.Rows[0][DOCDATE2_COL, DataRowVersion.Original] != DBNull.Value)
                {
                    myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aDN.APDNTable.Rows[0][DOCDATE2_COL, DataRowVersion.Original]), APDN_TABLE, myDBSetting, false);
                }
                if (taxBaseCurrencyCode == "MYR" && aDN.APDNTable.Rows[0][TAXDATE_COL, DataRowVersion.Original] != DBNull.Value)
                {
                    myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aDN.APDNTable.Rows[0][TAXDATE_COL, DataRowVersion.Original]), APDN_TABLE, myDBSetting, false);
                }
            }

            // The currency rate check runs on the entity as given, before any tax audit or
            // transaction work.
            CheckCurrencyRate(aDN, myDBSetting);

            // Compares the tax transactions this save would produce with the stored ones. When the
            // audit lists any difference, the confirmation event must return true, or the save
            // stops with AbortException before anything is written.
            TaxTransAudit taxTransAudit = GetTaxTrans(aDN.Data, myDBSetting).GetTaxTransAudit();
            DataTable dtTaxAudit = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = taxTransAudit.TaxTransSeverity;
            if ((dtTaxAudit != null) && (dtTaxAudit.Rows.Count > 0))
            {
                if (DoConfirmChangeTaxTransFormEvent(myDBSetting, dtTaxAudit, taxTransSeverity) == false)
                    throw new AbortException();
            }

            // The count is checked before saving, and the counter stays disabled during the write
            // until finally re-enables it. The count itself is raised only at the end of the
            // method, after the try block.
            TransactionControl.CheckTransactionCount(myDBSetting);
            // disable transaction counter.
            TransactionControl.DisableTransactionCounter();

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                APDNBeforeSaveEventArgs ea = new APDNBeforeSaveEventArgs(aDN, dbSetting);
                // The BeforeSave hook runs inside the transaction with the transactional setting.
                // A non-empty ErrorMessage aborts with that message, and myAbort on its own aborts
                // with an empty message.
                aDN.ScriptObject.RunMethod("BeforeSave", new Type[] { ea.GetType() }, new object[] { ea });
                if ((ea.ErrorMessage != null) && (ea.ErrorMessage.Length > 0))
                {
                    throw new ContextException.StandardApplicationException(ea.ErrorMessage);
                }
                else if (ea.myAbort)
                {
                    throw new ContextException.StandardApplicationException("");
                }

                // All posting and writing happen on this copy. If any step throws, the caller's
                // entity keeps its pending changes untouched and can be saved again.
                DataSet serverDataSet = aDN.Data.Copy();

                //if input baseCurRate is not same as database baseCurRate then this transaction is not valid
                CheckToAccountRate(dbSetting, serverDataSet);

                // Update the pre-datatable which will be saved to database server.
                EndUpdate(serverDataSet, userID, aDN.DocNoFormat, dbSetting);

                // Verify the data that is going to save.
                CheckIntegrity(serverDataSet, dbSetting);

                // Post all GL transaction into database server.
                PostGL(serverDataSet, userID, dbSetting, true);

                // Post all audit log into database server.
                PostAuditLog(serverDataSet, dbSetting);

                //post taxtrans
                PostTaxTrans(serverDataSet, dbSetting);

                // Postings run before the row writes, in the order GL, audit log, tax
                // transactions, journal, all in the same transaction and after EndUpdate and
                // CheckIntegrity have worked on the copy.
                PostJournal(serverDataSet, userID, dbSetting);

                // Save to database server.
                SqlCommand apdnCmd = dbSetting.CreateCommand(SAVEAPDN_SQL);
                SqlCommand apdndtlCmd = dbSetting.CreateCommand(SAVEAPDNDTL_SQL);

                SqlDataAdapter apdnDA = new SqlDataAdapter(apdnCmd);
                SqlDataAdapter apdndtlDA = new SqlDataAdapter(apdndtlCmd);

                // Each builder attaches itself to its adapter and generates INSERT, UPDATE and
                // DELETE commands from the SELECT * schema, which is why the instance is not
                // stored.
                new SqlCommandBuilder(apdnDA);
                new SqlCommandBuilder(apdndtlDA);

                // The master is written before the detail, so a new document's master row reaches
                // the database before its lines are inserted.
                apdnDA.Update(serverDataSet, APDN_TABLE);
                apdndtlDA.Update(serverDataSet, APDNDTL_TABLE);

                // Deletes the TempDocument entry for this key once the real rows are written,
                // still inside the transaction.
                TempDocument.Create(dbSetting).Delete(aDN.DocKey);

                APDNEventArgs e = new APDNEventArgs(aDN, dbSetting);
                aDN.ScriptObject.RunMethod("OnSave", new Type[] { e.GetType() }, new object[] { e });

                // OnSave runs before this Commit and therefore within the transaction, whereas
                // AfterSave runs only after the merge below.
                dbSetting.Commit();

                // Merge changed made to real dataset.
                aDN.Data.Merge(serverDataSet);
                // AcceptChanges marks the merged rows unchanged, so the next save sees only later
                // edits. AfterSave still receives the transactional setting, which finally then
                // ends.
                aDN.Data.AcceptChanges();

                APDNEventArgs ea2 = new APDNEventArgs(aDN, dbSetting);
                aDN.ScriptObject.RunMethod("AfterSave", new Type[] { ea2.GetType() }, new object[] { ea2 });

            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                // enable transaction counter.
                TransactionControl.EnableTransactionCounter();
            }

            // Past and year-to-date debit notes do not raise the transaction count. This line is
            // reached only when the try block completed or HandleSqlException returned.
            if (aDN.IsPastDN == false && aDN.IsYTDDN == false)
            {
                TransactionControl.IncTransactionCount(myDBSetting);
            }
        }

        /// <summary>
        /// Delete APDN given dockey.
        /// </summary>
        /// <param name="docKey">An APDN dockey.</param>
        public override void DeleteAPDN(long docKey)
        {
            // Loads the document first. GetAPDN throws when no master row exists, so the checks
            // below work on a loaded master row.
            APDNEntity aDN = GetAPDN(docKey);

            // Applies the same fiscal and tax-date checks as SaveAPDN to the stored dates of the
            // document being removed.
            myFiscalYear.CheckTransactionDate(aDN.DocDate, APDN_TABLE, myDBSetting);
            if (aDN.DocDate2.HasValue == true)
            {
                myFiscalYear.CheckTransactionDate(aDN.DocDate2.Value, APDN_TABLE, myDBSetting, false);
            }

            string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0) taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            if (taxBaseCurrencyCode == "MYR")
            {
                if (aDN.TaxDate != null)
                {
                    myFiscalYear.CheckTransactionDate((DateTime)aDN.TaxDate, APDN_TABLE, myDBSetting, false);
                }
            }

            DataSet dataSet = aDN.Data;

            // Deletion is refused before any transaction starts when the document has a
            // RevalueRate or a positive PaymentAmt.
            if (aDN.APDNTable.Rows[0]["RevalueRate"] != DBNull.Value)
            {
                throw new AppException(Localizer.GetString(APDNString.UnableDeleteAPDNRevalued));
            }

            if (aDN.PaymentAmt > 0)
            {
                throw new AppException(Localizer.GetString(APDNString.UnableDeleteDNHasPayment));
            }

            // The bad-debt check is skipped during year-end closing. Otherwise a document whose AP
            // bad debt record, loaded with type PD, has type BDR cannot be deleted.
            if (YearEndClosing == false)
            {
                if (APBadDebtCommand.Create(myDBSetting).LoadAPBadDebt(aDN.DocKey, "PD").BadDebtType == APBadDebtType.BDR)
                {
                    throw new AppException(Localizer.GetString(APDNString.UnableDeleteAPDNHasBadDebtRelief));
                }
            }

            // The tax audit here compares against removing every tax transaction of the document,
            // and any change needs the same confirmation as in SaveAPDN.
            TaxTransAudit taxTransAudit = GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            DataTable dtTaxAudit = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = taxTransAudit.TaxTransSeverity;
            if ((dtTaxAudit != null) && (dtTaxAudit.Rows.Count > 0))
            {
                if (DoConfirmChangeTaxTransFormEvent(myDBSetting, dtTaxAudit, taxTransSeverity) == false)
                    throw new AbortException();
            }

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // BeforeDelete runs in the transaction with the transactional setting, and a
                // non-empty ErrorMessage aborts with that message.
                APDNBeforeDeleteEventArgs e = new APDNBeforeDeleteEventArgs(aDN, dbSetting);
                aDN.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
                if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
                {
                    throw new ContextException.StandardApplicationException(e.ErrorMessage);
                }

                // PostGLTrxIDTrash runs before the myAbort check, so it still runs when the script
                // asks to abort. The AppException thrown on abort is not a SqlException, so it
                // leaves the method through finally without Commit.
                PostGLTrxIDTrash(dataSet, dbSetting);

                if (e.myAbort)
                {
                    throw new AppException();
                }

                // Rows loaded by GetAPDN are unchanged, so Delete only marks them Deleted and
                // leaves them in the collection. That keeps the foreach over detail lines valid
                // and lets the postings below receive the deleted rows.
                aDN.APDNTable.Rows[0].Delete();

                foreach (DataRow dtlRow in aDN.APDNDTLTable.Rows)
                {
                    dtlRow.Delete();
                }

                //// Post all audit log into database server.
                PostAuditLog(dataSet, dbSetting);

                //// Post all GL transaction into database server.    
                PostGL(dataSet, null, dbSetting, true);

                //post taxtrans
                PostTaxTrans(dataSet, dbSetting);

                // These postings run on the entity's own DataSet rather than a copy, and they
                // receive a null user ID where SaveAPDN passes userID.
                PostJournal(dataSet, null, dbSetting);

                SqlCommand apdndtlCmd = dbSetting.CreateCommand(SAVEAPDNDTL_SQL);
                SqlCommand apdnCmd = dbSetting.CreateCommand(SAVEAPDN_SQL);

                SqlDataAdapter apdndtlDA = new SqlDataAdapter(apdndtlCmd);
                SqlDataAdapter apdnDA = new SqlDataAdapter(apdnCmd);

                new SqlCommandBuilder(apdndtlDA);
                new SqlCommandBuilder(apdnDA);

                // Detail rows are deleted before the master row, the reverse of the save order, so
                // no line is left without its master during the delete.
                apdndtlDA.Update(dataSet, APDNDTL_TABLE);
                apdnDA.Update(dataSet, APDN_TABLE);
                TempDocument.Create(dbSetting).Delete(docKey);

                dbSetting.Commit();

                // AfterDelete runs after Commit and, unlike AfterSave, receives myDBSetting rather
                // than the transactional setting.
                APDNEventArgs ea = new APDNEventArgs(aDN, myDBSetting);
                aDN.ScriptObject.RunMethod("AfterDelete", new Type[] { ea.GetType() }, new object[] { ea });
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Load APDN table view.
        /// </summary>
        /// <param name="columns">Columns name need to be retrieve. The columns could be any disdinct column / constant / function, e.g. "DocNo", "SUM(TaxAmt) AS TotalTax", "'Any Constant string'"</param>
        /// <param name="criteria">Search criteria.</param>
        /// <returns>Table object. The primarykey of this table will be set to DocKey.</returns>
        public override DataTable LoadAPDNData(string[] columns, SearchCriteria criteria)
        {
            // An empty column list returns null without querying.
            if (columns.Length == 0)
            {
                return null;
            }

            StringBuilder strBuilder = new StringBuilder();

            // Joins the columns with commas; for example, {"DocNo", "DocDate"} gives "DocNo,
            // DocDate".
            for (int loop = 0; loop < columns.Length; loop++)
            {
                strBuilder.Append(columns[loop]);
                if (loop != columns.Length - 1)
                {
                    strBuilder.Append(", ");
                }
            }

            // The inner join with Creditor adds CompanyName, and the derived table is aliased
            // APDN. Documents whose creditor code has no Creditor row are left out of the result.
            string sqlSelect =
                "SELECT " + strBuilder.ToString() + " FROM (SELECT A.*,B.CompanyName FROM APDN A,Creditor B WHERE A.CreditorCode=B.AccNo) AS APDN";
            // Uses a plain connection instead of a transaction. It is opened only around Fill and
            // closed again in finally if it is still open.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand selCMD = new SqlCommand();
                selCMD.Connection = conn;

                string sqlCriteria = "";
                if (criteria != null)
                {
                    // BuildSQL receives the command so it can add its parameters to it. The
                    // criteria text is wrapped in parentheses so its own OR terms cannot combine
                    // with the filters appended after it.
                    sqlCriteria = criteria.BuildSQL(selCMD);
                    if (sqlCriteria.Length > 0)
                    {
                        sqlSelect = sqlSelect + " WHERE (" + sqlCriteria + ")";
                    }
                }

                // The purchase-agent and user filters each start the WHERE clause when nothing
                // precedes them, and are joined with AND otherwise. For example, empty criteria,
                // no agent filter and a user filter f give " WHERE f".
                string purchaseAgentSQL = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(selCMD);
                if (purchaseAgentSQL.Length > 0)
                {
                    if (sqlCriteria.Length == 0)
                    {
                        sqlSelect = sqlSelect + " WHERE " + purchaseAgentSQL;
                    }
                    else
                    {
                        sqlSelect = sqlSelect + " AND " + purchaseAgentSQL;
                    }
                }

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, APDN_TABLE);
                if (sqlCriteria.Length == 0 && purchaseAgentSQL.Length == 0 && filteredByUserSQL.Length > 0)
                {
                    sqlSelect = sqlSelect + " WHERE " + filteredByUserSQL;
                }
                else if (filteredByUserSQL.Length > 0)
                {
                    sqlSelect = sqlSelect + " AND " + filteredByUserSQL;
                }
                selCMD.CommandText = sqlSelect;

                SqlDataAdapter selDA = new SqlDataAdapter(selCMD);
                selDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataTable dataTable = new DataTable(APDN_TABLE);

                conn.Open();
                selDA.Fill(dataTable);
                conn.Close();

                // The result is keyed on DocKey whatever key Fill inferred, which expects DocKey
                // among the chosen columns.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                return dataTable;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    // A failure while closing is swallowed so it cannot replace any exception
                    // already leaving the try block.
                    try { conn.Close(); }
                    catch (Exception) { }
                }
            }

            // As in NewAPDN, null is returned when HandleSqlException does not throw.
            return null;
        }

        /// <summary>
        /// Load APDN Master Detail table view.
        /// </summary>
        /// <param name="columns">Columns name need to be retrieve. The columns could be any disdinct column / constant / function, e.g. "A.DocNo", "SUM(TaxAmt) AS TotalTax", "'Any Constant string'"</param>
        /// <param name="masterPrefix">Table prefix name for master table.</param>
        /// <param name="detailPrefix">Table prefix name for detail table.</param>
        /// <param name="criteria">Search criteria.</param>
        /// <returns>Table object.</returns>
        public override DataTable LoadAPDNMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria)
        {
            if (columns.Length == 0)
            {
                return null;
            }

            StringBuilder strBuilder = new StringBuilder();
            bool hasDTLKeyCol = false;
            bool hasDocKeyCol = false;
            // The exact text a caller must pass for the master key. With masterPrefix "A" it is
            // "A.DocKey", and a plain "DocKey" does not set the flag.
            string docKeyCol = masterPrefix + ".DocKey";

            for (int loop = 0; loop < columns.Length; loop++)
            {
                // Columns starting with UDF_ are qualified with the master alias, so with prefix A
                // the column "UDF_X" becomes "A.UDF_X"; other columns are used exactly as given.
                if (columns[loop].StartsWith("UDF_"))
                {
                    strBuilder.Append(string.Format("{0}.{1}", masterPrefix, columns[loop]));
                }
                else
                {
                    strBuilder.Append(columns[loop]);
                }
                if (loop != columns.Length - 1)
                {
                    strBuilder.Append(", ");
                }
                // The flags test the column as the caller passed it, not the prefixed text
                // appended above.
                if (columns[loop] == DTLKEY_COL)
                {
                    hasDTLKeyCol = true;
                }
                else if (columns[loop] == docKeyCol)
                {
                    hasDocKeyCol = true;
                }
            }

            // The LEFT OUTER JOIN keeps documents without detail lines and gives them null detail
            // columns. DISTINCT collapses rows that repeat when the chosen columns do not tell a
            // document's lines apart.
            string sqlSelect =
                "SELECT DISTINCT " + strBuilder.ToString() + " FROM (SELECT A.*,B.CompanyName FROM APDN A,Creditor B WHERE A.CreditorCode=B.AccNo) AS " + masterPrefix + " LEFT OUTER JOIN APDNDTL " + detailPrefix + " ON " + masterPrefix + ".DocKey = " + detailPrefix + ".DocKey";
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand selCMD = new SqlCommand();
                selCMD.Connection = conn;

                string sqlCriteria = "";
                if (criteria != null)
                {
                    sqlCriteria = criteria.BuildSQL(selCMD);
                    if (sqlCriteria.Length > 0)
                    {
                        sqlSelect = sqlSelect + " WHERE (" + sqlCriteria + ")";
                    }
                }

                string purchaseAgentSQL = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(selCMD);
                if (purchaseAgentSQL.Length > 0)
                {
                    if (sqlCriteria.Length == 0)
                    {
                        sqlSelect = sqlSelect + " WHERE " + purchaseAgentSQL;
                    }
                    else
                    {
                        sqlSelect = sqlSelect + " AND " + purchaseAgentSQL;
                    }
                }

                // The user filter is built against the master alias, as LoadAPDNData builds it
                // against its own outer alias.
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, masterPrefix);
                // Same WHERE and AND joining rules as in LoadAPDNData.
                if (sqlCriteria.Length == 0 && purchaseAgentSQL.Length == 0 && filteredByUserSQL.Length > 0)
                {
                    sqlSelect = sqlSelect + " WHERE " + filteredByUserSQL;
                }
                else if (filteredByUserSQL.Length > 0)
                {
                    sqlSelect = sqlSelect + " AND " + filteredByUserSQL;
                }
                selCMD.CommandText = sqlSelect;

                SqlDataAdapter selDA = new SqlDataAdapter(selCMD);
                DataTable dataTable = new DataTable(APDN_TABLE);

                conn.Open();
                selDA.Fill(dataTable);
                conn.Close();

                // When both keys were selected, rows are keyed by the detail key. A document
                // without lines gets a null detail key from the outer join, which is replaced by
                // its negated DocKey (DocKey 15 gives -15), so the key column holds no nulls. The
                // column selected as "A.DocKey" comes back named DocKey.
                if (hasDTLKeyCol == true && hasDocKeyCol == true)
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        if (row[DTLKEY_COL] == DBNull.Value)
                        {
                            row[DTLKEY_COL] = -CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                        }
                    }

                    // AcceptChanges keeps the filled-in keys from showing as pending edits.
                    dataTable.AcceptChanges();

                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[DTLKEY_COL] };
                }
                else if (hasDocKeyCol == true)
                {
                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                }

                return dataTable;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    try { conn.Close(); }
                    catch (Exception) { }
                }
            }

            return null;
        }

        /// <summary>
        /// Load Payments.
        /// </summary>
        /// <param name="docKey">An APDN docKey.</param>
        /// <returns>A Payment Table.</returns>
        public override DataTable LoadPayments(long docKey)
        {
            // The three reads share one transaction, and Commit follows all of them.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                DataTable table = new DataTable("Payments");

                table.Columns.Add("Type", typeof(string));
                table.Columns.Add(DOCNO_COL, typeof(string));
                table.Columns.Add("Description", typeof(string));
                table.Columns.Add(DOCDATE_COL, typeof(DateTime));
                table.Columns.Add(AMOUNT_COL, typeof(decimal));
                table.Columns.Add("DocKey", typeof(long));

                // Rows are appended in the order APPayment (PP), APCN (PC), ARAPContra (CT), each
                // tagged with its type code. A debit note with no knock-offs gives an empty table.
                FillPaymentRecord(table, "PP", LOADAPPAYMENT_SQL, docKey, dbSetting);
                FillPaymentRecord(table, "PC", LOADAPCN_SQL, docKey, dbSetting);
                FillPaymentRecord(table, "CT", LOADARAPCONTRA_SQL, docKey, dbSetting);

                dbSetting.Commit();

                // AcceptChanges marks the added rows unchanged, so the table is returned with no
                // pending changes.
                table.AcceptChanges();

                return table;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return null;
        }

        /// <summary>
        /// Copies by column position, not by name. outputRow[0] gets the type code and positions 1
        /// to 5 take the query's five columns in order, so the query and the table layout in
        /// LoadPayments must agree.
        /// </summary>
        private void FillPaymentRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting)
        {
            DataTable paymentTable = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));
            da.Fill(paymentTable);

            foreach (DataRow row in paymentTable.Rows)
            {
                DataRow outputRow = output.NewRow();
                outputRow[0] = docType;
                outputRow[1] = row[0];
                outputRow[2] = row[1];
                outputRow[3] = row[2];
                outputRow[4] = row[3];
                outputRow[5] = row[4];

                output.Rows.Add(outputRow);
            }
        }

        /// <summary>
        /// Load BadDebtRecoverys.
        /// </summary>
        /// <param name="docKey">An APDN docKey.</param>
        /// <returns>A Payment Table.</returns>
        public override DataTable LoadBadDebtRecoverys(long docKey)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                DataTable table = new DataTable("Payments");

                table.Columns.Add("Type", typeof(string));
                table.Columns.Add(DOCNO_COL, typeof(string));
                table.Columns.Add("Description", typeof(string));
                table.Columns.Add(DOCDATE_COL, typeof(DateTime));
                table.Columns.Add(AMOUNT_COL, typeof(decimal));
                table.Columns.Add("DocKey", typeof(long));
                table.Columns.Add("BadDebtRecoveryDocKey", typeof(long));
                table.Columns.Add("BadDebtRecoveryDocNo", typeof(string));

                // Same layout as LoadPayments plus the recovery journal DocKey and DocNo at
                // positions 6 and 7, filled in the same PP, PC, CT order; this table is also named
                // Payments.
                FillBadDebtRecoveryRecord(table, "PP", LOADAPBADDEBTRECOVERYWITHAPPAYMENT_SQL, docKey, dbSetting);
                FillBadDebtRecoveryRecord(table, "PC", LOADAPBADDEBTRECOVERYWITHAPCN_SQL, docKey, dbSetting);
                FillBadDebtRecoveryRecord(table, "CT", LOADAPBADDEBTRECOVERYWITHAPCONTRA_SQL, docKey, dbSetting);

                dbSetting.Commit();

                table.AcceptChanges();

                return table;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return null;
        }

        /// <summary>
        /// Positional copy like FillPaymentRecord, extended to the query's seven columns.
        /// </summary>
        private void FillBadDebtRecoveryRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting)
        {
            DataTable paymentTable = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));
            da.Fill(paymentTable);

            foreach (DataRow row in paymentTable.Rows)
            {
                DataRow outputRow = output.NewRow();
                outputRow[0] = docType;
                outputRow[1] = row[0];
                outputRow[2] = row[1];
                outputRow[3] = row[2];
                outputRow[4] = row[3];
                outputRow[5] = row[4];
                outputRow[6] = row[5];
                outputRow[7] = row[6];

                output.Rows.Add(outputRow);
            }
        }



        /// <summary>
        /// Get necessary information from master file about a creditor.
        /// </summary>
        /// <param name="accNo">Creditor account code.</param>
        /// <param name="docDate">A document date that is used to calculate creditor</param>
        /// <returns>A Creditor data.</returns>
        public override APDNCreditorData GetCreditorData(string accNo, DateTime docDate)
        {
            // Null and empty codes are rejected before any query, and a code with no Creditor row
            // throws APDNRecordNotFoundException.
            if (accNo == null) throw new ArgumentNullException("accNo");
            if (accNo.Length == 0) throw new ArgumentException("accNo cannot be empty", "accNo");

            DataRow row = myDBSetting.GetFirstDataRow(
                CREDITORDATA_SQL, new SqlParameter("@AccNo", accNo));
            if (row == null)
            {
                throw new APDNRecordNotFoundException(Localizer.GetString(APDNString.CreditorNotFound, accNo));
            }

            string companyName = row["CompanyName"].ToString();
            string address1 = row["Address1"].ToString();
            string address2 = row["Address2"].ToString();
            string address3 = row["Address3"].ToString();
            string address4 = row["Address4"].ToString();
            string currencyCode = row[CURRENCYCODE_COL].ToString();
            string displayTerm = row[DISPLAYTERM_COL].ToString();
            string purchaseAgent = row[PURCHASEAGENT_COL].ToString();

            // The rate is the bank sell rate for the creditor's currency on docDate, so the same
            // creditor can give different rates for different document dates.
            decimal currencyRate = Currency.Create(myDBSetting).GetBankSellRate(currencyCode, docDate);

            // The four address lines are passed in order as one array. Each value comes from
            // ToString, so a database null becomes an empty string.
            return new APDNCreditorData(
                companyName, new string[] { address1, address2, address3, address4 },
                currencyCode, currencyRate, displayTerm, purchaseAgent);
        }

        /// <summary>
        /// Get the debit note outstanding amount given the debit note note.
        /// </summary>
        /// <param name="docNo">A debit note number.</param>
        /// <returns>The debit note's amount.</returns>
        public override decimal GetOutstanding(string docNo)
        {
            if (docNo == null) throw new ArgumentNullException("docNo");
            if (docNo.Length == 0) throw new ArgumentException("docNo cannot be empty", "docNo");

            // Returns 0 when the lookup gives null; otherwise the value is cast straight to
            // decimal.
            decimal result = 0;
            object obj = myDBSetting.ExecuteScalar(
                "SELECT Outstanding FROM APDN WHERE DocNo=?", docNo);
            if (obj != null)
            {
                result = (decimal)obj;
            }
            return result;
        }

        /// <summary>
        /// Get the debit note outstanding amount given the debit note supplier's debit note number and creditor code.
        /// </summary>
        /// <param name="supplierDNNo">A debit note number.</param>
        /// <param name="creditor">A creditor code.</param>
        /// <returns>The debit note's amount.</returns>
        public override decimal GetOutstanding(string supplierDNNo, string creditor)
        {
            // Both parts of the key must be non-empty, and a null lookup again yields 0.
            if (supplierDNNo == null) throw new ArgumentNullException("supplierDNNo");
            if (supplierDNNo.Length == 0) throw new ArgumentException("supplierDNNo cannot be empty", "supplierDNNo");
            if (creditor == null) throw new ArgumentNullException("creditor");
            if (creditor.Length == 0) throw new ArgumentException("creditor cannot be empty", "creditor");

            decimal result = 0;
            object obj = myDBSetting.ExecuteScalar(
                "SELECT Outstanding FROM APDN WHERE SupplierDNNo=? AND CreditorCode=?", supplierDNNo, creditor);
            if (obj != null)
            {
                result = (decimal)obj;
            }
            return result;
        }

        protected override string GetCreditorCurrencyCode(string accNo)
        {
            if (accNo == null) throw new ArgumentNullException("accNo");
            if (accNo.Length == 0) throw new ArgumentException("accNo cannot be empty", "accNo");

            object obj = myDBSetting.ExecuteScalar(
                CREDITORCURRENCYCODE_SQL,
                new SqlParameter("@AccNo", accNo));
            // Unlike GetOutstanding, a creditor that is not found throws instead of returning a
            // default.
            if (obj == null)
            {
                throw new APDNRecordNotFoundException(Localizer.GetString(APDNString.CreditorNotFound, accNo));
            }

            return obj.ToString();
        }

        protected override DataTable GetAccCurrency(DBSetting dbSetting)
        {
            DataTable dataTable = dbSetting.GetDataTable(GLMASTCURRENCY_SQL, true);
            // The table is renamed GLMast after loading, whatever name GetDataTable gave it.
            dataTable.TableName = "GLMast";
            return dataTable;
        }

        protected override string GetCreditorCompanyName(string accNo)
        {
            // Same null, empty and not-found rules as GetCreditorCurrencyCode.
            if (accNo == null) throw new ArgumentNullException("accNo");
            if (accNo.Length == 0) throw new ArgumentException("accNo cannot be empty", "accNo");

            object obj = myDBSetting.ExecuteScalar(
                CREDITORNAME_SQL,
                new SqlParameter("@AccNo", accNo));
            if (obj == null)
            {
                throw new APDNRecordNotFoundException(Localizer.GetString(APDNString.CreditorNotFound, accNo));
            }

            return obj.ToString();
        }

        /// <summary>
        /// Retrieve APDN given APDN docNo.
        /// </summary>
        /// <param name="docNo">A APDN docNo.</param>
        /// <returns>A APDN entity.</returns>
        public override APDNEntity GetAPDN(string docNo)
        {
            // An unknown number becomes key 0, so the outcome rests on GetAPDN(long), which throws
            // when no master row has that key.
            return GetAPDN(GetDocKey(docNo));
        }

        /// <summary>
        /// Retrieve APDN given APDN supplierDNNo and creditorCode.
        /// </summary>
        /// <param name="supplierDNNo">The supplier's DN number.</param>
        /// <param name="creditorCode">A creditor's code.</param>
        /// <returns>An APDN entity.</returns>
        public override APDNEntity GetAPDN(string supplierDNNo, string creditorCode)
        {
            return GetAPDN(GetDocKey(supplierDNNo, creditorCode));
        }

        /// <summary>
        /// Delete APDN given docNo.
        /// </summary>
        /// <param name="docNo">An APDN docNo.</param>
        public override void DeleteAPDN(string docNo)
        {
            // Delegates by key, so every check and the delete itself happen in DeleteAPDN(long),
            // which first loads the document.
            DeleteAPDN(GetDocKey(docNo));
        }

        /// <summary>
        /// Delete APDN given supplierDNNo and creditorCode.
        /// </summary>
        /// <param name="supplierDNNo">The supplier's DN number.</param>
        /// <param name="creditorCode">A creditor's code.</param>
        public override void DeleteAPDN(string supplierDNNo, string creditorCode)
        {
            DeleteAPDN(GetDocKey(supplierDNNo, creditorCode));
        }

        public override GLTrans GetGLTrans(APDNEntity dn)
        {
            // Computes GL transactions through PostGL with false as the last argument, where
            // SaveAPDN and DeleteAPDN pass true. It passes no user ID and uses myDBSetting outside
            // any transaction.
            return PostGL(dn.Data, null, myDBSetting, false);
        }

        /// <summary>
        /// Returns false only when the master row is new or its creditor code differs from the
        /// original, and that creditor's IsActive is F. An unchanged creditor, a creditor with no
        /// row, or a null table all give true.
        /// </summary>
        private bool CheckInactiveAccNo(APDNEntity aDN)
        {
            if (aDN.APDNTable != null)
            {
                // The || short-circuits, so an Added row, which has no Original version, never
                // reaches the Original read. Equals compares the boxed column values.
                if ((aDN.APDNTable.Rows[0].RowState == DataRowState.Added) ||
                    !(aDN.APDNTable.Rows[0][CREDITORCODE_COL, DataRowVersion.Original].Equals(aDN.APDNTable.Rows[0][CREDITORCODE_COL, DataRowVersion.Current])))
                {
                    object obj = myDBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", aDN.CreditorCode);
                    if (obj != null)
                    {
                        if (obj.ToString() == "F")
                            return false;
                    }
                }
            }

            return true;
        }

        public override void CheckChangeTaxTrans(APDNEntity aDN)
        {
            // Runs the same tax-audit confirmation as SaveAPDN, callable on its own without
            // saving; a refusal throws AbortException.
            TaxTransAudit taxTransAudit = GetTaxTrans(aDN.Data, myDBSetting).GetTaxTransAudit();
            DataTable dtTaxAudit = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = taxTransAudit.TaxTransSeverity;
            if ((dtTaxAudit != null) && (dtTaxAudit.Rows.Count > 0))
            {
                if (DoConfirmChangeTaxTransFormEvent(myDBSetting, dtTaxAudit, taxTransSeverity) == false)
                    throw new AbortException();
            }
        }

        public override TaxSupplyPurchase GetTaxTypeSupplyPurchase(string taxCode)
        {
            // Purchase is the default and is kept when the tax type is not found; only a stored S
            // yields Supply.
            TaxSupplyPurchase result = TaxSupplyPurchase.Purchase;

            object obj = myDBSetting.ExecuteScalar("Select SupplyPurchase From TaxType Where TaxType = ?", taxCode);
            if (obj != null)
            {
                if (obj.ToString() == "S")
                    result = TaxSupplyPurchase.Supply;
                else
                    result = TaxSupplyPurchase.Purchase;
            }

            return result;
        }

        #endregion
    }
}
