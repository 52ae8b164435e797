/*
 * Builds and shows the stock transfer detail listing report. Create picks the database-specific
 * subclass and stores the setting and report option it is given. Each print or preview call loads
 * rows through the overridable Load methods. It wraps them, together with a one-row report option
 * table, in a DocumentReportDataSet and hands that to ReportTool under one fixed report style
 * name. GetWhereSQL, available to subclasses, turns a criteria object into a SQL condition on the
 * XFER alias.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
namespace CYDETOR.TelroNex.Stock.StockTransfer
{
	/// <summary>
	/// Provides functionality to print and preview the stock transfer detail listing report.
	/// </summary>
	public class StockTransferReportCommand
	{
		private BasicReportOption myReportOption;
		protected DBSetting myDBSetting;
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";

        /// <summary>
        /// Style name that every print and preview method passes to ReportTool, and that is also
        /// used as the data name of the built data set.
        /// </summary>
        public const string DetailListingReportStyle = "Stock Transfer Detail Listing";
		#region Property
		public BasicReportOption ReportOption
		{
			get
			{
				return this.myReportOption;
			}
		}
        public DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
        }

		#endregion


		/// <summary>
		/// Creates and Returns associated StockTransferReportCommand to retrieve report data from database.
		/// </summary>
		/// <param name="dbSetting">Specifies info about database server</param>
		/// <param name="reportOption">Specifies Report Option</param>
		/// <returns></returns>
		public static StockTransferReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption)
		{
			// Only SQL Server settings get an instance, of the SQL subclass. For any other server
			// type, the setting's ThrowServerTypeNotSupportedException is called instead. Both
			// fields are assigned here, after construction, so a command not made through Create
			// has a null setting and option.
			StockTransferReportCommand cmd = null;

			if (dbSetting.ServerType == DBServerType.SQL)
			{
				cmd = new StockTransferReportCommandSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			cmd.myDBSetting = dbSetting;
			cmd.myReportOption = reportOption;

			return cmd;
		}


		#region Stock Transfer Detail Listing

		/// <summary>
		/// Combines all nine filters of the criteria into one condition, joined with AND because
		/// MatchAll is true, then appends the cancelled-status test on XFER.Cancelled. Example:
		/// filters that produce no SQL, with Uncancelled, give " XFER.Cancelled = 'F' ". A filter
		/// text S with Cancelled gives S + " And XFER.Cancelled = 'T' ". The All option adds
		/// nothing, so with no filters the result is an empty string.
		/// </summary>
		protected string GetWhereSQL(StockTransferDetailReportingCriteria reportingCriteria, SqlCommand cmd)
		{
			string whereSQL = "";

			SearchCriteria sc = new SearchCriteria();


			sc.AddFilter(reportingCriteria.DateFilter);
			sc.AddFilter(reportingCriteria.DocumentFilter);
			sc.AddFilter(reportingCriteria.ItemCodeFilter);
            sc.AddFilter(reportingCriteria.ItemGroupFilter);
            sc.AddFilter(reportingCriteria.ItemTypeFilter);
            sc.AddFilter(reportingCriteria.FromLocationFilter);
            sc.AddFilter(reportingCriteria.ToLocationFilter);
            sc.AddFilter(reportingCriteria.ProjecNoFilter);
            sc.AddFilter(reportingCriteria.DeptNoFilter);
            sc.MatchAll = true;
			string sql = sc.BuildSQL(cmd);

			if (sql.Length > 0 )
			{
				whereSQL = sql;
			}

			if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Uncancelled)
			{
				if (whereSQL.Length > 0)	
				{
					whereSQL = whereSQL + " And XFER.Cancelled = 'F' ";
				}
				else
				{
					whereSQL = " XFER.Cancelled = 'F' ";
				}
			}
			else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
			{
				if (whereSQL.Length > 0)
				{
					whereSQL = whereSQL + " And XFER.Cancelled = 'T' ";
				}
				else
				{
					whereSQL = " XFER.Cancelled = 'T' ";
				}
			}

			return whereSQL;
		}

        /// <summary>
        /// Prints with the ReportTool flag fixed at false; the overload below lets the caller
        /// choose it. All four print and preview methods build the same ReportInfo title and
        /// print/export identifiers from the criteria's readable text.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, StockTransferDetailReportingCriteria criteria)
		{
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockTransferString.StockTransferDetailListing), "STK_XFER_DTLLIST_REPORT_PRINT",
				"STK_XFER_DTLLIST_REPORT_EXPORT", criteria.ReadableText);

            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, false, myReportOption, reportInfo);
		}

        public void PrintDetailListingReport(string dtlKeys, StockTransferDetailReportingCriteria criteria, bool defaultValue)
		{
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockTransferString.StockTransferDetailListing), "STK_XFER_DTLLIST_REPORT_PRINT",
				"STK_XFER_DTLLIST_REPORT_EXPORT", criteria.ReadableText);

            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, myReportOption, reportInfo);
		}

        /// <summary>
        /// Unlike the print overload, this passes true where the other preview overload passes the
        /// caller's defaultValue. Both preview overloads pass false for the argument that follows.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, StockTransferDetailReportingCriteria criteria)
		{
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockTransferString.StockTransferDetailListing), "STK_XFER_DTLLIST_REPORT_PRINT",
				"STK_XFER_DTLLIST_REPORT_EXPORT", criteria.ReadableText);

            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, true, false, myReportOption, reportInfo);
		}

        public void PreviewDetailListingReport(string dtlKeys, StockTransferDetailReportingCriteria criteria, bool defaultValue)
		{
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockTransferString.StockTransferDetailListing), "STK_XFER_DTLLIST_REPORT_PRINT",
				"STK_XFER_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, false, myReportOption, reportInfo);
		}
        /// <summary>
		/// Builds the report data set from the loaded report data and a report option table.
		/// </summary>
        /// <param name="dsReportData">Specifies the loaded report data</param>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, StockTransferDetailReportingCriteria criteria, string dataName)
		{
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, dataName, "Stock Transfer Master");
			// The loaded table is copied because a DataTable can belong to only one DataSet, and
			// adding the original while dsReportData still owns it would throw.
			ds.Tables.Add(dsReportData.Tables[0].Copy());
			
			
			// One-row table that carries the criteria settings into the data set: readable text,
			// show flag, grouping, sorting, date bounds, document filter type and cancelled
			// status.
			DataTable reportOption = new DataTable("Report Option");
			reportOption.Columns.Add(new DataColumn("Criteria", typeof(string)));
			reportOption.Columns.Add(new DataColumn("ShowCriteria", typeof(string)));
			reportOption.Columns.Add(new DataColumn("GroupBy", typeof(string)));
			reportOption.Columns.Add(new DataColumn("SortBy", typeof(string)));
			reportOption.Columns.Add(new DataColumn("FromDate", typeof(DateTime)));
			reportOption.Columns.Add(new DataColumn("ToDate", typeof(DateTime)));
			reportOption.Columns.Add(new DataColumn("DocumentFilterTypeString", typeof(string)));
			reportOption.Columns.Add(new DataColumn("CancelledStatus", typeof(string)));

			// The designer path passes null, so a default criteria object supplies the option
			// values there.
			if (criteria == null)
			{
				criteria = new StockTransferDetailReportingCriteria();
			}

			DataRow reportOptionRow = reportOption.NewRow();
			reportOptionRow["Criteria"] = criteria.ReadableText;
			reportOptionRow["ShowCriteria"] = criteria.IsShowCriteria?"Yes":"No";
			reportOptionRow["GroupBy"] = criteria.GroupBy;
			reportOptionRow["SortBy"] = criteria.SortBy;


			// Missing bounds become DateTime.MinValue and DateTime.MaxValue, so the date columns
			// are always filled. For example, a range with only To set gives FromDate = MinValue
			// and ToDate = To. A bound that is present must be a boxed DateTime, or the cast
			// throws. A non-range date filter gets the full MinValue to MaxValue span.
			if (criteria.DateFilter.Type == FilterType.Range)
			{
				if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length==0)
				{
					reportOptionRow["FromDate"] = DateTime.MinValue;
				}
				else
				{
					reportOptionRow["FromDate"] = (DateTime)criteria.DateFilter.From;
				}

				if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length==0)
				{
					reportOptionRow["ToDate"] = DateTime.MaxValue;
				}
				else
				{
					reportOptionRow["ToDate"] = (DateTime)criteria.DateFilter.To;
				}
			}
			else
			{
				reportOptionRow["FromDate"] = DateTime.MinValue;
				reportOptionRow["ToDate"] = DateTime.MaxValue;
			}

			reportOptionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();

			// Any option other than All or Cancelled, including Uncancelled, is labelled "Show
			// Uncancelled".
			if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
			{
				reportOptionRow["CancelledStatus"] = "Show All";
			}
			else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
			{
				reportOptionRow["CancelledStatus"] = "Show Cancelled";
			}
			else
			{
				reportOptionRow["CancelledStatus"] = "Show Uncancelled";
			}

			reportOption.Rows.Add(reportOptionRow);
			ds.Tables.Add(reportOption);


			ds.AddDefaultTables();
			return ds;
		}

		/// <summary>
		/// Retrieve the data source from database according to the document keys and a report option which is readybefore passed in the report.
		/// </summary>
		/// <param name="dtlKeys">Specifies the detail keys</param>
        /// <param name="criteria">Specifies the report option</param>
        public object GetDetailListingReportDataSource(string dtlKeys, StockTransferDetailReportingCriteria criteria)
        {
            // Loads through the overridable method, then shapes the result under the detail
            // listing style name; the criteria goes to both steps.
            DataSet reportData = LoadDetailListingReportData(dtlKeys, criteria);

            return PreparingDetailListingReportDataSet(reportData, criteria, StockTransferReportCommand.DetailListingReportStyle);
        }

        public object GetDetailListingReportDesignerDataSource()
        {
            // Designer data is shaped with a null criteria, so the option row holds default
            // criteria values.
            DataSet reportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(reportData, null, StockTransferReportCommand.DetailListingReportStyle);
        }

        /// <summary>
        /// Returns null here. The preparing step reads Tables[0] of the result, so an override must
        /// return a DataSet whose first table holds the listing rows; the designer loader below has
        /// the same requirement.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, StockTransferDetailReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        #endregion

        #region Search

        /// <summary>
        /// Search hooks with empty bodies, so calling them on this base type does nothing.
        /// </summary>
        public virtual void DetailListingBasicSearch(StockTransferDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        public virtual void DetailListingAdvanceSearch(AdvancedStockTransferCriteria criteria, DataSet newDS, string checkEditColumnName)
        {
        }

        #endregion
    }
}
