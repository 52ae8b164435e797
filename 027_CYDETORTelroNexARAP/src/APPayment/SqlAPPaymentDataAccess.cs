/*
 * Reads and writes accounts-payable payment documents in SQL Server, where each payment is a
 * DataSet of a header table, detail rows, withholding-tax detail, knock-off lines and knock-off
 * detail lines. Save, cancel and delete work in one transaction. Each first runs checks against
 * the fiscal year, revaluation and tax audits. Each then loads the invoices and DN documents that
 * the knock-off lines point to, runs the inherited update and posting steps over the payment data
 * and those documents, and writes every table back. Save and cancel work on a copy of the payment
 * and merge it back into the entity only after commit; delete works on the entity's own DataSet.
 * The remaining methods are lookups for creditors, deposits, payment methods, gain/loss accounts,
 * paid documents and report grids. Lookups either read through the stored DBSetting or open their
 * own connection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.APPayment.Exceptions;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP.APDeposit;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    /// <summary>
    /// Needs a non-null DBSetting at construction. Every operation either reads straight through
    /// that setting or starts a transaction from it, and routes SqlException to
    /// DataError.HandleSqlException.
    /// </summary>
    internal class SqlAPPaymentDataAccess : APPaymentDataAccess
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced. Transactions, scalar lookups, UDF
        /// defaults and the AfterSave/AfterDelete event args all derive from it.
        /// </summary>
        private DBSetting myDBSetting;

        #region SQL Statements
        /// <summary>
        /// These unfiltered SELECT * texts do two jobs: they are the schema source for FillSchema
        /// in NewAPPayment, and they are the command text handed to SimpleSaveDataSet with each
        /// table. GetDocuments appends WHERE clauses to the four document ones before filling.
        /// </summary>
        private const string SAVEAPPAYMENT_SQL = "SELECT * FROM APPayment";
        private const string SAVEAPPAYMENTDTL_SQL = "SELECT * FROM APPaymentDTL";
        private const string SAVEWITHHOLDINGTAXDOCDTL_SQL = "SELECT * FROM WithholdingTaxDocDTL";
        private const string SAVEAPPAYMENTKNOCKOFF_SQL = "SELECT * FROM APPaymentKnockOff";
        private const string SAVEAPPAYMENTKNOCKOFFDETAIL_SQL = "SELECT * FROM APPaymentKnockOffDetail";
        private const string SAVEAPINVOICE_SQL = "SELECT * FROM APInvoice";
        private const string SAVEAPINVOICEDTL_SQL = "SELECT * FROM APInvoiceDTL";
        private const string SAVEAPDN_SQL = "SELECT * FROM APDN";
        private const string SAVEAPDNDTL_SQL = "SELECT * FROM APDNDTL";

        private const string LOADAPPAYMENT_SQL = "SELECT * FROM APPayment WHERE DocKey=@DocKey";
        private const string LOADAPPAYMENTDTL_SQL = "SELECT * FROM APPaymentDTL WHERE DocKey=@DocKey";
        /// <summary>
        /// The {0} placeholder is filled by String.Format before the command is built. GetAPPayment
        /// passes "PP", while DocKey stays a bound parameter.
        /// </summary>
        private const string LOADWITHHOLDINGTAXDOCDTL_SQL = "SELECT * FROM WithholdingTaxDocDTL WHERE DocType = '{0}' AND DocKey=@DocKey";
        private const string LOADAPPAYMENTKNOCKOFF_SQL = "SELECT * FROM APPaymentKnockOff WHERE DocKey=@DocKey";
        /// <summary>
        /// Detail rows are reached through their knock-off header via KnockOffKey. This returns
        /// every detail row of every knock-off line belonging to the payment.
        /// </summary>
        private const string LOADAPPAYMENTKNOCKOFFDETAIL_SQL = "SELECT A.* " +
            "FROM APPaymentKnockOffDetail A,APPaymentKnockOff B " +
            "WHERE A.KnockOffKey=B.KnockOffKey AND DocKey=@DocKey";

        private const string CREDITORDATA_SQL = "SELECT CompanyName, CurrencyCode FROM Creditor WHERE AccNo=@AccNo";
        private const string BANKCHARGEPERCENT_SQL = "SELECT BankChargePercent FROM PaymentMethod WHERE PaymentMethod=@PaymentMethod";
        private const string PAYMENTMETHODTYPE_SQL = "SELECT SpecialAccType FROM PaymentMethod WHERE PaymentMethod=@PaymentMethod";
        /// <summary>
        /// The {0} in the subquery is formatted with "PB" or "PD" by GetCreditorData. BadDebtType
        /// comes back NULL when no ARAPBadDebt row matches. FillRecord reads these columns by
        /// position (0 DocKey through 8 BadDebtType), so the column order must not change.
        /// </summary>
        private const string LOADAPINVOICE_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, DisplayTerm, SupplierInvoiceNo, " + 
                            "(Select BadDebtType from ARAPBadDebt d Where d.DocKey=APInvoice.DocKey And d.DocType='{0}') AS BadDebtType "+
                            "FROM APInvoice WHERE Cancelled='F' AND CreditorCode=@AccNo";
        /// <summary>
        /// Same shape as the invoice query, with SupplierDNNo in position 7 so that FillRecord can
        /// map both document kinds to the same output columns.
        /// </summary>
        private const string LOADAPDN_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, DisplayTerm, SupplierDNNo, " + 
                            "(Select BadDebtType from ARAPBadDebt d Where d.DocKey=APDN.DocKey And d.DocType='{0}') AS BadDebtType " +
                            "FROM APDN WHERE Cancelled='F' AND CreditorCode=@AccNo";

        private const string LOADOUTSTANDINGAPINVOICEWITHPAYMENTKNOCKOFF_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, " +
            "DueDate, DisplayTerm, SupplierInvoiceNo, " + 
            "(Select BadDebtType from ARAPBadDebt d Where d.DocKey=APInvoice.DocKey And d.DocType='{0}') AS BadDebtType " +
            "FROM APInvoice WHERE Cancelled='F' AND CreditorCode=@AccNo " +
            "AND (COALESCE(Outstanding, 0) > 0 OR DocKey IN (SELECT KnockOffDocKey FROM APPaymentKnockOff " +
            "WHERE DocKey=@DocKey))";

        /// <summary>
        /// DN counterpart of the previous query. It uses the same
        /// outstanding-or-already-knocked-off rule against the same payment key.
        /// </summary>
        private const string LOADOUTSTANDINGAPDNWITHPAYMENTKNOCKOFF_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, " +
            "Outstanding, DueDate, DisplayTerm, SupplierDNNo, " + 
            "(Select BadDebtType from ARAPBadDebt d Where d.DocKey=APDN.DocKey And d.DocType='{0}') AS BadDebtType " +
            "FROM APDN WHERE Cancelled='F' AND CreditorCode=@AccNo " +
            "AND (COALESCE(Outstanding, 0) > 0 OR DocKey IN (SELECT KnockOffDocKey FROM APPaymentKnockOff " +
            "WHERE DocKey=@DocKey))";

        /// <summary>
        /// Inner join on BankAccount, so a payment method whose bank account has no GLMast row is
        /// left out. CurrencyCode comes from the GL account, not from the payment method.
        /// </summary>
        private const string PAYMENTMETHODDATA_SQL = "SELECT A.PaymentMethod, B.CurrencyCode, BankAccount, BankChargeAccount, " + 
            "JournalType, NextChequeNo, MergeBankChargeTrans, BankChargeTaxBName, BankChargeTaxBRNo, BankChargeTaxRegisterNo " +
            "FROM PaymentMethod A, GLMast B " + 
            "WHERE A.BankAccount=B.AccNo";

        /// <summary>
        /// Resolves the gain/loss accounts through the creditor's currency. The next statement does
        /// the same through a GL account's currency.
        /// </summary>
        private const string GAINLOSSACCDATA_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, Creditor B " +
            "WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";

        private const string GAINLOSSACCDATA2_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, GLMast B " +
            "WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";

        private const string CREDITORCURRENCYCODE_SQL = "SELECT CurrencyCode FROM Creditor WHERE AccNo=@AccNo";
        private const string CREDITORNAME_SQL = "SELECT CompanyName FROM Creditor WHERE AccNo=@AccNo";
        /// <summary>
        /// Only deposits with something left to use (Outstanding &gt; 0) that match all three of
        /// creditor, currency and deposit payment method.
        /// </summary>
        private const string LOADAPDEPOSIT_SQL = "SELECT DocKey, DocNo, DocDate, Description, Outstanding" +
            " FROM APDeposit WHERE Cancelled='F' AND Outstanding>0 AND CreditorCode=@AccNo" +
            " AND CurrencyCode=@CurrencyCode AND DepositPaymentMethod=@PaymentMethod";
        /// <summary>
        /// Same filter as above, but for deposits not yet tied to any creditor (CreditorCode IS
        /// NULL). CreditorName is returned in place of a creditor join.
        /// </summary>
        private const string LOADAPDEPOSIT2_SQL = "SELECT DocKey, DocNo, DocDate, CreditorName, Description, Outstanding" +
            " FROM APDeposit WHERE Cancelled='F' AND Outstanding>0 AND CreditorCode IS NULL" +
            " AND CurrencyCode=@CurrencyCode AND DepositPaymentMethod=@PaymentMethod";
        private const string UPDATEAPDEPOSIT_SQL = "UPDATE APDeposit SET TransferedAmt = TransferedAmt + @T, Outstanding = Outstanding - @T" +
            " WHERE (TransferedAmt + @T >=0) AND (TransferedAmt + @T + ForfeitedAmt + RefundAmt <= PaymentAmt) " +
            "AND DocKey=@DocKey";
        /// <summary>
        /// The CreditorCode IS NULL condition means the creditor details are stamped only onto a
        /// deposit that has no owner yet. A deposit that already belongs to a creditor is left
        /// unchanged.
        /// </summary>
        private const string UPDATEAPDEPOSIT2_SQL = "UPDATE APDeposit SET CreditorCode=@CreditorCode, CreditorName=@CompanyName, " +
            "InvAddr1=@Address1, InvAddr2=@Address2, InvAddr3=@Address3, InvAddr4=@Address4, " +
            "Phone1=@Phone1, Fax1=@Fax1, Attention=@Attention WHERE DocKey=@DocKey AND CreditorCode IS NULL";
        #endregion SQL Statements

        #region Private Procedures
        private SqlCommand CreateCommand(DBSetting dbSetting, string sql, long docKey)
        {
            SqlCommand cmd = dbSetting.CreateCommand(sql);
            cmd.Parameters.AddWithValue("@DocKey", docKey);
            return cmd;
        }
        /// <summary>
        /// Joins items with ", " using each item's ToString, so keys [12, 15, 20] become "12, 15,
        /// 20". That result goes into IN lists and LIST('...') literals. An empty list yields an
        /// empty string, and every caller checks Count before using the result in SQL.
        /// </summary>
        private string ArrayToString(ArrayList list)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                builder.Append(list[i]);
                if (i != list.Count - 1)
                {
                    builder.Append(", ");
                }
            }
            return builder.ToString();
        }
        #endregion Private Procedures

        /// <summary>
        /// Uses the "?" placeholder form of ExecuteScalar. A null result (no payment with that
        /// number) maps to key 0, which the docNo overloads of GetAPPayment and DeleteAPPayment
        /// then pass on as the key to look up.
        /// </summary>
        protected override long GetDocKey(string docNo)
        {
            object value = myDBSetting.ExecuteScalar("SELECT DocKey FROM APPayment WHERE DocNo=?", docNo);
            if (value == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// Gathers the distinct invoice ("PB") and DN ("PD") keys named by the knock-off lines and
        /// loads those headers and details in one transaction. Deleted knock-off lines are
        /// included, so a document whose line was removed is still loaded and its balances can be
        /// restored by the update steps. Knock-off lines of any other type are ignored.
        /// </summary>
        private DataSet GetDocuments(APPaymentEntity aPayment, DBSetting dbSetting)
        {
            DataTable dt = aPayment.APPaymentKnockOffTable;
            ArrayList arapKey = new ArrayList();
            ArrayList aprKey = new ArrayList();
            string APINVOICE_TYPE = "PB";
            string APDN_TYPE = "PD";
            foreach (DataRow dr in dt.Rows)
            {
                // A deleted DataRow only exposes its Original version; reading Current would throw
                // DeletedRowInaccessibleException. The version is therefore picked per row.
                string docType = dr[KNOCKOFFDOCTYPE_COL, dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                object docKey = dr[KNOCKOFFDOCKEY_COL, dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current];
                if (docType == APINVOICE_TYPE)
                {
                    // Contains compares boxed keys by value. Two lines against the same invoice
                    // add its key once, which keeps the row-count check further down meaningful.
                    if (!arapKey.Contains(docKey)) arapKey.Add(docKey);
                }
                else if (docType == APDN_TYPE)
                {
                    if (!aprKey.Contains(docKey)) aprKey.Add(docKey);
                }
            }
            // When no key of a kind exists, the unfiltered text stays in place but is only used
            // for FillSchema below, so no rows are read from that table.
            String sql1 = SAVEAPINVOICE_SQL;
            String sql2 = SAVEAPINVOICEDTL_SQL;
            String sql3 = SAVEAPDN_SQL;
            String sql4 = SAVEAPDNDTL_SQL;
            if (arapKey.Count > 0)
            {
                string keys = ArrayToString(arapKey);
                // Cancelled='F' leaves cancelled invoices out of the result. A knock-off line
                // pointing to a cancelled invoice therefore makes the loaded count fall short and
                // trips the check below.
                sql1 = sql1 + " WHERE Cancelled='F' AND DocKey IN (" + keys + ")";
                sql2 = sql2 + " WHERE DocKey IN (" + keys + ")";
            }
            if (aprKey.Count > 0)
            {
                string keys = ArrayToString(aprKey);
                sql3 = sql3 + " WHERE Cancelled='F' AND DocKey IN (" + keys + ")";
                sql4 = sql4 + " WHERE DocKey IN (" + keys + ")";
            }
            // All four document tables land in one DataSet, which the save paths pass to
            // SimpleSaveDataSet table by table.
            DataSet data = new DataSet(APPAYMENT_TABLE);
            // The transaction is started from the setting passed in. In the save, cancel and
            // delete paths that setting is already the caller's transaction.
            DBSetting ts = dbSetting.StartTransaction();
            try
            {
                SqlCommand cmd1 = ts.CreateCommand(sql1);
                SqlCommand cmd2 = ts.CreateCommand(sql2);
                SqlCommand cmd3 = ts.CreateCommand(sql3);
                SqlCommand cmd4 = ts.CreateCommand(sql4);
                SqlDataAdapter da1 = new SqlDataAdapter(cmd1);
                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                SqlDataAdapter da3 = new SqlDataAdapter(cmd3);
                SqlDataAdapter da4 = new SqlDataAdapter(cmd4);
                // AddWithKey brings the primary keys from the database into the filled tables, so
                // rows changed by the update steps can be matched and written back.
                da1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da2.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da3.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da4.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                int dt1Count = 0;
                int dt2Count = 0;
                if (arapKey.Count == 0)
                {
                    // With no keys, the tables are still created with full schema but no rows, so
                    // later steps and SimpleSaveDataSet find the tables they expect.
                    da1.FillSchema(data, SchemaType.Source, APINVOICE_TABLE);
                    da2.FillSchema(data, SchemaType.Source, APINVOICEDTL_TABLE);
                }
                else
                {
                    dt1Count = da1.Fill(data, APINVOICE_TABLE);
                    da2.Fill(data, APINVOICEDTL_TABLE);
                }
                if (aprKey.Count == 0)
                {
                    da3.FillSchema(data, SchemaType.Source, APDN_TABLE);
                    da4.FillSchema(data, SchemaType.Source, APDNDTL_TABLE);
                }
                else
                {
                    dt2Count = da3.Fill(data, APDN_TABLE);
                    da4.Fill(data, APDNDTL_TABLE);
                }
                // Rows loaded must equal keys collected. A missing or cancelled document returns
                // fewer rows and raises an error. Each key is collected once, matching IN, which
                // returns each document once.
                if (dt1Count != arapKey.Count)
                {
                    throw new AppException(Localizer.GetString(APPaymentString.SomeAPIVRecordKOMissing));
                }
                if (dt2Count != aprKey.Count)
                {
                    throw new AppException(Localizer.GetString(APPaymentString.SomeAPDNRecordKOMissing));
                }
                // Commit comes after both count checks. An AppException from a check is not a
                // SqlException, so it leaves the method after the finally block ends the
                // transaction.
                ts.Commit();
                return data;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
            }
            // Reached only when HandleSqlException returns instead of throwing; callers then
            // receive null.
            return null;
        }

        /// <summary>
        /// Rejects a null setting before storing it. The exception names the parameter "setting".
        /// </summary>
        public SqlAPPaymentDataAccess(DBSetting dbSetting)
        {
            if (dbSetting == null)
            {
                throw new ArgumentNullException("setting");
            }
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Builds an empty payment: fills schema for the five payment tables, adds the display-only
        /// knock-off document number column, and applies UDF defaults. It then lets AddNewRecord
        /// create the new record before wrapping the data in an entity and running the
        /// OnNewDocument script.
        /// </summary>
        public override APPaymentEntity NewAPPayment()
        {
            DBSetting ts = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmdAPPayment = ts.CreateCommand(SAVEAPPAYMENT_SQL);
                SqlCommand cmdAPPaymentDtl = ts.CreateCommand(SAVEAPPAYMENTDTL_SQL);
                SqlCommand cmdWithholdingTaxDocDtl = ts.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
                SqlCommand cmdAPKnockOff = ts.CreateCommand(SAVEAPPAYMENTKNOCKOFF_SQL);
                SqlCommand cmdAPKnockOffDetail = ts.CreateCommand(SAVEAPPAYMENTKNOCKOFFDETAIL_SQL);

                SqlDataAdapter adapter = new SqlDataAdapter(cmdAPPayment);
                SqlDataAdapter dtlAdapter = new SqlDataAdapter(cmdAPPaymentDtl);
                SqlDataAdapter wtAdapter = new SqlDataAdapter(cmdWithholdingTaxDocDtl);
                SqlDataAdapter knockOffAdapter = new SqlDataAdapter(cmdAPKnockOff);
                SqlDataAdapter knockOffDetailAdapter = new SqlDataAdapter(cmdAPKnockOffDetail);

                DataSet data = new DataSet(APPAYMENT_TABLE);
                // SchemaType.Source keeps the database column names and key information without
                // loading any rows.
                adapter.FillSchema(data, SchemaType.Source, APPAYMENT_TABLE);
                dtlAdapter.FillSchema(data, SchemaType.Source, APPAYMENTDTL_TABLE);
                wtAdapter.FillSchema(data, SchemaType.Source, WITHHOLDINGTAXDOCDTL_TABLE);
                knockOffAdapter.FillSchema(data, SchemaType.Source, APPAYMENTKNOCKOFF_TABLE);
                knockOffDetailAdapter.FillSchema(data, SchemaType.Source, APPAYMENTKNOCKOFFDETAIL_TABLE);

                // Commit happens before the entity is built, so the UDF defaults, AddNewRecord and
                // the script below run against myDBSetting rather than the transaction.
                ts.Commit();
                // KnockOffDocNo is not read from APPaymentKnockOff, so it is added here only when
                // the table lacks it. GetAPPayment applies the same guard and fills the value.
                if (!data.Tables[APPAYMENTKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
                {
                    data.Tables[APPAYMENTKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
                }
                TelroNex.UDF.UDFUtil udfUtil = new TelroNex.UDF.UDFUtil(myDBSetting);
                udfUtil.SetDefaultValue(APPAYMENT_TABLE, data.Tables[APPAYMENT_TABLE]);
                udfUtil.SetDefaultValue(APPAYMENTDTL_TABLE, data.Tables[APPAYMENTDTL_TABLE]);

                AddNewRecord(data, myDBSetting);
                APPaymentEntity aPayment = new APPaymentEntity(data, myDBSetting);
                APPaymentEventArgs e = new APPaymentEventArgs(aPayment, myDBSetting);
                // The script runs after AddNewRecord and entity construction, so OnNewDocument
                // sees the fully prepared new record.
                aPayment.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });
                return aPayment;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Loads all five payment tables for one key inside a transaction, throws when no header
        /// row exists, and adds the document numbers of knocked-off invoices and DN documents for
        /// display.
        /// </summary>
        public override APPaymentEntity GetAPPayment(long docKey)
        {
            DBSetting ts = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmdAPPayment = CreateCommand(ts, LOADAPPAYMENT_SQL, docKey);
                SqlCommand cmdAPPaymentDtl = CreateCommand(ts, LOADAPPAYMENTDTL_SQL, docKey);
                // "PP" is formatted into the withholding-tax query, so only withholding rows of
                // that DocType and this DocKey are loaded.
                SqlCommand cmdWTDtl = CreateCommand(ts, String.Format(LOADWITHHOLDINGTAXDOCDTL_SQL, "PP"), docKey);
                SqlCommand cmdAPKnockOff = CreateCommand(ts, LOADAPPAYMENTKNOCKOFF_SQL, docKey);
                SqlCommand cmdAPKnockOffDetail = CreateCommand(ts, LOADAPPAYMENTKNOCKOFFDETAIL_SQL, docKey);

                SqlDataAdapter adapter = new SqlDataAdapter(cmdAPPayment);
                SqlDataAdapter dtlAdapter = new SqlDataAdapter(cmdAPPaymentDtl);
                SqlDataAdapter wtAdapter = new SqlDataAdapter(cmdWTDtl);
                SqlDataAdapter knockOffAdapter = new SqlDataAdapter(cmdAPKnockOff);
                SqlDataAdapter knockOffDetailAdapter = new SqlDataAdapter(cmdAPKnockOffDetail);

                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                dtlAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                wtAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                knockOffAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataSet data = new DataSet(APPAYMENT_TABLE);
                // The header row count is kept for the existence check. The other four fills still
                // run first, so a missing key executes all five queries before throwing.
                int count = adapter.Fill(data, APPAYMENT_TABLE);
                dtlAdapter.Fill(data, APPAYMENTDTL_TABLE);
                wtAdapter.Fill(data, WITHHOLDINGTAXDOCDTL_TABLE);
                knockOffAdapter.Fill(data, APPAYMENTKNOCKOFF_TABLE);
                knockOffDetailAdapter.Fill(data, APPAYMENTKNOCKOFFDETAIL_TABLE);
                if (count == 0)
                {
                    throw new APPaymentRecordNotFoundException(Localizer.GetString(APPaymentString.APPaymentRecordNotFound,
                        docKey));
                }
                // For each knock-off line, looks up DocNo in APInvoice for "PB" or APDN for "PD"
                // with one scalar query per row. A line of another type, or one whose document no
                // longer exists, keeps DBNull.
                if (!data.Tables[APPAYMENTKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
                {
                    data.Tables[APPAYMENTKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
                    foreach (DataRow drKnockOff in data.Tables[APPAYMENTKNOCKOFF_TABLE].Rows)
                    {
                        long knockoffdockey = Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL]);
                        object docNoObject = null;
                        if (drKnockOff[KNOCKOFFDOCTYPE_COL].ToString() == "PB")
                        {
                            docNoObject = ts.ExecuteScalar("Select DocNo From APInvoice Where DocKey = ?", knockoffdockey);
                        }
                        else if (drKnockOff[KNOCKOFFDOCTYPE_COL].ToString() == "PD")
                        {
                            docNoObject = ts.ExecuteScalar("Select DocNo From APDN Where DocKey = ?", knockoffdockey);
                        }
                        if (docNoObject != null)
                        {
                            drKnockOff[KNOCKOFFDOCNO_COL] = docNoObject;
                        }
                    }
                    // Setting DocNo marks each knock-off row Modified. AcceptChanges returns them
                    // to Unchanged so a later save does not treat every line as edited.
                    data.Tables[APPAYMENTKNOCKOFF_TABLE].AcceptChanges();
                }

                // UDF defaults here go through the transaction setting, unlike NewAPPayment, which
                // uses myDBSetting.
                TelroNex.UDF.UDFUtil udfUtil = new TelroNex.UDF.UDFUtil(ts);
                udfUtil.SetDefaultValue(APPAYMENT_TABLE, data.Tables[APPAYMENT_TABLE]);
                udfUtil.SetDefaultValue(APPAYMENTDTL_TABLE, data.Tables[APPAYMENTDTL_TABLE]);

                ts.Commit();
                // The entity is handed myDBSetting, not the transaction that ends in the finally
                // block.
                return new APPaymentEntity(data, myDBSetting);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Opening-balance posting at year end, done on a copy of the payment data so the entity
        /// itself is not altered. The using block disposes the transaction, and Commit is reached
        /// only if GetDocuments and PostOBTrans both return normally.
        /// </summary>
        internal override void YearEndPostOBTrans(APPaymentEntity aPayment, DateTime endDate)
        {
            using (DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                DataSet documents = GetDocuments(aPayment, dbSetting);
                DataSet ds = aPayment.Data.Copy();
                PostOBTrans(ds, documents, dbSetting, endDate);
                dbSetting.Commit();
            }
        }

        /// <summary>
        /// Saves a new or edited payment, or routes to cancellation. The checks before the
        /// transaction (fiscal dates, inactive creditor, revaluation on uncancel, currency rate,
        /// tax-audit confirmation) can stop the save before anything is written. Inside the
        /// transaction, the linked CN and imported-services JE are brought in line first. Then the
        /// update, integrity and posting steps run over a copy of the data and the loaded
        /// documents, all tables are written, and the reference columns are refreshed.
        /// </summary>
        public override void SaveAPPayment(APPaymentEntity aPayment, string userID)
        {
            if (aPayment == null)
            {
                throw new ArgumentNullException("aPayment");
            }

            // The document date must fall in an open period. For a modified header, the original
            // date is checked further down as well.
            myFiscalYear.CheckTransactionDate(aPayment.DocDate, APPAYMENT_TABLE, myDBSetting);
            if (!this.CheckInactiveAccNo(aPayment))
                throw new StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aPayment.CreditorCode));

            foreach (DataRow dr in aPayment.APPaymentDTLTable.Rows)
            {
                // For edited or deleted detail lines, the old cheque date is checked too. This
                // blocks both moving a cheque out of a closed period and deleting one dated there,
                // not just dating a new cheque into it.
                if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Modified)
                {
                    object value = dr[RCHQDATE_COL, DataRowVersion.Original];
                    if (value != DBNull.Value)
                    {
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(value), APPAYMENT_TABLE, myDBSetting);
                    }
                }
                if (dr.RowState != DataRowState.Deleted)
                {
                    object value = dr[RCHQDATE_COL];
                    if (value != DBNull.Value)
                    {
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(value), APPAYMENT_TABLE, myDBSetting);
                    }
                }
            }

            // A null userID marks a call made by another module. The entity's LastModifiedUserID
            // stands in, and the flag is passed to UpdateKnockOff and EndUpdate.
            bool activatedFromOtherModule = false;
            if (userID == null)
            {
                userID = aPayment.LastModifiedUserID;
                activatedFromOtherModule = true;
            }

            // The header table is expected to hold exactly one row, at index 0.
            DataRow dr1 = aPayment.APPaymentTable.Rows[0];
            bool cancelDocument = false;

            // Compares original and current Cancelled. False to true hands the whole job to
            // DoCancelAPPayment and returns. True to false sets cancelDocument, but is refused
            // when the header has a RevalueRate or any live knock-off line is flagged Revalue.
            if (dr1.RowState == DataRowState.Modified)
            {
                bool originalcancelled = Convert.TextToBoolean(dr1[CANCELLED_COL, DataRowVersion.Original]);
                if (aPayment.Cancelled != originalcancelled)
                {
                    if (aPayment.Cancelled)
                    {
                        DoCancelAPPayment(aPayment, userID);
                        return;
                    }
                    else
                    {
                        cancelDocument = true;

                        DataRow drAPPayment = aPayment.APPaymentTable.Rows[0];

                        if (drAPPayment["RevalueRate"] != DBNull.Value)
                        {
                            throw new AppException(Localizer.GetString(APPaymentString.UnableUncancelAPPaymentRevalued));
                        } 
                        
                        foreach (DataRow drAPPaymentKO in aPayment.APPaymentKnockOffTable.Rows)
                        {
                            if (drAPPaymentKO.RowState != DataRowState.Deleted && Convert.TextToBoolean(drAPPaymentKO["Revalue"]))
                            {
                                throw new AppException(Localizer.GetString(APPaymentString.UnableUncancelAPPaymentRevalued));
                            }
                        }
                    }
                }
            }

            // For an edited header, the original date must also be in an open period, so a
            // document cannot be moved out of a closed period.
            if (dr1.RowState == DataRowState.Modified)
            {
                myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(dr1["DocDate", DataRowVersion.Original]), 
                                                    APPAYMENT_TABLE, myDBSetting);
            }
            CheckCurrencyRate(aPayment, myDBSetting);
            // The UseTaxType registry switch decides whether the imported-services JE audit is
            // merged here and whether that JE is updated and posted inside the transaction.
            bool isUseTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());

            TaxTransCommand taxTransCmd = TaxTransCommand.Create(myDBSetting);
            // Up to three audits are merged: the payment's own tax transactions, the CN that
            // PostCN will produce, and, with tax types on, the imported-services JE. If the merged
            // audit has detail rows and the confirmation event returns false, AbortException stops
            // the save before any write.
            TaxTransAudit taxTransAudit = this.GetTaxTrans(aPayment.Data, myDBSetting).GetTaxTransAudit();
            TaxTransAudit cnTaxTransAudit = this.CheckCNTaxTransAudit(aPayment.Data, myDBSetting, aPayment.CNDocNoFormat, aPayment.CNTaxCode);

            TaxTransAudit mergedTaxTransAudit = taxTransCmd.MergeTaxTransAudit(taxTransAudit, cnTaxTransAudit);

            if (isUseTaxType)
            {
                TaxTransAudit importedServicesTaxTransAudit = this.CheckImportedServicesJETaxTransAudit(aPayment.Data, myDBSetting, aPayment.ISJEDocNoFormat);
                mergedTaxTransAudit = taxTransCmd.MergeTaxTransAudit(mergedTaxTransAudit, importedServicesTaxTransAudit);
            }

            DataTable takeTaxTaxDtlTable = mergedTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity maxTaxTransSeverity = mergedTaxTransAudit.TaxTransSeverity;
            if (takeTaxTaxDtlTable != null && takeTaxTaxDtlTable.Rows.Count > 0
                && !this.DoConfirmChangeTaxTransFormEvent(myDBSetting, takeTaxTaxDtlTable, maxTaxTransSeverity))
            {
                throw new AbortException();
            }

            // The transaction counter is checked first and disabled for the transaction. It is
            // re-enabled in the finally block and incremented at the end only after a successful
            // save of a payment that is neither past nor YTD.
            TransactionControl.CheckTransactionCount(myDBSetting);
            TransactionControl.DisableTransactionCounter();
            DBSetting ts = myDBSetting.StartTransaction();
            try
            {
                APPaymentBeforeSaveEventArgs e0 = new APPaymentBeforeSaveEventArgs(aPayment, ts);
                // BeforeSave can veto the save. A non-empty ErrorMessage is thrown as its text,
                // and myAbort throws with an empty message. Both leave the transaction
                // uncommitted.
                aPayment.ScriptObject.RunMethod("BeforeSave", new Type[] { e0.GetType() }, new object[] { e0 });

                if (e0.ErrorMessage != null && e0.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(e0.ErrorMessage);
                }
                if (e0.myAbort)
                {
                    throw new StandardApplicationException("");
                }

                // All posting and saving work on this copy. The entity's own rows keep their
                // states until after Commit, when the copy is merged back.
                DataSet ds = aPayment.Data.Copy();
                // -1 means no CN detail line is kept. Otherwise it holds the DtlKey of the
                // surviving CN line and is passed to PostCN.
                long offSetKey = -1;

                // With a linked CN, the CN is uncancelled first if the payment is being
                // uncancelled. It is then reloaded and emptied of knock-offs. When total discount
                // on live knock-off lines is nonzero (outside year-end closing), only its first
                // detail line by Seq is kept. Example: discounts 5 and 3 give n = 8, so a CN with
                // three lines keeps line Seq 1 and deletes two. With n = 0, every detail is
                // cleared.
                if (aPayment.ReferCNDocKey != DBNull.Value)
                {
                    APCN.APCNDataAccess apcnDataAccess = APCN.APCNDataAccess.Create(ts);
                    apcnDataAccess.AllowByPassTaxTransSeverity = true;
                    if (dr1.RowState == DataRowState.Modified)
                    {
                        bool originalCancelled = Convert.TextToBoolean(dr1[CANCELLED_COL, DataRowVersion.Original]);
                        if (aPayment.Cancelled != originalCancelled && !aPayment.Cancelled)
                        {
                            // Date checking is switched off around the CN calls so a CN in a
                            // closed period can still be changed. The finally block switches it
                            // back on even when the CN call throws.
                            myFiscalYear.DisableTransactionDateChecking();
                            try
                            {
                                apcnDataAccess.UncancelAPCN(Convert.ToInt64(aPayment.ReferCNDocKey), null);
                            }
                            catch (APCN.Exceptions.APCNRecordNotFoundException){}
                            finally
                            {
                                myFiscalYear.EnableTransactionDateChecking();
                            }
                        }
                    }

                    myFiscalYear.DisableTransactionDateChecking();
                    try
                    {
                        APCN.APCNEntity apcnEntity = apcnDataAccess.GetAPCN(Convert.ToInt64(aPayment.ReferCNDocKey));
                        if (!YearEndClosing)
                        {
                            decimal n = 0;
                            foreach (DataRow dr in ds.Tables[APPAYMENTKNOCKOFF_TABLE].Rows)
                            {
                                if (dr.RowState != DataRowState.Deleted)
                                {
                                    n += Convert.ToDecimal(dr[DISCOUNTAMT_COL]);
                                }
                            }
                            if (n != 0)
                            {
                                int i = 0;
                                foreach (DataRow dr in apcnEntity.APCNDTLTable.Select("", SEQ_COL, DataViewRowState.CurrentRows))
                                {
                                    if (i == 0)
                                    {
                                        offSetKey = Convert.ToInt64(dr["DtlKey"]);
                                    }
                                    else
                                    {
                                        apcnEntity.DeleteDetail(Convert.ToInt64(dr["DtlKey"]));
                                    }
                                    i++;
                                }
                            }
                        }
                        // No surviving line was chosen (zero discount, or year-end closing), so
                        // the CN is emptied completely before it is saved.
                        if (offSetKey == -1)
                        {
                            apcnEntity.ClearDetails();
                        }
                        apcnEntity.ClearKnockOff();
                        // The CN data access is given the same YearEndClosing value before
                        // SaveAPCN runs.
                        apcnDataAccess.YearEndClosing = YearEndClosing;
                        apcnDataAccess.SaveAPCN(apcnEntity, null);
                    }
                    catch (APCN.Exceptions.APCNRecordNotFoundException)
                    {
                        // A missing CN is not an error. The copy's ReferCNDocKey is cleared, and
                        // the final UPDATE writes that into the header.
                        ds.Tables[APPAYMENT_TABLE].Rows[0][REFERCNDOCKEY_COL] = DBNull.Value;
                    }
                    finally
                    {
                        myFiscalYear.EnableTransactionDateChecking();
                    }
                }

                if (isUseTaxType)
                {
                    if (aPayment.ReferISJEDocKey != DBNull.Value)
                    {
                        // With tax types on and a linked imported-services JE, that JE is
                        // uncancelled when the payment is uncancelled, then reopened and saved
                        // with no details. Any exception from editing or saving it is swallowed,
                        // and date checking is restored in finally.
                        TelroNex.GL.JournalEntry.JournalEntryCommand jeCommand
                            = TelroNex.GL.JournalEntry.JournalEntryCommand.Create(ts);
                        jeCommand.AllowByPassTaxTransSeverity = true;
                        if (dr1.RowState == DataRowState.Modified)
                        {
                            bool originalCancelled = Convert.TextToBoolean(dr1[CANCELLED_COL, DataRowVersion.Original]);
                            if (aPayment.Cancelled != originalCancelled && !aPayment.Cancelled)
                            {
                                myFiscalYear.DisableTransactionDateChecking();
                                try
                                {
                                    jeCommand.UncancelDocument(Convert.ToInt64(aPayment.ReferISJEDocKey), userID);
                                }
                                catch (DBConcurrencyException) { }
                                finally
                                {
                                    myFiscalYear.EnableTransactionDateChecking();
                                }
                            }
                        }

                        myFiscalYear.DisableTransactionDateChecking();
                        try
                        {
                            TelroNex.GL.JournalEntry.JournalEntry jeEntry = jeCommand.Edit(Convert.ToInt64(aPayment.ReferISJEDocKey));
                            jeEntry.ClearDetails();
                            jeEntry.Save(userID);
                        }
                        catch (Exception) { }
                        finally
                        {
                            myFiscalYear.EnableTransactionDateChecking();
                        }
                    }
                }

                // The documents are loaded inside this transaction so their reads and later writes
                // share it. A missing or cancelled referenced document throws here and aborts the
                // save.
                var documents = GetDocuments(aPayment, ts);
                // The order matters. Knock-offs are applied to the documents before EndUpdate and
                // CheckIntegrity see the copy, and SetGainLossDate runs before PostGL.
                UpdateKnockOff(ds, documents, userID, activatedFromOtherModule, ts);
                CheckToBankRate(ds);
                EndUpdate(ds, userID, aPayment.DocNoFormat, ts, activatedFromOtherModule);
                CheckIntegrity(ds, documents, ts);
                // A false result rolls back and returns quietly. The finally block still ends the
                // transaction and re-enables the counter, but AfterSave and the counter increment
                // are skipped.
                if (!SetGainLossDate(ds, documents, ts))
                {
                    ts.Rollback();
                    return;
                }

                PostGL(ds, documents, userID, ts, true, aPayment);
                PostAuditLog(ds, ts);
                PostTaxTrans(ds, ts);
                PostCashBook(ds, userID, ts);
                PostBankTrans(ds, ts);
                // Deposit transfers are updated only for a payment that is not cancelled.
                // cancelDocument tells UpdateDeposit that this save is an uncancel.
                if (!aPayment.Cancelled)
                {
                    UpdateDeposit(ds, ts, false, cancelDocument);
                }

                PostWithholdingTax(ds, ts);
                CheckKnockOffDocBadDebt(ds, ts);

                // Payment tables are written first, then the four document tables that the
                // knock-off updates changed, each with the SELECT * text of its own table.
                ts.SimpleSaveDataSet(ds, APPAYMENT_TABLE, SAVEAPPAYMENT_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENTDTL_TABLE, SAVEAPPAYMENTDTL_SQL);
                ts.SimpleSaveDataSet(ds, WITHHOLDINGTAXDOCDTL_TABLE, SAVEWITHHOLDINGTAXDOCDTL_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENTKNOCKOFF_TABLE, SAVEAPPAYMENTKNOCKOFF_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENTKNOCKOFFDETAIL_TABLE, SAVEAPPAYMENTKNOCKOFFDETAIL_SQL);
                ts.SimpleSaveDataSet(documents, APINVOICE_TABLE, SAVEAPINVOICE_SQL);
                ts.SimpleSaveDataSet(documents, APINVOICEDTL_TABLE, SAVEAPINVOICEDTL_SQL);
                ts.SimpleSaveDataSet(documents, APDN_TABLE, SAVEAPDN_SQL);
                ts.SimpleSaveDataSet(documents, APDNDTL_TABLE, SAVEAPDNDTL_SQL);
                Common.TempDocument.Create(ts).Delete(aPayment.DocKey);

                // To save the CN
                PostCN(ds, userID, ts, aPayment.CNDocNoFormat, aPayment.CNTaxCode, offSetKey);

                if (isUseTaxType)
                {
                    // Posted only with tax types on, after the CN, using the same ISJE document
                    // number format for both calls.
                    PostImportedServicesJE(ds, userID, ts, aPayment.ISJEDocNoFormat);
                    PostCustomerAccountingJE(ds, userID, ts, aPayment.ISJEDocNoFormat);
                }

                // The CN and JE posting steps run after the header row was saved. This UPDATE
                // writes the six reference columns from the copy so that values set on the copy
                // after that save reach the database.
                ts.ExecuteNonQuery("UPDATE APPayment SET ReferCNDocKey=@ReferCNDocKey, "
                                    + "ReferCNDocNo=@ReferCNDocNo, "
                                    + "ReferISJEDocKey=@ReferISJEDocKey, "
                                    + "ReferISJEDocNo=@ReferISJEDocNo, "
                                    + "ReferCAJEDocKey=@ReferCAJEDocKey, "
                                    + "ReferCAJEDocNo=@ReferCAJEDocNo "
                                    + "WHERE DocKey=@DocKey", new SqlParameter("@ReferCNDocKey", ds.Tables[APPAYMENT_TABLE].Rows[0][REFERCNDOCKEY_COL]),
                                                                new SqlParameter("@ReferCNDocNo", ds.Tables[APPAYMENT_TABLE].Rows[0][REFERCNDOCNO_COL]),
                                                                new SqlParameter("@ReferISJEDocKey", ds.Tables[APPAYMENT_TABLE].Rows[0][REFERISJEDOCKEY_COL]),
                                                                new SqlParameter("@ReferISJEDocNo", ds.Tables[APPAYMENT_TABLE].Rows[0][REFERISJEDOCNO_COL]),
                                                                new SqlParameter("@ReferCAJEDocKey", ds.Tables[APPAYMENT_TABLE].Rows[0][REFERCAJEDOCKEY_COL]),
                                                                new SqlParameter("@ReferCAJEDocNo", ds.Tables[APPAYMENT_TABLE].Rows[0][REFERCAJEDOCNO_COL]),
                                                                new SqlParameter("@DocKey", aPayment.DocKey));

                // OnSave runs before Commit, on the open transaction, so its work commits or fails
                // with the save.
                APPaymentEventArgs e1 = new APPaymentEventArgs(aPayment, ts);
                aPayment.ScriptObject.RunMethod("OnSave", new Type[] { e1.GetType() }, new object[] { e1 });
                
                ts.Commit();
                // Knock-off detail rows are cleared from the entity before the copy is merged
                // back. AcceptChanges then leaves every entity row Unchanged, matching what was
                // stored.
                aPayment.APPaymentKnockOffDetailTable.Rows.Clear();
                aPayment.Data.Merge(ds);
                aPayment.Data.AcceptChanges();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
            // AfterSave gets myDBSetting, because the transaction has already ended at this point.
            APPaymentEventArgs afterSaveArgs = new APPaymentEventArgs(aPayment, myDBSetting);
            aPayment.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveArgs.GetType() }, new object[] { afterSaveArgs });
            if (!aPayment.IsPastPayment && !aPayment.IsYTDPayment)
            {
                TransactionControl.IncTransactionCount(myDBSetting);
            }
        }

        /// <summary>
        /// Cancels a payment in one transaction. It refuses revalued payments, confirms the
        /// tax-audit changes that removing the CN and JE would cause, and cancels those linked
        /// documents. It then removes every knock-off line from a copy, so the update steps reverse
        /// the payment's effect on the invoices and DN documents, and posts and saves the copy.
        /// BeforeCancel can veto the cancel.
        /// </summary>
        private void DoCancelAPPayment(APPaymentEntity aPayment, string userID)
        {
            DataRow drAPPayment = aPayment.APPaymentTable.Rows[0];

            // Either a header RevalueRate or any live knock-off line flagged Revalue blocks
            // cancellation.
            if (drAPPayment["RevalueRate"] != DBNull.Value)
            {
                throw new AppException(Localizer.GetString(APPaymentString.UnableCancelAPPaymentRevalued));
            }

            foreach(DataRow drAPPaymentKO in aPayment.APPaymentKnockOffTable.Rows)
            {
                if(drAPPaymentKO.RowState != DataRowState.Deleted && Convert.TextToBoolean(drAPPaymentKO["Revalue"]))
                {
                    throw new AppException(Localizer.GetString(APPaymentString.UnableCancelAPPaymentRevalued));
                }
            }

            CheckCurrencyRate(aPayment, myDBSetting);
            bool isUseTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());
            
            TaxTransCommand taxTransCmd = TaxTransCommand.Create(myDBSetting);
            TaxTransAudit taxTransAudit = this.GetTaxTrans(aPayment.Data, myDBSetting).GetTaxTransAudit();
            // The CN and JE audits here describe removing the linked documents (CheckRemoved...),
            // unlike the save path, which audits creating them.
            TaxTransAudit cnTaxTransAudit = this.CheckRemovedCNTaxTransAudit(aPayment.ReferCNDocKey, myDBSetting);

            TaxTransAudit mergedTaxTransAudit = taxTransCmd.MergeTaxTransAudit(taxTransAudit, cnTaxTransAudit);

            if (isUseTaxType)
            {
                TaxTransAudit importedServicesTaxTransAudit = this.CheckRemovedImportedServicesJETaxTransAudit(aPayment.ReferISJEDocKey, myDBSetting);
                mergedTaxTransAudit = taxTransCmd.MergeTaxTransAudit(mergedTaxTransAudit, importedServicesTaxTransAudit);
            }
     
            DataTable takeTaxTaxDtlTable = mergedTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity maxTaxTransSeverity = mergedTaxTransAudit.TaxTransSeverity;
            if (takeTaxTaxDtlTable != null && takeTaxTaxDtlTable.Rows.Count > 0
                && !this.DoConfirmChangeTaxTransFormEvent(myDBSetting, takeTaxTaxDtlTable, maxTaxTransSeverity))
            {
                throw new AbortException();
            }

            TransactionControl.CheckTransactionCount(myDBSetting);
            TransactionControl.DisableTransactionCounter();
            DBSetting ts = myDBSetting.StartTransaction();
            try
            {
                APPaymentBeforeSaveEventArgs e0 = new APPaymentBeforeSaveEventArgs(aPayment, ts);
                aPayment.ScriptObject.RunMethod("BeforeCancel", new Type[] { e0.GetType() }, new object[] { e0 });
                            
                if (e0.ErrorMessage != null && e0.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(e0.ErrorMessage);
                }
                if (e0.myAbort)
                {
                    throw new StandardApplicationException("");
                }

                DataSet ds = aPayment.Data.Copy();

                // A missing CN is ignored. Date checking is off only for the CancelAPCN call and
                // restored in finally.
                if (aPayment.ReferCNDocKey != DBNull.Value)
                {
                    myFiscalYear.DisableTransactionDateChecking();
                    try
                    {
                        APCN.APCNDataAccess apcnDataAccess = APCN.APCNDataAccess.Create(ts);
                        apcnDataAccess.AllowByPassTaxTransSeverity = true;
                        apcnDataAccess.CancelAPCN(Convert.ToInt64(aPayment.ReferCNDocKey), null);
                    }
                    catch (APCN.Exceptions.APCNRecordNotFoundException) { }
                    finally
                    {
                        myFiscalYear.EnableTransactionDateChecking();
                    }
                }

                if (isUseTaxType)
                {
                    if (aPayment.ReferISJEDocKey != DBNull.Value)
                    {
                        myFiscalYear.DisableTransactionDateChecking();
                        try
                        {
                            TelroNex.GL.JournalEntry.JournalEntryCommand jeCommand
                                = TelroNex.GL.JournalEntry.JournalEntryCommand.Create(ts);
                            jeCommand.AllowByPassTaxTransSeverity = true;
                            // A DBConcurrencyException from cancelling the JE is swallowed, and
                            // the cancel continues.
                            jeCommand.CancelDocument(Convert.ToInt64(aPayment.ReferISJEDocKey), userID);
                        }
                        catch (DBConcurrencyException) { }
                        finally
                        {
                            myFiscalYear.EnableTransactionDateChecking();
                        }
                    }
                }

                DataSet documents = this.GetDocuments(aPayment, ts);
                // Every knock-off row in the copy is marked deleted and KNOCKOFFAMT is zeroed.
                // UpdateKnockOff therefore sees all lines as removed and the header as knocking
                // off nothing.
                foreach (DataRow dr in ds.Tables[APPAYMENTKNOCKOFF_TABLE].Rows)
                {
                    dr.Delete();
                }
                ds.Tables[APPAYMENT_TABLE].Rows[0][KNOCKOFFAMT_COL] = 0;
                UpdateKnockOff(ds, documents, userID, false, ts);
                EndUpdate(ds, userID, aPayment.DocNoFormat, ts, false);
                CheckIntegrity(ds, documents, ts);
                PostAuditLog(ds, ts);
                PostGL(ds, documents, userID, ts, true, aPayment);
                PostTaxTrans(ds, ts);
                PostCashBook(ds, userID, ts);
                PostBankTrans(ds, ts);
                // The true argument is passed for the cancel case. Here UpdateDeposit runs whether
                // or not the payment was already cancelled.
                UpdateDeposit(ds, ts, true, false);
                PostWithholdingTax(ds, ts);
                CheckKnockOffDocBadDebt(ds, ts);

                // Documents are written first, then knock-off detail, knock-off and header, so
                // child rows go before their parents.
                ts.SimpleSaveDataSet(documents, APINVOICE_TABLE, SAVEAPINVOICE_SQL);
                ts.SimpleSaveDataSet(documents, APINVOICEDTL_TABLE, SAVEAPINVOICEDTL_SQL);
                ts.SimpleSaveDataSet(documents, APDN_TABLE, SAVEAPDN_SQL);
                ts.SimpleSaveDataSet(documents, APDNDTL_TABLE, SAVEAPDNDTL_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENTKNOCKOFFDETAIL_TABLE, SAVEAPPAYMENTKNOCKOFFDETAIL_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENTKNOCKOFF_TABLE, SAVEAPPAYMENTKNOCKOFF_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENT_TABLE, SAVEAPPAYMENT_SQL);
                Common.TempDocument.Create(ts).Delete(aPayment.DocKey);
                ts.Commit();
                // After merging, the entity's knock-off and knock-off detail rows are cleared, so
                // the cancelled payment holds no knock-off lines in memory.
                aPayment.Data.Merge(ds);
                aPayment.Data.Tables[APPAYMENTKNOCKOFF_TABLE].Rows.Clear();
                aPayment.Data.Tables[APPAYMENTKNOCKOFFDETAIL_TABLE].Rows.Clear();
                aPayment.Data.AcceptChanges();
            }
            catch(SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
            // No AfterCancel script runs. Only the transaction counter is incremented, for
            // payments that are neither past nor YTD.
            if (!aPayment.IsPastPayment && !aPayment.IsYTDPayment)
            {
                TransactionControl.IncTransactionCount(myDBSetting);
            }
        }

        /// <summary>
        /// Deletes a payment by key. The payment is reloaded from the database, and the method
        /// refuses dates in closed periods, revalued payments and payments with a refund. It
        /// confirms tax-audit changes, deletes the linked CN and JE, then marks every row deleted
        /// and runs the update and posting steps before writing the deletions child-first.
        /// </summary>
        public override void DeleteAPPayment(long docKey, string userID)
        {
            // The fresh load means all row states start Unchanged, and it throws
            // APPaymentRecordNotFoundException when the key does not exist.
            APPaymentEntity aPayment = GetAPPayment(docKey);
            myFiscalYear.CheckTransactionDate(aPayment.DocDate, APPAYMENT_TABLE, myDBSetting);
            foreach (DataRow dr in aPayment.APPaymentDTLTable.Rows)
            {
                if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Modified)
                {
                    object value = dr[RCHQDATE_COL, DataRowVersion.Original];
                    if (value != DBNull.Value)
                    {
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(value), APPAYMENT_TABLE, myDBSetting);
                    }
                }
                if (dr.RowState != DataRowState.Deleted)
                {
                    object value = dr[RCHQDATE_COL];
                    if (value != DBNull.Value)
                    {
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(value), APPAYMENT_TABLE, myDBSetting);
                    }
                }
            }

            DataRow drAPPayment = aPayment.APPaymentTable.Rows[0];

            if (drAPPayment["RevalueRate"] != DBNull.Value)
            {
                throw new AppException(Localizer.GetString(APPaymentString.UnableDeleteAPPaymentRevalued));
            }
            foreach (DataRow drAPPaymentKO in aPayment.APPaymentKnockOffTable.Rows)
            {
                if (drAPPaymentKO.RowState != DataRowState.Deleted && Convert.TextToBoolean(drAPPaymentKO["Revalue"]))
                {
                    throw new AppException(Localizer.GetString(APPaymentString.UnableDeleteAPPaymentRevalued));
                }
            }

            // Any refund amount above zero blocks deletion.
            if (aPayment.RefundAmt > 0)
            {
                throw new AppException(Localizer.GetString(APPaymentString.UnableDeletePaymentHasRefundAmt));
            }

            bool isUseTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());

            TaxTransCommand taxTransCmd = TaxTransCommand.Create(myDBSetting);
            // The audit is taken from the stored tax transactions for docKey (GetRemovedTaxTrans),
            // not from the in-memory data.
            TaxTransAudit taxTransAudit = this.GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            TaxTransAudit cnTaxTransAudit = this.CheckRemovedCNTaxTransAudit(aPayment.ReferCNDocKey, myDBSetting);

            TaxTransAudit mergedTaxTransAudit = taxTransCmd.MergeTaxTransAudit(taxTransAudit, cnTaxTransAudit);

            if (isUseTaxType)
            {
                TaxTransAudit importedServicesTaxTransAudit = this.CheckRemovedImportedServicesJETaxTransAudit(aPayment.ReferISJEDocKey, myDBSetting);
                mergedTaxTransAudit = taxTransCmd.MergeTaxTransAudit(mergedTaxTransAudit, importedServicesTaxTransAudit);
            }

            DataTable takeTaxTaxDtlTable = mergedTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity maxTaxTransSeverity = mergedTaxTransAudit.TaxTransSeverity;
            if (takeTaxTaxDtlTable != null && takeTaxTaxDtlTable.Rows.Count > 0
                && !this.DoConfirmChangeTaxTransFormEvent(myDBSetting, takeTaxTaxDtlTable, maxTaxTransSeverity))
            {
                throw new AbortException();
            }

            // ds is the entity's own DataSet, not a copy, so the Delete calls on the entity's
            // tables below mark the very rows that ds holds.
            DataSet ds = aPayment.Data;

            DBSetting ts = myDBSetting.StartTransaction();
            try
            {
                if (aPayment.ReferCNDocKey != DBNull.Value)
                {
                    myFiscalYear.DisableTransactionDateChecking();
                    try
                    {
                        APCN.APCNDataAccess apcnDataAccess = APCN.APCNDataAccess.Create(ts);
                        apcnDataAccess.AllowByPassTaxTransSeverity = true;
                        apcnDataAccess.YearEndClosing = YearEndClosing;
                        // The CN is deleted under the same YearEndClosing value, with date
                        // checking off. A missing CN is ignored.
                        apcnDataAccess.DeleteAPCN(Convert.ToInt64(aPayment.ReferCNDocKey), userID, false);
                    }
                    catch (APCN.Exceptions.APCNRecordNotFoundException) { }
                    finally
                    {
                        myFiscalYear.EnableTransactionDateChecking();
                    }
                }

                if (isUseTaxType)
                {
                    if (aPayment.ReferISJEDocKey != DBNull.Value)
                    {
                        myFiscalYear.DisableTransactionDateChecking();
                        try
                        {
                            TelroNex.GL.JournalEntry.JournalEntryCommand jeCommand
                                = TelroNex.GL.JournalEntry.JournalEntryCommand.Create(ts);
                            jeCommand.AllowByPassTaxTransSeverity = true;
                            // The imported-services JE is deleted with date checking off, and a
                            // DBConcurrencyException is swallowed.
                            jeCommand.Delete(Convert.ToInt64(aPayment.ReferISJEDocKey));
                        }
                        catch (DBConcurrencyException) { }
                        finally
                        {
                            myFiscalYear.EnableTransactionDateChecking();
                        }
                    }
                }

                // BeforeDelete runs after the CN and JE deletions inside the transaction. A veto
                // therefore also leaves those deletions uncommitted.
                APPaymentBeforeDeleteEventArgs e = new APPaymentBeforeDeleteEventArgs(aPayment, ts);      
                aPayment.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
        
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort)
                {
                    throw new AppException();
                }

                // PostGLTrxIDTrash runs before the knock-off lines are marked deleted.
                PostGLTrxIDTrash(ds, ts);
                // Documents are loaded while the knock-off rows are still current, so GetDocuments
                // reads their Current values.
                DataSet documents = this.GetDocuments(aPayment, ts);
                foreach (DataRow dr in aPayment.APPaymentKnockOffTable.Rows)
                {
                    dr.Delete();
                }

                UpdateKnockOff(ds, documents, userID, false, ts);
                
                // Cancelled is read before the header row is deleted, because a deleted row's
                // current values can no longer be read.
                bool cancelled = aPayment.Cancelled;
                aPayment.APPaymentTable.Rows[0].Delete();
                foreach (DataRow dr in aPayment.APPaymentDTLTable.Rows)
                {
                    dr.Delete();
                }
                PostAuditLog(ds, ts);
                PostGL(ds, documents, userID, ts, true, aPayment);
                PostTaxTrans(ds, ts);
                PostCashBook(ds, userID, ts);
                PostBankTrans(ds, ts);
                // Deposits are updated only for a payment that was not cancelled, and not during
                // year-end closing.
                if (!cancelled && !YearEndClosing)
                {
                    UpdateDeposit(ds, ts, false, false);
                }
         
                PostWithholdingTax(ds, ts);
                CheckKnockOffDocBadDebt(ds, ts);

                // Write order is documents, then knock-off detail, knock-off, withholding tax,
                // payment detail and finally the header, so children are written before their
                // parent.
                ts.SimpleSaveDataSet(documents, APINVOICE_TABLE, SAVEAPINVOICE_SQL);
                ts.SimpleSaveDataSet(documents, APINVOICEDTL_TABLE, SAVEAPINVOICEDTL_SQL);
                ts.SimpleSaveDataSet(documents, APDN_TABLE, SAVEAPDN_SQL);
                ts.SimpleSaveDataSet(documents, APDNDTL_TABLE, SAVEAPDNDTL_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENTKNOCKOFFDETAIL_TABLE, SAVEAPPAYMENTKNOCKOFFDETAIL_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENTKNOCKOFF_TABLE, SAVEAPPAYMENTKNOCKOFF_SQL);
                ts.SimpleSaveDataSet(ds, WITHHOLDINGTAXDOCDTL_TABLE, SAVEWITHHOLDINGTAXDOCDTL_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENTDTL_TABLE, SAVEAPPAYMENTDTL_SQL);
                ts.SimpleSaveDataSet(ds, APPAYMENT_TABLE, SAVEAPPAYMENT_SQL);
                Common.TempDocument.Create(ts).Delete(docKey);

                ts.Commit();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
            }
            // AfterDelete runs with myDBSetting after the transaction ends. It is reached only
            // when no exception escaped.
            APPaymentEventArgs afterDeleteArgs = new APPaymentEventArgs(aPayment, myDBSetting);
            aPayment.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteArgs.GetType() }, new object[] { afterDeleteArgs });
        }

        /// <summary>
        /// Builds a grid query over payments joined with creditor, project and department, applies
        /// the user filter inside a derived table and the search criteria outside it, and returns
        /// the rows keyed by DocKey. An empty column list returns null with no query.
        /// </summary>
        public override DataTable LoadAPPaymentData(string[] columns, SearchCriteria criteria)
        {
            if (columns.Length == 0)
            {
                return null;
            }
            StringBuilder sBuilder = new StringBuilder();
            for (int iLoop = 0; iLoop < columns.Length; iLoop++)
            {
                // BankCharge2 is not a stored column. It is replaced by a subquery summing the
                // payment's detail BankCharge, with ISNULL giving 0 for a payment without details.
                // Example: {"DocNo","BankCharge2"} becomes "DocNo, (SELECT ISNULL(SUM(BankCharge),
                // 0) ...) AS BankCharge2".
                if (columns[iLoop] == "BankCharge2")
                {
                    sBuilder.Append("(SELECT ISNULL(SUM(BankCharge), 0) FROM APPaymentDTL WHERE DocKey=APPayment.DocKey) AS BankCharge2");
                    if (iLoop != columns.Length - 1)
                    {
                        sBuilder.Append(", ");
                    }
                }
                else
                {
                    sBuilder.Append(columns[iLoop]);
                    if (iLoop != columns.Length - 1)
                    {
                        sBuilder.Append(", ");
                    }
                }
            }

            // The user filter is inserted inside the derived table with alias A and an AND prefix,
            // so it narrows the payments before the outer WHERE applies.
            string sqlFilteredByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "AND");
            // Creditor is inner-joined on CreditorCode, so a payment whose creditor row is missing
            // is not listed. Project and Dept are outer-joined and may yield NULL descriptions.
            string sql = string.Format("SELECT {0} FROM "
                + "(SELECT A.*,B.CompanyName,B.PurchaseAgent,C.Description AS ProjDesc,D.Description AS DeptDesc "
                + "FROM APPayment A Left Outer Join Project C ON A.ProjNo = C.ProjNo Left Outer Join Dept D ON A.DeptNo = D.DeptNo,Creditor B WHERE A.CreditorCode=B.AccNo {1}) AS APPayment",
                sBuilder.ToString(), sqlFilteredByUser);

            // Uses its own connection instead of a DBSetting transaction. The finally block closes
            // it if Fill threw while it was open.
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;
                if (criteria != null)
                {
                    // BuildSQL receives the command so it can add its parameters to it. The WHERE
                    // is appended only when the criteria produce text.
                    string sqlCriteria = criteria.BuildSQL(cmd);
                    if (sqlCriteria.Length > 0)
                    {
                        sql = sql + " WHERE " + sqlCriteria;
                    }
                }
                cmd.CommandText = sql;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataTable data = new DataTable(APPAYMENT_TABLE);
                cnn.Open();
                adapter.Fill(data);
                cnn.Close();
                // DocKey becomes the primary key of the returned table.
                data.PrimaryKey = new DataColumn[] { data.Columns["DocKey"] };
                return data;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    try
                    {
                        cnn.Close();
                    }
                    catch { }
                }
            }
            return null;
        }

        /// <summary>
        /// Same grid query as LoadAPPaymentData, but left-joined to payment detail under
        /// caller-chosen aliases and made DISTINCT. The primary key is set to suit the columns that
        /// were requested.
        /// </summary>
        public override DataTable LoadAPPaymentMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria)
        {
            if (columns.Length == 0)
            {
                return null;
            }
            StringBuilder sBuilder = new StringBuilder();
            bool dtlKeyLoaded = false;
            bool docKeyLoaded = false;
            string masterDocKeyCol = masterPrefix + ".DocKey";
            for (int iLoop = 0; iLoop < columns.Length; iLoop++)
            {
                if (columns[iLoop] == "BankCharge2")
                {
                    sBuilder.Append("(SELECT ISNULL(SUM(BankCharge), 0) FROM APPaymentDTL WHERE DocKey=" + masterPrefix + ".DocKey) AS BankCharge2");
                    if (iLoop != columns.Length - 1)
                    {
                        sBuilder.Append(", ");
                    }
                }
                else
                {
                    // UDF_ columns are qualified with the master alias, so they are taken from the
                    // payment side of the join.
                    if (columns[iLoop].StartsWith("UDF_"))
                    {
                        sBuilder.Append(String.Format("{0}.{1}", masterPrefix, columns[iLoop]));
                    }
                    else
                    {
                        sBuilder.Append(columns[iLoop]);
                    }

                    if (iLoop != columns.Length - 1)
                    {
                        sBuilder.Append(", ");
                    }

                    // The flags record whether the detail key and the master key (masterPrefix +
                    // ".DocKey") were requested, since they decide the primary key below.
                    if (columns[iLoop] == "DtlKey")
                    {
                        dtlKeyLoaded = true;
                    }
                    else if (columns[iLoop] == masterDocKeyCol)
                    {
                        docKeyLoaded = true;
                    }
                }
            }

            string sqlFilteredByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "AND");
            string sql = string.Format("SELECT DISTINCT {0} FROM "
                + "(SELECT A.*,B.CompanyName,B.PurchaseAgent,C.Description AS ProjDesc,D.Description AS DeptDesc "
                + "FROM APPayment A Left Outer Join Project C ON A.ProjNo = C.ProjNo Left Outer Join Dept D ON A.DeptNo = D.DeptNo,Creditor B WHERE A.CreditorCode=B.AccNo {1}) AS "
                + masterPrefix + " LEFT OUTER JOIN APPaymentDTL " + detailPrefix + " ON " + masterPrefix + ".DocKey = " + detailPrefix + ".DocKey",
                sBuilder.ToString(), sqlFilteredByUser);

            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;
                if (criteria != null)
                {
                    string sqlCriteria = criteria.BuildSQL(cmd);
                    if (sqlCriteria.Length > 0)
                    {
                        sql = sql + " WHERE " + sqlCriteria;
                    }
                }
                cmd.CommandText = sql;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                DataTable data = new DataTable(APPAYMENT_TABLE);
                cnn.Open();
                
                adapter.Fill(data);
                cnn.Close();
                // With both keys present, a payment with no detail gets DtlKey = -DocKey, so
                // payment 42 gets -42 and every row has a non-null key for the primary key below.
                // The `&` operator evaluates both flags.
                if (dtlKeyLoaded & docKeyLoaded)
                {
                    foreach (DataRow foreachRow in data.Rows)
                    {
                        if (foreachRow["DtlKey"] == DBNull.Value)
                        {
                            foreachRow["DtlKey"] = -Convert.ToInt64(foreachRow["DocKey"]);
                        }
                    }
                    data.AcceptChanges();  //对主表DataRow强制转化为已保存，使此数据就不会进入GetChanges
                    data.PrimaryKey = new DataColumn[] { data.Columns["DtlKey"] };  //对DataTable强制设定唯一键，使Merge时根据此唯一键来Merge，否则仅插入不合并记录
                }
                else if (docKeyLoaded)
                {
                    data.PrimaryKey = new DataColumn[] { data.Columns["DocKey"] };
                }
                return data;


            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    try
                    {
                        cnn.Close();
                    }
                    catch { }
                }
            }
            return null;
        }


        /// <summary>
        /// Lists the invoices and DN documents that one payment knocks off, with their dates,
        /// totals, outstanding balances and the amount this payment paid on each. Rows are built
        /// through FillPaidDocumentRecord, which writes by column position.
        /// </summary>
        public override DataTable LoadPaidDocuments(long docKey)
        {
            DBSetting ts = myDBSetting.StartTransaction();
            try
            {
                DataTable knockOffTable = new DataTable(APPAYMENTKNOCKOFF_TABLE);
                SqlDataAdapter knockOffAdapter = new SqlDataAdapter(CreateCommand(ts, LOADAPPAYMENTKNOCKOFF_SQL, docKey));
                knockOffAdapter.Fill(knockOffTable);

                DataTable resultTable = new DataTable("PaidDocuments");
                // FillPaidDocumentRecord fills these eight columns by index, so their order must
                // match what it writes.
                resultTable.Columns.Add("Type", typeof(string));
                resultTable.Columns.Add("DocDate", typeof(DateTime));
                resultTable.Columns.Add("DocNo", typeof(string));
                resultTable.Columns.Add("OrgAmt", typeof(decimal));
                resultTable.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
                resultTable.Columns.Add("PaidAmt", typeof(decimal));
                resultTable.Columns.Add("DocKey", typeof(long));
                resultTable.Columns.Add("SupplierDocNo", typeof(string));

                ArrayList invList = new ArrayList();
                ArrayList dnList = new ArrayList();
                string APINVOICE_TYPE = "PB";
                string APDN_TYPE = "PD";
                // Unlike GetDocuments, repeated keys are not removed here. The IN list still
                // returns each document once.
                foreach (DataRow row in knockOffTable.Rows)
                {
                    string docType = row[KNOCKOFFDOCTYPE_COL].ToString();
                    if (docType == APINVOICE_TYPE)
                    {
                        invList.Add(row[KNOCKOFFDOCKEY_COL]);
                    }
                    else if (docType == APDN_TYPE)
                    {
                        dnList.Add(row[KNOCKOFFDOCKEY_COL]);
                    }
                }
                if (invList.Count > 0)
                {
                    string sql = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding, SupplierInvoiceNo FROM APInvoice WHERE DocKey IN (" + ArrayToString(invList) + ")";
                    FillPaidDocumentRecord(resultTable, knockOffTable, APINVOICE_TYPE, sql, ts);
                }
                if (dnList.Count > 0)
                {
                    string sql = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding, SupplierDNNo FROM APDN WHERE DocKey IN (" + ArrayToString(dnList) + ")";
                    FillPaidDocumentRecord(resultTable, knockOffTable, APDN_TYPE, sql, ts);
                }
                // AcceptChanges leaves the returned rows Unchanged.
                ts.Commit();
                resultTable.AcceptChanges();
                return resultTable;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Maps query columns by position (DocKey, DocDate, DocNo, NetTotal, Outstanding, supplier
        /// number) onto the output columns. The paid amount comes from the first knock-off row
        /// whose KnockOffDocKey equals the document's key, for example Select("KnockOffDocKey=300")
        /// for DocKey 300.
        /// </summary>
        private void FillPaidDocumentRecord(DataTable output, DataTable knockOff, string docType, string sql, DBSetting dbSetting)
        {
            DataTable table = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(dbSetting.CreateCommand(sql));
            adapter.Fill(table);
            foreach (DataRow docRow in table.Rows)
            {
                DataRow row = output.NewRow();
                row[0] = docType;
                row[1] = docRow[1];
                row[2] = docRow[2];
                row[3] = docRow[3];
                row[4] = docRow[4];
                DataRow[] knockOffRows = knockOff.Select("KnockOffDocKey=" + docRow[0]);
                row[5] = knockOffRows[0]["Amount"];
                row[6] = docRow[0];
                row[7] = docRow[5];
                output.Rows.Add(row);
            }
        }

        /// <summary>
        /// -1 means there is no payment context, so every non-cancelled invoice and DN of the
        /// creditor is listed.
        /// </summary>
        public override APPaymentCreditorData GetCreditorData(string accNo)
        {
            return GetCreditorData(accNo, -1);
        }

        /// <summary>
        /// Validates the account number and reads the creditor's name and currency, throwing when
        /// the creditor is not found. It then lists invoices followed by DN documents in one table.
        /// With a real docKey, only documents still outstanding or already knocked off by that
        /// payment are included.
        /// </summary>
        public override APPaymentCreditorData GetCreditorData(string accNo, long docKey)
        {
            if (accNo == null)
            {
                throw new ArgumentNullException("accNo");
            }
            if (accNo.Length == 0)
            {
                throw new ArgumentException("accNo cannot be empty", "accNo");
            }
            

            DataRow dr = myDBSetting.GetFirstDataRow(CREDITORDATA_SQL, new SqlParameter("@AccNo", accNo));
            if (dr == null)
            {
                throw new APPaymentRecordNotFoundException(Localizer.GetString(APPaymentString.CreditorRecordNotFound, accNo));
            }
            string companyName = dr[0].ToString();
            string currencyCode = dr[1].ToString();

            // FillRecord writes these eleven columns by index, so their order must match what it
            // writes.
            DataTable outTable = new DataTable();
            outTable.Columns.Add("Type", typeof(string));
            outTable.Columns.Add("DocKey", typeof(long));
            outTable.Columns.Add("DocNo", typeof(string));
            outTable.Columns.Add("DocDate", typeof(DateTime));
            outTable.Columns.Add(XNETTOTAL_COL, typeof(decimal));
            outTable.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
            outTable.Columns.Add(XDUEDATE_COL, typeof(DateTime));
            outTable.Columns.Add("DiscountDueDate", typeof(DateTime));
            outTable.Columns.Add("DiscountPercent", typeof(decimal));
            outTable.Columns.Add("SupplierNo", typeof(string));
            outTable.Columns.Add("BadDebtType", typeof(string));

            if (docKey == -1)
            {
                FillRecord(outTable, "PB", String.Format(LOADAPINVOICE_SQL, 
                                                            "PB"), accNo);
                FillRecord(outTable, "PD", String.Format(LOADAPDN_SQL,
                                                            "PD"), accNo);
            }
            else
            {
                FillRecord(outTable, "PB", String.Format(LOADOUTSTANDINGAPINVOICEWITHPAYMENTKNOCKOFF_SQL,
                                                            "PB"), accNo, docKey);
                FillRecord(outTable, "PD", String.Format(LOADOUTSTANDINGAPDNWITHPAYMENTKNOCKOFF_SQL,
                                                            "PD"), accNo, docKey);
            }
            // AcceptChanges leaves all listed rows Unchanged.
            outTable.AcceptChanges();

            return new APPaymentCreditorData(companyName, currencyCode, outTable);
        }

        /// <summary>
        /// Returns an empty string when the project has no row. A SqlException goes to the shared
        /// handler.
        /// </summary>
        public override string GetProjDesc(string projNo)
        {
            string projDesc = string.Empty;
            DBSetting ts = this.myDBSetting.StartTransaction();
            try
            {
                object value = ts.ExecuteScalar("SELECT Description FROM Project WHERE ProjNo=?", projNo);
                if (value != null)
                    projDesc = value.ToString();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
            }
            return projDesc;
        }

        /// <summary>
        /// Same lookup against Dept. An unknown department returns an empty string.
        /// </summary>
        public override string GetDeptDesc(string deptNo)
        {
            string deptDesc = string.Empty;
            DBSetting ts = this.myDBSetting.StartTransaction();
            try
            {
                object value = ts.ExecuteScalar("SELECT Description FROM Dept WHERE DeptNo=?", deptNo);
                if (value != null)
                    deptDesc = value.ToString();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
            }
            return deptDesc;
        }

        private void FillRecord(DataTable output, string docType, string sql, string accNo)
        {
            FillRecord(output, docType, sql, accNo, -1);
        }
        /// <summary>
        /// Copies each document row into the output by index, with supplier number at 7 and
        /// BadDebtType at 8. It adds the discount due date and percent from the document's credit
        /// term. Terms are cached per DisplayTerm text within one call, so each distinct term is
        /// resolved once.
        /// </summary>
        private void FillRecord(DataTable output, string docType, string sql, string accNo, long docKey)
        {
            DataTable data = new DataTable();
            if (docKey == -1)
            {
                data = myDBSetting.GetDataTable(sql, false, new SqlParameter("@AccNo", accNo));
            }
            else
            {
                data = myDBSetting.GetDataTable(sql, false, new SqlParameter("@AccNo", accNo), new SqlParameter("@DocKey", docKey));
            }
            CYDETOR.TelroNex.Common.DisplayTerm term = CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting);
            Hashtable hashDisplayTermC = new Hashtable();
            string[] aPBadDebtString = Localizer.GetEnumStrings(typeof(APBadDebtType));
            foreach (DataRow drget in data.Rows)
            {
                DataRow dr = output.NewRow();
                dr[0] = docType;
                dr[1] = drget[0];
                dr[2] = drget[1];
                dr[3] = drget[2];
                dr[4] = drget[3];
                dr[5] = drget[4];
                dr[6] = drget[5];
                string strDisplayTerm = drget[6].ToString();
                CYDETOR.TelroNex.Document.CreditTerm ct = null;
                if (hashDisplayTermC.ContainsKey(strDisplayTerm))
                {
                    ct = (CYDETOR.TelroNex.Document.CreditTerm)hashDisplayTermC[strDisplayTerm];
                }
                else
                {
                    ct = term.GetCreditTerm(strDisplayTerm);
                    hashDisplayTermC.Add(strDisplayTerm, ct);
                }
                // DiscountDueDate is DocDate plus DiscountDays only when DiscountDays > 0;
                // otherwise it stays DBNull and the percent is 0. Example: 10 days at 2% gives
                // DocDate + 10 days and 2.
                if (ct.DiscountDays > 0)
                {
                    dr[7] = ((DateTime)drget[2]).AddDays(ct.DiscountDays);
                }
                dr[8] = ct.DiscountDays > 0 ? ct.DiscountPercent : 0;

                dr[9] = drget[7];

                // BadDebtType is turned into the localized name of APBadDebtType at that index. A
                // document without an ARAPBadDebt row gets the name at index 0.
                if (drget[8] == DBNull.Value)
                {
                    dr[10] = aPBadDebtString[0];
                }
                else
                {
                    dr[10] = aPBadDebtString[(int)drget[8]];
                }
                output.Rows.Add(dr);
            }
        }

        /// <summary>
        /// A zero amount returns 0 without a query. An unknown payment method gives percent 0 and
        /// therefore 0. Otherwise the result is amount × percent / 100, rounded by RoundCurrency.
        /// Example: 1,000 at 1.5 gives 15.
        /// </summary>
        internal override decimal CalculateBankCharge(string paymentMethod, decimal paymentAmt)
        {
            if (paymentMethod == null)
            {
                throw new ArgumentNullException("paymentMethod");
            }
            if (paymentMethod.Length == 0)
            {
                throw new ArgumentException("paymentMethod cannot be empty", "paymentMethod");
            }

            if (paymentAmt == 0)
            {
                return 0;
            }

            object value = myDBSetting.ExecuteScalar(BANKCHARGEPERCENT_SQL, new SqlParameter("@PaymentMethod", paymentMethod));
            decimal percent = 0;
            if (value != null)
            {
                percent = Convert.ToDecimal(value);
            }
            return myDecimalSetting.RoundCurrency(paymentAmt * percent / 100);
        }

        /// <summary>
        /// True only when the method's SpecialAccType equals "SDP" exactly (ordinal,
        /// case-sensitive). A missing method or NULL type gives an empty string and false.
        /// </summary>
        public override bool IsDepositPaymentMethod(string paymentMethod)
        {
            if (paymentMethod == null)
            {
                throw new ArgumentNullException("paymentMethod");
            }
            if (paymentMethod.Length == 0)
            {
                throw new ArgumentException("paymentMethod cannot be empty", "paymentMethod");
            }
            object value = myDBSetting.ExecuteScalar(PAYMENTMETHODTYPE_SQL, new SqlParameter("@PaymentMethod", paymentMethod));
            string specialaccType = String.Empty;
            if (value != null)
            {
                specialaccType = value.ToString();
            }
            return specialaccType.Equals("SDP");
        }

        /// <summary>
        /// Validates account and currency (paymentMethod is not validated), then loads deposits
        /// with a positive outstanding balance for that creditor, currency and payment method.
        /// </summary>
        public override DataTable GetAPDeposit(string accNo, string currencyCode, string paymentMethod)
        {
            if (accNo == null)
            {
                throw new ArgumentNullException("accNo");
            }
            if (accNo.Length == 0)
            {
                throw new ArgumentException("accNo cannot be empty", "accNo");
            }
            if (currencyCode == null)
            {
                throw new ArgumentNullException("currencyCode");
            }
            if (currencyCode.Length == 0)
            {
                throw new ArgumentException("currencyCode cannot be empty", "currencyCode");
            }
            DataTable resultTable = new DataTable("APDeposit");
 
            myDBSetting.LoadDataTable(resultTable, LOADAPDEPOSIT_SQL, false, new SqlParameter("@AccNo", accNo), new SqlParameter("@CurrencyCode", currencyCode),
                                                                new SqlParameter("@PaymentMethod", paymentMethod));
            
            return resultTable;
        }

        /// <summary>
        /// Lists deposits not yet assigned to any creditor for the currency and payment method.
        /// UpdateAPDeposit can later assign them.
        /// </summary>
        public override DataTable GetUnassignedAPDeposit(string currencyCode, string paymentMethod)
        {
            if (currencyCode == null)
            {
                throw new ArgumentNullException("currencyCode");
            }
            if (currencyCode.Length == 0)
            {
                throw new ArgumentException("currencyCode cannot be empty", "currencyCode");
            }
            DataTable resultTable = new DataTable("APDeposit");
 
            myDBSetting.LoadDataTable(resultTable, LOADAPDEPOSIT2_SQL, false, new SqlParameter("@CurrencyCode", currencyCode), 
                                                               new SqlParameter("@PaymentMethod", paymentMethod));
            
            return resultTable;
        }

        /// <summary>
        /// Throws APPaymentRecordNotFoundException when the creditor does not exist, rather than
        /// returning null.
        /// </summary>
        protected override string GetCreditorCurrencyCode(string accNo)
        {
            if (accNo == null)
            {
                throw new ArgumentNullException("accNo");
            }
            if (accNo.Length == 0)
            {
                throw new ArgumentException("accNo cannot be empty", "accNo");
            }
            object value = myDBSetting.ExecuteScalar(CREDITORCURRENCYCODE_SQL, new SqlParameter("@AccNo", accNo));
            if (value == null)
            {
                throw new APPaymentRecordNotFoundException(Localizer.GetString(APPaymentString.CreditorRecordNotFound, accNo));
            }
            return value.ToString();
        }

        /// <summary>
        /// Same contract as GetCreditorCurrencyCode, but returns CompanyName.
        /// </summary>
        protected override string GetCreditorCompanyName(string accNo)
        {
            if (accNo == null)
            {
                throw new ArgumentNullException("accNo");
            }
            if (accNo.Length == 0)
            {
                throw new ArgumentException("accNo cannot be empty", "accNo");
            }
            object value = myDBSetting.ExecuteScalar(CREDITORNAME_SQL, new SqlParameter("@AccNo", accNo));
            if (value == null)
            {
                throw new APPaymentRecordNotFoundException(Localizer.GetString(APPaymentString.CreditorRecordNotFound, accNo));
            }
            return value.ToString();
        }

        /// <summary>
        /// Gathers knock-off detail amounts recorded against the same invoice and DN detail lines
        /// by other sources: payment knock-off detail outside this payment's live knock-off keys,
        /// CN knock-off detail and contra knock-off detail. Only detail lines with a knock-off
        /// amount above zero count. Returns null when the payment has no live knock-off line.
        /// </summary>
        protected override DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting)
        {
            DataTable koTable = ds.Tables[APPAYMENTKNOCKOFF_TABLE];
            ArrayList koKeys = new ArrayList();
            foreach (DataRow dr in koTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    koKeys.Add(dr["KnockOffKey"]);
                }
            }
            if (koKeys.Count == 0)
            {
                return null;
            }

            DataTable invoiceDtlTable = documents.Tables[APINVOICEDTL_TABLE];
            ArrayList invLK = new ArrayList();
            foreach (DataRow dr in invoiceDtlTable.Rows)
            {
                // Only detail lines with a positive knock-off amount are collected. The net amount
                // read beside it does not affect the selection.
                decimal knockOffAmt = Convert.ToDecimal(dr[XDTLKNOCKOFFAMOUNT_COL]);
                decimal invoiceNetAmt = Convert.ToDecimal(dr[XDTLNETAMOUNT_COL]);
                if (knockOffAmt > 0)
                {
                    invLK.Add(dr["DtlKey"]);
                }
            }
            DataTable dnDtlTable = documents.Tables[APDNDTL_TABLE];
            ArrayList dnLK = new ArrayList();
            foreach (DataRow dr in dnDtlTable.Rows)
            {
                decimal knockOffAmt = Convert.ToDecimal(dr[XDTLKNOCKOFFAMOUNT_COL]);
                decimal dnNetAmt = Convert.ToDecimal(dr[XDTLNETAMOUNT_COL]);
                if (knockOffAmt > 0)
                {
                    dnLK.Add(dr["DtlKey"]);
                }
            }

            // Knock-off keys are passed as one string literal to LIST and matched against its ITEM
            // column. The NOT IN excludes this payment's own live lines from the payment knock-off
            // detail.
            String sql1 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount " +
                "FROM APPaymentKnockOffDetail ko, APInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey AND ko.KnockOffKey NOT IN " +
                "(SELECT ITEM FROM LIST ('" + ArrayToString(koKeys) + "'))";
            String sql2 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount " +
                "FROM APPaymentKnockOffDetail ko, APDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey AND ko.KnockOffKey NOT IN " +
                "(SELECT ITEM FROM LIST ('" + ArrayToString(koKeys) + "'))";
            String sql3 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount " +
                "FROM APCNKnockOffDetail ko, APInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            String sql4 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount " +
                "FROM APCNKnockOffDetail ko, APDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";
            String sql5 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount " +
                "FROM APContraKnockOffDetail ko, APInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            String sql6 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount " +
                "FROM APContraKnockOffDetail ko, APDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";

            // The detail-key filter is appended only when keys exist. Queries left unfiltered are
            // not run, because the fills below are guarded by the same counts.
            if (invLK.Count > 0)
            {
                string keyList = " AND iv.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(invLK) + "'))";
                sql1 = sql1 + keyList;
                sql3 = sql3 + keyList;
                sql5 = sql5 + keyList;
            }
            if (dnLK.Count > 0)
            {
                string keyList = " AND dn.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(dnLK) + "'))";
                sql2 = sql2 + keyList;
                sql4 = sql4 + keyList;
                sql6 = sql6 + keyList;
            }

            DataTable resultTable = new DataTable(APPAYMENTKNOCKOFFDETAIL_TABLE);

            DBSetting ts = dbSetting.StartTransaction();
            try
            {
                SqlCommand cmd1 = ts.CreateCommand(sql1);
                SqlCommand cmd2 = ts.CreateCommand(sql2);
                SqlCommand cmd3 = ts.CreateCommand(sql3);
                SqlCommand cmd4 = ts.CreateCommand(sql4);
                SqlCommand cmd5 = ts.CreateCommand(sql5);
                SqlCommand cmd6 = ts.CreateCommand(sql6);
                // CommandTimeout is in seconds, so each query may run up to 1000 seconds.
                cmd1.CommandTimeout = cmd2.CommandTimeout = cmd3.CommandTimeout = cmd4.CommandTimeout = cmd5.CommandTimeout = cmd6.CommandTimeout = 1000;

                SqlDataAdapter adapter1 = new SqlDataAdapter(cmd1);
                SqlDataAdapter adapter2 = new SqlDataAdapter(cmd2);
                SqlDataAdapter adapter3 = new SqlDataAdapter(cmd3);
                SqlDataAdapter adapter4 = new SqlDataAdapter(cmd4);
                SqlDataAdapter adapter5 = new SqlDataAdapter(cmd5);
                SqlDataAdapter adapter6 = new SqlDataAdapter(cmd6);
                // All executed queries fill the same table, so rows from the three sources are
                // combined in one result.
                if (invLK.Count > 0)
                {
                    adapter1.Fill(resultTable);
                    adapter3.Fill(resultTable);
                    adapter5.Fill(resultTable);
                }
                if (dnLK.Count > 0)
                {
                    adapter2.Fill(resultTable);
                    adapter4.Fill(resultTable);
                    adapter6.Fill(resultTable);
                }
                ts.Commit();
                return resultTable;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Loads every payment method joined to its bank account's GL data. The table is keyed on
        /// the payment method column so callers can find a method by its code.
        /// </summary>
        internal override DataTable GetPaymentMethodData()
        {
            DataTable resultTable = new DataTable(PAYMENTMETHOD_COL);
            myDBSetting.LoadDataTable(resultTable, PAYMENTMETHODDATA_SQL, false);
            resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns[PAYMENTMETHOD_COL] };
            return resultTable;
        }

        /// <summary>
        /// Reads the gain, loss and journal-type settings of the creditor's currency, and throws
        /// with a creditor-currency message when the join finds nothing.
        /// </summary>
        protected override void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType)
        {
            DataRow dr = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA_SQL, new SqlParameter("@AccNo", accNo));
            if (dr == null)
            {
                throw new APPaymentRecordNotFoundException(Localizer.GetString(APPaymentString.CreditorCurrRecordNotFound, accNo));
            }
            gainAccount = dr["FCGainAccount"].ToString();
            lossAccount = dr["FCLossAccount"].ToString();
            gainLossJournalType = dr["GainLossJournalType"].ToString();
        }
        /// <summary>
        /// Same lookup, resolved through the currency of a GL bank account, with its own not-found
        /// message.
        /// </summary>
        protected override void GetGainLossAccData2(string bankAccount, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType)
        {
            DataRow dr = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA2_SQL, new SqlParameter("@AccNo", bankAccount));
            if (dr == null)
            {
                throw new APPaymentRecordNotFoundException(Localizer.GetString(APPaymentString.BankAccCurrRecordNotFound, bankAccount));
            }
            gainAccount = dr["FCGainAccount"].ToString();
            lossAccount = dr["FCLossAccount"].ToString();
            gainLossJournalType = dr["GainLossJournalType"].ToString();
        }

        /// <summary>
        /// Applies a transfer amount to each deposit listed in data (column 0 DocKey, column 1
        /// amount) in one transaction. When a creditor is given, it also stamps that creditor's
        /// contact details onto any deposit that has no creditor yet.
        /// </summary>
        protected override void UpdateAPDeposit(DataTable data, string creditor, DBSetting dbSetting)
        {
            DBSetting ts = dbSetting.StartTransaction();
            try
            {
                string companyName = "";
                string address1 = "";
                string address2 = "";
                string address3 = "";
                string address4 = "";
                string phone1 = "";
                string fax1 = "";
                string attention = "";
                // The creditor's fields are read once before the loop. A NULL field, or no
                // creditor row, leaves that field as an empty string.
                if (creditor != null) //if null means no need to update customer account info
                {
                    SqlCommand cmdCreditorData = ts.CreateCommand("SELECT CompanyName, Address1, Address2, Address3, Address4, Phone1, Fax1, Attention " +
                        "FROM Creditor WHERE AccNo=@Creditor");
                    cmdCreditorData.Parameters.AddWithValue("@Creditor", creditor);
                    SqlDataReader reader = cmdCreditorData.ExecuteReader();
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            companyName = reader.GetString(0);
                        }
                        if (!reader.IsDBNull(1))
                        {
                            address1 = reader.GetString(1);
                        }
                        if (!reader.IsDBNull(2))
                        {
                            address2 = reader.GetString(2);
                        }
                        if (!reader.IsDBNull(3))
                        {
                            address3 = reader.GetString(3);
                        }
                        if (!reader.IsDBNull(4))
                        {
                            address4 = reader.GetString(4);
                        }
                        if (!reader.IsDBNull(5))
                        {
                            phone1 = reader.GetString(5);
                        }
                        if (!reader.IsDBNull(6))
                        {
                            fax1 = reader.GetString(6);
                        }
                        if (!reader.IsDBNull(7))
                        {
                            attention = reader.GetString(7);
                        }
                    }
                    // The reader is closed before the update commands run, because a SqlConnection
                    // allows only one open reader unless multiple active result sets are enabled.
                    reader.Close();
                }
                SqlCommand cmdUpdate = ts.CreateCommand(UPDATEAPDEPOSIT_SQL);
                // The two parameters are created once with a placeholder value and given real
                // values for each row, so one command is reused for every deposit.
                SqlParameter paraDocKey = cmdUpdate.Parameters.AddWithValue("@DocKey", typeof(long));
                SqlParameter param = cmdUpdate.Parameters.AddWithValue("@T", typeof(decimal));
                foreach (DataRow dr in data.Rows)
                {
                    paraDocKey.Value = dr[0];
                    param.Value = dr[1];
                    // Exactly one row must change. Zero means the guard in UPDATEAPDEPOSIT_SQL
                    // rejected the amount, or the deposit key does not exist, and the whole
                    // transaction is left uncommitted.
                    if (cmdUpdate.ExecuteNonQuery() != 1)
                    {
                        throw new AppException("Tranfered amount overflow in updating APDeposit (DocKey=" + dr[0] + ")");
                    }
                    if (creditor != null) //if null means no need to update customer account info
                    {
                        // Runs after each successful amount update. The SQL changes nothing when
                        // the deposit already has a creditor.
                        SqlCommand cmdUpdate2 = ts.CreateCommand(UPDATEAPDEPOSIT2_SQL);
                        cmdUpdate2.Parameters.AddWithValue("@CreditorCode", creditor);
                        cmdUpdate2.Parameters.AddWithValue("@CompanyName", companyName);
                        cmdUpdate2.Parameters.AddWithValue("@Address1", address1);
                        cmdUpdate2.Parameters.AddWithValue("@Address2", address2);
                        cmdUpdate2.Parameters.AddWithValue("@Address3", address3);
                        cmdUpdate2.Parameters.AddWithValue("@Address4", address4);
                        cmdUpdate2.Parameters.AddWithValue("@Phone1", phone1);
                        cmdUpdate2.Parameters.AddWithValue("@Fax1", fax1);
                        cmdUpdate2.Parameters.AddWithValue("@Attention", attention);
                        cmdUpdate2.Parameters.AddWithValue("@DocKey", dr[0]);
                        cmdUpdate2.ExecuteNonQuery();
                    }
                }
                ts.Commit();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                ts.EndTransaction();
            }
        }

        /// <summary>
        /// An unknown number resolves to key 0 through GetDocKey.
        /// </summary>
        public override APPaymentEntity GetAPPayment(string docNo)
        {
            return GetAPPayment(GetDocKey(docNo));
        }

        /// <summary>
        /// An unknown number resolves to key 0, which is then loaded and fails as not found.
        /// </summary>
        public override void DeleteAPPayment(string docNo, string userID)
        {
            DeleteAPPayment(GetDocKey(docNo), userID);
        }

        /// <summary>
        /// Builds GL transactions without saving. PostGL receives a null user, the non-transaction
        /// setting and false for its fifth argument, working on the entity's own data and freshly
        /// loaded documents. GetDocuments throws if a referenced document is missing or cancelled.
        /// </summary>
        public override CYDETOR.TelroNex.GL.GLTrans GetGLTrans(APPaymentEntity payment)
        {
            DataSet documents = this.GetDocuments(payment, myDBSetting);
            return this.PostGL(payment.Data, documents, null, myDBSetting, false, payment);
        }

        /// <summary>
        /// Checks the creditor only for a new header or a changed CreditorCode. The Added test
        /// comes first, and || skips the Original read that an Added row could not provide. Returns
        /// false only when IsActive is "F"; an unknown creditor passes.
        /// </summary>
        private bool CheckInactiveAccNo(APPaymentEntity aPayment)
        {
            if (aPayment.APPaymentTable != null)
            {
                if ((aPayment.APPaymentTable.Rows[0].RowState == DataRowState.Added) ||
                   (!aPayment.APPaymentTable.Rows[0]["CreditorCode", DataRowVersion.Original].Equals(aPayment.APPaymentTable.Rows[0]["CreditorCode", DataRowVersion.Current])))
                {
                    object result = myDBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", aPayment.CreditorCode);
                    if ((result != null) && (result.ToString() == "F"))
                        return false;
                }
            }

            return true;
        }
    }
}
