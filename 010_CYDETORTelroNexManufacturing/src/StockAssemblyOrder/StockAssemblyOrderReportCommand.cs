/*
 * Builds the stock assembly order detail listing report and sends it to be printed or previewed.
 * Create picks a database-specific subclass and stores the connection setting and report option on
 * it. Each print or preview call loads rows through a virtual loader that a subclass overrides,
 * then wraps them with a one-row "Report Option" table and passes the set to ReportTool.
 * GetWhereSQL gives subclasses one filter condition that joins the user's filters with the
 * cancelled-document choice.
 */
#region Using
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SearchFilter;
#endregion

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    #region StockAssemblyOrderReportCommand Class

    /// <summary>
    /// Get instances from Create so that myDBSetting and myReportOption are set, because the
    /// constructor leaves both null.
    /// </summary>
    public class StockAssemblyOrderReportCommand
    {
		/// <summary>
		/// Set only by Create and passed unchanged to every ReportTool call.
		/// </summary>
		private BasicReportOption myReportOption;
        /// <summary>
        /// Protected so subclasses can reach the connection setting that Create assigns after
        /// construction.
        /// </summary>
        protected DBSetting myDBSetting;
        
		#region Report option

		//Get report option
		public BasicReportOption ReportOption
		{
			get
            {
				return myReportOption;
			}
		}

		//Get DBSetting
		public DBSetting DBSetting
		{
			get
			{
                return myDBSetting;
			}
		}

		#endregion 

		#region Common
		/// <summary>
		/// Only SQL Server gets a command, the SQL subclass. Any other server type goes to
		/// ThrowServerTypeNotSupportedException. The fields are assigned here because the object is
		/// made with a parameterless constructor.
		/// </summary>
		public static StockAssemblyOrderReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption)
		{
			StockAssemblyOrderReportCommand reportCommand = null;

			if (dbSetting.ServerType == DBServerType.SQLServer)
			{
				reportCommand = new StockAssemblyOrderReportCommandSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			reportCommand.myDBSetting = dbSetting;
			reportCommand.myReportOption = reportOption;
			return reportCommand;
		}

		/// <summary>
		/// Returns a bare condition with no WHERE keyword, or an empty string when no filter
		/// produces SQL and no cancelled clause applies. The command is passed to BuildSQL so the
		/// filters are built against the same SqlCommand the caller will run.
		/// </summary>
		protected string GetWhereSQL(StockAssemblyOrderDetailReportingCriteria reportingCriteria, SqlCommand cmd)
		{
			string whereSQL = "";
			CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
			criteria.AddFilter(reportingCriteria.DateFilter);
			criteria.AddFilter(reportingCriteria.DocumentFilter);
			criteria.AddFilter(reportingCriteria.ItemCodeFilter);
			criteria.AddFilter(reportingCriteria.ItemGroupFilter);
			criteria.AddFilter(reportingCriteria.ItemTypeFilter);
			criteria.AddFilter(reportingCriteria.LocationFilter);
			criteria.AddFilter(reportingCriteria.ProjecNoFilter);
            criteria.AddFilter(reportingCriteria.DeptNoFilter);
            // With MatchAll set, all eight filters must hold together rather than any one of them.
            criteria.MatchAll = true;

			string criteriaSQL = criteria.BuildSQL(cmd);

			if (criteriaSQL.Length > 0)
			{
				whereSQL = criteriaSQL;
			}

            // If the filters give "X", the result is "X And ASMORDER.Cancelled = 'F' ". With no
            // filters it is only the cancelled clause. Any other option value adds no clause, so
            // both cancelled and active orders are listed.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.NotCancelledDocument)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL += " And ASMORDER.Cancelled = 'F' ";
                }
                else
                {
                    whereSQL = " ASMORDER.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledDocument)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL += " And ASMORDER.Cancelled = 'T' ";
                }
                else
                {
                    whereSQL = " ASMORDER.Cancelled = 'T' ";
                }
            }

			return whereSQL;
		}
		#endregion 

		#region DetailListing Report
        /// <summary>
        /// Used both as the report style passed to ReportTool and as the data name of the prepared
        /// data set.
        /// </summary>
        public const string DetailListingReportStyle = "Stock Assembly Order Detail Listing";
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";

        public void PrintDetailListingReport(string dtlKeys, StockAssemblyOrderDetailReportingCriteria criteria)
        {
            string reportCondition = "";
            // Each criteria text is followed by "\n", so a non-empty condition ends in a newline.
            // An empty array gives "".
            foreach (string criteriaText in criteria.ReadableTextArray)
            {
                reportCondition += criteriaText + "\n";
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyOrderString.StockAssemblyOrderDetailListing), "MF_ASMORDER_DTLLIST_REPORT_PRINT", "MF_ASMORDER_DTLLIST_REPORT_EXPORT", reportCondition);
            ReportTool.PrintReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, false, myReportOption, reportInfo);
        }

        /// <summary>
        /// Same as the overload above, except the caller supplies the boolean that the other
        /// overload fixes to false.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, StockAssemblyOrderDetailReportingCriteria criteria, bool defaultValue)
        {
            string reportCondition = "";
            foreach (string criteriaText in criteria.ReadableTextArray)
            {
                reportCondition += criteriaText + "\n";
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyOrderString.StockAssemblyOrderDetailListing), "MF_ASMORDER_DTLLIST_REPORT_PRINT", "MF_ASMORDER_DTLLIST_REPORT_EXPORT", reportCondition);
            ReportTool.PrintReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, myReportOption, reportInfo);
        }

        /// <summary>
        /// Passes true and then false to PreviewReport. The overload below replaces only the first
        /// of these with the caller's value.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, StockAssemblyOrderDetailReportingCriteria criteria)
        {
            string reportCondition = "";
            foreach (string criteriaText in criteria.ReadableTextArray)
            {
                reportCondition += criteriaText + "\n";
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyOrderString.StockAssemblyOrderDetailListing), "MF_ASMORDER_DTLLIST_REPORT_PRINT", "MF_ASMORDER_DTLLIST_REPORT_EXPORT", reportCondition);
            ReportTool.PreviewReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, true, false, myReportOption, reportInfo);
        }

        public void PreviewDetailListingReport(string dtlKeys, StockAssemblyOrderDetailReportingCriteria criteria, bool defaultValue)
        {
            string reportCondition = "";
            foreach (string criteriaText in criteria.ReadableTextArray)
            {
                reportCondition += criteriaText + "\n";
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyOrderString.StockAssemblyOrderDetailListing), "MF_ASMORDER_DTLLIST_REPORT_PRINT", "MF_ASMORDER_DTLLIST_REPORT_EXPORT", reportCondition);
            ReportTool.PreviewReport(DetailListingReportStyle, this.GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, false, myReportOption, reportInfo);
        }

        /// <summary>
        /// Combines the loaded rows with report settings. The first table of the loaded data
        /// becomes the listing rows, then a one-row "Report Option" table is added, then
        /// AddDefaultTables runs. Only Tables[0] of the input is used.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, StockAssemblyOrderDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet reportData = new DocumentReportDataSet(myDBSetting, dataName, "Stock Assembly Master");
            // Copy is required because a DataTable can belong to only one DataSet. Adding the
            // loader's own table would throw.
            reportData.Tables.Add(dsReportData.Tables[0].Copy());
            DataTable optionDataTable = new DataTable("Report Option");
            DataColumn criteriaColumn = new System.Data.DataColumn("Criteria", typeof(string));
            optionDataTable.Columns.Add(criteriaColumn);
            DataColumn showCriteriaColumn = new DataColumn("ShowCriteria", typeof(string));
            optionDataTable.Columns.Add(showCriteriaColumn);
            DataColumn groupByColumn = new DataColumn("GroupBy", typeof(string));
            optionDataTable.Columns.Add(groupByColumn);
            DataColumn sortByColumn = new DataColumn("SortBy", typeof(string));
            optionDataTable.Columns.Add(sortByColumn);
            // A null criteria comes from the designer path and gives a fixed sample row instead of
            // the user's choices.
            if (criteria != null)
            {
                DataRow optionRow = optionDataTable.NewRow();
                string condition = "";
                foreach (string text in criteria.ReadableTextArray)
                {
                    condition += text + "\n";
                }
                optionRow["Criteria"] = condition;
                // Stored as the text "Yes" or "No" because every option column is typed as string.
                optionRow["ShowCriteria"] = (criteria.IsShowCriteria) ? "Yes" : "No";
                optionRow["GroupBy"] = criteria.GroupBy;
                optionRow["SortBy"] = criteria.SortBy;
                optionDataTable.Rows.Add(optionRow);
            }
            else
            {
                DataRow optionRow = optionDataTable.NewRow();
                optionRow["Criteria"] = "Default criteria";
                optionRow["ShowCriteria"] = "Yes";
                optionRow["GroupBy"] = "Item Code";
                optionRow["SortBy"] = "Date";
                optionDataTable.Rows.Add(optionRow);
            }
            // Added before AddDefaultTables, so the option table sits next to the listing rows in
            // the set.
            reportData.Tables.Add(optionDataTable);
            reportData.AddDefaultTables();
            return reportData;
        }

        /// <summary>
        /// Runs the subclass loader with the user's keys and criteria, then builds the report data
        /// set with the real option values.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, StockAssemblyOrderDetailReportingCriteria criteria)
        {
            DataSet ds = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(ds, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Used by the report designer: it loads designer data and passes null criteria, so the
        /// option row holds default text.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet ds = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(ds, null, DetailListingReportStyle);
        }

        /// <summary>
        /// Returns null in the base class. A subclass provides the rows, and the first table it
        /// returns becomes the listing data.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, StockAssemblyOrderDetailReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Does nothing here; any search behaviour comes from an override.
        /// </summary>
        public virtual void DetailListingBasicSearch(StockAssemblyOrderDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// Does nothing here; an override decides how the advanced criteria fill newDS.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(AdvancedStockAssemblyOrderCriteria criteria, DataSet newDS, string checkEditColumnName)
        {
        }
		#endregion
    }
    #endregion
}
