/*
 * Supplies the SQL Server queries behind the cash flow forecast. They load the GL accounts flagged
 * with special account types SBK or SCH, the debtor and creditor names, and the receivable and
 * payable amounts due inside a period. The list and name queries fill the base class's fields. The
 * two amount queries each return a table keyed by account code, holding one summed amount per
 * debtor or creditor.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL.CashFlowForecast {
    public class CashFlowForecastSQL : CashFlowForecast
    {
		public CashFlowForecastSQL()
        {
		}

        public override void QueryBeginningCash()
        {
			// Only account numbers are loaded, keyed on AccNo for lookups by account number.
			string sql = "SELECT AccNo FROM GLMAST WHERE SpecialAccType IN ('SBK', 'SCH') ";
            myGLMastTable = myDBSetting.GetDataTable(sql, false);
            myGLMastTable.PrimaryKey = new DataColumn[]{myGLMastTable.Columns["AccNo"]};
        }

        public override void QueryDebtorCode()
        {
            string sql = "SELECT AccNo AS DebtorCode, CompanyName AS  DebtorName FROM Debtor ";

            myDebtorTable =  myDBSetting.GetDataTable(sql, false);
            // The query renames AccNo to DebtorCode, so the key is taken from the DebtorCode column.
            myDebtorTable.PrimaryKey = new DataColumn[] { myDebtorTable.Columns["DebtorCode"] };
        }

        public override void QueryCreditorCode()
        {
            // Same as the debtor query, for creditors, keyed on the renamed CreditorCode column.
            string sql = "SELECT AccNo AS CreditorCode, CompanyName AS  CreditorName FROM Creditor ";

            myCreditorTable = myDBSetting.GetDataTable(sql, false);
            myCreditorTable.PrimaryKey = new DataColumn[] { myCreditorTable.Columns["CreditorCode"] };
        }

		public override DataTable QueryARInvoiceAndARDebitNoteAmount(DateTime startDate, DateTime endDate)
        {
            // Each invoice or debit note counts in the period of its ForecastDueDate, or of its
            // DueDate only when ForecastDueDate is null. The range is half-open, including
            // startDate and excluding endDate. Only uncancelled documents with a positive
            // Outstanding count, each adding LocalNetTotal minus LocalPaymentAmt. UNION ALL keeps
            // both sources' subtotals and the outer grouping adds them, so a debtor with 100 open
            // on invoices and 50 on debit notes gets one row of 150.
            string sql = "SELECT A.DebtorCode, SUM(A.Outstanding) AS Outstanding " +
                "FROM (SELECT DebtorCode, SUM(LocalNetTotal - LocalPaymentAmt) AS Outstanding FROM ARInvoice " +
                "WHERE ((ForecastDueDate >= @StartDate AND ForecastDueDate < @EndDate) OR (DueDate >= @StartDate AND DueDate < @EndDate AND ForecastDueDate IS NULL)) " +
                "AND Outstanding > 0 AND Cancelled='F' Group By DebtorCode UNION ALL " +
                "SELECT DebtorCode, SUM(LocalNetTotal - LocalPaymentAmt) AS Outstanding FROM ARDN WHERE ((ForecastDueDate >= @StartDate AND ForecastDueDate < @EndDate) OR (DueDate >= @StartDate AND DueDate < @EndDate AND ForecastDueDate IS NULL)) " +
                "AND Outstanding > 0 AND Cancelled='F' Group By DebtorCode) A ";

            ArrayList list = new ArrayList();
            list.Add(new System.Data.SqlClient.SqlParameter("@StartDate", startDate));
            list.Add(new System.Data.SqlClient.SqlParameter("@EndDate", endDate));
            // The outer GROUP BY leaves one row per debtor, which the primary key on DebtorCode
            // relies on.
            sql += "Group By A.DebtorCode ";
            DataTable table = myDBSetting.GetDataTable(sql, false, list.ToArray());
            table.PrimaryKey = new DataColumn[] { table.Columns["DebtorCode"] };

            return table;
		}

        public override DataTable QueryAPInvoiceAndAPDebitNoteAmount(DateTime startDate, DateTime endDate)
        {
            // Same date, cancellation and outstanding rules as the receivable query, applied to AP
            // invoices and AP debit notes and summed per creditor.
            string sql = "SELECT A.CreditorCode, SUM(A.Outstanding) AS Outstanding " +
                "FROM (SELECT CreditorCode, SUM(LocalNetTotal - LocalPaymentAmt) AS Outstanding FROM APInvoice " +
                "WHERE ((ForecastDueDate >= @StartDate AND ForecastDueDate < @EndDate) OR (DueDate >= @StartDate AND DueDate < @EndDate AND ForecastDueDate IS NULL)) " +
                "AND Outstanding > 0 AND Cancelled='F' Group By CreditorCode UNION ALL SELECT CreditorCode, SUM(LocalNetTotal - LocalPaymentAmt) AS Outstanding " +
                "FROM APDN WHERE ((ForecastDueDate >= @StartDate AND ForecastDueDate < @EndDate) OR (DueDate >= @StartDate AND DueDate < @EndDate AND ForecastDueDate IS NULL)) AND " +
                "Outstanding > 0 AND Cancelled='F' Group By CreditorCode) A ";

            ArrayList list = new ArrayList();
            list.Add(new System.Data.SqlClient.SqlParameter("@StartDate", startDate));
            list.Add(new System.Data.SqlClient.SqlParameter("@EndDate", endDate));
            sql += "Group By A.CreditorCode ";
            DataTable table = myDBSetting.GetDataTable(sql, false, list.ToArray());
            table.PrimaryKey = new DataColumn[] { table.Columns["CreditorCode"] };

            return table;
        }
    }
}
