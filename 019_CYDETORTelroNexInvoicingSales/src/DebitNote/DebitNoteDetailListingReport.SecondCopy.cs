/*
 * Builds the debit note detail listing report, where each row is one debit note detail line, and
 * fills the detail search grids that feed it. Create returns the SQL Server implementation. Its
 * search methods fill the caller's "Master" table with detail rows keyed by DtlKey, keep any
 * checked rows checked, and clear oldDtlKeyList. Print and preview take the chosen detail keys and
 * load the header and detail data with sort and group columns. They wrap it in a
 * DocumentReportDataSet that also holds a one-row "Report Option" table. The result is cached in
 * oldDataSource and rebuilt only when the keys or certain criteria options change.
 */
using CYDETOR.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    /// <summary>
    /// Holds the report caching and dataset shaping that do not depend on the database. The loading
    /// and search methods here are empty or return null, and the nested SQL class overrides them
    /// with real queries.
    /// </summary>
    public class DebitNoteDetailListingReport : DebitNoteCommand
    {
        #region Constructor

        /// <summary>
        /// Internal so that instances are obtained through Create, which picks the server-specific
        /// subclass.
        /// </summary>
        internal DebitNoteDetailListingReport(DBSetting dbSetting) : base(dbSetting) { }

        #endregion

        #region Constants

        /// <summary>
        /// Report style name passed to ReportTool when printing or previewing. It is also the data
        /// name of the report dataset built for real data, while the designer dataset uses "Debit
        /// Note Listing" instead.
        /// </summary>
        public const string DetailListingReportStyle = "Debit Note Detail Listing";
        #endregion

        #region Internal Data

        /// <summary>
        /// Snapshot of the grouping option used to build oldDataSource. Print and preview compare
        /// it, the other snapshot fields and the key list with the incoming values to decide
        /// whether to reload.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;          //true: Include PackageDetail; False: Not Include
        protected bool oldExcItemPackageMaster;
        /// <summary>
        /// Starts as a plain object and is replaced with the prepared report dataset the first time
        /// print or preview finds a difference from the snapshot.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Key list behind the cached data source. Both search methods reset it to an empty string,
        /// so the next print or preview after a new search reloads unless the key list is also
        /// empty.
        /// </summary>
        protected string oldDtlKeyList = "";
        #endregion

        #region Public Methods

        /// <summary>
        /// Only DBServerType.SQL produces an instance. For any other type it calls
        /// dbSetting.ThrowServerTypeNotSupportedException, and if that call returns, the method
        /// returns null.
        /// </summary>
        public static DebitNoteDetailListingReport Create(DBSetting dbSetting)
        {
            DebitNoteDetailListingReport result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new DebitNoteDetailListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return result;
        }

        /// <summary>
        /// Base version returns null. The SQL subclass builds the query for the given comma-joined
        /// detail keys.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, DebitNoteDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Base version returns null. The SQL subclass returns up to 100 sample rows for the report
        /// designer.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Empty in the base. The SQL subclass fills newDS's "Master" table from the basic
        /// reporting criteria and the caller's chosen columns.
        /// </summary>
        public virtual void DetailListingBasicSearch(DebitNoteDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// Empty in the base. The SQL subclass fills newDS's "Master" table from advanced criteria,
        /// with every header and detail column plus user-defined fields.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(DebitNoteAdvanceCriteria criteria, DataSet newDS, DebitNoteListingReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Reloads the data only when the key list differs (case-sensitive comparison) or when any
        /// of group by, sort by, show criteria, include package detail or exclude package master
        /// changed. Changing other criteria alone, such as the date filter, reuses the cached
        /// dataset, although the fresh ReadableText still goes into ReportInfo. The snapshot is
        /// updated only after a successful load, so a failed load leaves the old snapshot in place.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, DebitNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(this.oldDtlKeyList, dtlKeys, false) != 0 || this.oldGroupBy != criteria.GroupBy
                || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.IsShowCriteria
                || this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                this.oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // Report title comes from the localized debit note detail listing string. The two
            // fixed identifiers for print and export and the readable criteria text go along with
            // it to the report tool.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DebitNoteString.DebitNoteDetailListing), "INV_SALES_DN_DTLLIST_REPORT_PRINT", "INV_SALES_DN_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DebitNoteDetailListingReport.DetailListingReportStyle, this.oldDataSource, this.myDBSetting, isDefaultReport, base.ReportOption, reportInfo);
        }

        /// <summary>
        /// Uses the same cache check and snapshot as printing. A preview followed by a print with
        /// the same keys and options therefore reuses one prepared dataset.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, DebitNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (String.Compare(this.oldDtlKeyList, dtlKeys, false) != 0 || this.oldGroupBy != criteria.GroupBy
                || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.IsShowCriteria
                || this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
                || this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                this.oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DebitNoteString.DebitNoteDetailListing),
                "INV_SALES_DN_DTLLIST_REPORT_PRINT",
                "INV_SALES_DN_DTLLIST_REPORT_EXPORT",
                criteria.ReadableText);
            // Same arguments as printing plus an extra false flag, which is passed to
            // ReportTool.PreviewReport.
            ReportTool.PreviewReport(DebitNoteDetailListingReport.DetailListingReportStyle, this.oldDataSource,
                this.myDBSetting, isDefaultReport, false, base.ReportOption, reportInfo);
        }

        /// <summary>
        /// Moves the first loaded table into a new DocumentReportDataSet and adds a one-row "Report
        /// Option" table that describes the criteria. Default tables are appended last.
        /// dsReportData must contain at least one table, and it loses that table in the process.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData,
            DebitNoteDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(this.myDBSetting, dataName, "Debit Note Master");

            #region Preparing Style Master
            // A DataTable can belong to only one DataSet. It has to be removed from the loaded set
            // before being added to the report set, or Add would throw.
            DataTable dtMaster = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtMaster);
            dsReport.Tables.Add(dtMaster);
            #endregion

            #region Preparing Report Option
            // Column names here are what report layouts bind to for showing the criteria, so
            // renaming one affects every layout that uses it.
            DataTable dtReportingOption = new DataTable("Report Option");
            dtReportingOption.Columns.Add("Criteria", typeof(string));
            dtReportingOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportingOption.Columns.Add("GroupBy", typeof(string));
            dtReportingOption.Columns.Add("SortBy", typeof(string));
            dtReportingOption.Columns.Add("FromDate", typeof(DateTime));
            dtReportingOption.Columns.Add("ToDate", typeof(DateTime));
            dtReportingOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            dtReportingOption.Columns.Add("DebtorFilterTypeString", typeof(string));
            dtReportingOption.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            dtReportingOption.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            dtReportingOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dtReportingOption.Columns.Add("AreaFilterTypeString", typeof(string));
            dtReportingOption.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            dtReportingOption.Columns.Add("CancelledStatus", typeof(string));


            // The designer path passes null, and a default criteria object then supplies every
            // option value below.
            if (criteria == null)
                criteria = new DebitNoteDetailReportingCriteria();
            DataRow row = dtReportingOption.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;
            // A range filter with a missing or empty bound gets DateTime.MinValue for the start or
            // DateTime.MaxValue for the end. For example, a range with only a start gives that
            // start and MaxValue. Any non-range filter reports the full MinValue to MaxValue span.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                // A bound counts as missing when it is null or its text is empty. Only a bound
                // that passes this check is cast to DateTime.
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
            // Each filter describes itself as text through ToFilterTypeString so the layout can
            // show it.
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            row["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            row["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            // All maps to "Show All" and Cancelled maps to "Show Cancelled". Any other value,
            // including UnCancelled, is shown as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                row["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                row["CancelledStatus"] = "Show Cancelled";
            else
                row["CancelledStatus"] = "Show Uncancelled";

            dtReportingOption.Rows.Add(row);
            dsReport.Tables.Add(dtReportingOption);
            #endregion

            // Called after the master and option tables are in place, so those two stay as the
            // first tables of the report dataset.
            dsReport.AddDefaultTables();

            return dsReport;
        }

        /// <summary>
        /// Runs when print or preview finds the cache stale. It loads the data for the keys and
        /// then shapes it under the detail listing style name.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, DebitNoteDetailReportingCriteria criteria)
        {
            DataSet dsReport = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReport, criteria, DebitNoteDetailListingReport.DetailListingReportStyle);
        }

        /// <summary>
        /// Gives the report designer sample data with no key filter and default criteria. Passing
        /// null criteria relies on the substitution inside PreparingDetailListingReportDataSet.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReport = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReport, null, "Debit Note Listing");
        }

        #endregion

        #region DebitNote Detail Listing ReportSQL

        /// <summary>
        /// SQL Server implementation. The report queries read the vDebitNote view joined to detail
        /// rows, and the search queries read the DN and DNDTL tables with lookup joins.
        /// </summary>
        public class DebitNoteDetailListingReportSQL : DebitNoteDetailListingReport
        {
            #region Constructor

            internal DebitNoteDetailListingReportSQL(DBSetting dbSetting) : base(dbSetting) { }

            #endregion

            #region Public Methods

            protected override DataSet LoadDetailListingReportData(string dtlKeys, DebitNoteDetailReportingCriteria criteria)
            {
                string sqlText = "";

                // With package detail included, the details come from the generated subquery of
                // CreateViewDebitNoteDetailSqlString rather than the vDebitNoteDetail view.
                if (criteria.IncludeItemPackageDetail)
                {
                    string sqlViewDocDtl = CreateViewDebitNoteDetailSqlString();
                    if (criteria.ExcludeItemPackageMaster)
                    {
                        // Inside the subquery, alias A is DNDTL and not vDebitNote. The appended
                        // WHERE therefore drops detail lines that carry a PackageDocKey before the
                        // join.
                        sqlText = @"Select A.*, B.* {0} {1} From vDebitNote A Inner Join (" + sqlViewDocDtl + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        // This shape alone orders the rows by DtlKey. The other two shapes leave
                        // the row order to the database.
                        sqlText = @"Select A.*, B.* {0} {1} From vDebitNote A Inner Join (" + sqlViewDocDtl + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    sqlText = @"Select A.*, B.* {0} {1} From vDebitNote A Inner Join vDebitNoteDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                // If SortBy or GroupBy matches none of the branches below, its fragment stays
                // empty and the query has no SortID or GroupID columns.
                string sortBy = "", groupBy = "";

                // Each option yields exactly one SortID column. The Date option uses convert style
                // 112, which gives yyyymmdd text, so sorting that text as strings matches date
                // order.
                if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    sortBy = ",A.DocNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                    sortBy = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    sortBy = ",A.DebtorCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    sortBy = ",A.DebtorName AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                    sortBy = ",A.DebtorType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    sortBy = ",A.SalesAgent AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                    sortBy = ",A.DebtorAreaCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    sortBy = ",B.ItemCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    sortBy = ",B.ItemGroup AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    sortBy = ",B.ItemType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                    sortBy = ",B.Location AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    sortBy = ",B.ProjNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    sortBy = ",B.DeptNo AS SortID";


                // Each grouping yields four columns: GroupID to group on, GroupIDName as a fixed
                // label, and GroupIDDisplay and GroupIDDescription for headings. NoGrouping fills
                // all four with empty strings so layouts still find them.
                if (criteria.GroupBy == DetailListingGroupByOption.NoGrouping)
                    groupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                    groupBy = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                    groupBy = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    groupBy = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    groupBy = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    groupBy = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    groupBy = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    groupBy = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    groupBy = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                    groupBy = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                    groupBy = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                    groupBy = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                    groupBy = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                    groupBy = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                    groupBy = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                    groupBy = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";


                // Fills placeholder {0} with the sort fragment and {1} with the grouping fragment.
                // The order must match their positions in every query shape above.
                sqlText = string.Format(sqlText, sortBy, groupBy);
                DataSet dsReport = new DataSet();
                // Loads the result into a table named "Master". The whole key list travels as one
                // parameter value and is not spliced into the SQL text.
                myDBSetting.LoadDataSet(dsReport, "Master", sqlText, false, new SqlParameter("@DtlKeyList", dtlKeys));

                return dsReport;
            }

            /// <summary>
            /// Uses the same three shapes as the real report, but limited to TOP 100 rows with no
            /// key filter. Sorting is fixed to document date and grouping to debtor code. The
            /// package options are read from static fields of FormDebitNotePrintDetailListing
            /// instead of from criteria.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string sqlText = "";

                if (FormDebitNotePrintDetailListing.incItemPackageDetail)
                {
                    string sqlViewDocDtl = CreateViewDebitNoteDetailSqlString();
                    if (FormDebitNotePrintDetailListing.excItemPackageMaster)
                    {
                        sqlText = @"Select TOP 100 A.*, B.* {0} {1} from vDebitNote A inner join (" + sqlViewDocDtl + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
                    }
                    else
                    {
                        sqlText = @"Select TOP 100 A.*, B.* {0} {1} from vDebitNote A inner join (" + sqlViewDocDtl + ") B on (A.DocKey = B.DocKey) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    sqlText = @"Select TOP 100 A.*, B.* {0} {1} from vDebitNote A inner join vDebitNoteDetail B on (A.DocKey = B.DocKey)";
                }

                string sortBy, groupBy;

                sortBy = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                groupBy = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                sqlText = string.Format(sqlText, sortBy, groupBy);

                DataSet dsReport = new DataSet();
                myDBSetting.LoadDataSet(dsReport, "Master", sqlText, false);
                return dsReport;
            }

            /// <summary>
            /// Fills the caller's "Master" table with one row per detail line, joining DN, DNDTL
            /// and their lookups, and adds user-defined field columns. The WHERE clause comes from
            /// the advance criteria, followed by the sales agent and user filters. Clearing
            /// oldDtlKeyList makes the next print or preview reload.
            /// </summary>
            public override void DetailListingAdvanceSearch(DebitNoteAdvanceCriteria criteria, DataSet newDS, DebitNoteListingReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                this.oldDtlKeyList = "";

                // When the named relation exists and can be removed, every relation in the dataset
                // is cleared, not just that one.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable dtMaster = newDS.Tables["Master"];
                DataTable dtDetail = newDS.Tables["Detail"];

                string UDFcolumnName = "";
                UDF.UDFUtil udf = new UDF.UDFUtil(this.myDBSetting);

                // Header user-defined fields are aliased with a "DN" prefix and detail ones with a
                // "DNDTL" prefix, so a field found in both tables yields two distinct columns. For
                // example, a DN field X becomes "DN.X AS DNX".
                foreach (UDF.UDFColumn column in udf.GetUDF("DN"))
                    UDFcolumnName = UDFcolumnName + " , DN." + column.FieldName + " AS DN" + column.FieldName + " ";

                foreach (UDF.UDFColumn column in udf.GetUDF("DNDTL"))
                    UDFcolumnName = UDFcolumnName + " , B." + column.FieldName + " AS DNDTL" + column.FieldName + " ";

                // The connection is not opened here. SqlDataAdapter.Fill opens a closed connection
                // itself and closes it again afterwards.
                SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
                string sql = @" Select DN.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.DebtorType, D.AreaCode, Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + UDFcolumnName + " From DN " +
                                " Inner Join DNDTL B on DN.DocKey = B.DocKey " +
                                " Left Outer Join Debtor D On (DN.DebtorCode = D.AccNo) " +
                                " Left Outer Join Branch On (DN.BranchCode = Branch.BranchCode) AND (DN.DebtorCode = Branch.AccNo) " +
                                " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " +
                                " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " +
                                " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " +
                                " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " +
                                " Where {0} ";
                try
                {
                    SqlDataAdapter da = null;
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;

                    // BuildSQL receives cmd so it can add its parameters to it. The same command
                    // must then carry the final text, or those parameters would be missing.
                    string sqlWhere = criteria.BuildSQL(cmd);

                    // An empty condition becomes (1=1) so the WHERE stays valid and the agent and
                    // user filters can be appended with "and".
                    if (sqlWhere == string.Empty)
                        sqlWhere = @"(1=1)";
                    sql = string.Format(sql, sqlWhere);

                    //IMPLEMENT AGENT F/F
                    string filterSalesAgentSQL = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DN.SalesAgent");
                    if (filterSalesAgentSQL != "")
                        sql += " and " + filterSalesAgentSQL;                    	
                    
        			//Start - IMPLEMENT USER F/F
			        string flstr = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "DN");
			        if(flstr.Length > 0)
			            sql += " AND " + flstr;
				    //End        		

                    cmd.CommandText = sql;
                    // Search timeout comes from general settings rather than the default command
                    // timeout.
                    cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

                    da = new SqlDataAdapter(cmd);

                    long[] checkedRow = null;

                    // Without KeepSearchResult both tables are emptied first. With it, the DtlKey
                    // of each checked row is recorded so the check can be set again after the new
                    // rows are filled in.
                    if (criteria.KeepSearchResult == false)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                    {
                        // The filter expression needs checkEditColumnName to name a boolean column
                        // that already exists in Master.
                        DataRow[] rows1 = dtMaster.Select(String.Format("{0} = true", checkEditColumnName));
                        checkedRow = new long[rows1.Length];
                        for (int i = 0; i < rows1.Length; i++)
                        {
                            checkedRow[i] = CYDETOR.Data.Convert.ToInt64(rows1[i]["DtlKey"]);
                        }
                    }

                    // Once Master has a primary key, Fill merges incoming rows by DtlKey and
                    // updates matching rows instead of adding duplicates. This is what lets kept
                    // results grow across several searches.
                    da.Fill(dtMaster);
                    // The key is set only when none exists, after the first fill has created the
                    // DtlKey column. Rows.Find below depends on it.
                    if (dtMaster.PrimaryKey.Length == 0)
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };

                    if (checkedRow != null)
                    {
                        foreach (long detailKey in checkedRow)
                        {
                            // Find returns null for a recorded key that is no longer in the table,
                            // and that key is skipped.
                            DataRow row = dtMaster.Rows.Find(detailKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // A SqlException is passed to DataError.HandleSqlException and then rethrown.
                    // A ConstraintException is swallowed, leaving whatever rows were filled. Any
                    // other exception is rethrown as is.
                    if (ex is SqlException)
                        DataError.HandleSqlException((SqlException)ex);

                    if (ex is ConstraintException) { }
                    else
                        throw;
                }
                finally
                {
                    // Runs whether or not the fill succeeded, so the connection is always closed
                    // and disposed here.
                    if (cn != null)
                    {
                        cn.Close();
                        cn.Dispose();
                    }
                }
            }

            /// <summary>
            /// Builds the select list from the caller's comma-separated column names. Each name is
            /// mapped to a qualified expression, and a fixed tail of lookup columns is added. The
            /// rows go into "Master" with the same keep-and-recheck handling as the advance search,
            /// and the DefaultView is sorted by criteria.SortBy.
            /// </summary>
            public override void DetailListingBasicSearch(DebitNoteDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                this.oldDtlKeyList = "";

                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable dtMaster = newDS.Tables["Master"];
                DataTable dtDetail = newDS.Tables["Detail"];

                // Placeholder {0} takes the built column list and {1} the WHERE text. The fixed
                // tail always supplies DtlKey, which the primary key and re-checking depend on.
                string sqlSearch =
                            " SELECT {0}, DN.MemberNo, D.DebtorType, D.AreaCode, DNDTL.DtlKey, I.ItemGroup, I.ItemType, E.Name, Branch.BranchName " +
                            " FROM DN " +
                            " INNER JOIN DNDTL ON DN.DocKey = DNDTL.DocKey " +
                            " LEFT OUTER JOIN Debtor D ON (DN.DebtorCode = D.AccNo) " +
                            " LEFT OUTER JOIN Branch ON (DN.BranchCode = Branch.BranchCode) AND (DN.DebtorCode = Branch.AccNo) " +
                            " LEFT OUTER JOIN Item I ON (DNDTL.ItemCode = I.ItemCode) " +
                            " LEFT OUTER JOIN Member E ON (DN.MemberNo = E.MemberNo) " +
                            " LEFT OUTER JOIN Project On (DNDTL.ProjNo = Project.ProjNo) " +
                            " LEFT OUTER JOIN Dept On (DNDTL.DeptNo = Dept.DeptNo) " +
                            " LEFT OUTER JOIN TaxType On (DNDTL.TaxType = TaxType.TaxType) " +
                            " WHERE {1}";

                // Names are split on commas, and each one is trimmed before every comparison
                // below.
                string[] selectedColumn = columnName.Split(',');
                columnName = string.Empty;

                // Names that come from DNDTL or from the detail lookups. Six of them are renamed
                // expressions rather than plain DNDTL columns.
                string[] dtlColumn = new string[]
                {   "ItemCode", "Location", "DtlDescription", "FurtherDescription", "ProjNo", "DeptNo", "UOM", "Qty",
                    "Rate", "SmallestQty", "FOCQty", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate",
                    "BatchNo", "SerialNoList", "DtlTax", "SubTotal", "LocalSubTotal", "ProjDesc", "DeptDesc", "SubTotalExTax",
                    "DtlTotalInTax", "DtlTaxTypeDesc" };

                bool containDtlColumn = false;

                // Each name is qualified as a detail column, then checked against the user-defined
                // fields, and finally qualified as a DN column. For example, "DocNo,
                // DtlDescription, Qty" becomes "DN.DocNo,DNDTL.Description as
                // DtlDescription,DNDTL.Qty," before the trailing comma is removed.
                foreach (string columnNameString in selectedColumn)
                {

                    // Reset for each name so an earlier detail match does not stop a later header
                    // name from being added.
                    containDtlColumn = false;
                    foreach (string dtlColumnName in dtlColumn)
                    {
                        if (dtlColumnName == columnNameString.Trim())
                        {

                            containDtlColumn = true;
                            if (dtlColumnName == "DtlDescription")
                            {
                                // Replacing the whole trimmed name with the expression just yields
                                // the expression, here the detail Description aliased back to
                                // DtlDescription.
                                columnName += (columnNameString.Trim()).Replace(columnNameString.Trim(), "DNDTL.Description as " + columnNameString.Trim() + ",");
                                break;
                            }
                            else if (dtlColumnName == "DtlTax")
                            {
                                columnName += (columnNameString.Trim()).Replace(columnNameString.Trim(), "DNDTL.Tax as " + columnNameString.Trim() + ",");
                                break;
                            }
                            else if (dtlColumnName == "ProjDesc")
                            {
                                columnName += (columnNameString.Trim()).Replace(columnNameString.Trim(), "Project.Description as " + columnNameString.Trim() + ",");
                                break;
                            }
                            else if (dtlColumnName == "DeptDesc")
                            {
                                columnName += (columnNameString.Trim()).Replace(columnNameString.Trim(), "Dept.Description as " + columnNameString.Trim() + ",");
                                break;
                            }
                            else if (dtlColumnName == "DtlTotalInTax")
                            {
                                columnName += (columnNameString.Trim()).Replace(columnNameString.Trim(), "DNDTL.SubTotalExTax + DNDTL.Tax as " + columnNameString.Trim() + ",");
                                break;
                            }
                            else if (dtlColumnName == "DtlTaxTypeDesc")
                            {
                                columnName += (columnNameString.Trim()).Replace(columnNameString.Trim(), "TaxType.Description as " + columnNameString.Trim() + ",");
                                break;
                            }
                            else
                            {
                                columnName += (columnNameString.Trim()).Replace(columnNameString.Trim(), "DNDTL." + columnNameString.Trim() + ",");
                                break;
                            }
                        }
                    }

                    // The user-defined field lists are fetched again for each selected name. A
                    // name matches when it equals the field name with a "DN" or "DNDTL" prefix,
                    // the same prefixes the advance search uses.
                    UDF.UDFUtil udf = new UDF.UDFUtil(this.myDBSetting);

                    foreach (UDF.UDFColumn column in udf.GetUDF("DN"))
                    {
                        if (("DN" + column.FieldName) == columnNameString.Trim())
                        {
                            columnName = columnName + "DN." + column.FieldName + " AS DN" + column.FieldName + ",";
                            containDtlColumn = true;
                            break;
                        }
                    }

                    foreach (UDF.UDFColumn column in udf.GetUDF("DNDTL"))
                    {
                        if (("DNDTL" + column.FieldName) == columnNameString.Trim())
                        {
                            columnName = columnName + "DNDTL." + column.FieldName + " AS DNDTL" + column.FieldName + ",";
                            containDtlColumn = true;
                            break;
                        }
                    }

                    // A name that matched nothing goes to DN, except the six that the fixed tail
                    // already selects. Adding those again would repeat them in the select list.
                    if (!containDtlColumn && columnNameString.Trim() != "AreaCode" && columnNameString.Trim() != "DebtorType" &&
                        columnNameString.Trim() != "ItemGroup" && columnNameString.Trim() != "ItemType" &&
                        columnNameString.Trim() != "Name" && columnNameString.Trim() != "BranchName")
                        columnName += (columnNameString.Trim()).Replace(columnNameString.Trim(), "DN." + columnNameString.Trim() + ",");
                }

                // Every fragment ends with a comma, so only the last one has to be removed.
                if (columnName.EndsWith(",") == true)
                {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }
                columnName = columnName.Trim();

                string sql = string.Empty;

                SqlConnection cnDetail = new SqlConnection(this.myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnDetail;

                    // An empty WHERE becomes (1=1) so the filters appended below can always start
                    // with AND.
                    string sqlWhere = GetWhereSQL(criteria, cmd);
                    if (sqlWhere == string.Empty)
                        sql = string.Format(sqlSearch, columnName, @"(1=1)");
                    else
                        sql = string.Format(sqlSearch, columnName, sqlWhere);


                    //IMPLEMENT AGENT F/F
                    string filterSalesAgentSQL = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DN.SalesAgent");
                    if (filterSalesAgentSQL != string.Empty)
                        sql += " AND " + filterSalesAgentSQL;

        			//Start - IMPLEMENT USER F/F
			        string flstr = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "DN");
			        if(flstr.Length > 0)
			            sql += " AND " + flstr;
        			//End 	

                    if (criteria.IncludeItemPackageDetail == false)
                        sql += " AND DNDTL.PackageDocKey IS NULL AND DNDTL.ParentDtlKey IS NULL";
                    else if (criteria.ExcludeItemPackageMaster == true)
                        sql += " AND DNDTL.PackageDocKey IS NULL";

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter AP = new SqlDataAdapter(cmd);

                    long[] checkedRow = null;

                    if (criteria.KeepSearchResult == false)
                    {
                        dtDetail.Clear();
                        dtMaster.Clear();
                    }
                    else if (chkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                    {
                        DataRow[] rows1 = dtMaster.Select(String.Format("{0} = true", chkEditColumnName));
                        checkedRow = new long[rows1.Length];
                        for (int i = 0; i < rows1.Length; i++)
                        {
                            checkedRow[i] = CYDETOR.Data.Convert.ToInt64(rows1[i]["DtlKey"]);
                        }
                    }

                    // Opened explicitly, so Fill leaves the connection open, and the finally block
                    // closes it.
                    cnDetail.Open();
                    AP.Fill(dtMaster);
                    if (dtMaster.PrimaryKey.Length == 0)
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };

                    // Sorts only the view, not the table's rows. The column named must exist in
                    // Master. DebtorType, AreaCode, ItemGroup and ItemType always do, through the
                    // fixed tail, while the others must have been selected. The Area option sorts
                    // on AreaCode from Debtor rather than on the view's DebtorAreaCode.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                        dtMaster.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        dtMaster.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                        dtMaster.DefaultView.Sort = "DebtorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                        dtMaster.DefaultView.Sort = "DebtorName";
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                        dtMaster.DefaultView.Sort = "DebtorType";
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                        dtMaster.DefaultView.Sort = "SalesAgent";
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                        dtMaster.DefaultView.Sort = "AreaCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                        dtMaster.DefaultView.Sort = "ItemCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                        dtMaster.DefaultView.Sort = "ItemGroup";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                        dtMaster.DefaultView.Sort = "ItemType";
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                        dtMaster.DefaultView.Sort = "Location";
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                        dtMaster.DefaultView.Sort = "ProjNo";
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                        dtMaster.DefaultView.Sort = "DeptNo";

                    if (checkedRow != null)
                    {
                        foreach (long detailKey in checkedRow)
                        {
                            DataRow row = dtMaster.Rows.Find(detailKey);
                            if (row != null)
                                row[chkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    cnDetail.Close();
                    cnDetail.Dispose();
                }
            }

            /// <summary>
            /// Combines thirteen criteria filters with MatchAll, which joins them with AND, into
            /// one WHERE fragment. Any parameters go onto cmd. The cancelled-status condition is
            /// appended afterwards. Returns an empty string when no filter produces SQL and All is
            /// chosen.
            /// </summary>
            protected string GetWhereSQL(DebitNoteDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string sqlWhere = "";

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

                string whereSQL = searchCriteria.BuildSQL(cmd);
                if (whereSQL.Length > 0)
                    sqlWhere = whereSQL;

                // UnCancelled requires DN.Cancelled = 'F' and Cancelled requires 'T'. All adds no
                // condition, so both kinds appear.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (sqlWhere.Length > 0)
                        sqlWhere += " And DN.Cancelled = 'F' ";
                    else
                        sqlWhere = " DN.Cancelled = 'F' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (sqlWhere.Length > 0)
                        sqlWhere += " And DN.Cancelled = 'T' ";
                    else
                        sqlWhere = " DN.Cancelled = 'T' ";
                }

                return sqlWhere;
            }

            /// <summary>
            /// Returns a SELECT over DNDTL, aliased A, joined to item, location, project,
            /// department, UOM, balance, batch and tax type lookups. It ends after the last join
            /// with no WHERE, so callers can append their own WHERE on A and close the parenthesis.
            /// User-defined detail columns come from GetUDFSQLColumns for alias A.
            /// UnitPriceAfterDiscount divides SubTotal by Qty, for example 90 over 3 gives 30, and
            /// falls back to SubTotal when Qty is 0 to avoid dividing by zero. SubTotalWithTax
            /// treats a null Tax or SubTotal as 0.
            /// </summary>
            protected string CreateViewDebitNoteDetailSqlString()
            {
                string UDFColumns = new UDF.UDFUtil(this.myDBSetting).GetUDFSQLColumns("A", "DNDTL");
                return @"SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, 
                                A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, 
                                J.*, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.CalcByPercent, 
                                A.AddToSubTotal, A.YourPONo, A.YourPODate, A.FOCQty, A.BonusPoint, A.AccNo, A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle,  
                                COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* " + UDFColumns +
		@" FROM DNDTL A 
   LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) 
   LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) 
   LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) 
   LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) 
   LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) 
   LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) 
   LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) 
   LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)
   LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }
            #endregion
        }

        #endregion
    }
}
