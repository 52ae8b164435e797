/*
 * Builds and outputs the Stock Receive detail listing report. Create returns the SQL-specific
 * command and stores the database setting and report options on it, and the print and preview
 * methods then load data through overridable loaders. PreparingDetailListingReportDataSet wraps
 * that data with a one-row "Report Option" table describing the criteria. GetWhereSQL turns the
 * criteria filters and the cancelled option into an SQL condition over the RCV alias.
 */
#region Class Imports
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.Localization;
#endregion

namespace CYDETOR.TelroNex.Stock.StockReceive {
	public class StockReceiveReportCommand {
		private BasicReportOption myReportOption;

		public BasicReportOption ReportOption {
			get { return myReportOption; }
		}

		protected DBSetting myDBSetting;
		public DBSetting DBSetting {
			get { return myDBSetting; }
		}

		protected const string MasterTableName = "Master";
		protected const string DetailTableName = "Detail";

		/// <summary>
		/// Only the SQL server type produces an instance; any other type is passed to
		/// ThrowServerTypeNotSupportedException. The setting and options are assigned after
		/// construction, so they are not yet set while the object is being built.
		/// </summary>
		public static StockReceiveReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption) {
			StockReceiveReportCommand report = null;
			if (dbSetting.ServerType == DBServerType.SQL) {
				report = new StockReceiveReportCommandSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			report.myDBSetting = dbSetting;
			report.myReportOption = reportOption;
			return report;
		}

		/// <summary>
		/// Returns a bare condition without the WHERE keyword, or an empty string when nothing
		/// applies; the caller's query must expose the receive table as RCV.
		/// </summary>
		protected string GetWhereSQL(StockReceiveDetailReportingCriteria reportingCriteria, SqlCommand cmd) {
			string where = "";
			SearchCriteria sc = new SearchCriteria();
			sc.AddFilter(reportingCriteria.DateFilter);
			sc.AddFilter(reportingCriteria.DocumentFilter);
			sc.AddFilter(reportingCriteria.ItemCodeFilter);
			sc.AddFilter(reportingCriteria.ItemGroupFilter);
			sc.AddFilter(reportingCriteria.ItemTypeFilter);
			sc.AddFilter(reportingCriteria.LocationFilter);
			sc.AddFilter(reportingCriteria.ProjecNoFilter);
			sc.AddFilter(reportingCriteria.DeptNoFilter);
			// MatchAll makes every filter a required condition, so they are joined rather than
			// alternatives.
			sc.MatchAll = true;
			string searchWhere = sc.BuildSQL(cmd);
			if (searchWhere.Length > 0) {
				where = searchWhere;
			}

			// IncludeCancelled adds no clause. For example, no active filters with ShowCancelled
			// yields just " RCV.Cancelled = 'T' ", while an existing filter gets the clause
			// appended with And.
			if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.ShowUncancelled) {
				if (where.Length > 0) {
					where += " And RCV.Cancelled = 'F' ";
				} else {
					where = " RCV.Cancelled = 'F' ";
				}
            } else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.ShowCancelled) {
                if (where.Length > 0) {
                    where += " And RCV.Cancelled = 'T' ";
                } else {
                    where = " RCV.Cancelled = 'T' ";
                }
            }
			return where;
		}
		
		#region Detailed Listing
		/// <summary>
		/// This overload always passes false for the flag that the other overload exposes as
		/// defaultValue.
		/// </summary>
		public void PrintDetailListingReport(string dtlKeys, StockReceiveDetailReportingCriteria criteria) {
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockReceiveString.StockReceiveDetailListing), "STK_RCV_DTLLIST_REPORT_PRINT", "STK_RCV_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
			ReportTool.PrintReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, false, myReportOption, reportInfo);
		}

		public void PrintDetailListingReport(string dtlKeys, StockReceiveDetailReportingCriteria criteria, bool defaultValue) {
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockReceiveString.StockReceiveDetailListing), "STK_RCV_DTLLIST_REPORT_PRINT", "STK_RCV_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
			ReportTool.PrintReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, myReportOption, reportInfo);
		}

        /// <summary>
        /// This overload passes true where the other overload passes defaultValue.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, StockReceiveDetailReportingCriteria criteria) {
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockReceiveString.StockReceiveDetailListing), "STK_RCV_DTLLIST_REPORT_PRINT", "STK_RCV_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
			ReportTool.PreviewReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys, criteria),
                myDBSetting, true, false, myReportOption, reportInfo);
        }

        public void PreviewDetailListingReport(string dtlKeys, StockReceiveDetailReportingCriteria criteria, bool defaultValue) {
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockReceiveString.StockReceiveDetailListing), "STK_RCV_DTLLIST_REPORT_PRINT", "STK_RCV_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
			ReportTool.PreviewReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, false, myReportOption, reportInfo);
		}

        /// <summary>
        /// The style name is used both to select the report layout and as the data name of the
        /// prepared dataset.
        /// </summary>
        public const string DetailListingReportStyle = "Stock Receive Detail Listing";

        /// <summary>
        /// Combines the first table of the loaded data with a one-row "Report Option" table and the
        /// default tables, so the layout can show the criteria alongside the rows.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, StockReceiveDetailReportingCriteria criteria, 
			string dataName) {
			DocumentReportDataSet newDS = new DocumentReportDataSet(myDBSetting, dataName, "Stock Receive Master");
			// The table is copied because a DataTable can belong to only one DataSet at a time.
			newDS.Tables.Add(dsReportData.Tables[0].Copy());
			DataTable dt = new DataTable("Report Option");
			dt.Columns.Add(new DataColumn("Criteria", typeof(string)));
			dt.Columns.Add(new DataColumn("ShowCriteria", typeof(string)));
			dt.Columns.Add(new DataColumn("GroupBy", typeof(string)));
			dt.Columns.Add(new DataColumn("SortBy", typeof(string)));
			dt.Columns.Add(new DataColumn("FromDate", typeof(DateTime)));
			dt.Columns.Add(new DataColumn("ToDate", typeof(DateTime)));
			dt.Columns.Add(new DataColumn("DocumentFilterTypeString", typeof(string)));
			dt.Columns.Add(new DataColumn("CancelledStatus", typeof(string)));
			// The designer path passes null, so a default criteria object supplies the option
			// values.
			if (criteria == null) {
				criteria = new StockReceiveDetailReportingCriteria();
			}
			DataRow row = dt.NewRow();
			row["Criteria"] = criteria.ReadableText;
			row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
			row["GroupBy"] = criteria.GroupBy.ToString();
			row["SortBy"] = criteria.SortBy.ToString();
			// Missing dates become open bounds, so the layout always receives a range. For
			// example, Between with only a To date gives FromDate = DateTime.MinValue. Any
			// non-Between filter yields the full MinValue to MaxValue range.
			if (criteria.DateFilter.Type == FilterType.Between) {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0) {
					row["FromDate"] = DateTime.MinValue;
				} else {
					row["FromDate"] = (DateTime)criteria.DateFilter.From;
				}
				if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0) {
					row["ToDate"] = DateTime.MaxValue;
				} else {
					row["ToDate"] = (DateTime)criteria.DateFilter.To;
				}
			} else {
				row["FromDate"] = DateTime.MinValue;
				row["ToDate"] = DateTime.MaxValue;
			}
			row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            // IncludeCancelled maps to "Show All", and any value other than the two checked falls
            // to "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.IncludeCancelled) {
                row["CancelledStatus"] = "Show All";
            } else if (criteria.IsPrintCancelled == CancelledDocumentOption.ShowCancelled) {
                row["CancelledStatus"] = "Show Cancelled";
            } else {
                row["CancelledStatus"] = "Show Uncancelled";
            }
			dt.Rows.Add(row);
			newDS.Tables.Add(dt);
			newDS.AddDefaultTables();
			return newDS;
		}

		/// <summary>
		/// Loads the rows for the given detail keys and criteria, then wraps them for the detail
		/// listing layout.
		/// </summary>
		public object GetDetailListingReportDataSource(string dtlKeys, StockReceiveDetailReportingCriteria criteria) {
            DataSet ds = this.LoadDetailListingReportData(dtlKeys, criteria);
			return this.PreparingDetailListingReportDataSet(ds, criteria, DetailListingReportStyle);
		}
		
		/// <summary>
		/// Supplies the designer with the layout's data shape, with the options row built from
		/// default criteria.
		/// </summary>
		public object GetDetailListingReportDesignerDataSource() {
			DataSet ds = this.LoadDetailListingReportDesignerData();
			return this.PreparingDetailListingReportDataSet(ds, null, DetailListingReportStyle);
		}

		/// <summary>
		/// The base returns null; a derived class supplies the actual query.
		/// </summary>
		protected virtual DataSet LoadDetailListingReportData(string dtlKeys, StockReceiveDetailReportingCriteria criteria) {
			return null;
		}

		protected virtual DataSet LoadDetailListingReportDesignerData() {
			return null;
		}

        /// <summary>
        /// The base does nothing; this is a hook for a derived class to fill newDS.
        /// </summary>
        public virtual void DetailListingBasicSearch(StockReceiveDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName) {

        }

        public virtual void DetailListingAdvanceSearch(AdvancedStockReceiveCriteria criteria, DataSet newDS, string checkEditColumnName) {
            
        }
		#endregion
	}
}
