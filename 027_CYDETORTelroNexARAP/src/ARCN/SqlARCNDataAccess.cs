/*
 * Reads and writes ARCN documents in SQL Server: the ARCN header, its ARCNDTL lines, its
 * ARCNKnockOff rows and their ARCNKnockOffDetail rows. It also writes back the ARInvoice and ARDN
 * documents those knock-offs point at. Save, cancel and delete first run their checks outside any
 * transaction. Inside a transaction they then load the knocked-off documents through GetDocuments,
 * run a script hook and pass the data through the base-class steps (UpdateKnockOff, EndUpdate,
 * PostGL, PostTaxTrans, PostJournal). Each table is then written through a SqlCommandBuilder
 * adapter before Commit. The rest handles tax document numbers from TaxDocNo/TaxDocNoDtl and
 * builds lookup tables for lists, debtors and reverse GST payments, all starting from the shared
 * myDBSetting.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP.ARCN.Exceptions;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
	/// <summary>
	/// SQL Server implementation of the ARCNDataAccess overrides; every public entry point starts
	/// from the DBSetting given to the constructor.
	/// </summary>
	internal class SqlARCNDataAccess : ARCNDataAccess
	{
		/// <summary>
		/// Root connection setting. Transactional work calls StartTransaction on it and ends the
		/// returned setting in a finally block; lookups outside a transaction use it directly.
		/// </summary>
		private DBSetting myDBSetting;

		/// <summary>
		/// Whole-table selects are never filled as written here. Callers either append a WHERE
		/// clause, call FillSchema on them, or only call Update, where SqlCommandBuilder derives
		/// INSERT, UPDATE and DELETE from the selected columns and key.
		/// </summary>
		private const string SAVEARCN_SQL = "SELECT * FROM ARCN";
		private const string SAVEARCNDTL_SQL = "SELECT * FROM ARCNDTL";
		private const string SAVEARCNKNOCKOFF_SQL = "SELECT * FROM ARCNKnockOff";
		private const string SAVEARCNKNOCKOFFDETAIL_SQL = "SELECT * FROM ARCNKnockOffDetail";

		private const string SAVEARINVOICE_SQL = "SELECT * FROM ARInvoice";
		private const string SAVEARINVOICEDTL_SQL = "SELECT * FROM ARInvoiceDTL";

		private const string SAVEARDN_SQL = "SELECT * FROM ARDN";
		private const string SAVEARDNDTL_SQL = "SELECT * FROM ARDNDTL";

		private const string LOADARCN_SQL = "SELECT * FROM ARCN WHERE DocKey=@DocKey";
		private const string LOADARCNDTL_SQL ="SELECT * FROM ARCNDTL WHERE DocKey=@DocKey";
		private const string LOADARCNKNOCKOFF_SQL = "SELECT * FROM ARCNKnockOff WHERE DocKey=@DocKey";
		private const string LOADARCNKNOCKOFFDETAIL_SQL = "SELECT A.* FROM ARCNKnockOffDetail A,ARCNKnockOff B WHERE A.KnockOffKey=B.KnockOffKey AND DocKey=@DocKey";
		private const string DEBTORDATA_SQL ="SELECT CompanyName, CurrencyCode FROM Debtor WHERE AccNo=@AccNo";
		private const string LOADARINVOICE_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=ARInvoice.DocKey And d.DocType='{0}') AS BadDebtType FROM ARInvoice WHERE Cancelled='F' AND DebtorCode=@AccNo";
		/// <summary>
		/// Same shape as the invoice query but over ARDN; GetDebtorData fills {0} with "RD".
		/// </summary>
		private const string LOADARDN_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=ARDN.DocKey And d.DocType='{0}') AS BadDebtType FROM ARDN WHERE Cancelled='F' AND DebtorCode=@AccNo";
		/// <summary>
		/// Returns only GLMast accounts that are no other account's ParentAccNo and whose
		/// SpecialAccType is NULL, empty or 'SFA'.
		/// </summary>
		private const string GLMASTCURRENCY_SQL = "SELECT AccNo, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA')))";
		/// <summary>
		/// Joins the debtor to its currency to fetch that currency's gain and loss accounts and
		/// journal type; one row per AccNo is expected.
		/// </summary>
		private const string GAINLOSSACCDATA_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, Debtor B WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";
		private const string DEBTORNAME_SQL = "SELECT CompanyName FROM Debtor WHERE AccNo=@AccNo";
		private const string DEBTORCURRENCYCODE_SQL = "SELECT CurrencyCode FROM Debtor WHERE AccNo=@AccNo";
		/// <summary>
		/// The three reverse GST queries return seven columns in the exact order
		/// FillReverseGSTPaymentRecord copies by position. In each, ReverseGSTPayment.DocKey is the
		/// ARCN and AppliedDocKey is the other document, and only uncancelled JE rows count.
		/// </summary>
		private const string LOADREVERSEGSTPAYMENTWITHKOIV_SQL = @"SELECT a.DocNo AS AppliedDocNo, "
															   + @"b.GainLossDate AS AppliedDocDate, "
															   + @"COALESCE(b.Amount, 0) AS PaymentAmt, "
															   + "'ARCN Knock Off' AS Status, "
															   + @"c.AppliedDocKey, "
															   + @"d.DocKey AS ReverseGSTPaymentDocKey, "
															   + @"d.DocNo AS ReverseGSTPaymentDocNo "
															   + @"FROM ARInvoice a, ARCNKnockOff b, ReverseGSTPayment c, JE d, ARCN e "
															   + @"WHERE a.DocKey=b.KnockOffDocKey "
															   + @"AND b.DocKey=c.DocKey "
															   + @"AND b.KnockOffDocKey=c.AppliedDocKey "
															   + @"AND c.JEDocKey=d.DocKey "
															   + @"AND b.DocKey=e.DocKey "
															   + @"AND d.Cancelled = 'F' "
															   + @"AND b.DocKey=@DocKey";

		/// <summary>
		/// Same as the invoice query but with ARDN as the knocked-off document.
		/// </summary>
		private const string LOADREVERSEGSTPAYMENTWITHKODN_SQL = @"SELECT a.DocNo AS AppliedDocNo, "
														       + @"b.GainLossDate AS AppliedDocDate, "
														       + @"COALESCE(b.Amount, 0) AS PaymentAmt, "
														       + "'ARCN Knock Off' AS Status, "
														       + @"c.AppliedDocKey, "
														       + @"d.DocKey AS ReverseGSTPaymentDocKey, "
														       + @"d.DocNo AS ReverseGSTPaymentDocNo "
														       + @"FROM ARDN a, ARCNKnockOff b, ReverseGSTPayment c, JE d, ARCN e "
														       + @"WHERE a.DocKey=b.KnockOffDocKey "
														       + @"AND b.DocKey=c.DocKey "
														       + @"AND b.KnockOffDocKey=c.AppliedDocKey "
														       + @"AND c.JEDocKey=d.DocKey "
														       + @"AND b.DocKey=e.DocKey "
														       + @"AND d.Cancelled = 'F' "
														       + @"AND b.DocKey=@DocKey";

		/// <summary>
		/// For refunds the ARCN sits on the KnockOffDocKey side of ARRefundKnockOff, so the joins
		/// are reversed: b.KnockOffDocKey meets ReverseGSTPayment.DocKey and b.DocKey meets
		/// AppliedDocKey.
		/// </summary>
		private const string LOADREVERSEGSTPAYMENTWITHREFUND_SQL = @"SELECT a.DocNo AS AppliedDocNo, "
														         + @"b.GainLossDate AS AppliedDocDate, "
														         + @"COALESCE(b.Amount, 0) AS PaymentAmt, "
														         + "'ARCN Refund' AS Status, "
														         + @"c.AppliedDocKey, "
														         + @"d.DocKey AS ReverseGSTPaymentDocKey, "
														         + @"d.DocNo AS ReverseGSTPaymentDocNo "
														         + @"FROM ARRefund a,ARRefundKnockOff b, ReverseGSTPayment c, JE d, ARCN e "
														         + @"WHERE a.DocKey=b.DocKey "
														         + @"AND b.KnockOffDocKey=c.DocKey "
														         + @"AND b.DocKey=c.AppliedDocKey "
														         + @"AND c.JEDocKey=d.DocKey "
														         + @"AND b.KnockOffDocKey=e.DocKey "
														         + @"AND d.Cancelled = 'F' "
														         + @"AND b.KnockOffDocKey=@DocKey";

		private SqlCommand CreateCommand(DBSetting dbSetting, String sql, long docKey)
		{
			SqlCommand sqlCommand = dbSetting.CreateCommand(sql);
			sqlCommand.Parameters.AddWithValue("@DocKey", docKey);
			return sqlCommand;
		}

		/// <summary>
		/// Joins the items with ", ". For example, [5, 9, 12] gives "5, 9, 12" and an empty list
		/// gives "". The result is spliced into IN (...) and LIST ('...') clauses.
		/// </summary>
		private string ArrayToString(ArrayList list)
		{
			StringBuilder builder = new StringBuilder();
			for (int i=0; i < list.Count; i++)
			{
				builder.Append(list[i]);
				if (i != list.Count - 1)
				{
					builder.Append(", ");
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Uses the positional ? parameter of ExecuteScalar. An unknown DocNo yields 0, which the
		/// string wrappers then pass on to GetARCN or DeleteARCN.
		/// </summary>
		protected override long GetDocKey(String docNo)
		{
			object key = myDBSetting.ExecuteScalar("SELECT DocKey FROM ARCN WHERE DocNo=?", docNo);
			if (key == null) { return 0; }
			return Convert.ToInt64(key);
		}

		/// <summary>
		/// Loads every ARInvoice and ARDN document, with its detail lines, that this ARCN's
		/// knock-off rows refer to. Rows already marked deleted are included, so documents losing a
		/// knock-off are still loaded and written back. The result always holds the four document
		/// tables, so later Update calls find them by name.
		/// </summary>
		private DataSet GetDocuments(ARCNEntity cn, DBSetting dbSetting)
		{
			DataTable knockOffTable = cn.ARCNKnockOffTable;

			ArrayList ivKOList = new ArrayList();
			ArrayList dnKOList = new ArrayList();

			String ivKOTypeDesc = "RI";
			String dnKOTypeDesc = "RD";
			foreach (DataRow row in knockOffTable.Rows)
			{
				// Reading the Current version of a deleted row throws, so deleted knock-off rows
				// are read through their Original version.
				object type = row[KNOCKOFFDOCTYPE_COL, (row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)];
				object key = row[KNOCKOFFDOCKEY_COL, (row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)];
				// "RI" rows point at ARInvoice and "RD" rows at ARDN; any other type is ignored
				// here.
				if (type.ToString() == ivKOTypeDesc)
				{
					// Contains compares the boxed keys with Equals, so each key is listed once.
					// The integrity check below depends on that.
					if (!ivKOList.Contains(key))
						ivKOList.Add(key);
				}
				else if (type.ToString() == dnKOTypeDesc)
				{
					if (!dnKOList.Contains(key))
						dnKOList.Add(key);
				}
			}

			String invoiceSQL = SAVEARINVOICE_SQL;
			String invoiceDtlSQL = SAVEARINVOICEDTL_SQL;
			String dnSQL = SAVEARDN_SQL;
			String dnDtlSQL = SAVEARDNDTL_SQL;

			// With no invoice keys the unfiltered select is kept, but it is only used for
			// FillSchema below, never for Fill.
			if (ivKOList.Count > 0)
			{
				#region Set SQL
				string docKeys = this.ArrayToString(ivKOList);
				invoiceSQL += @" WHERE Cancelled='F' AND DocKey IN ("+docKeys+")";
				invoiceDtlSQL += @" WHERE DocKey IN ("+docKeys+")";
				#endregion
			}

			if (dnKOList.Count > 0)
			{
				#region Set SQL
				string docKeys = this.ArrayToString(dnKOList);
				dnSQL += @" WHERE Cancelled='F' AND DocKey IN ("+docKeys+")";
				dnDtlSQL += @" WHERE DocKey IN ("+docKeys+")";
				#endregion
			}

			DataSet documents = new DataSet(ARCN_TABLE);

			// All four reads run under one transaction begun from the passed setting. SaveARCN,
			// DoCancelARCN and DeleteARCN pass their own transactional setting here.
			DBSetting setting = dbSetting.StartTransaction();
			try
			{
				#region Load Data
				SqlCommand invoiceCommand = setting.CreateCommand(invoiceSQL);
				SqlCommand invoiceDtlCommand = setting.CreateCommand(invoiceDtlSQL);
				SqlCommand dnCommand = setting.CreateCommand(dnSQL);
				SqlCommand dnDtlCommand = setting.CreateCommand(dnDtlSQL);

				SqlDataAdapter invoiceAdapter = new SqlDataAdapter(invoiceCommand);
				SqlDataAdapter invoiceDtlAdapter = new SqlDataAdapter(invoiceDtlCommand);
				SqlDataAdapter dnAdapter = new SqlDataAdapter(dnCommand);
				SqlDataAdapter dnDtlAdapter = new SqlDataAdapter(dnDtlCommand);

				// AddWithKey brings the primary keys into the filled tables. SqlCommandBuilder
				// needs them later to generate UPDATE and DELETE commands for these rows.
				invoiceAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				invoiceDtlAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				dnAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				dnDtlAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				int fillInvoiceCount = 0;
				int fillDNCount = 0;
				// With no keys of a type, only the schema is loaded. The tables exist but are
				// empty, so the Update calls in the save paths write nothing to them.
				if (ivKOList.Count == 0)
				{
					invoiceAdapter.FillSchema(documents, SchemaType.Source, ARINVOICE_TABLE);
					invoiceDtlAdapter.FillSchema(documents, SchemaType.Source, ARINVOICEDTL_TABLE);
				}
				else
				{
					fillInvoiceCount = invoiceAdapter.Fill(documents, ARINVOICE_TABLE);
					invoiceDtlAdapter.Fill(documents, ARINVOICEDTL_TABLE);
				}

				if (dnKOList.Count == 0)
				{
					dnAdapter.FillSchema(documents, SchemaType.Source, ARDN_TABLE);
					dnDtlAdapter.FillSchema(documents, SchemaType.Source, ARDNDTL_TABLE);
				}
				else
				{
					fillDNCount = dnAdapter.Fill(documents, ARDN_TABLE);
					dnDtlAdapter.Fill(documents, ARDNDTL_TABLE);
				}

				#region Check Integrity
				// Each listed key must return exactly one uncancelled document. For example, 3
				// invoice keys with 2 rows filled means one invoice is cancelled or gone, so the
				// save aborts. Each key is listed once, as IN returns the row only once.
				if (fillInvoiceCount != ivKOList.Count)
				{
					throw new AppException(Localizer.GetString(ARCNString.SomeARIVKOMissing));
				}
				if (fillDNCount != dnKOList.Count)
				{
					throw new AppException(Localizer.GetString(ARCNString.SomeARDNKOMissing));
				}
				#endregion
				#endregion
				// The document set is returned only after Commit. If DataError.HandleSqlException
				// returns instead of throwing, the method ends with null.
				setting.Commit();
				return documents;
			}
			catch (SqlException sex)
			{
				DataError.HandleSqlException(sex);
			}
			finally
			{
				setting.EndTransaction();
			}
			return null;
		}

		public SqlARCNDataAccess(DBSetting dbSetting)
		{
			// A null setting is refused at construction, since every method relies on myDBSetting.
			if (dbSetting == null) { throw new ArgumentNullException("setting"); }
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Builds an empty ARCN data set from the four table schemas and adds the first record
		/// through AddNewRecord. It then runs the OnNewDocument script on the new entity.
		/// </summary>
		public override ARCNEntity NewARCN()
		{
			DBSetting _myDBSetting = myDBSetting.StartTransaction();
			
			try
			{
				SqlCommand ARCNCommand = _myDBSetting.CreateCommand(SAVEARCN_SQL);
				SqlCommand ARCNDtlCommand = _myDBSetting.CreateCommand(SAVEARCNDTL_SQL);
				SqlCommand KnockOffCommand = _myDBSetting.CreateCommand(SAVEARCNKNOCKOFF_SQL);
				SqlCommand KnockOffDetailCommand = _myDBSetting.CreateCommand(SAVEARCNKNOCKOFFDETAIL_SQL);

				SqlDataAdapter ARCNAdapter = new SqlDataAdapter(ARCNCommand);
				SqlDataAdapter ARCNDtlAdapter = new SqlDataAdapter(ARCNDtlCommand);
				SqlDataAdapter KnockOffAdapter = new SqlDataAdapter(KnockOffCommand);
				SqlDataAdapter KnockOffDetailAdapter = new SqlDataAdapter(KnockOffDetailCommand);

				DataSet ds = new DataSet(ARCN_TABLE);
				ARCNAdapter.FillSchema(ds, SchemaType.Source, ARCN_TABLE);
				ARCNDtlAdapter.FillSchema(ds, SchemaType.Source, ARCNDTL_TABLE);
				KnockOffAdapter.FillSchema(ds, SchemaType.Source, ARCNKNOCKOFF_TABLE);
				KnockOffDetailAdapter.FillSchema(ds, SchemaType.Source, ARCNKNOCKOFFDETAIL_TABLE);

				// The transaction covers only the schema reads; the steps after it still run
				// inside the try, and EndTransaction runs in finally.
				_myDBSetting.Commit();

				// KNOCKOFFDOCNO_COL holds the DocNo of the knocked-off document. It is added only
				// when the database table lacks it; GetARCN fills it in for loaded documents.
				if (!ds.Tables[ARCNKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
				{
					ds.Tables[ARCNKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
				}
				
				UDFUtil udfUtil = new UDFUtil(myDBSetting);

				// UDF default values are applied to the header and line tables only, not to the
				// knock-off tables.
				udfUtil.SetDefaultValue(ARCN_TABLE, ds.Tables[ARCN_TABLE]);
				udfUtil.SetDefaultValue(ARCNDTL_TABLE, ds.Tables[ARCNDTL_TABLE]);

				AddNewRecord(ds, myDBSetting);

				ARCNEntity cn = new ARCNEntity(ds, myDBSetting);
				ARCNEventArgs args = new ARCNEventArgs(cn, myDBSetting);
				cn.ScriptObject.RunMethod("OnNewDocument", new Type[]{args.GetType()}, new object[]{args});
				
				return cn;
			}
			catch(SqlException sex)
			{
				DataError.HandleSqlException(sex);
			}
			finally
			{
				_myDBSetting.EndTransaction();
			}

			return null;
		}

		/// <summary>
		/// Loads the header, lines, knock-offs and knock-off details of one DocKey. A missing
		/// header raises ARCNRecordNotFoundException, but only after all four fills.
		/// </summary>
		public override ARCNEntity GetARCN(long docKey)
		{
			DBSetting _myDBSetting = myDBSetting.StartTransaction();
			
			try
			{
				SqlCommand ARCNCommand = CreateCommand(_myDBSetting, LOADARCN_SQL, docKey);
				SqlCommand ARCNDtlCommand = CreateCommand(_myDBSetting, LOADARCNDTL_SQL, docKey);
				SqlCommand KnockOffCommand = CreateCommand(_myDBSetting, LOADARCNKNOCKOFF_SQL, docKey);
				SqlCommand KnockOffDetailCommand = CreateCommand(_myDBSetting, LOADARCNKNOCKOFFDETAIL_SQL, docKey);

				SqlDataAdapter ARCNAdapter = new SqlDataAdapter(ARCNCommand);
				SqlDataAdapter ARCNDtlAdapter = new SqlDataAdapter(ARCNDtlCommand);
				SqlDataAdapter KnockOffAdapter = new SqlDataAdapter(KnockOffCommand);
				SqlDataAdapter KnockOffDetailAdapter = new SqlDataAdapter(KnockOffDetailCommand);

				ARCNAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				ARCNDtlAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				KnockOffAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				DataSet ds = new DataSet(ARCN_TABLE);
				int count = ARCNAdapter.Fill(ds, ARCN_TABLE);
				ARCNDtlAdapter.Fill(ds, ARCNDTL_TABLE);
				KnockOffAdapter.Fill(ds, ARCNKNOCKOFF_TABLE);
				KnockOffDetailAdapter.Fill(ds, ARCNKNOCKOFFDETAIL_TABLE);

				// Only the header count is checked: a header with no lines or knock-offs is still
				// a valid document.
				if(count == 0){
					throw new ARCNRecordNotFoundException("ARCN record not found (DocKey=" + docKey + ").");
				}

				// When the column is not in the table, each knock-off row gets its DocNo from
				// ARInvoice for "RI" or ARDN for "RD". Other types, or keys with no matching
				// document, leave it null.
				if(!ds.Tables[ARCNKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL)){
					ds.Tables[ARCNKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));

					foreach (DataRow row in ds.Tables[ARCNKNOCKOFF_TABLE].Rows)
					{
						long docKOKey = Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);
						object knockOffDocNo = null;
						if (row[KNOCKOFFDOCTYPE_COL].ToString() == "RI")
						{
							knockOffDocNo = _myDBSetting.ExecuteScalar("Select DocNo From ARInvoice Where DocKey = ?", docKOKey);
						}
						else if (row[KNOCKOFFDOCTYPE_COL].ToString() == "RD")
						{
							knockOffDocNo = _myDBSetting.ExecuteScalar("Select DocNo From ARDN Where DocKey = ?", docKOKey);
						}
						if (knockOffDocNo != null)
						{
							row[KNOCKOFFDOCNO_COL] = knockOffDocNo;
						}
					}
					// AcceptChanges marks these filled DocNo values as unchanged, so a later save
					// does not see the knock-off rows as edited.
					ds.Tables[ARCNKNOCKOFF_TABLE].AcceptChanges();
				}

				UDFUtil udfUtil = new UDFUtil(_myDBSetting);

				udfUtil.SetDefaultValue(ARCN_TABLE, ds.Tables[ARCN_TABLE]);
				udfUtil.SetDefaultValue(ARCNDTL_TABLE, ds.Tables[ARCNDTL_TABLE]);
				
				_myDBSetting.Commit();
				
				// The entity is built on myDBSetting, not the transactional setting, because the
				// transaction ends in finally.
				return new ARCNEntity(ds, myDBSetting);
			}
			catch(SqlException sex)
			{
				DataError.HandleSqlException(sex);
			}
			finally
			{
				_myDBSetting.EndTransaction();
			}

			return null;
		}

		#region YearEndClosing
		/// <summary>
		/// Loads the knocked-off documents, then runs PostOBTrans on a copy of the entity's data
		/// under one transaction, committed inside the using block. The entity's own data set is
		/// not changed.
		/// </summary>
		internal override void YearEndPostOBTrans(ARCNEntity aCN, DateTime endDate)
		{
			using (DBSetting dbSetting = myDBSetting.StartTransaction())
			{
				// Find Original IV & DN detail
				DataSet documents = GetDocuments(aCN, dbSetting);

				DataSet newArcnCN = aCN.Data.Copy();

				// post op trans
				this.PostOBTrans(newArcnCN, documents, dbSetting, endDate);
				dbSetting.Commit();
			}
		}
		#endregion

		/// <summary>
		/// Saves a new or edited ARCN. A flip of Cancelled to true is diverted to DoCancelARCN
		/// before any save work. Date, account, currency and tax-audit checks run before the
		/// transaction; the write work runs on a copy of the data that is merged back only after
		/// Commit.
		/// </summary>
		public override void SaveARCN(ARCNEntity aCN, String userID)
		{
			if (aCN == null) { throw new ArgumentNullException("aCN"); }
			// The new DocDate must pass the fiscal-year check; when the tax base currency is MYR,
			// a TaxDate, if present, is checked as well.
			myFiscalYear.CheckTransactionDate(aCN.DocDate, ARCN_TABLE, myDBSetting);
			String taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
			// An empty registry value falls back to the local currency code, e.g. a blank
			// TaxBaseCurrencyCode with local currency MYR still enables the TaxDate checks.
			if (taxBaseCurrencyCode.Length == 0) { taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode; }
			if (taxBaseCurrencyCode == "MYR")
			{
				if (aCN.TaxDate.HasValue)
				{
					myFiscalYear.CheckTransactionDate((DateTime)aCN.TaxDate, ARCN_TABLE, myDBSetting, false);
				}
			}
			// CheckInactiveAccNo only looks at the debtor when the row is new or its DebtorCode
			// changed.
			if (!CheckInactiveAccNo(aCN))
			{
				throw new StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aCN.DebtorCode));
			}
			// A null userID is replaced by the entity's LastModifiedUserID, and the flag tells
			// UpdateKnockOff and EndUpdate that the ID was defaulted.
			bool defaultUserID = false;
			if (userID == null)
			{
				userID = aCN.LastModifiedUserID;
				defaultUserID = true;
			}

			// Row 0 of the ARCN table is treated as the one header row throughout.
			DataRow ARCNRow = aCN.ARCNTable.Rows[0];
			if (ARCNRow.RowState == DataRowState.Modified)
			{
				bool originalCanceled = Convert.TextToBoolean(ARCNRow[CANCELLED_COL, DataRowVersion.Original]);
				// Cancelling is handled entirely by DoCancelARCN, which runs its own transaction
				// and counter handling; SaveARCN returns right after it.
				if (aCN.Cancelled != originalCanceled && aCN.Cancelled == true)
				{
					DoCancelARCN(aCN, userID);
					return;
				}
				else if (aCN.Cancelled != originalCanceled && aCN.Cancelled == false)
				{
					// Uncancelling is refused when the header has a RevalueRate or any live
					// knock-off row has Revalue set. The same rule blocks cancel and delete
					// elsewhere in this class.
					if (aCN.ARCNTable.Rows[0]["RevalueRate"] != DBNull.Value)
					{
						throw new AppException(Localizer.GetString(ARCNString.UnableUncancelARCNRevalued));
					}
					foreach (DataRow row in aCN.ARCNKnockOffTable.Rows)
					{
						if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["Revalue"]))
						{
							throw new AppException(Localizer.GetString(ARCNString.UnableUncancelARCNRevalued));
						}
					}
				}
			}

			// For an edited document, the original DocDate and, under MYR, the original TaxDate
			// are also checked. Moving a document out of a period is tested as well as moving it
			// into one.
			if (ARCNRow.RowState == DataRowState.Modified)
			{
				myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(ARCNRow["DocDate", DataRowVersion.Original]), ARCN_TABLE, myDBSetting);
				if (taxBaseCurrencyCode == "MYR" && ARCNRow[TAXDATE_COL, DataRowVersion.Original] != DBNull.Value)
				{
					myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(ARCNRow[TAXDATE_COL, DataRowVersion.Original]), ARCN_TABLE, myDBSetting, false);
				}
			}

			CheckCurrencyRate(aCN, myDBSetting);

			// When the tax audit lists changes, the user must confirm them. A refusal throws
			// AbortException before any transaction is started.
			TaxTransAudit audit = GetTaxTrans(aCN.Data, myDBSetting).GetTaxTransAudit();
			DataTable taxTransAuditTable = audit.TaxTransAuditDtlTable;
			TaxTransSeverity severity = audit.TaxTransSeverity;
			if (taxTransAuditTable != null && taxTransAuditTable.Rows.Count > 0)
			{
				if (!DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditTable, severity))
				{
					throw new AbortException();
				}
			}

			// The count is checked first, and the counter is disabled for the duration of the
			// save. The finally block re-enables it, and it is incremented after the save only for
			// documents that are neither IsPastCN nor IsYTDCN.
			TransactionControl.CheckTransactionCount(myDBSetting);
			TransactionControl.DisableTransactionCounter();
			DBSetting dbSetting = myDBSetting.StartTransaction();
			
			try
			{
				// The documents are read inside the save transaction, so their values and the
				// writes below share that transaction.
				DataSet documents = GetDocuments(aCN, dbSetting);
				ARCNBeforeSaveEventArgs beforeSaveArgs = new ARCNBeforeSaveEventArgs(aCN, dbSetting);
				aCN.ScriptObject.RunMethod("BeforeSave", new Type[]{beforeSaveArgs.GetType()}, new object[]{beforeSaveArgs});
				// The BeforeSave script can stop the save: a non-empty ErrorMessage is thrown as
				// its text, and myAbort throws with an empty message.
				if(beforeSaveArgs.ErrorMessage != null && beforeSaveArgs.ErrorMessage.Length > 0){
					throw new StandardApplicationException(beforeSaveArgs.ErrorMessage);
				}
				if(beforeSaveArgs.myAbort){
					throw new StandardApplicationException("");
				}
				// All posting works on this copy, so aCN.Data keeps its pending changes if any
				// step throws; it is merged back only after Commit.
				DataSet newArcnCN = aCN.Data.Copy();
				// UpdateKnockOff must run before EndUpdate and CheckIntegrity, since both act on
				// the knock-off results it leaves in the copy and in documents.
				this.UpdateKnockOff(newArcnCN, documents, userID, dbSetting, defaultUserID);
				CheckToAccountRate(dbSetting, newArcnCN);
				this.EndUpdate(newArcnCN, userID, aCN.DocNoFormat, dbSetting, defaultUserID);
				this.CheckIntegrity(newArcnCN, documents, dbSetting);
				// When SetGainLossDate returns false, the method returns inside the try. Finally
				// ends the transaction without Commit and re-enables the counter, and the
				// transaction count is not incremented.
				if (!SetGainLossDate(newArcnCN, documents, dbSetting)) return;
				// Tax document numbers are managed only when the registry switch is on and the
				// header's SOURCETYPE_COL is empty. Tables[0] is the header table, because it is
				// the first one filled.
				if ((DBRegistry.Create(dbSetting).GetBoolean(new EnableTaxDocumentNumberManagement())) && (newArcnCN.Tables[0].Rows[0][SOURCETYPE_COL].ToString().Length == 0))
				{
					SaveTaxDocumentNo(newArcnCN, dbSetting);
				}
				// GL, audit log, tax transactions, journal and bad-debt checks all run on the copy
				// before any ARCN table is written.
				PostGL(newArcnCN, documents, userID, dbSetting, true);
				PostAuditLog(newArcnCN, dbSetting);
				PostTaxTrans(newArcnCN, dbSetting);
				PostJournal(newArcnCN, documents, userID, dbSetting);
				CheckKnockOffDocBadDebt(newArcnCN, dbSetting);
				SqlCommand ARCNCommand = dbSetting.CreateCommand(SAVEARCN_SQL);
				SqlCommand ARCNDtlCommand = dbSetting.CreateCommand(SAVEARCNDTL_SQL);
				SqlCommand KnockOffCommand = dbSetting.CreateCommand(SAVEARCNKNOCKOFF_SQL);
				SqlCommand KnockOffDetailCommand = dbSetting.CreateCommand(SAVEARCNKNOCKOFFDETAIL_SQL);

				SqlCommand invoiceCommand = dbSetting.CreateCommand(SAVEARINVOICE_SQL);
				SqlCommand invoiceDtlCommand = dbSetting.CreateCommand(SAVEARINVOICEDTL_SQL);
				SqlCommand dnCommand = dbSetting.CreateCommand(SAVEARDN_SQL);
				SqlCommand dnDtlCommand = dbSetting.CreateCommand(SAVEARDNDTL_SQL);

				SqlDataAdapter ARCNAdapter = new SqlDataAdapter(ARCNCommand);
				SqlDataAdapter ARCNDtlAdapter = new SqlDataAdapter(ARCNDtlCommand);
				SqlDataAdapter KnockOffAdapter = new SqlDataAdapter(KnockOffCommand);
				SqlDataAdapter KnockOffDetailAdapter = new SqlDataAdapter(KnockOffDetailCommand);
				SqlDataAdapter invoiceAdapter = new SqlDataAdapter(invoiceCommand);
				SqlDataAdapter invoiceDtlAdapter = new SqlDataAdapter(invoiceDtlCommand);
				SqlDataAdapter dnAdapter = new SqlDataAdapter(dnCommand);
				SqlDataAdapter dnDtlAdapter = new SqlDataAdapter(dnDtlCommand);
				
				new SqlCommandBuilder(ARCNAdapter);
				new SqlCommandBuilder(ARCNDtlAdapter);
				new SqlCommandBuilder(KnockOffAdapter);
				new SqlCommandBuilder(KnockOffDetailAdapter);
				new SqlCommandBuilder(invoiceAdapter);
				new SqlCommandBuilder(invoiceDtlAdapter);
				new SqlCommandBuilder(dnAdapter);
				new SqlCommandBuilder(dnDtlAdapter);

				// Header, lines, knock-offs and knock-off details are written first, then the
				// invoice and ARDN documents changed by UpdateKnockOff.
				ARCNAdapter.Update(newArcnCN, ARCN_TABLE);
				ARCNDtlAdapter.Update(newArcnCN, ARCNDTL_TABLE);
				KnockOffAdapter.Update(newArcnCN, ARCNKNOCKOFF_TABLE);
				KnockOffDetailAdapter.Update(newArcnCN, ARCNKNOCKOFFDETAIL_TABLE);
				invoiceAdapter.Update(documents, ARINVOICE_TABLE);
				invoiceDtlAdapter.Update(documents, ARINVOICEDTL_TABLE);
				dnAdapter.Update(documents, ARDN_TABLE);
				dnDtlAdapter.Update(documents, ARDNDTL_TABLE);

				// The TempDocument entry for this DocKey is removed inside the same transaction as
				// the save.
				TempDocument.Create(dbSetting).Delete(aCN.DocKey);

				ARCNEventArgs eaSave = new ARCNEventArgs(aCN, dbSetting);
				// OnSave runs before Commit, so its work falls inside the transaction; AfterSave
				// runs after Commit on myDBSetting.
				aCN.ScriptObject.RunMethod("OnSave", new Type[]{eaSave.GetType()}, new object[]{eaSave});

				dbSetting.Commit();

				// The knock-off detail rows are cleared first because the detail table loaded by
				// GetARCN carries no primary key. Merge could otherwise add the copy's rows beside
				// the old ones.
				aCN.ARCNKnockOffDetailTable.Rows.Clear();
				aCN.Data.Merge(newArcnCN);
				// After the merge, AcceptChanges leaves the entity with no pending changes,
				// matching what was written.
				aCN.Data.AcceptChanges();

				ARCNEventArgs ea = new ARCNEventArgs(aCN, myDBSetting);
				aCN.ScriptObject.RunMethod("AfterSave", new Type[]{ea.GetType()}, new object[]{ea});
			}
			catch(SqlException sex)
			{
				DataError.HandleSqlException(sex);
			}
			finally
			{
				dbSetting.EndTransaction();
				TransactionControl.EnableTransactionCounter();
			}
			if (!aCN.IsPastCN && !aCN.IsYTDCN)
			{
				TransactionControl.IncTransactionCount(myDBSetting);
			}
		}

		/// <summary>
		/// Picks the next number from the default TaxDocNo series and writes it into the header.
		/// The series counts as exhausted when UseCount plus VoidCount equals Count (e.g. 60 + 40 =
		/// 100), or when NextNumber has passed ToNumber.
		/// </summary>
		protected int GenerateDefaultTaxDocNo(DBSetting newDBSetting, DataRow masterRow)
		{
			DataRow taxDocNoRow = newDBSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");
			if (taxDocNoRow != null)
			{
				if (((Convert.ToInt32(taxDocNoRow["UseCount"]) + Convert.ToInt32(taxDocNoRow["VoidCount"]))
				    == Convert.ToInt32(taxDocNoRow["Count"]))
				    || (Convert.ToInt32(taxDocNoRow["NextNumber"]) > Convert.ToInt32(taxDocNoRow["ToNumber"])))
				{
					throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo));
				}
				// Format also advances NextNumber in the in-memory taxDocNoRow, so the value
				// returned below is the advanced one. SaveTaxDocumentNo later stores it in
				// TaxDocNo.
				masterRow[TAXDOCNO_COL] = this.Format(taxDocNoRow, newDBSetting);
				
				// For example, with NextNumber 10 and number 10 free, the header gets the
				// formatted number 10 and the method returns 11.
				return Convert.ToInt32(taxDocNoRow["NextNumber"]);
			}
			else
			{
				throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_NoDefaultTaxDocumentNoFound));
			}
		}

		/// <summary>
		/// Gives the number the default series would issue next, without writing anything. With no
		/// default series it returns "", and if Format throws, the localized error text is returned
		/// in place of a number.
		/// </summary>
		public override String GetDefaultTaxDocNo(DBSetting dbSetting)
		{
			DataRow taxDocNoRow = dbSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");
			String defaultTaxDocNo = "";
			if (taxDocNoRow != null)
			{
				try {
					defaultTaxDocNo = this.Format(taxDocNoRow, dbSetting);
				}catch{
					defaultTaxDocNo = Localizer.GetString(ARAPStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo);
				}                
			}
			return defaultTaxDocNo;
		}

		/// <summary>
		/// Splits the series Format at its last '{' and last '}' into a prefix, a numeric format
		/// and a suffix. For "INV{00000}/A": braces at 3 and 9 give prefix "INV", format "00000"
		/// and suffix "/A".
		/// </summary>
		private String Format(DataRow row, DBSetting newDBSetting)
		{
			string value1 = "";
			string value2 = "";
			string value3 = "";
			string format = row["Format"].ToString();
			int indexLeftBrace = 0;
			int indexRightBrace = 0;

			for (int i = 0; i < format.Length; i++)
			{
				if (format[i] == '{') 
				{
					indexLeftBrace = i;
				}
				else if (format[i] == '}')
				{
					indexRightBrace = i;
				}
			}
			// A '{' at index 0 leaves the prefix empty.
			if (indexLeftBrace > 0)
			{
				value1 = format.Substring(0, indexLeftBrace);
			}
			if (indexRightBrace > indexLeftBrace)
			{
				value2 = format.Substring(indexLeftBrace + 1, indexRightBrace - indexLeftBrace - 1);
			}
			// A '}' as the last character leaves the suffix empty.
			if (indexRightBrace + 1 != format.Length)
			{
				value3 = format.Substring(indexRightBrace + 1, format.Length - indexRightBrace - 1);
			}
			return this.FormatValue(value1, value2, value3, row, newDBSetting);
		}

		/// <summary>
		/// Loads the series' numbers that are neither void nor used, keyed by Number. It then tries
		/// NextNumber, NextNumber+1 and so on up to ToNumber, formatting each as prefix, number and
		/// suffix, and takes the first one still free.
		/// </summary>
		private string FormatValue(string value1, string value2, string value3, DataRow row, DBSetting newDBSetting)
		{
			DataTable taxDocNoDtlTable = newDBSetting.GetDataTable(
													"SELECT * FROM TaxDocNoDtl Where TaxDocNoKey = ? " +
													"AND Void = 'F' " +
													"AND UseInDocKey is NULL", false, row["TaxDocNoKey"].ToString());

			int NextNumber;
			int SiteEnd = Convert.ToInt32(row["ToNumber"]);
			int NextToUse = Convert.ToInt32(row["NextNumber"]);

			int i=0;
			string formattedString = "";

			taxDocNoDtlTable.PrimaryKey = new DataColumn[]{taxDocNoDtlTable.Columns["Number"]};
			// The loop ends only by the break on a match or by the throw once ToNumber is passed.
			for (int j=0; j>= 0; j++) {
				i=j;
				if ((NextToUse + j) <= SiteEnd)
				{
					NextNumber = NextToUse + j;
					// With prefix "INV", format "00000", suffix "" and number 42, the candidate is
					// "INV00042".
					string value = String.Format("{0}{1:" + value2 + "}{2}", value1, NextNumber, (value3));

					// Rows.Find works here because Number was made the primary key above. A
					// formatted number that was never created in TaxDocNoDtl, or is used or void,
					// is skipped.
					if (taxDocNoDtlTable.Rows.Find(value) != null)
					{
						formattedString = value;
						break;
					}
				}
				else
				{
					throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo));
				}
			}

			row.BeginEdit();
			// NextNumber becomes one past the number taken. For example, start 42, 42 taken, 43
			// free: j=1 returns the 43 string and sets NextNumber to 44. The change is only in
			// memory.
			row["NextNumber"] = NextToUse + i + 1;
			row.EndEdit();
			return formattedString;
		}

		/// <summary>
		/// Returns true when the header holds a TaxDocNo that must be claimed: the row is new, or
		/// its TaxDocNo changed. An empty value or "&lt;&lt;New&gt;&gt;" returns false.
		/// </summary>
		private bool CheckValidTaxDocNo(DataRow masterRow)
		{
			string taxDocNo ="";
			DateTime docDate = new DateTime();
			if (masterRow.RowState == DataRowState.Added)
			{
				taxDocNo = masterRow[TAXDOCNO_COL].ToString();
				docDate = Convert.ToDateTime(masterRow["DocDate"]);
			}
			else if ((masterRow.RowState == DataRowState.Modified) && 
				(!masterRow[TAXDOCNO_COL, DataRowVersion.Original].Equals(masterRow[TAXDOCNO_COL])))
			{
				taxDocNo = masterRow[TAXDOCNO_COL].ToString();
				docDate = Convert.ToDateTime(masterRow["DocDate"]);
			}

			// The number must exist in TaxDocNoDtl and be neither used nor void. When the series
			// has both a FromDate and a ToDate, the DocDate must fall inside them; the error shows
			// both dates as dd/MM/yyyy.
			if ((taxDocNo.Length > 0) && (taxDocNo != ("<<New>>")))
			{
				string SQLString = 
					"SELECT A.FromDate, A.ToDate, B.Number, " +
					"UseInDocKey, Void FROM TaxDocNo A " +
					"LEFT OUTER JOIN TaxDocNoDtl B " +
					"ON A.TaxDocNoKey = B.TaxDocNoKey " +
					"WHERE B.Number=?";
				DataRow taxDocNoRow = myDBSetting.GetFirstDataRow(SQLString, taxDocNo);
				if (taxDocNoRow != null)
				{
					if ((taxDocNoRow["UseInDocKey"] != DBNull.Value) || (taxDocNoRow["Void"].ToString() == "T"))
					{
						throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_TaxDocumentCantUse));
					}
					else if (((Convert.ToDateTime(taxDocNoRow["FromDate"])) != DateTime.MinValue) && ((Convert.ToDateTime(taxDocNoRow["ToDate"]) != DateTime.MinValue)) 
						&& ((Convert.ToDateTime(taxDocNoRow["FromDate"])> docDate || Convert.ToDateTime(taxDocNoRow["ToDate"]) < docDate)))
					{
						throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_InvalidTaxDocumentNo,
							String.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(taxDocNoRow["FromDate"])), 
							String.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(taxDocNoRow["ToDate"]))));
					}
				}
				else
				{
					throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_TaxDocumentNoExist, taxDocNo));
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Assigns, claims, releases or reclaims the header's tax document number in TaxDocNoDtl
		/// and TaxDocNo, inside the caller's transaction. SaveARCN calls it after EndUpdate and
		/// CheckIntegrity, so DocKey and DocNo are set by then.
		/// </summary>
		protected void SaveTaxDocumentNo(DataSet newDS, DBSetting newDBSetting)
		{
			bool hasLine = false;
			int nextNumber = 0;
			DataRow masterRow = newDS.Tables[ARCN_TABLE].Rows[0];
			// A number is needed only when some live line has a tax type.
			foreach (DataRow row in newDS.Tables[ARCNDTL_TABLE].Rows)
			{
				if ((row.RowState != DataRowState.Deleted) && (row[TAXTYPE_COL] !=DBNull.Value))
				{
					hasLine = true;
					break;
				}
			}

			if (hasLine)
			{
				// Only the "<<New>>" placeholder is replaced by a generated number; a number typed
				// in by hand is kept.
				if (masterRow[TAXDOCNO_COL].ToString() == "<<New>>")
				{
					nextNumber = GenerateDefaultTaxDocNo(newDBSetting, masterRow);
				}
			}
			else
			{
				// Without taxed lines the header goes back to "<<New>>". CheckValidTaxDocNo then
				// claims nothing, and a changed original number is released below.
				masterRow.BeginEdit();
				masterRow[TAXDOCNO_COL] = "<<New>>";
				masterRow.EndEdit();
			}
			
			// Save to DB
			if (CheckValidTaxDocNo(masterRow))
			{
				// Insert TaxDocNoDtl Record
				SqlDataAdapter taxDocNoDtlAdapter = new SqlDataAdapter(
					newDBSetting.CreateCommand(
					"SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?", masterRow[TAXDOCNO_COL].ToString()));

				DataTable taxDocNoDtlTable = new DataTable();
				taxDocNoDtlAdapter.Fill(taxDocNoDtlTable);
				// The row must exist: CheckValidTaxDocNo has just found it, and otherwise thrown.
				DataRow taxDocNoDtlRow = taxDocNoDtlTable.Rows[0];
				if ((taxDocNoDtlRow["UseInDocKey"] != DBNull.Value) || (taxDocNoDtlRow["Void"].ToString() == "T"))
				{
					throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_TaxDocumentCantUse));
				}
				taxDocNoDtlRow.BeginEdit();
				// "RC" is the UseInDocType written for ARCN documents; UseInDocKey and UseInDocNo
				// link the number back to this header.
				taxDocNoDtlRow["UseInDocType"] = "RC";
				taxDocNoDtlRow["UseInDocKey"] = masterRow["DocKey"];
				taxDocNoDtlRow["UseInDocNo"] = masterRow["DocNo"];
				taxDocNoDtlRow.EndEdit();
				new SqlCommandBuilder(taxDocNoDtlAdapter);
				taxDocNoDtlAdapter.Update(taxDocNoDtlTable);

				// NextNumber update
				SqlDataAdapter taxDocNoAdapter = new SqlDataAdapter(
					newDBSetting.CreateCommand("SELECT * FROM TaxDocNo WITH (UPDLOCK, ROWLOCK) WHERE TaxDocNoKey=?"
					, taxDocNoDtlRow["TaxDocNoKey"]));
				DataTable taxDocNoTable = new DataTable();
				taxDocNoAdapter.Fill(taxDocNoTable);
				// nextNumber is non-zero only when this call generated the number. For a
				// hand-typed number the locked TaxDocNo row is written back unchanged.
				if (nextNumber != 0)
				{
					DataRow taxDocNoRow = taxDocNoTable.Rows[0];
					taxDocNoRow.BeginEdit();
					taxDocNoRow["NextNumber"] = nextNumber;
					taxDocNoRow.EndEdit();
				}
				new SqlCommandBuilder(taxDocNoAdapter);
				taxDocNoAdapter.Update(taxDocNoTable);
			}
			// Three cases act on an edited header. An uncancelled header whose real number changed
			// voids the old one. An uncancel reclaims its number if the number is still linked to
			// this DocKey and void. A cancel voids its number if the number is linked to this
			// DocKey and not yet void. Any other state of the number fails the uncancel or cancel.
			if (masterRow.RowState == DataRowState.Modified)
			{
				object oldTaxDocNo = null;
				object oldVoid = null;
				if ((masterRow[CANCELLED_COL].ToString() == "F") && (masterRow[CANCELLED_COL, DataRowVersion.Original].ToString() == "F")) 
				{
					if ((masterRow[TAXDOCNO_COL, DataRowVersion.Original].ToString().Length > 0) 
						&& (masterRow[TAXDOCNO_COL, DataRowVersion.Original].ToString() != "<<New>>")
						&& (masterRow[TAXDOCNO_COL, DataRowVersion.Original].ToString() != masterRow[TAXDOCNO_COL].ToString()))
					{
						// Release Original TaxDocNo
						oldTaxDocNo = masterRow[TAXDOCNO_COL, DataRowVersion.Original];
						oldVoid = "T";
					}
				}
				else if ((masterRow[CANCELLED_COL, DataRowVersion.Original].ToString() == "T") 
					&& (masterRow[CANCELLED_COL].ToString() == "F"))
				{
					if (masterRow[TAXDOCNO_COL].ToString().Length > 0
						&& (masterRow[TAXDOCNO_COL].ToString() != "<<New>>"))
					{
						DataRow taxNoRow = newDBSetting.GetFirstDataRow("SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?"
							, masterRow[TAXDOCNO_COL]);
						if (taxNoRow!=null)
						{
							if ((taxNoRow["UseInDocKey"].ToString() == masterRow["DocKey"].ToString())
							    && (taxNoRow["Void"].ToString() == "T"))
							{
								// Reclaim Original TaxDocNo
								oldTaxDocNo = masterRow[TAXDOCNO_COL];
								oldVoid = "F";
							}
							else
							{
								throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableUncancel));	
							}
						}
						else
						{
							throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableUncancel));	
						}
					}
				}
				else if ((masterRow[CANCELLED_COL, DataRowVersion.Original].ToString() == "F") 
					&& (masterRow[CANCELLED_COL].ToString() == "T")
					&& masterRow[TAXDOCNO_COL].ToString().Length > 0
					&& (masterRow[TAXDOCNO_COL].ToString() != "<<New>>"))
				{
					DataRow taxNoRow = newDBSetting.GetFirstDataRow("SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?"
						, masterRow[TAXDOCNO_COL]);
					if (taxNoRow!=null)
					{
						if ((taxNoRow["UseInDocKey"].ToString() == masterRow["DocKey"].ToString())
							&& (taxNoRow["Void"].ToString() == "F"))
						{
							// Release Original TaxDocNo
							oldTaxDocNo = masterRow[TAXDOCNO_COL];
							oldVoid = "T";
						}
						else
						{
							throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableCancel));	
						}
					}
					else
					{
						throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableCancel));	
					}
				}
				// The chosen number's Void flag is set under the same UPDLOCK, ROWLOCK read used
				// for claiming.
				if (oldTaxDocNo != null)
				{
					SqlDataAdapter taxDocNoDtlAdapter = new SqlDataAdapter(
						newDBSetting.CreateCommand(
						"SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?", oldTaxDocNo.ToString()));

					DataTable taxDocNoDtlTable = new DataTable();
					taxDocNoDtlAdapter.Fill(taxDocNoDtlTable);
					DataRow taxDocNoDtlRow = taxDocNoDtlTable.Rows[0];
					taxDocNoDtlRow.BeginEdit();
					taxDocNoDtlRow["Void"] = oldVoid;
					taxDocNoDtlRow.EndEdit();
					new SqlCommandBuilder(taxDocNoDtlAdapter);
					taxDocNoDtlAdapter.Update(taxDocNoDtlTable);
				}
			}
		}

		/// <summary>
		/// Voids the number but leaves UseInDocKey in place. That is what lets SaveTaxDocumentNo
		/// reclaim it on uncancel, since it requires the link to this DocKey with Void 'T'.
		/// </summary>
		protected void RemoveTaxDocumentNo(string taxDocNo, DBSetting newDBSetting)
		{
			if ((taxDocNo.Length > 0) && (taxDocNo != "<<New>>"))
			{
				// Release Original TaxDocNo
				newDBSetting.ExecuteNonQuery("UPDATE TaxDocNoDtl SET Void = 'T' WHERE Number=?", taxDocNo);
			}
		}

		/// <summary>
		/// Cancels an ARCN. Every knock-off row in a copy of the data is deleted and KNOCKOFFAMT is
		/// set to 0. UpdateKnockOff then reverses them on the loaded documents, and the documents
		/// and knock-off tables are written with the header under one transaction. The checks
		/// before the transaction match SaveARCN's revalue, currency, tax-audit and
		/// transaction-count checks.
		/// </summary>
		private void DoCancelARCN(ARCNEntity aCN, String userID)
		{
			if (aCN.ARCNTable.Rows[0]["RevalueRate"] != DBNull.Value)
			{
				throw new AppException(Localizer.GetString(ARCNString.UnableCancelARCNRevalued));
			}
			foreach (DataRow row in aCN.ARCNKnockOffTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["Revalue"]))
				{
					throw new AppException(Localizer.GetString(ARCNString.UnableCancelARCNRevalued));
				}
			}

			CheckCurrencyRate(aCN, myDBSetting);

			TaxTransAudit audit = GetTaxTrans(aCN.Data, myDBSetting).GetTaxTransAudit();
			DataTable taxTransAuditTable = audit.TaxTransAuditDtlTable;
			TaxTransSeverity severity = audit.TaxTransSeverity;
			if (taxTransAuditTable != null && taxTransAuditTable.Rows.Count > 0)
			{
				if (!DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditTable, severity))
				{
					throw new AbortException();
				}
			}

			TransactionControl.CheckTransactionCount(myDBSetting);
			TransactionControl.DisableTransactionCounter();
			DBSetting dbSetting = myDBSetting.StartTransaction();
			
			try
			{
				DataSet documents = GetDocuments(aCN, dbSetting);
				ARCNBeforeSaveEventArgs beforeCancelArgs = new ARCNBeforeSaveEventArgs(aCN, dbSetting);
				// BeforeCancel is the only script hook this path runs; it uses the same args type
				// as BeforeSave and is honoured the same way.
				aCN.ScriptObject.RunMethod("BeforeCancel", new Type[]{beforeCancelArgs.GetType()}, new object[]{beforeCancelArgs});
				if(beforeCancelArgs.ErrorMessage != null && beforeCancelArgs.ErrorMessage.Length > 0){
					throw new StandardApplicationException(beforeCancelArgs.ErrorMessage);
				}
				if(beforeCancelArgs.myAbort){
					throw new StandardApplicationException("");
				}

				DataSet newArcnCN = aCN.Data.Copy();
				// Deleting the copy's knock-off rows is what makes UpdateKnockOff remove their
				// amounts. The header's knock-off amount is set to 0 to match.
				foreach (DataRow row in newArcnCN.Tables[ARCNKNOCKOFF_TABLE].Rows)
				{
					row.Delete();
				}

				newArcnCN.Tables[ARCN_TABLE].Rows[0][KNOCKOFFAMT_COL] = 0;
				this.UpdateKnockOff(newArcnCN, documents, userID, dbSetting, false);
				this.EndUpdate(newArcnCN, userID, aCN.DocNoFormat, dbSetting, false);
				// Under tax document number management the number is voided here and keeps its
				// DocKey link, so a later uncancel can reclaim it.
				if ((DBRegistry.Create(dbSetting).GetBoolean(new EnableTaxDocumentNumberManagement())) && (newArcnCN.Tables[0].Rows[0][SOURCETYPE_COL].ToString().Length == 0))
				{
					RemoveTaxDocumentNo(newArcnCN.Tables[ARCN_TABLE].Rows[0][TAXDOCNO_COL].ToString(), dbSetting);
				}
				this.CheckIntegrity(newArcnCN, documents, dbSetting);
				PostAuditLog(newArcnCN, dbSetting);
				this.PostGL(newArcnCN, documents, userID, dbSetting, true);
				PostTaxTrans(newArcnCN, dbSetting);
				PostJournal(newArcnCN, documents, userID, dbSetting);
				CheckKnockOffDocBadDebt(newArcnCN, dbSetting);
				
				SqlCommand invoiceCommand = dbSetting.CreateCommand(SAVEARINVOICE_SQL);
				SqlCommand invoiceDtlCommand = dbSetting.CreateCommand(SAVEARINVOICEDTL_SQL);
				SqlCommand dnCommand = dbSetting.CreateCommand(SAVEARDN_SQL);
				SqlCommand dnDtlCommand = dbSetting.CreateCommand(SAVEARDNDTL_SQL);
				SqlCommand arCNDetail = dbSetting.CreateCommand(SAVEARCNKNOCKOFFDETAIL_SQL);
				SqlCommand arCN = dbSetting.CreateCommand(SAVEARCNKNOCKOFF_SQL);
				SqlCommand commandARCN = dbSetting.CreateCommand(SAVEARCN_SQL);
				
				SqlDataAdapter invoiceAdapter = new SqlDataAdapter(invoiceCommand);
				SqlDataAdapter invoiceDtlAdapter = new SqlDataAdapter(invoiceDtlCommand);
				SqlDataAdapter dnAdapter = new SqlDataAdapter(dnCommand);
				SqlDataAdapter dnDtlAdapter = new SqlDataAdapter(dnDtlCommand);
				SqlDataAdapter arCNDtlDataAdapter = new SqlDataAdapter(arCNDetail);
				SqlDataAdapter arCNDataAdapter = new SqlDataAdapter(arCN);
				SqlDataAdapter arCNMasterDataAdapter = new SqlDataAdapter(commandARCN);

				new SqlCommandBuilder(invoiceAdapter);
				new SqlCommandBuilder(invoiceDtlAdapter);
				new SqlCommandBuilder(dnAdapter);
				new SqlCommandBuilder(dnDtlAdapter);
				new SqlCommandBuilder(arCNDtlDataAdapter);
				new SqlCommandBuilder(arCNDataAdapter);
				new SqlCommandBuilder(arCNMasterDataAdapter);

				// Documents are written first, then knock-off details, knock-offs and the header.
				// Children are deleted before the rows they belong to. ARCNDTL lines are not
				// written on this path.
				invoiceAdapter.Update(documents, ARINVOICE_TABLE);
				invoiceDtlAdapter.Update(documents, ARINVOICEDTL_TABLE);
				dnAdapter.Update(documents, ARDN_TABLE);
				dnDtlAdapter.Update(documents, ARDNDTL_TABLE);
				arCNDtlDataAdapter.Update(newArcnCN, ARCNKNOCKOFFDETAIL_TABLE);
		        arCNDataAdapter.Update(newArcnCN,ARCNKNOCKOFF_TABLE);
				arCNMasterDataAdapter.Update(newArcnCN, ARCN_TABLE);
				
				TempDocument.Create(dbSetting).Delete(aCN.DocKey);

				dbSetting.Commit();
				// After Commit, the entity takes the merged header and loses all knock-off rows,
				// matching the deleted rows just written. AcceptChanges then clears the pending
				// state.
				aCN.Data.Merge(newArcnCN);
				aCN.Data.Tables[ARCNKNOCKOFF_TABLE].Rows.Clear();
				aCN.Data.Tables[ARCNKNOCKOFFDETAIL_TABLE].Rows.Clear();
				aCN.Data.AcceptChanges();
			}
			catch(SqlException sex)
			{
				DataError.HandleSqlException(sex);
			}
			finally
			{
				dbSetting.EndTransaction();
				TransactionControl.EnableTransactionCounter();
			}
			if (!aCN.IsPastCN && !aCN.IsYTDCN)
			{
				TransactionControl.IncTransactionCount(myDBSetting);
			}
		}

		/// <summary>
		/// The public delete keeps the ARPayment reference check switched on.
		/// </summary>
		public override void DeleteARCN(long docKey, String userID)
		{
			DeleteARCN(docKey, userID, true);
		}

		/// <summary>
		/// Deletes an ARCN reloaded from the database by DocKey, not the caller's entity. It
		/// refuses when the document is revalued or has a RefundAmt above 0. It also refuses when,
		/// with checkDiscountCN and outside year-end closing, an ARPayment refers to it, or when a
		/// GST-on-payment JE exists.
		/// </summary>
		internal override void DeleteARCN(long docKey, string userID, bool checkDiscountCN)
		{
			ARCNEntity cn = GetARCN(docKey);
			myFiscalYear.CheckTransactionDate(cn.DocDate, ARCN_TABLE, myDBSetting);

			String taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
			if (taxBaseCurrencyCode.Length == 0) { taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode; }
			if (taxBaseCurrencyCode == "MYR")
			{
				DBDateTime taxDate = cn.TaxDate;
				if (taxDate.HasValue)
				{
					myFiscalYear.CheckTransactionDate((DateTime)cn.TaxDate, ARCN_TABLE, myDBSetting, false);
				}
			}

			if (cn.ARCNTable.Rows[0]["RevalueRate"] != DBNull.Value)
			{
				throw new AppException(Localizer.GetString(ARCNString.UnableDeleteARCNRevalued));
			}

			foreach (DataRow row in cn.ARCNKnockOffTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row["Revalue"]))
				{
					throw new AppException(Localizer.GetString(ARCNString.UnableDeleteARCNRevalued));
				}
			}

			if (cn.RefundAmt > 0)
			{
				throw new AppException(Localizer.GetString(ARCNString.UnableDeleteCNHasRefundAmt));
			}

			if (checkDiscountCN && !YearEndClosing)
			{
				// Count(*) comes back as an int, so the cast holds for this query.
				if ((int)myDBSetting.ExecuteScalar("SELECT Count(*) FROM ARPayment WHERE ReferCNDocKey=?", cn.DocKey) > 0)
				{
					throw new AppException(Localizer.GetString(ARCNString.ErrorMsg_NotAllowToDeleteDocFromARPayment));
				}
			}

			if (IsGSTOnPayment(docKey))
			{
				throw new GSTOnPaymentNotAllowToDeleteException();
			}

			// Removal needs the same tax-audit confirmation as save and cancel, built from the tax
			// transactions being removed.
			TaxTransAudit audit = GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
			DataTable taxTransAuditTable = audit.TaxTransAuditDtlTable;
			TaxTransSeverity severity = audit.TaxTransSeverity;
			if (taxTransAuditTable != null && taxTransAuditTable.Rows.Count > 0)
			{
				if (!DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditTable, severity))
				{
					throw new AbortException();
				}
			}

			// ds and newArcnCN both refer to cn.Data itself; no copy is made, so the deletions
			// below land on the loaded entity directly.
			DataSet ds = cn.Data;
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				DataSet documents = GetDocuments(cn, dbSetting);
				ARCNBeforeDeleteEventArgs beforeDeleteArgs = new ARCNBeforeDeleteEventArgs(cn, dbSetting);
				cn.ScriptObject.RunMethod("BeforeDelete", new Type[]{beforeDeleteArgs.GetType()}, new object[]{beforeDeleteArgs});
				if(beforeDeleteArgs.ErrorMessage != null && beforeDeleteArgs.ErrorMessage.Length > 0){
					throw new StandardApplicationException(beforeDeleteArgs.ErrorMessage);
				}
				if(beforeDeleteArgs.myAbort){
					throw new AppException();
				}

				// PostGLTrxIDTrash runs before any row is deleted, so it still sees the live
				// header.
				PostGLTrxIDTrash(ds, dbSetting);
				if ((DBRegistry.Create(dbSetting).GetBoolean(new EnableTaxDocumentNumberManagement())) && (ds.Tables[0].Rows[0][SOURCETYPE_COL].ToString().Length == 0))
				{
					RemoveTaxDocumentNo(cn.ARCNTable.Rows[0][TAXDOCNO_COL].ToString(), dbSetting);
				}

				// Knock-off rows are deleted before UpdateKnockOff so their amounts come off the
				// documents. The header and lines are deleted only afterwards.
				foreach (DataRow row in cn.ARCNKnockOffTable.Rows)
				{
					row.Delete();
				}

				DataSet newArcnCN = cn.Data;
				UpdateKnockOff(newArcnCN, documents, userID, dbSetting, false);
				cn.ARCNTable.Rows[0].Delete();
				foreach (DataRow rowDtl in cn.ARCNDTLTable.Rows)
				{
					rowDtl.Delete();
				}

				// Audit log, GL, tax and journal postings see the data with every row marked
				// deleted.
				PostAuditLog(ds, dbSetting);
				PostGL(newArcnCN, documents, userID, dbSetting, true);
				PostTaxTrans(ds, dbSetting);
				PostJournal(newArcnCN, documents, userID, dbSetting);
				CheckKnockOffDocBadDebt(newArcnCN, dbSetting);
				SqlCommand invoiceCommand = dbSetting.CreateCommand(SAVEARINVOICE_SQL);
				SqlCommand invoiceDtlCommand = dbSetting.CreateCommand(SAVEARINVOICEDTL_SQL);
				SqlCommand dnCommand = dbSetting.CreateCommand(SAVEARDN_SQL);
				SqlCommand dnDtlCommand = dbSetting.CreateCommand(SAVEARDNDTL_SQL);
				SqlCommand arCNDetail = dbSetting.CreateCommand(SAVEARCNKNOCKOFFDETAIL_SQL);
				SqlCommand arCN = dbSetting.CreateCommand(SAVEARCNKNOCKOFF_SQL);
				SqlCommand arCNDtl = dbSetting.CreateCommand(SAVEARCNDTL_SQL);
				SqlCommand commandARCN = dbSetting.CreateCommand(SAVEARCN_SQL);
				
				SqlDataAdapter invoiceAdapter = new SqlDataAdapter(invoiceCommand);
				SqlDataAdapter invoiceDtlAdapter = new SqlDataAdapter(invoiceDtlCommand);
				SqlDataAdapter dnAdapter = new SqlDataAdapter(dnCommand);
				SqlDataAdapter dnDtlAdapter = new SqlDataAdapter(dnDtlCommand);
				SqlDataAdapter arCNDetailDataAdapter = new SqlDataAdapter(arCNDetail);
				SqlDataAdapter arCNDataAdapter = new SqlDataAdapter(arCN);
				SqlDataAdapter arCNDtlDataAdapter = new SqlDataAdapter(arCNDtl);			
				SqlDataAdapter arCNDataMasterAdapter = new SqlDataAdapter(commandARCN);

				new SqlCommandBuilder(invoiceAdapter);
				new SqlCommandBuilder(invoiceDtlAdapter);
				new SqlCommandBuilder(dnAdapter);
				new SqlCommandBuilder(dnDtlAdapter);
				new SqlCommandBuilder(arCNDetailDataAdapter);
				new SqlCommandBuilder(arCNDataAdapter);
				new SqlCommandBuilder(arCNDtlDataAdapter);
				new SqlCommandBuilder(arCNDataMasterAdapter);
							
				// Documents are written first, then knock-off details, knock-offs, lines and
				// finally the header, so child rows go before the header they belong to.
				invoiceAdapter.Update(documents, ARINVOICE_TABLE);
				invoiceDtlAdapter.Update(documents, ARINVOICEDTL_TABLE);
				dnAdapter.Update(documents, ARDN_TABLE);
				dnDtlAdapter.Update(documents, ARDNDTL_TABLE);
				arCNDetailDataAdapter.Update(newArcnCN, ARCNKNOCKOFFDETAIL_TABLE);
				arCNDataAdapter.Update(newArcnCN, ARCNKNOCKOFF_TABLE);
				arCNDtlDataAdapter.Update(newArcnCN, ARCNDTL_TABLE);
				arCNDataMasterAdapter.Update(newArcnCN, ARCN_TABLE);

				TempDocument.Create(dbSetting).Delete(docKey);

				dbSetting.Commit();

				ARCNEventArgs ea = new ARCNEventArgs(cn, myDBSetting);
				// AfterDelete runs only after Commit and uses myDBSetting, since the transaction
				// is over.
				cn.ScriptObject.RunMethod("AfterDelete", new Type[]{ea.GetType()}, new object[]{ea});
			}
			catch(SqlException sex)
			{
				DataError.HandleSqlException(sex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
		}

		#region LoadData

		/// <summary>
		/// Returns the requested columns of every ARCN row visible to the user, with the debtor's
		/// CompanyName joined in through the subquery aliased ARCN. An empty column list returns
		/// null.
		/// </summary>
		public override DataTable LoadARCNData(String[] columns, SearchCriteria criteria)
		{
			if(columns.Length == 0){ return null; }
	
            StringBuilder cols = new StringBuilder();
			for(int i=0;i<columns.Length;i++){
				cols.Append(columns[i]);
				if(i!=columns.Length-1){
					cols.Append(", ");
				}
			}
			String sql = "SELECT "+cols.ToString()
                        + " FROM (SELECT A.*,B.CompanyName FROM ARCN A,Debtor B WHERE A.DebtorCode=B.AccNo) AS ARCN";
			
			// Uses its own SqlConnection outside any DBSetting transaction; finally closes it if
			// an exception left it open.
			SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
			try{
				SqlCommand command = new SqlCommand();
				command.Connection = connection;

                string criteriaInSQL = "";
                if (criteria != null)
                {
                    // BuildSQL gets the command so the search values can be bound as its
                    // parameters.
                    criteriaInSQL = criteria.BuildSQL(command);
                    if (criteriaInSQL.Length > 0)
                    {
                        sql += " WHERE " + criteriaInSQL;
                    }
                }

                string filteredSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, ARCN_TABLE);
                // The user filter joins the criteria with AND, or starts the WHERE clause itself.
                // For example, criteria "X=@p" and filter "Y" give "WHERE X=@p AND Y".
                if (criteriaInSQL.Length == 0 && filteredSQL.Length > 0)
                {
                    sql += " WHERE " + filteredSQL;
                }
                else if (filteredSQL.Length > 0)
                {
                    sql += " AND " + filteredSQL;
                }

				command.CommandText = sql;
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				
				DataTable arcnTable = new DataTable(ARCN_TABLE);
				connection.Open();
				adapter.Fill(arcnTable);
				connection.Close();
				// DocKey becomes the primary key, so the caller's column list is expected to
				// include DocKey.
				arcnTable.PrimaryKey = new DataColumn[]{arcnTable.Columns["DocKey"]};

				return arcnTable;
			}
			catch(SqlException sex){
				DataError.HandleSqlException(sex);
			}
			finally{
				if(connection.State == ConnectionState.Open){
					try{ connection.Close(); }catch(Exception){}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns ARCN headers joined to their ARCNDTL lines. The LEFT OUTER JOIN keeps headers
		/// without lines, with their detail columns null. Columns starting with "UDF_" are
		/// qualified with masterPrefix so the header's UDF column is the one taken.
		/// </summary>
		public override DataTable LoadARCNMasterDetailData(String[] columns, String masterPrefix, String detailPrefix, SearchCriteria criteria)
		{
			if(columns.Length == 0){ return null; }
	
            StringBuilder cols = new StringBuilder();
			bool hasDtlKey = false;
			bool hasMasterDocKey = false;
			string masterDocKeyCol = masterPrefix+".DocKey";
			for(int i=0;i<columns.Length;i++){
				if (columns[i].StartsWith("UDF_"))
				{
					cols.Append(String.Format("{0}.{1}", masterPrefix, columns[i]));
				}
				else
					cols.Append(columns[i]);
				
				if(i!=columns.Length-1){
					cols.Append(", ");
				}
				// The primary key chosen below depends on which of "DtlKey" and masterPrefix +
				// ".DocKey" were requested.
				if (columns[i] == "DtlKey") hasDtlKey = true;
				else if(columns[i] == masterDocKeyCol) hasMasterDocKey = true;
			}
            String sql = "SELECT DISTINCT "+cols.ToString()
                        + " FROM (SELECT A.*,B.CompanyName FROM ARCN A,Debtor B WHERE A.DebtorCode=B."
                        + "AccNo) AS "+masterPrefix+" LEFT OUTER JOIN ARCNDTL "+detailPrefix+" ON "
                        +masterPrefix+".DocKey = "+detailPrefix+".DocKey";
			
			SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
			try{
				SqlCommand command = new SqlCommand();
				command.Connection = connection;

                string criteriaInSQL = "";
                if (criteria != null)
                {
                    criteriaInSQL = criteria.BuildSQL(command);
                    if (criteriaInSQL.Length > 0)
                    {
                        sql += " WHERE " + criteriaInSQL;
                    }
                }

                string filteredSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (criteriaInSQL.Length == 0 && filteredSQL.Length > 0)
                {
                    sql += " WHERE " + filteredSQL;
                }
                else if (filteredSQL.Length > 0)
                {
                    sql += " AND " + filteredSQL;
                }

				command.CommandText = sql;
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				DataTable arcnmasterDetailTable = new DataTable(ARCN_TABLE);
				connection.Open();
				adapter.Fill(arcnmasterDetailTable);
				connection.Close();
				
				if(hasDtlKey && hasMasterDocKey){
					//	因为可能有DtlKey=NULL的情况,所以要自己create一个unique的key
					foreach(DataRow row in arcnmasterDetailTable.Rows){
						if(row["DtlKey"] == DBNull.Value){
							row["DtlKey"] = -Convert.ToInt64(row["DocKey"]);
						}
					}
					arcnmasterDetailTable.AcceptChanges();
					arcnmasterDetailTable.PrimaryKey = new DataColumn[]{
						arcnmasterDetailTable.Columns["DtlKey"]};
				}else if(hasMasterDocKey){
					arcnmasterDetailTable.PrimaryKey = new DataColumn[]{
						arcnmasterDetailTable.Columns["DocKey"]};
				}
				
				return arcnmasterDetailTable;
			}
			catch(SqlException sex){
				DataError.HandleSqlException(sex);
			}
			finally{
				if(connection.State == ConnectionState.Open){
					try{ connection.Close(); }catch(Exception){}
				}
			}
			return null;
		}
	
		/// <summary>
		/// Lists the documents this ARCN's knock-offs settled, from ARInvoice and ARDN, with their
		/// totals, outstanding balance and knocked-off amount. Knock-off rows of any other type are
		/// left out.
		/// </summary>
		public override DataTable LoadPaidDocuments(long docKey)
		{
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				DataTable knockOffTable = new DataTable(ARCNKNOCKOFF_TABLE);
				SqlDataAdapter knockOffAdapter = new SqlDataAdapter(CreateCommand(dbSetting, LOADARCNKNOCKOFF_SQL, docKey));
				knockOffAdapter.Fill(knockOffTable);

				DataTable paidDocs = new DataTable("PaidDocuments");
				paidDocs.Columns.Add("Type", typeof(String));
				paidDocs.Columns.Add("DocDate", typeof(DateTime));
				paidDocs.Columns.Add("DocNo", typeof(String));
				paidDocs.Columns.Add("OrgAmt", typeof(decimal));
				paidDocs.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
				paidDocs.Columns.Add("PaidAmt", typeof(decimal));
				paidDocs.Columns.Add("DocKey", typeof(long));

				ArrayList ivKO = new ArrayList();
				ArrayList dnKO = new ArrayList();

				String ivKOTypeDesc = "RI";
				String dnKOTypeDesc = "RD";
				foreach (DataRow knockOffRow in knockOffTable.Rows)
				{
					String knockOffType = knockOffRow[KNOCKOFFDOCTYPE_COL].ToString();
					if (knockOffType == ivKOTypeDesc)
					{
						ivKO.Add(knockOffRow[KNOCKOFFDOCKEY_COL]);
					}
					else if (knockOffType == dnKOTypeDesc)
					{
						dnKO.Add(knockOffRow[KNOCKOFFDOCKEY_COL]);
					}
				}

				if (ivKO.Count > 0)
				{
					string sql = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding FROM ARInvoice WHERE DocKey IN (" + ArrayToString(ivKO) + ")";
					FillPaidDocumentRecord(paidDocs, knockOffTable, ivKOTypeDesc, sql, dbSetting);
				}

				if (dnKO.Count > 0)
				{
					string sql = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding FROM ARDN WHERE DocKey IN (" + ArrayToString(dnKO) + ")";
					FillPaidDocumentRecord(paidDocs, knockOffTable, dnKOTypeDesc, sql, dbSetting);
				}

				dbSetting.Commit();

				paidDocs.AcceptChanges();
				return paidDocs;
			}
			catch(SqlException sex)
			{
				DataError.HandleSqlException(sex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
			return null;
		}

		/// <summary>
		/// The document query's columns (DocKey, DocDate, DocNo, NetTotal, Outstanding) are copied
		/// by position into Type, DocDate, DocNo, OrgAmt, Outstanding and DocKey. PaidAmt is the
		/// Amount of the first knock-off row whose KnockOffDocKey matches, e.g. the filter
		/// "KnockOffDocKey=123".
		/// </summary>
		private void FillPaidDocumentRecord(DataTable output, DataTable knockOff, string docType, string sql, DBSetting dbSetting)
		{
			DataTable docTable = new DataTable();
			SqlDataAdapter adapter = new SqlDataAdapter(dbSetting.CreateCommand(sql));
			adapter.Fill(docTable);

			foreach (DataRow docRow in docTable.Rows)
			{
				DataRow newRow = output.NewRow();
				newRow[0] = docType;
				newRow[1] = docRow[1];
				newRow[2] = docRow[2];
				newRow[3] = docRow[3];
				newRow[4] = docRow[4];
				DataRow[] knockOffRows = knockOff.Select("KnockOffDocKey="+docRow[0]);
				newRow[5] = knockOffRows[0]["Amount"];
				newRow[6] = docRow[0];

				output.Rows.Add(newRow);
			}
		}

		/// <summary>
		/// True when an uncancelled JE with this DocKey exists.
		/// </summary>
		public override bool HasGSTPayments(long jeDocKey)
		{
			return (int)myDBSetting.ExecuteScalar("Select Count(*) From JE Where DocKey = ? AND Cancelled = 'F'", jeDocKey) > 0;
		}

		/// <summary>
		/// Gathers the reverse GST payments tied to one ARCN, tagging rows from the invoice, ARDN
		/// and refund queries as "RI", "RD" and "RF". All three reads share one transaction.
		/// </summary>
		public override DataTable LoadReverseGSTPayments(long docKey)
		{
			DBSetting newDBSetting = myDBSetting.StartTransaction();
			try
			{
				DataTable appliedPaymentTable = new DataTable("AppliedPayments");
				appliedPaymentTable.Columns.Add("AppliedDocType", typeof(String));
				appliedPaymentTable.Columns.Add("AppliedDocNo", typeof(String));
				appliedPaymentTable.Columns.Add("AppliedDocDate", typeof(DateTime));
				appliedPaymentTable.Columns.Add(XPAYMENTAMT_COL, typeof(decimal));
				appliedPaymentTable.Columns.Add("Status", typeof(String));
				appliedPaymentTable.Columns.Add("AppliedDocKey", typeof(long));
				appliedPaymentTable.Columns.Add("ReverseGSTPaymentDocKey", typeof(long));
				appliedPaymentTable.Columns.Add("ReverseGSTPaymentDocNo", typeof(String));

				FillReverseGSTPaymentRecord(appliedPaymentTable, "RI", LOADREVERSEGSTPAYMENTWITHKOIV_SQL, docKey, newDBSetting);
				FillReverseGSTPaymentRecord(appliedPaymentTable, "RD", LOADREVERSEGSTPAYMENTWITHKODN_SQL, docKey, newDBSetting);
				FillReverseGSTPaymentRecord(appliedPaymentTable, "RF", LOADREVERSEGSTPAYMENTWITHREFUND_SQL, docKey, newDBSetting);

				newDBSetting.Commit();

				appliedPaymentTable.AcceptChanges();
				return appliedPaymentTable;
			}
			catch (SqlException sex)
			{
				DataError.HandleSqlException(sex);
			}
			finally
			{
				newDBSetting.EndTransaction();
			}
			return null;
		}

		/// <summary>
		/// The query's seven columns are copied one position to the right, after the docType
		/// written to column 0. The output column order must match the SELECT order of the
		/// LOADREVERSEGSTPAYMENT queries.
		/// </summary>
		private void FillReverseGSTPaymentRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting)
		{
			DataTable appliedPaymentTable = new DataTable();
			SqlDataAdapter appliedPaymentAdapter = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));
			appliedPaymentAdapter.Fill(appliedPaymentTable);

			foreach (DataRow appliedPaymentRow in appliedPaymentTable.Rows)
			{
				DataRow newRow = output.NewRow();
				newRow[0] = docType;
				newRow[1] = appliedPaymentRow[0];
				newRow[2] = appliedPaymentRow[1];
				newRow[3] = appliedPaymentRow[2];
				newRow[4] = appliedPaymentRow[3];
				newRow[5] = appliedPaymentRow[4];
				newRow[6] = appliedPaymentRow[5];
				newRow[7] = appliedPaymentRow[6];

				output.Rows.Add(newRow);
			}
		}

		/// <summary>
		/// Returns the debtor's name and currency, a rate for that currency on docDate, and the
		/// debtor's uncancelled ARInvoice and ARDN documents. With tax base currency MYR the bank
		/// sell rate is used, otherwise the bank buy rate.
		/// </summary>
		public override ARCNDebtorData GetDebtorData(string accNo, DateTime docDate)
		{
			if (accNo == null) { throw new ArgumentNullException("accNo"); }
			if (accNo.Length == 0) { throw new ArgumentException("accNo cannot be empty", "accNo"); }

			DataRow debtorRow = myDBSetting.GetFirstDataRow(DEBTORDATA_SQL, new SqlParameter("@AccNo", accNo));
			if (debtorRow == null)
			{
				throw new ARCNRecordNotFoundException(Localizer.GetString(ARCNString.DebtorRecordNotFound, accNo));
			}

			String taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
			if (taxBaseCurrencyCode.Length == 0) { taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode; }
			String companyName = debtorRow[0].ToString();
			String currencyCode = debtorRow[1].ToString();
			decimal currencyRate = (taxBaseCurrencyCode == "MYR" ? CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellRate(currencyCode, docDate) 
				: CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankBuyRate(currencyCode, docDate));

			DataTable dt = new DataTable();
			dt.Columns.Add("Type", typeof(String));
			dt.Columns.Add("DocKey", typeof(long));
			dt.Columns.Add("DocNo", typeof(String));
			dt.Columns.Add("DocDate", typeof(DateTime));
			dt.Columns.Add("NetTotal", typeof(decimal));
			dt.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
			dt.Columns.Add(XDUEDATE_COL, typeof(DateTime));
			dt.Columns.Add("BadDebtType", typeof(String));

			FillRecord(dt, "RI", string.Format(LOADARINVOICE_SQL, "RI"), accNo);
			FillRecord(dt, "RD", string.Format(LOADARDN_SQL, "RD"), accNo);

			dt.AcceptChanges();

			return new ARCNDebtorData(companyName, currencyCode, currencyRate, dt);
		}

		/// <summary>
		/// Copies the first six query columns by position after the type column. BadDebtType
		/// becomes a localized ARBadDebtType string: NULL maps to entry 0, and a value such as 2
		/// maps to entry 2.
		/// </summary>
		private void FillRecord(DataTable output, String docType, string sql, string accNo)
		{
			DataTable tableTemp = myDBSetting.GetDataTable(sql, false, new SqlParameter("@AccNo", accNo));
			string[] enumString = Localizer.GetEnumStrings(typeof(ARBadDebtType));

			foreach (DataRow row in tableTemp.Rows)
			{
				DataRow newRow = output.NewRow();

				newRow[0] = docType;
				newRow[1] = row[0];
				newRow[2] = row[1];
				newRow[3] = row[2];
				newRow[4] = row[3];
				newRow[5] = row[4];
				newRow[6] = row[5];

				if (row[6] == System.DBNull.Value)
				{
					newRow[7] = enumString[0];
				}
				else
				{
					newRow[7] = enumString[(int)row[6]];
				}

				output.Rows.Add(newRow);
			}
		}

		/// <summary>
		/// Throws ARCNRecordNotFoundException when ExecuteScalar finds no debtor with this AccNo.
		/// </summary>
		protected override String GetDebtorCurrencyCode(String accNo)
		{
			if (accNo == null) { throw new ArgumentNullException("accNo"); }
			if (accNo.Length == 0) { throw new ArgumentException("accNo cannot be empty", "accNo"); }

			object debtorCurrencyCode = myDBSetting.ExecuteScalar(DEBTORCURRENCYCODE_SQL, new SqlParameter("@AccNo", accNo));
			if (debtorCurrencyCode == null)
			{
				throw new ARCNRecordNotFoundException(Localizer.GetString(ARCNString.DebtorRecordNotFound, accNo));
			}
			return debtorCurrencyCode.ToString();
		}

		/// <summary>
		/// Collects the knock-off detail rows that other documents hold against the invoice and
		/// ARDN lines this ARCN touches. These come from ARPaymentKnockOffDetail,
		/// ARCNKnockOffDetail and ARContraKnockOffDetail. Returns null when the ARCN has no live
		/// knock-off rows.
		/// </summary>
		protected override DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting)
		{
			DataTable knockOffTable = ds.Tables[ARCNKNOCKOFF_TABLE];
			ArrayList knockOffs = new ArrayList();
			foreach (DataRow row in knockOffTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					knockOffs.Add(row["KnockOffKey"]);
				}
			}

			if (knockOffs.Count == 0) { return null; }

			#region build ArrayList ivIDs
			DataTable ivDetailTable = documents.Tables[ARINVOICEDTL_TABLE];
			ArrayList ivIDs = new ArrayList();
			// Only document lines with a KnockOffAmount above 0 are used to filter the queries
			// below.
			foreach (DataRow row in ivDetailTable.Rows)
			{
				decimal amount = Convert.ToDecimal(row["KnockOffAmount"]);
				decimal netAmount = Convert.ToDecimal(row["NetAmount"]);
				if (amount > 0)
				{
					ivIDs.Add(row["DtlKey"]);
				}
			}
			#endregion

			#region build ArrayList dnIDs
			DataTable dnDetailTable = documents.Tables[ARDNDTL_TABLE];
			ArrayList dnIDs = new ArrayList();
			foreach (DataRow row in dnDetailTable.Rows)
			{
				decimal amount = Convert.ToDecimal(row["KnockOffAmount"]);
				decimal netAmount = Convert.ToDecimal(row["NetAmount"]);
				if (amount > 0)
				{
					dnIDs.Add(row["DtlKey"]);
				}
			}
			#endregion

			string appMtIVSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARPaymentKnockOffDetail ko, ARInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
			string appMtDNSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARPaymentKnockOffDetail ko, ARDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";
			// ARCN allocations whose KnockOffKey belongs to this ARCN's own live knock-offs are
			// left out, so only other ARCN allocations on those lines come back.
			string cNIVSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARCNKnockOffDetail ko, ARInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('"+this.ArrayToString(knockOffs)+"'))";
			string cNDNSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARCNKnockOffDetail ko, ARDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('"+this.ArrayToString(knockOffs)+"'))";
			string rFIVSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARContraKnockOffDetail ko, ARInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
			string rFDNSQL = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARContraKnockOffDetail ko, ARDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";

			// The line filters are added only when there are keys; the unfiltered queries are
			// never run, because the fills below use the same conditions.
			if (ivIDs.Count > 0)
			{
				string ivIDCriteria = " AND iv.DtlKey IN (SELECT ITEM FROM LIST ('"+this.ArrayToString(ivIDs)+"'))";

				appMtIVSQL += ivIDCriteria;
				cNIVSQL += ivIDCriteria;
				rFIVSQL += ivIDCriteria;
			}
			if (dnIDs.Count > 0)
			{
				string dnIDCriteria = " AND dn.DtlKey IN (SELECT ITEM FROM LIST ('"+this.ArrayToString(dnIDs)+"'))";

				appMtDNSQL += dnIDCriteria;
				cNDNSQL += dnIDCriteria;
				rFDNSQL += dnIDCriteria;
			}

			DataTable knockOffDetailTable = new DataTable(ARCNKNOCKOFFDETAIL_TABLE);

			DBSetting _dbSetting = dbSetting.StartTransaction();
			try
			{
				SqlCommand appMtIVCommand = _dbSetting.CreateCommand(appMtIVSQL);
				SqlCommand appMtDNCommand = _dbSetting.CreateCommand(appMtDNSQL);
				SqlCommand cNIVCommand = _dbSetting.CreateCommand(cNIVSQL);
				SqlCommand cNDNCommand = _dbSetting.CreateCommand(cNDNSQL);
				SqlCommand rFIVCommand = _dbSetting.CreateCommand(rFIVSQL);
				SqlCommand rFDNCommand = _dbSetting.CreateCommand(rFDNSQL);
		        // CommandTimeout is in seconds, so each of these reads may run up to 1000 seconds.
		        appMtIVCommand.CommandTimeout = appMtDNCommand.CommandTimeout = cNIVCommand.CommandTimeout =
	            cNDNCommand.CommandTimeout = rFIVCommand.CommandTimeout = 
                rFDNCommand.CommandTimeout = 1000;
                SqlDataAdapter appMtIVAdapter = new SqlDataAdapter(appMtIVCommand);
				SqlDataAdapter appMtDNAdapter = new SqlDataAdapter(appMtDNCommand);
				SqlDataAdapter cNIVAdapter = new SqlDataAdapter(cNIVCommand);
				SqlDataAdapter cNDNAdapter = new SqlDataAdapter(cNDNCommand);
				SqlDataAdapter rFIVAdapter = new SqlDataAdapter(rFIVCommand);
				SqlDataAdapter rFDNAdapter = new SqlDataAdapter(rFDNCommand);

				// All fills append into one table; each query returns the same four columns:
				// KnockOffKey, KnockOffDtlKey, LocalInvoiceAmt and Amount.
				if (ivIDs.Count > 0)
				{
					appMtIVAdapter.Fill(knockOffDetailTable);
					cNIVAdapter.Fill(knockOffDetailTable);
					rFIVAdapter.Fill(knockOffDetailTable);
				}
				if (dnIDs.Count > 0)
				{
					appMtDNAdapter.Fill(knockOffDetailTable);
					cNDNAdapter.Fill(knockOffDetailTable);
					rFDNAdapter.Fill(knockOffDetailTable);
				}
				_dbSetting.Commit();

				return knockOffDetailTable;
			}
			catch(SqlException sex)
			{
				DataError.HandleSqlException(sex);
			}
			finally
			{
				_dbSetting.EndTransaction();
			}
			return null;
		}

		protected override DataTable GetAccCurrency(DBSetting dbSetting)
		{
			DataTable accCurrencyTable = dbSetting.GetDataTable(GLMASTCURRENCY_SQL, true);
			// The table is renamed "GLMast" so callers can find it by that name.
			accCurrencyTable.TableName = "GLMast";

			return accCurrencyTable;
		}

		/// <summary>
		/// Returns the FC gain and loss accounts and journal type of the debtor's currency. A
		/// debtor with no matching Currency row raises ARCNRecordNotFoundException.
		/// </summary>
		protected override void GetGainLossAccData(string accNo, out string gainAccount, out string lossAccount, out string gainLossJournalType)
		{
			DataRow gainLossAccRow = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA_SQL, new SqlParameter("@AccNo", accNo));
			if (gainLossAccRow == null)
			{
				throw new ARCNRecordNotFoundException(Localizer.GetString(ARCNString.DebtorCurrencyRecordNotFound, accNo));
			}
			gainAccount = gainLossAccRow["FCGainAccount"].ToString();
			lossAccount = gainLossAccRow["FCLossAccount"].ToString();
			gainLossJournalType = gainLossAccRow["GainLossJournalType"].ToString();
		}

		protected override String GetDebtorCompanyName(String accNo)
		{
			if (accNo == null) { throw new ArgumentNullException("accNo"); }
			if (accNo.Length == 0) { throw new ArgumentException("accNo cannot be empty", "accNo"); }

			object debtorName = myDBSetting.ExecuteScalar(DEBTORNAME_SQL, new SqlParameter("@AccNo", accNo));
			if (debtorName == null)
			{
				throw new ARCNRecordNotFoundException(Localizer.GetString(ARCNString.DebtorRecordNotFound, accNo));
			}
			return debtorName.ToString();
		}
		#endregion

		#region Wrapper
		/// <summary>
		/// An unknown DocNo gives DocKey 0, which GetARCN rejects with ARCNRecordNotFoundException
		/// unless an ARCN has DocKey 0.
		/// </summary>
		public override ARCNEntity GetARCN(String docNo)
		{
			return GetARCN(GetDocKey(docNo));
		}

		public override void DeleteARCN(String docNo, String userID)
		{
			// Resolves the DocNo the same way, then goes through the public delete with the
			// ARPayment check on.
			DeleteARCN(GetDocKey(docNo), userID);
		}

		/// <summary>
		/// Builds the GL transaction straight from the entity's own data set, with no copy, no user
		/// ID and no explicit transaction, using false where the save paths pass true.
		/// </summary>
		public override GLTrans GetGLTrans(ARCNEntity cn)
		{
			DataSet documents = GetDocuments(cn, myDBSetting);
			return this.PostGL(cn.Data, documents, null, myDBSetting, false);
		}
		#endregion

		/// <summary>
		/// Returns false only when the debtor is found and its IsActive is 'F'; an AccNo with no
		/// Debtor row passes. The debtor is looked up only for a new header or a changed
		/// DebtorCode.
		/// </summary>
		private bool CheckInactiveAccNo(ARCNEntity aCN)
		{
			if (aCN.ARCNTable != null)
			{
				// The Added test comes first, so the Original version is never read for a new row,
				// which has none.
				if (aCN.ARCNTable.Rows[0].RowState == DataRowState.Added 
					|| (!aCN.ARCNTable.Rows[0]["DebtorCode", DataRowVersion.Original].Equals(aCN.ARCNTable.Rows[0]["DebtorCode", DataRowVersion.Current])))
				{
					object isActive = myDBSetting.ExecuteScalar("Select IsActive From Debtor Where AccNo=?", aCN.DebtorCode);
					if (isActive != null && isActive.ToString() == "F")
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// During year-end closing it reports no GST payment, so deletion is not blocked. Otherwise
		/// it counts uncancelled JE rows whose DocKey is the ARCN's GSTJEDocKey.
		/// </summary>
		private bool IsGSTOnPayment(long docKey)
		{
			if (YearEndClosing) return false;
			return (int)myDBSetting.ExecuteScalar("Select Count(*) From JE Where JE.DocKey=(Select ARCN.GSTJEDocKey From ARCN Where ARCN.DocKey = ?)  AND JE.Cancelled = 'F'", docKey) > 0;
		}

		/// <summary>
		/// An unknown tax type defaults to Supply; a found SupplyPurchase of "S" means Supply and
		/// any other value means Purchase.
		/// </summary>
		public override TaxSupplyPurchase GetTaxTypeSupplyPurchase(string taxCode)
		{
			TaxSupplyPurchase result = TaxSupplyPurchase.Supply;
			object supplyPurchase = myDBSetting.ExecuteScalar("Select SupplyPurchase From TaxType Where TaxType = ?", taxCode);
			if (supplyPurchase != null)
			{
				if (supplyPurchase.ToString() == "S")
				{
					result = TaxSupplyPurchase.Supply;
				}
				else
				{
					result = TaxSupplyPurchase.Purchase;
				}
			}
			return result;
		}
	}
}
