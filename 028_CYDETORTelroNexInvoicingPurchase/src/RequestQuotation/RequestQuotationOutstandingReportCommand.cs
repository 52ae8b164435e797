/*
 * Finds request quotations that are still outstanding or already completed, fills the caller's
 * Master and Detail tables with them, and builds the dataset for printing or previewing them as a
 * grouped listing. On the search path, BasicSearch picks the outstanding or completed query.
 * Either query then attaches extra tables describing where each quotation line or document was
 * transferred to. On the report path, Print and Preview load master and detail rows by key, and
 * PreparingDocumentListingReportDataSet adds option, grouping, sorting and relation data. The
 * result is cached in the old* fields and reused while the key list and layout choices stay the
 * same. Create returns the SQL Server subclass, which supplies every real query; the base versions
 * are empty hooks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
	/// <summary>
	/// Base command for the request quotation outstanding report. It owns the report-building and
	/// caching logic; the nested SQL class supplies the database queries.
	/// </summary>
	public class RequestQuotationOutstandingReportCommand : PurchaseCommonCommand
	{
		/// <summary>
		/// Used in three places: as the report style name passed to ReportTool, as the
		/// "Outstanding" print option text, and as the prefix of the data name "Outstanding Request
		/// Quotation Listing".
		/// </summary>
		public const string OutStandingReportStyle = "Outstanding Request Quotation";

		//For Preview caching
		protected object oldDataSource = new object();
		/// <summary>
		/// The cached data source is reused while the document key list and the three layout values
		/// below match those of the last build; BasicSearch clears this field to force a rebuild
		/// after a new search.
		/// </summary>
		protected string oldDocKeyList = "";
		protected DetailListingGroupByOption oldGroupBy;
		protected DetailListingSortByOption oldSortBy;
		protected bool oldShowCriteria;

		internal RequestQuotationOutstandingReportCommand(DBSetting dbSetting) : base(dbSetting, "RQ") { }

		/// <summary>
		/// Only the SQL Server type yields an instance. Any other server type is handed to
		/// ThrowServerTypeNotSupportedException, and result is returned as null if that call comes
		/// back.
		/// </summary>
		public static RequestQuotationOutstandingReportCommand Create(DBSetting dbSetting)
		{
			RequestQuotationOutstandingReportCommand result = null;
			if (dbSetting.ServerType == DBServerType.SQL)
				result = new RequestQuotationOutstandingReportCommandSQL(dbSetting);
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			return result;
		}

		/// <summary>
		/// Empty in the base class; the SQL subclass routes it to the outstanding or completed
		/// search.
		/// </summary>
		public virtual void BasicSearch(RequestQuotationOutstandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
		{
		}

		public virtual void OutStandingBasicSearch(RequestQuotationOutstandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
		{
		}

		public virtual void CompletedBasicSearch(RequestQuotationOutstandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
		{
		}

		/// <summary>
		/// Returns null in the base class, so the report path needs the SQL subclass; with null,
		/// PreparingDocumentListingReportDataSet fails on its first table access.
		/// </summary>
		protected virtual DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys, RequestQuotationOutstandingReportingCriteria criteria)
		{
			return null;
		}

		protected virtual DataSet LoadOutStandingDocumentListingReportDesignerData()
		{
			return null;
		}

		protected override string GetReportOptionFilename()
		{
			return "OutstandingRequestQuotationReportOption.setting";
		}

		/// <summary>
		/// Loads master and detail rows for the chosen keys and wraps them into the report dataset.
		/// </summary>
		public object GetOutStandingDocumentListingReportDataSource(string dockeys, string dtlkeys, RequestQuotationOutstandingReportingCriteria criteria)
		{
			DataSet dsReport = LoadOutStandingDocumentListingReportData(dockeys, dtlkeys, criteria);
			return PreparingDocumentListingReportDataSet(dsReport, criteria, OutStandingReportStyle + " Listing");
		}

		/// <summary>
		/// Builds the same dataset shape from sample rows, so the report designer has fields to lay
		/// out without a real selection.
		/// </summary>
		public object GetOutStandingDocumentListingReportDesignerDataSource(RequestQuotationOutstandingReportingCriteria criteria)
		{
			DataSet dsReport = LoadOutStandingDocumentListingReportDesignerData();
			return PreparingDocumentListingReportDataSet(dsReport, criteria, OutStandingReportStyle + " Listing");
		}

		/// <summary>
		/// Prints through ReportTool, rebuilding the data source only when the cache key differs
		/// from the last print or preview.
		/// </summary>
		public void PrintOutstandingListing(string dockeys, string dtlkeys, RequestQuotationOutstandingReportingCriteria criteria, bool isDefaultReport)
		{
			// The cache key is the document key list, group-by, sort-by and show-criteria flag. A
			// new key list, or any layout change, reloads from the database; repeating the same
			// choices reuses oldDataSource.
			if ((string.Compare(this.oldDocKeyList, dockeys, false) != 0) || this.oldGroupBy != criteria.GroupBy || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.IsShowCriteria)
			{
				this.oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);
				this.oldDocKeyList = dockeys;
				this.oldGroupBy = criteria.GroupBy;
				this.oldSortBy = criteria.SortBy;
				this.oldShowCriteria = criteria.IsShowCriteria;
			}

			// The two string codes are passed to ReportInfo next to the localized title and the
			// readable criteria text.
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(RequestQuotationString.OutstandingRequestQuotationListing), "INV_PURCHASE_RQ_OUTLIST_REPORT_PRINT", "INV_PURCHASE_RQ_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
			ReportTool.PrintReport(OutStandingReportStyle, oldDataSource, myDBSetting, isDefaultReport, this.ReportOption, reportInfo);
		}

		/// <summary>
		/// Same cache check as PrintOutstandingListing, so print and preview share one cached data
		/// source.
		/// </summary>
		public void PreviewOutstandingListing(string dockeys, string dtlkeys, RequestQuotationOutstandingReportingCriteria criteria, bool isDefaultReport)
		{
			if ((string.Compare(this.oldDocKeyList, dockeys, false) != 0) || this.oldGroupBy != criteria.GroupBy || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.IsShowCriteria)
			{
				this.oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);
				this.oldDocKeyList = dockeys;
				this.oldGroupBy = criteria.GroupBy;
				this.oldSortBy = criteria.SortBy;
				this.oldShowCriteria = criteria.IsShowCriteria;
			}

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(RequestQuotationString.OutstandingRequestQuotationListing), "INV_PURCHASE_RQ_OUTLIST_REPORT_PRINT", "INV_PURCHASE_RQ_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
			ReportTool.PreviewReport(OutStandingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, this.ReportOption, reportInfo);
		}
		
		/// <summary>
		/// Assembles the final report dataset. Master and detail are copied in, then the one-row
		/// option table is added. Group and sort columns are added to the master and filled, and
		/// remaining quantities are zeroed on transferred documents. Transfer status is generated,
		/// and finally master and detail are linked by DocKey.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, RequestQuotationOutstandingReportingCriteria criteria, string dataName)
		{
			DocumentReportDataSet dsReport = new DocumentReportDataSet(this.myDBSetting, dataName, "Request Quotation Master", "Request Quotation Detail");
			// Copies keep the table names "Master" and "Detail" set by the loader, which the later
			// Tables["Master"] and Tables["Detail"] lookups depend on.
			dsReport.Tables.Add(dsReportData.Tables[0].Copy()); // Master
			dsReport.Tables.Add(dsReportData.Tables[1].Copy()); // Detail
			dsReport.Tables.Add(ReportOptionsTable(criteria));

			// Grouping
			dsReport.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
			// The four Group columns and SortID are added as strings and filled per master row by
			// AssignSortingAndGrouping; the report layout can group and sort on them whatever the
			// chosen option.
			dsReport.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
			dsReport.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
			dsReport.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));

			// Sorting
			dsReport.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));
			AssignSortingAndGrouping(dsReport.Tables[0], criteria);

			// Clear
			foreach (DataRow MasterRow in dsReport.Tables["Master"].Select("ToDocType is not null"))
			{
				foreach (DataRow DetailRow in dsReport.Tables["Detail"].Select("DocKey = " + MasterRow["Dockey"].ToString()))
				{
					DetailRow["RemainingSmallestQty"] = 0;
					DetailRow["RemainingQty"] = 0;
				}
			}

			// Transfer status is generated for the "RQ" document type over the dataset as
			// assembled so far.
			PurchaseReportHelper reportHelper = new PurchaseReportHelper(dsReport, this.myDBSetting);
			reportHelper.GenerateTransferToStatus("RQ");

			// relationships
			DataRelation relation = new DataRelation("MasterDetailRelation", dsReport.Tables["Master"].Columns["DocKey"], dsReport.Tables["Detail"].Columns["DocKey"], false);
			// Created with createConstraints false, so detail rows without a matching master do
			// not raise a constraint error.
			dsReport.Relations.Add(relation);

			// Runs after the relation is in place, as the last step before the dataset is
			// returned.
			dsReport.AddDefaultTables();
			return dsReport;
		}

		private DataColumn AddColumn(string colName, string colDataType)
		{
			return new DataColumn(colName, System.Type.GetType(colDataType));
		}
		
		/// <summary>
		/// Builds a one-row table that carries the criteria text, layout choices, date range and
		/// each filter's type string into the report.
		/// </summary>
		private DataTable ReportOptionsTable(RequestQuotationOutstandingReportingCriteria criteria)
		{
			DataTable table;

			table = new DataTable("Report Option");
			table.Columns.AddRange(new DataColumn[] {
														new DataColumn("Criteria", typeof(string)),
														new DataColumn("ShowCriteria", typeof(string)),
														new DataColumn("GroupBy", typeof(string)),
														new DataColumn("SortBy", typeof(string)),
														new DataColumn("PrintOption", typeof(string)),
														new DataColumn("FromDate", typeof(DateTime)),
														new DataColumn("ToDate", typeof(DateTime)),
														new DataColumn("DocumentFilterTypeString", typeof(string)),
														new DataColumn("CreditorFilterTypeString", typeof(string)),
														new DataColumn("CreditorTypeFilterTypeString", typeof(string)),
														new DataColumn("PurchaseAgentFilterTypeString", typeof(string)),
														new DataColumn("CurrencyFilterTypeString", typeof(string)),
														new DataColumn("AreaFilterTypeString", typeof(string)),
														new DataColumn("PurchaseLocationFilterTypeString", typeof(string))});


			// A null criteria is replaced by a default instance, so the row is always filled from
			// real criteria values.
			if (criteria == null) criteria = new RequestQuotationOutstandingReportingCriteria();

			DataRow row = table.NewRow();
			row["Criteria"] = criteria.ReadableText;
			row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";

			// The enum values are stored in string columns, so the report sees their names.
			row["GroupBy"] = criteria.GroupBy;
			row["SortBy"] = criteria.SortBy;

			// Any option other than Compeleted is shown with the outstanding label.
			if (criteria.OutStandingRequestQuotationPrintOption == RequestQuotationOutstandingReportingCriteria.PrintOption.Compeleted)
				row["PrintOption"] = "Completed Request Quotation";
			else
				row["PrintOption"] = RequestQuotationOutstandingReportCommand.OutStandingReportStyle;

			row["FromDate"] = criteria.FromDate;
			row["ToDate"] = criteria.ToDate;

			row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
			row["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
			row["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
			row["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
			row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
			row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
			row["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

			table.Rows.Add(row);


			return table;
		}

		/// <summary>
		/// Fills SortID and the four Group columns of every master row from the criteria. With null
		/// criteria it groups by creditor code and sorts by date. An unmatched sort or group option
		/// leaves those columns null.
		/// </summary>
		private void AssignSortingAndGrouping(DataTable masterTable, RequestQuotationOutstandingReportingCriteria criteria)
		{
			foreach (DataRow row in masterTable.Rows)
			{
				// The null check is made per row, but criteria does not change inside the loop, so
				// every row takes the same branch.
				if (criteria != null)
				{
					// Date sort keys use yyyyMMdd, so plain string ordering of SortID equals date
					// ordering; a day-first text would not.
					if (criteria.SortBy == DetailListingSortByOption.Date)
					{
						DateTime tempDate = Convert.ToDateTime(row["DocDate"]);
						string formattedDate = tempDate.ToString("yyyyMMdd");
						row["SortID"] = formattedDate;
					}
					else if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
						row["SortID"] = row["DocNo"].ToString();
					else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
						row["SortID"] = row["CreditorCode"].ToString();
					else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
						row["SortID"] = row["CreditorName"].ToString();

					// Group by
					if (criteria.GroupBy == DetailListingGroupByOption.Date)
					{
						DateTime tempDate = Convert.ToDateTime(row["DocDate"]);
						row["GroupID"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy/MM/dd");
						row["GroupIDDisplay"] = Convert.ToDateTime(row["DocDate"]).ToString("dd/MM/yyyy");
						row["GroupIDName"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.Date);
						row["GroupIDDescription"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.GroupBy, tempDate.ToString("dd/MM/yyyy"));
						row.EndEdit();
					}
					else if (criteria.GroupBy == DetailListingGroupByOption.Month)
					{
						// Month grouping keys every row of one calendar month to the same yyyyMM
						// value, while GroupIDDisplay shows the month name and year from
						// NumberToMonth.
						DateTime tempDate = Convert.ToDateTime(row["DocDate"]);
						string formattedMonth = tempDate.ToString("yyyyMM");
						row["GroupID"] = formattedMonth;
						row["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(tempDate.Month) + " " + tempDate.Year.ToString();
						row["GroupIDName"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.Month);
						row["GroupIDDescription"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.GroupBy2, CYDETOR.Misc.Utils.NumberToMonth(tempDate.Month), tempDate.Year.ToString());
						row.EndEdit();
					}
					else if (criteria.GroupBy == DetailListingGroupByOption.Year)
					{
						// Year grouping uses the four-digit year as both key and display text.
						DateTime tempDate = Convert.ToDateTime(row["DocDate"]);
						row["GroupID"] = tempDate.Year.ToString();
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.Year);
						row["GroupIDDescription"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.GroupBy, tempDate.Year.ToString());
						row.EndEdit();
					}
					else if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
					{
						// The code-based groupings use the code as key and display text, and put
						// the matching name or description column into GroupIDDescription. The
						// master query must therefore return those columns.
						row["GroupID"] = row["CreditorCode"];
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.CreditorCode);
						row["GroupIDDescription"] = row["CreditorName"].ToString();
						row.EndEdit();
					}
					else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
					{
						row["GroupID"] = row["CurrencyCode"];
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.Currency);
						row["GroupIDDescription"] = row["CurrencyWord"].ToString();
						row.EndEdit();
					}
					else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
					{
						row["GroupID"] = row["PurchaseAgent"];
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.PurchaseAgent);
						row["GroupIDDescription"] = row["PurchaseAgentDescription"].ToString();
						row.EndEdit();
					}
					else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
					{
						row["GroupID"] = row["CreditorType"];
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.CreditorType);
						row["GroupIDDescription"] = row["CreditorTypeDescription"].ToString();
						row.EndEdit();
					}
					else if (criteria.GroupBy == DetailListingGroupByOption.Area)
					{
						row["GroupID"] = row["CreditorAreaCode"];
						row["GroupIDDisplay"] = row["GroupID"];
						row["GroupIDName"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.AreaCode);
						row["GroupIDDescription"] = row["CreditorAreaDescription"].ToString();
						row.EndEdit();
					}
				}
				else
				{
					// Default when no criteria is given: group by creditor code and sort by
					// document date in yyyyMMdd form.
					row["GroupID"] = row["CreditorCode"];
					row["GroupIDDisplay"] = row["GroupID"];
					row["GroupIDName"] = Localizer.GetString(RequestQuotationOutstandingReportStringId.CreditorCode);
					row["GroupIDDescription"] = row["CreditorName"].ToString();

					DateTime tempDate = Convert.ToDateTime(row["DocDate"]);
					string formattedDate = tempDate.ToString("yyyyMMdd");
					row["SortID"] = formattedDate;
					row.EndEdit();
				}
			}
		}


		// sql version ====================
		public class RequestQuotationOutstandingReportCommandSQL : RequestQuotationOutstandingReportCommand
		{
			/// <summary>
			/// The SQL Server implementation; every query here runs through SqlCommand and
			/// SqlDataAdapter on connections opened from myDBSetting.ConnectionString.
			/// </summary>
			internal RequestQuotationOutstandingReportCommandSQL(DBSetting dbSetting) : base(dbSetting) { }

			public override void BasicSearch(RequestQuotationOutstandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
			{

				// Clearing the cached key list makes the next print or preview reload its data,
				// unless it is called with an empty key list too.
				oldDocKeyList = "";
				if (criteria.OutStandingRequestQuotationPrintOption == RequestQuotationOutstandingReportingCriteria.PrintOption.Outstanding)
					OutStandingBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
				else
					CompletedBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
			}

			/// <summary>
			/// Loads outstanding quotations: not cancelled, transferable, not transferred as a
			/// whole, and with at least one top-level line whose smallest quantity exceeds the
			/// transferred quantity. Checked rows can be kept across searches, and the partial
			/// transfer table is attached when any master row is found.
			/// </summary>
			public override void OutStandingBasicSearch(RequestQuotationOutstandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
			{
				DataTable dtMaster = newDS.Tables["Master"];
				DataTable dtDetail = newDS.Tables["Detail"];

				// Each requested column is prefixed with the RQ alias and RemainingAmt is dropped.
				// For example "DocNo, DocDate, RemainingAmt" becomes "RQ.DocNo,RQ.DocDate". An
				// empty entry, as from a doubled comma, makes Replace throw, since its search
				// string would be empty.
				string[] columns = columnNames.Split(',');
				columnNames = "";
				foreach (string col in columns)
				{
					string name = col.Trim();
					if (name != "RemainingAmt")
						columnNames += name.Replace(name, "RQ." + name + ",");
				}

				//remove last comma from string
				if (columnNames.EndsWith(","))
					columnNames = columnNames.Remove(columnNames.Length - 1, 1);

				columnNames = columnNames.Trim();

				string sqlMaster = " SELECT DISTINCT {0}, RQ.NetTotal, " + 
									" RQ.ToDocKey, RQ.ToDocType, RQ.DocKey " + 
									" FROM RQ " + 
                                    " Inner Join RQDTL RQDTL on RQ.DocKey = RQDTL.DocKey "+
									" LEFT OUTER JOIN Creditor D ON (RQ.CreditorCode = D.AccNo) " + 
									" Left Outer Join Item I On (RQDTL.ItemCode = I.ItemCode) " + 
									" WHERE (RQ.Cancelled = 'F' AND RQ.Transferable = 'T' AND RQ.ToDocType Is Null AND RQDTL.ParentDtlKey IS NULL) " + 
									" AND (RQDTL.SmallestQty - RQDTL.TransferedQty) > 0 AND {1}";
									
				// Returns the keys of the qualifying detail lines under the same filters as the
				// master query. This text is embedded inside the detail query below, not run by
				// itself.
				string sqlSubQuery = " SELECT DISTINCT RQDTL.DtlKey FROM RQ " + 
                                     " Inner Join RQDTL RQDTL on RQ.DocKey = RQDTL.DocKey "+ 
									" LEFT OUTER JOIN Creditor D ON (RQ.CreditorCode = D.AccNo) " + 
									" Left Outer Join Item I On (RQDTL.ItemCode = I.ItemCode) " + 
									" WHERE (RQ.Cancelled = 'F' AND RQ.Transferable = 'T' AND RQ.ToDocType Is Null AND RQDTL.ParentDtlKey IS NULL) " + 
									" AND (RQDTL.SmallestQty - RQDTL.TransferedQty) > 0 AND {0}";

				// RemainingSmallestQty is SmallestQty minus TransferedQty, and RemainingQty
				// divides that by Rate, with a null Rate counted as 1. For example, SmallestQty
				// 12, TransferedQty 0 and Rate 6 give 12 and 2.
				string sqlDetail = " Select * , (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
									" ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty " + 
									" From RQDTL Where Transferable = 'T' And " + 
									" (SmallestQty - TransferedQty) > 0 And " + 
									" DtlKey in ({0})";

				// The connection is opened explicitly below, so both fills share one open
				// connection until the finally block closes it.
				SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
				try
				{
					SqlCommand cmd = new SqlCommand();
					SqlCommand cmdSub = new SqlCommand();
					cmd.Connection = conn;
					cmdSub.Connection = conn;

					// An empty filter is replaced by (1=1), so the fixed "AND {1}" in the query
					// text stays valid SQL.
					string whereSQL = this.GetWhereSQL(criteria, cmd);
					if (whereSQL == string.Empty)
					{
						sqlMaster = string.Format(sqlMaster, columnNames, "(1=1)");
						sqlSubQuery = string.Format(sqlSubQuery, "(1=1)");
					}
					else
					{
						sqlMaster = string.Format(sqlMaster, columnNames, whereSQL);
						// The subquery text ends up in cmdSub's detail query, so its filter
						// parameters must be added to cmdSub as well. Each command gets its own
						// call because an SqlParameter can belong to only one command's
						// collection.
						string whereSubQuerySQL = this.GetWhereSQL(criteria, cmdSub); //re-build the where sql for subquery sql
						sqlSubQuery = string.Format(sqlSubQuery, whereSubQuerySQL);
					}
					
					// The returned clause is appended to both texts, and the second call at the
					// end of this block only adds the matching parameters to cmdSub.
					string purchaseAgentSQLString = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "RQ.PurchaseAgent");
					if (purchaseAgentSQLString != string.Empty)
					{
						sqlMaster += " AND " + purchaseAgentSQLString;
						sqlSubQuery += " AND " + purchaseAgentSQLString;
						this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmdSub, "RQ.PurchaseAgent");
					}

					// The detail query is built only after the agent clause has been added, so its
					// embedded subquery carries that clause too.
					sqlDetail = string.Format(sqlDetail, sqlSubQuery);

                    //filter by user
                    string filteredByUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RQ");
                    // The user filter is appended only to the master text, after the detail text
                    // has already been fixed.
                    if (filteredByUserSQL.Length > 0)
                    {
                        sqlMaster += " AND " + filteredByUserSQL;
                    }

					cmd.CommandText = sqlMaster;
					cmdSub.CommandText = sqlDetail;

					cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
					cmdSub.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

					SqlDataAdapter AdapterMaster = new SqlDataAdapter(cmd);
					SqlDataAdapter AdapterDetail = new SqlDataAdapter(cmdSub);

					// With KeepSearchResult the old rows stay and the DocKeys of checked rows are
					// saved, so the checks can be restored after the refill. Otherwise every table
					// in the dataset is emptied first.
					long[] checkedKeyList = null;
					if (criteria.KeepSearchResult)
					{
						if ((chkEditColumnName.Length > 0) && (dtMaster.Rows.Count > 0))
						{
							DataRow[] rows = dtMaster.Select(string.Format("{0} = true", chkEditColumnName));
							checkedKeyList = new long[rows.Length];
							for (int i = 0; i < rows.Length; i++)
								checkedKeyList[i] = Convert.ToInt64(rows[i]["DocKey"]);
						}
					}
					else
					{
						// Clearing all tables of newDS also empties any transfer tables attached
						// by an earlier search.
						foreach (DataTable table in newDS.Tables) table.Clear();
					}

					// Both fills add to the existing tables. Once dtMaster has a primary key, a
					// refill updates rows with matching DocKey instead of duplicating them.
					conn.Open();
					AdapterMaster.Fill(dtMaster);
					AdapterDetail.Fill(dtDetail);

					// The partial transfer table is built from the detail rows just loaded.
					if (dtMaster.Rows.Count > 0)
						GetPartialTransferredTo_Table(newDS);

					// The primary key is set after the first fill creates the columns; Rows.Find
					// below depends on it.
					if (dtMaster.PrimaryKey.Length == 0)
						dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DocKey"] };

					// Sorting is applied through the table's DefaultView, so the rows themselves
					// stay in fill order.
					if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
						dtMaster.DefaultView.Sort = "DocNo";
					else if (criteria.SortBy == DetailListingSortByOption.Date)
						dtMaster.DefaultView.Sort = "DocDate";
					else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
						dtMaster.DefaultView.Sort = "CreditorCode";
					else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
						dtMaster.DefaultView.Sort = "CreditorName";

					// Saved checks are put back only on rows that still exist after the refill;
					// keys no longer found are dropped.
					if (checkedKeyList != null)
					{
						foreach (long key in checkedKeyList)
						{
							DataRow row = dtMaster.Rows.Find(key);
							if (row != null)
								row[chkEditColumnName] = true;
						}
					}
				}
				catch (SqlException ex)
				{
					// SQL errors are passed to DataError.HandleSqlException, then rethrown with
					// their stack trace intact.
					DataError.HandleSqlException(ex);
					throw;
				}
				finally
				{
					// The finally block closes and disposes the connection whether the search
					// succeeds or throws.
					conn.Close();
					conn.Dispose();
				}
			}

			/// <summary>
			/// Loads completed quotations in up to three steps. First come documents transferred as
			/// a whole. Then come documents still untransferred at header level whose lines are all
			/// fully transferred, or, with IncludePartialCompleted, whose lines have any
			/// transferred quantity. Last, the detail lines of all of these are loaded, and the
			/// partial and full transfer tables are attached.
			/// </summary>
			public override void CompletedBasicSearch(RequestQuotationOutstandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
			{
				DataTable dtMaster = newDS.Tables["Master"];
				DataTable dtDetail = newDS.Tables["Detail"];

				string[] columns = columnNames.Split(',');
				columnNames = "";
				foreach (string col in columns)
				{
					string name = col.Trim();
					if (name != "RemainingAmt")
						columnNames += name.Replace(name, "RQ." + name + ",");
				}

				//remove last comma from string
				if (columnNames.EndsWith(","))
					columnNames = columnNames.Remove(columnNames.Length - 1, 1);

				columnNames = columnNames.Trim();

				string sqlMaster = " SELECT DISTINCT {0}, RQ.NetTotal, " + 
									" RQ.ToDocKey, RQ.ToDocType, RQ.DocKey" + 
									" FROM RQ " + 
                                    "Inner Join RQDTL RQDTL on RQ.DocKey = RQDTL.DocKey "+
									" LEFT OUTER JOIN Creditor D ON (RQ.CreditorCode = D.AccNo) " + 
									" Left Outer Join Item I On (RQDTL.ItemCode = I.ItemCode) " + 
									" WHERE (RQ.Cancelled = 'F' AND RQ.Transferable = 'T' AND RQ.ToDocType Is Not Null) AND {1}";
				
				// Untransferred documents that do not appear in the key list of {1}. With the
				// default subquery, those are documents with no line left to transfer.
				string sqlMasterPartial = " SELECT DISTINCT {0}, RQ.NetTotal, " + 
										" RQ.ToDocKey, RQ.ToDocType, RQ.DocKey" + 
										" FROM RQ " + 
                                        "Inner Join RQDTL RQDTL on RQ.DocKey = RQDTL.DocKey "+
										" LEFT OUTER JOIN Creditor D ON (RQ.CreditorCode = D.AccNo) " + 
										" Left Outer Join Item I On (RQDTL.ItemCode = I.ItemCode) " + 
										" WHERE (RQ.Cancelled = 'F' AND RQ.Transferable = 'T' AND RQ.ToDocType Is Null) AND " + 
										" RQ.DocKey Not IN ({1}) AND {2}";
				
				// Default {1}: documents with at least one transferable line whose quantity is not
				// yet fully transferred.
				string sqlSubQueryDocKeys = "Select DISTINCT DocKey From RQDTL Where " +
											" Transferable = 'T' and (SmallestQty - TransferedQty) > 0 ";
				
				// With IncludePartialCompleted, the test switches from excluding documents with
				// open lines to including any document with a line whose TransferedQty is above
				// zero.
				if (criteria.IncludePartialCompleted)
				{
					sqlMasterPartial = " SELECT DISTINCT {0}, RQ.NetTotal, " + 
										" RQ.ToDocKey, RQ.ToDocType, RQ.DocKey" + 
										" FROM RQ " + 
                                        "Inner Join RQDTL RQDTL on RQ.DocKey = RQDTL.DocKey "+
										" LEFT OUTER JOIN Creditor D ON (RQ.CreditorCode = D.AccNo) " + 
										" Left Outer Join Item I On (RQDTL.ItemCode = I.ItemCode) " + 
										" WHERE (RQ.Cancelled = 'F' AND RQ.Transferable = 'T' AND RQ.ToDocType Is Null) AND " + 
										" RQDTL.DtlKey IN ({1}) AND {2}";
					
					sqlSubQueryDocKeys = "Select DtlKey From RQDTL Where " +
											" Transferable = 'T' and TransferedQty > 0 ";
				}

				// Loads lines already partly transferred, or belonging to a document transferred
				// as a whole, for the master keys put into {0}.
				string sqlDetail = " Select RQDTL.*, (COALESCE(RQDTL.SmallestQty, 0) - COALESCE(RQDTL.TransferedQty, 0)) As RemainingSmallestQty, " + 
									" ((COALESCE(RQDTL.SmallestQty, 0) - COALESCE(RQDTL.TransferedQty, 0)) / COALESCE(RQDTL.Rate, 1)) As RemainingQty " + 
									" From RQDTL LEFT OUTER JOIN RQ ON RQ.DocKey=RQDTL.DocKey Where RQDTL.Transferable = 'T' And " +
									" (COALESCE(RQDTL.TransferedQty, 0) > 0 or RQ.ToDocType IS Not Null) And RQDTL.DocKey in ({0}) AND {1}";

				SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
				try
				{
					SqlCommand cmd = new SqlCommand();
					SqlCommand cmdSubQueryDocKeys = new SqlCommand();
					SqlCommand cmdDetail = new SqlCommand();
					cmd.Connection = conn;
					cmdSubQueryDocKeys.Connection = conn;
					cmdDetail.Connection = conn;

					// Three separate where texts are built so that each command holds its own copy
					// of the filter parameters.
					string whereSQL = this.GetWhereSQL(criteria, cmd);
					string whereSubQuerySQL = this.GetWhereSQL(criteria, cmdSubQueryDocKeys); //re-build the where sql for subquery sql
					string whereDetailSQL = this.GetWhereSQL(criteria, cmdDetail); //re-build the where sql for detail sql

					if (whereSQL == string.Empty)
						sqlMaster = string.Format(sqlMaster, columnNames, "(1=1)");
					else
						sqlMaster = string.Format(sqlMaster, columnNames, whereSQL);

					// The subquery text is inlined into {1} of the partial query, so that query is
					// run by a single command.
					if (whereSubQuerySQL == string.Empty)
						sqlMasterPartial = string.Format(sqlMasterPartial, columnNames, sqlSubQueryDocKeys, "(1=1)");
					else
						sqlMasterPartial = string.Format(sqlMasterPartial, columnNames, sqlSubQueryDocKeys, whereSubQuerySQL);
					
					// The agent parameters are added to cmd only, while the clause text goes into
					// both master queries.
					string purchaseAgentSQLString = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "RQ.PurchaseAgent");
					if (purchaseAgentSQLString != string.Empty)
					{
						sqlMaster += " AND " + purchaseAgentSQLString;
						sqlMasterPartial += " AND " + purchaseAgentSQLString;
					}

                    //filter by user
                    string filteredByUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RQ");
                    // In this search the user filter is applied to both master queries.
                    if (filteredByUserSQL.Length > 0)
                    {
                        sqlMaster += " AND " + filteredByUserSQL;
                        sqlMasterPartial += " AND " + filteredByUserSQL;
                    }


					cmd.CommandText = sqlMaster;
					cmdSubQueryDocKeys.CommandText = sqlMasterPartial;

					cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
					cmdSubQueryDocKeys.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

					SqlDataAdapter AdapterMaster = new SqlDataAdapter(cmd);
					SqlDataAdapter AdapterMasterPartial = new SqlDataAdapter(cmdSubQueryDocKeys);

					long[] checkedKeyList = null;
					if (criteria.KeepSearchResult)
					{
						if ((chkEditColumnName.Length > 0) && (dtMaster.Rows.Count > 0))
						{
							DataRow[] rows = dtMaster.Select(string.Format("{0} = true", chkEditColumnName));
							checkedKeyList = new long[rows.Length];
							for (int i = 0; i < rows.Length; i++)
								checkedKeyList[i] = Convert.ToInt64(rows[i]["DocKey"]);
						}
					}
					else
					{
						foreach (DataTable table in newDS.Tables) table.Clear();
					}

					conn.Open();
					AdapterMaster.Fill(dtMaster);
					AdapterMasterPartial.Fill(dtMaster);

					// DocKeys are joined into a numeric list, for example "101,102", which is
					// inlined into the detail query; with no master rows the detail load and the
					// partial table are skipped.
					string rqKeys = "";
					foreach (DataRow row in dtMaster.Rows)
						rqKeys += row["DocKey"].ToString() + ",";
					if (rqKeys.EndsWith(",")) rqKeys = rqKeys.Remove(rqKeys.Length - 1, 1);
					rqKeys = rqKeys.Trim();
					if (rqKeys.Length > 0)
					{
						if (whereDetailSQL == string.Empty)
							sqlDetail = string.Format(sqlDetail, rqKeys, "(1=1)");
						else
							sqlDetail = string.Format(sqlDetail, rqKeys, whereDetailSQL);

						cmdDetail.CommandText = sqlDetail;
						cmdDetail.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
						SqlDataAdapter AdapterDetail = new SqlDataAdapter(cmdDetail);
						AdapterDetail.Fill(dtDetail);
						GetPartialTransferredTo_Table(newDS);
					}

					// Full transfer status is gathered only when there are master rows.
					if (dtMaster.Rows.Count > 0)
						GetFullTransferredTo_Table(newDS);

					// Set after filling so that Rows.Find can restore the saved checks.
					if (dtMaster.PrimaryKey.Length == 0)
						dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DocKey"] };

					if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
						dtMaster.DefaultView.Sort = "DocNo";
					else if (criteria.SortBy == DetailListingSortByOption.Date)
						dtMaster.DefaultView.Sort = "DocDate";
					else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
						dtMaster.DefaultView.Sort = "CreditorCode";
					else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
						dtMaster.DefaultView.Sort = "CreditorName";

					if (checkedKeyList != null)
					{
						foreach (long key in checkedKeyList)
						{
							DataRow row = dtMaster.Rows.Find(key);
							if (row != null)
								row[chkEditColumnName] = true;
						}
					}

					#region Swapping TransferQty and RemainingQty
					// For documents transferred as a whole, TransferedQty and RemainingSmallestQty
					// trade places, and RemainingQty becomes the old TransferedQty divided by
					// Rate. For example, SmallestQty 10, TransferedQty 4 and Rate 2 start at
					// remaining 6 and 3, and end at TransferedQty 6, RemainingSmallestQty 4 and
					// RemainingQty 2.
					foreach (DataRow rowMaster in dtMaster.Select("ToDocKey IS NOT NULL"))
						foreach (DataRow rowDetail in newDS.Tables["Detail"].Select(string.Format("DocKey = {0}", rowMaster["DocKey"])))
						{
							// Read before the swap overwrites it. A zero Rate leaves the
							// transferred quantity undivided.
							decimal transferedQty = Convert.ToDecimal(rowDetail["TransferedQty"]);
							decimal detailRate = Convert.ToDecimal(rowDetail["Rate"]);
							rowDetail["TransferedQty"] = Convert.ToDecimal(rowDetail["RemainingSmallestQty"]);
							rowDetail["RemainingQty"] = detailRate != 0 ? transferedQty / detailRate : transferedQty;
							rowDetail["RemainingSmallestQty"] = transferedQty;

						}
					// Marks every row in newDS as unchanged, so these edits are no longer tracked
					// as pending changes.
					newDS.AcceptChanges();
					#endregion Swapping TransferQty and RemainingQty
				}
				catch (SqlException ex)
				{
					DataError.HandleSqlException(ex);
					throw;
				}
				finally
				{
					conn.Close();
					conn.Dispose();
				}
			}

			private void GetFullTransferredTo_Table(DataSet newDS)
			{
				DataTable newStatusTranferTable = new DataTable();
				ArrayList stanTransferedDocList = new ArrayList();

				// loop
				foreach (DataRow masterRow in newDS.Tables["Master"].Rows)
				{
					// each target document is processed only once
					if (!stanTransferedDocList.Contains(masterRow["ToDocKey"].ToString()))
					{
						PurchaseTransferToStatusSQL transferStatus = new PurchaseTransferToStatusSQL("RQ", masterRow["DocNo"].ToString(), myDBSetting);
						DataTable statusTable = transferStatus.GetFullTransferStatus();
						if (statusTable != null)
						{
							// The first status table with rows is copied to set the schema; later
							// ones are imported row by row. A first table with no rows is replaced
							// by the next one.
							if (newStatusTranferTable.Rows.Count > 0)
							{
								foreach (DataRow newRow in statusTable.Rows)
								{
									newStatusTranferTable.ImportRow(newRow);
								}
							}
							else // newStatusTranferTable should only be filled once or after import up btm tbl
								newStatusTranferTable = statusTable.Copy();
						}

						// The key is recorded even when no status table came back, so that target
						// is not queried again.
						stanTransferedDocList.Add(masterRow["ToDocKey"].ToString());
					}
				}

				if ((newStatusTranferTable != null) && (newStatusTranferTable.Rows.Count > 0))
				{
					newStatusTranferTable.TableName = "Full Transferred To Table";
					if (!newDS.Tables.Contains("Full Transferred To Table"))
					{
						newDS.Tables.Add(newStatusTranferTable);
						DataRelation relation = new DataRelation("Master_FullTransferToTable", newDS.Tables["Master"].Columns["ToDocKey"], newStatusTranferTable.Columns["DocKey"], false);
						newDS.Relations.Add(relation);
					}
					else
					{
						// On a repeat search the existing table is emptied and refilled, which
						// keeps the relation added the first time.
						newDS.Tables["Full Transferred To Table"].Clear();
						foreach (DataRow newRow in newStatusTranferTable.Rows)
						{
							newDS.Tables["Full Transferred To Table"].ImportRow(newRow);
						}
					}
				}
			}

			/// <summary>
			/// Builds PartialTransferToTable: the GR, PI, CP and PO lines copied from the loaded
			/// quotation lines. Each row carries Qty2, its quantity in the quotation line's unit.
			/// The table is related to Detail through DtlKey and FromDocDtlKey.
			/// </summary>
			private void GetPartialTransferredTo_Table(DataSet newDS)
			{
				DataTable dtDetail = newDS.Tables["Detail"];
				DataTable dtMaster = newDS.Tables["Master"];

				SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
				try
				{
					// All loaded detail keys travel as one comma-separated string parameter that
					// each query hands to LIST.
					string dtlList = "";
					foreach (DataRow dtlRow in dtDetail.Rows)
						dtlList += dtlRow["DtlKey"].ToString() + ",";
					dtlList = dtlList.Trim();
					if (dtlList.EndsWith(",")) dtlList = dtlList.Remove(dtlList.Length - 1, 1);

					// With no detail rows no query runs and an existing PartialTransferToTable is
					// left as it was.
					DataTable tempDT = new DataTable("PartialTransferToTable");
					if (dtlList.Length > 0)
					{
						// The four queries differ only in their source tables and the DocType
						// literal. They fill one table, so their columns must stay identical.
						// Cancelled documents and lines with a FullTransferOption are excluded.
						string strGrSql = " Select 'GR' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
										  " B.UOM " +
										  " From GR A, GRDTL B Where " +
										  " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'RQ' AND B.FromDocNo Is not null AND " +
										  " B.FromDocDtlKey is not null AND " +
										  " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";
						string strPiSql = " Select 'PI' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
										  " B.UOM " +
										  " From PI A, PIDTL B Where " +
										  " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'RQ' AND B.FromDocNo Is not null AND " +
										  " B.FromDocDtlKey is not null AND " +
										  " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";
						string strCpSql = " Select 'CP' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
										  " B.UOM " +
										  " From CP A, CPDTL B Where " +
										  " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'RQ' AND B.FromDocNo Is not null AND " +
										  " B.FromDocDtlKey is not null AND " +
										  " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";
										 
						string strPoSql = " Select 'PO' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
										  " B.UOM " +
										  " From PO A, PODTL B Where " +
										  " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'RQ' AND B.FromDocNo Is not null AND " +
										  " B.FromDocDtlKey is not null AND " +
										  " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

						SqlCommand cmdPurchaseInvoice = new SqlCommand();
						SqlCommand cmdPI = new SqlCommand();
						SqlCommand cmdCP = new SqlCommand();
						SqlCommand cmd = new SqlCommand();
						cmdPurchaseInvoice.Connection = conn;
						cmdPI.Connection = conn;
						cmdCP.Connection = conn;
						cmd.Connection = conn;

						cmdPurchaseInvoice.CommandText = strGrSql;
						cmdCP.CommandText = strCpSql;
						cmdPI.CommandText = strPiSql;
						cmd.CommandText = strPoSql;

						cmdPurchaseInvoice.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
						cmdPI.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
						cmdCP.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
						cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

						// Each command gets its own @dtlList parameter; the connection is never
						// opened here, as SqlDataAdapter.Fill opens and closes a closed connection
						// itself.
						cmdPurchaseInvoice.Parameters.AddWithValue("@dtlList", dtlList);
						cmdPI.Parameters.AddWithValue("@dtlList", dtlList);
						cmdCP.Parameters.AddWithValue("@dtlList", dtlList);
						cmd.Parameters.AddWithValue("@dtlList", dtlList);

						SqlDataAdapter adapterPurchaseInvoice = new SqlDataAdapter(cmdPurchaseInvoice);
						SqlDataAdapter adapterPI = new SqlDataAdapter(cmdPI);
						SqlDataAdapter adapter = new SqlDataAdapter(cmdCP);
						SqlDataAdapter adapterPO = new SqlDataAdapter(cmd);

						// The GR, PI, CP and PO rows are appended to tempDT one set after another.
						adapterPurchaseInvoice.Fill(tempDT);
						adapterPI.Fill(tempDT);
						adapter.Fill(tempDT);
						adapterPO.Fill(tempDT);

						// Qty2 is added only when the queries did not return one.
						if (!tempDT.Columns.Contains("Qty2"))
						{
							DataColumn dcQty2 = new DataColumn("Qty2", typeof(Decimal));
							tempDT.Columns.Add(dcQty2);
						}

						if (tempDT.Rows.Count > 0)
						{
							// Calculate Qty2
							foreach (DataRow row in tempDT.Rows)
							{
								decimal detailKey = Convert.ToDecimal(row["FromDocDtlKey"]);
								// Every FromDocDtlKey was taken from dtDetail's DtlKeys, so the
								// Select finds the quotation line whose Rate is used as the
								// divisor.
								decimal rate1 = Convert.ToDecimal(dtDetail.Select("DtlKey = " + detailKey.ToString(), "", DataViewRowState.CurrentRows)[0]["Rate"]);
								decimal rate2 = Convert.ToDecimal(row["Rate"]);
								decimal qty = Convert.ToDecimal(row["Qty"]);

								// Qty2 is Qty times the target line's Rate, divided by the
								// quotation line's Rate, then rounded. For example, a GR line of
								// Qty 2 at Rate 12 against a quotation line at Rate 1 gives 24.
								// When the quotation line's Rate is zero, Qty2 stays null.
								if (rate1 != decimal.Zero)
									row["Qty2"] = myDecimalSetting.RoundQuantity((qty * rate2 / rate1));
							}
						}

						// Created with createConstraints false; on repeat searches the existing
						// table is cleared and reloaded, and its relation is kept.
						if (!newDS.Tables.Contains("PartialTransferToTable"))
						{
							newDS.Tables.Add(tempDT);
							DataRelation relation = new DataRelation("Detail_PartialTransferToTable", newDS.Tables["Detail"].Columns["DtlKey"], tempDT.Columns["FromDocDtlKey"], false);
							newDS.Relations.Add(relation);
						}
						else
						{
							newDS.Tables["PartialTransferToTable"].Clear();
							foreach (DataRow row in tempDT.Rows)
							{
								newDS.Tables["PartialTransferToTable"].ImportRow(row);
							}
						}
					}
				}
				catch (SqlException ex)
				{
					DataError.HandleSqlException(ex);
					throw;
				}
				finally
				{
					conn.Close();
					conn.Dispose();
				}
			}

			/// <summary>
			/// Loads the report's master and detail rows for the chosen document and detail keys.
			/// Master rows come from five queries into one "Master" table: untransferred documents,
			/// and documents transferred to GR, PI, CP or PO with that target's date and number.
			/// </summary>
			protected override System.Data.DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys, RequestQuotationOutstandingReportingCriteria criteria)
			{
				
				SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
				string strMasterSql = " Select A.* from vRequestForQuotation A where A.ToDocKey is null And A.DocKey IN ({0})";
				string strMasterSql2 = 	" Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A " + 
										" LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " + 
										" ON (Creditor.AreaCode=Area.AreaCode), GR B Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";
				string strMasterSql3 = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A " + 
										" LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " + 
										" ON (Creditor.AreaCode=Area.AreaCode), PI B Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";
				string strMasterSql4 = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A " + 
										" LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " + 
										" ON (Creditor.AreaCode=Area.AreaCode), CP B Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";
				string strMasterSql5 = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A " + 
										" LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " + 
										" ON (Creditor.AreaCode=Area.AreaCode), PO B Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";
				// By default only lines with quantity still to transfer are loaded, ordered by
				// Seq.
				string strDetailSql = " SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " + 
										" ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty " + 
										" FROM vRequestForQuotationDetail WHERE " + 
										" Transferable = 'T' and (SmallestQty - TransferedQty) > 0 " + 
										" AND " + 
										" DtlKey IN ({0}) ORDER BY Seq";

				// For the Compeleted print option, lines that are partly transferred, or belong to
				// a document transferred as a whole, are loaded instead.
				if (criteria.OutStandingRequestQuotationPrintOption == RequestQuotationOutstandingReportingCriteria.PrintOption.Compeleted)
				{
					strDetailSql = " SELECT d.*, (COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) As RemainingSmallestQty, " + 
									" ((COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) / COALESCE(d.Rate, 1)) As RemainingQty " +
									"FROM vRequestForQuotationDetail d LEFT OUTER JOIN vRequestForQuotation m ON m.DocKey=d.DocKey WHERE " +
									" d.Transferable = 'T' and (d.TransferedQty > 0 or m.ToDocType IS NOT NULL) AND " +
									" d.DtlKey IN ({0}) ORDER BY Seq";
				}

				// The key lists are passed as parameters and expanded through LIST, not inlined
				// into the query text.
				strDetailSql = string.Format(strDetailSql, "SELECT * FROM LIST(@dtlKeys)");
				strMasterSql = string.Format(strMasterSql, "SELECT * FROM LIST(@docKeys)");
				strMasterSql2 = string.Format(strMasterSql2, "SELECT * FROM LIST(@docKeys)");
				strMasterSql3 = string.Format(strMasterSql3, "SELECT * FROM LIST(@docKeys)");
				strMasterSql4 = string.Format(strMasterSql4, "SELECT * FROM LIST(@docKeys)");
				strMasterSql5 = string.Format(strMasterSql5, "SELECT * FROM LIST(@docKeys)");
				

				try
				{

					DataSet dsReport = new DataSet();
					SqlCommand cmdMaster = new SqlCommand();
					SqlCommand cmdMaster2 = new SqlCommand();
					SqlCommand cmdMaster3 = new SqlCommand();
					SqlCommand cmdMaster4 = new SqlCommand();
					SqlCommand cmdMaster5 = new SqlCommand();
					SqlCommand cmdDetail = new SqlCommand();
					cmdMaster.Connection = conn;
					cmdMaster2.Connection = conn;
					cmdMaster3.Connection = conn;
					cmdMaster4.Connection = conn;
					cmdMaster5.Connection = conn;
					cmdDetail.Connection = conn;

					cmdMaster.CommandText = strMasterSql;
					cmdMaster2.CommandText = strMasterSql2;
					cmdMaster3.CommandText = strMasterSql3;
					cmdMaster4.CommandText = strMasterSql4;
					cmdMaster5.CommandText = strMasterSql5;
					cmdDetail.CommandText = strDetailSql;

					// A null key list is sent as an empty string parameter.
					cmdMaster.Parameters.AddWithValue("@docKeys", (object)docKeys ?? string.Empty);
					cmdMaster2.Parameters.AddWithValue("@docKeys", (object)docKeys ?? string.Empty);
					cmdMaster3.Parameters.AddWithValue("@docKeys", (object)docKeys ?? string.Empty);
					cmdMaster4.Parameters.AddWithValue("@docKeys", (object)docKeys ?? string.Empty);
					cmdMaster5.Parameters.AddWithValue("@docKeys", (object)docKeys ?? string.Empty);
					cmdDetail.Parameters.AddWithValue("@dtlKeys", (object)dtlKeys ?? string.Empty);

					cmdMaster.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
					cmdMaster2.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
					cmdMaster3.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
					cmdMaster4.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
					cmdMaster5.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
					cmdDetail.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

					SqlDataAdapter adapterMaster = new SqlDataAdapter(cmdMaster);
					SqlDataAdapter adapterMaster2 = new SqlDataAdapter(cmdMaster2);
					SqlDataAdapter adapterMaster3 = new SqlDataAdapter(cmdMaster3);
					SqlDataAdapter adapterMaster4 = new SqlDataAdapter(cmdMaster4);
					SqlDataAdapter adapterMaster5 = new SqlDataAdapter(cmdMaster5);
					SqlDataAdapter adapterDetail = new SqlDataAdapter(cmdDetail);

					// The first fill creates "Master" and the next four add their rows to it. No
					// connection is opened here, because each Fill opens and closes it.
					adapterMaster.Fill(dsReport, "Master");
					adapterMaster2.Fill(dsReport, "Master");
					adapterMaster3.Fill(dsReport, "Master");
					adapterMaster4.Fill(dsReport, "Master");
					adapterMaster5.Fill(dsReport, "Master");
					adapterDetail.Fill(dsReport, "Detail");

					// Primary keys are set after filling, on DocKey for Master and DtlKey for
					// Detail.
					if (dsReport.Tables["Master"].PrimaryKey.Length == 0)
						dsReport.Tables["Master"].PrimaryKey = new DataColumn[] {dsReport.Tables["Master"].Columns["DocKey"]};
		
					if (dsReport.Tables["Detail"].PrimaryKey.Length == 0)
						dsReport.Tables["Detail"].PrimaryKey = new DataColumn[] {dsReport.Tables["Detail"].Columns["DtlKey"]};
                    
					return dsReport;
				}
				catch (SqlException ex)
				{
					DataError.HandleSqlException(ex);
					throw;
				}
				finally
				{
					conn.Close();
					conn.Dispose();
				}
			}

			/// <summary>
			/// Sample data for the report designer: the first eight quotations from the view and
			/// their outstanding detail lines, in the same master and detail shape as the real
			/// report.
			/// </summary>
			protected override DataSet LoadOutStandingDocumentListingReportDesignerData()
			{
				SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

				// TOP 8 keeps the sample small.
				string strMasterSql = " SELECT Top 8 *  FROM  vRequestForQuotation";
						

				string strDetailSql = "SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
									  " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty " +
						" FROM vRequestForQuotationDetail WHERE " +
						" Transferable = 'T' and (SmallestQty - TransferedQty) > 0 " +
						" AND " +
						" DocKey IN (SELECT TOP 8 DocKey FROM vRequestForQuotation) ORDER BY DocKey, Seq";



				try
				{
					DataSet dsReport = new DataSet();
					SqlCommand cmdMaster = new SqlCommand();
					SqlCommand cmdDetail = new SqlCommand();
					cmdMaster.Connection = conn;
					cmdDetail.Connection = conn;

					cmdMaster.CommandText = strMasterSql;
					cmdDetail.CommandText = strDetailSql;

					cmdMaster.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
					cmdDetail.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

					SqlDataAdapter adapterMaster = new SqlDataAdapter(cmdMaster);
					SqlDataAdapter adapterDetail = new SqlDataAdapter(cmdDetail);

					adapterMaster.Fill(dsReport, "Master");
					adapterDetail.Fill(dsReport, "Detail");


					if (dsReport.Tables["Master"].PrimaryKey.Length == 0)
						dsReport.Tables["Master"].PrimaryKey = new DataColumn[] { dsReport.Tables["Master"].Columns["DocKey"] };
                    
					if (dsReport.Tables["Detail"].PrimaryKey.Length == 0)
						dsReport.Tables["Detail"].PrimaryKey = new DataColumn[] { dsReport.Tables["Detail"].Columns["DtlKey"] };

					return dsReport;
				}
				catch (SqlException ex)
				{
					DataError.HandleSqlException(ex);
					throw;
				}
				finally
				{
					conn.Close();
					conn.Dispose();
				}
			}

			/// <summary>
			/// Builds the where text that the searches use, and adds every parameter it needs to
			/// the given cmd. The text only fits a query in which RQ is an alias for the quotation
			/// table.
			/// </summary>
			protected string GetWhereSQL(RequestQuotationOutstandingReportingCriteria reportingCriteria, SqlCommand cmd)
			{
				SearchCriteria filterCriteria = new SearchCriteria();
				filterCriteria.AddFilter(reportingCriteria.AgentFilter);
				filterCriteria.AddFilter(reportingCriteria.CurrencyFilter);
				filterCriteria.AddFilter(reportingCriteria.CreditorFilter);
				filterCriteria.AddFilter(reportingCriteria.DocumentFilter);
				filterCriteria.AddFilter(reportingCriteria.AreaFilter);
				filterCriteria.AddFilter(reportingCriteria.CreditorTypeFilter);
				filterCriteria.AddFilter(reportingCriteria.ItemCodeFilter);
				filterCriteria.AddFilter(reportingCriteria.ItemGroupFilter);
				filterCriteria.AddFilter(reportingCriteria.ItemTypeFilter);
				filterCriteria.AddFilter(reportingCriteria.LocationFilter);
				filterCriteria.AddFilter(reportingCriteria.ProjecNoFilter);
				filterCriteria.AddFilter(reportingCriteria.DeptNoFilter);
				filterCriteria.AddFilter(reportingCriteria.DeliveryDateFilter);
				// MatchAll joins the thirteen filters with AND.
				filterCriteria.MatchAll = true;

				// BuildSQL returns the text and adds that text's parameters to cmd; an empty
				// result means no filter is active.
				string retStr = filterCriteria.BuildSQL(cmd);

				// DateTime.MinValue means a date bound is not set. Both bounds are inclusive, so
				// with no other filters the text becomes "RQ.DocDate >= @DocDate1 AND RQ.DocDate
				// <= @DocDate2".
				if (reportingCriteria.FromDate != DateTime.MinValue)
				{
					if (retStr != "")
					{
						retStr += " AND RQ.DocDate >= @DocDate1 ";
					}
					else
					{
						retStr += " RQ.DocDate >= @DocDate1 ";
					}
					cmd.Parameters.AddWithValue("@DocDate1", reportingCriteria.FromDate);
				}
				if (reportingCriteria.ToDate != DateTime.MinValue)
				{
					if (retStr != "")
					{
						retStr += " AND RQ.DocDate <= @DocDate2 ";
					}
					else
					{
						retStr += " RQ.DocDate <= @DocDate2 ";
					}

					cmd.Parameters.AddWithValue("@DocDate2", reportingCriteria.ToDate);
				}

				return retStr;
			}
		}

		/// <summary>
		/// Localizable labels for the group captions. GroupBy takes one value, such as a date or
		/// year, and GroupBy2 takes two, the month name and the year.
		/// </summary>
		[LocalizableString]
		public enum RequestQuotationOutstandingReportStringId
		{
			[DefaultString("Date :")]
			Date,

			[DefaultString("Month :")]
			Month,

			[DefaultString("Year :")]
			Year,

			[DefaultString("Creditor Code :")]
			CreditorCode,

			[DefaultString("Currency :")]
			Currency,

			[DefaultString("Purchase Agent :")]
			PurchaseAgent,

			[DefaultString("Creditor Type :")]
			CreditorType,

			[DefaultString("Area Code :")]
			AreaCode,

			[DefaultString("Group By {0}")]
			GroupBy,

			[DefaultString("Group By {0} {1}")]
			GroupBy2
		}
	}
}
