/*
 * Builds and prints the cash sale detail listing report, and fills the search grids from which the
 * user picks the detail lines to report on. Create returns the SQL Server subclass, which supplies
 * the queries. Both search methods load rows keyed by DtlKey into the caller's "Master" table.
 * Print and preview then take a key list and criteria, load the chosen detail rows with their cash
 * sale header columns and computed sort and group columns, and package them with a one-row "Report
 * Option" table for ReportTool. The last loaded data source is cached in the old* fields and
 * reused while the keys and report options stay the same.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public class CashSaleDetailListingReport : CashSaleCommand
    {
        /// <summary>
        /// Passed to ReportTool as the report style and used as the data name of the data set built
        /// for print and preview.
        /// </summary>
        public const string DetailListingReportStyle = "Cash Sale Detail Listing";

        /// <summary>
        /// Cache keys for the last loaded report data. Print and preview compare the incoming key
        /// list and criteria against these and reload only when one differs.
        /// </summary>
        protected CashSaleDetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;
        /// <summary>
        /// Holds whatever GetDetailListingReportDataSource last returned, and is handed to
        /// ReportTool as the report data.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Starts empty and is reset to empty by both searches, so the next print or preview with a
        /// non-empty key list always reloads.
        /// </summary>
        protected string oldDtlKeyList = "";

        internal CashSaleDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Factory for the report object. Only DBServerType.SQL2000 gets an instance, the SQL
        /// subclass below. Any other server type is passed to ThrowServerTypeNotSupportedException,
        /// and obj stays null.
        /// </summary>
        public static CashSaleDetailListingReport Create(DBSetting dbSetting)
        {
            CashSaleDetailListingReport obj = null;

            if (dbSetting.ServerType == DBServerType.SQL2000)
                obj = new CashSaleDetailListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return obj;
        }

        /// <summary>
        /// Returns null here. The SQL subclass overrides it to run the detail query for the given
        /// keys, with sort and group columns taken from the criteria.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, CashSaleDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Returns null here. The SQL subclass overrides it to return up to 100 sample rows for the
        /// report designer.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Does nothing here. The SQL subclass overrides it to fill the search grid from the
        /// criteria filters.
        /// </summary>
        public virtual void DetailListingBasicSearch(CashSaleDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// Does nothing here. The SQL subclass overrides it to fill the search grid from an
        /// advanced criteria object.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(CashSaleAdvanceCriteria criteria, DataSet newDS, CashSaleListingReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Sends the report to the printer. The data set is rebuilt only when the key list or a
        /// compared option differs from the cached values. The readable criteria text in ReportInfo
        /// is read fresh on every call.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, CashSaleDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // The key lists are compared as case-sensitive strings. Other criteria such as the
            // date filter or cancelled option are not compared here, so they only take effect when
            // one of these six values changes.
            if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0 || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                // The fields are updated only after the load returns. If the load throws, the old
                // cache stays in place.
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // The two string codes are passed through to ReportInfo alongside the localized title
            // and the readable criteria.
            ReportInfo info = new ReportInfo(Localizer.GetString(CashSaleString.CashSaleDetailListing), "INV_SALES_CS_DTLLIST_REPORT_PRINT", "INV_SALES_CS_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, ReportOption, info);
        }

        /// <summary>
        /// Same caching rule as PrintDetailListingReport, but shows the report in a preview through
        /// ReportTool.PreviewReport.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, CashSaleDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0 || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }
            ReportInfo info = new ReportInfo(Localizer.GetString(CashSaleString.CashSaleDetailListing), "INV_SALES_CS_DTLLIST_REPORT_PRINT", "INV_SALES_CS_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // The extra false argument is passed only on the preview path.
            ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, ReportOption, info);
        }

        /// <summary>
        /// Wraps the loaded rows in a DocumentReportDataSet named by dataName, with master name
        /// "Cash Sale Master". It moves the first table in, then adds a one-row "Report Option"
        /// table describing the criteria, then the default tables from AddDefaultTables.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, CashSaleDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet masterDetailDS = new DocumentReportDataSet(myDBSetting, dataName, "Cash Sale Master");

            // The first table is the "Master" table filled by the load methods.
            DataTable detailTable = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet, so it must be removed from the source
            // set before it is added to the report set. The source set is left without it.
            dsReportData.Tables.Remove(detailTable);
            masterDetailDS.Tables.Add(detailTable);

            // Each column holds one value from the criteria, so the report layout can print how
            // the listing was filtered, grouped and sorted.
            DataTable reportCriteriaTable = new DataTable("Report Option");
            reportCriteriaTable.Columns.Add("Criteria", typeof(string));
            reportCriteriaTable.Columns.Add("ShowCriteria", typeof(string));
            reportCriteriaTable.Columns.Add("GroupBy", typeof(string));
            reportCriteriaTable.Columns.Add("SortBy", typeof(string));
            reportCriteriaTable.Columns.Add("FromDate", typeof(DateTime));
            reportCriteriaTable.Columns.Add("ToDate", typeof(DateTime));
            reportCriteriaTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportCriteriaTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            reportCriteriaTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            reportCriteriaTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            reportCriteriaTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportCriteriaTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportCriteriaTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            reportCriteriaTable.Columns.Add("CancelledStatus", typeof(string));

            // The designer path passes null, so a default criteria object is used to fill the
            // option row.
            if (criteria == null)
                criteria = new CashSaleDetailReportingCriteria();

            DataRow drOption = reportCriteriaTable.NewRow();
            drOption["Criteria"] = criteria.ReadableText;
            drOption["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            drOption["GroupBy"] = criteria.GroupBy;
            drOption["SortBy"] = criteria.SortBy;

            // Dates are stored only for a Between filter. A null or empty bound becomes MinValue
            // or MaxValue, so an open-ended range still gives the layout two usable dates.
            if (criteria.DateFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.Between)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    drOption["FromDate"] = DateTime.MinValue;
                else
                    drOption["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    drOption["ToDate"] = DateTime.MaxValue;
                else
                    drOption["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                drOption["FromDate"] = DateTime.MinValue;
                drOption["ToDate"] = DateTime.MaxValue;
            }

            drOption["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            drOption["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            drOption["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            drOption["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            drOption["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            drOption["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            drOption["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // All gives "Show All" and Cancelled gives "Show Cancelled". Every other option value
            // falls through to "Show Uncancelled".
            if (criteria.CancelledDocumentOption == CancelledDocumentOption.All)
                drOption["CancelledStatus"] = "Show All";
            else if (criteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                drOption["CancelledStatus"] = "Show Cancelled";
            else
                drOption["CancelledStatus"] = "Show Uncancelled";

            reportCriteriaTable.Rows.Add(drOption);

            masterDetailDS.Tables.Add(reportCriteriaTable);

            masterDetailDS.AddDefaultTables();

            return masterDetailDS;
        }

        /// <summary>
        /// Used by print and preview. Loads the rows through the overridable query, then packages
        /// them under the data name DetailListingReportStyle.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, CashSaleDetailReportingCriteria criteria)
        {
            DataSet masterDetailDS = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(masterDetailDS, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Sample data for the report designer. No criteria are passed, so the option row holds
        /// default criteria values, and the data set is named "Cash Sale Listing".
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet masterDetailDS = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(masterDetailDS, null, "Cash Sale Listing");
        }

        #region CashSaleDetailListingReportSQL
        /// <summary>
        /// SQL Server implementation. It builds the queries as strings over the CS and CSDTL tables
        /// and the vCashSale and vCashSaleDetail views, and loads them through myDBSetting or a
        /// SqlDataAdapter.
        /// </summary>
        public class CashSaleDetailListingReportSQL : CashSaleDetailListingReport
        {
            internal CashSaleDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// Picks one of three query shapes from the package options, then fills the {0} and {1}
            /// slots with a SortID column and four Group* columns.
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, CashSaleDetailReportingCriteria criteria)
            {
                string sql = "";

                // With package detail included, the detail side is the derived table built by
                // CreateViewCashSalesDetailSqlString instead of vCashSaleDetail.
                if (criteria.IncludeItemPackageDetail)
                {
                    string viewSqlString = CreateViewCashSalesDetailSqlString();

                    if (criteria.ExcludeItemPackageMaster)
                    {
                        // The WHERE appended to the view string sits inside the derived table, so
                        // A.PackageDocKey there names the CSDTL alias A of that inner query, not
                        // the outer vCashSale A.
                        sql = "Select A.*, B.* {0} {1} From vCashSale A Inner Join (" + viewSqlString + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        sql = "Select A.*, B.* {0} {1} From vCashSale A Inner Join (" + viewSqlString + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    // Without package detail, vCashSaleDetail is joined directly. In every shape,
                    // rows are limited to DtlKey values produced by LIST from the @DtlKeyList
                    // parameter.
                    sql = "Select A.*, B.* {0} {1} From vCashSale A Inner Join vCashSaleDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                string sortBySQL = "";
                string groupBySQL = "";

                // Adds one SortID column for the chosen option. Date uses style 112, yyyymmdd,
                // which sorts chronologically as text. An option not listed here leaves sortBySQL
                // empty, so no SortID column is produced.
                if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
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

                // Each option yields four columns: GroupID to group on, GroupIDName as a caption,
                // GroupIDDisplay and GroupIDDescription. NoGroupBy gives empty strings so the
                // columns still exist. An unlisted option leaves groupBySQL empty and the columns
                // absent.
                if (criteria.GroupBy == CashSaleDetailListingGroupByOption.NoGroupBy)
                    groupBySQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.DebtorCode)
                    groupBySQL = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.DebtorType)
                    groupBySQL = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.Agent)
                    groupBySQL = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.Currency)
                    groupBySQL = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.Area)
                    groupBySQL = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.Date)
                    groupBySQL = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.Month)
                    groupBySQL = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.Year)
                    groupBySQL = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";

                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.ItemCode)
                    groupBySQL = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.ItemGroup)
                    groupBySQL = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.ItemType)
                    groupBySQL = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.Location)
                    groupBySQL = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.ProjectNo)
                    groupBySQL = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.DepartmentNo)
                    groupBySQL = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CashSaleDetailListingGroupByOption.TaxType)
                    groupBySQL = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";

                // For example, SortBy DebtorCode with NoGroupBy produces "Select A.*, B.*
                // ,A.DebtorCode AS SortID ,'' AS GroupID, ..." before the From clause.
                sql = string.Format(sql, sortBySQL, groupBySQL);

                DataSet listing = new DataSet();
                // The key list goes in as a single parameter. The result table is named "Master",
                // which PreparingDetailListingReportDataSet later takes as Tables[0].
                myDBSetting.LoadDataSet(listing, "Master", sql, false, new SqlParameter("@DtlKeyList", dtlKeys));

                return listing;
            }

            /// <summary>
            /// Designer sample: the same three query shapes without a key filter, capped at TOP
            /// 100. The package options come from static fields on FormCashSalePrintDetailListing,
            /// so they follow whatever that form last set.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string sql = "";

                if (FormCashSalePrintDetailListing.incItemPackageDetail)
                {
                    string viewSqlString = CreateViewCashSalesDetailSqlString();

                    if (FormCashSalePrintDetailListing.excItemPackageMaster)
                    {
                        sql = "Select TOP 100 A.*, B.* {0} {1} from vCashSale A inner join (" + viewSqlString + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
                    }
                    else
                    {
                        sql = "Select TOP 100 A.*, B.* {0} {1} from vCashSale A inner join (" + viewSqlString + ") B on (A.DocKey = B.DocKey) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    sql = "Select TOP 100 A.*, B.* {0} {1} from vCashSale A inner join vCashSaleDetail B on (A.DocKey = B.DocKey)";
                }

                // Fixed choices for the designer: sort by document date, group by debtor code.
                // This way every SortID and Group* column exists for layout design.
                string sortBySQL = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupBySQL = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";

                sql = string.Format(sql, sortBySQL, groupBySQL);

                DataSet listing = new DataSet();
                myDBSetting.LoadDataSet(listing, "Master", sql, false);

                return listing;
            }

            /// <summary>
            /// Fills newDS "Master" with one row per cash sale detail line matching the advanced
            /// criteria, plus user-defined fields from CS and CSDTL. When results are kept, it
            /// restores the check box column ticks for lines that were ticked before the refill.
            /// </summary>
            public override void DetailListingAdvanceSearch(CashSaleAdvanceCriteria criteria, DataSet newDS, CashSaleListingReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Forces the next print or preview to reload, since the user may now pick a
                // different set of lines.
                oldDtlKeyList = "";
                // Removes every relation in the set, not just MasterDetailRelation, but only if
                // that relation exists and can be removed. This lets the Master table be cleared
                // and refilled without relation constraints.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable masterTable = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];

                string udfSQLMST = "";
                string udfSQLDTL = "";

                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // UDF columns are aliased with a CS or CSDTL prefix. This keeps a header field and
                // a detail field with the same name as separate columns, for example field Remark1
                // becomes CSRemark1 and CSDTLRemark1.
                foreach (UDFColumn column in udfUtil.GetUDF("CS"))
                {
                    udfSQLMST = udfSQLMST + " , CS." + column.FieldName + " AS CS" + column.FieldName + " ";
                }

                foreach (UDFColumn column in udfUtil.GetUDF("CSDTL"))
                {
                    udfSQLDTL = udfSQLDTL + " , B." + column.FieldName + " AS CSDTL" + column.FieldName + " ";
                }

                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
                // The CSDTL alias is B here, and the {0} slot in the WHERE takes the criteria
                // filter. DtlTotalInTax is SubTotalExTax plus Tax, for example 100 + 6 = 106.
                string sql = " Select CS.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.DebtorType, D.AreaCode, Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc" + udfSQLMST + udfSQLDTL + " From CS " +
                             " Inner Join CSDTL B on CS.DocKey = B.DocKey " +
                             " Left Outer Join Debtor D On (CS.DebtorCode = D.AccNo) " +
                             " Left Outer Join Branch On (CS.BranchCode = Branch.BranchCode) AND (CS.DebtorCode = Branch.AccNo) " +
                             " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " +
                             " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " +
                             " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " +
                             " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " +
                             " Where {0} ";

                try
                {
                    SqlDataAdapter dtlNewDA = null;
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;

                    // The filter text is built against the same command that runs the query. An
                    // empty result becomes (1=1), so the WHERE stays valid and the AND clauses
                    // appended below still read correctly.
                    string sqlFilter = criteria.BuildSQL(cmd);
                    if (sqlFilter == string.Empty)
                        sqlFilter = "(1=1)";

                    sql = string.Format(sql, sqlFilter);

                    // Restricts results to the sales agents the current user may see. The clause
                    // is added only when non-empty.
                    string agentFilter = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CS.SalesAgent");
                    if (agentFilter != "")
                        sql = sql + " and " + agentFilter;

                    // Adds the per-user restriction for table CS when SQLHelper returns one.
                    string filteredSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CS");
                    if (filteredSQL.Length > 0)
                        sql = sql + " AND " + filteredSQL;

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    // The connection is never opened here. SqlDataAdapter.Fill opens a closed
                    // connection itself and closes it again afterwards.
                    dtlNewDA = new SqlDataAdapter(cmd);

                    long[] oldChecked = null;

                    // A fresh search empties both tables. When results are kept, the DtlKeys of
                    // ticked rows are recorded first, because refilled rows may come back with the
                    // check column unset.
                    if (criteria.KeepSearchResult == false)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && masterTable.Rows.Count > 0)
                    {
                        DataRow[] chks = masterTable.Select(string.Format("{0} = true", checkEditColumnName));
                        oldChecked = new long[chks.Length];
                        for (int i = 0; i < chks.Length; i++)
                            oldChecked[i] = CYDETOR.Data.Convert.ToInt64(chks[i]["DtlKey"]);
                    }


                    // Once the table has a primary key, Fill merges incoming rows into existing
                    // rows with the same DtlKey instead of adding duplicates. The key is set after
                    // the first fill, when the DtlKey column exists.
                    dtlNewDA.Fill(masterTable);
                    if (masterTable.PrimaryKey.Length == 0)
                        masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DtlKey"] };

                    // Ticks rows again by DtlKey. Keys no longer present after the refill are
                    // skipped.
                    if (oldChecked != null)
                    {
                        foreach (long dtlKey in oldChecked)
                        {
                            DataRow find = masterTable.Rows.Find(dtlKey);
                            if (find != null)
                                find[checkEditColumnName] = true;
                        }
                    }

                    return;
                }
                catch (Exception ex)
                {
                    // A SqlException is given to DataError.HandleSqlException and then rethrown if
                    // that call returns. A ConstraintException from the loaded table ends the
                    // search quietly, leaving whatever rows were already filled. Any other
                    // exception is rethrown.
                    if (ex is SqlException)
                        DataError.HandleSqlException(ex as SqlException);
                    if (ex is ConstraintException)
                        return;
                    throw;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                        cn.Dispose();
                    }
                }
            }

            /// <summary>
            /// Fills newDS "Master" using only the columns named in the comma-separated columnName.
            /// Each name is mapped to its source table and alias, filtered by GetWhereSQL and the
            /// package options, and the default view is sorted by the chosen option.
            /// </summary>
            public override void DetailListingBasicSearch(CashSaleDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                // Same reasons as in DetailListingAdvanceSearch: force a reload on the next print,
                // and drop relations before the Master table is refilled.
                oldDtlKeyList = "";
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable masterDT = newDS.Tables["Master"];
                DataTable detailDT = newDS.Tables["Detail"];

                // {0} receives the mapped column list and {1} the WHERE clause. The fixed columns
                // after {0} are always present, and DtlKey among them is the row key used below.
                string sqlSelect = " SELECT {0}, CS.ShipVia, CS.ShipInfo, CS.MemberNo, D.DebtorType, D.AreaCode, CSDTL.DtlKey, I.ItemGroup, I.ItemType, E.Name, Branch.BranchName " +
                                   " FROM CS " +
                                   " INNER JOIN CSDTL on CS.DocKey = CSDTL.DocKey " +
                                   " LEFT OUTER JOIN Debtor D ON (CS.DebtorCode = D.AccNo) " +
                                   " LEFT OUTER JOIN Branch ON (CS.BranchCode = Branch.BranchCode) AND (CS.DebtorCode = Branch.AccNo) " +
                                   " LEFT OUTER JOIN Item I On (CSDTL.ItemCode = I.ItemCode) " +
                                   " LEFT OUTER JOIN Member E ON (CS.MemberNo = E.MemberNo) " +
                                   " LEFT OUTER JOIN Project On (CSDTL.ProjNo = Project.ProjNo) " +
                                   " LEFT OUTER JOIN Dept On (CSDTL.DeptNo = Dept.DeptNo) " +
                                   " LEFT OUTER JOIN TaxType On (CSDTL.TaxType = TaxType.TaxType) " +
                                   " WHERE {1}";


                // The incoming list is split and rebuilt into SQL select items, reusing the same
                // variable for the output.
                string[] columnListArray = columnName.Split(',');
                columnName = string.Empty;

                // Names in this list are detail-line columns and are read from CSDTL or a joined
                // table. A few are aliases of differently named columns, mapped in the branches
                // below.
                string[] stndColArray = new string[]{"ItemCode", "Location", "DtlDescription", "FurtherDescription", "YourPONo", "YourPODate", "DeliveryDate",
                    "EstimatedDeliveryDate", "ProjNo", "DeptNo", "UOM", "Qty", "Rate", "SmallestQty", "TransferedQty", "FOCQty", "BatchNo", "SerialNoList", "FOCTransferedQty", "UnitPrice",
                    "Discount", "DiscountAmt", "TaxType", "TaxRate", "DtlTax", "SubTotal", "LocalSubTotal", "DtlTransferable", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc"};
                bool isUDF = false;

                foreach (string columnStr in columnListArray)
                {
                    string columnStrTrim = columnStr.Trim();
                    // isUDF is set true whenever a name is matched, by this list or by a UDF, so
                    // the fallback at the end does not also add it as a CS column.
                    isUDF = false;
                    foreach (string stndColStr in stndColArray)
                    {
                        if (stndColStr == columnStrTrim)
                        {
                            isUDF = true;
                            if (stndColStr == "DtlDescription")
                            {
                                // Replacing the whole string with new text just yields the new
                                // text. "DtlDescription" becomes "CSDTL.Description as
                                // DtlDescription,".
                                columnName += columnStrTrim.Replace(columnStrTrim, "CSDTL.Description as " + columnStrTrim + ",");
                                break;
                            }
                            else if (stndColStr == "DtlTax")
                            {
                                columnName += columnStrTrim.Replace(columnStrTrim, "CSDTL.Tax as " + columnStrTrim + ",");
                                break;
                            }
                            else if (stndColStr == "DtlTransferable")
                            {
                                columnName += columnStrTrim.Replace(columnStrTrim, "CSDTL.Transferable as " + columnStrTrim + ",");
                                break;
                            }
                            else if (stndColStr == "ProjDesc")
                            {
                                columnName += columnStrTrim.Replace(columnStrTrim, "Project.Description as " + columnStrTrim + ",");
                                break;
                            }
                            else if (stndColStr == "DeptDesc")
                            {
                                columnName += columnStrTrim.Replace(columnStrTrim, "Dept.Description as " + columnStrTrim + ",");
                                break;
                            }
                            else if (stndColStr == "DtlTotalInTax")
                            {
                                columnName += columnStrTrim.Replace(columnStrTrim, "CSDTL.SubTotalExTax + CSDTL.Tax as " + columnStrTrim + ",");
                                break;
                            }
                            else if (stndColStr == "DtlTaxTypeDesc")
                            {
                                columnName += columnStrTrim.Replace(columnStrTrim, "TaxType.Description as " + columnStrTrim + ",");
                                break;
                            }
                            else
                            {
                                // A name with no alias is read from CSDTL under its own name, for
                                // example "Qty" becomes "CSDTL.Qty,".
                                columnName += columnStrTrim.Replace(columnStrTrim, "CSDTL." + columnStrTrim + ",");
                                break;
                            }
                        }
                    }
                    UDFUtil myUdf = new UDFUtil(myDBSetting);
                    // Grid names for header UDFs carry a CS prefix and detail UDFs a CSDTL prefix,
                    // matching the aliases built in the advanced search.
                    foreach (UDFColumn udfCol in myUdf.GetUDF("CS"))
                    {
                        if ("CS" + udfCol.FieldName == columnStr.Trim())
                        {
                            columnName += "CS." + udfCol.FieldName + " AS CS" + udfCol.FieldName + ",";
                            isUDF = true;
                            break;
                        }
                    }
                    foreach (UDFColumn udfCol in myUdf.GetUDF("CSDTL"))
                    {
                        if ("CSDTL" + udfCol.FieldName == columnStr.Trim())
                        {
                            columnName += "CSDTL." + udfCol.FieldName + " AS CSDTL" + udfCol.FieldName + ",";
                            isUDF = true;
                            break;
                        }
                    }

                    // Any other name is taken as a CS header column. The six listed names are
                    // skipped because the fixed select list already supplies them from the joined
                    // tables. For example "DocNo, DtlDescription, Qty" maps to
                    // "CS.DocNo,CSDTL.Description as DtlDescription,CSDTL.Qty" after the trailing
                    // comma is cut.
                    if (!isUDF && !(columnStrTrim == "AreaCode") && !(columnStrTrim == "DebtorType") && !(columnStrTrim == "ItemGroup") && !(columnStrTrim == "ItemType") && !(columnStrTrim == "Name") && !(columnStrTrim == "BranchName"))
                    {
                        columnName += columnStrTrim.Replace(columnStrTrim, "CS." + columnStrTrim + ",");
                    }
                }

                // Each mapped item ends with a comma, so the last one is removed to keep the
                // select list valid.
                if (columnName.EndsWith(","))
                    columnName = columnName.Remove(columnName.Length - 1, 1);

                columnName = columnName.Trim();

                string sql = string.Empty;
                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;

                    // An empty WHERE becomes (1=1), so the AND clauses appended below always
                    // follow a condition.
                    string whereSQL = GetWhereSQL(criteria, cmd);
                    if (whereSQL == string.Empty)
                    {
                        sql = string.Format(sqlSelect, columnName, "(1=1)");
                    }
                    else
                    {
                        sql = string.Format(sqlSelect, columnName, whereSQL);
                    }

                    string agentFilter = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CS.SalesAgent");
                    if (agentFilter != string.Empty)
                        sql = sql + " AND " + agentFilter;

                    string filteredSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CS");
                    if (filteredSQL.Length > 0)
                        sql = sql + " AND " + filteredSQL;

                    // Without package detail, only lines that are neither inside a package nor
                    // children of another line are kept. With package detail but
                    // ExcludeItemPackageMaster set, only lines with no PackageDocKey are kept.
                    if (!criteria.IncludeItemPackageDetail)
                    {
                        sql += " AND CSDTL.PackageDocKey IS NULL AND CSDTL.ParentDtlKey IS NULL";
                    }
                    else
                    {
                        if (criteria.ExcludeItemPackageMaster)
                        {
                            sql += " AND CSDTL.PackageDocKey IS NULL";
                        }
                    }

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter newCSDA = new SqlDataAdapter(cmd);

                    // Same keep-results handling as the advanced search: record ticked DtlKeys
                    // before the refill and restore them afterwards.
                    long[] oldChecked = null;

                    if (criteria.KeepSearchResult == false)
                    {
                        detailDT.Clear();
                        masterDT.Clear();
                    }
                    else if (chkEditColumnName.Length > 0 && masterDT.Rows.Count > 0)
                    {
                        DataRow[] chks = masterDT.Select(string.Format("{0} = true", chkEditColumnName));
                        oldChecked = new long[chks.Length];
                        for (int i = 0; i < chks.Length; i++)
                            oldChecked[i] = CYDETOR.Data.Convert.ToInt64(chks[i]["DtlKey"]);
                    }


                    // Opened explicitly here, so the finally block closes it after the fill.
                    cn.Open();
                    newCSDA.Fill(masterDT);
                    // With DtlKey as primary key, later fills with KeepSearchResult merge into
                    // existing rows instead of duplicating them.
                    if (masterDT.PrimaryKey.Length == 0)
                        masterDT.PrimaryKey = new DataColumn[] { masterDT.Columns["DtlKey"] };

                    // Sorting is applied to the table's default view, not to the query, so the
                    // grid shows the order without re-querying. An unlisted option leaves the
                    // previous sort in place.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    {
                        masterDT.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        masterDT.DefaultView.Sort = "DocDate";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    {
                        masterDT.DefaultView.Sort = "DebtorCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    {
                        masterDT.DefaultView.Sort = "DebtorName";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                    {
                        masterDT.DefaultView.Sort = "DebtorType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    {
                        masterDT.DefaultView.Sort = "SalesAgent";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                    {
                        masterDT.DefaultView.Sort = "AreaCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    {
                        masterDT.DefaultView.Sort = "ItemCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    {
                        masterDT.DefaultView.Sort = "ItemGroup";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    {
                        masterDT.DefaultView.Sort = "ItemType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                    {
                        masterDT.DefaultView.Sort = "Location";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    {
                        masterDT.DefaultView.Sort = "ProjNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    {
                        masterDT.DefaultView.Sort = "DeptNo";
                    }


                    if (oldChecked != null)
                    {
                        foreach (long dtlKey in oldChecked)
                        {
                            DataRow find = masterDT.Rows.Find(dtlKey);
                            if (find != null)
                                find[chkEditColumnName] = true;
                        }
                    }

                    return;
                }
                catch (SqlException sx)
                {
                    // SQL errors are passed to DataError.HandleSqlException and the search ends.
                    // Other exceptions propagate after the connection is closed.
                    DataError.HandleSqlException(sx);
                    return;
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }

            /// <summary>
            /// Adds the thirteen filters of the criteria to a SearchCriteria with MatchAll set,
            /// builds their SQL against cmd, then appends the cancelled-status condition. All adds
            /// nothing, and the result may be empty.
            /// </summary>
            protected string GetWhereSQL(CashSaleDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string result = "";

                SearchCriteria sc = new SearchCriteria();
                sc.AddFilter(reportingCriteria.DateFilter);
                sc.AddFilter(reportingCriteria.AgentFilter);
                sc.AddFilter(reportingCriteria.CurrencyFilter);
                sc.AddFilter(reportingCriteria.DebtorFilter);
                sc.AddFilter(reportingCriteria.DocumentFilter);
                sc.AddFilter(reportingCriteria.AreaFilter);
                sc.AddFilter(reportingCriteria.DebtorTypeFilter);
                sc.AddFilter(reportingCriteria.ItemCodeFilter);
                sc.AddFilter(reportingCriteria.ItemGroupFilter);
                sc.AddFilter(reportingCriteria.ItemTypeFilter);
                sc.AddFilter(reportingCriteria.LocationFilter);
                sc.AddFilter(reportingCriteria.ProjecNoFilter);
                sc.AddFilter(reportingCriteria.DeptNoFilter);
                sc.MatchAll = true;
                string temp = sc.BuildSQL(cmd);

                if (temp.Length > 0)
                    result = temp;

                // The condition is added after the filter text, or stands alone. For example, with
                // no active filters and UnCancelled, the result is " CS.Cancelled = 'F' ".
                if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.UnCancelled)
                {
                    if (result.Length > 0)
                        result += " And CS.Cancelled = 'F' ";
                    else
                        result = " CS.Cancelled = 'F' ";
                }
                else if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                {
                    if (result.Length > 0)
                        result += " And CS.Cancelled = 'T' ";
                    else
                        result = " CS.Cancelled = 'T' ";
                }

                return result;
            }

            /// <summary>
            /// Builds a SELECT over CSDTL, alias A, with item, location, project, department, UOM,
            /// balance, batch and tax type joins, plus CSDTL UDF columns.
            /// LoadDetailListingReportData and the designer query use it as derived table B. It
            /// ends without a WHERE so callers can append one.
            /// </summary>
            protected string CreateViewCashSalesDetailSqlString()
            {
                UDFUtil util = new UDFUtil(myDBSetting);
                // The UDF column text is inserted between the select list and FROM.
                string udfSql = util.GetUDFSQLColumns("A", "CSDTL");

                // UnitPriceAfterDiscount divides SubTotal by Qty but returns SubTotal itself when
                // Qty is 0, for example 100 / 4 = 25. SubTotalWithTax treats a null Tax or
                // SubTotal as 0, so a null Tax with SubTotal 50 gives 50. The two balance
                // quantities are renamed so they do not clash.
                string viewSqlString = "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, "
                                         + "A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, "
                                         + "A.OurDONo, A.OurDODate, A.FullTransferOption, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, J.*, "
                                         + "A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.Transferable, "
                                         + "A.CalcByPercent, A.AddToSubTotal, "
                                         + "A.YourPONo, A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty, "
                                         + "A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.BonusPoint, A.AccNo, A.Indent, A.DtlType, A.ForConsignment, A.Rate, A.PackageDocKey, A.FontStyle, "
                                         + "COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, "
                                         + "B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* "
                                         + udfSql +
                                         "FROM CSDTL A "
                                         + "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) "
                                         + "LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) "
                                         + "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) "
                                         + "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) "
                                         + "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) "
                                         + "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) "
                                         + "LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) "
                                         + "LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) "
                                         + "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";

                return viewSqlString;
            }

        }
        #endregion
    }
}
