/*
 * Produces a DataSet that summarises each bank account tied to a payment method. For each account
 * it holds the overdraft limit, the ledger balance up to an end date, and the totals of cheques
 * issued and received dated after that date. It derives an available and a future balance from
 * these and adds detail tables of the individual cheques, related to the summary. Create returns
 * the SQL Server subclass, which fills the virtual query hooks; the base hooks are empty. Inquire
 * runs the steps in a fixed order, because each step reads the columns or tables that earlier ones
 * created.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.BankBook2
{
	public class BankBookManagerAnalysis2
	{
		protected DBSetting myDBSetting;
		protected DataSet myBankBookManagerAnalysis;
		protected DateTime myEndDate;
		
		public DataSet DsBankBookManagerAnalysis
		{
			get {return myBankBookManagerAnalysis;}
		}

		public const string BANKBOOKTABLENAME = "BankBookManagerAnalysis";
		public const string PDCHEQUERECEIVEDTABLENAME = "PDChequeReceived";
		public const string PDCHEQUEISSUEDTABLENAME = "PDChequeIssued";
		public const string PDCHEQUEISSUEDDETAILTABLENAME = "PDChequeIssuedDetail";
		public const string PDCHEQUERECEIVEDDETAILTABLENAME = "PDChequeReceivedDetail";

		/// <summary>
		/// The constructor is protected, so instances come only from Create or a subclass.
		/// </summary>
		protected BankBookManagerAnalysis2()
		{
		}

		/// <summary>
		/// MSSQL is the only server type that yields an instance. The DBSetting is assigned after
		/// construction because the subclass constructor takes no arguments.
		/// </summary>
		public static BankBookManagerAnalysis2 Create(DBSetting aDBSetting)
		{
			BankBookManagerAnalysis2 result = null;

			if (aDBSetting.ServerType == DBServerType.MSSQL)
				result = new BankBookManagerAnalysisSQL2();
			else
				aDBSetting.ThrowServerTypeNotSupportedException();
			result.myDBSetting = aDBSetting;
			return result;
		}

		/// <summary>
		/// Each call replaces the whole DataSet, so results from an earlier call are discarded, and
		/// DsBankBookManagerAnalysis is null until the first call.
		/// </summary>
		public void Inquire(DateTime endDate)
		{
			this.myBankBookManagerAnalysis = new DataSet(BANKBOOKTABLENAME);
			this.myEndDate = endDate;

			// This step must come first, since every later step indexes the
			// BankBookManagerAnalysis table and adds columns to it.
			this.QueryBankBookManagerAnalysis();			
			this.LedgerBalance();
			this.PDChequeIssued();
			this.PDChequeReceived();
			this.CalculateBalance();
			
			this.QueryPDChequeIssuedDetail();
			this.QueryPDChequeReceivedDetail();

			DataColumn colBankAccount = this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns["BankAccount"];
			DataColumn colBankAccountChildIssueCheque = this.myBankBookManagerAnalysis.Tables[PDCHEQUEISSUEDDETAILTABLENAME].Columns["BankAccount"];			
			// The relation lets each summary row reach its cheque rows as children. The parent
			// BankAccount values are unique because the summary table is keyed on that column.
			this.myBankBookManagerAnalysis.Relations.Add(PDCHEQUEISSUEDDETAILTABLENAME, colBankAccount, colBankAccountChildIssueCheque);

			DataColumn colBankAccount1 = this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns["BankAccount"];
			DataColumn colBankAccountChildReceiveCheque = this.myBankBookManagerAnalysis.Tables[PDCHEQUERECEIVEDDETAILTABLENAME].Columns["BankAccount"];			
			this.myBankBookManagerAnalysis.Relations.Add(PDCHEQUERECEIVEDDETAILTABLENAME, colBankAccount1, colBankAccountChildReceiveCheque);
		}

		protected virtual void QueryBankBookManagerAnalysis()
		{
		}

		protected virtual void QueryPDChequeIssued()
		{
		}
		
		protected virtual void QueryPDChequeReceived()
		{
		}
		protected virtual void QueryPDChequeIssuedDetail()
		{
		}
		
		protected virtual void QueryPDChequeReceivedDetail()
		{
		}

		/// <summary>
		/// Adds LedgerBal and fills it for each summary row from the bank account's up-to-date
		/// balance at the end date, using the Money's Value.
		/// </summary>
		private void LedgerBalance()
		{
			DataColumn colLedgerBalance = new DataColumn();
			colLedgerBalance.DataType = typeof(decimal);
			colLedgerBalance.AllowDBNull = true;
			colLedgerBalance.DefaultValue = 0;
			colLedgerBalance.Caption = "LedgerBal";
			colLedgerBalance.ColumnName = "LedgerBal";
			this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(colLedgerBalance);
			AccountBalance accBalance = AccountBalance.Create(this.myDBSetting);
			foreach (DataRow row in this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Rows)
			{
				decimal ledgerBal = accBalance.GetUpToDateBalance(row["BankAccount"].ToString(), this.myEndDate).Value;
				row["LedgerBal"] = ledgerBal;
			}
		}

		private void PDChequeIssued()
		{
			DataColumn colPDChequeIssued = new DataColumn();
			colPDChequeIssued.DataType = typeof(decimal);
			colPDChequeIssued.AllowDBNull = true;
			// The default of 0 keeps accounts with no matching cheques at zero, so the arithmetic
			// in CalculateBalance has a number to use.
			colPDChequeIssued.DefaultValue = 0;
			colPDChequeIssued.Caption = PDCHEQUEISSUEDTABLENAME;
			colPDChequeIssued.ColumnName = PDCHEQUEISSUEDTABLENAME;
			this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(colPDChequeIssued);
			
			// The query yields one total row per account. Each total is copied onto the summary
			// row with the same BankAccount; the column name matches the query's alias, so
			// dr[PDCHEQUEISSUEDTABLENAME] reads the sum.
			this.QueryPDChequeIssued();
			foreach (DataRow dr in this.myBankBookManagerAnalysis.Tables[PDCHEQUEISSUEDTABLENAME].Rows)
			{
				foreach (DataRow dr1 in this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Select(string.Format("BankAccount = '{0}'", StringHelper.ToSingleQuoteString(dr["BankAccount"].ToString()))))
				{
					dr1.BeginEdit();
					dr1[PDCHEQUEISSUEDTABLENAME] = dr[PDCHEQUEISSUEDTABLENAME];
					dr1.EndEdit();
				}
			}
		}

		private void PDChequeReceived()
		{
			
			DataColumn colPDChequeReceived = new DataColumn();
			colPDChequeReceived.DataType = typeof(decimal);
			colPDChequeReceived.AllowDBNull = true;
			colPDChequeReceived.DefaultValue = 0;
			colPDChequeReceived.Caption = PDCHEQUERECEIVEDTABLENAME;
			colPDChequeReceived.ColumnName = PDCHEQUERECEIVEDTABLENAME;
			this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(colPDChequeReceived);

			// This works the same way as the issued step, but for receipt totals.
			this.QueryPDChequeReceived();
			foreach (DataRow dr in this.myBankBookManagerAnalysis.Tables[PDCHEQUERECEIVEDTABLENAME].Rows)
			{
				foreach (DataRow dr1 in this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Select(string.Format("BankAccount = '{0}'", StringHelper.ToSingleQuoteString(dr["BankAccount"].ToString()))))
				{
					dr1.BeginEdit();
					dr1[PDCHEQUERECEIVEDTABLENAME] = dr[PDCHEQUERECEIVEDTABLENAME];
					dr1.EndEdit();
				}
			}
		}

		/// <summary>
		/// For example, with ODLimit 5000 and LedgerBal 1200, AvailableBal is 6200; with 800 issued
		/// and 300 received, FutureBal is 6200 - 800 + 300 = 5700.
		/// </summary>
		private void CalculateBalance()
		{
			DataColumn colAvailableBal = new DataColumn();
			colAvailableBal.DataType = typeof(decimal);
			colAvailableBal.AllowDBNull = true;
			colAvailableBal.DefaultValue = 0;
			colAvailableBal.Caption = "AvailableBal";
			colAvailableBal.ColumnName = "AvailableBal";
			this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(colAvailableBal);

			DataColumn colFuturnBalance = new DataColumn();
			colFuturnBalance.DataType = typeof(decimal);
			colFuturnBalance.AllowDBNull = true;
			colFuturnBalance.DefaultValue = 0;
			colFuturnBalance.Caption = "FutureBal";
			colFuturnBalance.ColumnName = "FutureBal";
			this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(colFuturnBalance);

			foreach (DataRow row in this.myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Rows)
			{
				row.BeginEdit();
				row["AvailableBal"] = CYDETOR.Data.Convert.ToDecimal(row["ODLimit"]) + CYDETOR.Data.Convert.ToDecimal(row["LedgerBal"]);
				// AvailableBal is read back from the same row after being written in this edit, so
				// the two assignments must stay in this order.
				row["FutureBal"] = CYDETOR.Data.Convert.ToDecimal(row["AvailableBal"]) - CYDETOR.Data.Convert.ToDecimal(row[PDCHEQUEISSUEDTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(row[PDCHEQUERECEIVEDTABLENAME]);
				row.EndEdit();
			}
		}	
	}

	/// <summary>
	/// The SQL Server implementation of the query hooks, each of which opens its own connection and
	/// fills one table of the shared DataSet.
	/// </summary>
	public class BankBookManagerAnalysisSQL2 : BankBookManagerAnalysis2
	{
		internal BankBookManagerAnalysisSQL2()
		{
		}

		/// <summary>
		/// The join returns one row per payment method, and several methods can share a bank
		/// account. The loop merges these rows: the first one for an account is kept, and later
		/// ones append their method name, so "CHQ" and "TT" on one account become "CHQ, TT".
		/// </summary>
		protected override void QueryBankBookManagerAnalysis()
		{
			SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();

			DataTable dtQueryBankBookManagerAnalysis = new DataTable();
			string sql = "SELECT A.PaymentMethod, A.BankAccount, A.ODLimit, B.Description, B.CurrencyCode " 						
							+ "FROM PaymentMethod A, GLMAST B "
							+ "WHERE A.BankAccount = B.AccNo ";
			
			try
			{
				conn.Open();
				cmd.CommandText = sql;
				cmd.Connection = conn;
				cmd.Parameters.AddWithValue("@EndDate", this.myEndDate);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(dtQueryBankBookManagerAnalysis);

				// Clone copies only the schema, so dtAW starts empty and takes the BankAccount key
				// before the merge.
				DataTable dtAW = dtQueryBankBookManagerAnalysis.Clone();
				dtAW.TableName = BANKBOOKTABLENAME;

				DataColumn[] columns = { dtAW.Columns["BankAccount"] };

				dtAW.PrimaryKey = columns;

				foreach (DataRow dr in dtQueryBankBookManagerAnalysis.Rows) 
				{
					DataRow find = dtAW.Rows.Find(dr["BankAccount"]);
										
					if (find == null)
					{
						dtAW.Rows.Add(dr.ItemArray);
					}
					else
					{
						find["PaymentMethod"] = find["PaymentMethod"] + ", " + dr["PaymentMethod"];
					}
				}

				this.myBankBookManagerAnalysis.Tables.Add(dtAW);
			}
			catch (SqlException sqlE)
			{
				DataError.HandleSqlException(sqlE);
			}
			finally
			{
				// The finally block closes and disposes the connection whether the fill succeeded
				// or the SqlException was handled.
				conn.Close();
				conn.Dispose();
			}
		}

		protected override void QueryPDChequeIssued()
		{
			SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			// Issued cheques are negative PaymentAmt values dated strictly after the end date.
			// Negating the sum gives a positive total, so -500 and -300 give 800, which
			// CalculateBalance subtracts.
			string sql = "SELECT AccNo AS BankAccount, -SUM(PaymentAmt) AS PDChequeIssued "
						+ "FROM BankTrans "
						+ "WHERE DocDate>@EndDate AND PaymentAmt<0 AND AccNo IN (SELECT BankAccount FROM PaymentMethod) "
						+ "GROUP BY AccNo ";
			
			try
			{
				conn.Open();
				cmd.CommandText = sql;
				cmd.Connection = conn;
				cmd.Parameters.AddWithValue("@EndDate", this.myEndDate);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// Filling the DataSet by name creates the PDChequeIssued table that PDChequeIssued
				// then reads.
				da.Fill(this.myBankBookManagerAnalysis, PDCHEQUEISSUEDTABLENAME);
			}
			catch (SqlException sqlE)
			{
				DataError.HandleSqlException(sqlE);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}

		protected override void QueryPDChequeReceived()
		{
			SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			// Received cheques are positive amounts after the end date, summed as stored.
			string sql = "SELECT AccNo AS BankAccount, SUM(PaymentAmt) AS PDChequeReceived "
						+ "FROM BankTrans "
						+ "WHERE DocDate>@EndDate AND PaymentAmt>0 AND AccNo IN (SELECT BankAccount FROM PaymentMethod) "
						+ "GROUP BY AccNo ";
			
			try
			{
				conn.Open();
				cmd.CommandText = sql;
				cmd.Connection = conn;
				cmd.Parameters.AddWithValue("@EndDate", this.myEndDate);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(this.myBankBookManagerAnalysis, PDCHEQUERECEIVEDTABLENAME);
			}
			catch (SqlException sqlE)
			{
				DataError.HandleSqlException(sqlE);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}

		protected override void QueryPDChequeIssuedDetail()
		{
			SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			// Returns one row per issued cheque with its amount negated, so the detail rows for an
			// account add up to its PDChequeIssued total.
			string sql = "Select AccNo AS BankAccount, SourceType, SourceKey, DocNo, DocDate, ChequeNo, "
							+ "FloatDay, Description, -PaymentAmt As PaymentAmt "
						+ "FROM BankTrans "
						+ "WHERE DocDate > @EndDate AND PaymentAmt < 0 AND AccNo IN (Select BankAccount FROM PaymentMethod) ";
			
			try
			{
				conn.Open();
				cmd.CommandText = sql;
				cmd.Connection = conn;
				cmd.Parameters.AddWithValue("@EndDate", this.myEndDate);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(this.myBankBookManagerAnalysis, PDCHEQUEISSUEDDETAILTABLENAME);
			}
			catch (SqlException sqlE)
			{
				DataError.HandleSqlException(sqlE);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}

		protected override void QueryPDChequeReceivedDetail()
		{
			SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			// Returns one row per received cheque with the amount as stored, matching the
			// PDChequeReceived total.
			string sql = "Select AccNo AS BankAccount, SourceType, SourceKey, DocNo, DocDate, ChequeNo, "
							+ "FloatDay, Description, PaymentAmt "
						+ "FROM BankTrans "
						+ "WHERE DocDate > @EndDate AND PaymentAmt > 0 AND AccNo IN (Select BankAccount FROM PaymentMethod) ";
			
			try
			{
				conn.Open();
				cmd.CommandText = sql;
				cmd.Connection = conn;
				cmd.Parameters.AddWithValue("@EndDate", this.myEndDate);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(this.myBankBookManagerAnalysis, PDCHEQUERECEIVEDDETAILTABLENAME);
			}
			catch (SqlException sqlE)
			{
				DataError.HandleSqlException(sqlE);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}
	}
}
