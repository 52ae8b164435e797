/*
 * Builds the credit note detail listing report. A SQL Server subclass turns chosen detail keys and
 * grouping and sorting options into a query over credit note views. The base class then wraps that
 * result, together with a one-row option table, into a report data set for printing, previewing or
 * the report designer. Print and preview keep the last data source in the old* fields and reload
 * only when the key list or one of five options changes. The two search methods fill the caller's
 * Master table with matching detail lines and reset the cached key list, so a later print or
 * preview with a non-empty key list reloads.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    /// <summary>
    /// Holds the caching and report assembly logic. The data loaders and searches are virtual: here
    /// they return null or do nothing, and the SQL subclass returned by Create supplies the real
    /// versions.
    /// </summary>
    public class CreditNoteDetailListingReport : CreditNoteCommand
    {
        /// <summary>
        /// Report style passed to ReportTool, and also the data set name for runtime data; the
        /// designer data set uses the name "Credit Note Listing" instead.
        /// </summary>
        public const string DetailListingReportStyle = "Credit Note Detail Listing";

        /// <summary>
        /// Snapshot of the options used to build oldDataSource; print and preview compare the
        /// incoming criteria against these fields and oldDtlKeyList to decide whether to reload.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;
        /// <summary>
        /// Data source handed to ReportTool; it is replaced only when the comparison in print or
        /// preview finds a difference.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Key list behind oldDataSource. Both searches reset it to an empty string, so the next
        /// non-empty key list always counts as a change.
        /// </summary>
        protected string oldDtlKeyList = "";

        /// <summary>
        /// Internal, so callers outside the assembly obtain an instance through Create.
        /// </summary>
        internal CreditNoteDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Picks the implementation by server type: SQL2000 gets CreditNoteDetailListingReportSQL,
        /// and any other type goes to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static CreditNoteDetailListingReport Create(DBSetting dbSetting)
        {
            CreditNoteDetailListingReport report = null;
            if (dbSetting.ServerType == DBServerType.SQL2000)
                report = new CreditNoteDetailListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return report;
        }

        /// <summary>
        /// Overridden by the SQL subclass. PreparingDetailListingReportDataSet reads Tables[0] of
        /// whatever this returns, so the result is expected to be a DataSet holding at least one
        /// table.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, CreditNoteDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Overridden by the SQL subclass; its result goes through the same
        /// PreparingDetailListingReportDataSet step, so the same non-null, at-least-one-table
        /// expectation applies.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Overridden by the SQL subclass, which fills newDS's Master table; this base version
        /// leaves newDS untouched.
        /// </summary>
        public virtual void DetailListingBasicSearch(CreditNoteDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        public virtual void DetailListingAdvanceSearch(CreditNoteAdvanceCriteria criteria, DataSet newDS, CreditNoteListingReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Reloads only when the key list, GroupBy, SortBy, IsShowCriteria,
        /// IncludeItemPackageDetail or ExcludeItemPackageMaster differs from the snapshot. Changes
        /// to any other criteria property do not by themselves cause a reload.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, CreditNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // The key lists are compared case-sensitively as plain strings. For example, "1,2"
            // against "1,2" reuses the cache, but "1,2" against "2,1" reloads even though the same
            // lines are chosen.
            if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0 ||
                oldGroupBy != criteria.GroupBy ||
                oldSortBy != criteria.SortBy ||
                oldShowCriteria != criteria.IsShowCriteria ||
                oldIncItemPackageDetail != criteria.IncludeItemPackageDetail ||
                oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                // The load runs before the snapshot is updated. If loading throws, the snapshot
                // fields still describe the previous oldDataSource.
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // Built on every call, even when the data is cached, so the readable criteria text
            // always comes from the current criteria.
            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString(CreditNoteString.CreditNoteDetailListing),
                "INV_SALES_CN_DTLLIST_REPORT_PRINT",
                "INV_SALES_CN_DTLLIST_REPORT_EXPORT",
                criteria.ReadableText);
            // When nothing compared has changed, ReportTool receives the data source built by an
            // earlier print or preview call.
            ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, ReportOption, reportInfo);
        }

        /// <summary>
        /// Uses the same cache check and reload as PrintDetailListingReport. The only difference is
        /// the call to ReportTool.PreviewReport, which takes one extra boolean, passed here as
        /// false.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, CreditNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0 ||
                oldGroupBy != criteria.GroupBy ||
                oldSortBy != criteria.SortBy ||
                oldShowCriteria != criteria.IsShowCriteria ||
                oldIncItemPackageDetail != criteria.IncludeItemPackageDetail ||
                oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString(CreditNoteString.CreditNoteDetailListing),
                "INV_SALES_CN_DTLLIST_REPORT_PRINT",
                "INV_SALES_CN_DTLLIST_REPORT_EXPORT",
                criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, ReportOption, reportInfo);
        }

        /// <summary>
        /// Moves the loaded table into a new DocumentReportDataSet and adds a one-row "Report
        /// Option" table describing the criteria, then calls AddDefaultTables. Only Tables[0] of
        /// dsReportData is moved; any other tables stay behind in dsReportData.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, CreditNoteDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Credit Note Master");
            DataTable masterTable = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet, so it has to be removed from the source
            // before Tables.Add; adding it while still attached would throw.
            dsReportData.Tables.Remove(masterTable);
            reportDataSet.Tables.Add(masterTable);

            // Each column below gets exactly one value in the single row. Open date ranges are
            // stored as DateTime.MinValue or DateTime.MaxValue rather than left null.
            DataTable optionTable = new DataTable("Report Option");
            optionTable.Columns.Add("Criteria", typeof(string));
            optionTable.Columns.Add("ShowCriteria", typeof(string));
            optionTable.Columns.Add("GroupBy", typeof(string));
            optionTable.Columns.Add("SortBy", typeof(string));
            optionTable.Columns.Add("FromDate", typeof(DateTime));
            optionTable.Columns.Add("ToDate", typeof(DateTime));
            optionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            optionTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            optionTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            optionTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            optionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            optionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            optionTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            optionTable.Columns.Add("CancelledStatus", typeof(string));

            // The designer path passes null criteria; a default criteria object then supplies
            // every option value, so the option row is still fully populated.
            if (criteria == null)
                criteria = new CreditNoteDetailReportingCriteria();

            DataRow row = optionTable.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;

            // Only a range filter carries dates. A missing or empty From becomes MinValue and a
            // missing or empty To becomes MaxValue, so "From set, To empty" is stored as
            // From..MaxValue. Filters of any other type store the full MinValue..MaxValue span.
            if (criteria.DateFilter.Type == FilterType.ByRange)
            {
                // Each bound is tested for both null and an empty string form before the cast,
                // because the cast to DateTime fails on either.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    row["FromDate"] = DateTime.MinValue;
                else
                    row["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    row["ToDate"] = DateTime.MaxValue;
                else
                    row["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }

            // Each of these seven filters contributes a summary string via ToFilterTypeString. The
            // item, location, project and department filters used by the basic search have no
            // column in this table.
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            row["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            row["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // Any option other than All or Cancelled, including UnCancelled, is written as "Show
            // Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                row["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                row["CancelledStatus"] = "Show Cancelled";
            else
                row["CancelledStatus"] = "Show Uncancelled";

            optionTable.Rows.Add(row);
            reportDataSet.Tables.Add(optionTable);
            reportDataSet.AddDefaultTables();
            return reportDataSet;
        }

        /// <summary>
        /// Runtime data path: loads the rows for the chosen detail keys, then wraps them under the
        /// DetailListingReportStyle name. Print and preview call this only when their cache check
        /// finds a change.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, CreditNoteDetailReportingCriteria criteria)
        {
            DataSet reportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(reportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Design-time path: loads sample rows and passes null criteria, so the option row comes
        /// from a default criteria object; the data set is named "Credit Note Listing".
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet reportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(reportData, null, "Credit Note Listing");
        }

        /// <summary>
        /// SQL Server implementation of both loaders and both searches, plus the helpers that build
        /// the basic-search WHERE clause and the detail subquery.
        /// </summary>
        public class CreditNoteDetailListingReportSQL : CreditNoteDetailListingReport
        {
            internal CreditNoteDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            protected override DataSet LoadDetailListingReportData(string dtlKeys, CreditNoteDetailReportingCriteria criteria)
            {
                string sql = "";
                // With package details included, B is the subquery from
                // CreateViewCreditNoteDetailSqlString. Its inner alias A is the detail table, so
                // the WHERE A.PackageDocKey IS NULL placed inside the parentheses filters detail
                // rows, not the outer vCreditNote A. Only the branch that keeps package masters
                // adds ORDER BY B.DtlKey.
                if (criteria.IncludeItemPackageDetail)
                {
                    string detailSql = CreateViewCreditNoteDetailSqlString();
                    if (criteria.ExcludeItemPackageMaster)
                        sql = "Select A.*, B.* {0} {1} From vCreditNote A Inner Join (" + detailSql + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    else
                        sql = "Select A.*, B.* {0} {1} From vCreditNote A Inner Join (" + detailSql + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                }
                else
                {
                    // Without package details, the plain vCreditNoteDetail view is joined instead,
                    // with no package filtering and no ORDER BY.
                    sql = "Select A.*, B.* {0} {1} From vCreditNote A Inner Join vCreditNoteDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                string sortSql = "";
                string groupSql = "";

                // Each case produces a column aliased SortID. It starts with a comma because it is
                // spliced directly after B.*. An option not listed here leaves sortSql empty, and
                // the result then has no SortID column.
                switch (criteria.SortBy)
                {
                    case DetailListingSortByOption.DocumentNo:
                        sortSql = ",A.DocNo AS SortID";
                        break;
                    case DetailListingSortByOption.Date:
                        // Style 112 gives yyyymmdd text, so string order matches date order; for
                        // example, any day in month 03 sorts before month 04 of the same year.
                        sortSql = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                        break;
                    case DetailListingSortByOption.DebtorCode:
                        sortSql = ",A.DebtorCode AS SortID";
                        break;
                    case DetailListingSortByOption.DebtorName:
                        sortSql = ",A.DebtorName AS SortID";
                        break;
                    case DetailListingSortByOption.DebtorType:
                        sortSql = ",A.DebtorType AS SortID";
                        break;
                    case DetailListingSortByOption.Agent:
                        sortSql = ",A.SalesAgent AS SortID";
                        break;
                    case DetailListingSortByOption.Area:
                        sortSql = ",A.DebtorAreaCode AS SortID";
                        break;
                    case DetailListingSortByOption.ItemCode:
                        sortSql = ",B.ItemCode AS SortID";
                        break;
                    case DetailListingSortByOption.ItemGroup:
                        sortSql = ",B.ItemGroup AS SortID";
                        break;
                    case DetailListingSortByOption.ItemType:
                        sortSql = ",B.ItemType AS SortID";
                        break;
                    case DetailListingSortByOption.Location:
                        sortSql = ",B.Location AS SortID";
                        break;
                    case DetailListingSortByOption.ProjectNo:
                        sortSql = ",B.ProjNo AS SortID";
                        break;
                    case DetailListingSortByOption.DepartmentNo:
                        sortSql = ",B.DeptNo AS SortID";
                        break;
                }

                // Every grouping yields the same four columns: GroupID as the key, GroupIDName as
                // a fixed label, and GroupIDDisplay and GroupIDDescription as header text. None
                // fills all four with empty strings so the columns still exist. An unlisted option
                // leaves groupSql empty, and the four columns are then absent.
                switch (criteria.GroupBy)
                {
                    case DetailListingGroupByOption.None:
                        groupSql = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.DebtorCode:
                        groupSql = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.DebtorType:
                        groupSql = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.Agent:
                        groupSql = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.Currency:
                        groupSql = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.Area:
                        groupSql = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.Date:
                        // Style 23 gives yyyy-mm-dd, which becomes yyyy/mm/dd so GroupID sorts
                        // chronologically. Style 103 gives dd/mm/yyyy; GroupIDDisplay removes the
                        // slashes to get ddmmyyyy, while the description keeps them.
                        groupSql = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.Month:
                        // The first six characters of style 112 are yyyymm, a sortable month key.
                        // The display joins the month name with the four-digit year.
                        groupSql = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.Year:
                        // The first four characters of style 112 are the year, used alike for the
                        // key, display and description.
                        groupSql = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.ItemCode:
                        groupSql = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.ItemGroup:
                        groupSql = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.ItemType:
                        groupSql = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.Location:
                        groupSql = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.ProjectNo:
                        groupSql = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.DepartmentNo:
                        groupSql = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                        break;
                    case DetailListingGroupByOption.TaxType:
                        groupSql = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                        break;
                }

                // Both fragments start with their own comma, so an empty fragment simply drops out
                // of the column list.
                sql = string.Format(sql, sortSql, groupSql);
                DataSet reportData = new DataSet();
                // Loaded into a table named Master; PreparingDetailListingReportDataSet later
                // moves Tables[0] of this DataSet.
                myDBSetting.LoadDataSet(reportData, "Master", sql, false, new SqlParameter("@DtlKeyList", dtlKeys));
                return reportData;
            }

            /// <summary>
            /// Sample data for the report designer: no key filter, the TOP 100 rows, a fixed date
            /// sort and debtor-code grouping. The package options come from static fields of
            /// FormCreditNotePrintDetailListing, so the sample follows whatever those fields hold
            /// when this runs.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string sql = "";
                if (FormCreditNotePrintDetailListing.incItemPackageDetail)
                {
                    string detailSql = CreateViewCreditNoteDetailSqlString();
                    // Same package branching as LoadDetailListingReportData, including the
                    // inner-alias WHERE, with TOP 100 limiting the sample size.
                    if (FormCreditNotePrintDetailListing.excItemPackageMaster)
                        sql = "Select TOP 100 A.*, B.* {0} {1} from vCreditNote A inner join (" + detailSql + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
                    else
                        sql = "Select TOP 100 A.*, B.* {0} {1} from vCreditNote A inner join (" + detailSql + ") B on (A.DocKey = B.DocKey) ORDER BY B.DtlKey";
                }
                else
                {
                    sql = "Select TOP 100 A.*, B.* {0} {1} from vCreditNote A inner join vCreditNoteDetail B on (A.DocKey = B.DocKey)";
                }

                // These are the SortID and Group* columns that the Date sort and DebtorCode
                // grouping produce in LoadDetailListingReportData, so the designer sees the same
                // column set a real report has.
                string sortSql = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupSql = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                sql = string.Format(sql, sortSql, groupSql);
                DataSet reportData = new DataSet();
                // No parameters are passed, because this query uses no key list.
                myDBSetting.LoadDataSet(reportData, "Master", sql, false);
                return reportData;
            }

            /// <summary>
            /// Fills newDS's Master table with one row per detail line matching the advanced
            /// criteria, including header and detail UDF columns. Clearing oldDtlKeyList forces the
            /// next print or preview to reload. With KeepSearchResult, new rows merge into the
            /// existing table by DtlKey, and previously ticked rows are ticked again.
            /// </summary>
            public override void DetailListingAdvanceSearch(CreditNoteAdvanceCriteria criteria, DataSet newDS, CreditNoteListingReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                oldDtlKeyList = "";
                // Clears all relations, not just MasterDetailRelation, but only when that relation
                // exists and can be removed. Rows are then loaded into Master alone.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable masterTable = newDS.Tables["Master"];
                string udfColumns = "";
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // Header UDFs get a CN prefix and detail UDFs a CNDTL prefix, so a field present
                // in both tables yields two distinct columns; for example, a field X on both gives
                // CNX and CNDTLX.
                foreach (UDFColumn udf in udfUtil.GetUDF("CN"))
                    udfColumns = udfColumns + " , CN." + udf.FieldName + " AS CN" + udf.FieldName + " ";
                foreach (UDFColumn udf in udfUtil.GetUDF("CNDTL"))
                    udfColumns = udfColumns + " , B." + udf.FieldName + " AS CNDTL" + udf.FieldName + " ";

                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
                // {0} takes the criteria WHERE clause. The agent and user filters are appended
                // after it with AND, so the WHERE clause is the last clause of the statement.
                string sql = " Select CN.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.DebtorType,D.AreaCode,Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udfColumns + " From CN  Inner Join CNDTL B on CN.DocKey = B.DocKey  Left Outer Join Debtor D On (CN.DebtorCode = D.AccNo)  Left Outer Join Branch On (CN.BranchCode = Branch.BranchCode) AND (CN.DebtorCode = Branch.AccNo)  Left Outer Join Item I On (B.ItemCode = I.ItemCode)  LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType)  Where {0} ";
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = connection;
                    // BuildSQL receives cmd, so any parameters it uses belong to the command that
                    // runs the query. An empty result becomes (1=1), so the AND clauses appended
                    // next still form a valid WHERE.
                    string whereSql = criteria.BuildSQL(cmd);
                    if (whereSql == string.Empty)
                        whereSql = "(1=1)";
                    sql = string.Format(sql, whereSql);

                    // Agent filter from the current user's authentication, applied to
                    // CN.SalesAgent; appended only when it produces text.
                    string agentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");
                    if (agentSql != "")
                        sql = sql + " and " + agentSql;

                    // User-based filter on CN from SQLHelper; appended only when it is non-empty.
                    string userSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CN");
                    if (userSql.Length > 0)
                        sql = sql + " AND " + userSql;

                    cmd.CommandText = sql;
                    // Uses the general setting's search timeout rather than the command's default.
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                    long[] checkedKeys = null;
                    // Without KeepSearchResult, both tables are emptied (Detail before Master) and
                    // no ticks survive. With it, existing rows stay, and the DtlKeys of rows whose
                    // tick column is true are collected first; for example, ticked rows with
                    // DtlKey 5 and 9 give checkedKeys {5, 9}.
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && masterTable.Rows.Count > 0)
                    {
                        // The tick column name is placed into a DataTable filter expression, so it
                        // must name a boolean column of Master.
                        DataRow[] checkedRows = masterTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedKeys = new long[checkedRows.Length];
                        for (int index = 0; index < checkedRows.Length; index++)
                            checkedKeys[index] = CYDETOR.Data.Convert.ToInt64(checkedRows[index]["DtlKey"]);
                    }

                    // The connection is not opened here; SqlDataAdapter.Fill opens a closed
                    // connection itself and closes it again afterwards.
                    adapter.Fill(masterTable);
                    // The DtlKey key is set once, after the first fill has created the columns.
                    // Later fills into the same table then update rows with a matching DtlKey
                    // instead of adding duplicates.
                    if (masterTable.PrimaryKey.Length == 0)
                        masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DtlKey"] };

                    // Ticks again each remembered row still present after the refill; a key whose
                    // row is gone is skipped.
                    if (checkedKeys != null)
                    {
                        foreach (long key in checkedKeys)
                        {
                            DataRow foundRow = masterTable.Rows.Find(key);
                            if (foundRow != null)
                                foundRow[checkEditColumnName] = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // SQL errors go to DataError.HandleSqlException and a ConstraintException is
                    // swallowed. Any other exception is rethrown with throw, which keeps its stack
                    // trace.
                    if (ex is SqlException)
                        DataError.HandleSqlException((SqlException)ex);
                    else if (!(ex is ConstraintException))
                        throw;
                }
                finally
                {
                    // Runs on every path, so the connection is closed and disposed even after a
                    // rethrow.
                    connection.Close();
                    connection.Dispose();
                }
            }

            /// <summary>
            /// Fills Master with the columns named in columnName, plus fixed debtor, item, member
            /// and branch columns, for detail lines matching the basic criteria. Package lines are
            /// filtered in SQL, and the table's default view is then sorted by the chosen option.
            /// Like the advanced search, it resets oldDtlKeyList and keeps ticks across refills
            /// when KeepSearchResult is set.
            /// </summary>
            public override void DetailListingBasicSearch(CreditNoteDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                oldDtlKeyList = "";
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable masterTable = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];
                // {0} takes the rebuilt column list and {1} the WHERE clause. The fixed columns
                // after {0} include CNDTL.DtlKey, which the primary key and the re-ticking depend
                // on.
                string sqlTemplate = " SELECT {0}, CN.MemberNo, D.DebtorType, D.AreaCode, CNDTL.DtlKey, I.ItemGroup, I.ItemType, E.Name, Branch.BranchName FROM CN  INNER JOIN CNDTL ON CN.DocKey = CNDTL.DocKey  LEFT OUTER JOIN Debtor D ON (CN.DebtorCode = D.AccNo)  LEFT OUTER JOIN Branch ON (CN.BranchCode = Branch.BranchCode) AND (CN.DebtorCode = Branch.AccNo)  LEFT OUTER JOIN Item I ON (CNDTL.ItemCode = I.ItemCode)  LEFT OUTER JOIN Member E ON (CN.MemberNo = E.MemberNo)  LEFT OUTER JOIN Project On (CNDTL.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (CNDTL.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (CNDTL.TaxType = TaxType.TaxType)  WHERE {1}";

                // Rebuilds columnName from the comma-separated input. Each trimmed name is
                // qualified with CNDTL for detail fields, mapped to an expression for the six
                // computed ones, prefixed for UDFs, or taken from CN otherwise. For example,
                // "DocNo, DtlDescription, AreaCode" becomes "CN.DocNo,CNDTL.Description as
                // DtlDescription", with AreaCode skipped because the template already selects it.
                string[] fields = columnName.Split(',');
                columnName = string.Empty;
                // Names resolved against CNDTL or its joined tables; a name matches only on an
                // exact, case-sensitive string comparison.
                string[] detailFields = new string[] { "ItemCode", "Location", "DtlDescription", "FurtherDescription", "ProjNo", "DeptNo", "UOM", "Qty", "Rate", "SmallestQty", "FOCQty", "BatchNo", "SerialNoList", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate", "DtlTax", "SubTotal", "LocalSubTotal", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc" };

                foreach (string rawField in fields)
                {
                    string field = rawField.Trim();
                    // Empty entries, such as those from a trailing or doubled comma, are skipped.
                    if (field.Length == 0)
                        continue;
                    bool found = false;

                    foreach (string detailField in detailFields)
                    {
                        if (detailField == field)
                        {
                            found = true;
                            if (detailField == "DtlDescription")
                                columnName += "CNDTL.Description as " + field + ",";
                            else if (detailField == "DtlTax")
                                columnName += "CNDTL.Tax as " + field + ",";
                            else if (detailField == "ProjDesc")
                                columnName += "Project.Description as " + field + ",";
                            else if (detailField == "DeptDesc")
                                columnName += "Dept.Description as " + field + ",";
                            else if (detailField == "DtlTotalInTax")
                                columnName += "CNDTL.SubTotalExTax + CNDTL.Tax as " + field + ",";
                            else if (detailField == "DtlTaxTypeDesc")
                                columnName += "TaxType.Description as " + field + ",";
                            else
                                columnName += "CNDTL." + field + ",";
                            // Stops at the first matching detail name; the UDF checks below still
                            // run for the same field.
                            break;
                        }
                    }

                    // A header UDF is requested as CN plus its field name and a detail UDF as
                    // CNDTL plus its field name, matching the aliases the advanced search
                    // produces.
                    UDFUtil udfUtil = new UDFUtil(myDBSetting);
                    foreach (UDFColumn udf in udfUtil.GetUDF("CN"))
                    {
                        if ("CN" + udf.FieldName == field)
                        {
                            columnName = columnName + "CN." + udf.FieldName + " AS CN" + udf.FieldName + ",";
                            found = true;
                            break;
                        }
                    }
                    foreach (UDFColumn udf in udfUtil.GetUDF("CNDTL"))
                    {
                        if ("CNDTL" + udf.FieldName == field)
                        {
                            columnName = columnName + "CNDTL." + udf.FieldName + " AS CNDTL" + udf.FieldName + ",";
                            found = true;
                            break;
                        }
                    }

                    // Unresolved names default to a CN column, except the six that the template
                    // already selects from the joined tables rather than from CN.
                    if (!found && field != "AreaCode" && field != "DebtorType" && field != "ItemGroup" &&
                        field != "ItemType" && field != "Name" && field != "BranchName")
                        columnName += "CN." + field + ",";
                }

                // Drops the trailing comma left by the last appended column.
                if (columnName.EndsWith(","))
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                columnName = columnName.Trim();

                string sql = string.Empty;
                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = connection;
                    // An empty WHERE from GetWhereSQL becomes (1=1), so the agent, user and
                    // package clauses can always begin with AND.
                    string whereSql = GetWhereSQL(criteria, cmd);
                    if (whereSql == string.Empty)
                        sql = string.Format(sqlTemplate, columnName, "(1=1)");
                    else
                        sql = string.Format(sqlTemplate, columnName, whereSql);

                    string agentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");
                    if (agentSql != string.Empty)
                        sql = sql + " AND " + agentSql;

                    string userSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CN");
                    if (userSql.Length > 0)
                        sql = sql + " AND " + userSql;

                    // Without package details, both package lines (PackageDocKey set) and child
                    // lines (ParentDtlKey set) are excluded. With details but
                    // ExcludeItemPackageMaster, only lines with PackageDocKey set are excluded.
                    // With details and masters kept, no package clause is added.
                    if (!criteria.IncludeItemPackageDetail)
                        sql += " AND CNDTL.PackageDocKey IS NULL AND CNDTL.ParentDtlKey IS NULL";
                    else if (criteria.ExcludeItemPackageMaster)
                        sql += " AND CNDTL.PackageDocKey IS NULL";

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                    long[] checkedKeys = null;
                    // Same keep-or-clear handling as the advanced search: either both tables are
                    // emptied, or the DtlKeys of ticked rows are remembered before the refill.
                    if (!criteria.KeepSearchResult)
                    {
                        detailTable.Clear();
                        masterTable.Clear();
                    }
                    else if (chkEditColumnName.Length > 0 && masterTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = masterTable.Select(string.Format("{0} = true", chkEditColumnName));
                        checkedKeys = new long[checkedRows.Length];
                        for (int index = 0; index < checkedRows.Length; index++)
                            checkedKeys[index] = CYDETOR.Data.Convert.ToInt64(checkedRows[index]["DtlKey"]);
                    }

                    // Opened explicitly, so Fill leaves it open; the finally block closes it.
                    connection.Open();
                    adapter.Fill(masterTable);
                    // Same one-time primary key on DtlKey as the advanced search, which lets
                    // refills merge and lets Rows.Find locate ticked rows.
                    if (masterTable.PrimaryKey.Length == 0)
                        masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DtlKey"] };

                    // Sorts only the default view; the table's own row order stays as filled. The
                    // sort column must exist in Master. DocNo, DocDate, DebtorCode, DebtorName,
                    // SalesAgent, ItemCode, Location, ProjNo and DeptNo exist only if columnName
                    // asked for them, otherwise setting Sort throws, and the catch below does not
                    // handle that. An unlisted option keeps the previous sort.
                    switch (criteria.SortBy)
                    {
                        case DetailListingSortByOption.DocumentNo:
                            masterTable.DefaultView.Sort = "DocNo";
                            break;
                        case DetailListingSortByOption.Date:
                            masterTable.DefaultView.Sort = "DocDate";
                            break;
                        case DetailListingSortByOption.DebtorCode:
                            masterTable.DefaultView.Sort = "DebtorCode";
                            break;
                        case DetailListingSortByOption.DebtorName:
                            masterTable.DefaultView.Sort = "DebtorName";
                            break;
                        case DetailListingSortByOption.DebtorType:
                            masterTable.DefaultView.Sort = "DebtorType";
                            break;
                        case DetailListingSortByOption.Agent:
                            masterTable.DefaultView.Sort = "SalesAgent";
                            break;
                        case DetailListingSortByOption.Area:
                            masterTable.DefaultView.Sort = "AreaCode";
                            break;
                        case DetailListingSortByOption.ItemCode:
                            masterTable.DefaultView.Sort = "ItemCode";
                            break;
                        case DetailListingSortByOption.ItemGroup:
                            masterTable.DefaultView.Sort = "ItemGroup";
                            break;
                        case DetailListingSortByOption.ItemType:
                            masterTable.DefaultView.Sort = "ItemType";
                            break;
                        case DetailListingSortByOption.Location:
                            masterTable.DefaultView.Sort = "Location";
                            break;
                        case DetailListingSortByOption.ProjectNo:
                            masterTable.DefaultView.Sort = "ProjNo";
                            break;
                        case DetailListingSortByOption.DepartmentNo:
                            masterTable.DefaultView.Sort = "DeptNo";
                            break;
                    }

                    // Ticks are restored by key through Rows.Find, so the view's sort order has no
                    // effect on them.
                    if (checkedKeys != null)
                    {
                        foreach (long key in checkedKeys)
                        {
                            DataRow foundRow = masterTable.Rows.Find(key);
                            if (foundRow != null)
                                foundRow[chkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // Only SqlException is handled; any other exception propagates once the
                    // finally block has closed the connection.
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            /// <summary>
            /// Combines thirteen criteria filters into one clause with MatchAll set, then appends
            /// the cancelled-status condition. Returns an empty string when no filter produces SQL
            /// and all documents are wanted; callers replace that with (1=1).
            /// </summary>
            protected string GetWhereSQL(CreditNoteDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string whereSql = "";
                SearchCriteria searchCriteria = new SearchCriteria();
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
                searchCriteria.MatchAll = true;

                // BuildSQL receives cmd, so any parameters it creates belong to the command that
                // executes the search.
                string filterSql = searchCriteria.BuildSQL(cmd);
                if (filterSql.Length > 0)
                    whereSql = filterSql;

                // Cancelled is a T/F flag on CN: UnCancelled adds Cancelled = 'F', Cancelled adds
                // 'T', and All adds nothing. For example, with no filter SQL and UnCancelled the
                // result is just " CN.Cancelled = 'F' ", while a filter clause X gives "X And
                // CN.Cancelled = 'F' ".
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (whereSql.Length > 0)
                        whereSql += " And CN.Cancelled = 'F' ";
                    else
                        whereSql = " CN.Cancelled = 'F' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (whereSql.Length > 0)
                        whereSql += " And CN.Cancelled = 'T' ";
                    else
                        whereSql = " CN.Cancelled = 'T' ";
                }
                return whereSql;
            }

            /// <summary>
            /// Builds the detail subquery used as B by both loaders. It returns every CNDTL line
            /// (alias A), left-joined to item, location, project, department, UOM, stock balance,
            /// batch and tax type lookups, so lines with no match in a lookup are kept with nulls.
            /// CNDTL UDF columns from UDFUtil are spliced in between the column list and FROM.
            /// </summary>
            protected string CreateViewCreditNoteDetailSqlString()
            {
                string udfColumns = new UDFUtil(myDBSetting).GetUDFSQLColumns("A", "CNDTL");
                // UnitPriceAfterDiscount divides SubTotal by Qty; for example, SubTotal 90 with
                // Qty 3 gives 30, and when Qty is 0 SubTotal is returned as is, avoiding division
                // by zero. SubTotalWithTax treats a null Tax or SubTotal as 0, so a null Tax with
                // SubTotal 50 gives 50. The two BalQty columns are renamed LocationBalQty and
                // BatchBalQty so they do not clash.
                return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, J.*, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.CalcByPercent, A.AddToSubTotal, A.FOCQty, A.YourPONo, A.YourPODate, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.BonusPoint, A.AccNo, A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* "
                    + udfColumns
                    + "FROM CNDTL A LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }
        }
    }
}
