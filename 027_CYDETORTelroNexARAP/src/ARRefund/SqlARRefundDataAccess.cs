/*
 * Reads and writes AR refund documents in SQL Server as a DataSet of five tables: the refund
 * master, its detail lines, withholding tax lines, knock-offs and knock-off details. The save,
 * cancel and delete paths each run in one transaction started from myDBSetting. Each loads the
 * knocked-off ARPayment and ARCN documents through GetDocuments, lets the inherited UpdateKnockOff
 * and posting methods change both DataSets in place, and then writes every table back through
 * SqlCommandBuilder-driven adapters before committing. Script hooks run before and after these
 * writes. The remaining methods are read-only searches and lookups for listings, debtors, payment
 * methods, bank charges and gain/loss accounts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Resources;
using System.Collections;
using System.Text;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP.ARRefund.Exceptions;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tax;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;

using Convert = CYDETOR.Data.Convert;
using DataError=CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
	#region SqlARRefundDataAccess : ARRefundDataAccess
	/// <summary>
	///This class is used to provide SQL data access for ARRefund entity
	/// </summary>
	internal class SqlARRefundDataAccess : ARRefundDataAccess
	{
		#region Private Variable Declaration
		/// <summary>
		/// Holds the connection settings given to the constructor, which never leaves this null.
		/// Write paths call StartTransaction on it and use the returned DBSetting, while most
		/// lookups run on it directly.
		/// </summary>
		private DBSetting myDBSetting;
		#endregion

		#region SQL
		/// <summary>
		/// The SAVE* queries have no filter because they only supply a schema to FillSchema or a
		/// base SELECT from which SqlCommandBuilder derives INSERT, UPDATE and DELETE commands.
		/// GetDocuments is the only place that fills rows with them, and it appends a WHERE clause
		/// first.
		/// </summary>
		private const string SAVEARREFUND_SQL = "SELECT * FROM ARRefund";
		private const string SAVEARREFUNDDTL_SQL = "SELECT * FROM ARRefundDTL";
		private const string SAVEWITHHOLDINGTAXDOCDTL_SQL = "SELECT * FROM WithholdingTaxDocDTL";
		private const string SAVEARREFUNDKNOCKOFF_SQL = "SELECT * FROM ARRefundKnockOff";
		private const string SAVEARREFUNDKNOCKOFFDETAIL_SQL = "SELECT * FROM ARRefundKnockOffDetail";
		private const string SAVEARPAYMENT_SQL = "SELECT * FROM ARPayment";
		private const string SAVEARCN_SQL = "SELECT * FROM ARCN";
		private const string SAVEARCNDTL_SQL = "SELECT * FROM ARCNDTL";

		private const string LOADARREFUND_SQL = "SELECT * FROM ARRefund WHERE DocKey=@DocKey";
		private const string LOADARREFUNDDTL_SQL = "SELECT * FROM ARRefundDTL WHERE DocKey=@DocKey";
		/// <summary>
		/// The {0} placeholder is filled by string.Format before the command is built; GetARRefund
		/// passes "RF".
		/// </summary>
		private const string LOADWITHHOLDINGTAXDOCDTL_SQL = "SELECT * FROM WithholdingTaxDocDTL WHERE DocType = '{0}' AND DocKey=@DocKey";
		private const string LOADARREFUNDKNOCKOFF_SQL = "SELECT * FROM ARRefundKnockOff WHERE DocKey=@DocKey";
		/// <summary>
		/// Uses the join so that only detail rows whose knock-off header belongs to the requested
		/// refund are selected.
		/// </summary>
		private const string LOADARREFUNDKNOCKOFFDETAIL_SQL = "SELECT A.* FROM ARRefundKnockOffDetail A,ARRefundKnockOff B WHERE A.KnockOffKey=B.KnockOffKey AND DocKey=@DocKey";
		private const string DEBTORDATA_SQL = "SELECT CompanyName, CurrencyCode FROM Debtor WHERE AccNo=@AccNo";
		private const string BANKCHARGEPERCENT_SQL = "SELECT BankChargePercent FROM PaymentMethod WHERE PaymentMethod=@PaymentMethod";
		/// <summary>
		/// The two computed columns are unnamed, so FillRecord copies them by position. For
		/// example, PaymentAmt 500, KnockOffAmt 200 and RefundAmt 100 give 300 and 200.
		/// </summary>
		private const string LOADARPAYMENT_SQL = "SELECT DocKey, DocNo, DocDate, PaymentAmt-KnockOffAmt, PaymentAmt-KnockOffAmt-RefundAmt FROM ARPayment WHERE Cancelled='F' AND DebtorCode=@AccNo";
		private const string LOADARCN_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal-KnockOffAmt, NetTotal-KnockOffAmt-RefundAmt FROM ARCN WHERE Cancelled='F' AND DebtorCode=@AccNo";
		/// <summary>
		/// The inner join to GLMast supplies the currency of each method's bank account, so a
		/// method whose bank account has no GLMast row is left out.
		/// </summary>
		private const string PAYMENTMETHODDATA_SQL = "SELECT A.PaymentMethod, B.CurrencyCode, BankAccount, BankChargeAccount, JournalType, NextChequeNo, MergeBankChargeTrans, BankChargeTaxBName, BankChargeTaxBRNo, BankChargeTaxRegisterNo FROM PaymentMethod A, GLMast B WHERE A.BankAccount=B.AccNo";
		/// <summary>
		/// Resolves the foreign currency gain and loss accounts through the debtor's currency,
		/// while the next query does the same through a GL account's currency.
		/// </summary>
		private const string GAINLOSSACCDATA_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, Debtor B WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";
		private const string GAINLOSSACCDATA2_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, GLMast B WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";
		private const string DEBTORCURRENCYCODE_SQL = "SELECT CurrencyCode FROM Debtor WHERE AccNo=@AccNo";
		private const string DEBTORNAME_SQL = "SELECT CompanyName FROM Debtor WHERE AccNo=@AccNo";
		#endregion

		#region Private Method

		private SqlCommand CreateCommand(DBSetting dbSetting, string sql, long docKey)
		{
			SqlCommand cmd = dbSetting.CreateCommand(sql);
			
			cmd.Parameters.AddWithValue("@DocKey", docKey);

			return cmd;
		}

		/// <summary>
		/// Joins the items' string forms with ", ". For example, 12, 15 and 20 become "12, 15, 20".
		/// An empty list gives an empty string, so every caller checks the count before putting the
		/// result inside IN (...).
		/// </summary>
		private string ArrayToString(ArrayList list)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < list.Count; i++)
			{
				sb.Append(list[i]);
				if (i != list.Count - 1)
				{
					sb.Append(", ");
				}
			}

			return sb.ToString();
		}
		#endregion Private Method

		#region Implementing ARRefundDataAccess

		/// <summary>
		/// Uses the '?' placeholder form of ExecuteScalar with a positional argument and returns 0
		/// when no refund has that number. The docNo overloads of GetARRefund and DeleteARRefund
		/// pass that 0 on as a key.
		/// </summary>
		protected override long GetDocKey(string docNo)
		{
			const string sql = "SELECT DocKey FROM ARRefund WHERE DocNo=?";
			object result = myDBSetting.ExecuteScalar(sql, docNo);

			if (result == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt64(result);
			}
		}

		/// <summary>
		/// Gathers the distinct keys of every knocked-off payment and credit note, deleted
		/// knock-offs included, and loads those documents into a new DataSet in a nested
		/// transaction. The caller can then modify the loaded rows and Update them. If any
		/// referenced document is missing or cancelled, it throws instead of returning a partial
		/// set.
		/// </summary>
		private DataSet GetDocuments(ARRefundEntity aRefund, DBSetting dbSetting)
		{
			DataTable knockOff = aRefund.ARRefundKnockOffTable;
			ArrayList paymentKeys = new ArrayList();
			ArrayList cnKeys = new ArrayList();

			string PAYMENT = "RP";
			string CN = "RC";

			foreach (DataRow row in knockOff.Rows)
			{
				// A deleted row has only an Original version, and reading Current would throw.
				// Reading Original lets knock-offs the user removed still contribute their
				// documents, so those documents can be adjusted too.
				string docType = row[KNOCKOFFDOCTYPE_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString();
				object docKey = row[KNOCKOFFDOCKEY_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current];
				if (docType == PAYMENT)
				{
					// Deduplicating keeps the count check below valid. For example, two knock-off
					// rows against payment 12 add one key, and the fill returns one row.
					if (!paymentKeys.Contains(docKey)) paymentKeys.Add(docKey);
				}
				else if (docType == CN)
				{
					if (!cnKeys.Contains(docKey)) cnKeys.Add(docKey);
				}
			}

			string payment_sql = SAVEARPAYMENT_SQL;
			string cn_sql = SAVEARCN_SQL;
			string cndtl_sql = SAVEARCNDTL_SQL;

			// With no keys the query stays unfiltered, but it is then only passed to FillSchema,
			// so no rows are read.
			if (paymentKeys.Count > 0)
			{
				string keysString = ArrayToString(paymentKeys);
				payment_sql += " WHERE Cancelled='F' AND DocKey IN (" + keysString + ")";
			}

			if (cnKeys.Count > 0)
			{
				string keysString = ArrayToString(cnKeys);
				cn_sql += " WHERE Cancelled='F' AND DocKey IN (" + keysString + ")";
				cndtl_sql += " WHERE DocKey IN (" + keysString + ")";
			}

			DataSet ds = new DataSet(ARREFUND_TABLE);
			DBSetting trans = dbSetting.StartTransaction();
			try
			{
				SqlCommand payment = trans.CreateCommand(payment_sql);
				SqlCommand cn = trans.CreateCommand(cn_sql);
				SqlCommand cnDtl = trans.CreateCommand(cndtl_sql);

				SqlDataAdapter paymentCmd = new SqlDataAdapter(payment);
				SqlDataAdapter cnCmd = new SqlDataAdapter(cn);
				SqlDataAdapter cndtlCmd = new SqlDataAdapter(cnDtl);

				// AddWithKey loads primary key information, so SqlCommandBuilder can generate
				// updates for these tables later.
				paymentCmd.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				cnCmd.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				cndtlCmd.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				int paymentResult = 0;
				int cnResult = 0;
				if (paymentKeys.Count == 0)
				{
					// Creating the empty table from the schema lets callers index
					// documents.Tables[ARPAYMENT_TABLE] without checking for it. Update then
					// simply finds nothing to write.
					paymentCmd.FillSchema(ds, SchemaType.Source, ARPAYMENT_TABLE);
				}
				else
				{
					paymentResult = paymentCmd.Fill(ds, ARPAYMENT_TABLE);
				}

				if (cnKeys.Count == 0)
				{
					cnCmd.FillSchema(ds, SchemaType.Source, ARCN_TABLE);
					cndtlCmd.FillSchema(ds, SchemaType.Source, ARCNDTL_TABLE);
				}
				else
				{
					cnResult = cnCmd.Fill(ds, ARCN_TABLE);
					cndtlCmd.Fill(ds, ARCNDTL_TABLE);
				}

				// The fill only returns rows with Cancelled='F', so a shortfall means a referenced
				// document is cancelled or no longer exists. For example, keys {12, 15} with only
				// 12 returned throws here and rolls back.
				if (paymentResult != paymentKeys.Count)
				{
					throw new AppException(Localizer.GetString(ARRefundString.SomeARPaymentKOMissing));
				}

				if (cnResult != cnKeys.Count)
				{
					throw new AppException(Localizer.GetString(ARRefundString.SomeARCNKOMissing));
				}

				trans.Commit();
				return ds;
			}
			catch (SqlException ex)
			{
				// SQL errors are passed to DataError.HandleSqlException. The null return after the
				// finally block is reached only if that handler returns instead of throwing.
				DataError.HandleSqlException(ex);
			}
			finally
			{
				trans.EndTransaction();
			}
			return null;
		}

		/// <summary>
		/// Every method relies on myDBSetting being set, so a null setting is rejected here.
		/// </summary>
		public SqlARRefundDataAccess(DBSetting dbSetting)
		{
			if (dbSetting == null)
			{
				throw new ArgumentNullException("setting");
			}
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Builds an empty five-table DataSet from the database schemas, applies UDF defaults to
		/// the master and detail tables, and adds the new record through the inherited
		/// AddNewRecord. It then wraps the DataSet in an entity and runs the script's OnNewDocument
		/// method, so the script sees the new row.
		/// </summary>
		public override ARRefundEntity NewARRefund()
		{
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand masterCmd = dbSetting.CreateCommand(SAVEARREFUND_SQL);
				SqlCommand detailCmd = dbSetting.CreateCommand(SAVEARREFUNDDTL_SQL);
				SqlCommand wtCmd = dbSetting.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
				SqlCommand knockOffCmd = dbSetting.CreateCommand(SAVEARREFUNDKNOCKOFF_SQL);
				SqlCommand knockOffDetailCmd = dbSetting.CreateCommand(SAVEARREFUNDKNOCKOFFDETAIL_SQL);

				SqlDataAdapter masterDA = new SqlDataAdapter(masterCmd);
				SqlDataAdapter detailDA = new SqlDataAdapter(detailCmd);
				SqlDataAdapter wtDA = new SqlDataAdapter(wtCmd);
				SqlDataAdapter knockOffDA = new SqlDataAdapter(knockOffCmd);
				SqlDataAdapter knockOffDetailDA = new SqlDataAdapter(knockOffDetailCmd);

				DataSet ds = new DataSet(ARREFUND_TABLE);
				masterDA.FillSchema(ds, SchemaType.Source, ARREFUND_TABLE);
				detailDA.FillSchema(ds, SchemaType.Source, ARREFUNDDTL_TABLE);
				wtDA.FillSchema(ds, SchemaType.Source, WITHHOLDINGTAXDOCDTL_TABLE);
				knockOffDA.FillSchema(ds, SchemaType.Source, ARREFUNDKNOCKOFF_TABLE);
				knockOffDetailDA.FillSchema(ds, SchemaType.Source, ARREFUNDKNOCKOFFDETAIL_TABLE);
				// Only the schema reads need the database, so the transaction commits before the
				// in-memory setup.
				dbSetting.Commit();

				// When the knock-off schema has no KnockOffDocNo column, a string column is added
				// to hold the knocked-off document's number. GetARRefund fills it, and here there
				// are no rows to fill.
				if (ds.Tables[ARREFUNDKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL) == false)
				{
					ds.Tables[ARREFUNDKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
				}

				UDFUtil udfUtil = new UDFUtil(myDBSetting);
				udfUtil.SetDefaultValue(ARREFUND_TABLE, ds.Tables[ARREFUND_TABLE]); 
				udfUtil.SetDefaultValue(ARREFUNDDTL_TABLE, ds.Tables[ARREFUNDDTL_TABLE]);

				AddNewRecord(ds, myDBSetting);
				ARRefundEntity aRefund = new ARRefundEntity(ds, myDBSetting);				
				ARRefundEventArgs e = new ARRefundEventArgs(aRefund, myDBSetting);
				// The script method is found by reflection using the event argument's runtime type
				// as its signature.
				aRefund.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new Object[] { e });
				return aRefund;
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
		/// Loads the master, detail, withholding tax (type "RF"), knock-off and knock-off detail
		/// rows for one key in a single transaction. The knock-off detail adapter keeps the default
		/// MissingSchemaAction, so that table is filled without key information.
		/// </summary>
		public override ARRefundEntity GetARRefund(long docKey)
		{
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand masterCmd = CreateCommand(dbSetting, LOADARREFUND_SQL, docKey);
				SqlCommand detailCmd = CreateCommand(dbSetting, LOADARREFUNDDTL_SQL, docKey);
				SqlCommand wtCmd = CreateCommand(dbSetting, string.Format(LOADWITHHOLDINGTAXDOCDTL_SQL, "RF"), docKey);
				SqlCommand knockOffCmd = CreateCommand(dbSetting, LOADARREFUNDKNOCKOFF_SQL, docKey);
				SqlCommand knockOffDetailCmd = CreateCommand(dbSetting, LOADARREFUNDKNOCKOFFDETAIL_SQL, docKey);

				SqlDataAdapter masterDA = new SqlDataAdapter(masterCmd);
				SqlDataAdapter detailDA = new SqlDataAdapter(detailCmd);
				SqlDataAdapter wtDA = new SqlDataAdapter(wtCmd);
				SqlDataAdapter knockOffDA = new SqlDataAdapter(knockOffCmd);
				SqlDataAdapter knockOffDetailDA = new SqlDataAdapter(knockOffDetailCmd);

				masterDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				detailDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				wtDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				knockOffDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				DataSet ds = new DataSet(ARREFUND_TABLE);
				int rows = masterDA.Fill(ds, ARREFUND_TABLE);
				detailDA.Fill(ds, ARREFUNDDTL_TABLE);
				wtDA.Fill(ds, WITHHOLDINGTAXDOCDTL_TABLE);
				knockOffDA.Fill(ds, ARREFUNDKNOCKOFF_TABLE);
				knockOffDetailDA.Fill(ds, ARREFUNDKNOCKOFFDETAIL_TABLE);
				// The master count is checked after all fills. A key with no master row raises the
				// not-found exception with the key in the message.
				if (rows == 0)
				{
					throw new ARRefundRecordNotFoundException(Localizer.GetString(ARRefundString.ARRefundRecordNotFound, docKey));
				}

				// When KnockOffDocNo had to be added, each knock-off row gets the DocNo of its
				// payment ("RP") or credit note ("RC") looked up by KnockOffDocKey. Rows of any
				// other type, or whose document is gone, stay DBNull.
				if (ds.Tables[ARREFUNDKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL) == false)
				{
					ds.Tables[ARREFUNDKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
					foreach (DataRow row in ds.Tables[ARREFUNDKNOCKOFF_TABLE].Rows)
					{
						long koDocKey = Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);
						object docNo = null;

						if (row[KNOCKOFFDOCTYPE_COL].ToString() == "RP")
						{
							docNo = dbSetting.ExecuteScalar("Select DocNo From ARPayment Where DocKey = ?", koDocKey);
						}
						else if (row[KNOCKOFFDOCTYPE_COL].ToString() == "RC")
						{
							docNo = dbSetting.ExecuteScalar("Select DocNo From ARCN Where DocKey = ?", koDocKey);
						}

						if (docNo != null)
						{
							row[KNOCKOFFDOCNO_COL] = docNo;
						}
					}
					// Accepting the changes returns the rows to Unchanged, so the looked-up
					// numbers are not seen as user edits when the refund is saved later.
					ds.Tables[ARREFUNDKNOCKOFF_TABLE].AcceptChanges();
				}

				UDFUtil udfUtil = new UDFUtil(dbSetting);
				udfUtil.SetDefaultValue(ARREFUND_TABLE, ds.Tables[ARREFUND_TABLE]);
				udfUtil.SetDefaultValue(ARREFUNDDTL_TABLE, ds.Tables[ARREFUNDDTL_TABLE]);				

				dbSetting.Commit();
				// The entity gets myDBSetting, not the transactional setting, because that
				// transaction ends in the finally block.
				return new ARRefundEntity(ds, myDBSetting);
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
		/// Posts the refund's opening balance transactions for year end. It works on a copy of the
		/// data, so aRefund.Data is left as it was, and it loads the knocked-off documents in the
		/// same transaction so the posting and the commit share it.
		/// </summary>
		internal override void YearEndPostOBTrans(ARRefundEntity aRefund, DateTime endDate)
		{
			using (DBSetting dbSetting = myDBSetting.StartTransaction())
			{
				DataSet documents = this.GetDocuments(aRefund, dbSetting);
				DataSet ds = aRefund.Data.Copy();
				PostOBTrans(ds, documents, dbSetting, endDate);
				dbSetting.Commit();
			}
		}

		/// <summary>
		/// Saves a new or edited refund. It checks dates, debtor, cancellation state, currency rate
		/// and tax changes before opening any transaction. A change of the Cancelled flag to true
		/// is handed to DoCancelARRefund instead. Inside the transaction it adjusts knock-offs,
		/// posts all ledgers and writes every table, then merges the saved copy back into aRefund.
		/// </summary>
		public override void SaveARRefund(ARRefundEntity aRefund, string userID)
		{
			if (aRefund == null)
				throw new ArgumentNullException("aRefund");

			// The document date must pass the fiscal year check against the ARRefund table before
			// anything else runs.
			myFiscalYear.CheckTransactionDate(aRefund.DocDate, ARREFUND_TABLE, myDBSetting, false);

			// CheckInactiveAccNo only queries the debtor when the debtor code is new or changed,
			// so an existing refund on a now-inactive debtor can still be saved unchanged.
			if (CheckInactiveAccNo(aRefund) == false)
			{
				throw new StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aRefund.DebtorCode));
			}

			// Checking both the Original and the current cheque dates means that moving a cheque
			// from a date that fails CheckTransactionDate to one that passes still fails.
			foreach (DataRow dtlRow in aRefund.ARRefundDTLTable.Rows) //Finding out the original fiscal year when the cheque date is modified
			{
				if (dtlRow.RowState == DataRowState.Deleted || dtlRow.RowState == DataRowState.Modified)
				{
					object obj = dtlRow[RCHQDATE_COL, DataRowVersion.Original];
					if (obj != DBNull.Value)
						myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(obj), ARREFUND_TABLE, myDBSetting, false);
				}

				if (dtlRow.RowState != DataRowState.Deleted)
				{
					object obj = dtlRow[RCHQDATE_COL];
					if (obj != DBNull.Value)
						myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(obj), ARREFUND_TABLE, myDBSetting, false);
				}
			}

			//Cancel/UnCancel Payment - Start
			DataRow masterRow = aRefund.ARRefundTable.Rows[0];
			// Cancellation is detected by comparing the original and current Cancelled flag.
			// Uncancelling is refused when the master has a RevalueRate or any remaining knock-off
			// is flagged Revalue; otherwise it continues as a normal save.
			if (masterRow.RowState == DataRowState.Modified)
			{
				bool orgCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
				if (aRefund.Cancelled != orgCancelled && aRefund.Cancelled == true)
				{
					//Cancel
					this.DoCancelARRefund(aRefund, userID);
					// The return skips the rest of the normal save, because DoCancelARRefund does
					// its own transaction and counting.
					return;
				}
				else if(aRefund.Cancelled != orgCancelled && aRefund.Cancelled == false)
				{
					//Uncancel Payment
					if (aRefund.ARRefundTable.Rows[0]["RevalueRate"] != DBNull.Value)
					{
						throw new AppException(Localizer.GetString(ARRefundString.UnableUncancelARRefundRevalued));
					}

					foreach (DataRow row in aRefund.ARRefundKnockOffTable.Rows)
					{
						if(row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["Revalue"])==true)
						{
							throw new AppException(Localizer.GetString(ARRefundString.UnableUncancelARRefundRevalued));
						}
					}
				}
			}
			//Cancel/UnCancel Payment - End


			//Finding out the original fiscal year when DocDate Modified
			if (masterRow.RowState == DataRowState.Modified)
			{
				// The date check at the start covered only the new DocDate, so for an edited
				// refund the original date must pass as well.
				myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(masterRow["DocDate", DataRowVersion.Original]), ARREFUND_TABLE, myDBSetting, false);
			}

			this.CheckCurrencyRate(aRefund, myDBSetting);

            //To check whether editing the tax amount is allowed
            //--Start
            TaxTransAudit taxTransAudit = GetTaxTrans(aRefund.Data, myDBSetting).GetTaxTransAudit();

            // When the tax audit lists any rows, DoConfirmChangeTaxTransFormEvent must return
            // true. Otherwise AbortException stops the save before any transaction is opened.
            DataTable taxTransAuditDtlTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;

            if (taxTransAuditDtlTable != null &&
                taxTransAuditDtlTable.Rows.Count > 0 &&
                !this.DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, severity))
            {
                throw new AbortException();
            }
            //--End

			TransactionControl.CheckTransactionCount(myDBSetting);
			// The counter is checked, then disabled for the length of the transaction and
			// re-enabled in the finally block. It is incremented once at the end, only when the
			// method gets that far.
			TransactionControl.DisableTransactionCounter();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // The knocked-off documents are loaded inside this transaction, so their later
                // Update commits or rolls back together with the refund.
                DataSet documents = this.GetDocuments(aRefund, dbSetting);
                ARRefundBeforeSaveEventArgs e = new ARRefundBeforeSaveEventArgs(aRefund, dbSetting);
                // A non-empty ErrorMessage from BeforeSave is raised as the error. myAbort raises
                // an error with an empty message. Either way the finally block ends the
                // transaction without a commit.
                aRefund.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new Object[] { e });
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort)
                {
                    throw new StandardApplicationException("");
                }
                // Working on a copy leaves aRefund.Data as the user left it if any later step
                // throws. The copy is merged back only after the commit.
                DataSet ds = aRefund.Data.Copy();
                // These steps change ds and documents in place, so each sees the changes made by
                // the steps before it, and the postings below read the results.
                UpdateKnockOff(ds, documents, userID, dbSetting);
                this.CheckToBankRate(ds);
                this.EndUpdate(ds, userID, aRefund.DocNoFormat, dbSetting);
                this.CheckIntegrity(ds, documents, dbSetting);
                // When SetGainLossDate returns false, the transaction is rolled back and the
                // method returns quietly. No rows are written, AfterSave does not run and the
                // transaction count is not incremented.
                if (!this.SetGainLossDate(ds, documents, dbSetting))
                {
                    dbSetting.Rollback();
                    return;
                }
                // The final true asks PostGL to write. GetGLTrans passes false to get the
                // transaction without writing.
                PostGL(ds, documents, userID, dbSetting, true);
                PostAuditLog(ds, dbSetting);
                PostTaxTrans(ds, dbSetting);
                PostCashBook(ds, userID, dbSetting);
                PostBankTrans(ds, dbSetting);
                PostWithholdingTax(ds, dbSetting);
                SqlCommand masterCmd = dbSetting.CreateCommand(SAVEARREFUND_SQL);
                SqlCommand detailCmd = dbSetting.CreateCommand(SAVEARREFUNDDTL_SQL);
                SqlCommand wtCmd = dbSetting.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
                SqlCommand knockOffCmd = dbSetting.CreateCommand(SAVEARREFUNDKNOCKOFF_SQL);
                SqlCommand knockOffDetailCmd = dbSetting.CreateCommand(SAVEARREFUNDKNOCKOFFDETAIL_SQL);
                SqlCommand paymentCmd = dbSetting.CreateCommand(SAVEARPAYMENT_SQL);
                SqlCommand cnCmd = dbSetting.CreateCommand(SAVEARCN_SQL);
                SqlCommand cnDtlCmd = dbSetting.CreateCommand(SAVEARCNDTL_SQL);

                SqlDataAdapter masterDA = new SqlDataAdapter(masterCmd);
                SqlDataAdapter detailDA = new SqlDataAdapter(detailCmd);
                SqlDataAdapter wtDA = new SqlDataAdapter(wtCmd);
                SqlDataAdapter knockOffDA = new SqlDataAdapter(knockOffCmd);
                SqlDataAdapter knockOffDetailDA = new SqlDataAdapter(knockOffDetailCmd);
                SqlDataAdapter paymentDA = new SqlDataAdapter(paymentCmd);
                SqlDataAdapter cnDA = new SqlDataAdapter(cnCmd);
                SqlDataAdapter cnDtlDA = new SqlDataAdapter(cnDtlCmd);

                // Each builder derives its commands from the adapter's unfiltered SELECT and that
                // table's key. It must exist before Update runs, even though the variable is never
                // read again.
                SqlCommandBuilder masterCB = new SqlCommandBuilder(masterDA);
                SqlCommandBuilder detailCB = new SqlCommandBuilder(detailDA);
                SqlCommandBuilder wtCB = new SqlCommandBuilder(wtDA);
                SqlCommandBuilder knockOffCB = new SqlCommandBuilder(knockOffDA);
                SqlCommandBuilder knockOffDetailCB = new SqlCommandBuilder(knockOffDetailDA);
                SqlCommandBuilder paymentCB = new SqlCommandBuilder(paymentDA);
                SqlCommandBuilder cnCB = new SqlCommandBuilder(cnDA);
                SqlCommandBuilder cnDtlCB = new SqlCommandBuilder(cnDtlDA);

                // Parent tables are written before child tables so inserts respect the
                // master-detail order, and the knocked-off documents are written last. The cancel
                // and delete paths use the reverse order for their deletions.
                masterDA.Update(ds, ARREFUND_TABLE);
                detailDA.Update(ds, ARREFUNDDTL_TABLE);
                wtDA.Update(ds, WITHHOLDINGTAXDOCDTL_TABLE);
                knockOffDA.Update(ds, ARREFUNDKNOCKOFF_TABLE);
                knockOffDetailDA.Update(ds, ARREFUNDKNOCKOFFDETAIL_TABLE);
                paymentDA.Update(documents, ARPAYMENT_TABLE);
                cnDA.Update(documents, ARCN_TABLE);
                cnDtlDA.Update(documents, ARCNDTL_TABLE);

                // Removes the temporary copy kept for this DocKey inside the same transaction.
                TempDocument tempDocument = TempDocument.Create(dbSetting);
                tempDocument.Delete(aRefund.DocKey);

                ARRefundEventArgs e2 = new ARRefundEventArgs(aRefund, dbSetting);
                // OnSave runs before the commit with the transactional setting, so anything the
                // script writes commits or rolls back with the save.
                aRefund.ScriptObject.RunMethod("OnSave", new Type[] { e2.GetType() }, new Object[] { e2 });
                dbSetting.Commit();

                // The knock-off detail rows are cleared before the merge so the saved rows from
                // the copy replace them instead of being added beside them. AcceptChanges then
                // leaves everything Unchanged, so the next save sees only new edits.
                aRefund.ARRefundKnockOffDetailTable.Rows.Clear();
                aRefund.Data.Merge(ds);
                aRefund.Data.AcceptChanges();

                // AfterSave runs after the commit, so it receives myDBSetting instead of the
                // finished transaction.
                ARRefundEventArgs e3 = new ARRefundEventArgs(aRefund, myDBSetting);
                aRefund.ScriptObject.RunMethod("AfterSave", new Type[] { e3.GetType() }, new Object[] { e3 });
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
			// This line is outside the try block, so it is reached only when the save finishes or
			// a SqlException is handled without rethrowing. Past and YTD refunds are never
			// counted.
			if (!aRefund.IsPastRefund && !aRefund.IsYTDRefund) TransactionControl.IncTransactionCount(myDBSetting);
		}

		/// <summary>
		/// Cancels a refund that has no revaluation. Every knock-off is deleted and KnockOffAmt is
		/// zeroed on a copy, so UpdateKnockOff sees every knock-off as removed. The usual integrity
		/// check, postings and writes follow in one transaction, and aRefund is left with empty
		/// knock-off tables. Unlike a save, it does not call SetGainLossDate.
		/// </summary>
		private void DoCancelARRefund(ARRefundEntity aRefund, string userID)
		{
			if (aRefund.ARRefundTable.Rows[0]["RevalueRate"] != DBNull.Value)
			{
				throw new AppException(Localizer.GetString(ARRefundString.UnableCancelARRefundRevalued));
			}

			foreach (DataRow row in aRefund.ARRefundKnockOffTable.Rows)
			{
				if(row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["Revalue"])==true)
				{
					throw new AppException(Localizer.GetString(ARRefundString.UnableCancelARRefundRevalued));
				}
			}

			// The currency and tax confirmation checks run here as in SaveARRefund, because the
			// cancel path returns from SaveARRefund before reaching them.
			this.CheckCurrencyRate(aRefund, myDBSetting);

            //To check whether editing the tax amount is allowed
            //--Start
            TaxTransAudit taxTransAudit = GetTaxTrans(aRefund.Data, myDBSetting).GetTaxTransAudit();

            DataTable taxTransAuditDtlTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;

            if (taxTransAuditDtlTable != null &&
                taxTransAuditDtlTable.Rows.Count > 0 &&
                !this.DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, severity))
            {
                throw new AbortException();
            }
            //--End

			TransactionControl.CheckTransactionCount(myDBSetting);
			TransactionControl.DisableTransactionCounter();

            DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				DataSet documents = this.GetDocuments(aRefund, dbSetting);

				ARRefundBeforeSaveEventArgs e = new ARRefundBeforeSaveEventArgs(aRefund, dbSetting);
				// The BeforeCancel hook receives the same BeforeSave argument type, and its
				// ErrorMessage and myAbort are handled the same way.
				aRefund.ScriptObject.RunMethod("BeforeCancel", new Type[] { e.GetType() }, new Object[] { e });
				if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
				{
					throw new StandardApplicationException(e.ErrorMessage);
				}
				if (e.myAbort)
				{
					throw new StandardApplicationException("");
				}

				DataSet ds = aRefund.Data.Copy();
				foreach (DataRow row in ds.Tables[ARREFUNDKNOCKOFF_TABLE].Rows)
				{
					row.Delete();
				}
				// Zeroing the master KnockOffAmt keeps it consistent with an empty knock-off table
				// before EndUpdate and CheckIntegrity run.
				ds.Tables[ARREFUND_TABLE].Rows[0]["KnockOffAmt"] = 0;

                UpdateKnockOff(ds, documents, userID, dbSetting);
                this.EndUpdate(ds, userID, aRefund.DocNoFormat, dbSetting);

				this.CheckIntegrity(ds, documents, dbSetting);
				PostAuditLog(ds, dbSetting);
                PostGL(ds, documents, userID, dbSetting, true);
                PostTaxTrans(ds, dbSetting);
                PostCashBook(ds, userID, dbSetting);
                PostBankTrans(ds, dbSetting);
                PostWithholdingTax(ds, dbSetting);

				SqlCommand paymentCmd = dbSetting.CreateCommand(SAVEARPAYMENT_SQL);
				SqlCommand cnCmd = dbSetting.CreateCommand(SAVEARCN_SQL);
				SqlCommand cnDtlCmd = dbSetting.CreateCommand(SAVEARCNDTL_SQL);
				SqlCommand knockOffDetailCmd = dbSetting.CreateCommand(SAVEARREFUNDKNOCKOFFDETAIL_SQL);
				SqlCommand knockOffCmd = dbSetting.CreateCommand(SAVEARREFUNDKNOCKOFF_SQL);
				SqlCommand masterCmd = dbSetting.CreateCommand(SAVEARREFUND_SQL);

				SqlDataAdapter paymentDA = new SqlDataAdapter(paymentCmd);
				SqlDataAdapter cnDA = new SqlDataAdapter(cnCmd);
				SqlDataAdapter cnDtlDA = new SqlDataAdapter(cnDtlCmd);
				SqlDataAdapter knockOffDetailDA = new SqlDataAdapter(knockOffDetailCmd);
				SqlDataAdapter knockOffDA = new SqlDataAdapter(knockOffCmd);
				SqlDataAdapter masterDA = new SqlDataAdapter(masterCmd);

				SqlCommandBuilder paymentCB = new SqlCommandBuilder(paymentDA);
				SqlCommandBuilder cnCB = new SqlCommandBuilder(cnDA);
				SqlCommandBuilder cnDtlCB = new SqlCommandBuilder(cnDtlDA);
				SqlCommandBuilder knockOffDetailCB = new SqlCommandBuilder(knockOffDetailDA);
				SqlCommandBuilder knockOffCB = new SqlCommandBuilder(knockOffDA);
				SqlCommandBuilder masterCB = new SqlCommandBuilder(masterDA);

				// The documents are written first, then knock-off details, knock-offs and the
				// master, so child rows are deleted before the parent rows they point to.
				paymentDA.Update(documents, ARPAYMENT_TABLE);
				cnDA.Update(documents, ARCN_TABLE);
				cnDtlDA.Update(documents, ARCNDTL_TABLE);
				knockOffDetailDA.Update(ds, ARREFUNDKNOCKOFFDETAIL_TABLE);
				knockOffDA.Update(ds, ARREFUNDKNOCKOFF_TABLE);
				masterDA.Update(ds, ARREFUND_TABLE);
                TempDocument tempDocument = TempDocument.Create(dbSetting);
                tempDocument.Delete(aRefund.DocKey);
				dbSetting.Commit();

				// After the merge, both knock-off tables are cleared so the entity shows no
				// knock-offs. AcceptChanges then drops any pending row states.
				aRefund.Data.Merge(ds);
				aRefund.Data.Tables[ARREFUNDKNOCKOFF_TABLE].Rows.Clear();
				aRefund.Data.Tables[ARREFUNDKNOCKOFFDETAIL_TABLE].Rows.Clear();
				aRefund.Data.AcceptChanges();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
				TransactionControl.EnableTransactionCounter();
			}
			if (!aRefund.IsPastRefund && !aRefund.IsYTDRefund) TransactionControl.IncTransactionCount(myDBSetting);
		}

		/// <summary>
		/// Deletes a refund by reloading it from the database, so the caller's unsaved edits play
		/// no part. It refuses revalued refunds and confirms tax changes through
		/// GetRemovedTaxTrans. In one transaction it releases knock-offs, marks every row deleted,
		/// posts the reversal and writes all tables. The transaction counter is not touched.
		/// </summary>
		public override void DeleteARRefund(long docKey, string userID)
		{			
			ARRefundEntity aRefund = GetARRefund(docKey);
			// Both the document date and each detail line's cheque date must pass the fiscal year
			// check before deletion is allowed.
			myFiscalYear.CheckTransactionDate(aRefund.DocDate, ARREFUND_TABLE, myDBSetting, false);

            foreach (DataRow dtlRow in aRefund.ARRefundDTLTable.Rows)
            {
                if (dtlRow.RowState == DataRowState.Deleted || dtlRow.RowState == DataRowState.Modified)
                {
                    object obj = dtlRow[RCHQDATE_COL, DataRowVersion.Original];
                    if (obj != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(obj), ARREFUND_TABLE, myDBSetting, false);
                }

                if (dtlRow.RowState != DataRowState.Deleted)
                {
                    object obj = dtlRow[RCHQDATE_COL];
                    if (obj != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(obj), ARREFUND_TABLE, myDBSetting, false);
                }
            }

			if (aRefund.ARRefundTable.Rows[0]["RevalueRate"] != DBNull.Value)
			{
				throw new AppException(Localizer.GetString(ARRefundString.UnableDeleteARRefundRevalued));
			}

			foreach (DataRow row in aRefund.ARRefundKnockOffTable.Rows)
			{
                if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["Revalue"]) == true)
				{
					throw new AppException(Localizer.GetString(ARRefundString.UnableDeleteARRefundRevalued));
				}
			}

            TaxTransAudit taxTransAudit = GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();

            DataTable taxTransAuditDtlTable = taxTransAudit.TaxTransAuditDtlTable;
			TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;

			if (taxTransAuditDtlTable != null &&
				taxTransAuditDtlTable.Rows.Count > 0 &&
				!this.DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, severity))
			{
				throw new AbortException();
			}

            // ds is the entity's own DataSet, not a copy, so the row deletions below act on it
            // directly. The entity is local to this call.
            DataSet ds = aRefund.Data;
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				DataSet documents = this.GetDocuments(aRefund, dbSetting);

				ARRefundBeforeDeleteEventArgs e = new ARRefundBeforeDeleteEventArgs(aRefund, dbSetting);
				aRefund.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new Object[] { e });
				if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
				{
					throw new StandardApplicationException(e.ErrorMessage);
				}
				if (e.myAbort)
				{
					// Unlike the save path, an abort here raises AppException with no message.
					throw new AppException();
				}

                // PostGLTrxIDTrash runs while the master row is still readable, before any row is
                // marked deleted.
                PostGLTrxIDTrash(ds, dbSetting);
				foreach (DataRow row in aRefund.ARRefundKnockOffTable.Rows)
				{
					row.Delete();
				}
                // Knock-offs are deleted and UpdateKnockOff runs before the master and details are
                // deleted, so the documents are adjusted while the refund's own rows are still
                // current.
                UpdateKnockOff(ds, documents, userID, dbSetting);

				aRefund.ARRefundTable.Rows[0].Delete();
				foreach (DataRow row in aRefund.ARRefundDTLTable.Rows) row.Delete();
				// The postings run after the deletions, so each sees a fully deleted document.
				PostAuditLog(ds, dbSetting);
				PostGL(ds, documents, userID, dbSetting, true);
				PostTaxTrans(ds, dbSetting);
                PostCashBook(ds, userID, dbSetting);
                PostBankTrans(ds, dbSetting);
                PostWithholdingTax(ds, dbSetting);

				SqlCommand paymentCmd = dbSetting.CreateCommand(SAVEARPAYMENT_SQL);
				SqlCommand cnCmd = dbSetting.CreateCommand(SAVEARCN_SQL);
				SqlCommand cnDtlCmd = dbSetting.CreateCommand(SAVEARCNDTL_SQL);
				SqlCommand knockOffDetailCmd = dbSetting.CreateCommand(SAVEARREFUNDKNOCKOFFDETAIL_SQL);
				SqlCommand knockOffCmd = dbSetting.CreateCommand(SAVEARREFUNDKNOCKOFF_SQL);
				SqlCommand wtCmd = dbSetting.CreateCommand(SAVEWITHHOLDINGTAXDOCDTL_SQL);
				SqlCommand detailCmd = dbSetting.CreateCommand(SAVEARREFUNDDTL_SQL);
				SqlCommand masterCmd = dbSetting.CreateCommand(SAVEARREFUND_SQL);

				SqlDataAdapter paymentDA = new SqlDataAdapter(paymentCmd);
				SqlDataAdapter cnDA = new SqlDataAdapter(cnCmd);
				SqlDataAdapter cnDtlDA = new SqlDataAdapter(cnDtlCmd);
				SqlDataAdapter knockOffDetailDA = new SqlDataAdapter(knockOffDetailCmd);
				SqlDataAdapter knockOffDA = new SqlDataAdapter(knockOffCmd);
				SqlDataAdapter wtDA = new SqlDataAdapter(wtCmd);
				SqlDataAdapter detailDA = new SqlDataAdapter(detailCmd);
				SqlDataAdapter masterDA = new SqlDataAdapter(masterCmd);

				SqlCommandBuilder paymentCB = new SqlCommandBuilder(paymentDA);
				SqlCommandBuilder cnCB = new SqlCommandBuilder(cnDA);
				SqlCommandBuilder cnDtlCB = new SqlCommandBuilder(cnDtlDA);
				SqlCommandBuilder knockOffDetailCB = new SqlCommandBuilder(knockOffDetailDA);
				SqlCommandBuilder knockOffCB = new SqlCommandBuilder(knockOffDA);
				SqlCommandBuilder wtCB = new SqlCommandBuilder(wtDA);
				SqlCommandBuilder detailCB = new SqlCommandBuilder(detailDA);
				SqlCommandBuilder masterCB = new SqlCommandBuilder(masterDA);

				// The documents are written first, then the tables from the deepest child up to
				// the master, so deletions never leave a child row pointing at a removed parent.
				paymentDA.Update(documents, ARPAYMENT_TABLE);
				cnDA.Update(documents, ARCN_TABLE);
				cnDtlDA.Update(documents, ARCNDTL_TABLE);
				knockOffDetailDA.Update(ds, ARREFUNDKNOCKOFFDETAIL_TABLE);
				knockOffDA.Update(ds, ARREFUNDKNOCKOFF_TABLE);
				wtDA.Update(ds, WITHHOLDINGTAXDOCDTL_TABLE);
				detailDA.Update(ds, ARREFUNDDTL_TABLE);
				masterDA.Update(ds, ARREFUND_TABLE);
                TempDocument tempDocument = TempDocument.Create(dbSetting);
                tempDocument.Delete(docKey);
				dbSetting.Commit();

				// AfterDelete runs only after the commit, with myDBSetting because the transaction
				// is finished.
				ARRefundEventArgs e2 = new ARRefundEventArgs(aRefund, myDBSetting);				
				aRefund.ScriptObject.RunMethod("AfterDelete", new Type[] { e2.GetType() }, new Object[] { e2 });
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
		/// Returns the requested columns of every refund that matches the criteria and the user
		/// filter, keyed by DocKey. It returns null when no columns are requested. The derived
		/// table combines each refund with its debtor's CompanyName and its project and department
		/// descriptions.
		/// </summary>
		public override DataTable LoadARRefundData(string[] columns, SearchCriteria criteria)
		{
			if (columns.Length == 0)
			{
				return null;
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < columns.Length; i++)
			{
				// BankCharge2 is not a stored column; it is replaced by a subquery that sums
				// BankCharge over the refund's detail lines, giving 0 when there are none. For
				// example, {"DocNo","BankCharge2"} becomes "DocNo, (SELECT ...) AS BankCharge2".
				if (columns[i] == "BankCharge2")
				{
					sb.Append("(SELECT ISNULL(SUM(BankCharge), 0) FROM ARRefundDTL WHERE DocKey=ARRefund.DocKey) AS BankCharge2");
					if (i != columns.Length - 1)
					{
						sb.Append(", ");
					}
				}
				else
				{
					sb.Append(columns[i]);
					if (i != columns.Length - 1)
					{
						sb.Append(", ");
					}
				}
			}

			// The left joins keep refunds with no project or department. The join on Debtor drops
			// any refund whose DebtorCode has no debtor row.
			String sql = "SELECT " + sb.ToString()+ " FROM (SELECT A.*,B.CompanyName,C.Description AS ProjDesc,D.Description AS DeptDesc FROM ARRefund A Left Outer Join Project C ON A.ProjNo = C.ProjNo Left Outer Join Dept D ON A.DeptNo = D.DeptNo,Debtor B WHERE A.DebtorCode=B.AccNo) AS ARRefund";
			// Uses a plain connection opened only around the Fill, not a DBSetting transaction.
			// The finally block closes it if it is still open and ignores errors from that close.
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;

				String whereClause = "";
				if (criteria != null)
				{
					// BuildSQL receives the command, so it can add its parameters to it, and
					// returns only the condition text.
					whereClause = criteria.BuildSQL(cmd);
					if (whereClause.Length > 0)
					{
						sql += " WHERE " + whereClause;
					}
				}

				String userFilterWhereClause = SQLHelper.BuildFilteredByUserSQL(myDBSetting, ARREFUND_TABLE);

                // The user filter starts the WHERE clause when the criteria produced none, and
                // otherwise is joined to them with AND.
                if (whereClause.Length == 0 && userFilterWhereClause.Length > 0)
				{
					sql += " WHERE " + userFilterWhereClause;
				}
				else if (userFilterWhereClause.Length > 0)
				{
					sql += " AND " + userFilterWhereClause;
				}

				cmd.CommandText = sql;

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				DataTable aRefundTable = new DataTable(ARREFUND_TABLE);

				conn.Open();
				da.Fill(aRefundTable);
				conn.Close();

				aRefundTable.PrimaryKey = new DataColumn[] { aRefundTable.Columns["DocKey"] };
				return aRefundTable;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (Exception)
					{					
					}
				}
			}
			return null;
		}

        /// <summary>
        /// Like LoadARRefundData, but the refund is aliased as masterPrefix and left-joined to its
        /// detail lines aliased as detailPrefix. A refund with no lines therefore still gives one
        /// row, and DISTINCT removes repeated rows. The primary key depends on which key columns
        /// were requested.
        /// </summary>
        public override DataTable LoadARRefundMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria)
		{
			if (columns.Length == 0)
			{
				return null;
			}

			StringBuilder sb = new StringBuilder();
			bool hasDtlColumn = false;
			bool hasMstDocKey = false;
			string masterDocKey = masterPrefix + "." + "DocKey";
			for (int i = 0; i < columns.Length; i++)
			{
				if (columns[i] == "BankCharge2")
				{
					sb.Append("(SELECT ISNULL(SUM(BankCharge), 0) FROM ARRefundDTL WHERE DocKey=" + masterPrefix + ".DocKey) AS BankCharge2");
					if (i != columns.Length - 1)
					{
						sb.Append(", ");
					}
				}
				else
				{
					// UDF_ columns are qualified with the master prefix, so they are read from the
					// refund and not from the joined detail alias.
					if (columns[i].StartsWith("UDF_"))
					{
						sb.Append(string.Format("{0}.{1}", masterPrefix, columns[i]));
					}
					else
					{
						sb.Append(columns[i]);
					}
					if (i != columns.Length - 1)
					{
						sb.Append(", ");
					}
					// The flags track whether the bare DtlKey and the master-prefixed DocKey were
					// requested, because the key chosen after the fill depends on both.
					if (columns[i] == "DtlKey")
					{
						hasDtlColumn = true;
					}
					else if (columns[i] == masterDocKey)
					{
						hasMstDocKey = true;
					}
				}
			}

			string sql = "SELECT DISTINCT " + sb.ToString()+ " FROM (SELECT A.*,B.CompanyName,C.Description AS ProjDesc,D.Description AS DeptDesc FROM ARRefund A Left Outer Join Project C ON A.ProjNo = C.ProjNo Left Outer Join Dept D ON A.DeptNo = D.DeptNo,Debtor B WHERE A.DebtorCode=B.AccNo) AS " + masterPrefix + " LEFT OUTER JOIN ARRefundDTL " + detailPrefix + " ON " + masterPrefix + ".DocKey = " + detailPrefix + ".DocKey";
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;

				String whereClause = "";
				if (criteria != null)
				{
					whereClause = criteria.BuildSQL(cmd);
					if (whereClause.Length > 0)
					{
						sql += " WHERE " + whereClause;
					}
				}

				String userFilterWhereClause = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");

				if (whereClause.Length == 0 && userFilterWhereClause.Length > 0)
				{
					sql += " WHERE " + userFilterWhereClause;
				}
				else if (userFilterWhereClause.Length > 0)
				{
					sql += " AND " + userFilterWhereClause;
				}

				cmd.CommandText = sql;

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				DataTable aRefundTable = new DataTable(ARREFUND_TABLE);

				conn.Open();
				da.Fill(aRefundTable);
				conn.Close();

				// A refund with no lines has a null DtlKey from the outer join, so it gets the
				// negated DocKey instead. For example, DocKey 42 with no lines gets DtlKey -42,
				// and DtlKey can then serve as the primary key.
				if (hasDtlColumn && hasMstDocKey)
				{
					foreach (DataRow row in aRefundTable.Rows)
					{
						if (row["DtlKey"] == DBNull.Value)
						{
							row["DtlKey"] = -Convert.ToInt64(row["DocKey"]);
						}
					}
					aRefundTable.AcceptChanges();
					aRefundTable.PrimaryKey = new DataColumn[] {aRefundTable.Columns["DtlKey"]};
				}
				else if (hasMstDocKey)
				{
					aRefundTable.PrimaryKey = new DataColumn[] {aRefundTable.Columns["DocKey"]};
				}

				return aRefundTable;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
                    }
					catch (Exception)
					{
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Lists the payments and credit notes a saved refund knocked off, with each one's
		/// unapplied amount, outstanding amount and the amount refunded against it. Unlike
		/// GetDocuments, it does not filter cancelled documents and does not deduplicate keys; a
		/// repeated key is harmless inside IN (...).
		/// </summary>
		public override DataTable LoadPaidDocuments(long docKey)
		{
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				DataTable knockOff = new DataTable(ARREFUNDKNOCKOFF_TABLE);
				SqlDataAdapter knockOffCmd = new SqlDataAdapter(this.CreateCommand(dbSetting, LOADARREFUNDKNOCKOFF_SQL, docKey));
				knockOffCmd.Fill(knockOff);

				// The column order matters because FillPaidDocumentRecord writes the columns by
				// index.
				DataTable outputTable = new DataTable("PaidDocuments");
				outputTable.Columns.Add("Type", typeof(string));
				outputTable.Columns.Add("DocDate", typeof(DateTime));
				outputTable.Columns.Add("DocNo", typeof(string));
				outputTable.Columns.Add("UnappliedAmt", typeof(Decimal));
				outputTable.Columns.Add("Outstanding", typeof(Decimal));
				outputTable.Columns.Add(XREFUNDAMT_COL, typeof(Decimal));
				outputTable.Columns.Add("DocKey", typeof(long));

				ArrayList paymentKeys = new ArrayList();
				ArrayList cnKeys = new ArrayList();

				string PAYMENT = "RP";
				string CN = "RC";

				foreach (DataRow row in knockOff.Rows)
				{
					string docType = row[KNOCKOFFDOCTYPE_COL].ToString();
					if (docType == PAYMENT)
					{
						paymentKeys.Add(row[KNOCKOFFDOCKEY_COL]);
					}
					else if (docType == CN)
					{
						cnKeys.Add(row[KNOCKOFFDOCKEY_COL]);
					}
				}

				if (paymentKeys.Count > 0)
				{
					string sql = "SELECT DocKey, DocDate, DocNo, PaymentAmt-KnockOffAmt, PaymentAmt-KnockOffAmt-RefundAmt FROM ARPayment WHERE DocKey IN (" + ArrayToString(paymentKeys) + ")";
					FillPaidDocumentRecord(outputTable, knockOff, PAYMENT, sql, dbSetting);
				}

				if (cnKeys.Count > 0)
				{
					string sql = "SELECT DocKey, DocDate, DocNo, NetTotal-KnockOffAmt, NetTotal-KnockOffAmt-RefundAmt FROM ARCN WHERE DocKey IN (" + ArrayToString(cnKeys) + ")";
					FillPaidDocumentRecord(outputTable, knockOff, CN, sql, dbSetting);
				}

				dbSetting.Commit();
				outputTable.AcceptChanges();
				return outputTable;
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
		/// Copies each document row into the output by position: type code, date, number, unapplied
		/// and outstanding. It then takes the refunded Amount from the first knock-off row whose
		/// KnockOffDocKey equals the document's key, matched on key alone, and stores the key last.
		/// For example, a payment with unapplied 300 and a knock-off Amount 100 gives XRefundAmt
		/// 100.
		/// </summary>
		private void FillPaidDocumentRecord(DataTable output, DataTable knockOff, string docType, string sql, DBSetting dbSetting)
		{
			DataTable docTable = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter(dbSetting.CreateCommand(sql));
			da.Fill(docTable);

			foreach (DataRow row in docTable.Rows)
			{
				DataRow newRow = output.NewRow();
				newRow[0] = docType;
				newRow[1] = row[1];
				newRow[2] = row[2];
				newRow[3] =	row[3];
				newRow[4] = row[4];
				DataRow[] ko = knockOff.Select("KnockOffDocKey=" + row[0]);
				newRow[5] = ko[0]["Amount"];
				newRow[6] = row[0];
				output.Rows.Add(newRow);
			}
		}

		/// <summary>
		/// Requires a non-empty account number and an existing debtor. It returns two values from
		/// the debtor row together with a table of the debtor's non-cancelled payments ("RP")
		/// followed by credit notes ("RC"), each with its unapplied and outstanding amounts.
		/// </summary>
		public override ARRefundDebtorData GetDebtorData(string accNo)
		{
			if (accNo == null)
			{
				throw new ArgumentNullException("accNo");
			}
			if (accNo.Length == 0)
			{
				throw new ArgumentException("accNo cannot be empty", "accNo");
			}

			SqlParameter[] parameters = new SqlParameter[] {new SqlParameter("@AccNo", accNo)};
			DataRow debtorRow = myDBSetting.GetFirstDataRow(DEBTORDATA_SQL, parameters);
			if (debtorRow == null)
			{
				throw new ARRefundRecordNotFoundException(Localizer.GetString(ARRefundString.DebtorRecordNotFound, accNo));
			}

			string currency = debtorRow[0].ToString();
            string companyName = debtorRow[1].ToString();

			DataTable outputTable = new DataTable();
			outputTable.Columns.Add("Type", typeof(string));
			outputTable.Columns.Add("DocKey", typeof(long));
			outputTable.Columns.Add("DocNo", typeof(string));
			outputTable.Columns.Add("DocDate", typeof(DateTime));
			outputTable.Columns.Add("UnappliedAmt", typeof(Decimal));
			outputTable.Columns.Add("Outstanding", typeof(Decimal));

            FillRecord(outputTable, "RP", LOADARPAYMENT_SQL, accNo);
			FillRecord(outputTable, "RC", LOADARCN_SQL, accNo);
			outputTable.AcceptChanges();
            return new ARRefundDebtorData(currency, companyName, outputTable);
		}

		/// <summary>
		/// Returns the project's description, or an empty string when no project has that number.
		/// </summary>
		public override string GetProjDesc(string projNo)
		{
			string sql = "SELECT Description FROM Project WHERE ProjNo=?";
			string desc = string.Empty;

			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				object result = dbSetting.ExecuteScalar(sql, projNo);
				if (result != null)
					desc = result.ToString();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
			return desc;
		}

		/// <summary>
		/// Returns the department's description, or an empty string when no department has that
		/// number.
		/// </summary>
		public override string GetDeptDesc(string deptNo)
		{
			string sql = "SELECT Description FROM Dept WHERE DeptNo=?";
			string desc = string.Empty;

			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				object result = dbSetting.ExecuteScalar(sql, deptNo);
				if (result != null)
					desc = result.ToString();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
			return desc;
		}

		/// <summary>
		/// The LOAD query returns DocKey, DocNo, DocDate and the two amounts in the same order as
		/// output columns 1 to 5, so they are copied across by index after the type code.
		/// </summary>
		private void FillRecord(DataTable output, string docType, string sql, string accNo)
		{
			SqlParameter[] parameters = new SqlParameter[] {new SqlParameter("@AccNo", accNo)};

			DataTable docTable = myDBSetting.GetDataTable(sql, false, parameters);

			foreach (DataRow row in docTable.Rows)
			{
				DataRow newRow = output.NewRow();
				newRow[0] = docType;
				newRow[1] = row[0];
				newRow[2] = row[1];
				newRow[3] = row[2];
				newRow[4] = row[3];
				newRow[5] = row[4];
				output.Rows.Add(newRow);
			}
		}

		/// <summary>
		/// Returns the payment amount times the method's BankChargePercent, rounded by the currency
		/// setting. A zero amount returns 0 without querying, and an unknown method gives a percent
		/// of 0. For example, 1000 at 1.5 percent gives 15, and 333.33 at 2.5 percent gives 8.33325
		/// before rounding.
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

			if (paymentAmt == decimal.Zero)
			{
				return 0;
			}

			SqlParameter[] parameters = new SqlParameter[] {new SqlParameter("@PaymentMethod", paymentMethod)};

			object result = myDBSetting.ExecuteScalar(BANKCHARGEPERCENT_SQL, parameters);
			decimal percent = 0;
			if (result != null)
			{
				percent = Convert.ToDecimal(result);
			}
			return myDecimalSetting.RoundCurrency(paymentAmt * percent / 100);
		}

		/// <summary>
		/// Throws the not-found exception when no debtor row exists, so callers always get a
		/// currency code string.
		/// </summary>
		protected override string GetDebtorCurrencyCode(string accNo)
		{
			if (accNo == null)
			{
				throw new ArgumentNullException("accNo");
			}
			if (accNo.Length == 0)
			{
				throw new ArgumentException("accNo cannot be empty", "accNo");
			}

			SqlParameter[] parameters = new SqlParameter[] {new SqlParameter("@AccNo", accNo)};
			object result = myDBSetting.ExecuteScalar(DEBTORCURRENCYCODE_SQL, parameters);

			if (result == null)
			{
				throw new ARRefundRecordNotFoundException(Localizer.GetString(ARRefundString.DebtorRecordNotFound, accNo));
			}

			return result.ToString();
		}

		/// <summary>
		/// Same checks as GetDebtorCurrencyCode, returning the debtor's CompanyName.
		/// </summary>
		protected override string GetDebtorCompanyName(string accNo)
		{
			if (accNo == null)
			{
				throw new ArgumentNullException("accNo");
			}
			if (accNo.Length == 0)
			{
				throw new ArgumentException("accNo cannot be empty", "accNo");
			}

			SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AccNo", accNo) };
			object result = myDBSetting.ExecuteScalar(DEBTORNAME_SQL, parameters);

			if (result == null)
			{
				throw new ARRefundRecordNotFoundException(Localizer.GetString(ARRefundString.DebtorRecordNotFound, accNo));
			}

			return result.ToString();
		}

		/// <summary>
		/// Finds knock-off detail rows from other refunds that touch the same documents this refund
		/// refunds only partly. Returns null when the refund has no live knock-offs. A document
		/// counts as partly refunded when its XRefundAmt is above zero but below its unapplied
		/// amount. For example, payment 500 knocked off by 200 leaves 300 unapplied; an XRefundAmt
		/// of 100 qualifies, but 300 does not.
		/// </summary>
		protected override DataTable GetPartialRefundKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting)
		{
			DataTable knockOff = ds.Tables[ARREFUNDKNOCKOFF_TABLE];
			ArrayList newKO = new ArrayList();
			foreach (DataRow row in knockOff.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					newKO.Add(row["KnockOffKey"]);
				}
			}

			if (newKO.Count == 0)
			{
				return null;
			}

			DataTable payment = documents.Tables[ARPAYMENT_TABLE];
			ArrayList payKnockOffDtlKeys = new ArrayList();
			foreach (DataRow row in payment.Rows)
			{
				decimal xRefundAmt = Convert.ToDecimal(row[XREFUNDAMT_COL]);
				decimal unapplied = Convert.ToDecimal(row["PaymentAmt"]) - Convert.ToDecimal(row["KnockOffAmt"]);
				if ((xRefundAmt > decimal.Zero) && (xRefundAmt < unapplied))
				{
					payKnockOffDtlKeys.Add(row["DocKey"]);
				}
			}

			DataTable cn = documents.Tables[ARCNDTL_TABLE];
			ArrayList cnKnockOffDtlKeys = new ArrayList();
			foreach (DataRow row in cn.Rows)
			{
				decimal xRefundAmt = Convert.ToDecimal(row[CNDTLKNOCKOFFAMOUNT_COL]);
				decimal unapplied = Convert.ToDecimal(row[CNDTLUNAPPLIEDAMOUNT_COL]);
				if ((xRefundAmt > decimal.Zero) && (xRefundAmt < unapplied))
				{
					cnKnockOffDtlKeys.Add(row["DtlKey"]);
				}
			}

			// Rows of this refund's own knock-offs are excluded. For payments, KnockOffDtlKey is
			// compared with the payment's DocKey; for credit notes, it is joined to the ARCNDTL
			// line.
			string paySQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalPaymentAmt FROM ARRefundKnockOffDetail WHERE KnockOffKey NOT IN (" + ArrayToString(newKO) + ")";
			string cnSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalPaymentAmt FROM ARRefundKnockOffDetail ko, ARCNDTL cn WHERE ko.KnockOffDtlKey=cn.DtlKey AND ko.KnockOffKey NOT IN (" + ArrayToString(newKO) + ")";
			
			if (payKnockOffDtlKeys.Count > 0)
			{
				paySQL += " AND KnockOffDtlKey IN (" + ArrayToString(payKnockOffDtlKeys) + ")";
			}
			
			if (cnKnockOffDtlKeys.Count > 0)
			{
				cnSQL += " AND cn.DtlKey IN (" + ArrayToString(cnKnockOffDtlKeys) + ")";
			}				

			DataTable output = new DataTable(ARREFUNDKNOCKOFFDETAIL_TABLE);

			DBSetting trans = dbSetting.StartTransaction();
			try
			{
				SqlCommand paymentCmd = trans.CreateCommand(paySQL);
				SqlCommand cnCmd = trans.CreateCommand(cnSQL);

                // Both commands get a 1000-second timeout.
                paymentCmd.CommandTimeout = cnCmd.CommandTimeout = 1000;

                SqlDataAdapter paymentDA = new SqlDataAdapter(paymentCmd);
				SqlDataAdapter cnDA = new SqlDataAdapter(cnCmd);
				
				// Each query is filled only when its key list is non-empty, so neither runs
				// without its IN filter. Both results are added to the same output table.
				if (payKnockOffDtlKeys.Count > 0)
				{
					paymentDA.Fill(output);
				}
				if (cnKnockOffDtlKeys.Count > 0)
				{
					cnDA.Fill(output);
				}

				trans.Commit();
				return output;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				trans.EndTransaction();
			}
			return null;
		}

		/// <summary>
		/// Returns one row per payment method with its bank account details, keyed by the
		/// PaymentMethod column so callers can look a method up with Rows.Find.
		/// </summary>
		internal override DataTable GetPaymentMethodData()
		{
			DataTable outputTable = new DataTable(PAYMENTMETHOD_COL);
			myDBSetting.LoadDataTable(outputTable, PAYMENTMETHODDATA_SQL, false);

			outputTable.PrimaryKey = new DataColumn[]{outputTable.Columns[PAYMENTMETHOD_COL]};
			return outputTable;
		}

		/// <summary>
		/// Fills the three ref values from the debtor's currency. It throws when the debtor is
		/// missing or its currency has no Currency row. A DBNull account becomes an empty string
		/// through ToString.
		/// </summary>
		protected override void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType)
		{
			SqlParameter[] parameters = new SqlParameter[] {new SqlParameter("@AccNo", accNo)};
			DataRow gainLossAccRow = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA_SQL, parameters);
			if (gainLossAccRow == null)
			{
				throw new ARRefundRecordNotFoundException(Localizer.GetString(ARRefundString.DebtorCurrencyRecordNotFound, accNo));
			}

			gainAccount = gainLossAccRow["FCGainAccount"].ToString();
			lossAccount = gainLossAccRow["FCLossAccount"].ToString();
			gainLossJournalType = gainLossAccRow["GainLossJournalType"].ToString();
		}

		/// <summary>
		/// Same as GetGainLossAccData, but the currency comes from the given bank account's GLMast
		/// row.
		/// </summary>
		protected override void GetGainLossAccData2(string bankAccount, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType)
		{
			SqlParameter[] parameters = new SqlParameter[] {new SqlParameter("@AccNo", bankAccount)};
			DataRow gainLossAccRow = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA2_SQL, parameters);
			if (gainLossAccRow == null)
			{
				throw new ARRefundRecordNotFoundException(Localizer.GetString(ARRefundString.BankAccCurrencyRecordNotFound, bankAccount));
			}

			gainAccount = gainLossAccRow["FCGainAccount"].ToString();
			lossAccount = gainLossAccRow["FCLossAccount"].ToString();
			gainLossJournalType = gainLossAccRow["GainLossJournalType"].ToString();
		}

		public override ARRefundEntity GetARRefund(string docNo)
		{
			// An unknown document number reaches GetARRefund as key 0.
			return this.GetARRefund(this.GetDocKey(docNo));
		}

		public override void DeleteARRefund(string docNo, string userID)
		{
			this.DeleteARRefund(this.GetDocKey(docNo), userID);
		}

        /// <summary>
        /// Builds the GL transaction for the refund's current data without writing anything. It
        /// passes false and a null user to PostGL and uses the live refund.Data, not a copy.
        /// GetDocuments starts its own nested transaction on myDBSetting.
        /// </summary>
        public override GLTrans GetGLTrans(ARRefundEntity refund)
        {
            DataSet documents = this.GetDocuments(refund, myDBSetting);
            return this.PostGL(refund.Data, documents, null, myDBSetting, false);
        }

        /// <summary>
        /// Returns false only when the debtor is new or changed on the master row and that debtor's
        /// IsActive is "F". A missing debtor row returns true. For an Added row the || stops before
        /// reading the Original version, which such a row does not have.
        /// </summary>
        private new bool CheckInactiveAccNo(ARRefundEntity aRefund)
        {
            if (aRefund.ARRefundTable != null)
            {
                if (aRefund.ARRefundTable.Rows[0].RowState == DataRowState.Added || !aRefund.ARRefundTable.Rows[0]["DebtorCode", DataRowVersion.Original].Equals(aRefund.ARRefundTable.Rows[0]["DebtorCode", DataRowVersion.Current]))
                {
                    const string sql = "Select IsActive From Debtor Where AccNo=?";
                    object Result = myDBSetting.ExecuteScalar(sql, aRefund.DebtorCode);
                    if (Result != null)
                    {
                        if (Result.ToString() == "F")
                            return false;
                    }
                }
            }
            return true;
        }

		#endregion
	}
	#endregion
}
