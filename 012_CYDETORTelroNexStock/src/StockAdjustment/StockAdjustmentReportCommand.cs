/*
 * Builds the stock adjustment detail listing report and sends it to ReportTool for printing or
 * preview. Create picks the concrete command from the server type and attaches the database
 * setting and report option. Each Print or Preview call builds a fresh data source:
 * LoadDetailListingReportData fetches the rows, and PreparingDetailListingReportDataSet wraps them
 * with a one-row "Report Option" table that describes the criteria. GetWhereSQL turns the
 * reporting criteria into a condition string for the loading code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;

using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;


namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
	public class StockAdjustmentReportCommand
	{
		private BasicReportOption myReportOption;
		protected DBSetting myDBSetting;

		protected const string MasterTableName = "Master";
		protected const string DetailTableName = "Detail";

        /// <summary>
        /// Used both as the report style passed to ReportTool and as the data name of the
        /// DocumentReportDataSet, so the two stay the same.
        /// </summary>
        public const string DetailListingReportStyle = "Stock Adjustment Detail Listing"; 

		#region Public Properties			
		public BasicReportOption ReportOption
		{
			get{ return myReportOption;}
		}

		public DBSetting DBSetting
		{
			get{ return myDBSetting;}
		}
		#endregion

		#region Public static Create Method
		/// <summary>
		/// Only DBServerType.SQL produces an instance, a StockAdjustmentReportCommandSQL. Every
		/// other server type is passed to dbSetting.ThrowServerTypeNotSupportedException.
		/// </summary>
		public static StockAdjustmentReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption)
		{
			StockAdjustmentReportCommand reportCmd = null;

			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL:
					reportCmd = new StockAdjustmentReportCommandSQL();
					break;
				default:
					dbSetting.ThrowServerTypeNotSupportedException();
					break;
			}
			// The fields are set after construction because the constructor takes no arguments.
			// The command holds the caller's DBSetting and option objects rather than its own.
			reportCmd.myDBSetting = dbSetting;			
			reportCmd.myReportOption = reportOption;

			return reportCmd;
		}
		#endregion

		/// <summary>
		/// All eight filters go into one SearchCriteria with MatchAll set, so they are joined by
		/// AND. The returned text has no WHERE keyword and refers to the adjustment table by the
		/// alias ADJ, which the calling query must define.
		/// </summary>
		protected string GetWhereSQL(StockAdjustmentDetailReportingCriteria reportingCriteria, SqlCommand cmd)
		{
			string result = "";
			SearchCriteria sCriteria = new SearchCriteria();
			sCriteria.AddFilter(reportingCriteria.DateFilter);
			sCriteria.AddFilter(reportingCriteria.DocumentFilter);
            sCriteria.AddFilter(reportingCriteria.ItemCodeFilter);
            sCriteria.AddFilter(reportingCriteria.ItemGroupFilter);
            sCriteria.AddFilter(reportingCriteria.ItemTypeFilter);
            sCriteria.AddFilter(reportingCriteria.LocationFilter);
            sCriteria.AddFilter(reportingCriteria.ProjecNoFilter);
            sCriteria.AddFilter(reportingCriteria.DeptNoFilter);
			sCriteria.MatchAll = true;

			string tempResult = sCriteria.BuildSQL(cmd);

			// An empty BuildSQL result leaves result as "", so the cancelled condition below knows
			// whether it needs a leading And.
			if(tempResult.Length > 0)
				result = tempResult;

			// ShowAll adds no condition. For example, with no filters set and Uncancelled chosen,
			// the result is " ADJ.Cancelled = 'F' ". With no filters and ShowAll, the result is
			// "".
			if(reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Uncancelled)
			{
				if(result.Length > 0)
					result = result + " And ADJ.Cancelled = 'F' ";
				else
					result = " ADJ.Cancelled = 'F' ";
			}
			else if(reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
			{
				if(result.Length > 0)
					result = result + " And ADJ.Cancelled = 'T' ";
				else
					result = " ADJ.Cancelled = 'T' ";
			}

			return result;
		}
				
		#region Print Detail Listing Report		
		/// <summary>
		/// This overload passes false to ReportTool.PrintReport. The overload below lets the caller
		/// pass that flag.
		/// </summary>
		public void PrintDetailListingReport(string dtlKeys, StockAdjustmentDetailReportingCriteria criteria)
		{
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAdjustmentString.StockAdjustmentDetailListing), "STK_ADJ_DTLLIST_REPORT_PRINT",
				"STK_ADJ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);

			// The data source is rebuilt on every call, so each print runs the load again with the
			// current criteria.
			ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, false, myReportOption, reportInfo);
		}
	
		public void PrintDetailListingReport(string dtlKeys, StockAdjustmentDetailReportingCriteria criteria, bool defaultValue)
		{
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAdjustmentString.StockAdjustmentDetailListing), "STK_ADJ_DTLLIST_REPORT_PRINT",
				"STK_ADJ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);

			ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, myReportOption, reportInfo);
		}		
	
		/// <summary>
		/// This overload passes true, false to PreviewReport. The overload below puts defaultValue
		/// in place of the true.
		/// </summary>
		public void PreviewDetailListingReport(string dtlKeys, StockAdjustmentDetailReportingCriteria criteria)
		{
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAdjustmentString.StockAdjustmentDetailListing), "STK_ADJ_DTLLIST_REPORT_PRINT",
				"STK_ADJ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);

			ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, true, false, myReportOption, reportInfo);
		}

		public void PreviewDetailListingReport(string dtlKeys, StockAdjustmentDetailReportingCriteria criteria, bool defaultValue)
		{
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAdjustmentString.StockAdjustmentDetailListing), "STK_ADJ_DTLLIST_REPORT_PRINT",
				"STK_ADJ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);

			ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, false, myReportOption, reportInfo);
		}

        /// <summary>
        /// Only Tables[0] of the loaded data is used. The criteria table and the default tables are
        /// added after it, so that data table comes first.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, StockAdjustmentDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet dsReportDataSource = new DocumentReportDataSet(myDBSetting, dataName, "Stock Adjustment Master");
            // The table is copied because a DataTable already owned by one DataSet cannot be added
            // to another.
            dsReportDataSource.Tables.Add(dsReportData.Tables[0].Copy());

            DataTable dtCriteria = new DataTable("Report Option");
            dtCriteria.Columns.Add(new DataColumn("Criteria", typeof(string)));
            dtCriteria.Columns.Add(new DataColumn("ShowCriteria", typeof(string)));
            dtCriteria.Columns.Add(new DataColumn("GroupBy", typeof(string)));
            dtCriteria.Columns.Add(new DataColumn("SortBy", typeof(string)));
            dtCriteria.Columns.Add(new DataColumn("FromDate", typeof(DateTime)));
            dtCriteria.Columns.Add(new DataColumn("ToDate", typeof(DateTime)));
            dtCriteria.Columns.Add(new DataColumn("DocumentFilterTypeString", typeof(string)));
            dtCriteria.Columns.Add(new DataColumn("CancelledStatus", typeof(string)));

            // A null criteria is replaced by a default one, so the Report Option row can still be
            // filled. The designer path relies on this.
            if (criteria == null)
                criteria = new StockAdjustmentDetailReportingCriteria();

            DataRow drCriteria = dtCriteria.NewRow();
            drCriteria["Criteria"] = criteria.ReadableText;
            drCriteria["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            drCriteria["GroupBy"] = criteria.GroupBy;
            drCriteria["SortBy"] = criteria.SortBy;

            // An open end of a date range becomes the widest value. For example, if From is set
            // and To is empty, FromDate is that date and ToDate is DateTime.MaxValue. A filter
            // that is not a date range gets MinValue to MaxValue.
            if (criteria.DateFilter.Type == FilterType.DateRange)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    drCriteria["FromDate"] = DateTime.MinValue;
                else
                    drCriteria["FromDate"] = (DateTime)criteria.DateFilter.From;
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    drCriteria["ToDate"] = DateTime.MaxValue;
                else
                    drCriteria["ToDate"] = (DateTime)criteria.DateFilter.To;

            }
            else
            {
                drCriteria["FromDate"] = DateTime.MinValue;
                drCriteria["ToDate"] = DateTime.MaxValue;
            }
            drCriteria["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();

            // Any option other than ShowAll or Cancelled is labelled "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.ShowAll)
                drCriteria["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                drCriteria["CancelledStatus"] = "Show Cancelled";
            else
                drCriteria["CancelledStatus"] = "Show Uncancelled";

            dtCriteria.Rows.Add(drCriteria);

            dsReportDataSource.Tables.Add(dtCriteria);
            // AddDefaultTables runs after the data and criteria tables are in place.
            dsReportDataSource.AddDefaultTables();
            return dsReportDataSource;
        }

        public object GetDetailListingReportDataSource(string dtlKeys, StockAdjustmentDetailReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, StockAdjustmentReportCommand.DetailListingReportStyle); 
        }

        /// <summary>
        /// The designer data passes null criteria, so the Report Option row shows a default
        /// criteria object.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReportData, null, StockAdjustmentReportCommand.DetailListingReportStyle);
        }
		
		/// <summary>
		/// The base version returns null. GetDetailListingReportDataSource reads Tables[0] of
		/// whatever this returns, so an override must return at least one table.
		/// </summary>
		protected virtual DataSet LoadDetailListingReportData(string dtlKeys, StockAdjustmentDetailReportingCriteria criteria)
		{
			return null;
		}
		
		protected virtual DataSet LoadDetailListingReportDesignerData()
		{
			return null;
		}	
		#endregion

        /// <summary>
        /// The search hooks do nothing in the base class. They receive the criteria, a target
        /// DataSet and a check-edit column name, and have an effect only where a subclass overrides
        /// them.
        /// </summary>
        public virtual void DetailListingBasicSearch(StockAdjustmentDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName) { }
        public virtual void DetailListingAdvanceSearch(AdvancedStockAdjustmentCriteria criteria, DataSet newDS, string checkEditColumnName) { }
	}
}
