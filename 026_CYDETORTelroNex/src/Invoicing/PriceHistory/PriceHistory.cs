/*
 * Fetches sales and purchase price history into a DataSet, either as a full listing or reduced to
 * the most recent prices. Create picks the database-specific subclass from the server type.
 * Inquire first copies its commands, SQL fragments and grouping options into protected fields and
 * builds document-type IN clauses, and only then calls the virtual fetch methods, which are empty
 * here and are overridden by the subclass. In most-recent mode the fetch must leave
 * MostRecentlyPrice and TempPriceHistory tables in the DataSet. SummarizeTable then copies the
 * matching TempPriceHistory rows into a new PriceHistory table, so callers read the same table
 * name in both modes.
 */
#region
using System;
using System.Data;
using CYDETOR.Data;
using System.Collections;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing.PriceHistory;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
#endregion

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
	public class PriceHistory
	{
		#region Fields

		protected DBSetting myDBSetting;

		/// <summary>
		/// Set on each Inquire call; when true, ReportBuilderString returns a row cap.
		/// </summary>
		bool IsReportBuilder;
		/// <summary>
		/// Replaced by a new DataSet on every Inquire call and exposed through
		/// CustomerPriceHistoryDataSet.
		/// </summary>
		protected DataSet myPriceHistoryDataSet;
		protected string myWhereSQL;
		protected string myWhereSQL1;
		protected string myGroupBySQL;
		/// <summary>
		/// Built by Inquire as " AND d.DocType IN(...)", or left empty when no document types were
		/// chosen.
		/// </summary>
		protected string mySalesDocTypeSQL;
		protected string myPurchaseDocTypeSQL;
		protected string myFilterSalesAgentSQL;
		protected string myFilterPurchaseAgentSQL;
		protected SqlCommand myCmd;
		protected SqlCommand myCmd1;
		protected string cmdSQL;

		protected int myGroupBy;
		/// <summary>
		/// Counts of selected document types, stored alongside the IN clauses.
		/// </summary>
		protected int SelectedSalesDocTypeCount;
		protected int SelectedPurchaseDocTypeCount;

		protected string mySubGroupSQL;
		protected string myMostRecentlyGroupBy;

		public const string PRICEHISTORYTABLENAME = "PriceHistory";
        public const string MOSTRECENTLYPRICETABLENAME = "MostRecentlyPrice";
        public const string TEMPPRICEHISTORYTABLENAME = "TempPriceHistory";
		#endregion

		#region

		public DataSet CustomerPriceHistoryDataSet
		{
			get
			{ return myPriceHistoryDataSet;}
		}
			
		#endregion


		#region Constructor, static and destructor

		protected PriceHistory(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// For DBServerType.SQL this returns a PriceHistorySql; for any other server type it calls
		/// ThrowServerTypeNotSupportedException instead of creating an object.
		/// </summary>
		public static PriceHistory Create(DBSetting dbSetting)
		{
			PriceHistory priceHistory = null;
			if (dbSetting.ServerType == DBServerType.SQL)
				priceHistory = new PriceHistorySql(dbSetting);
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			return priceHistory;
		}

		#endregion


		#region method

		/// <summary>
		/// The trailing space lets the result be placed straight before the next SQL token; it
		/// returns an empty string when the caller is not the report builder.
		/// </summary>
		protected string ReportBuilderString()
		{
			if(IsReportBuilder)
				return "TOP 30 ";
			else
				return "";
		}

		public void Inquire(SqlCommand cmd,SqlCommand cmd1,string FilterSalesAgentSQL, string FilterPurchaseAgentSQL, string WhereSQL,
			string WhereSQL1, string GroupBySQL,bool ShowMostRecently,int GroupBy,bool IncludedSubGroup,
			ArrayList SelectedSalesDocType,
			ArrayList SelectedPurchaseDocType, string SubGroupSQL, string MostRecentlyGroupBy,
			bool IsReportBuilder)
		{
			this.IsReportBuilder = IsReportBuilder;
			
			// A fresh DataSet per call keeps tables from an earlier inquiry out of the new result.
			myPriceHistoryDataSet = new DataSet();

			myCmd = cmd;
			myCmd1 = cmd1;
			myWhereSQL = WhereSQL;
			myWhereSQL1 = WhereSQL1;
			myGroupBySQL = GroupBySQL;

			myFilterSalesAgentSQL = FilterSalesAgentSQL;
			myFilterPurchaseAgentSQL = FilterPurchaseAgentSQL;

			myGroupBy = GroupBy;

			mySubGroupSQL = SubGroupSQL;

			myMostRecentlyGroupBy = MostRecentlyGroupBy;

			mySalesDocTypeSQL = "";
			myPurchaseDocTypeSQL = "";
			// Selecting IV and CS gives "'IV','CS',", the last comma is cut off, and the result is
			// " AND d.DocType IN('IV','CS')".
			foreach (object val in SelectedSalesDocType)
			{
				mySalesDocTypeSQL += "'" + StringHelper.ToSingleQuoteString(System.Convert.ToString(val)) + "',";
			}
			if (mySalesDocTypeSQL != "")
			{
				mySalesDocTypeSQL = " AND d.DocType IN(" + mySalesDocTypeSQL.Substring(0, mySalesDocTypeSQL.Length - 1) + ")";
			}

			foreach (object val in SelectedPurchaseDocType)
			{
				myPurchaseDocTypeSQL += "'" + StringHelper.ToSingleQuoteString(System.Convert.ToString(val)) + "',";
			}
			if (myPurchaseDocTypeSQL != "")
			{
				myPurchaseDocTypeSQL = " AND d.DocType IN(" + myPurchaseDocTypeSQL.Substring(0, myPurchaseDocTypeSQL.Length - 1) + ")";
			}

			SelectedSalesDocTypeCount = SelectedSalesDocType.Count;
			SelectedPurchaseDocTypeCount = SelectedPurchaseDocType.Count;

			// Full mode fills PriceHistory directly; most-recent mode needs the two intermediate
			// tables that SummarizeTable reads, so the fetch must run first.
			if (!ShowMostRecently)
			{
				GetPriceHistory(PRICEHISTORYTABLENAME);
			}
			else
			{
				GetMostRecentlyPriceHistory();
				SummarizeTable(GroupBy, IncludedSubGroup);
			}
		}

        private void SummarizeTable(int GroupBy, bool IncludedSubGroup)
		{
            DataTable tblMostRecently = myPriceHistoryDataSet.Tables[MOSTRECENTLYPRICETABLENAME];
			DataTable tblTemp = myPriceHistoryDataSet.Tables[TEMPPRICEHISTORYTABLENAME];
			// Clone copies the schema of TempPriceHistory without its rows, so the rows imported
			// later fit the new table's columns.
			DataTable tblPriceHistory = myPriceHistoryDataSet.Tables[TEMPPRICEHISTORYTABLENAME].Clone();
			tblPriceHistory.TableName = PRICEHISTORYTABLENAME;
			myPriceHistoryDataSet.Tables.Add(tblPriceHistory);

			if (IncludedSubGroup)
			{
				// Cases 0, 1, 2 and any unlisted value also match on BranchCode; case 3 matches on
				// BatchNo instead.
				switch (GroupBy)
				{
                    //By Debtor Code
					case 0:
						SummarizeTable_2(tblMostRecently, tblTemp, tblPriceHistory);
						break;
                    //By Creditor Code
					case 1:
						SummarizeTable_2(tblMostRecently, tblTemp, tblPriceHistory);
						break;
                    //By Debtor Code and Creditor Code
					case 2:
					default:
						SummarizeTable_2(tblMostRecently, tblTemp, tblPriceHistory);
						break;
                    //By Stock Item Code
					case 3:
						SummarizeTable_3(tblMostRecently, tblTemp, tblPriceHistory);
						break;
				}
			}
			else
			{
				SummarizeTable_1(tblMostRecently, tblTemp, tblPriceHistory);
			}
		}

		private void SummarizeTable_1(DataTable tblMostRecently, 
			DataTable tblTemp, 
			DataTable tblPriceHistory)
		{
			// For each most-recent row, the temp table is searched on DocKey, DocType, ItemCode
			// and AccNo; string values go through ToSingleQuoteString before being placed in the
			// filter.
			foreach (DataRow row in tblMostRecently.Rows)
			{
				DataRow[] FoundRows = tblTemp.Select("DocKey = " + CYDETOR.Data.Convert.ToInt64(row["DocKey"]) + 
					" AND DocType = '" + StringHelper.ToSingleQuoteString(row["DocType"].ToString()) + "'" +
					" AND ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "'" +
					" AND AccNo = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "'");
				// Only the first match is imported; a most-recent row with no match adds nothing.
				if (FoundRows.Length > 0)
				{
					tblPriceHistory.ImportRow(FoundRows[0]);
				}
			}
		}

		private void SummarizeTable_2(
			DataTable tblMostRecently,
			DataTable tblTemp,
			DataTable tblPriceHistory)
		{
			foreach (DataRow row in tblMostRecently.Rows)
			{
				// The same lookup as SummarizeTable_1, but BranchCode must also match, so each
				// branch keeps its own most recent row.
				DataRow[] FoundRows = tblTemp.Select("DocKey = " + CYDETOR.Data.Convert.ToInt64(row["DocKey"]) + 
					" AND DocType = '" + StringHelper.ToSingleQuoteString(row["DocType"].ToString()) + "'" +
					" AND ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "'" +
					" AND AccNo = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "'" +
					" AND BranchCode = '" + StringHelper.ToSingleQuoteString(row["BranchCode"].ToString()) + "'");
				if (FoundRows.Length > 0)
				{
					tblPriceHistory.ImportRow(FoundRows[0]);
				}
			}
		}

		private void SummarizeTable_3(DataTable tblMostRecently, DataTable tblTemp, DataTable tblPriceHistory)
		{
			foreach (DataRow row in tblMostRecently.Rows)
			{
				// BatchNo replaces BranchCode in the match, giving one row per batch.
				DataRow[] FoundRows = tblTemp.Select("DocKey = " + CYDETOR.Data.Convert.ToInt64(row["DocKey"]) + 
					" AND DocType = '" + StringHelper.ToSingleQuoteString(row["DocType"].ToString()) + "'" +
					" AND ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "'" +
					" AND AccNo = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "'" +
					" AND BatchNo = '" + StringHelper.ToSingleQuoteString(row["BatchNo"].ToString()) + "'");
				if (FoundRows.Length > 0)
				{
					tblPriceHistory.ImportRow(FoundRows[0]);
				}
			}
		}

		/// <summary>
		/// Empty here; the subclass returned by Create fills the named table using the fields that
		/// Inquire set.
		/// </summary>
		public virtual void GetPriceHistory(string TableName)
		{
		}

		public virtual void GetMostRecentlyPriceHistory()
		{
		}
		#endregion

	}
} 
