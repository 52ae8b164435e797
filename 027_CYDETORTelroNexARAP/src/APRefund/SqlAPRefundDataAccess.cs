/*
 * Loads, saves, cancels and deletes AP refund documents in SQL Server through ADO.NET data
 * adapters, and supplies the creditor, payment-method, bank-charge, gain/loss-account and
 * partial-refund lookups that the APRefundDataAccess base class calls. A refund is held as a
 * DataSet of header, detail, withholding-tax detail, knock-off and knock-off detail tables.
 * GetDocuments loads the APPayment and APCN documents that the knock-off rows point at into a
 * second DataSet. Save, cancel and delete each run in one transaction: load those documents, run
 * the script hook, apply knock-off changes, post to the ledgers, then write both DataSets through
 * SqlCommandBuilder adapters and commit. Search methods build SELECT text from caller-chosen
 * columns, search criteria and a per-user filter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tax;


namespace CYDETOR.TelroNex.ARAP.APRefund 
{
	/// <summary>
	/// Table and column names such as APREFUND_TABLE and KNOCKOFFDOCKEY_COL, and steps such as
	/// PostGL, UpdateKnockOff and EndUpdate, come from the APRefundDataAccess base class; this
	/// class supplies the SQL Server reads and writes around them.
	/// </summary>
	internal class SqlAPRefundDataAccess: APRefundDataAccess
	{
		/// <summary>
		/// Settings given to the constructor; each public method either starts its own transaction
		/// from them or uses them directly for a single lookup.
		/// </summary>
		private DBSetting myDBSetting;

        /// <summary>
        /// The SAVE queries select whole tables with no filter and are never filled as written:
        /// they give FillSchema the table shape and give SqlCommandBuilder the schema it needs to
        /// generate INSERT, UPDATE and DELETE commands. GetDocuments appends a WHERE clause before
        /// filling three of them.
        /// </summary>
        private const string SAVEAPREFUND_SQL = "SELECT * FROM APRefund";
        private const string SAVEAPREFUNDDTL_SQL = "SELECT * FROM APRefundDTL";
        private const string SAVEWITHHOLDINGTAXDOCDTL_SQL = "SELECT * FROM WithholdingTaxDocDTL";
        private const string SAVEAPREFUNDKNOCKOFF_SQL = "SELECT * FROM APRefundKnockOff";
        private const string SAVEAPREFUNDKNOCKOFFDETAIL_SQL = "SELECT * FROM APRefundKnockOffDetail";
        private const string SAVEAPPAYMENT_SQL = "SELECT * FROM APPayment";
        private const string SAVEAPCN_SQL = "SELECT * FROM APCN";
        private const string SAVEAPCNDTL_SQL = "SELECT * FROM APCNDTL";

        private const string LOADAPREFUND_SQL = "SELECT * FROM APRefund WHERE DocKey=@DocKey";
        private const string LOADAPREFUNDDTL_SQL = "SELECT * FROM APRefundDTL WHERE DocKey=@DocKey";
        /// <summary>
        /// The {0} placeholder is filled with String.Format before use; GetAPRefund passes PF, so
        /// only withholding-tax rows of that document type are loaded with the refund.
        /// </summary>
        private const string LOADWITHHOLDINGTAXDOCDTL_SQL = "SELECT * FROM WithholdingTaxDocDTL WHERE DocType = '{0}' AND DocKey=@DocKey";
        private const string LOADAPREFUNDKNOCKOFF_SQL = "SELECT * FROM APRefundKnockOff WHERE DocKey=@DocKey";
        /// <summary>
        /// APRefundKnockOffDetail is joined to APRefundKnockOff to reach the refund's DocKey; the
        /// unqualified DocKey only resolves because the detail table has no column of that name.
        /// </summary>
        private const string LOADAPREFUNDKNOCKOFFDETAIL_SQL = "SELECT A.* FROM APRefundKnockOffDetail A,APRefundKnockOff B WHERE A.KnockOffKey=B.KnockOffKey AND DocKey=@DocKey";

        private const string CREDITORDATA_SQL = "SELECT CompanyName, CurrencyCode FROM Creditor WHERE AccNo=@AccNo";
        private const string BANKCHARGEPERCENT_SQL = "SELECT BankChargePercent FROM PaymentMethod WHERE PaymentMethod=@PaymentMethod";
		/// <summary>
		/// FillRecord reads these columns by position: key, number, date, unapplied amount
		/// (PaymentAmt-KnockOffAmt), amount still open after refunds (also less RefundAmt), and a
		/// supplier number, which is an empty string for payments. Example: PaymentAmt 1000,
		/// KnockOffAmt 300, RefundAmt 200 gives 700 unapplied and 500 outstanding.
		/// </summary>
		private const string LOADAPPAYMENT_SQL = "SELECT DocKey, DocNo, DocDate, PaymentAmt-KnockOffAmt, PaymentAmt-KnockOffAmt-RefundAmt, '' FROM APPayment WHERE Cancelled='F' AND CreditorCode=@AccNo";
        /// <summary>
        /// Same positional layout for credit notes, with NetTotal in place of PaymentAmt and
        /// SupplierCNNo as the last column.
        /// </summary>
        private const string LOADAPCN_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal-KnockOffAmt, NetTotal-KnockOffAmt-RefundAmt, SupplierCNNo FROM APCN WHERE Cancelled='F' AND CreditorCode=@AccNo";

		/// <summary>
		/// The inner join to GLMast gives each payment method the currency of its bank account, so
		/// only methods whose bank account is a GLMast account are returned.
		/// </summary>
		private const string PAYMENTMETHODDATA_SQL = 
            "SELECT A.PaymentMethod, B.CurrencyCode, BankAccount, " +
            "BankChargeAccount, JournalType, NextChequeNo, MergeBankChargeTrans, BankChargeTaxBName, " +
            "BankChargeTaxBRNo, BankChargeTaxRegisterNo " +
			"FROM PaymentMethod A, GLMast B WHERE A.BankAccount=B.AccNo";
        /// <summary>
        /// Finds the foreign-currency gain and loss accounts through the creditor's currency;
        /// GAINLOSSACCDATA2_SQL below does the same through the currency of a GL account.
        /// </summary>
        private const string GAINLOSSACCDATA_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, Creditor B WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";
        private const string GAINLOSSACCDATA2_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, GLMast B WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";
        private const string CREDITORCURRENCYCODE_SQL = "SELECT CurrencyCode FROM Creditor WHERE AccNo=@AccNo";
        private const string CREDITORNAME_SQL = "SELECT CompanyName FROM Creditor WHERE AccNo=@AccNo";
        
        private SqlCommand CreateCommand(DBSetting dbSetting, string sql, long docKey)
        {
            SqlCommand command = dbSetting.CreateCommand(sql);
            command.Parameters.AddWithValue("@DocKey", docKey);
            return command;
        }

        /// <summary>
        /// Builds a SQL IN list: keys 5, 9 and 12 give "5, 9, 12" with no trailing separator. An
        /// empty list gives an empty string, and each caller checks Count first, because "IN ()"
        /// would not be valid SQL.
        /// </summary>
        private string ArrayToString(ArrayList list)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append(list[i]);
                if (i != list.Count - 1)
                    sb.Append(", ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns 0 when no refund has this number; GetAPRefund(string) and DeleteAPRefund(string)
        /// pass that 0 on unchanged.
        /// </summary>
        protected override long GetDocKey(string docNo)
        {
            object value = myDBSetting.ExecuteScalar("SELECT DocKey FROM APRefund WHERE DocNo=?", docNo);
            if (value == null)
                return 0;
            else
                return CYDETOR.Data.Convert.ToInt64(value);
        }
        /// <summary>
        /// Loads every APPayment and APCN document referenced by the refund's knock-off rows, plus
        /// the credit notes' detail rows, into one DataSet. UpdateKnockOff can then adjust their
        /// amounts, and the caller writes them back in the same transaction.
        /// </summary>
        private DataSet GetDocuments(APRefundEntity aRefund, DBSetting dbSetting)
        {
            DataTable knockofftable = aRefund.APRefundKnockOffTable;
            ArrayList payments = new ArrayList();
            ArrayList cns = new ArrayList();
            string docTypePP = "PP";
            string docTypePC = "PC";
            foreach (DataRow row in knockofftable.Rows)
            {
                // A deleted knock-off row only has its Original version. Reading that version
                // keeps a document that was dropped from the refund in the load, so the amount
                // knocked off against it can still be released.
                string docType = row[KNOCKOFFDOCTYPE_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                object docKey = row[KNOCKOFFDOCKEY_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current];
                // Each key is kept once, because the fill counts below are compared with the
                // number of distinct keys.
                if (docType == docTypePP) { if (!payments.Contains(docKey)) payments.Add(docKey); }
                else if (docType == docTypePC) { if (!cns.Contains(docKey)) cns.Add(docKey); }
            }
            string apPaymentSql = SAVEAPPAYMENT_SQL;
            string apCNSql = SAVEAPCN_SQL;
            string apCNDetailSql = SAVEAPCNDTL_SQL;
            if (payments.Count > 0)
            {
                string aList = ArrayToString(payments);
                // Cancelled payments are excluded. A knock-off that points at a cancelled or
                // missing payment therefore leaves the fill count short, and the check below
                // catches it.
                apPaymentSql += " WHERE Cancelled='F' AND DocKey IN (" + aList + ")";
            }
            if (cns.Count > 0)
            {
                string aList = ArrayToString(cns);
                apCNSql += " WHERE Cancelled='F' AND DocKey IN (" + aList + ")";
                // Credit-note detail rows are read for the same keys without a Cancelled filter,
                // and their count is not checked.
                apCNDetailSql += " WHERE DocKey IN (" + aList + ")";
            }
            DataSet documents = new DataSet(APREFUND_TABLE);
            // The reads run under a transaction started from the settings passed in. Save, cancel
            // and delete pass their own transaction settings here.
            DBSetting dbsetting = dbSetting.StartTransaction();
            try
            {
                SqlCommand apPaymentCommand = dbsetting.CreateCommand(apPaymentSql);
                SqlCommand apCNCommand = dbsetting.CreateCommand(apCNSql);
                SqlCommand apCNDetailCommand = dbsetting.CreateCommand(apCNDetailSql);

                SqlDataAdapter apPaymentAdapter = new SqlDataAdapter(apPaymentCommand);
                SqlDataAdapter apCNAdapter = new SqlDataAdapter(apCNCommand);
                SqlDataAdapter apCNDetailAdapter = new SqlDataAdapter(apCNDetailCommand);
                // AddWithKey brings in the primary keys, so the loaded rows can later be matched
                // by key and written back through SqlCommandBuilder.
                apPaymentAdapter.MissingSchemaAction = apCNAdapter.MissingSchemaAction = apCNDetailAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                int apPaymentFill = 0;
                int apCNFill = 0;
                // With no keys to load, only the schema is read. The table still exists for the
                // later Update calls and lookups, and the fill count stays 0, which matches the
                // count of 0 keys.
                if (payments.Count == 0)
                    apPaymentAdapter.FillSchema(documents, SchemaType.Source, APPAYMENT_TABLE);
                else
                    apPaymentFill = apPaymentAdapter.Fill(documents, APPAYMENT_TABLE);
                if (cns.Count == 0)
                {
                    apCNAdapter.FillSchema(documents, SchemaType.Source, APCN_TABLE);
                    apCNDetailAdapter.FillSchema(documents, SchemaType.Source, APCNDTL_TABLE);
                }
                else
                {
                    apCNFill = apCNAdapter.Fill(documents, APCN_TABLE);
                    apCNDetailAdapter.Fill(documents, APCNDTL_TABLE);
                }
                // Example: the knock-offs reference three distinct payments, but one of them is
                // cancelled, so apPaymentFill is 2 against a count of 3 and an AppException is
                // thrown before Commit.
                if (apPaymentFill != payments.Count)
                    throw new AppException(Localizer.GetString(APRefundString.SomeAPPaymentKnockedOffMissing));
                if (apCNFill != cns.Count)
                    throw new AppException(Localizer.GetString(APRefundString.SomeAPCNKnockedOffMissing));

                dbsetting.Commit();
                return documents;
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
            }
            // Reached only if HandleSqlException returns without throwing.
            return null;
        }


		public SqlAPRefundDataAccess(DBSetting dbSetting)
		{
			// Every method goes through these settings, so a null value is refused at construction
			// rather than at first use.
			if (dbSetting == null)
				throw new ArgumentNullException("setting");

			myDBSetting = dbSetting;
		}

        /// <summary>
        /// Builds an unsaved refund. FillSchema creates the five tables with their database columns
        /// and keys but no rows. Defaults and a starting record are added, and the entity is
        /// created and handed to the OnNewDocument script.
        /// </summary>
        public override APRefundEntity NewAPRefund()
        {
            DBSetting dbsetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand docCommand = dbsetting.CreateCommand(SAVEAPREFUND_SQL);
                SqlCommand docDtlCommand = dbsetting.CreateCommand(SAVEAPREFUNDDTL_SQL);
                SqlCommand docWithholdingTaxDocDtlCommand = dbsetting.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
                SqlCommand docKoCommand = dbsetting.CreateCommand(SAVEAPREFUNDKNOCKOFF_SQL);
                SqlCommand docKoDtlCommand = dbsetting.CreateCommand(SAVEAPREFUNDKNOCKOFFDETAIL_SQL);

                SqlDataAdapter docAdapter = new SqlDataAdapter(docCommand);
                SqlDataAdapter docDtlAdapter = new SqlDataAdapter(docDtlCommand);
                SqlDataAdapter docWithholdingTaxDocDtlAdapter = new SqlDataAdapter(docWithholdingTaxDocDtlCommand);
                SqlDataAdapter docKoAdapter = new SqlDataAdapter(docKoCommand);
                SqlDataAdapter docKoDtlAdapter = new SqlDataAdapter(docKoDtlCommand);
                DataSet ds = new DataSet(APREFUND_TABLE);

                docAdapter.FillSchema(ds, SchemaType.Source, APREFUND_TABLE);
                docDtlAdapter.FillSchema(ds, SchemaType.Source, APREFUNDDTL_TABLE);
                docWithholdingTaxDocDtlAdapter.FillSchema(ds, SchemaType.Source, WITHHOLDINGTAXDOCDTL_TABLE);
                docKoAdapter.FillSchema(ds, SchemaType.Source, APREFUNDKNOCKOFF_TABLE);
                docKoDtlAdapter.FillSchema(ds, SchemaType.Source, APREFUNDKNOCKOFFDETAIL_TABLE);

                // Only schema reads ran in the transaction, so it is committed before the
                // in-memory work that follows.
                dbsetting.Commit();

                // The knock-off table receives a string column for the referenced document number
                // when the database table has none. GetAPRefund adds and fills the same column, so
                // new and loaded refunds have the same shape.
                if (!ds.Tables[APREFUNDKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
                    ds.Tables[APREFUNDKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));

                CYDETOR.TelroNex.UDF.UDFUtil util = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                // User-defined-field defaults are set on the header and detail tables only, before
                // AddNewRecord adds the starting record to the DataSet.
                util.SetDefaultValue(APREFUND_TABLE, ds.Tables[APREFUND_TABLE]);
                util.SetDefaultValue(APREFUNDDTL_TABLE, ds.Tables[APREFUNDDTL_TABLE]);

                AddNewRecord(ds, myDBSetting);

                APRefundEntity result = new APRefundEntity(ds, myDBSetting);
                APRefundEventArgs args = new APRefundEventArgs(result, myDBSetting);
                // The script runs after the schema transaction has been committed, and its event
                // args carry myDBSetting rather than the transaction settings.
                result.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });

                return result;
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Fills all five tables for one DocKey in one transaction. Only the header's fill count
        /// decides whether the refund exists: with no header row, APRefundRecordNotFoundException
        /// is thrown after all five fills have run.
        /// </summary>
        public override APRefundEntity GetAPRefund(long docKey)
        {
            DBSetting dbsetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand docCommand = CreateCommand(dbsetting, LOADAPREFUND_SQL, docKey);
                SqlCommand docDtlCommand = CreateCommand(dbsetting, LOADAPREFUNDDTL_SQL, docKey);
                SqlCommand docWithholdingTaxDocDtlCommand = CreateCommand(dbsetting, String.Format(LOADWITHHOLDINGTAXDOCDTL_SQL, "PF"), docKey);
                SqlCommand docKoCommand = CreateCommand(dbsetting, LOADAPREFUNDKNOCKOFF_SQL, docKey);
                SqlCommand docKoDtlCommand = CreateCommand(dbsetting, LOADAPREFUNDKNOCKOFFDETAIL_SQL, docKey);

                SqlDataAdapter docAdapter = new SqlDataAdapter(docCommand);
                SqlDataAdapter docDtlAdapter = new SqlDataAdapter(docDtlCommand);
                SqlDataAdapter docWithholdingTaxDocDtlAdapter = new SqlDataAdapter(docWithholdingTaxDocDtlCommand);
                SqlDataAdapter docKoAdapter = new SqlDataAdapter(docKoCommand);
                SqlDataAdapter docKoDtlAdapter = new SqlDataAdapter(docKoDtlCommand);
                // Four of the adapters add primary keys, so Merge and the later command builders
                // can match those tables' rows by key.
                docAdapter.MissingSchemaAction = docDtlAdapter.MissingSchemaAction = docWithholdingTaxDocDtlAdapter.MissingSchemaAction = docKoAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataSet ds = new DataSet(APREFUND_TABLE);

                int docFill = docAdapter.Fill(ds, APREFUND_TABLE);
                docDtlAdapter.Fill(ds, APREFUNDDTL_TABLE);
                docWithholdingTaxDocDtlAdapter.Fill(ds, WITHHOLDINGTAXDOCDTL_TABLE);
                docKoAdapter.Fill(ds, APREFUNDKNOCKOFF_TABLE);
                docKoDtlAdapter.Fill(ds, APREFUNDKNOCKOFFDETAIL_TABLE);
                if (docFill == 0)
                    throw new Exceptions.APRefundRecordNotFoundException(Localizer.GetString(APRefundString.APRefundRecordNotFound, docKey));

                // When the database has no such column, it is added, and each knock-off row gets
                // the DocNo of the APPayment (type PP) or APCN (type PC) it references. A row of
                // another type, or one whose document is not found, keeps a null number.
                if (!ds.Tables[APREFUNDKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
                {
                    ds.Tables[APREFUNDKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
                    foreach (DataRow row in ds.Tables[APREFUNDKNOCKOFF_TABLE].Rows)
                    {
                        long adocKey = CYDETOR.Data.Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);
                        object docNo = null;
                        if (row[KNOCKOFFDOCTYPE_COL].ToString() == "PP") docNo = dbsetting.ExecuteScalar("Select DocNo From APPayment Where DocKey = ?", adocKey);
                        else if (row[KNOCKOFFDOCTYPE_COL].ToString() == "PC") docNo = dbsetting.ExecuteScalar("Select DocNo From APCN Where DocKey = ?", adocKey);
                        if (docNo != null)
                            row[KNOCKOFFDOCNO_COL] = docNo;
                    }
                    // AcceptChanges marks the rows Unchanged again, so the looked-up numbers are
                    // not taken as user edits when the refund is saved.
                    ds.Tables[APREFUNDKNOCKOFF_TABLE].AcceptChanges();
                }

                CYDETOR.TelroNex.UDF.UDFUtil util = new CYDETOR.TelroNex.UDF.UDFUtil(dbsetting);
                util.SetDefaultValue(APREFUND_TABLE, ds.Tables[APREFUND_TABLE]);
                util.SetDefaultValue(APREFUNDDTL_TABLE, ds.Tables[APREFUNDDTL_TABLE]);

                // Commit comes after the UDF defaults, so any reads UDFUtil makes use this
                // transaction's settings.
                dbsetting.Commit();

                // The entity receives myDBSetting, not the transaction that ends in the finally
                // block.
                return new APRefundEntity(ds, myDBSetting);
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Posts opening-balance transactions for the refund as at endDate. The referenced
        /// documents are read in the same transaction, and the posting gets a copy of the refund
        /// data, so aRefund.Data itself is not changed.
        /// </summary>
        internal override void YearEndPostOBTrans(APRefundEntity aRefund, DateTime endDate)
        {
            using (DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                DataSet documents = GetDocuments(aRefund, dbSetting);
                DataSet result = aRefund.Data.Copy();
                PostOBTrans(result, documents, dbSetting, endDate);
                dbSetting.Commit();
            }
        }

        /// <summary>
        /// Checks run before any transaction: null refund, fiscal-year dates, inactive creditor,
        /// cancel state, currency rate, tax changes and licence count. Everything that writes then
        /// runs in one transaction. A change from not cancelled to cancelled is passed to
        /// DoCancelAPRefund instead.
        /// </summary>
        public override void SaveAPRefund(APRefundEntity aRefund, string userID)
        {
            if (aRefund == null)
                throw new ArgumentNullException("aRefund");
            myFiscalYear.CheckTransactionDate(aRefund.DocDate, APREFUND_TABLE, myDBSetting, false);

            if(!CheckInactiveAccNo(aRefund))
            {
                throw new ContextException.StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aRefund.CreditorCode));
            }

            // Each cheque date must fall in an open period. A modified or deleted row also checks
            // its Original date, so a cheque cannot be moved out of, or removed from, a closed
            // period. A row that is still present checks its current date.
            foreach (DataRow row in aRefund.APRefundDTLTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Modified)
                {
                    object dt = row[RCHQDATE_COL, DataRowVersion.Original];
                    if (dt != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(dt), APREFUND_TABLE, myDBSetting, false);
                }
                if (row.RowState != DataRowState.Deleted)
                {
                    object dt = row[RCHQDATE_COL];
                    if (dt != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(dt), APREFUND_TABLE, myDBSetting, false);
                }
            }
            // Row 0 is taken as the single header row.
            DataRow mRow = aRefund.APRefundTable.Rows[0];
            if (mRow.RowState == DataRowState.Modified)
            {
                bool cancelled = CYDETOR.Data.Convert.TextToBoolean(mRow[CANCELLED_COL, DataRowVersion.Original]);
                // Example: Original Cancelled F and current T is a cancel, which is handed to
                // DoCancelAPRefund before any further check. Original T and current F is an
                // uncancel, which is refused once the header has a RevalueRate or any live
                // knock-off row is marked Revalue.
                if (aRefund.Cancelled != cancelled && aRefund.Cancelled)
                {
                    DoCancelAPRefund(aRefund, userID);
                    return;
                }
                else if (aRefund.Cancelled != cancelled && !aRefund.Cancelled)
                {
                    if (aRefund.APRefundTable.Rows[0]["RevalueRate"] != DBNull.Value)
                        throw new AppException(Localizer.GetString(APRefundString.UnableUncancelAPRefundRevalued));
                    foreach (DataRow row in aRefund.APRefundKnockOffTable.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["Revalue"]))
                            throw new AppException(Localizer.GetString(APRefundString.UnableUncancelAPRefundRevalued));
                    }
                }
            }

            // A modified header also checks its Original DocDate, so an existing refund cannot be
            // moved out of a closed period either.
            if (mRow.RowState == DataRowState.Modified)
            {
                myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(mRow["DocDate", DataRowVersion.Original]), APREFUND_TABLE, myDBSetting, false);
            }
            CheckCurrencyRate(aRefund, myDBSetting);
            // The tax transactions this save would change are listed. If there are any, the user
            // must confirm through DoConfirmChangeTaxTransFormEvent, or AbortException stops the
            // save before anything is written.
            TaxTransAudit taxTransAudit = GetTaxTrans(aRefund.Data, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAuditDtlTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0 &&
                !DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, severity))
                throw new ContextException.AbortException();

            // The licence count is checked before the transaction starts. The counter stays
            // disabled until the finally block re-enables it, and the count is raised once, after
            // the transaction has ended.
            TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myDBSetting);
            TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            DBSetting dbsetting = myDBSetting.StartTransaction();
            try
            {
                DataSet documents = GetDocuments(aRefund, dbsetting);
                APRefundBeforeSaveEventArgs scriptArgs = new APRefundBeforeSaveEventArgs(aRefund, dbsetting);
                aRefund.ScriptObject.RunMethod("BeforeSave", new Type[] { scriptArgs.GetType() }, new object[] { scriptArgs });
                // The BeforeSave script can veto the save: a non-empty ErrorMessage becomes the
                // exception text, and myAbort throws with an empty message.
                if (scriptArgs.ErrorMessage != null && scriptArgs.ErrorMessage.Length > 0)
                    throw new ContextException.StandardApplicationException(scriptArgs.ErrorMessage);
                if (scriptArgs.myAbort)
                    throw new ContextException.StandardApplicationException(string.Empty);

                // All changes are made on a copy, so the caller's entity stays as it was if any
                // later step throws. The copy is merged back only after Commit.
                DataSet result = aRefund.Data.Copy();
                // The order matters. Knock-off amounts are applied to the loaded documents first,
                // EndUpdate finalises the document, and CheckIntegrity then checks the refund
                // together with the documents before anything is posted.
                UpdateKnockOff(result, documents, userID, dbsetting);
                CheckToBankRate(result);
                EndUpdate(result, userID, aRefund.DocNoFormat, dbsetting);
                CheckIntegrity(result, documents, dbsetting);
                // When SetGainLossDate returns false, the transaction is rolled back and the
                // method returns from inside try. The finally block still ends the transaction and
                // re-enables the counter, but the transaction count is not raised.
                if (!SetGainLossDate(result, documents, dbsetting))
                {
                    dbsetting.Rollback();
                    return;
                }
                PostGL(result, documents, userID, dbsetting, true);
                PostAuditLog(result, dbsetting);
                PostTaxTrans(result, dbsetting);
                PostCashBook(result, userID, dbsetting);
                PostBankTrans(result, dbsetting);
                PostWithholdingTax(result, dbsetting);

                // Each SqlCommandBuilder generates its adapter's INSERT, UPDATE and DELETE
                // statements from these SELECT commands, so the builders must exist before the
                // Update calls below.
                SqlCommand docCommand = dbsetting.CreateCommand(SAVEAPREFUND_SQL);
                SqlCommand docDtlCommand = dbsetting.CreateCommand(SAVEAPREFUNDDTL_SQL);
                SqlCommand docWithholdingTaxDocDtlCommand = dbsetting.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
                SqlCommand docKnockOffCommand = dbsetting.CreateCommand(SAVEAPREFUNDKNOCKOFF_SQL);
                SqlCommand docKnockOffDtlCommand = dbsetting.CreateCommand(SAVEAPREFUNDKNOCKOFFDETAIL_SQL);
                SqlCommand apPaymentCommand = dbsetting.CreateCommand(SAVEAPPAYMENT_SQL);
                SqlCommand apCNCommand = dbsetting.CreateCommand(SAVEAPCN_SQL);
                SqlCommand apCNDetailCommand = dbsetting.CreateCommand(SAVEAPCNDTL_SQL);

                SqlDataAdapter docAdapter = new SqlDataAdapter(docCommand);
                SqlDataAdapter docDtlAdapter = new SqlDataAdapter(docDtlCommand);
                SqlDataAdapter docWithholdingTaxDocDtlAdapter = new SqlDataAdapter(docWithholdingTaxDocDtlCommand);
                SqlDataAdapter docKoAdapter = new SqlDataAdapter(docKnockOffCommand);
                SqlDataAdapter docKoDtlAdapter = new SqlDataAdapter(docKnockOffDtlCommand);
                SqlDataAdapter apPaymentAdapter = new SqlDataAdapter(apPaymentCommand);
                SqlDataAdapter apCNAdapter = new SqlDataAdapter(apCNCommand);
                SqlDataAdapter apCNDetailAdapter = new SqlDataAdapter(apCNDetailCommand);
                SqlCommandBuilder docBuilder = new SqlCommandBuilder(docAdapter);
                SqlCommandBuilder docDtlBuilder = new SqlCommandBuilder(docDtlAdapter);
                SqlCommandBuilder docWithholdingTaxDocDtlBuilder = new SqlCommandBuilder(docWithholdingTaxDocDtlAdapter);
                SqlCommandBuilder docKoBuilder = new SqlCommandBuilder(docKoAdapter);
                SqlCommandBuilder docKoDtlBuilder = new SqlCommandBuilder(docKoDtlAdapter);
                SqlCommandBuilder apPaymentBuilder = new SqlCommandBuilder(apPaymentAdapter);
                SqlCommandBuilder apCNBuilder = new SqlCommandBuilder(apCNAdapter);
                SqlCommandBuilder apCNDetailBuilder = new SqlCommandBuilder(apCNDetailAdapter);

                // The header is written before its detail, withholding-tax and knock-off rows, and
                // knock-off rows before knock-off detail, so new child rows find their parent
                // already inserted. The documents' changed amounts are written last.
                docAdapter.Update(result, APREFUND_TABLE);
                docDtlAdapter.Update(result, APREFUNDDTL_TABLE);
                docWithholdingTaxDocDtlAdapter.Update(result, WITHHOLDINGTAXDOCDTL_TABLE);
                docKoAdapter.Update(result, APREFUNDKNOCKOFF_TABLE);
                docKoDtlAdapter.Update(result, APREFUNDKNOCKOFFDETAIL_TABLE);
                apPaymentAdapter.Update(documents, APPAYMENT_TABLE);
                apCNAdapter.Update(documents, APCN_TABLE);
                apCNDetailAdapter.Update(documents, APCNDTL_TABLE);

                // Removes any temporary document stored under this DocKey, within the same
                // transaction.
                CYDETOR.TelroNex.Common.TempDocument.Create(dbsetting).Delete(aRefund.DocKey);

                APRefundEventArgs saveArgs = new APRefundEventArgs(aRefund, dbsetting);
                // OnSave runs before Commit, so an exception from the script reaches the finally
                // block without committing anything.
                aRefund.ScriptObject.RunMethod("OnSave", new Type[] { saveArgs.GetType() }, new object[] { saveArgs });

                dbsetting.Commit();

                // Knock-off detail rows are cleared before Merge, so the entity ends up with only
                // the result's knock-off detail rows. AcceptChanges then marks the whole entity as
                // saved.
                aRefund.APRefundKnockOffDetailTable.Rows.Clear();
                aRefund.Data.Merge(result);
                aRefund.Data.AcceptChanges();
                APRefundEventArgs afterSaveArgs = new APRefundEventArgs(aRefund, myDBSetting);
                // AfterSave runs after Commit with myDBSetting, so a failure in it cannot undo the
                // save.
                aRefund.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveArgs.GetType() }, new object[] { afterSaveArgs });
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
                TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
            // Past and YTD refunds are not added to the licensed transaction count.
            if (!aRefund.IsPastRefund && !aRefund.IsYTDRefund)
                CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
        }

        /// <summary>
        /// Cancels a saved refund. It is refused when the header or any live knock-off row has been
        /// revalued. Otherwise it runs the same currency, tax-confirmation and licence checks as a
        /// save, then releases every knock-off and reposts in one transaction.
        /// </summary>
        private void DoCancelAPRefund(APRefundEntity aRefund, string userID)
        {
            if (aRefund.APRefundTable.Rows[0]["RevalueRate"] != DBNull.Value)
                throw new AppException(Localizer.GetString(APRefundString.UnableCancelAPRefundRevalued));
            foreach (DataRow row in aRefund.APRefundKnockOffTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["Revalue"]))
                    throw new AppException(Localizer.GetString(APRefundString.UnableCancelAPRefundRevalued));
            }
            CheckCurrencyRate(aRefund, myDBSetting);

            TaxTransAudit taxTransAudit = GetTaxTrans(aRefund.Data, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAuditDtlTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0 &&
                !DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, severity))
                throw new ContextException.AbortException();

            TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myDBSetting);
            TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();

            DBSetting dbsetting = myDBSetting.StartTransaction();
            try
            {
                DataSet documents = GetDocuments(aRefund, dbsetting);
                APRefundBeforeSaveEventArgs scriptArgs = new APRefundBeforeSaveEventArgs(aRefund, dbsetting);
                // The cancel runs the BeforeCancel script with BeforeSave-style event args, and
                // applies the same veto rules as a save.
                aRefund.ScriptObject.RunMethod("BeforeCancel", new Type[] { scriptArgs.GetType() }, new object[] { scriptArgs });
                if (scriptArgs.ErrorMessage != null && scriptArgs.ErrorMessage.Length > 0)
                    throw new ContextException.StandardApplicationException(scriptArgs.ErrorMessage);
                if (scriptArgs.myAbort)
                    throw new ContextException.StandardApplicationException(string.Empty);

                DataSet result = aRefund.Data.Copy();
                // Every knock-off row is deleted in the copy and the header's KnockOffAmt is set
                // to 0 before UpdateKnockOff runs with the loaded documents.
                foreach (DataRow row in result.Tables[APREFUNDKNOCKOFF_TABLE].Rows)
                    row.Delete();
                result.Tables[APREFUND_TABLE].Rows[0]["KnockOffAmt"] = 0;

                UpdateKnockOff(result, documents, userID, dbsetting);
                EndUpdate(result, userID, aRefund.DocNoFormat, dbsetting);
                CheckIntegrity(result, documents, dbsetting);
                PostAuditLog(result, dbsetting);
                PostGL(result, documents, userID, dbsetting, true);
                PostTaxTrans(result, dbsetting);
                PostCashBook(result, userID, dbsetting);
                PostBankTrans(result, dbsetting);
                PostWithholdingTax(result, dbsetting);

                // The cancel writes only the documents, the two knock-off tables and the header;
                // detail and withholding-tax rows are not sent to the database here.
                SqlCommand apPaymentCommand = dbsetting.CreateCommand(SAVEAPPAYMENT_SQL);
                SqlCommand apCNCommand = dbsetting.CreateCommand(SAVEAPCN_SQL);
                SqlCommand apCNDetailCommand = dbsetting.CreateCommand(SAVEAPCNDTL_SQL);
                SqlCommand docKnockOffDtlCommand = dbsetting.CreateCommand(SAVEAPREFUNDKNOCKOFFDETAIL_SQL);
                SqlCommand docKnockOffCommand = dbsetting.CreateCommand(SAVEAPREFUNDKNOCKOFF_SQL);
                SqlCommand docCommand = dbsetting.CreateCommand(SAVEAPREFUND_SQL);

                SqlDataAdapter apPaymentAdapter = new SqlDataAdapter(apPaymentCommand);
                SqlDataAdapter apCNAdapter = new SqlDataAdapter(apCNCommand);
                SqlDataAdapter apCNDetailAdapter = new SqlDataAdapter(apCNDetailCommand);
                SqlDataAdapter docKoDtlAdapter = new SqlDataAdapter(docKnockOffDtlCommand);
                SqlDataAdapter docKoAdapter = new SqlDataAdapter(docKnockOffCommand);
                SqlDataAdapter docAdapter = new SqlDataAdapter(docCommand);
                SqlCommandBuilder apPaymentBuilder = new SqlCommandBuilder(apPaymentAdapter);
                SqlCommandBuilder apCNBuilder = new SqlCommandBuilder(apCNAdapter);
                SqlCommandBuilder apCNDetailBuilder = new SqlCommandBuilder(apCNDetailAdapter);
                SqlCommandBuilder docKoDtlBuilder = new SqlCommandBuilder(docKoDtlAdapter);
                SqlCommandBuilder docKoBuilder = new SqlCommandBuilder(docKoAdapter);
                SqlCommandBuilder docBuilder = new SqlCommandBuilder(docAdapter);

                // Documents come first, then children before parent (knock-off detail, knock-off,
                // header), so the deleted knock-off rows are removed before their header row is
                // updated.
                apPaymentAdapter.Update(documents, APPAYMENT_TABLE);
                apCNAdapter.Update(documents, APCN_TABLE);
                apCNDetailAdapter.Update(documents, APCNDTL_TABLE);
                docKoDtlAdapter.Update(result, APREFUNDKNOCKOFFDETAIL_TABLE);
                docKoAdapter.Update(result, APREFUNDKNOCKOFF_TABLE);
                docAdapter.Update(result, APREFUND_TABLE);

                CYDETOR.TelroNex.Common.TempDocument.Create(dbsetting).Delete(aRefund.DocKey);
                dbsetting.Commit();

                // After the merge, the entity's knock-off tables are emptied to match the
                // cancelled refund, then AcceptChanges marks it saved.
                aRefund.Data.Merge(result);
                aRefund.Data.Tables[APREFUNDKNOCKOFF_TABLE].Rows.Clear();
                aRefund.Data.Tables[APREFUNDKNOCKOFFDETAIL_TABLE].Rows.Clear();
                aRefund.Data.AcceptChanges();
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
                TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
            if (!aRefund.IsPastRefund && !aRefund.IsYTDRefund)
                CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
        }

		/// <summary>
		/// Deletes a stored refund by DocKey. The refund is reloaded, then put through fiscal-year,
		/// revaluation and tax-confirmation checks, and deleted in one transaction. Unlike save and
		/// cancel, this works on the loaded entity's own DataSet rather than a copy.
		/// </summary>
		public override void DeleteAPRefund(long docKey, string userID)
		{
			APRefundEntity aRefund = GetAPRefund(docKey);
            myFiscalYear.CheckTransactionDate(aRefund.DocDate, APREFUND_TABLE, myDBSetting, false);

            // The same cheque-date rule as in SaveAPRefund, applied to the rows as they were just
            // loaded.
            foreach (DataRow row in aRefund.APRefundDTLTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Modified)
                {
                    object dt = row[RCHQDATE_COL, DataRowVersion.Original];
                    if (dt != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(dt), APREFUND_TABLE, myDBSetting, false);
                }
                if (row.RowState != DataRowState.Deleted)
                {
                    object dt = row[RCHQDATE_COL];
                    if (dt != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(dt), APREFUND_TABLE, myDBSetting, false);
                }
            }

            if (aRefund.APRefundTable.Rows[0]["RevalueRate"] != DBNull.Value)
                throw new AppException(Localizer.GetString(APRefundString.UnableDeleteAPRefundRevalued));
            foreach (DataRow row in aRefund.APRefundKnockOffTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["Revalue"]))
                    throw new AppException(Localizer.GetString(APRefundString.UnableDeleteAPRefundRevalued));
            }
            
            // Tax changes are measured from the stored tax transactions of this DocKey, because
            // the whole document is being removed.
            TaxTransAudit taxTransAudit = GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAuditDtlTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0 &&
                !DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, severity))
                throw new ContextException.AbortException();

			// result is the entity's own DataSet, so the Delete calls on aRefund's tables below
			// are the changes that the adapters write.
			DataSet result = aRefund.Data;
            DBSetting dbsetting = myDBSetting.StartTransaction();
			try
			{
                DataSet documents = GetDocuments(aRefund, dbsetting);
                APRefundBeforeDeleteEventArgs scriptArgs = new APRefundBeforeDeleteEventArgs(aRefund, dbsetting);
                aRefund.ScriptObject.RunMethod("BeforeDelete", new Type[] { scriptArgs.GetType() }, new object[] { scriptArgs });
                if (scriptArgs.ErrorMessage != null && scriptArgs.ErrorMessage.Length > 0)
                    throw new ContextException.StandardApplicationException(scriptArgs.ErrorMessage);
                if (scriptArgs.myAbort)
                    throw new AppException();

                // Runs before any row is marked deleted, while the header and detail rows still
                // carry their current values.
                PostGLTrxIDTrash(result, dbsetting);

				// Knock-offs are deleted and applied to the documents through UpdateKnockOff
				// before the header and detail rows are deleted.
				foreach (DataRow row in aRefund.APRefundKnockOffTable.Rows)
					row.Delete();

				UpdateKnockOff(result, documents, userID, dbsetting);
				aRefund.APRefundTable.Rows[0].Delete();
				foreach (DataRow row in aRefund.APRefundDTLTable.Rows)
					row.Delete();

                PostAuditLog(result, dbsetting);
				PostGL(result, documents, userID, dbsetting, true);
                PostTaxTrans(result, dbsetting);
                PostCashBook(result, userID, dbsetting);
                PostBankTrans(result, dbsetting);
                PostWithholdingTax(result, dbsetting);

                SqlCommand apPaymentCommand = dbsetting.CreateCommand(SAVEAPPAYMENT_SQL);
                SqlCommand apCNCommand = dbsetting.CreateCommand(SAVEAPCN_SQL);
                SqlCommand apCNDetailCommand = dbsetting.CreateCommand(SAVEAPCNDTL_SQL);
                SqlCommand docKnockOffDtlCommand = dbsetting.CreateCommand(SAVEAPREFUNDKNOCKOFFDETAIL_SQL);
                SqlCommand docKnockOffCommand = dbsetting.CreateCommand(SAVEAPREFUNDKNOCKOFF_SQL);
                SqlCommand docWithholdingTaxDocDtlCommand = dbsetting.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
                SqlCommand docDtlCommand = dbsetting.CreateCommand(SAVEAPREFUNDDTL_SQL);
                SqlCommand docCommand = dbsetting.CreateCommand(SAVEAPREFUND_SQL);

                SqlDataAdapter apPaymentAdapter = new SqlDataAdapter(apPaymentCommand);
                SqlDataAdapter apCNAdapter = new SqlDataAdapter(apCNCommand);
                SqlDataAdapter apCNDetailAdapter = new SqlDataAdapter(apCNDetailCommand);
                SqlDataAdapter docKoDtlAdapter = new SqlDataAdapter(docKnockOffDtlCommand);
                SqlDataAdapter docKoAdapter = new SqlDataAdapter(docKnockOffCommand);
                SqlDataAdapter docWithholdingTaxDocDtlAdapter = new SqlDataAdapter(docWithholdingTaxDocDtlCommand);
                SqlDataAdapter docDtlAdapter = new SqlDataAdapter(docDtlCommand);
                SqlDataAdapter docAdapter = new SqlDataAdapter(docCommand);
                SqlCommandBuilder apPaymentBuilder = new SqlCommandBuilder(apPaymentAdapter);
                SqlCommandBuilder apCNBuilder = new SqlCommandBuilder(apCNAdapter);
                SqlCommandBuilder apCNDetailBuilder = new SqlCommandBuilder(apCNDetailAdapter);
                SqlCommandBuilder docKoDtlBuilder = new SqlCommandBuilder(docKoDtlAdapter);
                SqlCommandBuilder docKoBuilder = new SqlCommandBuilder(docKoAdapter);
                SqlCommandBuilder docWithholdingTaxDocDtlBuilder = new SqlCommandBuilder(docWithholdingTaxDocDtlAdapter);
                SqlCommandBuilder docDtlBuilder = new SqlCommandBuilder(docDtlAdapter);
                SqlCommandBuilder docBuilder = new SqlCommandBuilder(docAdapter);

                // Documents first, then children before parent, ending with the header, so
                // APRefund rows are deleted only after every dependent row.
                apPaymentAdapter.Update(documents, APPAYMENT_TABLE);
                apCNAdapter.Update(documents, APCN_TABLE);
                apCNDetailAdapter.Update(documents, APCNDTL_TABLE);
                docKoDtlAdapter.Update(result, APREFUNDKNOCKOFFDETAIL_TABLE);
                docKoAdapter.Update(result, APREFUNDKNOCKOFF_TABLE);
                docWithholdingTaxDocDtlAdapter.Update(result, WITHHOLDINGTAXDOCDTL_TABLE);
                docDtlAdapter.Update(result, APREFUNDDTL_TABLE);
                docAdapter.Update(result, APREFUND_TABLE);

                CYDETOR.TelroNex.Common.TempDocument.Create(dbsetting).Delete(docKey);
                dbsetting.Commit();

                APRefundEventArgs deleteArgs = new APRefundEventArgs(aRefund, myDBSetting);
                // AfterDelete runs after Commit, with myDBSetting.
                aRefund.ScriptObject.RunMethod("AfterDelete", new Type[] { deleteArgs.GetType() }, new object[] { deleteArgs });
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
            }		
		}

		/// <summary>
		/// Returns the requested columns for refunds joined with the creditor name and the project
		/// and department descriptions, filtered by criteria and the per-user filter. It returns
		/// null when no columns are requested. The pseudo-column BankCharge2 becomes the sum of the
		/// refund's detail BankCharge, or 0 when there is no detail.
		/// </summary>
		public override DataTable LoadAPRefundData(string[] columns, SearchCriteria criteria)
		{
			if (columns.Length == 0)
				return null;
			StringBuilder sb = new StringBuilder();
			for (int i=0; i<columns.Length; i++)
			{
				if (columns[i] == "BankCharge2")
				{
					sb.Append("(SELECT ISNULL(SUM(BankCharge), 0) FROM APRefundDTL WHERE DocKey=APRefund.DocKey) AS BankCharge2");
					if (i != columns.Length - 1)
						sb.Append(", ");
				}
				else
				{
					sb.Append(columns[i]);
					if (i != columns.Length - 1)
						sb.Append(", ");
				}
			}
            // The join sits in a derived table aliased APRefund, so the caller's columns and the
            // criteria can name CompanyName, ProjDesc and DeptDesc like refund columns, and the
            // BankCharge2 subquery can refer to APRefund.DocKey.
            String sql = "SELECT " + sb.ToString() + " FROM (SELECT A.*,B.CompanyName,C.Description AS ProjDesc,D.Description AS DeptDesc FROM APRefund A Left Outer Join Project C ON A.ProjNo = C.ProjNo Left Outer Join Dept D ON A.DeptNo = D.DeptNo,Creditor B WHERE A.CreditorCode=B.AccNo) AS APRefund";

			// Uses its own connection built from ConnectionString rather than a DBSetting
			// transaction, and opens it only around Fill.
			SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand command = new SqlCommand();
				command.Connection  = connection;
				string tempSearchCriteria = "";
				if (criteria != null)
				{
					// BuildSQL adds its parameters to this command, so this same command object
					// must be the one that runs the query.
					tempSearchCriteria = criteria.BuildSQL(command);
					if (tempSearchCriteria.Length>0)
						sql += " WHERE " + tempSearchCriteria;
				}
                string filterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, APREFUND_TABLE);
                // The user filter is joined with WHERE when the criteria produced nothing, and
                // with AND otherwise. Example: criteria X and filter Y give WHERE X AND Y; no
                // criteria and filter Y gives WHERE Y.
                if (tempSearchCriteria.Length == 0 && filterByUser.Length > 0)
                    sql += " WHERE " + filterByUser;
                else if (filterByUser.Length>0)
                    sql += " AND " + filterByUser;

                command.CommandText = sql;
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				DataTable dataTable = new DataTable(APREFUND_TABLE);
				
				connection.Open();
				adapter.Fill(dataTable);
				connection.Close();
                // The key is set on DocKey after Fill, so callers can find rows by DocKey.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] }; 

				return dataTable;
			}
			catch (SqlException err)
			{
				DataError.HandleSqlException(err);		
			}
			finally 
			{
				// Close is tried again only if the connection is still open, as after an exception
				// in Fill, and any error from it is ignored.
				if (connection.State == System.Data.ConnectionState.Open)
				{
					try {connection.Close();}
					catch (Exception){}
				}
			}
			return null;
		}

		/// <summary>
		/// Like LoadAPRefundData, but left-joins APRefundDTL under detailPrefix and applies
		/// DISTINCT. This gives one row per detail line, or one row with null detail values for a
		/// refund that has no detail.
		/// </summary>
		public override DataTable LoadAPRefundMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria)
		{
			if (columns.Length == 0)
				return null;
			StringBuilder sb = new StringBuilder();
			bool hasDtlKey = false;
            bool hasDocKey = false;
            string docKeyCol = masterPrefix + ".DocKey";
			for (int i=0; i<columns.Length; i++)
			{
				if (columns[i] == "BankCharge2")
				{
                    // BankCharge2 refers to masterPrefix.DocKey here, because the derived table
                    // takes the alias in masterPrefix.
                    sb.Append("(SELECT ISNULL(SUM(BankCharge), 0) FROM APRefundDTL WHERE DocKey=" + masterPrefix + ".DocKey) AS BankCharge2");
					if (i != columns.Length - 1)
						sb.Append(", ");
				}
				else
				{
                    // UDF_ columns are qualified with the master prefix, so they are read from the
                    // refund header side of the join.
                    if (columns[i].StartsWith("UDF_"))
                        sb.Append(String.Format("{0}.{1}", masterPrefix, columns[i]));
                    else
                        sb.Append(columns[i]);
                    if (i != columns.Length - 1)
						sb.Append(", ");
					// The key flags depend on exact names: DtlKey as passed, and DocKey only in
					// the form masterPrefix.DocKey.
					if (columns[i] == "DtlKey")
						hasDtlKey = true;
                    else if (columns[i] == docKeyCol)
                        hasDocKey = true;
				}
			}
            String sql = "SELECT DISTINCT " + sb.ToString() + " FROM (SELECT A.*,B.CompanyName,C.Description AS ProjDesc,D.Description AS DeptDesc FROM APRefund A Left Outer Join Project C ON A.ProjNo = C.ProjNo Left Outer Join Dept D ON A.DeptNo = D.DeptNo,Creditor B WHERE A.CreditorCode=B.AccNo) AS " + masterPrefix + " LEFT OUTER JOIN APRefundDTL " + detailPrefix + " ON " + masterPrefix + ".DocKey = " + detailPrefix + ".DocKey";

			SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand command = new SqlCommand();
				command.Connection  = connection;
				string tempSearchCriteria = "";
				if (criteria != null)
				{
					tempSearchCriteria = criteria.BuildSQL(command);
					if (tempSearchCriteria.Length>0)
						sql += " WHERE " + tempSearchCriteria;
				}
                string filterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (tempSearchCriteria.Length == 0 && filterByUser.Length > 0)
                    sql += " WHERE " + filterByUser;
                else if (filterByUser.Length > 0)
                    sql += " AND " + filterByUser;

                command.CommandText = sql;
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				DataTable dataTable = new DataTable(APREFUND_TABLE);
				
				connection.Open();
				adapter.Fill(dataTable);
				connection.Close();
				// When both keys are selected, a refund without detail lines gets a null DtlKey
				// from the outer join. That null is replaced by the negated DocKey (DocKey 42
				// gives DtlKey -42) so DtlKey can serve as the key, and AcceptChanges keeps these
				// values from appearing as edits.
				if (hasDtlKey && hasDocKey)
				{
					foreach (DataRow row in dataTable.Rows)
					{
						if (row["DtlKey"] == DBNull.Value)
							row["DtlKey"] = -CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
					}
					dataTable.AcceptChanges();
					dataTable.PrimaryKey = new DataColumn[] {dataTable.Columns["DtlKey"]};
				}
				else if (hasDocKey)
				{
					// With only DocKey selected, DocKey becomes the key. With neither selected,
					// the table has no key.
					dataTable.PrimaryKey = new DataColumn[] {dataTable.Columns["DocKey"]};
				}
				return dataTable;
			}
			catch (SqlException err)
			{
				DataError.HandleSqlException(err);		
			}
			finally 
			{
				if (connection.State == System.Data.ConnectionState.Open)
				{
					try {connection.Close();}
					catch (Exception){}
				}
			}
			return null;
		}

        /// <summary>
        /// Lists the payments and credit notes that a saved refund knocked off. Each row carries
        /// the document's date, number, unapplied and outstanding amounts, the amount refunded
        /// against it and the supplier number. Unlike GetDocuments, this reads cancelled documents
        /// too and keeps repeated keys.
        /// </summary>
        public override DataTable LoadPaidDocuments(long docKey)
        {
            DBSetting dbsetting = myDBSetting.StartTransaction();
            try
            {
                DataTable knockoff = new DataTable(APREFUNDKNOCKOFF_TABLE);
                SqlDataAdapter koAdapter = new SqlDataAdapter(CreateCommand(dbsetting, LOADAPREFUNDKNOCKOFF_SQL, docKey));
                koAdapter.Fill(knockoff);
                DataTable result = new DataTable("PaidDocuments");
                result.Columns.Add("Type", typeof(string));
                result.Columns.Add("DocDate", typeof(DateTime));
                result.Columns.Add("DocNo", typeof(string));
                result.Columns.Add("UnappliedAmt", typeof(decimal));
                result.Columns.Add("Outstanding", typeof(decimal));
                // FillPaidDocumentRecord fills these columns by position, so their order here must
                // match the indexes it uses.
                result.Columns.Add(XREFUNDAMT_COL, typeof(decimal));
                result.Columns.Add("DocKey", typeof(long));
                result.Columns.Add("SupplierDocNo", typeof(string));

                ArrayList payments = new ArrayList();
                ArrayList cns = new ArrayList();
                string docTypePP = "PP";
                string docTypePC = "PC";
                foreach (DataRow row in knockoff.Rows)
                {
                    string docType = row[KNOCKOFFDOCTYPE_COL].ToString();
                    if (docType == docTypePP) payments.Add(row[KNOCKOFFDOCKEY_COL]);
                    else if (docType == docTypePC) cns.Add(row[KNOCKOFFDOCKEY_COL]);
                }
                if (payments.Count > 0)
                {
                    // The SELECT order is DocKey, DocDate, DocNo, unapplied, outstanding and
                    // supplier number, which FillPaidDocumentRecord maps by index.
                    string sql = "SELECT DocKey, DocDate, DocNo, PaymentAmt-KnockOffAmt, PaymentAmt-KnockOffAmt-RefundAmt,'' FROM APPayment WHERE DocKey IN (" + ArrayToString(payments) + ")";
                    FillPaidDocumentRecord(result, knockoff, docTypePP, sql, dbsetting);
                }
                if (cns.Count > 0)
                {
                    string sql = "SELECT DocKey, DocDate, DocNo, NetTotal-KnockOffAmt, NetTotal-KnockOffAmt-RefundAmt,SupplierCNNo FROM APCN WHERE DocKey IN (" + ArrayToString(cns) + ")";
                    FillPaidDocumentRecord(result, knockoff, docTypePC, sql, dbsetting);
                }
                dbsetting.Commit();

                result.AcceptChanges();
                return result;
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
            }
            return null;
        }
        /// <summary>
        /// Maps each document row by position: SQL columns 1 to 4 go to output columns 1 to 4,
        /// DocKey goes to column 6, the supplier number to column 7, and the type to column 0. The
        /// refunded amount is the Amount of the first knock-off row whose KnockOffDocKey equals the
        /// document key.
        /// </summary>
        private void FillPaidDocumentRecord(DataTable output, DataTable knockOff, string docType, string sql, DBSetting dbSetting)
        {
            DataTable data = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(dbSetting.CreateCommand(sql));
            adapter.Fill(data);
            foreach (DataRow row in data.Rows)
            {
                DataRow add = output.NewRow();
                add[0] = docType;
                add[1] = row[1];
                add[2] = row[2];
                add[3] = row[3];
                add[4] = row[4];
                DataRow[] koRows = knockOff.Select("KnockOffDocKey=" + row[0]);
                add[5] = koRows[0]["Amount"];
                add[6] = row[0];
                add[7] = row[5];
                output.Rows.Add(add);
            }
        }

        /// <summary>
        /// Validates accNo, reads the creditor's name and currency, and lists its uncancelled
        /// payments and credit notes through FillRecord. The queries do not drop documents with
        /// nothing left outstanding. An unknown creditor throws APRefundRecordNotFoundException.
        /// </summary>
        public override APRefundCreditorData GetCreditorData(string accNo)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (accNo.Length == 0)
				throw new ArgumentException("accNo cannot be empty", "accNo");

            DataRow first = myDBSetting.GetFirstDataRow(CREDITORDATA_SQL, new SqlParameter("@AccNo", accNo));
			if (first == null)
                throw new Exceptions.APRefundRecordNotFoundException(Localizer.GetString(APRefundString.CreditorRecordNotFound, accNo));

			string companyName = first[0].ToString();
			string currencyCode = first[1].ToString();

            DataTable unsettledRefunds = new DataTable();
			unsettledRefunds.Columns.Add("Type", typeof(string));
            unsettledRefunds.Columns.Add("DocKey", typeof(long));
            unsettledRefunds.Columns.Add("DocNo", typeof(string));
            unsettledRefunds.Columns.Add("DocDate", typeof(DateTime));
            unsettledRefunds.Columns.Add("UnappliedAmt", typeof(decimal));
            unsettledRefunds.Columns.Add("Outstanding", typeof(decimal));
            unsettledRefunds.Columns.Add("SupplierNo", typeof(string));

            FillRecord(unsettledRefunds, "PP", LOADAPPAYMENT_SQL, accNo);
            FillRecord(unsettledRefunds, "PC", LOADAPCN_SQL, accNo);

            unsettledRefunds.AcceptChanges();
            return new APRefundCreditorData(companyName, currencyCode, unsettledRefunds);
		}
        /// <summary>
        /// Returns an empty string when no project has this number.
        /// </summary>
        public override string GetProjDesc(string projNo)
        {
            string value = string.Empty;
            DBSetting dbsetting = myDBSetting.StartTransaction();
            try
            {
                object desc = dbsetting.ExecuteScalar("SELECT Description FROM Project WHERE ProjNo=?", projNo);
                if (desc != null) value = desc.ToString();
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
            }
            return value;
        }

        /// <summary>
        /// Same lookup as GetProjDesc, for departments.
        /// </summary>
        public override string GetDeptDesc(string deptNo)
        {
            string value = string.Empty;
            DBSetting dbsetting = myDBSetting.StartTransaction();
            try
            {
                object desc = dbsetting.ExecuteScalar("SELECT Description FROM Dept WHERE DeptNo=?", deptNo);
                if (desc != null) value = desc.ToString();
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
            }
            return value;
        }
        
		/// <summary>
		/// Copies the six SQL columns by position into output columns 1 to 6, after the type in
		/// column 0, so the SELECT order must match the output table's column order.
		/// </summary>
		private void FillRecord(DataTable output, string docType, string sql, string accNo)
		{
            DataTable data = myDBSetting.GetDataTable(sql, false, new SqlParameter("@AccNo", accNo));
			foreach (DataRow row in data.Rows)
			{
				DataRow add = output.NewRow();
				add[0] = docType;
				add[1] = row[0];
				add[2] = row[1];
				add[3] = row[2];
				add[4] = row[3];
				add[5] = row[4];
                add[6] = row[5];
                output.Rows.Add(add);
			}
        }

		/// <summary>
		/// The charge is paymentAmt × BankChargePercent / 100, rounded by the currency setting.
		/// Example: 1500 at 2 percent gives 30. A zero amount returns 0 without a query, and a
		/// payment method that is not found counts as 0 percent.
		/// </summary>
		internal override decimal CalculateBankCharge(string paymentMethod, decimal paymentAmt)
		{
			if (paymentMethod == null)
				throw new ArgumentNullException("paymentMethod");
			if (paymentMethod.Length == 0)
				throw new ArgumentException("paymentMethod cannot be empty", "paymentMethod");

			if (paymentAmt == decimal.Zero) return decimal.Zero;

            object result = myDBSetting.ExecuteScalar(BANKCHARGEPERCENT_SQL, new SqlParameter("@PaymentMethod", paymentMethod));
			decimal bankChargePercent = 0.0M;
			if (result != null)
				bankChargePercent = CYDETOR.Data.Convert.ToDecimal(result);
			return myDecimalSetting.RoundCurrency(paymentAmt * bankChargePercent / 100);
		}

		/// <summary>
		/// Unlike the description lookups, a missing creditor is an error here.
		/// </summary>
		protected override string GetCreditorCurrencyCode(string accNo)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (accNo.Length == 0)
				throw new ArgumentException("accNo cannot be empty", "accNo");

            object result = myDBSetting.ExecuteScalar(CREDITORCURRENCYCODE_SQL, new SqlParameter("@AccNo", accNo));
			if (result == null)
                throw new Exceptions.APRefundRecordNotFoundException(Localizer.GetString(APRefundString.CreditorRecordNotFound, accNo));
			return result.ToString();
        }

        protected override string GetCreditorCompanyName(string accNo)
        {
            if (accNo == null)
                throw new ArgumentNullException("accNo");
            if (accNo.Length == 0)
                throw new ArgumentException("accNo cannot be empty", "accNo");

            object result = myDBSetting.ExecuteScalar(CREDITORNAME_SQL, new SqlParameter("@AccNo", accNo));
            if (result == null)
                throw new Exceptions.APRefundRecordNotFoundException(Localizer.GetString(APRefundString.CreditorRecordNotFound, accNo));
            return result.ToString();
        }

        /// <summary>
        /// Reads the knock-off detail rows of other refunds (knock-off keys not in this refund) for
        /// payments and credit-note lines that remain only partly refunded or knocked off. It
        /// returns null when this refund has no live knock-off rows.
        /// </summary>
        protected override DataTable GetPartialRefundKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting)
        {
            DataTable knockOffTable = ds.Tables[APREFUNDKNOCKOFF_TABLE];
            ArrayList knockOffKeysForExcept = new ArrayList();
            foreach (DataRow row in knockOffTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted) knockOffKeysForExcept.Add(row["KnockOffKey"]);
            }
            if (knockOffKeysForExcept.Count == 0)
                return null;

            DataTable apPayment = documents.Tables[APPAYMENT_TABLE];
            ArrayList apPaymentDocKeysForInclude = new ArrayList();
            foreach (DataRow row in apPayment.Rows)
            {
                // A payment qualifies when its refund amount is above 0 and below PaymentAmt less
                // KnockOffAmt. Example: PaymentAmt 1000 and KnockOffAmt 200 leave 800, so a refund
                // of 300 qualifies and one of 800 does not.
                decimal refundAmt = CYDETOR.Data.Convert.ToDecimal(row[XREFUNDAMT_COL]);
                decimal remainingBalance = CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]) - CYDETOR.Data.Convert.ToDecimal(row["KnockOffAmt"]);
                if (refundAmt > decimal.Zero && refundAmt < remainingBalance) apPaymentDocKeysForInclude.Add(row["DocKey"]);
            }

            DataTable apCNDetail = documents.Tables[APCNDTL_TABLE];
            ArrayList apCNDetailKeysForInclude = new ArrayList();
            foreach (DataRow row in apCNDetail.Rows)
            {
                // A credit-note line qualifies when its knocked-off amount is above 0 and below
                // its unapplied amount.
                decimal knockOffAmt = CYDETOR.Data.Convert.ToDecimal(row[CNDTLKNOCKOFFAMOUNT_COL]);
                decimal unappliedAmt = CYDETOR.Data.Convert.ToDecimal(row[CNDTLUNAPPLIEDAMOUNT_COL]);
                if (knockOffAmt > decimal.Zero && knockOffAmt < unappliedAmt) apCNDetailKeysForInclude.Add(row["DtlKey"]);
            }
            // Payment knock-offs are matched by KnockOffDtlKey against payment DocKeys;
            // credit-note knock-offs are joined to APCNDTL on DtlKey.
            string aplm_sql = "SELECT KnockOffKey,KnockOffDtlKey,LocalPaymentAmt FROM APRefundKnockOffDetail WHERE KnockOffKey NOT IN (" + ArrayToString(knockOffKeysForExcept) + ")";
            string apcn_sql = "SELECT KnockOffKey,KnockOffDtlKey,LocalPaymentAmt FROM APRefundKnockOffDetail ko, APCNDTL cn WHERE ko.KnockOffDtlKey=cn.DtlKey AND ko.KnockOffKey NOT IN (" + ArrayToString(knockOffKeysForExcept) + ")";
            if (apPaymentDocKeysForInclude.Count > 0) aplm_sql += " AND KnockOffDtlKey IN (" + ArrayToString(apPaymentDocKeysForInclude) + ")";
            if (apCNDetailKeysForInclude.Count > 0) apcn_sql += " AND cn.DtlKey IN (" + ArrayToString(apCNDetailKeysForInclude) + ")";
            DataTable result = new DataTable(APREFUNDKNOCKOFFDETAIL_TABLE);
            DBSetting dbsetting = dbSetting.StartTransaction();
            try
            {
                SqlCommand aplm_command = dbsetting.CreateCommand(aplm_sql);
                SqlCommand apcn_command = dbsetting.CreateCommand(apcn_sql);
                // Both queries get a CommandTimeout of 1000 seconds.
                aplm_command.CommandTimeout = apcn_command.CommandTimeout = 1000;
                SqlDataAdapter aplm_adapter = new SqlDataAdapter(aplm_command);
                SqlDataAdapter apcn_adapter = new SqlDataAdapter(apcn_command);
                // Each query runs only when its include list is non-empty, since its IN filter is
                // appended only then; without it, the query would return every other refund's
                // detail rows. Both queries fill the same table.
                if (apPaymentDocKeysForInclude.Count > 0) aplm_adapter.Fill(result);
                if (apCNDetailKeysForInclude.Count > 0) apcn_adapter.Fill(result);
                dbsetting.Commit();

                return result;
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
            }
            finally
            {
                dbsetting.EndTransaction();
            }
            return null;
        }

		/// <summary>
		/// The table is named after PAYMENTMETHOD_COL and keyed on that column, so rows can be
		/// found by payment method.
		/// </summary>
		public override DataTable GetPaymentMethodData()
		{
			DataTable data = new DataTable(PAYMENTMETHOD_COL);
			myDBSetting.LoadDataTable(data, PAYMENTMETHODDATA_SQL, false);
			data.PrimaryKey = new DataColumn[]{data.Columns[PAYMENTMETHOD_COL]};
			return data;
		}

		/// <summary>
		/// Sets the three ref values from the currency row of the creditor's currency; a creditor
		/// with no matching currency row throws.
		/// </summary>
		protected override void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType)
		{
			DataRow row = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA_SQL, new SqlParameter("@AccNo", accNo));
            if(row == null)
                throw new Exceptions.APRefundRecordNotFoundException(Localizer.GetString(APRefundString.CreditorCurrencyRecordNotFound, accNo));
            gainAccount = row["FCGainAccount"].ToString();
            lossAccount = row["FCLossAccount"].ToString();
            gainLossJournalType = row["GainLossJournalType"].ToString();
        }
        /// <summary>
        /// Same lookup through the currency of a GL account, which here is the bank account.
        /// </summary>
        protected override void GetGainLossAccData2(string bankAccount, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType)
        {
            DataRow row = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA2_SQL, new SqlParameter("@AccNo", bankAccount));
            if(row == null)
                throw new Exceptions.APRefundRecordNotFoundException(Localizer.GetString(APRefundString.BankAccCurrencyRecordNotFound, bankAccount));
            gainAccount = row["FCGainAccount"].ToString();
            lossAccount = row["FCLossAccount"].ToString();
            gainLossJournalType = row["GainLossJournalType"].ToString();
        }

        public override APRefundEntity GetAPRefund(string docNo)
        {
            // A document number with no refund reaches GetAPRefund as DocKey 0.
            return GetAPRefund(GetDocKey(docNo));
        }
        public override void DeleteAPRefund(string docNo, string userID)
        {
            DeleteAPRefund(GetDocKey(docNo), userID);
        }

        /// <summary>
        /// Generate GLTrans without saving
        /// </summary>
        /// <param name="refund">Refund to generate the GL transactions for</param>
        public override GLTrans GetGLTrans(APRefundEntity refund)
        {
            // No transaction is started: the documents are read and the GL is built with
            // myDBSetting, a null user ID and the entity's own data.
            DataSet documentdetails = GetDocuments(refund, myDBSetting);
            return PostGL(refund.Data, documentdetails, null, myDBSetting, false);
        }
        /// <summary>
        /// Returns false only when the creditor's IsActive is F. An unknown creditor passes, and
        /// the check runs only for a new header or one whose CreditorCode changed, so an existing
        /// refund for a creditor made inactive later can still be saved.
        /// </summary>
        private bool CheckInactiveAccNo(APRefundEntity aRefund)
        {
            if (aRefund.APRefundTable != null)
            {
                // The Added test comes first because an Added row has no Original version to read.
                if (aRefund.APRefundTable.Rows[0].RowState == DataRowState.Added || (!aRefund.APRefundTable.Rows[0]["CreditorCode", DataRowVersion.Original].Equals(aRefund.APRefundTable.Rows[0]["CreditorCode", DataRowVersion.Current])))
                {
                    object isActive = myDBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", aRefund.CreditorCode);
                    if (isActive != null && isActive.ToString() == "F")
                        return false;
                }
            }
            return true;
        }
	}
}
