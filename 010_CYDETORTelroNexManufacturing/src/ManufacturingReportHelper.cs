using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Manufacturing
{
	/// <summary>
	/// The summary tables of the manufacturing listing reports (stock assembly), as the stock
	/// documents' StockReportHelper gives them: by item, by date, by month and by year, over the
	/// documents whose keys are listed. A line's amount is its SubTotalCost and a document's its
	/// NetTotal (materials plus assembly cost).
	/// </summary>
	public static class ManufacturingReportHelper
	{
		public static DataTable GetItemAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string tableName)
		{
			string command = String.Format("SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, SUM(A.Qty) AS Qty,"
				+ " SUM(A.SubTotalCost) AS Amount FROM {0} A, Item B, ItemUOM C WHERE"
				+ " A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.ItemCode=B.ItemCode AND"
				+ " A.ItemCode=C.ItemCode AND A.UOM=C.UOM"
				+ " GROUP BY A.ItemCode, A.UOM, B.Description, C.Rate ORDER BY A.ItemCode, A.UOM", tableName);
			return Summary(dbSetting, command, docKeys, "Item Code Analysis");
		}

		public static DataTable GetDateAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			return Summary(dbSetting, PeriodSQL("convert(nvarchar(10),A.DocDate,112)", "Date", masterTableName, detailTableName), docKeys, "Analysis by Date");
		}

		public static DataTable GetMonthAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			return Summary(dbSetting, PeriodSQL("DateName(mm,A.DocDate) + ' ' + cast(year(A.DocDate) as varchar(4))", "Month", masterTableName, detailTableName), docKeys, "Analysis by Month");
		}

		public static DataTable GetYearAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
		{
			return Summary(dbSetting, PeriodSQL("Year(A.DocDate)", "Year", masterTableName, detailTableName), docKeys, "Analysis by Year");
		}

		/// <summary>
		/// Quantities are summed per document first, so a document's total counts once however
		/// many lines it has.
		/// </summary>
		internal static string PeriodSQL(string period, string periodName, string masterTableName, string detailTableName)
		{
			return String.Format("SELECT {0} AS {1}, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount FROM {2} A"
				+ " LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {3} B WHERE B.ItemCode IS NOT NULL GROUP BY B.DocKey) AS D"
				+ " ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) GROUP BY {0}",
				period, periodName, masterTableName, detailTableName);
		}

		private static DataTable Summary(DBSetting dbSetting, string command, string docKeys, string tableName)
		{
			DataTable table = dbSetting.GetDataTable(command, false, new SqlParameter("@DocKeyList", docKeys));
			table.TableName = tableName;
			return table;
		}
	}
}
