/*
 * Builds the data set for the delivery return detail listing report and hands it to the shared
 * report tool for printing or preview. It also fills the grid of detail lines the user picks from,
 * through a basic and an advanced search. The static Create factory returns the SQL Server
 * subclass, which supplies the queries behind the virtual loader and search hooks. Print and
 * preview keep the last prepared data source in the old* fields and reuse it while the key list
 * and the main report options stay the same. A search resets the cached key list so that the next
 * print or preview with a new key list reloads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
	/// <summary>
	/// The base class holds the report caching, the data-set shaping and the print and preview
	/// entry points; the nested SQL class overrides the loaders and the searches.
	/// </summary>
	public class DeliveryReturnDetailListingReport : DeliveryReturnCommand
	{
		#region Constructors
		/// <summary>
		/// Passed as the report style to both PrintReport and PreviewReport and as the data name of
		/// the prepared report data set, so all three stay in step.
		/// </summary>
		public const string DetailListingReportStyle = "Delivery Return Detail Listing";
		
		/// <summary>
		/// Internal, so callers outside the assembly go through Create and get a subclass that
		/// matches the server type.
		/// </summary>
		internal DeliveryReturnDetailListingReport(DBSetting dbSetting)
			: base(dbSetting)
		{
		}

		/// <summary>
		/// Returns the SQL Server implementation, which is the only subclass this factory builds.
		/// </summary>
		public static DeliveryReturnDetailListingReport Create(DBSetting dbSetting)
		{
			DeliveryReturnDetailListingReport result = null;

			// Only SQL2000 is mapped to an implementation; any other server type goes to
			// ThrowServerTypeNotSupportedException.
			if (dbSetting.ServerType == DBServerType.SQL2000)
			{
				result = new DeliveryReturnDetailListingReportSQL(dbSetting);
			}
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			return result;
        }

        #endregion

        /// <summary>
        /// Hook for the detail rows and their header columns, keyed by the chosen detail keys; the
        /// SQL subclass overrides it, and the base version returns null.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, DeliveryReturnDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Hook for the sample rows shown in the report designer; the SQL subclass overrides it,
        /// and the base version returns null.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Cache keys for PrintDetailListingReport and PreviewDetailListingReport: when the key
        /// list and all of these options match the last call, oldDataSource is reused and not
        /// queried again.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy = DetailListingSortByOption.DocNo;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail = false;
        protected bool oldExcItemPackageMaster = false;
        /// <summary>
        /// Last prepared report data source, handed straight to the report tool when the cache keys
        /// have not changed.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Detail key list used for the cached data source; the search methods set it back to
        /// empty.
        /// </summary>
        protected string oldDtlKeyList = "";

        #region reporting
        /// <summary>
        /// Fills the selection grid from the reporting criteria; the base version does nothing and
        /// the SQL subclass supplies the query.
        /// </summary>
        public virtual void DetailListingBasicSearch(DeliveryReturnDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {

        }

        /// <summary>
        /// Fills the selection grid from advanced criteria; the base version does nothing and the
        /// SQL subclass supplies the query.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(DeliveryReturnAdvanceCriteria criteria, DataSet newDS, DeliveryReturnListingReportTypeOption reportTypeOption, string checkEditColumnName)
        {
            
        }

 
        /// <summary>
        /// Prints the listing for the chosen detail keys, rebuilding the data source only when the
        /// keys or a main report option have changed since the last print or preview.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, DeliveryReturnDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // Criteria fields not listed here, such as the date or debtor filters, are not cache
            // keys, so changing only those reuses the old data source.
            if (string.Compare(oldDtlKeyList, dtlKeys) != 0
                || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria
                || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                // Loads and shapes the data first, then records the keys, so the cache always
                // describes the data source it holds.
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // The two strings appear to be the print and export command names given to ReportInfo,
            // and the readable criteria text goes with the report.
            TelroNex.Report.ReportInfo reportInfo = new TelroNex.Report.ReportInfo(Localization.Localizer.GetString(DeliveryReturnString.DeliveryReturnDetailListing), "INV_SALES_DR_DTLLIST_REPORT_PRINT", "INV_SALES_DR_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // The cached data source is used even when the if block above was skipped.
            TelroNex.Report.ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, this.myDBSetting, isDefaultReport, this.ReportOption, reportInfo);
        }

        /// <summary>
        /// Same caching as PrintDetailListingReport, so a preview followed by a print with the same
        /// keys and options queries the database only once.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, DeliveryReturnDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys) != 0
                || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria
                || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            TelroNex.Report.ReportInfo reportInfo = new TelroNex.Report.ReportInfo(Localization.Localizer.GetString(DeliveryReturnString.DeliveryReturnDetailListing), "INV_SALES_DR_DTLLIST_REPORT_PRINT", "INV_SALES_DR_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // The extra false argument is a preview-only option of the report tool that the print
            // path does not pass.
            TelroNex.Report.ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, this.myDBSetting, isDefaultReport, false, this.ReportOption, reportInfo);
        }

        /// <summary>
        /// Turns the raw query result into the report data set: the master table is moved in, a
        /// one-row "Report Option" table is added describing the criteria, then the default tables
        /// are added.
        /// </summary>
        private TelroNex.Report.DocumentReportDataSet PreparingDetailListingReportDataSet(System.Data.DataSet dsReportData, DeliveryReturnDetailReportingCriteria criteria, string dataName)
        {
            TelroNex.Report.DocumentReportDataSet dsReport = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, dataName, "Delivery Return Master");

            // The loaders fill a single table named "Master", so Tables[0] holds all the joined
            // header and detail rows.
            System.Data.DataTable masterTable = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet at a time in ADO.NET, so it must be
            // removed from the source set before it is added to the report set.
            dsReportData.Tables.Remove(masterTable);
            dsReport.Tables.Add(masterTable);

            // One-row table whose columns the report layout can bind to, to print the criteria,
            // grouping and filter settings in the report.
            System.Data.DataTable reportOption = new System.Data.DataTable("Report Option");
            reportOption.Columns.Add("Criteria", typeof(System.String)); 
            reportOption.Columns.Add("ShowCriteria", typeof(System.String));
            reportOption.Columns.Add("GroupBy", typeof(System.String));
            reportOption.Columns.Add("SortBy", typeof(System.String));
            reportOption.Columns.Add("FromDate", typeof(System.DateTime));
            reportOption.Columns.Add("ToDate", typeof(System.DateTime));
            reportOption.Columns.Add("DocumentFilterTypeString", typeof(System.String));
            reportOption.Columns.Add("DebtorFilterTypeString", typeof(System.String));
            reportOption.Columns.Add("DebtorTypeFilterTypeString", typeof(System.String));
            reportOption.Columns.Add("SalesAgentFilterTypeString", typeof(System.String));
            reportOption.Columns.Add("CurrencyFilterTypeString", typeof(System.String));
            reportOption.Columns.Add("AreaFilterTypeString", typeof(System.String));
            reportOption.Columns.Add("SalesLocationFilterTypeString", typeof(System.String));
            reportOption.Columns.Add("CancelledStatus", typeof(System.String));
            // The designer path passes null, so a default criteria object supplies the values for
            // the option row.
            if (criteria == null)
                criteria = new DeliveryReturnDetailReportingCriteria();
            DataRow drReportOption = reportOption.NewRow();
            drReportOption["Criteria"] = criteria.ReadableText;
            drReportOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            drReportOption["GroupBy"] = criteria.GroupBy ;
            drReportOption["SortBy"] = criteria.SortBy ;
            // With a date range, an empty bound is widened to the extreme: a missing From becomes
            // DateTime.MinValue and a missing To becomes DateTime.MaxValue, so the range stays
            // open on that side.
            if (criteria.DateFilter.Type == FilterType.DateRange)
            {
                // The bound counts as empty when it is null or its string form has no characters;
                // otherwise it is cast to DateTime.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    drReportOption["FromDate"] = DateTime.MinValue;
                else
                    drReportOption["FromDate"] = (DateTime)criteria.DateFilter.From;

                // The same empty test as for From, but an empty To widens to DateTime.MaxValue.
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    drReportOption["ToDate"] = DateTime.MaxValue;
                else
                    drReportOption["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                // Any other filter type writes the widest range, so the date columns are never
                // left null.
                drReportOption["FromDate"] = DateTime.MinValue;
                drReportOption["ToDate"] = DateTime.MaxValue;
            }
            // Each filter is written as the text from its ToFilterTypeString call for the report
            // to print.
            drReportOption["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            drReportOption["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            drReportOption["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            drReportOption["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            drReportOption["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            drReportOption["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            drReportOption["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            // Maps the cancelled option to one of three labels; any value other than All or
            // Cancelled is shown as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                drReportOption["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                drReportOption["CancelledStatus"] = "Show Cancelled";
            else
                drReportOption["CancelledStatus"] = "Show Uncancelled";
            reportOption.Rows.Add(drReportOption);
            dsReport.Tables.Add(reportOption);
            // Added after the master and option tables, so the default tables come last in the
            // report data set.
            dsReport.AddDefaultTables();
            return dsReport;
        }

        /// <summary>
        /// Loads through the overridable hook and shapes the result, giving the object that print
        /// and preview cache in oldDataSource.
        /// </summary>
        public object GetDetailListingReportDataSource( string dtlKeys, DeliveryReturnDetailReportingCriteria criteria)
        {
            DataSet dsReportData;
            dsReportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Data source for the report designer: sample rows from
        /// LoadDetailListingReportDesignerData shaped in the same way as the real report data.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDetailListingReportDesignerData();
            // Null criteria makes the option row fall back to a new default criteria object.
            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }
        #endregion

        /// <summary>
        /// SQL Server implementation: builds the report and search queries as SQL text and runs
        /// them through the DBSetting or a SqlConnection.
        /// </summary>
        public class DeliveryReturnDetailListingReportSQL : DeliveryReturnDetailListingReport
        {
            internal DeliveryReturnDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// Builds one query joining header view A to detail rows B, restricted to the chosen
            /// detail keys, adds computed SortID and GroupID columns, and loads it into a table
            /// named "Master".
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, DeliveryReturnDetailReportingCriteria criteria)
            {
                string strSql = "";

                // With package details included, B is the inline detail query from
                // CreateViewDeliveryReturnDetailSqlString and not the detail view.
                if (criteria.IncludeItemPackageDetail)
                {
                    string itemDetailSQL = CreateViewDeliveryReturnDetailSqlString();

                    if (criteria.ExcludeItemPackageMaster)
                    {
                        // The appended WHERE is valid because the inline query ends with its last
                        // join and has no WHERE of its own; it keeps only rows whose PackageDocKey
                        // is null.
                        strSql = "Select A.*, B.* {0} {1} " +
                            "From vDeliveryReturn A Inner Join (" + itemDetailSQL + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) " +
                            "Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        // Only this branch orders the rows by detail key.
                        strSql = "Select A.*, B.* {0} {1} " +
                            "From vDeliveryReturn A Inner Join (" + itemDetailSQL + ") B On (A.DocKey = B.DocKey) " +
                            "Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) " +
                            "ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    // Without package details the plain detail view is joined, and the only filter
                    // is the key list.
                    strSql = "Select A.*, B.* {0} {1} " +
                        "From vDeliveryReturn A Inner Join vDeliveryReturnDetail B On (A.DocKey = B.DocKey) " +
                        "Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                string groupBySQL = "";
                string sortBySQL = "";

                // {0} receives the SortID column; a SortBy value matched by none of the branches
                // leaves sortBySQL empty, and no SortID column is selected.
                if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    sortBySQL = ",A.DocNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                    sortBySQL = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    sortBySQL = ",A.DebtorCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    sortBySQL = ",A.DebtorName AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                    sortBySQL = ",A.DebtorType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    sortBySQL = ",A.SalesAgent AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                    sortBySQL = ",A.DebtorAreaCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    sortBySQL = ",B.ItemCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    sortBySQL = ",B.ItemGroup AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    sortBySQL = ",B.ItemType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                    sortBySQL = ",B.Location AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    sortBySQL = ",B.ProjNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    sortBySQL = ",B.DeptNo AS SortID";

                // {1} receives four group columns: GroupID for grouping, GroupIDName as the label,
                // GroupIDDisplay and GroupIDDescription for the header. Date grouping uses style
                // 23 (yyyy-mm-dd) with dashes turned to slashes, giving yyyy/mm/dd, and displays
                // style 103 with its slashes removed, giving ddmmyyyy. Month uses the first six
                // characters of style 112, yyyymm, so months sort in time order; Year uses yyyy.
                // Any option without a branch gets empty-string columns, so the layout still finds
                // them.
                if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                    groupBySQL = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                    groupBySQL = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    groupBySQL = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    groupBySQL = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    groupBySQL = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    groupBySQL = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    groupBySQL = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    groupBySQL = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                    groupBySQL = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                    groupBySQL = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                    groupBySQL = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                    groupBySQL = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                    groupBySQL = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                    groupBySQL = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                    groupBySQL = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                else
                    groupBySQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";

                // The sort columns fill {0} and the group columns fill {1}, matching their places
                // in each query text above.
                strSql = string.Format(strSql, sortBySQL, groupBySQL);

                DataSet dsReportData = new DataSet();
                // The key list is passed as the @DtlKeyList parameter, which the query hands to
                // LIST to build the set of keys to match.
                myDBSetting.LoadDataSet(dsReportData, "Master", strSql, false,
                    new SqlParameter("@DtlKeyList", dtlKeys));

                return dsReportData;
            }

            /// <summary>
            /// Sample data for the report designer: at most 100 rows with fixed sort and group
            /// columns, so the designer shows filled grouping fields.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string strSql = "";

                // The package options come from static fields of
                // FormDeliveryReturnPrintDetailListing, as there are no criteria on this path.
                if (FormDeliveryReturnPrintDetailListing.incItemPackageDetail)
                {
                    string itemDetailSQL = CreateViewDeliveryReturnDetailSqlString();

                    if (FormDeliveryReturnPrintDetailListing.excItemPackageMaster)
                    {
                        // The same appended WHERE as in the report query, but with no key filter,
                        // so TOP 100 picks any matching rows.
                        strSql = "Select TOP 100 A.*, B.* {0} {1} from vDeliveryReturn A inner join (" + itemDetailSQL + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
                    }
                    else
                    {
                        strSql = "Select TOP 100 A.*, B.* {0} {1} from vDeliveryReturn A inner join (" + itemDetailSQL + ") B on (A.DocKey = B.DocKey) " +
                            "ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    strSql = "Select TOP 100 A.*, B.* {0} {1} from vDeliveryReturn A inner join vDeliveryReturnDetail B on (A.DocKey = B.DocKey)";
                }

                // Fixed sort by document date in yyyymmdd form, which sorts the same as the date
                // itself.
                string sortBySQL = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupBySQL = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";

                // Fills {0} and {1} as in the report query.
                strSql = string.Format(strSql, sortBySQL, groupBySQL);

                DataSet dsReportData = new DataSet();
                myDBSetting.LoadDataSet(dsReportData, "Master", strSql, false);

                return dsReportData;
            }

            /// <summary>
            /// Runs the advanced criteria against the DR and DRDTL tables and fills the grid's
            /// "Master" table with one row per detail line, keyed by DtlKey.
            /// </summary>
            public override void DetailListingAdvanceSearch(DeliveryReturnAdvanceCriteria criteria, DataSet newDS, DeliveryReturnListingReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Clearing the cached key list lets the next print or preview with a non-empty key
                // list rebuild its data source.
                oldDtlKeyList = "";
                // Relations are cleared only when the master-detail relation exists and may be
                // removed; the grid here is a flat table of detail rows.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable master = newDS.Tables["Master"];
                DataTable detail = newDS.Tables["Detail"];

                string udfColumns = "";

                // Each user-defined field is selected under an alias with its table prefix, DR for
                // header fields and DRDTL for detail fields, so a header and a detail field with
                // the same name stay apart.
                UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
                foreach (UDF.UDFColumn udf in udfUtil.GetUDF("DR"))
                    udfColumns = udfColumns + " , DR." + udf.FieldName + " AS DR" + udf.FieldName + " ";

                foreach (UDF.UDFColumn udf in udfUtil.GetUDF("DRDTL"))
                    udfColumns = udfColumns + " , B." + udf.FieldName + " AS DRDTL" + udf.FieldName + " ";

                // The connection is not opened here; SqlDataAdapter.Fill opens a closed connection
                // and closes it again when done.
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

                // {0} takes the WHERE text built from the criteria. DtlDescription, DtlTax and
                // DtlTotalInTax are aliases for detail columns whose names clash with, or add to,
                // header columns.
                string strSQL = " " +
                    "Select DR.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.DebtorType, D.AreaCode, Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, " 
                          + "B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc "+ udfColumns
                    + "From DR "
                        + " Inner Join DRDTL B on DR.DocKey = B.DocKey "
                            + " Left Outer Join Debtor D On (DR.DebtorCode = D.AccNo) "
                            + " Left Outer Join Branch On (DR.BranchCode = Branch.BranchCode) AND (DR.DebtorCode = Branch.AccNo) "
                            + " Left Outer Join Item I On (B.ItemCode = I.ItemCode) "
                            + " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) "
                            + " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) "
                            + " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) "
                    + " Where {0} ";

                try
                {
                    SqlDataAdapter da = null;

                        SqlCommand command = new SqlCommand();
                        command.Connection = conn;

                        // BuildSQL adds its parameters to this command, so the command text must
                        // be set on the same command before it runs.
                        string sql = criteria.BuildSQL(command);

                        // With no criteria the WHERE becomes "(1=1)", so the agent and user
                        // filters below can still be appended with AND.
                        if (sql == string.Empty)
                            sql = "(1=1)";

                        strSQL = string.Format(strSQL, sql);

                        // Limits rows to the sales agents the current user may see; an empty
                        // result adds no condition.
                        string agentSQL = base.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(command, "DR.SalesAgent");
                        if (agentSQL != "")
                            strSQL += " and " + agentSQL;

                        // Adds a per-user row filter on DR when one is returned.
                        string sFilterByUser = TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DR");
                        if (sFilterByUser.Length > 0)
                            strSQL += " AND " + sFilterByUser;

                        command.CommandText = strSQL;
                        // The adapter uses the prepared command as its select command.
                        da = new SqlDataAdapter(command);

                    // When search results are kept, the DtlKey of each checked row is saved before
                    // the refill, so the check marks can be put back afterwards.
                    long[] selectedMasterKeys = null;
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else
                    {
                        // An empty check column name or an empty grid leaves the saved key list
                        // null, so no check marks are restored.
                        if (checkEditColumnName.Length > 0 && master.Rows.Count > 0)
                        {
                            DataRow[] selectedMasters = master.Select(string.Format("{0} = true", checkEditColumnName));
                            selectedMasterKeys = new long[selectedMasters.Length];
                            for (int index = 0; index < selectedMasters.Length; index++)
                            {
                                // Rows are remembered by DtlKey, the column that is set as the
                                // primary key after the fill.
                                selectedMasterKeys[index] = CYDETOR.Data.Convert.ToInt64(selectedMasters[index]["DtlKey"]);
                            }
                        }
                    }

                    // Fills the tables.
                    da.Fill(master);

                    // Sets DtlKey as the primary key the first time only, so that Rows.Find below
                    // can look rows up by key.
                    if (master.PrimaryKey.Length == 0)
                        master.PrimaryKey = new DataColumn[1] { master.Columns["DtlKey"] };


                    // After the refill, each saved key is looked up again and its check column set
                    // to true; keys no longer returned are skipped.
                    if (selectedMasterKeys != null)
                    {
                        foreach (long key in selectedMasterKeys)
                        {
                            DataRow row = master.Rows.Find(key);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // SQL errors are passed to DataError.HandleSqlException first; the rethrow
                    // below still applies to them.
                    if (ex is SqlException)
                        DataError.HandleSqlException((SqlException)ex);

                    // A ConstraintException is swallowed so the grid keeps what was filled; every
                    // other exception is rethrown.
                    if (ex is System.Data.ConstraintException)
                    {
                        // Do nothing show empty table is ok.        
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    // The connection is closed and disposed whether or not the fill succeeded.
                    conn.Close();
                    conn.Dispose();
                }
            }
            
            /// <summary>
            /// Runs the reporting criteria and builds the select list from the grid's
            /// comma-separated column names, filling "Master" with one row per detail line keyed by
            /// DtlKey.
            /// </summary>
            public override void DetailListingBasicSearch(DeliveryReturnDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                // Clearing the cached key list lets the next print or preview with a non-empty key
                // list rebuild its data source.
                oldDtlKeyList = "";
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable master = newDS.Tables["Master"];
                DataTable detail = newDS.Tables["Detail"];

                // Header without fulter and field other than header fields will not coming through because of having join with details tables
                string strSQL =
                " SELECT {0}, D.DebtorType, D.AreaCode, DRDTL.DtlKey, I.ItemGroup, I.ItemType, Branch.BranchName "
                + " FROM DR "
                +  " Inner Join DRDTL on DR.DocKey = DRDTL.DocKey "
                + " LEFT OUTER JOIN Debtor D ON (DR.DebtorCode = D.AccNo) "
                + " LEFT OUTER JOIN Branch ON (DR.BranchCode = Branch.BranchCode) AND (DR.DebtorCode = Branch.AccNo) "
                + " Left Outer Join Item I On (DRDTL.ItemCode = I.ItemCode) "
                +  " LEFT OUTER JOIN Project On (DRDTL.ProjNo = Project.ProjNo) "
                + " LEFT OUTER JOIN Dept On (DRDTL.DeptNo = Dept.DeptNo) "
                +  " LEFT OUTER JOIN TaxType On (DRDTL.TaxType = TaxType.TaxType) "
                +  " WHERE {1}";

                // Each requested column is mapped to a select expression. For example "DocNo,
                // ItemCode, DtlTax, AreaCode" gives "DR.DocNo,DRDTL.ItemCode,DRDTL.Tax as
                // DtlTax,": AreaCode is dropped because the fixed list already selects D.AreaCode,
                // and the last comma is removed later.
                string[] stringArray = columnName.Split(',');
                columnName = string.Empty;
                // Names in this list are read from the detail table DRDTL or a joined table, not
                // from DR; the count in the array size must match the number of names.
                string[] dtlArray = new string[30] { 
                    "ItemCode", 
                    "Location", 
                    "DtlDescription",
                    "FurtherDescription",
                    "YourPONo",
                    "YourPODate",
                    "DeliveryDate",
                    "EstimatedDeliveryDate",
                    "ProjNo",
                    "DeptNo",
                    "UOM",
                    "Qty",
                    "Rate",
                    "SmallestQty",
                    "FOCQty",
                    "BatchNo",
                    "SerialNoList",
                    "UnitPrice",
                    "Discount",
                    "DiscountAmt",
                    "TaxType",
                    "TaxRate",
                    "DtlTax",
                    "SubTotal",
                    "LocalSubTotal",
                    "ProjDesc",
                    "DeptDesc",
                    "SubTotalExTax",
                    "DtlTotalInTax",
                    "DtlTaxTypeDesc"
                };
                // Set once a column name has been mapped, so the name is not also added as a DR
                // column.
                bool isFormattedString;

                // The name is trimmed before matching, so spaces after the commas in the column
                // list do no harm.
                foreach (string s in stringArray)
                {
                    string s1 = s.Trim();
                    isFormattedString = false;

                    foreach (string column in dtlArray)
                    {
                        if (column == s1)
                        {
                            isFormattedString = true;

                            // Aliased names are mapped to their source expression, for example
                            // DtlTotalInTax to DRDTL.SubTotalExTax + DRDTL.Tax.
                            if (column == "DtlDescription")
                            {
                                columnName = columnName + s1.Replace(s1, "DRDTL.Description as " + s1 + ",");
                            }
                            else if (column == "DtlTax")
                            {
                                columnName = columnName + s1.Replace(s1, "DRDTL.Tax as " + s1 + ",");
                            }
                            else if (column == "ProjDesc")
                            {
                                columnName = columnName + s1.Replace(s1, "Project.Description as " + s1 + ",");
                            }
                            else if (column == "DeptDesc")
                            {
                                columnName = columnName + s1.Replace(s1, "Dept.Description as " + s1 + ",");
                            }
                            else if (column == "DtlTotalInTax")
                            {
                                columnName = columnName + s1.Replace(s1, "DRDTL.SubTotalExTax + DRDTL.Tax as " + s1 + ",");
                            }
                            else if (column == "DtlTaxTypeDesc")
                            {
                                columnName = columnName + s1.Replace(s1, "TaxType.Description as " + s1 + ",");
                            }
                            else
                            {
                                columnName = columnName + s1.Replace(s1, "DRDTL." + s1 + ",");
                            }

                            break;
                        }
                    }

                    // User-defined fields are matched by their prefixed alias, DR plus field name
                    // for header fields and DRDTL plus field name for detail fields, and are
                    // selected under that alias.
                    UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
                    foreach (UDF.UDFColumn udf in udfUtil.GetUDF("DR"))
                    {
                        if ("DR" + udf.FieldName == s.Trim())
                        {
                            columnName += "DR." + udf.FieldName + " AS DR" + udf.FieldName + ",";
                            isFormattedString = true;
                            break;
                        }
                    }
                    foreach (UDF.UDFColumn udf in udfUtil.GetUDF("DRDTL"))
                    {
                        if ("DRDTL" + udf.FieldName == s.Trim())
                        {
                            columnName += "DRDTL." + udf.FieldName + " AS DRDTL" + udf.FieldName + ",";
                            isFormattedString = true;
                            break;
                        }
                    }
                    //Column string not in custom order, not included from itemtable.
                    if (isFormattedString == false & s1 != "AreaCode" & s1 != "DebtorType" & s1 != "ItemGroup" & s1 != "ItemType" & s1 != "BranchName")
                    {
                        // Any other name is read from DR, except the five names the fixed part of
                        // the select list already provides.
                        columnName = columnName + s1.Replace(s1, "DR." + s1 + ",");
                    }
                }

                // Removes the comma after the last column; an empty column list leaves {0} empty.
                if (columnName.EndsWith(","))
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                columnName = columnName.Trim();

                string sqlStr = string.Empty;

                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = conn;
                    // Builds the WHERE from the reporting criteria and adds its parameters to this
                    // command.
                    string sql = GetWhereSQL(criteria, command);

                    if (sql == string.Empty)
                        sqlStr = string.Format(strSQL, columnName, "(1=1)");
                    else
                        sqlStr = string.Format(strSQL, columnName, sql);

                    // Restricts to the sales agents the user may see; an empty result adds
                    // nothing.
                    string agentSQL = base.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(command, "DR.SalesAgent");
                    if (agentSQL != string.Empty)
                        sqlStr += " AND " + agentSQL;

                    string sFilterByUser = TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DR");
                    if (sFilterByUser.Length > 0)
                        sqlStr += " AND " + sFilterByUser;

                    // Without package details, rows with a PackageDocKey or a ParentDtlKey are
                    // left out; with package details but without the master, only rows with a
                    // PackageDocKey are left out.
                    if (!criteria.IncludeItemPackageDetail)
                    {
                        sqlStr += " AND DRDTL.PackageDocKey IS NULL AND DRDTL.ParentDtlKey IS NULL";
                    }
                    else if (criteria.ExcludeItemPackageMaster)
                    {
                        sqlStr += " AND DRDTL.PackageDocKey IS NULL";
                    }

                    command.CommandText = sqlStr;

                    SqlDataAdapter da = new SqlDataAdapter(command);

                    // Checked rows are remembered by DtlKey before the refill, as in the advanced
                    // search.
                    long[] selectedMasterKeys = null;
                    if (!criteria.KeepSearchResult)
                    {
                        detail.Clear();
                        master.Clear();
                    }
                    else
                    {
                        if (chkEditColumnName.Length > 0 && master.Rows.Count > 0)
                        {
                            DataRow[] selectedMasters = master.Select(string.Format("{0} = true", chkEditColumnName));
                            selectedMasterKeys = new long[selectedMasters.Length];
                            for (int index = 0; index < selectedMasters.Length; index++)
                            {
                                selectedMasterKeys[index] = CYDETOR.Data.Convert.ToInt64(selectedMasters[index]["DtlKey"]);
                            }
                        }
                    }

                    // The connection is opened before Fill, so Fill leaves it open until the
                    // finally block closes it.
                    conn.Open();

                    // Fills the tables.
                    da.Fill(master);

                    // DtlKey becomes the primary key on the first fill so Rows.Find can restore
                    // the check marks.
                    if (master.PrimaryKey.Length == 0)
                        master.PrimaryKey = new DataColumn[1] { master.Columns["DtlKey"] };

                    // For sorting detail by Document Date only not available if select only Document No
                    if (criteria.SortBy == DetailListingSortByOption.DocNo)
                        master.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        master.DefaultView.Sort = "DocDate";

                    // Puts the check mark back on each remembered row that the new result still
                    // contains.
                    if (selectedMasterKeys != null)
                    {
                        foreach (long key in selectedMasterKeys)
                        {
                            DataRow row = master.Rows.Find(key);
                            if (row != null)
                                row[chkEditColumnName] = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // SQL errors go to DataError.HandleSqlException, then every exception except a
                    // ConstraintException is rethrown.
                    if (ex is SqlException)
                        DataError.HandleSqlException((SqlException)ex);

                    if (ex is System.Data.ConstraintException)
                    {
                        // Do nothing show empty table is ok.        
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

            /// <summary>
            /// Combines all the reporting filters into one WHERE fragment with AND, adding
            /// parameters to cmd, then adds the cancelled-document condition; it returns an empty
            /// string when nothing applies.
            /// </summary>
            protected string GetWhereSQL(DeliveryReturnDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string strWhereSQL = "";
                TelroNex.SearchFilter.SearchCriteria searchCriteria = new SearchCriteria();
                searchCriteria.AddFilter(reportingCriteria.DateFilter);
                searchCriteria.AddFilter(reportingCriteria.AgentFilter);
                searchCriteria.AddFilter(reportingCriteria.CurrencyFilter);
                searchCriteria.AddFilter(reportingCriteria.DebtorFilter);
                searchCriteria.AddFilter(reportingCriteria.DocumentFilter);
                searchCriteria.AddFilter(reportingCriteria.AreaFilter);
                searchCriteria.AddFilter(reportingCriteria.DebtorTypeFilter);
                searchCriteria.AddFilter(reportingCriteria.ItemCodeFilter);
                searchCriteria.AddFilter(reportingCriteria.ItemGroupFilter);
                searchCriteria.AddFilter(reportingCriteria.ItemTypeFilter);
                searchCriteria.AddFilter(reportingCriteria.LocationFilter);
                searchCriteria.AddFilter(reportingCriteria.ProjecNoFilter);
                searchCriteria.AddFilter(reportingCriteria.DeptNoFilter);
                searchCriteria.AddFilter(reportingCriteria.DeliveryDateFilter);
                // MatchAll makes the filters combine with AND, so a row must pass every filter.
                searchCriteria.MatchAll = true;
                string searchSQL = searchCriteria.BuildSQL(cmd);
                if (searchSQL.Length > 0)
                {
                    strWhereSQL = searchSQL;
                }

                // UnCancelled keeps rows with Cancelled 'F' and Cancelled keeps rows with 'T'; All
                // adds no condition.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (strWhereSQL.Length > 0)
                        strWhereSQL = strWhereSQL + " And DR.Cancelled = 'F' ";
                    else
                        strWhereSQL = " DR.Cancelled = 'F' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (strWhereSQL.Length > 0)
                        strWhereSQL = strWhereSQL + " And DR.Cancelled = 'T' ";
                    else
                        strWhereSQL = " DR.Cancelled = 'T' ";
                }
                else
                {
                    // All
                }

                return strWhereSQL;
            }

            /// <summary>
            /// Builds the detail query used as inline table B when package details are included:
            /// DRDTL joined to its item, location, project, department, UOM, balance, batch and tax
            /// views.
            /// </summary>
            protected string CreateViewDeliveryReturnDetailSqlString()
            {
                // User-defined detail columns are read from alias A, so the string is placed
                // straight after the fixed columns and before FROM.
                string strUDFColumns = new UDF.UDFUtil(myDBSetting).GetUDFSQLColumns("A", "DRDTL");

                // UnitPriceAfterDiscount is SubTotal divided by Qty, with Qty 0 returning SubTotal
                // to avoid dividing by zero; SubTotal 90 and Qty 3 give 30. SubTotalWithTax treats
                // a null Tax or SubTotal as 0, so a null Tax and SubTotal 100 give 100. The query
                // ends with its last join, so callers may append a WHERE.
                return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption, " +
                    "CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, " +
                    "J.*, " +
                    "A.Tax, A.LocalTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.CalcByPercent, A.AddToSubTotal, A.YourPONo, A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty,"
                    + " A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax,"
                    + " A.SerialNoList, "
                    + "B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* " + strUDFColumns + "FROM DRDTL A " +
                        "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) " +
                        "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }
        }
    }
}
