/*
 * Defines the error raised when a conversion line uses the same unit on both sides, and the base
 * command that builds and prints the conversion detail listing report. Create picks the
 * database-specific subclass and sets its database and report options. Print and preview load data
 * through virtual methods that the subclass overrides. PreparingDetailListingReportDataSet then
 * combines the first loaded table with a one-row "Report Option" table before ReportTool renders
 * it. GetWhereSQL joins the criteria filters and the cancelled-document choice into one SQL
 * condition for the subclass's queries.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
	[Serializable]
	public class NotAllowSameFromUOMAndToUOMException : AppException 
	{
		/// <summary>
		/// The message comes from the localizer, so it appears in the user's language.
		/// </summary>
		public NotAllowSameFromUOMAndToUOMException ():base(Localizer.GetString(StockUOMConversionString.DifferentFromUOMAndToUOM)){}
	}

    #region Stock UOM Conversion Report Class

	public class StockUOMConversionReportCommand
	{
		private BasicReportOption myReportOption;
		protected DBSetting myDBSetting;

        /// <summary>
        /// Table names for the master and detail data that subclasses can use when loading report
        /// data.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";

        /// <summary>
        /// Used both as the report style passed to ReportTool and as the data name of the report
        /// data set.
        /// </summary>
        public const string DetailListingReportStyle = "Stock UOM Conversion Detail Listing";

        public BasicReportOption ReportOption { get { return myReportOption; } }
        public DBSetting DBSetting { get { return myDBSetting; } }

        public static StockUOMConversionReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption)
        {
            StockUOMConversionReportCommand reportCommand = null;

            // Only the SQL server type gets a command object; any other type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                reportCommand = new StockUOMConversionReportCommandSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The fields are filled after construction because the subclass is created without
            // arguments.
            reportCommand.myDBSetting = dbSetting;
            reportCommand.myReportOption = reportOption;
            return reportCommand;
        }

        /// <summary>
        /// Builds a condition without the WHERE keyword, so the caller must add it, and the query
        /// must alias the master table as UOMCONV. Every filter must match because MatchAll is
        /// true.
        /// </summary>
        protected string GetWhereSQL(StockUOMConversionDetailReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string whereSQL = "";
            SearchCriteria savingSearchCriteria = new SearchCriteria();

            savingSearchCriteria.AddFilter(reportingCriteria.DateFilter);
            savingSearchCriteria.AddFilter(reportingCriteria.DocumentFilter);
            savingSearchCriteria.AddFilter(reportingCriteria.ItemCodeFilter);
            savingSearchCriteria.AddFilter(reportingCriteria.ItemGroupFilter);
            savingSearchCriteria.AddFilter(reportingCriteria.ItemTypeFilter);
            savingSearchCriteria.AddFilter(reportingCriteria.LocationFilter);
            savingSearchCriteria.AddFilter(reportingCriteria.ProjecNoFilter);
            savingSearchCriteria.AddFilter(reportingCriteria.DeptNoFilter);
            savingSearchCriteria.MatchAll = true;
            String filterSQL = savingSearchCriteria.BuildSQL(cmd);
            
            if (filterSQL.Length > 0)
            {
                whereSQL = filterSQL;
            }

            // Adds the cancelled flag test to the condition. With no filters and NotCancelledOnly
            // the result is " UOMCONV.Cancelled = 'F' "; with filter text X it is X followed by "
            // And UOMCONV.Cancelled = 'F' ". Any other option adds nothing, so both cancelled and
            // active documents are included.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.NotCancelledOnly)
            {
                if (whereSQL.Length > 0)
                    whereSQL += " And UOMCONV.Cancelled = 'F' ";
                else
                    whereSQL = " UOMCONV.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledOnly)
            {
                if (whereSQL.Length > 0)
                    whereSQL += " And UOMCONV.Cancelled = 'T' ";
                else
                    whereSQL = " UOMCONV.Cancelled = 'T' ";
            }
          
            return whereSQL;
        }

        #region Detail Listing Report Methods

        public void PrintDetailListingReport(string dtlKeys, StockUOMConversionDetailReportingCriteria criteria)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversionDetailListing), "STK_UConv_DTLLIST_REPORT_PRINT", "STK_UConv_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // This overload always passes false for the default flag; the next one lets the caller
            // choose.
            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, false, myReportOption, reportInfo);
        }
        public void PrintDetailListingReport(string dtlKeys, StockUOMConversionDetailReportingCriteria criteria, bool defaultValue)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversionDetailListing), "STK_UConv_DTLLIST_REPORT_PRINT", "STK_UConv_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, myReportOption, reportInfo);
        }

        public void PreviewDetailListingReport(string dtlKeys, StockUOMConversionDetailReportingCriteria criteria)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversionDetailListing), "STK_UConv_DTLLIST_REPORT_PRINT", "STK_UConv_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Unlike the print overload, this preview passes true for the default flag.
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, true, false, myReportOption, reportInfo);
        }

        public void PreviewDetailListingReport(string dtlKeys, StockUOMConversionDetailReportingCriteria criteria, bool defaultValue)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversionDetailListing), "STK_UConv_DTLLIST_REPORT_PRINT", "STK_UConv_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, false, myReportOption, reportInfo);
        }

        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, StockUOMConversionDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, dataName,"Stock UOM Conversion Master");
            // A copy is added because a DataTable that already belongs to one DataSet cannot be
            // added to another.
            dataSet.Tables.Add(dsReportData.Tables[0].Copy());

            System.Data.DataTable dtReportOption = new System.Data.DataTable("Report Option");
            dtReportOption.Columns.Add(new System.Data.DataColumn("Criteria", typeof(string)));
            dtReportOption.Columns.Add(new System.Data.DataColumn("ShowCriteria", typeof(string)));
            dtReportOption.Columns.Add(new System.Data.DataColumn("GroupBy", typeof(string)));
            dtReportOption.Columns.Add(new System.Data.DataColumn("SortBy", typeof(string)));

            if (criteria != null)
            {
                System.Data.DataRow newRow = dtReportOption.NewRow();

                string readableCriteria = "";
                // Joins the criteria lines with "\n" and leaves a trailing newline; ["A", "B"]
                // becomes "A\nB\n".
                foreach (string column in criteria.ReadableTextArray)
                {
                    readableCriteria += column + "\n";
                }

                newRow["Criteria"] = readableCriteria;
                newRow["ShowCriteria"] = ((criteria.IsShowCriteria) ? "Yes" : "No");
                newRow["GroupBy"] = criteria.GroupBy;
                newRow["SortBy"] = criteria.SortBy;
                dtReportOption.Rows.Add(newRow);
            }
            else
            {
                // Null criteria comes from the designer data source, so a fixed sample row is
                // written for layout design.
                System.Data.DataRow newRow = dtReportOption.NewRow();
                newRow["Criteria"] = "Default criteria";
                newRow["ShowCriteria"] = "Yes";
                newRow["GroupBy"] = "Item Code";
                newRow["SortBy"] = "Date";
                dtReportOption.Rows.Add(newRow);
            }

            dataSet.Tables.Add(dtReportOption);
            // Runs after the report data and option tables are in place, so the default tables are
            // added last.
            dataSet.AddDefaultTables();
            return dataSet;
        }

        public object GetDetailListingReportDataSource(string dtlKeys, StockUOMConversionDetailReportingCriteria criteria)
        {
			DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }
        public object GetDetailListingReportDesignerDataSource()
        {
			DataSet dsReportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }

        #endregion Detail Listing Report Methods

        #region Load Report Data methods

        /// <summary>
        /// Subclasses supply the data; the base returns null. PreparingDetailListingReportDataSet
        /// reads Tables[0] of the result, so an override must return a data set with at least one
        /// table.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, StockUOMConversionDetailReportingCriteria criteria)
        {
            return null;
        }
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        #endregion Load Report Data methods

        /// <summary>
        /// Does nothing in the base class; searching happens only when a subclass overrides it, and
        /// the same holds for DetailListingAdvanceSearch.
        /// </summary>
        public virtual void DetailListingBasicSearch(StockUOMConversionDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }
        public virtual void DetailListingAdvanceSearch(AdvancedStockUOMConversionCriteria criteria, DataSet newDS, string checkEditColumnName)
        {
        }
	}

    #endregion
}
