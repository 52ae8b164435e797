/*
 * Stores and retrieves AP invoices in SQL Server for the APInvoiceDataAccess base class. That base
 * class supplies the table and column names, the posting helpers (GL, tax, audit log, journal
 * entries) and the fiscal-year, settings and user-filter objects used here. A single invoice
 * travels as a DataSet holding a header table and a detail table; it is read with parameterised
 * SELECTs, written back through data adapters whose commands SqlCommandBuilder derives from SELECT
 * * queries, and wrapped as an APInvoiceEntity. Save and delete run their validations first, then
 * open one transaction from the shared DBSetting, run the document's script hooks, post the linked
 * ledger, tax and audit records, write the rows and commit. Other members list invoices with
 * caller filters, list the documents knocked off against an invoice, and read creditor and
 * outstanding-amount details.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.ARAP.APInvoice.Exceptions;

namespace CYDETOR.TelroNex.ARAP.APInvoice {
    /// <summary>
    /// AP Invoice Data Access using Sql Server as storage media
    /// </summary>
    internal class SqlAPInvoiceDataAccess : APInvoiceDataAccess {
        /// <summary>
        /// Connection settings given to the constructor. Every query and transaction in this class
        /// starts from it, and created or loaded entities are handed this setting rather than a
        /// transaction.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// SELECT * over whole tables, used only for its shape. NewAPInvoice reads the table layout
        /// from it, and save and delete give it to SqlCommandBuilder, which derives the INSERT,
        /// UPDATE and DELETE commands the adapters run.
        /// </summary>
        private const string SAVEAPINVOICE_SQL = "SELECT * FROM APInvoice";
        private const string SAVEAPINVOICEDTL_SQL = "SELECT * FROM APInvoiceDTL";

        private const string LOADAPINVOICE_SQL = "SELECT * FROM APInvoice WHERE DocKey=@DocKey";
        private const string LOADAPINVOICEDTL_SQL = "SELECT * FROM APInvoiceDTL WHERE DocKey=@DocKey";

        private SqlCommand CreateCommand(DBSetting dbSetting, string sql, long docKey) {
            SqlCommand cmd = dbSetting.CreateCommand(sql);
            cmd.Parameters.AddWithValue("@DocKey", docKey);
            return cmd;
        }

        /// <summary>
        /// Column order matters here because GetCreditorData reads the result by position, from
        /// CompanyName at index 0 to PurchaseAgent at index 7.
        /// </summary>
        private const string CREDITORDATA_SQL =
            "SELECT CompanyName, Address1, Address2, Address3, Address4, CurrencyCode, DisplayTerm, " +
            "PurchaseAgent " +
            "FROM Creditor WHERE AccNo=@AccNo";

        /// <summary>
        /// Returns only leaf GL accounts, meaning accounts that appear as no other account's
        /// ParentAccNo. Of those, it keeps the ones whose SpecialAccType is null, empty or 'SFA',
        /// each with its currency code.
        /// </summary>
        private const string GLMASTCURRENCY_SQL =
            "SELECT AccNo, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA')))";

        /// <summary>
        /// Single-value creditor lookups; GetCreditorCompanyName and GetCreditorCurrencyCode treat
        /// a missing result as an unknown account.
        /// </summary>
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
        /// Works like the knock-off lookups but keeps only rows linked through ARAPBadDebtRecovery
        /// to a journal entry whose Cancelled column is 'F'. The amount is taken from the knock-off
        /// row, and the journal's DocKey and DocNo are added as the sixth and seventh columns.
        /// </summary>
        private const string LOADAPBADDEBTRECOVERYWITHAPPAYMENT_SQL =
            "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM APPayment a,APPaymentKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";

        private const string LOADAPBADDEBTRECOVERYWITHAPCN_SQL =
            "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM APCN a,APCNKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";

        private const string LOADAPBADDEBTRECOVERYWITHAPCONTRA_SQL =
            "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM ARAPContra a,APContraKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";

        /// <summary>
        /// Get DocKey of the giving DocNo
        /// </summary>
        /// <param name="docNo">AP Invoice Document to get</param>
        /// <returns>DocKey, or 0 if DocNo cannot be found</returns>
        protected override long GetDocKey(string docNo) {
            // ExecuteScalar yields null when no invoice has this DocNo, and that maps to 0. The
            // string overloads of GetAPInvoice and DeleteAPInvoice pass the result straight on as
            // a key.
            object result = myDBSetting.ExecuteScalar("SELECT DocKey FROM APInvoice WHERE DocNo=?", docNo);
            if (result == null)
                return 0;
            else
                return CYDETOR.Data.Convert.ToInt64(result);
        }

        /// <summary>
        /// Get DocKey of the giving supplierInvoiceNo and creditorCode
        /// </summary>
        /// <param name="supplierInvoiceNo">Supplier Invoice Number</param>
        /// <param name="creditorCode">Creditor Code</param>
        /// <returns>DocKey, or 0 if DocNo cannot be found</returns>
        protected override long GetDocKey(string supplierInvoiceNo, string creditorCode) {
            // The invoice is found by the pair of supplier invoice number and creditor code
            // together. The DocKey found is returned, or 0 when nothing matches.
            object result = myDBSetting.ExecuteScalar("SELECT DocKey FROM APInvoice WHERE SupplierInvoiceNo=? AND CreditorCode=?", supplierInvoiceNo, creditorCode);
            if (result == null)
                return 0;
            else
                return CYDETOR.Data.Convert.ToInt64(result);
        }

        /// <summary>
        /// Initailize SQL data access, must pass in a DBSetting
        /// </summary>
        /// <param name="dbSetting">DBSetting to use</param>
        public SqlAPInvoiceDataAccess(DBSetting dbSetting) {
            // A null setting is rejected at construction, so the other members use myDBSetting
            // without checking it.
            if (dbSetting == null)
                throw new ArgumentNullException("setting");
            this.myDBSetting = dbSetting;
        }


        /// <summary>
        /// Create a new AP Invoice entity, it only create the data structure, it is not save in any storage media (RAM only)
        /// </summary>
        /// <returns>The newly created APInvoiceEntity</returns>
        public override APInvoiceEntity NewAPInvoice() {
            // This transaction only covers the schema reads and is committed before the UDF
            // defaults, the new record and the entity are set up on the untransacted setting. The
            // finally ends it on every path.
            CYDETOR.Data.DBSetting setting = myDBSetting.StartTransaction();
            try {
                SqlCommand cmd_SaveInvoice = setting.CreateCommand(SAVEAPINVOICE_SQL);
                SqlCommand cmd_SaveInvoiceDtl = setting.CreateCommand(SAVEAPINVOICEDTL_SQL);
                SqlDataAdapter da_Invoice = new SqlDataAdapter(cmd_SaveInvoice);
                SqlDataAdapter da_InvoiceDtl = new SqlDataAdapter(cmd_SaveInvoiceDtl);
                // Both tables go into one DataSet named after the header table. FillSchema loads
                // columns and keys but no rows, so the tables are empty until AddNewRecord runs.
                DataSet ds = new DataSet(APINVOICE_TABLE);
                da_Invoice.FillSchema(ds, SchemaType.Source, APINVOICE_TABLE);
                da_InvoiceDtl.FillSchema(ds, SchemaType.Source, APINVOICEDTL_TABLE);
                setting.Commit();
                // Defaults for the user-defined fields of both tables are set before AddNewRecord
                // runs.
                CYDETOR.TelroNex.UDF.UDFUtil udf = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                udf.SetDefaultValue(APINVOICE_TABLE, ds.Tables[APINVOICE_TABLE]);
                udf.SetDefaultValue(APINVOICEDTL_TABLE, ds.Tables[APINVOICEDTL_TABLE]);

                AddNewRecord(ds, myDBSetting);

                APInvoiceEntity entity = new APInvoiceEntity(ds, myDBSetting);
                APInvoiceEventArgs args = new APInvoiceEventArgs(entity, myDBSetting);
                // The document script's OnNewDocument hook runs last, on the finished entity,
                // before it is returned to the caller.
                entity.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });
                return entity;
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                setting.EndTransaction();
            }
            // Reached only when DataError.HandleSqlException returns instead of throwing, in which
            // case the caller gets null.
            return null;
        }

        /// <summary>
        /// Load a AP Invoice entity from storage media
        /// </summary>
        /// <param name="docKey">Invoice's DocKey value</param>
        /// <returns>The AP Invoice entity</returns>
        public override APInvoiceEntity GetAPInvoice(long docKey) {
            CYDETOR.Data.DBSetting setting = myDBSetting.StartTransaction();
            try {
                // Header and lines are read inside one transaction. AddWithKey brings the primary
                // keys into the DataSet, and DataSet.Merge in SaveAPInvoice matches the saved
                // copy's rows back by those keys.
                SqlCommand cmd_LoadInvoice = CreateCommand(setting, LOADAPINVOICE_SQL, docKey);
                SqlCommand cmd_LoadInvoiceDtl = CreateCommand(setting, LOADAPINVOICEDTL_SQL, docKey);
                SqlDataAdapter da_Invoice = new SqlDataAdapter(cmd_LoadInvoice);
                SqlDataAdapter da_InvoiceDtl = new SqlDataAdapter(cmd_LoadInvoiceDtl);
                da_Invoice.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                da_InvoiceDtl.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                DataSet ds = new DataSet(APINVOICE_TABLE);
                int count = da_Invoice.Fill(ds, APINVOICE_TABLE);
                da_InvoiceDtl.Fill(ds, APINVOICEDTL_TABLE);
                // The lines are read first, but only a missing header counts as a missing invoice.
                // The not-found exception is not a SqlException, so it leaves through the finally
                // without a commit.
                if (count == 0)
                    throw new CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException(Localizer.GetString(APInvoiceString.APInvoiceRecordNotFound, docKey));
                CYDETOR.TelroNex.UDF.UDFUtil udf = new CYDETOR.TelroNex.UDF.UDFUtil(setting);
                udf.SetDefaultValue(APINVOICE_TABLE, ds.Tables[APINVOICE_TABLE]);
                udf.SetDefaultValue(APINVOICEDTL_TABLE, ds.Tables[APINVOICEDTL_TABLE]);

                setting.Commit();
                // The entity keeps myDBSetting rather than the transaction, because the
                // transaction ends in the finally straight after.
                return new APInvoiceEntity(ds, myDBSetting);
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                setting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Post the opening balance transactions of a AP Invoice entity for year end
        /// </summary>
        /// <param name="aInvoice">Invoice entity to post</param>
        /// <param name="endDate">Year end date</param>
        internal override void YearEndPostOBTrans(APInvoiceEntity aInvoice, DateTime endDate) {
            // Works on a copy of the entity's data, so nothing PostOBTrans changes in it reaches
            // the entity. If posting throws, the commit is skipped and the using block disposes
            // the setting.
            using (DBSetting setting = myDBSetting.StartTransaction()) {
                DataSet data = aInvoice.Data.Copy();
                PostOBTrans(data, setting, endDate);
                setting.Commit();
            }
        }

        /// <summary>
        /// Save a AP Invoice entity to the storage media
        /// </summary>
        /// <param name="aInvoice">Invoice entity to save</param>
        /// <param name="userID">UserID to audit save</param>
        public override void SaveAPInvoice(APInvoiceEntity aInvoice, string userID) {
            if (aInvoice == null)
                throw new ArgumentNullException("aInvoice");

            // Date checks run before any transaction is opened. The document date is checked
            // first, then the second date when present, then, below, the tax date when the tax
            // base currency is MYR; the last two pass false as the extra argument.
            myFiscalYear.CheckTransactionDate(aInvoice.DocDate, APINVOICE_TABLE, myDBSetting);
            if (aInvoice.DocDate2.HasValue) {
                myFiscalYear.CheckTransactionDate((DateTime)aInvoice.DocDate2, APINVOICE_TABLE, myDBSetting, false);
            }
            // The tax base currency comes from the registry, and an empty value falls back to the
            // local currency. The MYR branch therefore also applies when the registry lacks the
            // entry and the local currency is MYR.
            string taxBaseCurrencyCode = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0) //repair registry incomplete issue
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            if (taxBaseCurrencyCode == "MYR")
            {
                if (aInvoice.TaxDate.HasValue)
                {
                    myFiscalYear.CheckTransactionDate((DateTime)aInvoice.TaxDate, APINVOICE_TABLE, myDBSetting, false);
                }
            }
            // Fails only when the creditor is newly set on this invoice and is marked inactive, as
            // CheckInactiveAccNo decides.
            if (!CheckInactiveAccNo(aInvoice))
                throw new StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aInvoice.CreditorCode));
            
            // A cancelled invoice whose lines feed an active imported-goods CB record cannot be
            // saved. During year-end closing IsImportedGoods returns false, so this check lets it
            // through.
            if (aInvoice.Cancelled && IsImportedGoods(aInvoice.DocKey))
            {
                throw new ImportedGoodsNotAllowToCancelException();
            }

            // For an edited invoice the stored, original dates are checked as well, so both the
            // old and the new dates must pass the fiscal-year rules. A newly added row has no
            // original version and skips this block.
            if (aInvoice.APInvoiceTable.Rows[0].RowState == DataRowState.Modified)
            {
                myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aInvoice.APInvoiceTable.Rows[0][DOCDATE_COL, DataRowVersion.Original]), APINVOICE_TABLE, myDBSetting);
                if (aInvoice.APInvoiceTable.Rows[0][DOCDATE2_COL, DataRowVersion.Original] != System.DBNull.Value)
                {
                    myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aInvoice.APInvoiceTable.Rows[0][DOCDATE2_COL, DataRowVersion.Original]), APINVOICE_TABLE, myDBSetting, false);
                }
                if (taxBaseCurrencyCode == "MYR" && aInvoice.APInvoiceTable.Rows[0][TAXDATE_COL, DataRowVersion.Original] != System.DBNull.Value)
                {
                    myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aInvoice.APInvoiceTable.Rows[0][TAXDATE_COL, DataRowVersion.Original]), APINVOICE_TABLE, myDBSetting, false);
                }
            }

            // CheckCurrencyRate and the tax-transaction audit read the entity directly and still
            // run outside the transaction.
            CheckCurrencyRate(aInvoice, myDBSetting);

            // Builds the tax-transaction audit for the invoice's data. When the audit's detail
            // table has rows, DoConfirmChangeTaxTransFormEvent must return true, or the save
            // throws AbortException before any transaction starts.
            TaxTransAudit taxTransAudit = GetTaxTrans(aInvoice.Data, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAuditGridTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = taxTransAudit.TaxTransSeverity;
            if (taxTransAuditGridTable != null && taxTransAuditGridTable.Rows.Count > 0)
            {
                if (!DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditGridTable, taxTransSeverity))
                {
                    throw new AbortException();
                }
            }
            
            // The transaction count is checked first, then the counter is switched off for the
            // duration of the save and switched back on in the finally. The count itself is raised
            // only after the transaction has ended.
            TransactionControl.CheckTransactionCount(myDBSetting);
            TransactionControl.DisableTransactionCounter();

            CYDETOR.Data.DBSetting setting = myDBSetting.StartTransaction();
            try {
                // BeforeSave scripts get the transaction, so their own database work joins it. A
                // non-empty ErrorMessage throws with that message and myAbort throws with an empty
                // one, both before any data is written and leaving the transaction uncommitted.
                APInvoiceBeforeSaveEventArgs args = new APInvoiceBeforeSaveEventArgs(aInvoice, setting);
                aInvoice.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
                if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(args.ErrorMessage);
                if (args.myAbort)
                    throw new StandardApplicationException(String.Empty);

                // All posting and writing use this copy, so the entity's own DataSet stays as it
                // was until the commit succeeds and the copy is merged back.
                DataSet data = aInvoice.Data.Copy();

                // Read once inside the transaction; it decides below whether the three
                // journal-entry posts run.
                bool isMalaysiaTaxSystem = CYDETOR.Data.DBRegistry.Create(setting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());  

                // The steps run in a fixed order: rates are checked and EndUpdate runs with the
                // document number format before the integrity check. GL, audit log and tax
                // transactions are then posted from the copy, all before the rows themselves are
                // written.
                CheckToAccountRate(setting, data);
                EndUpdate(data, userID, aInvoice.DocNoFormat, setting);
                CheckIntegrity(data, setting);
                PostGL(data, userID, setting, true);
                PostAuditLog(data, setting);

                PostTaxTrans(data, setting);

                // The header is written before the lines. Each SqlCommandBuilder attaches itself
                // to its adapter on construction and supplies the insert, update and delete
                // commands derived from the SELECT * text.
                SqlCommand cmd99 = setting.CreateCommand(SAVEAPINVOICE_SQL);
                SqlCommand cmd2 = setting.CreateCommand(SAVEAPINVOICEDTL_SQL);
                SqlDataAdapter da99 = new SqlDataAdapter(cmd99);
                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                new SqlCommandBuilder(da99);
                new SqlCommandBuilder(da2);
                da99.Update(data, APINVOICE_TABLE);
                da2.Update(data, APINVOICEDTL_TABLE);

                // Removes the TempDocument entry kept under this invoice's DocKey now that the
                // invoice is stored.
                CYDETOR.TelroNex.Common.TempDocument.Create(setting).Delete(aInvoice.DocKey);

                if (isMalaysiaTaxSystem)
                {
                    // The ATMS and imported-services posts each receive their own document number
                    // format, while the customer-accounting post reuses ISJEDocNoFormat.
                    PostApprovedTollManufacturerScheme(data, userID, setting, aInvoice.ATMSJEDocNoFormat);
                    PostImportedServicesJE(data, userID, setting, aInvoice.ISJEDocNoFormat);
                    PostCustomerAccountingJE(data, userID, setting, aInvoice.ISJEDocNoFormat);
                }

                // The adapter update has already run, so the six journal reference columns are
                // written with a separate UPDATE. The values come from whatever the copy's header
                // row holds after the journal-entry steps above.
                setting.ExecuteNonQuery("UPDATE APInvoice SET ReferATMSJEDocKey=@ReferATMSJEDocKey, ReferATMSJEDocNo=@ReferATMSJEDocNo, ReferISJEDocKey=@ReferISJEDocKey, ReferISJEDocNo=@ReferISJEDocNo, ReferCAJEDocKey=@ReferCAJEDocKey, ReferCAJEDocNo=@ReferCAJEDocNo WHERE DocKey=@DocKey",
                new SqlParameter("@ReferATMSJEDocKey", data.Tables[APINVOICE_TABLE].Rows[0][REFERATMSJEDOCKEY_COL]),
                new SqlParameter("@ReferATMSJEDocNo", data.Tables[APINVOICE_TABLE].Rows[0][REFERATMSJEDOCNO_COL]),
                new SqlParameter("@ReferISJEDocKey", data.Tables[APINVOICE_TABLE].Rows[0][REFERISJEDOCKEY_COL]),
                new SqlParameter("@ReferISJEDocNo", data.Tables[APINVOICE_TABLE].Rows[0][REFERISJEDOCNO_COL]),
                new SqlParameter("@ReferCAJEDocKey", data.Tables[APINVOICE_TABLE].Rows[0][REFERCAJEDOCKEY_COL]),
                new SqlParameter("@ReferCAJEDocNo", data.Tables[APINVOICE_TABLE].Rows[0][REFERCAJEDOCNO_COL]),
                new SqlParameter("@DocKey", aInvoice.DocKey));

                // OnSave runs inside the transaction after all writes, so an exception from it
                // skips the commit.
                APInvoiceEventArgs args2 = new APInvoiceEventArgs(aInvoice, setting);
                aInvoice.ScriptObject.RunMethod("OnSave", new Type[] { args2.GetType() }, new object[] { args2 });

                // Only after the commit is the saved copy merged back and accepted, which leaves
                // the entity's rows Unchanged. AfterSave then receives the untransacted setting.
                setting.Commit();
                aInvoice.Data.Merge(data);
                aInvoice.Data.AcceptChanges();

                APInvoiceEventArgs args3 = new APInvoiceEventArgs(aInvoice, myDBSetting);
                aInvoice.ScriptObject.RunMethod("AfterSave", new Type[] { args3.GetType() }, new object[] { args3 });
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                // Runs on every path, so the counter is re-enabled even when validation inside the
                // transaction or the writing failed.
                setting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
            // Past invoices and year-to-date invoices do not raise the transaction count.
            if (!aInvoice.IsPastInvoice && !aInvoice.IsYTDInvoice)
            {
                TransactionControl.IncTransactionCount(myDBSetting);
            }
        }

        /// <summary>
        /// Delete a AP Invoice entity from the storage media
        /// </summary>
        /// <param name="docKey"></param>
        public override void DeleteAPInvoice(long docKey) {            
            // Loads the stored invoice first, so an unknown DocKey throws not-found before any
            // other check runs.
            APInvoiceEntity entity = GetAPInvoice(docKey);
            // Check Fiscal Year, Tax Date and Document Date
            myFiscalYear.CheckTransactionDate(entity.DocDate, APINVOICE_TABLE, myDBSetting);
            // The stored dates follow the same rules as in SaveAPInvoice: the second date when
            // present and, under an MYR tax base, the tax date, both with the extra false
            // argument.
            if (entity.DocDate2.HasValue){
                myFiscalYear.CheckTransactionDate((DateTime)entity.DocDate2, APINVOICE_TABLE, myDBSetting, false);
            }
            string taxBaseCurrencyCode = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0) //repair registry incomplete issue
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            if (taxBaseCurrencyCode == "MYR")
            {
                if (entity.TaxDate.HasValue)
                {
                    myFiscalYear.CheckTransactionDate((DateTime)entity.TaxDate, APINVOICE_TABLE, myDBSetting, false);
                }
            }

            // data is the entity's own DataSet, not a copy. The rows marked deleted below belong
            // to the entity, and the adapters write those deletions.
            DataSet data = entity.Data;
            // Deletion is refused when the invoice has a revaluation rate or any payment amount.
            // It is also refused when its bad debt record loaded with type "PB" is BDR (checked
            // only outside year-end closing), or when active imported-goods CB records exist.
            if (entity.APInvoiceTable.Rows[0]["RevalueRate"] != System.DBNull.Value)
                throw new CYDETOR.Application.AppException(Localizer.GetString(APInvoiceString.UnableDeleteAPIVRevalued));
            if (entity.PaymentAmt > 0)
                throw new CYDETOR.Application.AppException(Localizer.GetString(APInvoiceString.UnableDeleteAPIVHasPayment));
            if (YearEndClosing == false && CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtCommand.Create(myDBSetting).LoadAPBadDebt(entity.DocKey, "PB").BadDebtType == CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtType.BDR)
            {
                throw new CYDETOR.Application.AppException(Localizer.GetString(APInvoiceString.UnableDeleteAPIVHasBadDebtRelief));
            }
            if (IsImportedGoods(docKey))
            {
                throw new ImportedGoodsNotAllowToDeleteException();
            }

            // Builds the tax-transaction audit for this DocKey through GetRemovedTaxTrans. As in
            // save, any rows in it need confirmation, or the delete throws AbortException before
            // the transaction starts.
            TaxTransAudit taxTransAudit = GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAuditGridTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = taxTransAudit.TaxTransSeverity;

            if (taxTransAuditGridTable != null && taxTransAuditGridTable.Rows.Count > 0)
            {
                if (!DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditGridTable, taxTransSeverity))
                {
                    throw new AbortException();
                }
            }

            CYDETOR.Data.DBSetting setting = myDBSetting.StartTransaction();
            try {
                // When the registry's tax-type flag is on, each linked journal entry is deleted
                // first, inside the same transaction. Date checking is switched off around each
                // delete and re-enabled in finally, and AllowByPassTaxTransSeverity is set on each
                // command. A DBConcurrencyException from a delete is caught and ignored, so the
                // invoice delete continues.
                if (DBRegistry.Create(setting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()))
                {
                    #region JE
                    if (entity.ReferATMSJEDocKey != System.DBNull.Value)
                    {
                        myFiscalYear.DisableTransactionDateChecking();
                        try
                        {
                            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(setting);
                            jeCmd.AllowByPassTaxTransSeverity = true;
                            jeCmd.Delete(CYDETOR.Data.Convert.ToInt64(entity.ReferATMSJEDocKey));
                        }
                        catch (System.Data.DBConcurrencyException ex)
                        {
                        }
                        finally
                        {
                            myFiscalYear.EnableTransactionDateChecking();
                        }
                    }

                    if (entity.ReferISJEDocKey != System.DBNull.Value)
                    {
                        myFiscalYear.DisableTransactionDateChecking();
                        try {                            
                            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(setting);
                            jeCmd.AllowByPassTaxTransSeverity = true;
                            jeCmd.Delete(CYDETOR.Data.Convert.ToInt64(entity.ReferISJEDocKey));
                        }
                        catch (System.Data.DBConcurrencyException ex) 
                        {
                        }
                        finally {
                            myFiscalYear.EnableTransactionDateChecking();
                        }
                    }

                    if (entity.ReferCAJEDocKey != System.DBNull.Value)
                    {
                        myFiscalYear.DisableTransactionDateChecking();
                        try
                        {
                            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(setting);
                            jeCmd.AllowByPassTaxTransSeverity = true;
                            jeCmd.Delete(CYDETOR.Data.Convert.ToInt64(entity.ReferCAJEDocKey));
                        }
                        catch (System.Data.DBConcurrencyException ex)
                        {
                        }
                        finally
                        {
                            myFiscalYear.EnableTransactionDateChecking();
                        }
                    }         
                    #endregion                
                }

                // BeforeDelete can stop the delete: an error message throws
                // StandardApplicationException and myAbort throws AppException. Either way the
                // journal deletions above stay uncommitted.
                APInvoiceBeforeDeleteEventArgs args = new APInvoiceBeforeDeleteEventArgs(entity, setting);
                entity.ScriptObject.RunMethod("BeforeDelete", new Type[] { args.GetType() }, new object[] { args });
                if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(args.ErrorMessage);
                if (args.myAbort)
                    throw new CYDETOR.Application.AppException();

                // Runs while the rows are still current, before they are marked deleted.
                PostGLTrxIDTrash(data, setting);

                // Rows are marked deleted rather than removed, so the audit log, the GL post with
                // a null user, the tax post and the adapters below all see each row's original
                // values and produce DELETE statements.
                entity.APInvoiceTable.Rows[0].Delete();
                foreach (object row in entity.APInvoiceDTLTable.Rows)
                    ((DataRow)row).Delete();

                PostAuditLog(data, setting);
                PostGL(data, null, setting, true);

                PostTaxTrans(data, setting);

                // The lines are sent before the header, the reverse of the save order, so detail
                // rows go before the header they belong to.
                SqlCommand cmd2 = setting.CreateCommand(SAVEAPINVOICEDTL_SQL);
                SqlCommand cmd99 = setting.CreateCommand(SAVEAPINVOICE_SQL);
                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                SqlDataAdapter da99 = new SqlDataAdapter(cmd99);
                new SqlCommandBuilder(da2);
                new SqlCommandBuilder(da99);
                da2.Update(data, APINVOICEDTL_TABLE);
                da99.Update(data, APINVOICE_TABLE);

                // Removes the TempDocument entry for this DocKey inside the same transaction as
                // the delete.
                CYDETOR.TelroNex.Common.TempDocument.Create(setting).Delete(docKey);

                setting.Commit();

                // AfterDelete runs after the commit, with the untransacted setting, on the entity
                // whose rows are now marked deleted.
                APInvoiceEventArgs args2 = new APInvoiceEventArgs(entity, myDBSetting);
                entity.ScriptObject.RunMethod("AfterDelete", new Type[] { args2.GetType() }, new object[] { args2 });
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                setting.EndTransaction();
            }
        }

        /// <summary>
        /// Load a list of AP Invoices from storage media
        /// </summary>
        /// <param name="columns">Column names to retrieve</param>
        /// <param name="criteria">Criteria to filter data</param>
        /// <returns>A result set containing the retrieved data</returns>
        public override DataTable LoadAPInvoiceData(string[] columns, CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria) {
            // An empty column list returns null rather than an empty table, without touching the
            // database.
            if (columns.Length == 0)
                return null;

            // Joins the names with ", ", so {"DocNo", "CompanyName"} gives "DocNo, CompanyName".
            // The names are used exactly as given.
            StringBuilder colList = new StringBuilder();
            for (int i = 0; i < columns.Length; i++) {
                colList.Append(columns[i]);
                if (i != columns.Length - 1)
                    colList.Append(", ");
            }
            // Invoice rows joined with their creditor's CompanyName are wrapped in a derived table
            // named APInvoice, so columns and filters can name either by plain name. The inner
            // join leaves out invoices whose CreditorCode has no Creditor row.
            string sql =
                "SELECT " + colList.ToString() +
                    " FROM (SELECT A.*,B.CompanyName FROM APInvoice A,Creditor B WHERE A.CreditorCode=B.AccNo) AS APInvoice";

            // Uses its own connection built from the connection string, outside any DBSetting
            // transaction. The finally closes it if an exception left it open.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                // Filters are added in this order: search criteria in parentheses, then the
                // purchase-agent filter, then the per-user filter. For example, with no criteria,
                // an agent filter X and a user filter Y, the text ends " WHERE X AND Y". The
                // builders are given the command the query will run on.
                string filter = criteria == null ? "" : criteria.BuildSQL(cmd);
                if (filter.Length > 0)
                    sql += " WHERE (" + filter + ")";

                // add account type filter
                string accountTypeFilter = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd);
                if (accountTypeFilter.Length > 0)
                {
                    if (filter.Length == 0)
                        sql += " WHERE " + accountTypeFilter;
                    else
                        sql += " AND " + accountTypeFilter;
                }

                string filtersqb = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, APINVOICE_TABLE);
                // The user filter starts the WHERE when nothing precedes it, and is appended with
                // AND otherwise.
                if (filter.Length == 0 && accountTypeFilter.Length == 0 && filtersqb.Length > 0)
                {
                    sql += " WHERE " + filtersqb;
                }
                else if (filtersqb.Length > 0)
                {
                    sql += " AND " + filtersqb;
                }

                cmd.CommandText = sql;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // AddWithKey brings key information from the query into the filled table.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataTable dataTable = new DataTable(APINVOICE_TABLE);

                conn.Open();
                da.Fill(dataTable);
                conn.Close();

                // DocKey becomes the primary key so callers can find rows by key, which requires
                // DocKey to be among the requested columns.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                return dataTable;
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                if (conn.State == System.Data.ConnectionState.Open) {
                    try {
                        conn.Close();
                    }
                    catch (Exception exc) { }
                }
            }
            return null;
        }

        /// <summary>
        /// Load a list of AP Invoices from storage media join with Details
        /// </summary>
        /// <param name="columns">Column names to retrieve</param>
        /// <param name="masterPrefix">Master table's prefix to used in the column name</param>
        /// <param name="detailPrefix">Detail table's prefix to used in the column name</param>
        /// <param name="criteria">Criteria to filter data</param>
        /// <returns>A result set containing the retrieved data</returns>
        public override DataTable LoadAPInvoiceMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria) {
            // An empty column list returns null without a query, as in LoadAPInvoiceData.
            if (columns.Length == 0)
                return null;

            StringBuilder colList = new StringBuilder();
            bool hasDetailKey = false;
            bool hasInvoiceDocKey = false;
            String masterDocKeyColumn = masterPrefix + ".DocKey";

            // Columns starting with UDF_ are qualified with the master alias, so a user-defined
            // field name resolves to the header table's column. Other names are taken as given,
            // including any prefix they carry.
            for (int i = 0; i < columns.Length; i++) {
                if (columns[i].StartsWith("UDF_"))
                {
                    colList.Append(String.Format("{0}.{1}",masterPrefix, columns[i]));
                }
                else
                {
                    colList.Append(columns[i]);
                }
                if (i != columns.Length - 1)
                    colList.Append(", ");

                // Key detection uses exact matches: the detail key must equal DTLKEY_COL, and the
                // master key must take the form masterPrefix + ".DocKey", for example "A.DocKey"
                // when the prefix is A.
                if (columns[i] == DTLKEY_COL)
                    hasDetailKey = true;
                else if (columns[i] == masterDocKeyColumn)
                    hasInvoiceDocKey = true;
            }

            // DISTINCT with a LEFT OUTER JOIN returns one row per distinct combination of the
            // requested columns. An invoice with no lines still appears, with null detail columns.
            string sql =
                "SELECT DISTINCT " + colList.ToString() +
                              " FROM (SELECT A.*,B.CompanyName FROM APInvoice A,Creditor B WHERE A.CreditorCode=B.AccNo) AS " + masterPrefix +
                              " LEFT OUTER JOIN APInvoiceDTL " + detailPrefix + " ON " + masterPrefix + ".DocKey = " + detailPrefix + ".DocKey";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                String filter = criteria == null ? "" : criteria.BuildSQL(cmd);
                if (filter.Length > 0)
                    sql += " WHERE (" + filter + ")";
                // add account type filter
                string accountTypeFilter = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd);
                if (accountTypeFilter.Length > 0)
                {
                    if (filter.Length == 0)
                        sql += " WHERE " + accountTypeFilter;
                    else
                        sql += " AND " + accountTypeFilter;
                }

                // Uses the same WHERE/AND chaining as LoadAPInvoiceData, but here the per-user
                // filter is built for the alias "A".
                string filtersqb = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filter.Length == 0 && accountTypeFilter.Length == 0 && filtersqb.Length > 0)
                {
                    sql += " WHERE " + filtersqb;
                }
                else if (filtersqb.Length > 0)
                {
                    sql += " AND " + filtersqb;
                }

                cmd.CommandText = sql;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dataTable = new DataTable(APINVOICE_TABLE);

                conn.Open();
                da.Fill(dataTable);
                conn.Close();

                // Assign a dummy dtl key else the dataset primary key will not work, and connect the relationship to master dataset with exception.
                if (hasDetailKey && hasInvoiceDocKey) {
                    // Each line-less row gets DtlKey = -DocKey, so DocKey 57 gives -57.
                    // AcceptChanges then leaves these rows Unchanged, so the placeholders do not
                    // show as pending edits.
                    foreach (DataRow row in dataTable.Rows) {
                        if (row[DTLKEY_COL] == System.DBNull.Value)
                            row[DTLKEY_COL] = -CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    }
                    dataTable.AcceptChanges();
                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[DTLKEY_COL] };
                }
                else if (hasInvoiceDocKey) {
                    // Without the detail key, DocKey becomes the primary key; without the master
                    // key, no primary key is set.
                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                }
                return dataTable;
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                if (conn.State == System.Data.ConnectionState.Open) {
                    try {
                        conn.Close();
                    }
                    catch (Exception exc) { }
                }
            }
            return null;
        }

        //AP Invoice Payment List
        /// <summary>
        /// Load a list of Payments from storage media
        /// </summary>
        /// <param name="docKey">Invoice's DocKey value</param>
        /// <returns>A result set containing the payments</returns>
        public override DataTable LoadPayments(long docKey) {
            // Reads the three knock-off kinds inside one transaction and gathers them into one
            // table. Each row is tagged in Type with the code passed for its source, and
            // AcceptChanges leaves all rows Unchanged.
            CYDETOR.Data.DBSetting setting = myDBSetting.StartTransaction();
            try {
                #region Define Columns
                DataTable dtPayments = new DataTable("Payments");
                dtPayments.Columns.Add("Type", typeof(string));
                dtPayments.Columns.Add(DOCNO_COL, typeof(string));
                dtPayments.Columns.Add("Description", typeof(string));
                dtPayments.Columns.Add(DOCDATE_COL, typeof(DateTime));
                dtPayments.Columns.Add(AMOUNT_COL, typeof(decimal));
                dtPayments.Columns.Add("DocKey", typeof(long));
                #endregion
                FillPaymentRecord(dtPayments, "PP", LOADAPPAYMENT_SQL, docKey, setting);
                FillPaymentRecord(dtPayments, "PC", LOADAPCN_SQL, docKey, setting);
                FillPaymentRecord(dtPayments, "CT", LOADARAPCONTRA_SQL, docKey, setting);
                setting.Commit();
                dtPayments.AcceptChanges();
                return dtPayments;
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                setting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Copies values by position, so the output columns Type, DocNo, Description, DocDate,
        /// Amount and DocKey must match the query's column order shifted by one place.
        /// </summary>
        private void FillPaymentRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting) {
            DataTable table = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));
            da.Fill(table);
            foreach (DataRow sourceRow in table.Rows) {
                DataRow outputRow = output.NewRow();
                outputRow[0] = docType;
                outputRow[1] = sourceRow[0];
                outputRow[2] = sourceRow[1];
                outputRow[3] = sourceRow[2];
                outputRow[4] = sourceRow[3];
                outputRow[5] = sourceRow[4];
                output.Rows.Add(outputRow);
            }
        }
        /// <summary>
        /// Follows the same pattern as LoadPayments, with two extra columns for the key and number
        /// of the linked bad debt recovery journal entry.
        /// </summary>
        public override DataTable LoadBadDebtRecoverys(long docKey) {
            CYDETOR.Data.DBSetting setting = myDBSetting.StartTransaction();
            try {
                #region Define Columns
                DataTable dtPayments = new DataTable("Payments");
                dtPayments.Columns.Add("Type", typeof(string));
                dtPayments.Columns.Add(DOCNO_COL, typeof(string));
                dtPayments.Columns.Add("Description", typeof(string));
                dtPayments.Columns.Add(DOCDATE_COL, typeof(DateTime));
                dtPayments.Columns.Add(AMOUNT_COL, typeof(decimal));
                dtPayments.Columns.Add("DocKey", typeof(long));
                dtPayments.Columns.Add("BadDebtRecoveryDocKey", typeof(long));
                dtPayments.Columns.Add("BadDebtRecoveryDocNo", typeof(string));
                #endregion
                FillBadDebtRecoveryRecord(dtPayments, "PP", LOADAPBADDEBTRECOVERYWITHAPPAYMENT_SQL, docKey, setting);
                FillBadDebtRecoveryRecord(dtPayments, "PC", LOADAPBADDEBTRECOVERYWITHAPCN_SQL, docKey, setting);
                FillBadDebtRecoveryRecord(dtPayments, "CT", LOADAPBADDEBTRECOVERYWITHAPCONTRA_SQL, docKey, setting);
                setting.Commit();
                dtPayments.AcceptChanges();
                return dtPayments;
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                setting.EndTransaction();
            }
            return null;
        }
        /// <summary>
        /// Copies source columns 0 to 6 into output columns 1 to 7, behind the Type code, so the
        /// query's column order must match LoadBadDebtRecoverys' table.
        /// </summary>
        private void FillBadDebtRecoveryRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting) {
            DataTable table = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));
            da.Fill(table);
            foreach (DataRow sourceRow in table.Rows) {
                DataRow outputRow = output.NewRow();
                outputRow[0] = docType;
                outputRow[1] = sourceRow[0];
                outputRow[2] = sourceRow[1];
                outputRow[3] = sourceRow[2];
                outputRow[4] = sourceRow[3];
                outputRow[5] = sourceRow[4];
                outputRow[6] = sourceRow[5];
                outputRow[7] = sourceRow[6];
                output.Rows.Add(outputRow);
            }
        }


        /// <summary>
        /// Gets the currency code of the specified creditor account
        /// </summary>
        /// <param name="accNo">Creditor Account number to get</param>
        /// <returns>Creditor currency</returns>
        protected override string GetCreditorCurrencyCode(string accNo) {
            // A null or empty account is rejected before any query. An unknown account throws
            // not-found inside the transaction, which the finally then ends without a commit.
            if (accNo == null)
                throw new ArgumentNullException("accNo");
            if (accNo.Length == 0)
                throw new ArgumentException("accNo cannot be empty", "accNo");

            CYDETOR.Data.DBSetting setting = myDBSetting.StartTransaction();
            try {
                SqlCommand cmd_GetCurrency = setting.CreateCommand(CREDITORCURRENCYCODE_SQL);
                cmd_GetCurrency.Parameters.AddWithValue("@AccNo", accNo);
                object result = cmd_GetCurrency.ExecuteScalar();
                if (result == null)
                    throw new TelroNex.ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException(Localizer.GetString(APInvoiceString.CreditorRecordNotFound, accNo));
                setting.Commit();
                return result.ToString();
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                setting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Read local base currency codes of General Ledger Accounts into a DataTable.
        /// </summary>
        /// <param name="dbSetting">Database from which the account list be read</param>
        /// <returns>List of GL accounts and their currency codes</returns>
        protected override DataTable GetAccCurrency(DBSetting dbSetting) {
            // The table is renamed GLMast so callers can find it by that name.
            DataTable table = dbSetting.GetDataTable(GLMASTCURRENCY_SQL, true);
            table.TableName = "GLMast";
            return table;
        }

        /// <summary>
        /// get creditor company name
        /// </summary>
        /// <param name="accNo">creditor code</param>
        /// <returns>creditor company name</returns>
        protected override string GetCreditorCompanyName(string accNo) {
            // Runs without a transaction; an unknown account throws not-found.
            if (accNo == null)
                throw new ArgumentNullException("accNo");
            if (accNo.Length == 0)
                throw new ArgumentException("accNo cannot be empty", "accNo");

            object result = myDBSetting.ExecuteScalar(CREDITORNAME_SQL, new SqlParameter("@AccNo", accNo));
            if (result == null)
                throw new TelroNex.ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException(Localizer.GetString(APInvoiceString.CreditorRecordNotFound, accNo));
            return result.ToString();
        }

        /// <summary>
        /// Creates a new APInvoiceCreditorData object for the specified creditor account
        /// </summary>
        /// <param name="accNo">Creditor account to retrieve information from</param>
        /// <param name="docDate">Document date</param>
        /// <returns>APInvoiceCreditorData object containing information of the specified creditor account</returns>
        public override APInvoiceCreditorData GetCreditorData(string accNo, DateTime docDate) {
            if (accNo == null)
                throw new ArgumentNullException("accNo");
            if (accNo.Length == 0)
                throw new ArgumentException("accNo cannot be empty", "accNo");

            // Fields are read by position in CREDITORDATA_SQL's column order. A null column
            // becomes an empty string, because DBNull.ToString returns an empty string.
            DataRow row = myDBSetting.GetFirstDataRow(CREDITORDATA_SQL, new SqlParameter("@AccNo", accNo));
            if (row == null)
                throw new TelroNex.ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException(Localizer.GetString(APInvoiceString.CreditorRecordNotFound, accNo));

            string companyName = row[0].ToString();
            string address1 = row[1].ToString();
            string address2 = row[2].ToString();
            string address3 = row[3].ToString();
            string address4 = row[4].ToString();
            string currencyCode = row[5].ToString();
            string displayTerm = row[6].ToString();
            string purchaseAgent = row[7].ToString();

            // The rate is the bank sell rate for the creditor's currency on the document date.
            decimal currencyRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellRate(currencyCode, docDate);
            return new APInvoiceCreditorData(companyName, new string[] { address1, address2, address3, address4 }, currencyCode, currencyRate, displayTerm, purchaseAgent);
        }

        /// <summary>
        /// Gets outstanding amount of a AP Invoice with the specified doc no
        /// </summary>
        /// <param name="docNo">Document number to get</param>
        /// <returns>Outstanding amount</returns>
        public override decimal GetOutstanding(string docNo) {
            if (docNo == null)
                throw new ArgumentNullException("docNo");
            if (docNo.Length == 0)
                throw new ArgumentException("docNo cannot be empty", "docNo");

            // Returns 0 when no invoice has this DocNo; a value that is found is cast straight to
            // decimal.
            decimal outstanding = 0;
            object result = myDBSetting.ExecuteScalar("SELECT Outstanding FROM APInvoice WHERE DocNo=?", docNo);
            if (result != null)
                outstanding = (decimal)result;
            return outstanding;
        }

        /// <summary>
        /// Gets outstanding amount of a AP Invoice with the specified doc no and creditor
        /// </summary>
        /// <param name="supplierInvoiceNo">Supplier Invoice Number to get</param>
        /// <param name="creditor">Creditor code to get</param>
        /// <returns></returns>
        public override decimal GetOutstanding(string supplierInvoiceNo, string creditor) {
            // Both arguments must be non-null and non-empty. The amount comes from the invoice
            // matching both supplier number and creditor, or is 0 when none matches.
            if (supplierInvoiceNo == null)
                throw new ArgumentNullException("supplierInvoiceNo");
            if (supplierInvoiceNo.Length == 0)
                throw new ArgumentException("supplierInvoiceNo cannot be empty", "supplierInvoiceNo");

            if (creditor == null)
                throw new ArgumentNullException("creditor");
            if (creditor.Length == 0)
                throw new ArgumentException("creditor cannot be empty", "creditor");

            decimal outstanding = 0;
            object result = myDBSetting.ExecuteScalar("SELECT Outstanding FROM APInvoice WHERE SupplierInvoiceNo=? AND CreditorCode=?", supplierInvoiceNo, creditor);
            if (result != null)
                outstanding = (decimal)result;
            return outstanding;
        }

        /// <summary>
        /// Retrieves the AP Invoice entity with the specified document number
        /// </summary>
        /// <param name="docNo">Document number to retrieve</param>
        /// <returns>AP Invoice entity with the specified document number</returns>
        public override APInvoiceEntity GetAPInvoice(string docNo) {
            // Resolves the number to a key first; an unknown number yields 0, which is then loaded
            // like any other key.
            return this.GetAPInvoice(this.GetDocKey(docNo));
        }

        /// <summary>
        /// Retrieves the AP Invoice entity with the specified supplier invoice number and creditor account
        /// </summary>
        /// <param name="supplierInvoiceNo">Supplier Invoice Number to retrieve</param>
        /// <param name="creditorCode">Creditor account to retrieve</param>
        /// <returns>AP Invoice entity with the specified supplier invoice number and creditor account</returns>
        public override APInvoiceEntity GetAPInvoice(string supplierInvoiceNo, string creditorCode) {
            // Resolves the supplier number and creditor pair to a key through GetDocKey, then
            // loads by that key.
            return this.GetAPInvoice(this.GetDocKey(supplierInvoiceNo, creditorCode));
        }

        /// <summary>
        /// Deletes AP Invoice with the specified document number
        /// </summary>
        /// <param name="docNo">Document number to delete</param>
        public override void DeleteAPInvoice(string docNo) {
            // Goes through the key overload, so every check and hook of the key-based delete
            // applies.
            this.DeleteAPInvoice(this.GetDocKey(docNo));
        }

        ///<summary>
        /// Deletes AP Invoice with the specified supplier invoice number and creditor account
        ///</summary>
        /// <param name="supplierInvoiceNo">Supplier Invoice Number to delete</param>
        /// <param name="creditorCode">Creditor account to delete</param>
        public override void DeleteAPInvoice(string supplierInvoiceNo, string creditorCode) {
            this.DeleteAPInvoice(this.GetDocKey(supplierInvoiceNo, creditorCode));
        }

        /// <summary>
        /// Gets the GL entries that represents the specified AP Invoice
        /// </summary>
        /// <param name="invoice">AP Invoice entity to post</param>
        /// <returns>GL entries that represents the specified AP Invoice</returns>
        public override GLTrans GetGLTrans(APInvoiceEntity invoice) {
            // Uses the same PostGL as save and delete, on the entity's live data and the
            // untransacted setting. It passes no user and false as the last argument, where save
            // and delete pass true.
            return PostGL(invoice.Data, null, myDBSetting, false);
        }

      
        /// <summary>
        /// Check when Creditor code is a inactive account.
        /// </summary>
        /// <param name="aInvoice">APInvoiceEntity aInvoice</param>
        private bool CheckInactiveAccNo(APInvoiceEntity aInvoice)
        {
            // Returns true unless the creditor has to be checked and its IsActive reads "F". The
            // check is made only for a newly added header row or when the creditor code differs
            // from its original value. An unknown creditor, which gives a null result, also
            // passes.
            if (aInvoice.APInvoiceTable != null)
            {
                if (aInvoice.APInvoiceTable.Rows[0].RowState == DataRowState.Added || !aInvoice.APInvoiceTable.Rows[0][CREDITORCODE_COL, DataRowVersion.Original].Equals(aInvoice.APInvoiceTable.Rows[0][CREDITORCODE_COL, DataRowVersion.Current]))
                {
                    object obj = myDBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", aInvoice.CreditorCode);
                    if (obj != null && obj.ToString() == "F")
                        return false;
                }
            }
            return true;
        }

        public override void CheckChangeTaxTrans(APInvoiceEntity aInvoice)
        {

            // Runs the same tax-transaction audit and confirmation as SaveAPInvoice without saving
            // anything; a refusal throws AbortException.
            TaxTransAudit taxTransAudit = GetTaxTrans(aInvoice.Data, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAuditGridTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = taxTransAudit.TaxTransSeverity;
            if (taxTransAuditGridTable != null && taxTransAuditGridTable.Rows.Count > 0)
            {
                if (!DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditGridTable, taxTransSeverity))
                {
                    throw new AbortException();
                }
            }
        }

        /// <summary>
        /// Check invoice has imported goods CB
        /// </summary>
        /// <param name="docKey">DocKey</param>
        /// <returns>boollen</returns>
        private bool IsImportedGoods(long docKey)
        {
            // while year end allow ignore this
            if (YearEndClosing)
                return false;

            // Counts CB records with Cancelled = 'F' whose CBIGDTL lines have a SourceDtlKey equal
            // to a DtlKey of this invoice's lines, or to one of those lines' own SourceDtlKey
            // values. DocKey is passed twice for the two placeholders, and any count above zero
            // means true.
            return (int)myDBSetting.ExecuteScalar("select count(*) from CB Where DocKey In (Select DocKey From CBIGDTL Where SourceDtlKey In (Select DtlKey From APInvoiceDTL Where DocKey = ?) OR SourceDtlKey In (Select SourceDtlKey From APInvoiceDTL Where DocKey = ?)) AND Cancelled='F'", docKey, docKey) > 0;
        }
    }
}
