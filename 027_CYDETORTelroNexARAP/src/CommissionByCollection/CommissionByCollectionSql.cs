/*
 * Runs the SQL Server commission query: it builds one SELECT over invoice knock-offs and one over
 * debit-note knock-offs, joins them with UNION ALL, and fills the "Commission" table. It uses the
 * fields set by the base class's Inquire and the command that the caller has already loaded with
 * @FromDate, @ToDate and the filter parameters.
 */
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.CommissionByCollection
{
	public class CommissionByCollectionSql : CommissionByCollection
	{
		internal CommissionByCollectionSql()
		{}

		protected override void GetCommission()
		{
			// Picks the invoice date that age is measured from. The same column is used in the Age
			// output and in the commission tier lookup.
			string ageDateString;
			if (myUseDueDateToCalculateAge)
				ageDateString = "DueDate";
			else
				ageDateString = "DocDate";

			// The commission rate is the agent's smallest WithinDay tier that is at or above the
			// age: with tiers 30, 60 and 90 and an age of 45 days, the 60-day rate applies, and an
			// age above every tier finds no rate. Commission equals LocalTotal2 × local
			// knocked-off amount / LocalNetTotal × Percentage / 100, for example 900 × 500 / 1000
			// × 5 / 100 = 22.5. Documents with a zero LocalNetTotal give 0 instead of dividing by
			// zero.
			string searchSQL = 
				"SELECT " + ReportBuilderString() + 
				"i.SalesAgent, s.Description As AgentName, p.DocNo AS ORNo, p.DocDate AS ORDate, p.PaymentAmt AS ORAmount, p.LocalPaymentAmt AS LocalORAmount, " +
				"'IN' AS DocType, i.DocDate, i.DocNo, k.Amount AS Amount, (k.Amount*i.CurrencyRate) AS LocalAmount, " +
				"DateDiff(day,i." + ageDateString + ",p.DocDate) AS Age, c.Percentage AS Percentage, " +
                "CASE WHEN i.LocalNetTotal = 0 THEN 0 ELSE (k.Amount * i.CurrencyRate * i.LocalTax / i.LocalNetTotal) END AS LocalGSTAmount, " +
				"CASE WHEN i.LocalNetTotal = 0 THEN 0 ELSE ((i.LocalTotal2 * (k.Amount * i.CurrencyRate) / i.LocalNetTotal) * c.Percentage / 100) END AS Commission, " +
				mySortIDSQL + ", d.* " +
				"FROM ARPayment p " +
                "INNER JOIN  ARPaymentKnockOff k ON p.DocKey = k.DocKey " +
				"INNER JOIN ARInvoice i ON i.DocKey = k.KnockOffDocKey " +
				"LEFT OUTER JOIN SalesAgent s ON s.SalesAgent = i.SalesAgent " +
				"LEFT OUTER JOIN Commission c ON c.SalesAgent = i.SalesAgent AND c.WithinDay = " +
                "(SELECT min(w.WithinDay) FROM Commission w WHERE w.WithinDay >= " +
				"DateDiff(day,i." + ageDateString + ",p.DocDate) AND w.SalesAgent = i.SalesAgent) " +
				"LEFT OUTER JOIN vDebtor d ON d.DebtorCode = i.DebtorCode " +
				"WHERE p.DocDate>=@FromDate and p.DocDate <= @ToDate " +
                "AND p.Cancelled = 'F'";

            // Same columns in the same order as the invoice SELECT, with ARDN in the "i" alias and
            // 'DN' as DocType, so the UNION ALL lines up column for column.
            string searchSQLDN =
                "SELECT " + ReportBuilderString() +
                "i.SalesAgent, s.Description As AgentName, p.DocNo AS ORNo, p.DocDate AS ORDate, p.PaymentAmt AS ORAmount, p.LocalPaymentAmt AS LocalORAmount, " +
                "'DN' AS DocType, i.DocDate, i.DocNo, k.Amount AS Amount, (k.Amount*i.CurrencyRate) As LocalAmount, " +
                "DateDiff(day,i." + ageDateString + ",p.DocDate) AS Age, c.Percentage AS Percentage, " +
                "CASE WHEN i.LocalNetTotal = 0 THEN 0 ELSE (k.Amount * i.CurrencyRate * i.LocalTax / i.LocalNetTotal) END AS LocalGSTAmount, " +
                "CASE WHEN i.LocalNetTotal = 0 THEN 0 ELSE ((i.LocalTotal2 * (k.Amount * i.CurrencyRate) / i.LocalNetTotal) * c.Percentage / 100) END AS Commission, " +
                mySortIDSQL + ", d.* " +
                "FROM ARPayment p " +
                "INNER JOIN  ARPaymentKnockOff k ON p.DocKey = k.DocKey " +
                "INNER JOIN ARDN i ON i.DocKey = k.KnockOffDocKey " +
                "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent = i.SalesAgent " +
                "LEFT OUTER JOIN Commission c ON c.SalesAgent = i.SalesAgent AND c.WithinDay = " +
                "(SELECT min(w.WithinDay) FROM Commission w WHERE w.WithinDay >= " +
                "DateDiff(day,i." + ageDateString + ",p.DocDate) AND w.SalesAgent = i.SalesAgent) " +
                "LEFT OUTER JOIN vDebtor d ON d.DebtorCode = i.DebtorCode " +
                "WHERE p.DocDate>=@FromDate and p.DocDate <= @ToDate " +
                "AND p.Cancelled = 'F'";

            // The extra filter is appended to both SELECTs, because its aliases (d, i) exist in
            // each.
            if (myWhereSQL != "")
            {
                searchSQL = searchSQL + " AND " + myWhereSQL;
                searchSQLDN = searchSQLDN + " AND " + myWhereSQL;
            }
            // UNION ALL keeps duplicate rows. In report-builder mode each branch has its own TOP
            // 3, so the result can hold up to six rows.
            string finalSQL = searchSQL + " UNION ALL " + searchSQLDN;

            ExecuteSQL(finalSQL, COMMISSIONTABLENAME);
		}

		/// <summary>
		/// Opens a new connection for each call and reuses the caller's command with its
		/// parameters. A SqlException is passed to DataError.HandleSqlException, and the connection
		/// is closed and disposed whether or not the fill succeeds.
		/// </summary>
		private void ExecuteSQL(string cmdTxt, string tableName)
		{
			SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
			myCmd.Connection = myConn;
			myCmd.CommandText = cmdTxt;
			myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
           
			try
			{
				myConn.Open();
				SqlDataAdapter da = new SqlDataAdapter(myCmd);
				da.Fill(CommissionDataSet, tableName);
			}
			catch (SqlException  ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				myConn.Close();
				myConn.Dispose();
			}
		}



	}
}
