/*
 * Builds the data for a detail-line listing report and fills the search grid it is printed from.
 * The SQL Server subclass loads one row per detail line (header view A joined to detail rows B)
 * for a chosen key list. It adds a SortID column and GroupID, GroupIDName, GroupIDDisplay and
 * GroupIDDescription columns chosen by the sort and group options.
 * PreparingDetailListingReportDataSet wraps that table with a one-row "Report Option" table for
 * the report engine. Print and Preview cache the result in the old* fields and rebuild it only
 * when the key list or a compared option changes. The two search methods fill a caller-owned
 * "Master" table keyed by DtlKey and reset the cached key list so the next print reloads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    /// <summary>
    /// Base type exposes the print, preview and data-source entry points; the database-specific
    /// loading and searching live in the nested CreditNoteDetailListingReportSQL, which Create
    /// returns.
    /// </summary>
    public class CreditNoteDetailListingReport : CreditNoteCommand
    {
        /// <summary>
        /// Passed to ReportTool as the report style name and used as the data name of the report
        /// data set built for printing and previewing.
        /// </summary>
        public const string DetailListingReportStyle = "Credit Note Detail Listing";

        /// <summary>
        /// oldGroupBy through oldDtlKeyList together form the cache key for oldDataSource: Print
        /// and Preview compare them with the incoming arguments and reload only when one differs.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;

        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;

        /// <summary>
        /// Last data source built for printing or previewing, reused while the cache key fields
        /// still match the request.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Detail key list the cached data source was built from; the search methods set it to an
        /// empty string so that a following print with a non-empty key list counts as a change and
        /// reloads.
        /// </summary>
        protected string oldDtlKeyList = "";

        /// <summary>
        /// Internal so that instances come from Create or from the nested SQL subclass.
        /// </summary>
        internal CreditNoteDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        { }

        /// <summary>
        /// Only the MSSQL server type produces an instance (the SQL subclass); for any other type
        /// ThrowServerTypeNotSupportedException is called, and report stays null if that call
        /// returns.
        /// </summary>
        public static CreditNoteDetailListingReport Create(DBSetting dbSetting)
        {
            CreditNoteDetailListingReport report = null;
            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                report = new CreditNoteDetailListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return report;
        }

        #region Abstract For Detail Listing Report Support
        /// <summary>
        /// Returns the raw data whose first table becomes the report's master table; the base
        /// version returns null, so GetDetailListingReportDataSource depends on an override such as
        /// the SQL subclass's.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, CreditNoteDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Sample data for the report designer; as with LoadDetailListingReportData the base
        /// returns null and the SQL subclass supplies the query.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        #endregion

        #region virtual function for Listing Form

        /// <summary>
        /// Fills newDS from the basic criteria; columnName is the comma-separated list of grid
        /// columns to select and chkEditColumnName the boolean check column to keep across
        /// searches. Empty in the base.
        /// </summary>
        public virtual void DetailListingBasicSearch(CreditNoteDetailReportingCriteria criteria, String columnName, DataSet newDS, String chkEditColumnName)
        {
        }

        /// <summary>
        /// Fills newDS from an advanced criteria object; the SQL override selects every header and
        /// detail column plus UDF columns rather than a chosen list.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(CreditNoteAdvanceCriteria criteria, DataSet newDS, CreditNoteListingReportTypeOption reportTypeOption, String checkEditColumnName)
        {
        }
        #endregion

        /// <summary>
        /// Sends the detail listing to the printer, building the data source only when the request
        /// differs from the cached one.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, CreditNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // The cache is keyed on the key list (case-sensitive compare) and five options; other
            // criteria fields are not compared, so a change only to, say, ReadableText reuses the
            // cached data, though ReadableText is still read fresh for ReportInfo below.
            if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0
                || oldGroupBy != criteria.GroupBy
                || oldSortBy != criteria.SortBy
                || oldShowCriteria != criteria.IsShowCriteria
                || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
                || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                // Data is built first and the key fields updated afterwards, so if building
                // throws, the previous cache and its key stay as they were.
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // The two string codes are passed with the localized title and the criteria text;
            // ReportInfo and ReportTool decide how they are used.
            ReportInfo details = new ReportInfo(Localizer.GetString(CreditNoteString.CreditNoteDetailListing),
                "INV_SALES_CN_DTLLIST_REPORT_PRINT", "INV_SALES_CN_DTLLIST_REPORT_EXPORT",
                criteria.ReadableText);
            // oldDataSource is either the freshly built data set or the one cached from an earlier
            // matching call.
            ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, this.ReportOption, details);
        }

        /// <summary>
        /// Same caching rules as PrintDetailListingReport, sharing the same old* fields, so a
        /// preview followed by a print of the same keys and options loads the data only once.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, CreditNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0
                || oldGroupBy != criteria.GroupBy
                || oldSortBy != criteria.SortBy
                || oldShowCriteria != criteria.IsShowCriteria
                || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
                || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            ReportInfo details = new ReportInfo(Localizer.GetString(CreditNoteString.CreditNoteDetailListing),
                "INV_SALES_CN_DTLLIST_REPORT_PRINT", "INV_SALES_CN_DTLLIST_REPORT_EXPORT",
                criteria.ReadableText);
            // Differs from printing only in calling PreviewReport, which takes one extra argument
            // passed here as false.
            ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, this.ReportOption, details);
        }

        /// <summary>
        /// Wraps the loaded data for the report engine: the first table of dsReportData becomes the
        /// master table and a one-row "Report Option" table describes the criteria; dsReportData
        /// loses that table as a side effect.
        /// </summary>
        DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, CreditNoteDetailReportingCriteria criteria, string dataName)
        {
            // dataName is DetailListingReportStyle for real data and "Credit Note Listing" for
            // designer data.
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, dataName, "Credit Note Master");
            // A DataTable can belong to only one DataSet, so it is removed from the loaded set
            // before being added here; adding it without removing would throw.
            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            dsReport.Tables.Add(masterTable);

            //------------- Other info table
            DataTable pTable = new DataTable("Report Option");
            // Column names and types here form the field layout the report reads; FromDate and
            // ToDate are typed DateTime while the rest are strings.
            pTable.Columns.Add("Criteria", typeof(string));
            pTable.Columns.Add("ShowCriteria", typeof(string));
            pTable.Columns.Add("GroupBy", typeof(string));
            pTable.Columns.Add("SortBy", typeof(string));
            pTable.Columns.Add("FromDate", typeof(DateTime));
            pTable.Columns.Add("ToDate", typeof(DateTime));
            pTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            pTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            pTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            pTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            pTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            pTable.Columns.Add("AreaFilterTypeString", typeof(string));
            pTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            pTable.Columns.Add("CancelledStatus", typeof(string));

            // The designer path passes null, so a default criteria object supplies every value
            // written to the option row.
            if (criteria == null)
            {
                criteria = new CreditNoteDetailReportingCriteria();
            }
            DataRow row = pTable.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            // GroupBy and SortBy are option values written into string-typed columns.
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;

            // Only an Advance date filter carries a range; any other filter type writes the full
            // DateTime.MinValue to MaxValue range.
            if (criteria.DateFilter.Type == FilterType.Advance)
            {
                // A missing bound, either null or one whose ToString is empty, is widened to
                // MinValue (From) or MaxValue (To), so an advance filter with only a From date
                // yields From..MaxValue.
                if ((criteria.DateFilter.From == null) || (criteria.DateFilter.From.ToString().Length == 0))
                    row["FromDate"] = DateTime.MinValue;
                else
                    row["FromDate"] = (DateTime)criteria.DateFilter.From;
                if ((criteria.DateFilter.To == null) || (criteria.DateFilter.To.ToString().Length == 0))
                    row["ToDate"] = DateTime.MaxValue;
                else
                    row["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }
            // Each filter contributes its own type string; these follow whichever filters the
            // criteria object holds, whether or not they were used by the query.
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            row["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            row["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // Three labels: All gives "Show All", Cancelled gives "Show Cancelled", and every
            // other value, UnCancelled included, gives "Show Uncancelled".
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

            // Exactly one row is added, so the report reads its options from row 0 of "Report
            // Option".
            pTable.Rows.Add(row);
            dsReport.Tables.Add(pTable);
            // Called after the master and option tables are in place; what it adds is defined by
            // DocumentReportDataSet.
            dsReport.AddDefaultTables();

            return dsReport;
        }

        /// <summary>
        /// Loads the rows for the given keys and criteria and wraps them; the return is typed
        /// object so it can be stored in oldDataSource and handed to ReportTool.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, CreditNoteDetailReportingCriteria criteria)
        {
            DataSet ds = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(ds, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Designer data uses no criteria, so the option row is filled from a default criteria
        /// object.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet ds = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(ds, null, "Credit Note Listing");
        }

        /****************************************
        /* Sql Server Implementation
        /****************************************/
        public class CreditNoteDetailListingReportSQL : CreditNoteDetailListingReport
        {
            /// <summary>
            /// Reached through Create when the server type is MSSQL.
            /// </summary>
            internal CreditNoteDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            { }

            /// <summary>
            /// Builds one of three SELECTs, fills the {0} and {1} slots with the sort and group
            /// columns, and loads the rows into a "Master" table filtered to the detail keys in
            /// dtlKeys.
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, CreditNoteDetailReportingCriteria criteria)
            {
                string strSQL = "";
                // With package details included, B is a derived table built from CNDTL directly,
                // since that query selects PackageDocKey, which the WHERE below filters on.
                if (criteria.IncludeItemPackageDetail)
                {
                    //Temporarily source will differ, because 'vCreditNoteDetail' not include 'Package' fields
                    string creditNoteDtlSQLString = CreateViewCreditNoteDetailSqlString();

                    // Inside the derived table A is the CNDTL alias, so this WHERE drops detail
                    // rows that have a PackageDocKey before the join; of the two package variants,
                    // only the other one appends ORDER BY B.DtlKey.
                    if (criteria.ExcludeItemPackageMaster)
                    {
                        strSQL = "Select A.*, B.* {0} {1} From vCreditNote A " +
                                 "Inner Join (" +
                                 creditNoteDtlSQLString +
                                 " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) " +
                                 "Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        // Keeps every detail row, package-linked or not, ordered by DtlKey.
                        strSQL = "Select A.*, B.* {0} {1} From vCreditNote A " +
                                 "Inner Join (" +
                                 creditNoteDtlSQLString +
                                 ") B On (A.DocKey = B.DocKey) " +
                                 "Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    // Without package details the query joins the view vCreditNoteDetail; no extra
                    // package filter is applied at this point.
                    strSQL = "Select A.*, B.* {0} {1} From vCreditNote A " +
                             "Inner Join vCreditNoteDetail B On (A.DocKey = B.DocKey) " +
                             "Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                // Both strings start with a comma because they are inserted straight after "A.*,
                // B.*"; if an option matches none of the branches below, its string stays empty
                // and no SortID or Group columns are selected.
                string sortSql = "";
                string groupSql = "";

                // Each sort option exposes one column as SortID for the report to order on; None
                // falls back to the document number.
                if (criteria.SortBy == DetailListingSortByOption.None)
                {
                    sortSql = ",A.DocNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                {
                    // Style 112 renders the date as yyyymmdd, so sorting SortID as text gives the
                    // same order as sorting by date.
                    sortSql = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                {
                    sortSql = ",A.DebtorCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                {
                    sortSql = ",A.DebtorName AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                {
                    sortSql = ",A.DebtorType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                {
                    sortSql = ",A.SalesAgent AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                {
                    sortSql = ",A.DebtorAreaCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                {
                    sortSql = ",B.ItemCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                {
                    sortSql = ",B.ItemGroup AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                {
                    sortSql = ",B.ItemType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                {
                    sortSql = ",B.Location AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                {
                    sortSql = ",B.ProjNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                {
                    sortSql = ",B.DeptNo AS SortID";
                }

                // Every branch yields the same four columns so the report layout does not change
                // with the grouping: None groups everything under empty strings, the others take a
                // code as GroupID and GroupIDDisplay plus a fixed label and a description.
                if (criteria.GroupBy == DetailListingGroupByOption.None)
                {
                    groupSql = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                {
                    groupSql = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                {
                    groupSql = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                {
                    groupSql = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                {
                    groupSql = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                {
                    groupSql = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                {
                    // GroupID uses style 23 (yyyy-mm-dd) with dashes turned into slashes, giving
                    // yyyy/mm/dd, which sorts by date; GroupIDDisplay uses style 103 (dd/mm/yyyy)
                    // with slashes removed, giving ddmmyyyy.
                    groupSql = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                {
                    // Truncating the style-112 yyyymmdd string to nvarchar(6) leaves yyyymm, so
                    // all documents in one month share a GroupID; the display joins DateName's
                    // month name and the four-digit year.
                    groupSql = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                {
                    // nvarchar(4) of the yyyymmdd form keeps only yyyy, used as id, display and
                    // description.
                    groupSql = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                {
                    groupSql = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                {
                    groupSql = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                {
                    groupSql = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                {
                    groupSql = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                {
                    groupSql = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                {
                    groupSql = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                {
                    // The TaxType grouping has no matching sort option; its label is 'Tax Code'.
                    groupSql = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                }

                // {0} receives the sort column and {1} the group columns, in that order, in all
                // three query shapes.
                strSQL = string.Format(strSQL, sortSql, groupSql);

                DataSet ds = new DataSet();

                // The key list travels as one parameter, @DtlKeyList, and rows are kept only where
                // B.DtlKey appears in SELECT * FROM LIST(@DtlKeyList); the loaded table is named
                // "Master", which PreparingDetailListingReportDataSet takes as Tables[0].
                myDBSetting.LoadDataSet(ds, "Master", strSQL, false,
                    new SqlParameter("@DtlKeyList",dtlKeys));

                return ds;
            }

            /// <summary>
            /// Designer sample: the same three query shapes limited to TOP 100 rows, with no key
            /// filter and fixed date sort and debtor-code grouping.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string strSQL = "";
                // The package choices come from static fields of FormCreditNotePrintDetailListing
                // instead of a criteria object, so the sample follows the form's current settings.
                if (FormCreditNotePrintDetailListing.incItemPackageDetail)
                {
                    //Temporarily source will differ, because 'vCreditNoteDetail' not include 'Package' fields
                    string creditNoteDtlSQLString = CreateViewCreditNoteDetailSqlString();

                    if (FormCreditNotePrintDetailListing.excItemPackageMaster)
                    {
                        // As in LoadDetailListingReportData, A inside the derived table is CNDTL,
                        // and only the other package variant is ordered by DtlKey.
                        strSQL = "Select TOP 100 A.*, B.* {0} {1} " +
                                 "from vCreditNote A " +
                                 "inner join (" + creditNoteDtlSQLString + " WHERE A.PackageDocKey IS NULL) B " +
                                 "on (A.DocKey = B.DocKey)";
                    }
                    else
                    {
                        strSQL = "Select TOP 100 A.*, B.* {0} {1} " +
                                 "from vCreditNote A " +
                                 "inner join (" + creditNoteDtlSQLString +") B " +
                                 "on (A.DocKey = B.DocKey) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    strSQL = "Select TOP 100 A.*, B.* {0} {1} " +
                             "from vCreditNote A inner join vCreditNoteDetail B on (A.DocKey = B.DocKey)";
                }


                // Fixed choices so the designer always sees SortID and the four Group columns,
                // filled as for the Date sort and DebtorCode group options.
                string sortSql = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupSql = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";

                strSQL = string.Format(strSQL, sortSql, groupSql);
                DataSet ds = new DataSet();

                myDBSetting.LoadDataSet(ds, "Master", strSQL, false);

                return ds;
            }

            /// <summary>
            /// Runs the advanced search and loads one row per detail line into newDS's "Master"
            /// table, keeping checked rows checked when the criteria asks to keep earlier results.
            /// </summary>
            public override void DetailListingAdvanceSearch(CreditNoteAdvanceCriteria criteria, DataSet newDS, CreditNoteListingReportTypeOption reportTypeOption, String checkEditColumnName)
            {
                // Clearing the cached key list makes the next print or preview with a non-empty
                // key list rebuild its data source instead of reusing the cache.
                oldDtlKeyList = "";
                // If the named relation exists and can be removed, every relation in newDS is
                // cleared, not just that one, before the Master table is filled with detail-level
                // rows.
                if (newDS.Relations.Contains("MasterDetailRelation"))
                {
                    if (newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                        newDS.Relations.Clear();
                }
                DataTable masterTable = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];
                String columnName = "";
                // Each UDF field of CN is selected with a CN prefix and each UDF field of CNDTL
                // with a CNDTL prefix, so a CNDTL field named X arrives as column CNDTLX and
                // cannot collide with a header field of the same name.
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                foreach (UDFColumn udfCol in udfUtil.GetUDF("CN"))
                {
                    columnName = columnName + " , CN." + udfCol.FieldName + " AS CN" + udfCol.FieldName + " ";
                }
                foreach (UDFColumn udfCol in udfUtil.GetUDF("CNDTL"))
                {
                    columnName = columnName + " , B." + udfCol.FieldName + " AS CNDTL" + udfCol.FieldName + " ";
                }
                // The connection is never opened here; SqlDataAdapter.Fill opens a closed
                // connection itself and closes it again afterwards.
                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    // 2007-09-03 modified for Project & Dept
                    string strSQL = " Select CN.*, B.Description AS DtlDescription, B.*, "
                                    + " I.ItemGroup, I.ItemType, "
                                    + " D.DebtorType,D.AreaCode, "
                                    + " Branch.BranchName, "
                                    + " Project.Description AS ProjDesc, Dept.Description AS DeptDesc,"
                                    + " B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc "
                                    + columnName
                                    + " From CN "
                                    + " Inner Join CNDTL B on CN.DocKey = B.DocKey "
                                    + " Left Outer Join Debtor D On (CN.DebtorCode = D.AccNo) "
                                    + " Left Outer Join Branch On (CN.BranchCode = Branch.BranchCode) AND (CN.DebtorCode = Branch.AccNo) "
                                    + " Left Outer Join Item I On (B.ItemCode = I.ItemCode) "
                                    + " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) "
                                    + " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) "
                                    + " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) "
                                    + " Where {0} ";

                    // The fixed query selects CN.*, the detail description and tax under
                    // Dtl-prefixed names, DtlTotalInTax as SubTotalExTax plus Tax, and lookup
                    // columns from debtor, branch, item, project, department and tax type, with a
                    // single {0} slot for the criteria.
                    SqlDataAdapter da = null;
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;
                    // BuildSQL receives the command, which is where any parameters it uses must be
                    // added, since the same cmd is run below.
                    string sql = criteria.BuildSQL(cmd);
                    // An empty condition becomes (1=1) so that "Where {0}" stays valid and the
                    // filters appended below can always start with AND.
                    if (sql == string.Empty)
                    {
                        sql = "(1=1)";
                    }

                    strSQL = string.Format(strSQL, sql);
                   
                    // The sales-agent restriction and the per-user document restriction are each
                    // appended with AND only when non-empty.
                    String agentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");
                    if (agentFilter != "")
                    {
                        strSQL = strSQL + " and " + agentFilter;
                    }
                    
                    String filteredDocs = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CN");
                    if (filteredDocs.Length > 0)
                    {
                        strSQL = strSQL + " AND " + filteredDocs;
                    }

                    // The timeout comes from the general search setting, not the connection
                    // default.
                    cmd.CommandText = strSQL;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    da = new SqlDataAdapter(cmd);

                    long[] keys = null;

                    // Without KeepSearchResult both tables are emptied; with it, and with a check
                    // column and existing rows, the DtlKey of every row currently checked is saved
                    // so the check can be put back after the new rows are loaded.
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if ((checkEditColumnName.Length > 0) && masterTable.Rows.Count > 0)
                    {
                        // The filter text is built from the column name, for example "Check =
                        // true" for a column named Check, so chkEditColumnName must be a boolean
                        // column of masterTable.
                        DataRow[] rows = masterTable.Select(string.Format("{0} = true", checkEditColumnName));
                        keys = new long[rows.Length];
                        for (int i = 0; i < rows.Length; ++i)
                        {
                            keys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DtlKey"]);
                        }
                    }

                    // Rows are loaded into the existing table; once DtlKey is the primary key,
                    // rows already present with the same DtlKey are updated in place rather than
                    // added again.
                    da.Fill(masterTable);

                    // The key is set only once, after the first fill, and is what both the merge
                    // on later fills and Rows.Find below rely on.
                    if (masterTable.PrimaryKey.Length == 0)
                    {
                        masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DtlKey"] };
                    }

                    // Saved keys whose rows are no longer in the table return null from Find and
                    // are skipped.
                    if (keys != null)
                    {
                        foreach (long key in keys)
                        {
                            DataRow row = masterTable.Rows.Find(key);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A SqlException is handed to HandleSqlException and then rethrown by the
                    // throw below, because it is not a ConstraintException.
                    if (e is SqlException)
                    { CYDETOR.Data.DataError.HandleSqlException((SqlException)e); }

                    // Only a ConstraintException is swallowed, so the method returns normally with
                    // whatever the table holds at that point.
                    if (!(e is ConstraintException))
                        throw;
                }
                finally
                {
                    // Runs on success and failure alike; Close on a connection that is already
                    // closed does nothing.
                    if (cn != null)
                    {
                        cn.Close();
                        cn.Dispose();
                    }
                }
            }

            /// <summary>
            /// Basic search: turns the grid's column list into a SELECT list, applies the criteria,
            /// agent, user and package filters, fills "Master" keyed by DtlKey and sets the view's
            /// sort order.
            /// </summary>
            public override void DetailListingBasicSearch(CreditNoteDetailReportingCriteria criteria, String columnName, DataSet newDS, String chkEditColumnName)
            {
                // Same cache reset as the advanced search, forcing the next print with a non-empty
                // key list to reload.
                oldDtlKeyList = "";
                if (newDS.Relations.Contains("MasterDetailRelation"))
                {
                    if (newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                        newDS.Relations.Clear();
                }
                // detailTable is only cleared here; every row goes to masterTable.
                DataTable masterTable = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];

                // {0} takes the built column list and {1} the WHERE condition; the fixed columns
                // are always selected, including CNDTL.DtlKey, which the primary key and the
                // checked-row restore depend on.
                String strSQL = " SELECT {0}, "
                                  + " CN.MemberNo, "
                                  + " D.DebtorType, "
                                  + " D.AreaCode, "
                                  + " CNDTL.DtlKey, "
                                  + " I.ItemGroup, "
                                  + " I.ItemType, "
                                  + " E.Name, "
                                  + " Branch.BranchName "
                                  + " FROM CN "
                                  + " INNER JOIN CNDTL ON CN.DocKey = CNDTL.DocKey "
                                  + " LEFT OUTER JOIN Debtor D ON (CN.DebtorCode = D.AccNo) "
                                  + " LEFT OUTER JOIN Branch ON (CN.BranchCode = Branch.BranchCode) AND (CN.DebtorCode = Branch.AccNo) "
                                  + " LEFT OUTER JOIN Item I ON (CNDTL.ItemCode = I.ItemCode) "
                                  + " LEFT OUTER JOIN Member E ON (CN.MemberNo = E.MemberNo) "
                                  + " LEFT OUTER JOIN Project On (CNDTL.ProjNo = Project.ProjNo)  "
                                  + " LEFT OUTER JOIN Dept On (CNDTL.DeptNo = Dept.DeptNo) "
                                  + " LEFT OUTER JOIN TaxType On (CNDTL.TaxType = TaxType.TaxType) "
                                  + " WHERE {1}";

                // 2007-09-03 modified for Project & Dept

                String[] strColumns = columnName.Split(new char[] { ',' });
                // columnName is reused: the caller's list has been split into strColumns, and the
                // variable now collects the SQL select list.
                columnName = string.Empty;
                // Names in this list are detail-level columns and are read from CNDTL or a joined
                // table; a name not found here, nor among the UDF columns or the fixed columns, is
                // read from CN.
                String[] strCheckColumns = new String[] { "ItemCode",
                                                               "Location", 
                                                               "DtlDescription", 
                                                               "FurtherDescription", 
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
                                                               "DtlTaxTypeDesc",
                                                               "TariffCode"};

                bool flagDB;
                // Worked example: "DocNo, ItemCode, DtlTax, DebtorType" becomes
                // "CN.DocNo,CNDTL.ItemCode,CNDTL.Tax as DtlTax,": DebtorType is skipped because
                // the fixed part already selects it, and the trailing comma is removed further
                // down.
                foreach (String strColumn in strColumns)
                {
                    String str = strColumn.Trim();
                    flagDB = false;
                    foreach (String strCheckColumn in strCheckColumns)
                    {
                        if (strCheckColumn == str)
                        {
                            flagDB = true;
                            // Six grid names have no column of the same name in CNDTL, so each is
                            // mapped to its source expression and aliased back to the grid name;
                            // str.Replace(str, ...) swaps the whole name, so the result is just
                            // the new text.
                            if (strCheckColumn == "DtlDescription")
                            {
                                columnName += str.Replace(str, "CNDTL.Description as " + str + ",");
                                break;
                            }
                            else if (strCheckColumn == "DtlTax")
                            {
                                columnName += str.Replace(str, "CNDTL.Tax as " + str + ",");
                                break;
                            }
                            else if (strCheckColumn == "ProjDesc")
                            {
                                columnName += str.Replace(str, "Project.Description as " + str + ",");
                                break;
                            }
                            else if (strCheckColumn == "DeptDesc")
                            {
                                columnName += str.Replace(str, "Dept.Description as " + str + ",");
                                break;
                            }
                            else if (strCheckColumn == "DtlTotalInTax")
                            {
                                columnName += str.Replace(str, "CNDTL.SubTotalExTax + CNDTL.Tax as " + str + ",");
                                break;
                            }
                            else if (strCheckColumn == "DtlTaxTypeDesc")
                            {
                                columnName += str.Replace(str, "TaxType.Description as " + str + ",");
                                break;
                            }
                            else
                            {
                                // Any other listed name is taken from CNDTL under its own name.
                                columnName += str.Replace(str, "CNDTL." + str + ",");
                                break;
                            }
                        }
                    }

                    // Both UDF lists are fetched again for every requested column; a name matches
                    // when it equals the table prefix plus the field name, the same naming the
                    // advanced search uses.
                    UDFUtil uDFUtil = new UDFUtil(myDBSetting);
                    foreach (UDFColumn udfCol in uDFUtil.GetUDF("CN"))
                    {
                        // A CN UDF named X matches the grid column CNX and is selected as CN.X AS
                        // CNX.
                        if (("CN" + udfCol.FieldName) == strColumn.Trim())
                        {
                            columnName = columnName + "CN." + udfCol.FieldName + " AS CN" + udfCol.FieldName + ",";
                            flagDB = true;
                            break;
                        }
                    }
                    foreach (UDFColumn udfCol in uDFUtil.GetUDF("CNDTL"))
                    {
                        if (("CNDTL" + udfCol.FieldName) == strColumn.Trim())
                        {
                            columnName = columnName + "CNDTL." + udfCol.FieldName + " AS CNDTL" + udfCol.FieldName + ",";
                            flagDB = true;
                            break;
                        }
                    }

                    // Unmatched names default to CN, except the six already selected by the fixed
                    // part of the query, which would otherwise appear twice or be looked up in the
                    // wrong table.
                    if (!(flagDB || (str == "AreaCode") || (str == "DebtorType") || (str == "ItemGroup") || (str == "ItemType") || (str == "Name") || (str == "BranchName")))
                    {
                        columnName += str.Replace(str, "CN." + str + ",");
                    }
                }

                // Every piece ends with a comma, so exactly one trailing comma is dropped before
                // the list is placed in {0}.
                if (columnName.EndsWith(","))
                {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }
                
                columnName = columnName.Trim();
                string sql = string.Empty;

                // Unlike the advanced search, this method opens the connection explicitly before
                // the fill and closes it in finally.
                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;


                    // GetWhereSQL may add parameters to cmd, so it must be given the same command
                    // that runs the query; an empty result becomes (1=1) so the AND clauses below
                    // stay valid.
                    string whereSql = GetWhereSQL(criteria, cmd);
                    if (whereSql == string.Empty)
                    {
                        sql = string.Format(strSQL, columnName, "(1=1)");
                    }
                    else
                    {
                        sql = string.Format(strSQL, columnName, whereSql);
                    }
                    
                    String agentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");
                    if (agentFilter != string.Empty)
                    {
                        sql = sql + " AND " + agentFilter;
                    }

                    String filteredDocs = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CN");
                    if (filteredDocs.Length > 0)
                    {
                        sql = sql + " AND " + filteredDocs;
                    }


                    // Three cases: package details off keeps only rows with neither PackageDocKey
                    // nor ParentDtlKey; details on with masters excluded drops rows with a
                    // PackageDocKey; details on with masters kept adds no filter.
                    if (!criteria.IncludeItemPackageDetail)
                    {
                        //If it's not group as Package, then serach with Non-Package Item.
                        sql += " AND CNDTL.PackageDocKey IS NULL AND CNDTL.ParentDtlKey IS NULL";
                    }
                    else if (criteria.ExcludeItemPackageMaster)
                    {
                        //Only apply if it's Package and not Excluded as a group
                        sql += " AND CNDTL.PackageDocKey IS NULL";
                    }



                    cmd.CommandText = sql;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    long[] keys = null;

                    // Same keep-or-clear logic as the advanced search: checked DtlKeys are saved
                    // before the fill and restored after it.
                    if (!criteria.KeepSearchResult)
                    {
                        detailTable.Clear();
                        masterTable.Clear();
                    }
                    else if ((chkEditColumnName.Length > 0) && masterTable.Rows.Count > 0)
                    {
                        DataRow[] rows = masterTable.Select(string.Format("{0} = true", chkEditColumnName));
                        keys = new long[rows.Length];
                        for (int i = 0; i < rows.Length; ++i)
                        {
                            keys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DtlKey"]);
                        }
                    }

                    // The search is run against the newly opened connection; the tables are
                    // cleared, or the checked keys saved, before this point.
                    cn.Open();

                    da.Fill(masterTable);

                    if (masterTable.PrimaryKey.Length == 0)
                    {
                        masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DtlKey"] };
                    }

                    // Sorting is applied to DefaultView only; row order in the table itself is
                    // untouched. Each name must be a column of masterTable, so DebtorName, for
                    // example, only works when the grid's column list selected it, while Area
                    // sorts on AreaCode from the fixed columns.
                    if (criteria.SortBy == DetailListingSortByOption.None)
                    {
                        masterTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        masterTable.DefaultView.Sort = "DocDate";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    {
                        masterTable.DefaultView.Sort = "DebtorCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    {
                        masterTable.DefaultView.Sort = "DebtorName";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                    {
                        masterTable.DefaultView.Sort = "DebtorType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    {
                        masterTable.DefaultView.Sort = "SalesAgent";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                    {
                        masterTable.DefaultView.Sort = "AreaCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    {
                        masterTable.DefaultView.Sort = "ItemCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    {
                        masterTable.DefaultView.Sort = "ItemGroup";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    {
                        masterTable.DefaultView.Sort = "ItemType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                    {
                        masterTable.DefaultView.Sort = "Location";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    {
                        masterTable.DefaultView.Sort = "ProjNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    {
                        masterTable.DefaultView.Sort = "DeptNo";
                    }

                    // Restores the saved check marks by primary key; keys whose rows did not come
                    // back are skipped.
                    if (keys != null)
                    {
                        foreach (long key in keys)
                        {
                            DataRow row = masterTable.Rows.Find(key);
                            if (row != null)
                            {
                                row[chkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException e)
                {
                    // Only SqlException is caught here and passed to DataError.HandleSqlException;
                    // this method does not rethrow it itself, and other exceptions propagate after
                    // the finally block.
                    DataError.HandleSqlException(e);
                }
                finally
                {
                    // The connection is closed and disposed whether the search succeeded or
                    // failed.
                    cn.Close();
                    cn.Dispose();
                }
            }

            /// <summary>
            /// Builds the WHERE condition for the basic search from thirteen filters and the
            /// cancelled option; it returns an empty string when nothing applies, and callers
            /// replace that with (1=1).
            /// </summary>
            protected string GetWhereSQL(CreditNoteDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string whereSql = "";

                // MatchAll makes every filter that produces a condition a required one; BuildSQL
                // writes into cmd any parameters it needs, which is why cmd is passed in.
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
                String tmpSql = sc.BuildSQL(cmd);
                if (tmpSql.Length > 0)
                {
                    whereSql = tmpSql;
                }

                // UnCancelled adds CN.Cancelled = 'F' and Cancelled adds 'T', each joined with And
                // when a condition already exists; All adds nothing.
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
            /// Returns a SELECT over CNDTL (alias A) joined to item, location, project, department,
            /// UOM, balance, batch and tax-type data, used as the derived table B when package
            /// details are included.
            /// </summary>
            protected string CreateViewCreditNoteDetailSqlString()
            {
                //Added for UDF
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // Whatever GetUDFSQLColumns returns for alias A and table CNDTL is placed between
                // "I.* " and "FROM", so the UDF columns come last in the derived table.
                string udfSQLString = udfUtil.GetUDFSQLColumns("A", "CNDTL");

                // UnitPriceAfterDiscount is SubTotal divided by Qty, e.g. 90 / 3 = 30, or SubTotal
                // itself when Qty is 0; SubTotalWithTax treats a null Tax or SubTotal as 0, so
                // SubTotal 50 with null Tax gives 50; the two BalQty columns are aliased because
                // both balance tables name that column BalQty.
                string creditNoteDtlSQLString =
                        "SELECT A.DtlKey, " +
                               "A.DocKey, " +
                               "A.Seq, " +
                               "A.Numbering, " +
                               "A.MainItem, " +
                               "A.Description, " +
                               "A.FurtherDescription, " +
                               "A.Qty, " +
                               "A.SmallestQty, " +
                               "A.UnitPrice, " +
                               "A.SmallestUnitPrice, " +
                               "A.Discount, " +
                               "A.DiscountAmt, " +
                               "A.UserUOM, " +
                               "A.PrintOut, " +
                               "A.FullTransferOption, " +
                               "CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, " +
                               "J.*, " +
                               "A.TaxPermitNo, " +
                               "A.Tax, " +
                               "A.LocalTax, " +
                               "A.TaxableAmt, " +
                               "A.TaxAdjustment, " +
                               "A.LocalTaxAdjustment, " +
                               "A.SubTotal, " +
                               "A.LocalSubTotal, " +
                               "A.SubTotalExTax, " +
                               "A.CalcByPercent, " +
                               "A.AddToSubTotal, " +
                               "A.FOCQty, " +
                               "A.YourPONo, " +
                               "A.YourPODate, " +
                               "A.FromDocType, " +
                               "A.FromDocNo, " +
                               "A.FromDocDtlKey, " +
                               "A.BonusPoint, " +
                               "A.AccNo, " +
                               "A.Indent, " +
                               "A.DtlType, " +
                               "A.Rate, " +
                               "A.PackageDocKey, " +
                               "A.FontStyle, " +
                               "COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, " +
                               "A.SerialNoList, " +
                               "B.*, " +
                               "C.*, " +
                               "D.*, " +
                               "E.*, " +
                               "F.*, " +
                               "G.BalQty AS LocationBalQty, " +
                               "H.BalQty AS BatchBalQty, " +
                               "I.* " +
                               udfSQLString +
                           "FROM CNDTL A " +
                           "LEFT OUTER JOIN vItem B " +
                               "ON (A.ItemCode=B.ItemCode) " +
                           "LEFT OUTER JOIN vLocation C " +
                               "ON (A.Location=C.Location) " +
                           "LEFT OUTER JOIN vProject D " +
                               "ON (A.ProjNo=D.ProjNo) " +
                           "LEFT OUTER JOIN vDept E " +
                               "ON (A.DeptNo=E.DeptNo) " +
                           "LEFT OUTER JOIN vItemUOM F " +
                               "ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) " +
                           "LEFT OUTER JOIN ItemBalQty G " +
                               "ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) " +
                           "LEFT OUTER JOIN ItemBatchBalQty H " +
                               "ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) " +
                           "LEFT OUTER JOIN vItemBatch I " +
                               "ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) " + 
                           "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";

                // The string has no trailing WHERE, so callers can append " WHERE A.PackageDocKey
                // IS NULL" where A refers to CNDTL.
                return creditNoteDtlSQLString;
            }
        }//End CreditNote DetailListingReportSQL
    }
}
