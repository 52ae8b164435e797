/*
 * Builds and runs the SQL Server queries behind a monthly purchase analysis, grouped by creditor,
 * by item, or by both. Each method clones the shared command myCmd and formats an inner query.
 * That query joins the document table to Creditor and CreditorType, keeps non-cancelled documents
 * in the date range and groups them. It is then wrapped as derived table A, and the outer query
 * adds the selected columns, the currency expression and the total expression. The SQL fragments,
 * dates and data set are inherited fields, so they must be set before any of the three methods is
 * called. Each result is filled into a named table of myMonthlyPurchaseAnalysisDataSet through
 * myDBSetting.
 */
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis
{
#region MonthlyPurchaseAnalysisSQL
    /// <summary>
    /// The three overrides share one query layout and differ in whether a detail table is joined
    /// and which outer column list is used.
    /// </summary>
    public class MonthlyPurchaseAnalysisSql : MonthlyPurchaseAnalysis
    {
        #region Constructor
        public MonthlyPurchaseAnalysisSql()
        {
        }
        #endregion

        #region MonthlyPurchaseAnalysis
        /// <summary>
        /// docTable and sumTotalAmount are placed into the SQL as text. The header is aliased i, so
        /// ReportBuilderString and the inherited fragments must name columns through the fixed
        /// aliases i, d and dt.
        /// </summary>
        public override void CreditorGroupPurchase(string docTable, string dataTableName, string sumTotalAmount)
        {
            // Works on a clone so adding the date parameters does not change the caller's command.
            SqlCommand cmdTemp = myCmd.Clone();

            // The inner query groups the documents; the outer SELECT adds the currency and total
            // expressions over alias A. Only the dates are parameters, and the other fragments are
            // inserted as text.
            cmdTemp.CommandText =
                string.Format("SELECT {0} FROM {1} i WITH (NOLOCK)" + "\n" +
                "LEFT JOIN Creditor d WITH (NOLOCK) ON i.CreditorCode = d.AccNo" + "\n" +
                "INNER JOIN CreditorType dt WITH (NOLOCK) ON d.CreditorType = dt.CreditorType" + "\n" +
                "WHERE (i.Cancelled='F') AND (i.DocDate BETWEEN @FromDate AND @ToDate)" + "\n" +
                "{2}" + "\n" +
                "GROUP BY {3}" + "\n" +
                "{4}" + "\n" +
                "ORDER BY {5}", ReportBuilderString(), docTable, myWhereSQL, myGroupBySQL, myJoinSQL, myOrderbySQL);

            // myOrderbySQL is used in both the inner and the outer query, so its column names must
            // resolve against alias A as well as against the inner tables.
            string summarySQL = string.Format("SELECT {0}, {1}, {2}" + "\n" +
                "FROM  (" + cmdTemp.CommandText +") A" + "\n" +
                "ORDER BY {3}", mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount, myOrderbySQL);
            cmdTemp.CommandText = summarySQL;
            // The date placeholders sit in the inner query text, and they still bind because the
            // nested query is a single command text.
            cmdTemp.Parameters.Add(new SqlParameter("@FromDate", myFromDate));
            cmdTemp.Parameters.Add(new SqlParameter("@ToDate", myToDate));
            // Each call writes to the table named by dataTableName, so separate groupings can sit
            // side by side in the one data set.
            myDBSetting.FillDataSet(cmdTemp, myMonthlyPurchaseAnalysisDataSet, dataTableName);
        }

        /// <summary>
        /// docDtlTable is aliased v and inner-joined on DocNo, so each header row is repeated once
        /// for each of its detail lines before grouping. A header with no detail lines drops out.
        /// </summary>
        public override void ItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            // Same as the supplier-group query, but joins the detail table on DocNo so the totals
            // come from line values.
            SqlCommand cmdTemp = myCmd.Clone();

            cmdTemp.CommandText =
                string.Format("SELECT {0} FROM {1} i WITH (NOLOCK)" + "\n" +
                "INNER JOIN {2} v WITH (NOLOCK) ON i.DocNo=v.DocNo" + "\n" +
                "LEFT JOIN Creditor d WITH (NOLOCK) ON i.CreditorCode = d.AccNo" + "\n" +
                "INNER JOIN CreditorType dt WITH (NOLOCK) ON d.CreditorType = dt.CreditorType" + "\n" +
                "WHERE (i.Cancelled='F') AND (i.DocDate BETWEEN @FromDate AND @ToDate)" + "\n" +
                "{3}" + "\n" +
                "GROUP BY {4}" + "\n" +
                "{5}" + "\n" +
                "ORDER BY {6}", ReportBuilderString(), docTable, docDtlTable, myWhereSQL, myGroupBySQL, myJoinSQL, myOrderbySQL);

            // Uses mySelectedColSQL1, the column list for the detail-level queries, not the
            // supplier-group one.
            string summarySQL = string.Format("SELECT {0}, {1}, {2}" + "\n" +
                "FROM  (" + cmdTemp.CommandText + ") A" + "\n" +
                "ORDER BY {3}", mySelectedColSQL1, myCurrencyTypeSQL, sumTotalAmount, myOrderbySQL);
            cmdTemp.CommandText = summarySQL;
            cmdTemp.Parameters.Add(new SqlParameter("@FromDate", myFromDate));
            cmdTemp.Parameters.Add(new SqlParameter("@ToDate", myToDate));
            myDBSetting.FillDataSet(cmdTemp, myMonthlyPurchaseAnalysisDataSet, dataTableName);
        }

        /// <summary>
        /// Takes the same arguments as ItemGroupPurchase. docDtlTable needs a DocNo column matching
        /// the one in docTable, since the inner join depends on it.
        /// </summary>
        public override void CreditorItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            // Same structure as ItemGroupPurchase; the supplier and item grouping differ only in
            // the SQL fragments passed to Inquire.
            SqlCommand cmdTemp = myCmd.Clone();

            cmdTemp.CommandText =
                string.Format("SELECT {0} FROM {1} i WITH (NOLOCK)" + "\n" +
                "INNER JOIN {2} v WITH (NOLOCK) ON i.DocNo=v.DocNo" + "\n" +
                "LEFT JOIN Creditor d WITH (NOLOCK) ON i.CreditorCode = d.AccNo" + "\n" +
                "INNER JOIN CreditorType dt WITH (NOLOCK) ON d.CreditorType = dt.CreditorType" + "\n" +
                "WHERE (i.Cancelled='F') AND (i.DocDate BETWEEN @FromDate AND @ToDate)" + "\n" +
                "{3}" + "\n" +
                "GROUP BY {4}" + "\n" +
                "{5}" + "\n" +
                "ORDER BY {6}", ReportBuilderString(), docTable, docDtlTable, myWhereSQL, myGroupBySQL, myJoinSQL, myOrderbySQL);

            string summarySQL = string.Format("SELECT {0}, {1}, {2}" + "\n" +
                "FROM  (" + cmdTemp.CommandText + ") A" + "\n" +
                "ORDER BY {3}", mySelectedColSQL1, myCurrencyTypeSQL, sumTotalAmount, myOrderbySQL);
            cmdTemp.CommandText = summarySQL;
            cmdTemp.Parameters.Add(new SqlParameter("@FromDate", myFromDate));
            cmdTemp.Parameters.Add(new SqlParameter("@ToDate", myToDate));
            myDBSetting.FillDataSet(cmdTemp, myMonthlyPurchaseAnalysisDataSet, dataTableName);
        }
        #endregion
    }
#endregion
}
