/*
 * Builds the data behind the stock update cost detail listing report and passes it to the
 * reporting tool for printing, previewing or designing. Create picks the command subclass for the
 * server type and stores the database setting and report option that later calls use. Print and
 * preview load rows through virtual loaders, then wrap them with a one-row report option table in
 * a DocumentReportDataSet before handing them to ReportTool. GetWhereSQL turns the criteria
 * filters and the cancelled-document choice into a SQL condition with parameters on the caller's
 * command. Report type handlers supply designer data sources, and the serializable criteria
 * classes hold the filters and build readable criteria text.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
	#region Report Command
	/// <summary>
	/// Holds the database setting and report option, both set only by Create, so instances should
	/// come from Create rather than from a subclass constructor alone.
	/// </summary>
	public class StockUpdateCostReportCommand
	{
		private BasicReportOption myReportOption;
		protected DBSetting myDBSetting;
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";
		/// <summary>
		/// Used both as the report style passed to ReportTool and as the data name of the printing
		/// data set, so both must keep this exact string.
		/// </summary>
		public const string DetailListingReportStyle = "Stock Update Cost Detail Listing";

		public BasicReportOption ReportOption { get { return myReportOption; } }
		public DBSetting DBSetting { get { return myDBSetting; } }

	    /// <summary>
	    /// The SQL server type gets the SQL subclass, and every other type is passed to
	    /// ThrowServerTypeNotSupportedException. The setting and option are assigned afterwards
	    /// because the subclass is created without arguments.
	    /// </summary>
	    public static StockUpdateCostReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption)
		{
			StockUpdateCostReportCommand command=null;
			if (dbSetting.ServerType==DBServerType.SQL)
			{
				command=new StockUpdateCostReportCommandSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			command.myDBSetting=dbSetting;
            command.myReportOption = reportOption;
			return command;
		}

		/// <summary>
		/// Returns a condition with no WHERE keyword, or an empty string when no filter applies and
		/// both cancelled and uncancelled documents are wanted. Parameter values go onto cmd, so
		/// the same cmd must run the query.
		/// </summary>
		protected string GetWhereSQL(StockUpdateCostDetailReportingCriteria reportingCriteria, SqlCommand cmd)
		{
			string whereSQL="";

            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(reportingCriteria.DateFilter);
            searchCriteria.AddFilter(reportingCriteria.DocumentFilter);
            searchCriteria.AddFilter(reportingCriteria.ItemCodeFilter);
            searchCriteria.AddFilter(reportingCriteria.ItemGroupFilter);
            searchCriteria.AddFilter(reportingCriteria.ItemTypeFilter);
            // Filters are joined with AND, so a row must pass the date, document, item code, item
            // group and item type filters together.
            searchCriteria.MatchAll = true;
            string filterSQL;
            // Besides returning the text, BuildSQL registers the parameters the text refers to on
            // cmd.
            filterSQL = searchCriteria.BuildSQL(cmd);
            if (filterSQL.Length > 0)
            {
                whereSQL = filterSQL;
            }

            // Example: with no filters and UncancelledDocument, the result is "
            // UPDATECOST.Cancelled = 'F' ". With a date range it becomes the filter text followed
            // by " And UPDATECOST.Cancelled = 'F' ". BothCancelledAndUncancelled adds nothing.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UncancelledDocument)
			{
                if (whereSQL.Length > 0)
                    whereSQL += " And UPDATECOST.Cancelled = 'F' ";
                else
                    whereSQL = " UPDATECOST.Cancelled = 'F' ";
			}
			else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledDocumentOnly)
			{
                if (whereSQL.Length > 0)
                    whereSQL += " And UPDATECOST.Cancelled = 'T' ";
                else
                    whereSQL = " UPDATECOST.Cancelled = 'T' ";
			}

			return whereSQL;
		}

        #region Print Detail Reporting
        /// <summary>
        /// Prints with false for the default flag, where the other overload lets the caller choose
        /// it. The title, print and export identifiers, and criteria text are the same in all four
        /// print and preview methods.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, StockUpdateCostDetailReportingCriteria criteria)
        {
            ReportInfo info = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCostDetailListing), "STK_UCost_DTLLIST_REPORT_PRINT", "STK_UCost_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys,criteria), myDBSetting, false, myReportOption, info);
        }

        public void PrintDetailListingReport(string dtlKeys, StockUpdateCostDetailReportingCriteria criteria, bool defaultValue)
        {
            ReportInfo info = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCostDetailListing), "STK_UCost_DTLLIST_REPORT_PRINT", "STK_UCost_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, myReportOption, info);
        }

        /// <summary>
        /// Passes true where the other preview overload passes the caller's defaultValue. The
        /// following false argument is fixed in both preview overloads.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, StockUpdateCostDetailReportingCriteria criteria)
        {
            ReportInfo info = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCostDetailListing), "STK_UCost_DTLLIST_REPORT_PRINT", "STK_UCost_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys,criteria), myDBSetting, true, false, myReportOption, info);
        }

        public void PreviewDetailListingReport(string dtlKeys, StockUpdateCostDetailReportingCriteria criteria, bool defaultValue)
        {
            ReportInfo info = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCostDetailListing), "STK_UCost_DTLLIST_REPORT_PRINT", "STK_UCost_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys,criteria), myDBSetting, defaultValue, false, myReportOption, info);
        }

        /// <summary>
        /// The result holds a copy of the first loaded table, a one-row "Report Option" table
        /// describing the criteria, and whatever AddDefaultTables adds.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, StockUpdateCostDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet printingDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Stock Update Cost Master");
            
            // Copy is needed because a DataTable that already belongs to dsReportData cannot be
            // added to a second DataSet.
            printingDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            DataTable dtReportingOption = new DataTable("Report Option");
            dtReportingOption.Columns.Add(new DataColumn("Criteria", typeof(string)));
            dtReportingOption.Columns.Add(new DataColumn("ShowCriteria", typeof(string)));
            dtReportingOption.Columns.Add(new DataColumn("GroupBy", typeof(string)));
            dtReportingOption.Columns.Add(new DataColumn("SortBy", typeof(string)));
            dtReportingOption.Columns.Add(new DataColumn("FromDate", typeof(DateTime)));
            dtReportingOption.Columns.Add(new DataColumn("ToDate", typeof(DateTime)));
            dtReportingOption.Columns.Add(new DataColumn("DocumentFilterTypeString", typeof(string)));
            dtReportingOption.Columns.Add(new DataColumn("CancelledStatus", typeof(string)));

            // The designer path passes null, so a default criteria object supplies the option
            // values, letting the designer see every column filled.
            StockUpdateCostDetailReportingCriteria reportCriteria = criteria;
            if (reportCriteria == null)
                reportCriteria = new StockUpdateCostDetailReportingCriteria();

            DataRow dr = dtReportingOption.NewRow();
            dr["Criteria"] = reportCriteria.ReadableText;
            dr["ShowCriteria"] = reportCriteria.IsShowCriteria ? "Yes" : "No";
            dr["GroupBy"] = reportCriteria.GroupBy;
            dr["SortBy"] = reportCriteria.SortBy;

            // Open bounds become DateTime.MinValue and MaxValue, so a layout can always print a
            // range. Example: a range with only To set gives FromDate = MinValue and ToDate = that
            // date. Any non-range filter gives the full Min to Max span.
            if (reportCriteria.DateFilter.Type == FilterType.ByRange)
            {
                if (reportCriteria.DateFilter.From == null || reportCriteria.DateFilter.From.ToString().Length == 0)
                    dr["FromDate"] = DateTime.MinValue;
                else
                    dr["FromDate"] = (DateTime)reportCriteria.DateFilter.From;
                if (reportCriteria.DateFilter.To == null || reportCriteria.DateFilter.To.ToString().Length == 0)
                    dr["ToDate"] = DateTime.MaxValue;
                else
                    dr["ToDate"] = (DateTime)reportCriteria.DateFilter.To;
            }
            else
            {
                dr["FromDate"] = DateTime.MinValue;
                dr["ToDate"] = DateTime.MaxValue;
            }
            dr["DocumentFilterTypeString"] = reportCriteria.DocumentFilter.ToFilterTypeString();
            // Maps the enum to display text. Any value other than the two tested, including
            // UncancelledDocument, shows "Show Uncancelled".
            if (reportCriteria.IsPrintCancelled == CancelledDocumentOption.BothCancelledAndUncancelled)
                dr["CancelledStatus"] = "Show All";
            else if (reportCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledDocumentOnly)
                dr["CancelledStatus"] = "Show Cancelled";
            else
                dr["CancelledStatus"] = "Show Uncancelled";

            dtReportingOption.Rows.Add(dr);
            printingDataSet.Tables.Add(dtReportingOption);
            printingDataSet.AddDefaultTables();	
            return printingDataSet;
        }

        /// <summary>
        /// Loads the data for the chosen detail keys and criteria, then shapes it with the criteria
        /// for the report.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, StockUpdateCostDetailReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Same shaping as the printing path, but over designer data and with null criteria, so the
        /// option row uses default values.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }

        /// <summary>
        /// The base version returns null. Subclasses override it to supply the DataSet whose first
        /// table becomes the report data.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, StockUpdateCostDetailReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Empty in the base class, so calling it on the base does nothing to newDS. Subclasses
        /// override it to search.
        /// </summary>
        public virtual void DetailListingBasicSearch(StockUpdateCostDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {

        }

        public virtual void DetailListingAdvanceSearch(AdvancedStockUpdateCostCriteria criteria, DataSet newDS, string checkEditColumnName)
        {

        }
	}
	#endregion

	#region Standard Print Handler

	/// <summary>
	/// Gives the stock update cost document report its designer data through StockUpdateCostCommand
	/// instead of the report command in this file.
	/// </summary>
	public class StockUpdateCostReportTypeHandler : StockDocumentReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return StockUpdateCostCommand.Create(dbSetting).GetReportDesignerDataSource();
		}
	}

    /// <summary>
    /// Passes null to the listing designer source, so no listing criteria are applied.
    /// </summary>
    public class StockUpdateCostListingReportTypeHandler : BaseReportTypeHandler
	{
        public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return StockUpdateCostCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}
	}

    /// <summary>
    /// Builds the designer source from the user's saved report option so the designer matches the
    /// printing setup.
    /// </summary>
    public class StockUpdateCostDetailListingReportTypeHandler : StockUpdateCostReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            BasicReportOption reportOption = null;
            try
            {
                // Any failure to load or cast the saved setting is ignored and leads to a new
                // default BasicReportOption.
                reportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockUpdateCostReportOption.setting");
            }
            catch { }
            if (reportOption == null)
            {
                reportOption = new BasicReportOption();
            }

            StockUpdateCostReportCommand command = StockUpdateCostReportCommand.Create(dbSetting, reportOption);
            return command.GetDetailListingReportDesignerDataSource();
        }
    }
	#endregion

	#region Report Criteria

	/// <summary>
	/// Filters shared by the update cost report criteria. It is marked serializable so instances
	/// can be saved with the rest of the criteria.
	/// </summary>
	[Serializable]
    public class StockUpdateCostReportCommonCriteria : ReportCriteria
	{
        /// <summary>
        /// Both filters use the UPDATECOST table alias, which the queries built from GetWhereSQL
        /// must use.
        /// </summary>
        protected Filter myDateFilter = new Filter("UPDATECOST", "DocDate", Localizer.GetString(StockStringId.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("UPDATECOST", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.UpdateStockCost);
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UncancelledDocument;
        /// <summary>
        /// Starts at 0 and is only stored and returned here.
        /// </summary>
        protected int myReportTypeOption=0;
        #region Public Properties
        public Filter DateFilter { get { return myDateFilter; } }
        public Filter DocumentFilter { get { return myDocumentNoFilter; } }
        
        public CancelledDocumentOption IsPrintCancelled
        {
            get { return this.myIsPrintCancelled; }
            set { this.myIsPrintCancelled = value; }
        }

        public int ReportTypeOption { get { return myReportTypeOption; } set { myReportTypeOption = value; } }

        #endregion

        /// <summary>
        /// Extends the base text list. A filter that yields no readable text adds no entry.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
		{
            ArrayList arrText = base.GetFilterOptionsText();
			string text;

            // Date text is wrapped in the localized report date string, while the document number
            // text is added as it is.
            text = myDateFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                arrText.Add(Localizer.GetString(StockStringId.ReportDate, text));
            }
            text = myDocumentNoFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                arrText.Add(text);
            }
			return arrText;
		}
	}

    /// <summary>
    /// Adds group and sort choices to the common criteria, and adds their text to the report
    /// options.
    /// </summary>
    [Serializable]
    public class StockUpdateCostReportingCriteria : StockUpdateCostReportCommonCriteria
    {
        public ListingGroupByOption GroupBy
        {
            get { return this.myGroupBy; }
            set { this.myGroupBy = value; }
        }

        public ListingSortByOption SortBy
        {
            get { return this.mySortBy; }
            set { this.mySortBy = value; }
        }


        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList arrText = base.GetFilterOptionsText();
            // The cancelled-document choice is added every time, whatever the filters produce.
            arrText.Add(GetCancelledDocumentOptionText(this.myIsPrintCancelled));

            if (arrText.Count == 0)
            {
                arrText.Add(Localizer.GetString(ReportCriteriaStringId.ShowAll));
            }
            return arrText;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList arrText = base.GetReportOptionsText();
            arrText.Add(GetSortByText(Localizer.GetString(this.mySortBy)));
            arrText.Add(GetGroupByText(Localizer.GetString(this.myGroupBy)));
            return arrText;
        }

        protected ListingGroupByOption myGroupBy;
        /// <summary>
        /// Sorting starts by date, while grouping starts at the enum's default value.
        /// </summary>
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;
    }
	#endregion
}
