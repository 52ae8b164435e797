/*
 * Searches sales order detail lines into a caller's Master/Detail DataSet, then loads the chosen
 * lines by DtlKey and wraps them in a report data set for preview, print or the report designer.
 * Create returns the nested SQL subclass, which supplies every query; the base class runs the
 * report pipeline, and its own virtual hooks do nothing or return null. Preview and print share
 * the old* fields as a cache: the last key list and report options, and the data source built for
 * them, which is reused while those values match. Both search methods blank the cached key list,
 * so the next preview or print with a non-empty key list loads fresh data.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Report command for the detail listing; instances come from Create, and the SQL work is in
    /// the nested subclass.
    /// </summary>
    public class SalesOrderDetailListingReport : SalesOrderCommand
    {
        /// <summary>
        /// Report style name; the methods below pass the same text as a literal to the report data
        /// set and ReportTool rather than reading this constant.
        /// </summary>
        public const string DetailListingReportStyle = "Sales Order Detail Listing";
        /// <summary>
        /// Options used for the last data source built by preview or print; the next call compares
        /// them with its criteria to decide whether the cached source can be reused.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;
        /// <summary>
        /// Holds the last built report data source; it starts as a bare object and is replaced by a
        /// DocumentReportDataSet on the first load.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Key list behind oldDataSource; both search methods reset it to empty, which forces a
        /// reload for any later non-empty key list.
        /// </summary>
        protected string oldDtlKeyList = "";

        /// <summary>
        /// Internal, so code outside the assembly gets instances only through Create.
        /// </summary>
        internal SalesOrderDetailListingReport(DBSetting dbSetting) : base(dbSetting)
        {
        }

        /// <summary>
        /// Picks the database-specific implementation: SQL server type gets
        /// SalesOrderDetailListingReportSQL, and any other type is passed to the setting's
        /// not-supported exception helper.
        /// </summary>
        public static SalesOrderDetailListingReport Create(DBSetting dbSetting)
        {
            SalesOrderDetailListingReport report = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                report = new SalesOrderDetailListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return report;
        }

        /// <summary>
        /// No-op here; the SQL subclass overrides it to run the advanced search.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(SalesOrderAdvanceCriteria criteria, DataSet newDS, SalesOrderListingReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// No-op here; the SQL subclass overrides it to run the basic search by chosen columns.
        /// </summary>
        public virtual void DetailListingBasicSearch(SalesOrderDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// Loads the rows for the given keys and options, then moves them into a report data set
        /// with the one-row Report Option table.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, SalesOrderDetailReportingCriteria criteria)
        {
            DataSet dsReportData = this.LoadDetailListingReportData(dtlKeys, criteria);
            return this.PreparingDetailListingReportDataSet(dsReportData, criteria, "Sales Order Detail Listing");
        }

        /// <summary>
        /// Same shape as the real data source but without keys or criteria, so the report designer
        /// has sample rows; a null criteria is replaced by a default one when the option row is
        /// built.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDetailListingReportDesignerData();
            return this.PreparingDetailListingReportDataSet(dsReportData, null, "Sales Order Detail Listing");
        }

        /// <summary>
        /// Overridden by the SQL subclass; the base returns null, and the preparing step reads
        /// Tables[0] from this result.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, SalesOrderDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Overridden by the SQL subclass to return up to 100 sample rows; the base returns null.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Rebuilds the data source only when something it was built from has changed, then opens a
        /// preview of the cached source.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, SalesOrderDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // Reload when the key list differs (case-sensitive compare) or any of group, sort,
            // show-criteria, package-detail or package-master options differ; other filters in the
            // criteria are not part of this check.
            if ((((string.Compare(this.oldDtlKeyList, dtlKeys, false) != 0) || (this.oldGroupBy != criteria.GroupBy)) || ((this.oldSortBy != criteria.SortBy) || (this.oldShowCriteria != criteria.IsShowCriteria))) || ((this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail) || (this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)))
            {
                // Load first, then record the key list and options, so the cache fields always
                // describe the source now held in oldDataSource.
                this.oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }
            // The localized title, two fixed identifiers and the criteria's readable text describe
            // the report for ReportTool.
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(SalesOrderString.SalesOrderDetailListing, new object[0]), "INV_SALES_SO_DTLLIST_REPORT_PRINT", "INV_SALES_SO_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Preview uses the cached source even when no reload happened, so repeated previews
            // with the same keys and options do not query again.
            ReportTool.PreviewReport("Sales Order Detail Listing", this.oldDataSource, base.myDBSetting, isDefaultReport, false, base.ReportOption, reportInfo);
        }

        /// <summary>
        /// Same cache check and update as preview, followed by a direct print; both methods share
        /// one cache, so a print right after a preview with the same inputs reuses its data.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, SalesOrderDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if ((((string.Compare(this.oldDtlKeyList, dtlKeys, false) != 0) || (this.oldGroupBy != criteria.GroupBy)) || ((this.oldSortBy != criteria.SortBy) || (this.oldShowCriteria != criteria.IsShowCriteria))) || ((this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail) || (this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)))
            {
                this.oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(SalesOrderString.SalesOrderDetailListing, new object[0]), "INV_SALES_SO_DTLLIST_REPORT_PRINT", "INV_SALES_SO_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport("Sales Order Detail Listing", this.oldDataSource, base.myDBSetting, isDefaultReport, base.ReportOption, reportInfo);
        }

        /// <summary>
        /// Builds the DocumentReportDataSet the report binds to: the loaded table as the first data
        /// table, a one-row Report Option table describing the criteria, then the default tables.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, SalesOrderDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet set = new DocumentReportDataSet(base.myDBSetting, dataName, "Sales Order Master");
            // A DataTable can belong to only one DataSet, so it is removed from the loaded set
            // before it is added to the report set; adding it without the removal throws.
            DataTable table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            set.Tables.Add(table);
            // Column names here are what the report layout binds to, so renaming one breaks report
            // fields that use it.
            DataTable reportOptionTable = new DataTable("Report Option");
            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("SortBy", typeof(string));
            reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CancelledStatus", typeof(string));
            // The designer path passes null; a default criteria keeps every field below readable.
            if (criteria == null)
            {
                criteria = new SalesOrderDetailReportingCriteria();
            }
            // The table holds a single row that carries all option values.
            DataRow row = reportOptionTable.NewRow();
            string str = "";
            str = criteria.ReadableText;
            row["Criteria"] = str;
            // Stored as text, "Yes" or "No", rather than as a bool.
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;
            // Only a Period date filter supplies a range; any other filter type falls to the else
            // branch and reports the full DateTime range.
            if (criteria.DateFilter.Type == FilterType.Period)
            {
                // A missing or blank From becomes DateTime.MinValue, so an open start reads as
                // "from the beginning".
                if ((criteria.DateFilter.From == null) || (criteria.DateFilter.From.ToString().Length == 0))
                {
                    row["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    row["FromDate"] = (DateTime) criteria.DateFilter.From;
                }
                // A missing or blank To becomes DateTime.MaxValue, so an open end reads as "up to
                // the end".
                if ((criteria.DateFilter.To == null) || (criteria.DateFilter.To.ToString().Length == 0))
                {
                    row["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    row["ToDate"] = (DateTime) criteria.DateFilter.To;
                }
            }
            else
            {
                // Non-period filters give MinValue to MaxValue, the same as a period with both
                // ends open.
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }
            // Each filter contributes its own filter type text for the report header.
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            row["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            row["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            // All gives "Show All", Cancelled gives "Show Cancelled", and any other value,
            // UnCancelled included, gives "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                row["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                row["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                row["CancelledStatus"] = "Show Uncancelled";
            }
            reportOptionTable.Rows.Add(row);
            set.Tables.Add(reportOptionTable);
            // Default tables are added last, after the master and option tables.
            set.AddDefaultTables();
            return set;
        }

        /// <summary>
        /// SQL server implementation: builds SQL text for the report loaders and the two searches
        /// and fills DataSets through SqlDataAdapter.
        /// </summary>
        public class SalesOrderDetailListingReportSQL : SalesOrderDetailListingReport
        {
            internal SalesOrderDetailListingReportSQL(DBSetting dbSetting) : base(dbSetting)
            {
            }

            /// <summary>
            /// Builds one query joining each sales order header (A) to its detail lines (B), keeps
            /// only the DtlKeys passed in, and appends SortID and group columns chosen from the
            /// criteria.
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, SalesOrderDetailReportingCriteria criteria)
            {
                // Every template has {0} and {1} right after "A.*, B.*"; the sort and group
                // fragments each start with a comma, so they extend the select list when filled
                // in.
                string sql = "";
                // With package details included, B is a derived table over SODTL built by
                // CreateViewSalesOrderDetailSqlString; otherwise the vSalesOrderDetail view is
                // joined.
                if (criteria.IncludeItemPackageDetail)
                {
                    string detailSql = this.CreateViewSalesOrderDetailSqlString();
                    if (criteria.ExcludeItemPackageMaster)
                    {
                        // The WHERE added to the derived table refers to its own alias A, which
                        // there is SODTL, so lines with a PackageDocKey are dropped before the
                        // join to vSalesOrder.
                        sql = "Select A.*, B.* {0} {1} From vSalesOrder A Inner Join (" + detailSql + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        sql = "Select A.*, B.* {0} {1} From vSalesOrder A Inner Join (" + detailSql + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    // The key list goes in as the single @DtlKeyList parameter and is expanded by
                    // LIST into the set that B.DtlKey is tested against.
                    sql = "Select A.*, B.* {0} {1} From vSalesOrder A Inner Join vSalesOrderDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }
                // Stay empty when no branch matches, so an unknown option adds neither SortID nor
                // the group columns.
                string sortColumn = "";
                string groupColumns = "";
                // NoSort still yields a SortID, using the document number, so the report always
                // has one to order on.
                if (criteria.SortBy == DetailListingSortByOption.NoSort)
                {
                    sortColumn = ",A.DocNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                {
                    // Style 112 renders the date as yyyymmdd text, so sorting SortID as text gives
                    // date order.
                    sortColumn = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                {
                    sortColumn = ",A.DebtorCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                {
                    sortColumn = ",A.DebtorName AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                {
                    sortColumn = ",A.DebtorType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                {
                    sortColumn = ",A.SalesAgent AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                {
                    sortColumn = ",A.DebtorAreaCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                {
                    sortColumn = ",B.ItemCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                {
                    sortColumn = ",B.ItemGroup AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                {
                    sortColumn = ",B.ItemType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                {
                    sortColumn = ",B.Location AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                {
                    sortColumn = ",B.ProjNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                {
                    sortColumn = ",B.DeptNo AS SortID";
                }
                // Each branch yields the same four columns (GroupID, GroupIDName, GroupIDDisplay,
                // GroupIDDescription), so the layout can bind to them whatever the grouping.
                if (criteria.GroupBy == DetailListingGroupByOption.NoGroup)
                {
                    // NoGroup puts every row in one group by giving all four columns empty
                    // strings.
                    groupColumns = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                {
                    groupColumns = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                {
                    groupColumns = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                {
                    groupColumns = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                {
                    groupColumns = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                {
                    groupColumns = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                {
                    // GroupID uses style 23 (yyyy-mm-dd) with dashes turned into slashes, giving
                    // yyyy/mm/dd; the display uses style 103 (dd/mm/yyyy) with slashes removed,
                    // giving ddmmyyyy.
                    groupColumns = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                {
                    // Truncating style 112 to six characters gives yyyymm, so all days of a month
                    // share a GroupID, while the display shows the month name and the year.
                    groupColumns = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                {
                    // Four characters of style 112 leave only yyyy, so rows group by year.
                    groupColumns = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                {
                    groupColumns = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                {
                    groupColumns = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                {
                    groupColumns = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                {
                    groupColumns = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                {
                    groupColumns = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                {
                    groupColumns = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                {
                    groupColumns = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                }
                // string.Format fills {0} with the sort column and {1} with the group columns; the
                // SQL text itself must contain no other braces, or Format throws.
                sql = string.Format(sql, sortColumn, groupColumns);
                DataSet dataSet = new DataSet();
                // The key list is bound as a SqlParameter, and the result is loaded into the new
                // DataSet under the name "Master".
                base.myDBSetting.LoadDataSet(dataSet, "Master", sql, false, new object[] { new SqlParameter("@DtlKeyList", dtlKeys) });
                return dataSet;
            }

            /// <summary>
            /// Sample rows for the report designer: up to 100 rows, no key filter, with a fixed
            /// date sort and debtor-code grouping so every computed column exists.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string sql = "";
                // Package handling follows two static fields on FormSalesOrderPrintDetailListing
                // instead of criteria, since the designer has no criteria.
                if (FormSalesOrderPrintDetailListing.incItemPackageDetail)
                {
                    string detailSql = this.CreateViewSalesOrderDetailSqlString();
                    if (FormSalesOrderPrintDetailListing.excItemPackageMaster)
                    {
                        // As in the report query, the WHERE inside the derived table applies to
                        // SODTL lines (alias A there).
                        sql = "Select TOP 100 A.*, B.* {0} {1} from vSalesOrder A inner join (" + detailSql + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
                    }
                    else
                    {
                        sql = "Select TOP 100 A.*, B.* {0} {1} from vSalesOrder A inner join (" + detailSql + ") B on (A.DocKey = B.DocKey) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    sql = "Select TOP 100 A.*, B.* {0} {1} from vSalesOrder A inner join vSalesOrderDetail B on (A.DocKey = B.DocKey)";
                }
                // Fixed to the Date sort and DebtorCode group fragments used by the report query,
                // so the designer sees the same SortID and Group* columns.
                string sortColumn = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupColumns = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                sql = string.Format(sql, sortColumn, groupColumns);
                DataSet dataSet = new DataSet();
                // No parameters are needed, since this query has no key list.
                base.myDBSetting.LoadDataSet(dataSet, "Master", sql, false, new object[0]);
                return dataSet;
            }

            /// <summary>
            /// Returns a SELECT over SODTL (alias A) that the loaders wrap in parentheses as
            /// derived table B; it left-joins item, location, project, department, UOM, balance and
            /// tax views, so lines with no match still appear with nulls.
            /// </summary>
            protected string CreateViewSalesOrderDetailSqlString()
            {
                // User-defined SODTL columns are qualified with alias A so they come from the
                // detail table inside this SELECT.
                string uDFSQLColumns = new UDFUtil(this.myDBSetting).GetUDFSQLColumns("A", "SODTL");
                // UnitPriceAfterDiscount divides SubTotal by Qty, e.g. 90 / 3 = 30, and returns
                // SubTotal itself when Qty is 0 to avoid division by zero; SubTotalWithTax treats
                // a null Tax or SubTotal as 0, so Tax null with SubTotal 50 gives 50.
                return ("SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, H.*, A.Tax, A.LocalTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.YourPONo, A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, G.BalQty AS BatchBalQty " + uDFSQLColumns) + "FROM SODTL A LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) LEFT OUTER JOIN vTaxType H ON (A.TaxType=H.TaxType)";
            }

            /// <summary>
            /// Advanced search: fills Master with one row per sales order detail line that matches
            /// the criteria, and Detail with the DO, IV, CS and XS lines whose FromDocDtlKey points
            /// back at those sales order lines.
            /// </summary>
            public override void DetailListingAdvanceSearch(SalesOrderAdvanceCriteria criteria, DataSet newDS, SalesOrderListingReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Blanking the cached key list makes the next preview or print with non-empty keys
                // reload from the database.
                this.oldDtlKeyList = "";
                // Clear drops every relation in the DataSet, not only the named one, so the tables
                // can be cleared and refilled without relation constraints getting in the way.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }
                DataTable table = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];
                string udfColumns = "";
                // User-defined header fields are aliased with an "SO" prefix and detail fields
                // with "SODTL", so a field defined on both tables gives two distinct column names.
                foreach (UDFColumn udfColumn in new UDFUtil(base.myDBSetting).GetUDF("SO"))
                {
                    udfColumns = udfColumns + " , SO." + udfColumn.FieldName + " AS SO" + udfColumn.FieldName + " ";
                }
                foreach (UDFColumn detailUdfColumn in new UDFUtil(base.myDBSetting).GetUDF("SODTL"))
                {
                    udfColumns = udfColumns + " , B." + detailUdfColumn.FieldName + " AS SODTL" + detailUdfColumn.FieldName + " ";
                }
                SqlConnection selectConnection = new SqlConnection(base.myDBSetting.ConnectionString);
                // Each SO row is joined to its SODTL lines, so Master holds one row per detail
                // line; DtlDescription, DtlTax, DtlTotalInTax and similar aliases keep detail
                // values apart from header columns with the same name.
                string masterSql = " Select SO.*, B.Description AS DtlDescription, B.*, D.ItemType, D.ItemGroup, C.DebtorType, C.AreaCode, Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udfColumns + " From SO  Inner Join SODTL B on SO.DocKey = B.DocKey  Left Outer Join Debtor C On (SO.DebtorCode = C.AccNo)  Left Outer Join Branch On (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo)  Left Outer Join Item D On (B.ItemCode = D.ItemCode)  LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType)  Where {0} ";
                // Inner query that picks the document numbers matching the criteria; it is nested
                // into the IN lists of the four follow-up queries.
                string docNoSubquery = " Select A.DocNo From SO A  Inner Join SODTL B on A.DocKey = B.DocKey  Left Outer Join Debtor C On (A.DebtorCode = C.AccNo)  Left Outer Join Item D On (B.ItemCode = D.ItemCode)  Where {0} ";
                // Takes DO lines created from a sales order (FromDocType 'SO' with FromDocNo and
                // FromDocDtlKey set) and tags them 'DO'; the IV, CS and XS queries below differ
                // only in their tables and tag.
                string fromDOSql = " Select 'DO' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty, B.FOCQty From DO A, DODTL B, SO Where  A.DocKey = B.DocKey AND B.FromDocType = 'SO' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = SO.DocNo AND SO.DocNo IN ({0})";
                string fromIVSql = " Select 'IV' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty, B.FOCQty From IV A, IVDTL B, SO Where  A.DocKey = B.DocKey AND B.FromDocType = 'SO' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = SO.DocNo AND SO.DocNo IN ({0})";
                string fromCSSql = " Select 'CS' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty, B.FOCQty From CS A, CSDTL B, SO Where  A.DocKey = B.DocKey AND B.FromDocType = 'SO' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = SO.DocNo AND SO.DocNo IN ({0})";
                string fromXSSql = " Select 'XS' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty, B.FOCQty From XS A, XSDTL B, SO Where  A.DocKey = B.DocKey AND B.FromDocType = 'SO' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = SO.DocNo AND SO.DocNo IN ({0})";
                // docNoSubquery still holds its own "{0}", so this first Format nests the document-number
                // subquery inside the IN list and leaves a "{0}" for the WHERE clause. The second
                // Format below fills that with the criteria SQL. If the order of these two Format
                // calls is swapped, the criteria land in the wrong placeholder.
                fromDOSql = string.Format(fromDOSql, docNoSubquery);
                fromIVSql = string.Format(fromIVSql, docNoSubquery);
                fromCSSql = string.Format(fromCSSql, docNoSubquery);
                fromXSSql = string.Format(fromXSSql, docNoSubquery);
                try
                {
                    SqlDataAdapter masterAdapter = null;
                    SqlDataAdapter doAdapter = null;
                    SqlDataAdapter ivAdapter = null;
                    SqlDataAdapter csAdapter = null;
                    SqlDataAdapter xsAdapter = null;
                    SqlCommand selectCommand = new SqlCommand {
                        Connection = selectConnection
                    };
                    // BuildSQL is given the command that will run this text, so whatever it
                    // attaches to the command stays with that command.
                    string criteriaWhere = criteria.BuildSQL(selectCommand);
                    // An empty criteria string becomes (1=1) so "Where {0}" is still valid SQL and
                    // later " and ..." clauses can be appended.
                    if (criteriaWhere == string.Empty)
                    {
                        criteriaWhere = "(1=1)";
                    }
                    masterSql = string.Format(masterSql, criteriaWhere);
                    // The user's sales agent restriction, if any, is ANDed onto the whole master
                    // query.
                    string agentFilter = base.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(selectCommand, "SO.SalesAgent");
                    if (agentFilter != "")
                    {
                        masterSql = masterSql + " and " + agentFilter;
                    }
                    // A further per-user restriction on SO is appended only when the helper
                    // returns text.
                    string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(base.myDBSetting, "SO");
                    if (filteredByUserSQL.Length > 0)
                    {
                        masterSql = masterSql + " AND " + filteredByUserSQL;
                    }
                    selectCommand.CommandText = masterSql;
                    selectCommand.CommandTimeout = base.myGeneralSetting.SearchCommandTimeout;
                    masterAdapter = new SqlDataAdapter(selectCommand);
                    SqlCommand doCommand = new SqlCommand();
                    SqlCommand ivCommand = new SqlCommand();
                    SqlCommand csCommand = new SqlCommand();
                    SqlCommand xsCommand = new SqlCommand();
                    doCommand.Connection = selectConnection;
                    ivCommand.Connection = selectConnection;
                    csCommand.Connection = selectConnection;
                    xsCommand.Connection = selectConnection;
                    // Each follow-up command builds its own criteria text against itself for the
                    // same reason as the master command; the result fills the WHERE of the nested
                    // document-number query.
                    string doCriteriaWhere = criteria.BuildSQL(doCommand);
                    if (doCriteriaWhere == string.Empty)
                    {
                        doCriteriaWhere = "(1=1)";
                    }
                    fromDOSql = string.Format(fromDOSql, doCriteriaWhere);
                    string ivCriteriaWhere = criteria.BuildSQL(ivCommand);
                    if (ivCriteriaWhere == string.Empty)
                    {
                        ivCriteriaWhere = "(1=1)";
                    }
                    fromIVSql = string.Format(fromIVSql, ivCriteriaWhere);
                    string csCriteriaWhere = criteria.BuildSQL(csCommand);
                    if (csCriteriaWhere == string.Empty)
                    {
                        csCriteriaWhere = "(1=1)";
                    }
                    fromCSSql = string.Format(fromCSSql, csCriteriaWhere);
                    string xsCriteriaWhere = criteria.BuildSQL(xsCommand);
                    if (xsCriteriaWhere == string.Empty)
                    {
                        xsCriteriaWhere = "(1=1)";
                    }
                    fromXSSql = string.Format(fromXSSql, xsCriteriaWhere);
                    // Agent filters here are appended after the IN list, so they restrict the
                    // outer SO table of each follow-up query.
                    string doAgentFilter = base.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(doCommand, "SO.SalesAgent");
                    if (doAgentFilter != "")
                    {
                        fromDOSql = fromDOSql + " and " + doAgentFilter;
                    }
                    string ivAgentFilter = base.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(ivCommand, "SO.SalesAgent");
                    if (ivAgentFilter != "")
                    {
                        fromIVSql = fromIVSql + " and " + ivAgentFilter;
                    }
                    string csAgentFilter = base.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(csCommand, "SO.SalesAgent");
                    if (csAgentFilter != "")
                    {
                        fromCSSql = fromCSSql + " and " + csAgentFilter;
                    }
                    string xsAgentFilter = base.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(xsCommand, "SO.SalesAgent");
                    if (xsAgentFilter != "")
                    {
                        fromXSSql = fromXSSql + " and " + xsAgentFilter;
                    }
                    doCommand.CommandText = fromDOSql;
                    ivCommand.CommandText = fromIVSql;
                    csCommand.CommandText = fromCSSql;
                    xsCommand.CommandText = fromXSSql;
                    doCommand.CommandTimeout = base.myGeneralSetting.SearchCommandTimeout;
                    ivCommand.CommandTimeout = base.myGeneralSetting.SearchCommandTimeout;
                    csCommand.CommandTimeout = base.myGeneralSetting.SearchCommandTimeout;
                    xsCommand.CommandTimeout = base.myGeneralSetting.SearchCommandTimeout;
                    doAdapter = new SqlDataAdapter(doCommand);
                    ivAdapter = new SqlDataAdapter(ivCommand);
                    csAdapter = new SqlDataAdapter(csCommand);
                    xsAdapter = new SqlDataAdapter(xsCommand);
                    long[] checkedDtlKeys = null;
                    // A new search replaces both tables; with KeepSearchResult set, the DtlKeys of
                    // rows ticked in the check column are noted before the refill.
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if ((checkEditColumnName.Length > 0) && (table.Rows.Count > 0))
                    {
                        int checkedIndex;
                        // Builds a DataTable.Select filter such as "Check = true" from the column
                        // name, so that column must exist in Master.
                        DataRow[] checkedRows = table.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDtlKeys = new long[checkedRows.Length];
                        for (checkedIndex = 0; checkedIndex < checkedRows.Length; checkedIndex++)
                        {
                            checkedDtlKeys[checkedIndex] = CYDETOR.Data.Convert.ToInt64(checkedRows[checkedIndex]["DtlKey"]);
                        }
                    }
                    // The adapters open and close the connection for each Fill because it has not
                    // been opened here.
                    masterAdapter.Fill(table);
                    // All four follow-up result sets go into the same Detail table, told apart by
                    // their DocType column.
                    doAdapter.Fill(newDS, "Detail");
                    ivAdapter.Fill(newDS, "Detail");
                    csAdapter.Fill(newDS, "Detail");
                    xsAdapter.Fill(newDS, "Detail");
                    // DtlKey becomes the primary key after the first fill, which lets Rows.Find
                    // work and makes later fills update rows with the same DtlKey instead of
                    // adding them again.
                    if (table.PrimaryKey.Length == 0)
                    {
                        table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"] };
                    }
                    // Ticks the noted rows again; a DtlKey no longer in the results finds nothing
                    // and is skipped.
                    if (checkedDtlKeys != null)
                    {
                        foreach (long dtlKey in checkedDtlKeys)
                        {
                            DataRow row = table.Rows.Find(dtlKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // SQL errors go to the shared DataError handler first and are then rethrown
                    // with the rest.
                    if (exception is SqlException)
                    {
                        DataError.HandleSqlException((SqlException) exception);
                    }
                    // Only ConstraintException is swallowed, so the method returns with whatever
                    // rows were loaded before it occurred.
                    if (!(exception is ConstraintException))
                    {
                        throw;
                    }
                }
                finally
                {
                    // The connection is closed and disposed however the method ends.
                    selectConnection.Close();
                    selectConnection.Dispose();
                }
            }

            /// <summary>
            /// Basic search: turns the caller's comma-separated column list into a SELECT list,
            /// runs it with the criteria's filters, and fills Master keyed by DtlKey.
            /// </summary>
            public override void DetailListingBasicSearch(SalesOrderDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                // As in the advanced search, this forces the next preview or print with non-empty
                // keys to reload.
                this.oldDtlKeyList = "";
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }
                DataTable table = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];
                // {0} gets the mapped column list and {1} the WHERE text; ShipVia, ShipInfo,
                // DebtorType, AreaCode, DtlKey, ItemGroup, ItemType and BranchName are always
                // selected, so DtlKey is present for the primary key.
                string selectSqlFormat = " SELECT {0}, SO.ShipVia, SO.ShipInfo, D.DebtorType, D.AreaCode, SODTL.DtlKey, I.ItemGroup, I.ItemType, Branch.BranchName FROM SO  INNER JOIN SODTL ON SO.DocKey = SODTL.DocKey  LEFT OUTER JOIN Debtor D ON (SO.DebtorCode = D.AccNo)  LEFT OUTER JOIN Branch ON (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo)  LEFT OUTER JOIN Item I ON (SODTL.ItemCode = I.ItemCode)  LEFT OUTER JOIN Project On (SODTL.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (SODTL.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (SODTL.TaxType = TaxType.TaxType)  WHERE {1}";
                // Names come from the caller, e.g. "DocNo, DtlDescription"; columnName is then
                // rebuilt as SQL from this list.
                string[] selectedNames = columnName.Split(new char[] { ',' });
                columnName = string.Empty;
                // Names that belong to the detail line; any name not listed here or matched as a
                // user-defined field is read from SO.
                string[] detailColumnNames = new string[] { 
                    "ItemCode", "Location", "DtlDescription", "FurtherDescription", "YourPONo", "YourPODate", "DeliveryDate", "EstimatedDeliveryDate", "ProjNo", "DeptNo", 
                    "UOM", "Qty", "Rate", "SmallestQty", "TransferedQty", "FOCQty", "FOCTransferedQty", "UnitPrice", "Discount", "DiscountAmt", 
                    "TaxType", "TaxRate", "DtlTax", "SubTotal", "LocalSubTotal", "DtlTransferable", "DeliveryDate", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc"
                 };
                bool isMapped = false;
                // Each name is trimmed and mapped in turn; isMapped records whether a detail or
                // user-defined mapping took it.
                foreach (string selectedName in selectedNames)
                {
                    string fieldName = selectedName.Trim();
                    isMapped = false;
                    foreach (string detailColumnName in detailColumnNames)
                    {
                        // Replacing the whole trimmed name yields just the mapped expression, e.g.
                        // "DtlDescription" becomes "SODTL.Description as DtlDescription,".
                        if (detailColumnName == fieldName)
                        {
                            isMapped = true;
                            if (detailColumnName == "DtlDescription")
                            {
                                columnName = columnName + fieldName.Replace(fieldName, "SODTL.Description as " + fieldName + ",");
                            }
                            else if (detailColumnName == "DtlTax")
                            {
                                columnName = columnName + fieldName.Replace(fieldName, "SODTL.Tax as " + fieldName + ",");
                            }
                            else if (detailColumnName == "DtlTransferable")
                            {
                                columnName = columnName + fieldName.Replace(fieldName, "SODTL.Transferable as " + fieldName + ",");
                            }
                            else if (detailColumnName == "ProjDesc")
                            {
                                columnName = columnName + fieldName.Replace(fieldName, "Project.Description as " + fieldName + ",");
                            }
                            else if (detailColumnName == "DeptDesc")
                            {
                                columnName = columnName + fieldName.Replace(fieldName, "Dept.Description as " + fieldName + ",");
                            }
                            else if (detailColumnName == "DtlTotalInTax")
                            {
                                columnName = columnName + fieldName.Replace(fieldName, "SODTL.SubTotalExTax + SODTL.Tax as " + fieldName + ",");
                            }
                            else if (detailColumnName == "DtlTaxTypeDesc")
                            {
                                columnName = columnName + fieldName.Replace(fieldName, "TaxType.Description as " + fieldName + ",");
                            }
                            else
                            {
                                // Detail names without a rename are read under the same name, e.g.
                                // "Qty" becomes "SODTL.Qty,".
                                columnName = columnName + fieldName.Replace(fieldName, "SODTL." + fieldName + ",");
                            }
                            break;
                        }
                    }
                    // A name such as "SO" plus a header user-defined field name maps back to that
                    // field, keeping the "SO" prefix as the alias.
                    foreach (UDFColumn udfColumn in new UDFUtil(base.myDBSetting).GetUDF("SO"))
                    {
                        if (("SO" + udfColumn.FieldName) == selectedName.Trim())
                        {
                            columnName = columnName + "SO." + udfColumn.FieldName + " AS SO" + udfColumn.FieldName + ",";
                            isMapped = true;
                            break;
                        }
                    }
                    // Detail user-defined fields are matched the same way with the "SODTL" prefix.
                    foreach (UDFColumn detailUdfColumn in new UDFUtil(base.myDBSetting).GetUDF("SODTL"))
                    {
                        if (("SODTL" + detailUdfColumn.FieldName) == selectedName.Trim())
                        {
                            columnName = columnName + "SODTL." + detailUdfColumn.FieldName + " AS SODTL" + detailUdfColumn.FieldName + ",";
                            isMapped = true;
                            break;
                        }
                    }
                    // Any name left unmapped is read from SO, except AreaCode, DebtorType,
                    // ItemGroup, ItemType and BranchName, which the fixed part of the SELECT
                    // already supplies.
                    if ((!isMapped && (fieldName != "AreaCode")) && ((((fieldName != "DebtorType") && (fieldName != "ItemGroup")) && (fieldName != "ItemType")) && ((fieldName != "DebtorType") && (fieldName != "BranchName"))))
                    {
                        // The name is bracket-quoted with any "]" doubled, so "DocNo" becomes
                        // "SO.[DocNo],".
                        columnName = columnName + "SO.[" + fieldName.Replace("]", "]]") + "],";
                    }
                }
                // Every mapped entry ends with a comma, so one trailing comma is dropped before
                // the list goes into {0}.
                if (columnName.EndsWith(","))
                {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }
                columnName = columnName.Trim();
                string selectCommandText = string.Empty;
                SqlConnection selectConnection = new SqlConnection(base.myDBSetting.ConnectionString);
                try
                {
                    SqlCommand selectCommand = new SqlCommand {
                        Connection = selectConnection
                    };
                    // An empty WHERE is replaced by (1=1) so the agent, user and package
                    // conditions can always start with " AND ".
                    string whereSQL = this.GetWhereSQL(criteria, selectCommand);
                    if (whereSQL == string.Empty)
                    {
                        selectCommandText = string.Format(selectSqlFormat, columnName, "(1=1)");
                    }
                    else
                    {
                        selectCommandText = string.Format(selectSqlFormat, columnName, whereSQL);
                    }
                    string agentFilter = base.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(selectCommand, "SO.SalesAgent");
                    if (agentFilter != string.Empty)
                    {
                        selectCommandText = selectCommandText + " AND " + agentFilter;
                    }
                    string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(base.myDBSetting, "SO");
                    if (filteredByUserSQL.Length > 0)
                    {
                        selectCommandText = selectCommandText + " AND " + filteredByUserSQL;
                    }
                    // Without package detail, lines that belong to a package or have a parent line
                    // are left out; with package detail but without package masters, only lines
                    // with a PackageDocKey are left out.
                    if (!criteria.IncludeItemPackageDetail)
                    {
                        selectCommandText = selectCommandText + " AND SODTL.PackageDocKey IS NULL AND SODTL.ParentDtlKey IS NULL";
                    }
                    else if (criteria.ExcludeItemPackageMaster)
                    {
                        selectCommandText = selectCommandText + " AND SODTL.PackageDocKey IS NULL";
                    }
                    selectCommand.CommandText = selectCommandText;
                    // The timeout here comes from GeneralSetting.GetOrCreate, while the advanced
                    // search uses the inherited myGeneralSetting.
                    selectCommand.CommandTimeout = GeneralSetting.GetOrCreate(base.myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                    long[] checkedDtlKeys = null;
                    if (!criteria.KeepSearchResult)
                    {
                        detailTable.Clear();
                        table.Clear();
                    }
                    else if ((chkEditColumnName.Length > 0) && (table.Rows.Count > 0))
                    {
                        int checkedIndex;
                        DataRow[] checkedRows = table.Select(string.Format("{0} = true", chkEditColumnName));
                        checkedDtlKeys = new long[checkedRows.Length];
                        for (checkedIndex = 0; checkedIndex < checkedRows.Length; checkedIndex++)
                        {
                            checkedDtlKeys[checkedIndex] = CYDETOR.Data.Convert.ToInt64(checkedRows[checkedIndex]["DtlKey"]);
                        }
                    }
                    // Opened explicitly, so the Fill below uses this connection and leaves it open
                    // until the finally block.
                    selectConnection.Open();
                    adapter.Fill(table);
                    // Keyed by DtlKey on the first fill, for Rows.Find and so later fills update
                    // rows rather than duplicate them.
                    if (table.PrimaryKey.Length == 0)
                    {
                        table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"] };
                    }
                    // The sort option sets only the DefaultView order used by bound views; rows
                    // keep their stored order, and an option with no branch here leaves the sort
                    // unchanged.
                    if (criteria.SortBy == DetailListingSortByOption.NoSort)
                    {
                        table.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        table.DefaultView.Sort = "DocDate";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    {
                        table.DefaultView.Sort = "DebtorCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    {
                        table.DefaultView.Sort = "DebtorName";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                    {
                        table.DefaultView.Sort = "DebtorType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    {
                        table.DefaultView.Sort = "SalesAgent";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                    {
                        table.DefaultView.Sort = "AreaCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    {
                        table.DefaultView.Sort = "ItemCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    {
                        table.DefaultView.Sort = "ItemGroup";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    {
                        table.DefaultView.Sort = "ItemType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                    {
                        table.DefaultView.Sort = "Location";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    {
                        table.DefaultView.Sort = "ProjNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    {
                        table.DefaultView.Sort = "DeptNo";
                    }
                    // Re-ticks rows noted before the fill; keys no longer present are skipped.
                    if (checkedDtlKeys != null)
                    {
                        foreach (long dtlKey in checkedDtlKeys)
                        {
                            DataRow row = table.Rows.Find(dtlKey);
                            if (row != null)
                            {
                                row[chkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Same handling as the advanced search: SQL errors go to DataError, and
                    // everything but ConstraintException is rethrown.
                    if (exception is SqlException)
                    {
                        DataError.HandleSqlException((SqlException) exception);
                    }
                    if (!(exception is ConstraintException))
                    {
                        throw;
                    }
                }
                finally
                {
                    // Closed and disposed even when an error is rethrown.
                    selectConnection.Close();
                    selectConnection.Dispose();
                }
            }

            /// <summary>
            /// Combines the reporting filters, the outstanding-quantity status and the cancelled
            /// option into one WHERE fragment without the WHERE keyword, or an empty string when
            /// none of them apply.
            /// </summary>
            protected string GetWhereSQL(SalesOrderDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string wh = "";
                // Collects the fourteen filters, from date through delivery date, into one
                // SearchCriteria whose BuildSQL output starts the fragment.
                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(reportingCriteria.DateFilter);
                criteria.AddFilter(reportingCriteria.AgentFilter);
                criteria.AddFilter(reportingCriteria.CurrencyFilter);
                criteria.AddFilter(reportingCriteria.DebtorFilter);
                criteria.AddFilter(reportingCriteria.DocumentFilter);
                criteria.AddFilter(reportingCriteria.AreaFilter);
                criteria.AddFilter(reportingCriteria.DebtorTypeFilter);
                criteria.AddFilter(reportingCriteria.ItemCodeFilter);
                criteria.AddFilter(reportingCriteria.ItemGroupFilter);
                criteria.AddFilter(reportingCriteria.ItemTypeFilter);
                criteria.AddFilter(reportingCriteria.LocationFilter);
                criteria.AddFilter(reportingCriteria.ProjecNoFilter);
                criteria.AddFilter(reportingCriteria.DeptNoFilter);
                criteria.AddFilter(reportingCriteria.DeliveryDateFilter);
                // MatchAll is set on the combined criteria before its SQL is built.
                criteria.MatchAll = true;
                string criteriaWhere = criteria.BuildSQL(cmd);
                if (criteriaWhere.Length > 0)
                {
                    wh = criteriaWhere;
                }
                // Quantity-status conditions apply only when outstanding items are requested; any
                // other option leaves them out.
                if (reportingCriteria.OutStandingPrintingOption == OutStandingPrintingOption.ShowOutstandingItem)
                {
                    // Partial means something but not all was transferred, for the normal or the
                    // free quantity: SmallestQty 10 with TransferedQty 4 matches, while 10 with 0
                    // or 10 with 10 does not.
                    if (reportingCriteria.DocumentTransferStatus == TransferStatus.PartialComplete)
                    {
                        if (wh.Length > 0)
                        {
                            // Each branch puts " AND " in front only when earlier text exists, so
                            // the fragment never starts with a bare AND.
                            wh = wh + " AND ((SODTL.SmallestQty > 0 AND SODTL.SmallestQty > SODTL.TransferedQty AND SODTL.TransferedQty > 0) or (SODTL.FOCQty > 0 AND SODTL.FOCQty > SODTL.FOCTransferedQty AND SODTL.FOCTransferedQty > 0)) ";
                        }
                        else
                        {
                            wh = wh + " ((SODTL.SmallestQty > 0 AND SODTL.SmallestQty > SODTL.TransferedQty AND SODTL.TransferedQty > 0) or (SODTL.FOCQty > 0 AND SODTL.FOCQty > SODTL.FOCTransferedQty AND SODTL.FOCTransferedQty > 0)) ";
                        }
                    }
                    else if (reportingCriteria.DocumentTransferStatus == TransferStatus.Completed)
                    {
                        // Completed needs the normal quantity fully transferred (e.g. 10 of 10)
                        // and the free quantity absent, zero or fully transferred.
                        if (wh.Length > 0)
                        {
                            wh = wh + " AND ((SODTL.SmallestQty > 0 And SODTL.SmallestQty <= SODTL.TransferedQty) And (SODTL.FOCQty is null or SODTL.FOCQty = 0 or SODTL.FOCQty <= SODTL.FOCTransferedQty)) ";
                        }
                        else
                        {
                            wh = wh + " ((SODTL.SmallestQty > 0 And SODTL.SmallestQty <= SODTL.TransferedQty) And (SODTL.FOCQty is null or SODTL.FOCQty = 0 or SODTL.FOCQty <= SODTL.FOCTransferedQty)) ";
                        }
                    }
                    else if (reportingCriteria.DocumentTransferStatus == TransferStatus.Uncompleted)
                    {
                        // Uncompleted needs nothing transferred: TransferedQty zero or null, and
                        // any free quantity with FOCTransferedQty zero or null.
                        if (wh.Length > 0)
                        {
                            wh = wh + " AND ((SODTL.SmallestQty > 0 And (SODTL.TransferedQty = 0 or SODTL.TransferedQty is null)) And (SODTL.FOCQty is null or SODTL.FOCQty = 0 or (SODTL.FOCQty > 0 And (SODTL.FOCTransferedQty = 0 or SODTL.FOCTransferedQty is null )))) ";
                        }
                        else
                        {
                            wh = wh + " ((SODTL.SmallestQty > 0 And (SODTL.TransferedQty = 0 or SODTL.TransferedQty is null)) And (SODTL.FOCQty is null or SODTL.FOCQty = 0 or (SODTL.FOCQty > 0 And (SODTL.FOCTransferedQty = 0 or SODTL.FOCTransferedQty is null )))) ";
                        }
                    }
                }
                // UnCancelled keeps SO.Cancelled = 'F', Cancelled keeps 'T', and All adds no
                // condition.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (wh.Length > 0)
                    {
                        wh = wh + " And SO.Cancelled = 'F' ";
                    }
                    else
                    {
                        // With nothing before it, the condition becomes the whole fragment.
                        wh = " SO.Cancelled = 'F' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (wh.Length > 0)
                    {
                        wh = wh + " And SO.Cancelled = 'T' ";
                    }
                    else
                    {
                        wh = " SO.Cancelled = 'T' ";
                    }
                }
                // Callers treat an empty result as no restriction and substitute (1=1).
                return wh;
            }
        }
    }
}
