/*
 * Produces a detail listing report of document detail rows drawn from XS and XSDTL, and runs the
 * searches that fill a caller's grid DataSet with candidate rows. Create returns the SQL Server
 * subclass, which overrides the virtual load and search hooks with real queries; the base class
 * holds the report cache and builds the option table. A search fills the grid and clears the
 * cached key list. Print or preview then loads only the chosen detail keys through
 * GetDetailListingReportDataSource, which runs LoadDetailListingReportData and passes the result
 * to PreparingDetailListingReportDataSet. That method moves the loaded table into a
 * DocumentReportDataSet and adds a one-row Report Option table before the set goes to ReportTool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.Localization;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.SearchFilter;
using System.Data.SqlClient;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    /// <summary>
    /// Base listing class. Its protected old* fields remember the inputs that built the last report
    /// data source, so repeated print or preview calls with the same inputs reuse that data source
    /// instead of querying again.
    /// </summary>
    public class CancelSODetailListingReport : CancelSOCommand
    {
        /// <summary>
        /// Report style name. It is passed to ReportTool as the report key and to
        /// DocumentReportDataSet as the data name, so both must match the report layouts stored
        /// under this name.
        /// </summary>
        public const string DetailListingReportStyle = "Cancel S/O Detail Listing";

        /// <summary>
        /// The old* fields are the cache key for oldDataSource. Print and preview compare them with
        /// the incoming criteria and overwrite them all whenever any of them differs.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;
        /// <summary>
        /// Replaced by the result of GetDetailListingReportDataSource whenever print or preview
        /// detects a change in the cache key.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Empty at construction and set back to empty by both search overrides, so after any
        /// search a non-empty key list always counts as a change and forces a reload.
        /// </summary>
        protected string oldDtlKeyList = "";
        /// <summary>
        /// Starts at Date. The other cache fields start at their type defaults.
        /// </summary>
        protected DetailListingSortByOption oldSortBy = DetailListingSortByOption.Date;

        #region Static Methods
        /// <summary>
        /// Internal constructor, so outside code gets instances through Create, which picks the
        /// subclass for the server type.
        /// </summary>
        internal CancelSODetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Only DBServerType.SQL2000 yields an instance, the nested SQL subclass. Any other server
        /// type goes to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static CancelSODetailListingReport Create(DBSetting dbSetting)
        {
            CancelSODetailListingReport result = null;
            if (dbSetting.ServerType == DBServerType.SQL2000)
                result = new CancelSODetailListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return result;
        }
        #endregion

        #region Virtual Methods
        /// <summary>
        /// The base version returns null and the SQL subclass overrides it.
        /// PreparingDetailListingReportDataSet reads Tables[0] of the result, so an override must
        /// return a set with the detail rows as its first table.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, CancelSODetailListingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Supplies sample rows for the report designer. The base returns null, and the SQL
        /// subclass returns up to 100 rows with fixed sort and group columns.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Empty in the base. The SQL subclass fills newDS's Master table from a select list
        /// assembled from columnName.
        /// </summary>
        public virtual void DetailListingBasicSearch(CancelSODetailListingCriteria criteria,
            string columnName, DataSet newDS, string chkEditColumnName)
        {

        }

        /// <summary>
        /// Empty in the base. The SQL subclass fills newDS's Master table using the advanced
        /// criteria's own SQL builder.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(CancelSOAdvanceCriteria criteria,
            DataSet newDS, CancelSOListingReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Sends the listing for the given detail keys to the printer, reusing oldDataSource when
        /// nothing in the cache key has changed since the last print or preview.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, CancelSODetailListingCriteria criteria, bool isDefaultReport)
        {
            // The data source is rebuilt only when the key list or one of group, sort, criteria
            // display or the two item package flags differs. Date and other filter fields are not
            // compared, so a cached Report Option row keeps the filter values from the call that
            // built it.
            if (String.Compare(oldDtlKeyList, dtlKeys) != 0
                || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy
                || oldShowCriteria != criteria.IsShowCriteria || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
                || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                // The data source is built first and the old* fields are updated afterwards, so if
                // loading throws, the old cache key stays and the next call retries.
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }
            // ReportInfo is rebuilt on every call from the localized title, the print and export
            // command codes and the current ReadableText, so the criteria text always reflects
            // this call even when the data is cached.
            ReportInfo reportInfo = new ReportInfo(Localization.Localizer.GetString(CancelSOString.CancelSODetailListing), "INV_SALES_XS_DTLLIST_REPORT_PRINT", "INV_SALES_XS_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, ReportOption, reportInfo);
        }

        /// <summary>
        /// Same caching as PrintDetailListingReport and shares the same old* fields. A change to
        /// the comparison must be made in both methods, or one of them will reuse data the other
        /// built for different options.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, CancelSODetailListingCriteria criteria, bool isDefaultReport)
        {
            if (String.Compare(oldDtlKeyList, dtlKeys) != 0
                || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy
                || oldShowCriteria != criteria.IsShowCriteria || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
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
            ReportInfo reportInfo = new ReportInfo(Localization.Localizer.GetString(CancelSOString.CancelSODetailListing), "INV_SALES_XS_DTLLIST_REPORT_PRINT", "INV_SALES_XS_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Same call shape as printing, with an extra false argument passed to PreviewReport.
            ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, ReportOption, reportInfo);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Turns the raw loaded data into the report data set. The first loaded table becomes the
        /// report's data table, and a Report Option table describes the criteria so the layout can
        /// print headers and group and sort captions.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData,
            CancelSODetailListingCriteria criteria, string dataName)
        {
            DocumentReportDataSet newDS = new DocumentReportDataSet(myDBSetting, dataName, "Cancel S/O Master");

            // A DataTable can belong to only one DataSet, so the table is removed from the loaded
            // set before it is added to newDS. Adding it without removing it first would throw.
            DataTable dt = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dt);
            newDS.Tables.Add(dt);

            //Create Header Option
            DataTable curOption = new DataTable("Report Option");
            curOption.Columns.Add("Criteria", typeof(String));
            curOption.Columns.Add("ShowCriteria", typeof(String));
            curOption.Columns.Add("GroupBy", typeof(String));
            curOption.Columns.Add("SortBy", typeof(String));
            curOption.Columns.Add("FromDate", typeof(DateTime));
            curOption.Columns.Add("ToDate", typeof(DateTime));
            curOption.Columns.Add("DocumentFilterTypeString", typeof(String));
            curOption.Columns.Add("DebtorFilterTypeString", typeof(String));
            curOption.Columns.Add("DebtorTypeFilterTypeString", typeof(String));
            curOption.Columns.Add("SalesAgentFilterTypeString", typeof(String));
            curOption.Columns.Add("CurrencyFilterTypeString", typeof(String));
            curOption.Columns.Add("AreaFilterTypeString", typeof(String));
            curOption.Columns.Add("SalesLocationFilterTypeString", typeof(String));
            curOption.Columns.Add("CancelledStatus", typeof(String));

            // The designer path passes null. A default criteria object lets the option row still
            // be filled with default values instead of throwing.
            if (criteria == null)
            {
                criteria = new CancelSODetailListingCriteria();
            }

            DataRow headerOption = curOption.NewRow();

            headerOption["Criteria"] = criteria.ReadableText;
            // Stored as the text Yes or No rather than a boolean, matching the String column type.
            headerOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            headerOption["GroupBy"] = criteria.GroupBy;
            headerOption["SortBy"] = criteria.SortBy;
            // Only a BetweenDate filter supplies dates. Any other filter type, and any blank
            // bound, is widened to DateTime.MinValue or MaxValue, so the header always has both
            // dates and an open end reads as unbounded.
            if (criteria.DateFilter.Type == SearchFilter.FilterType.BetweenDate)
            {
                // A bound counts as blank when it is null or its ToString is empty. Otherwise it
                // is cast to DateTime, which requires the filter to hold a DateTime value there.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    headerOption["FromDate"] = DateTime.MinValue;
                else
                    headerOption["FromDate"] = (DateTime)criteria.DateFilter.From;
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    headerOption["ToDate"] = DateTime.MaxValue;
                else
                    headerOption["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                headerOption["FromDate"] = DateTime.MinValue;
                headerOption["ToDate"] = DateTime.MaxValue;
            }
            // Each filter contributes its own display text through ToFilterTypeString, one column
            // per filter.
            headerOption["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            headerOption["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            headerOption["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            headerOption["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            headerOption["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            headerOption["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            headerOption["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            // Three-way mapping: All becomes Show All and Cancelled becomes Show Cancelled. Every
            // other option value, including UnCancelled, becomes Show Uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                headerOption["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                headerOption["CancelledStatus"] = "Show Cancelled";
            else
                headerOption["CancelledStatus"] = "Show Uncancelled";

            // The row is added before the table joins newDS, and the option table is added after
            // the data table, so the data table stays at index 0.
            curOption.Rows.Add(headerOption);
            newDS.Tables.Add(curOption);
            newDS.AddDefaultTables();
            return newDS;
        }
        #endregion

        #region GetDataSoruce Methods
        /// <summary>
        /// Full pipeline for a real report: loads rows for the given keys through the overridable
        /// loader, then wraps them with the option table. Print and preview store the result in
        /// oldDataSource.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, CancelSODetailListingCriteria criteria)
        {
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Designer variant. It passes null criteria, so the Report Option row holds defaults.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }
        #endregion

        #region CancelSODetailListingReportSQL
        /// <summary>
        /// SQL Server implementation. It writes SQL text against the XS, XSDTL and vCancelSO views
        /// and runs it through myDBSetting or a SqlConnection built from its connection string.
        /// </summary>
        public class CancelSODetailListingReportSQL : CancelSODetailListingReport
        {
            internal CancelSODetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            #region Protected Methods
            /// <summary>
            /// Builds the report query for the chosen detail keys. The base text has a {0} slot for
            /// the sort column and a {1} slot for the group columns, both directly after B.*. Each
            /// fragment starts with a comma so it extends the select list.
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, CancelSODetailListingCriteria criteria)
            {
                string strQuery = "";
                // The key list goes in as the single @DtlKeyList parameter and is expanded by the
                // LIST function in the subquery. The keys are never spliced into the SQL text.
                strQuery = "Select A.*, B.* {0} {1} From vCancelSO A Inner Join vCancelSODetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";

                // With package detail included, the vCancelSODetail view is replaced by the inline
                // detail query from CreateViewCancelSODetailSqlString, aliased B. That query names
                // XSDTL as A inside the parentheses, so A.PackageDocKey there is the detail row's
                // column.
                if (criteria.IncludeItemPackageDetail)
                {
                    string strViewCancelSODetail = CreateViewCancelSODetailSqlString();
                    // Excluding package masters adds a filter inside the derived table. This works
                    // because CreateViewCancelSODetailSqlString returns text with no WHERE of its
                    // own.
                    if (criteria.ExcludeItemPackageMaster)
                    {
                        strQuery = "Select A.*, B.* {0} {1} From vCancelSO A Inner Join (" + strViewCancelSODetail + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        // This variant ends with ORDER BY B.DtlKey. The other two variants have no
                        // ORDER BY.
                        strQuery = "Select A.*, B.* {0} {1} From vCancelSO A Inner Join (" + strViewCancelSODetail + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }

                // SortID is an extra column the layout sorts on. The date sort uses CONVERT style
                // 112, which gives yyyymmdd text, so text order matches date order. A SortBy value
                // not listed here leaves strSortBy empty and no SortID column is produced.
                string strSortBy = "";
                string strGroupBy = "";
                if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    strSortBy = ",A.DocNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                    strSortBy = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    strSortBy = ",A.DebtorCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    strSortBy = ",A.DebtorName AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                    strSortBy = ",A.DebtorType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    strSortBy = ",A.SalesAgent AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                    strSortBy = ",A.DebtorAreaCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    strSortBy = ",B.ItemCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    strSortBy = ",B.ItemGroup AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    strSortBy = ",B.ItemType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                    strSortBy = ",B.Location AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    strSortBy = ",B.ProjNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    strSortBy = ",B.DeptNo AS SortID";

                // Every group option adds the same four columns: GroupID (the grouping key),
                // GroupIDName (a caption), GroupIDDisplay and GroupIDDescription. The final else
                // adds them as empty strings, so the four columns always exist whatever GroupBy
                // holds.
                if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                    strGroupBy = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                    strGroupBy = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    strGroupBy = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    strGroupBy = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    strGroupBy = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    strGroupBy = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    strGroupBy = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    strGroupBy = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                    strGroupBy = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                    strGroupBy = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                    strGroupBy = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                    strGroupBy = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                    strGroupBy = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                    strGroupBy = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                    strGroupBy = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                else
                    strGroupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";

                // The argument order matters: the sort fragment fills {0} and the group fragment
                // fills {1}, matching the placeholders in every query variant above.
                strQuery = String.Format(strQuery, strSortBy, strGroupBy);

                DataSet dsReportData = new DataSet();
                // Rows are loaded into a table named Master. PreparingDetailListingReportDataSet
                // later takes the first table of this set.
                myDBSetting.LoadDataSet(dsReportData, "Master", strQuery, false, new SqlParameter("@DtlKeyList", dtlKeys));
                return dsReportData;
            }

            /// <summary>
            /// Sample data for the report designer: at most 100 rows with no key filter. The
            /// package options are read from static fields on FormCancelSOPrintDetailListing
            /// because no criteria object is passed here.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string strQuery = "";
                if (FormCancelSOPrintDetailListing.incItemPackageDetail)
                {
                    string strViewCancelSODetail = CreateViewCancelSODetailSqlString();
                    if (FormCancelSOPrintDetailListing.excItemPackageMaster)
                    {
                        strQuery = "Select TOP 100 A.*, B.* {0} {1} from vCancelSO A inner join (" + strViewCancelSODetail + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
                    }
                    else
                    {
                        strQuery = "Select TOP 100 A.*, B.* {0} {1} from vCancelSO A inner join (" + strViewCancelSODetail + ") B on (A.DocKey = B.DocKey) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    strQuery = "Select TOP 100 A.*, B.* {0} {1} from vCancelSO A inner join vCancelSODetail B on (A.DocKey = B.DocKey)";
                }
                // Fixed date sort and debtor code grouping, so the designer always sees the SortID
                // and GroupID columns that real reports produce.
                string strSortBy = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string strGroupBy = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";

                strQuery = String.Format(strQuery, strSortBy, strGroupBy);

                DataSet dsReportData = new DataSet();
                // No parameters are passed, since this query has no @DtlKeyList reference.
                myDBSetting.LoadDataSet(dsReportData, "Master", strQuery, false);
                return dsReportData;
            }

            /// <summary>
            /// Advanced search. It fills newDS's Master table with one row per XSDTL line joined to
            /// its XS header and lookup tables, and can keep earlier results along with their check
            /// marks.
            /// </summary>
            public override void DetailListingAdvanceSearch(CancelSOAdvanceCriteria criteria,
                DataSet newDS, CancelSOListingReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Clears the cached key list so the next print or preview reloads instead of
                // reusing data from before this search.
                oldDtlKeyList = "";
                // All relations are cleared, but only when MasterDetailRelation exists and can be
                // removed. Clearing lets Master and Detail be emptied without relation constraints
                // getting in the way.
                if ((newDS.Relations.Contains("MasterDetailRelation") &&
                    newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"])))
                {
                    newDS.Relations.Clear();
                }
                DataTable dtMaster = newDS.Tables["Master"];
                DataTable dtDetail = newDS.Tables["Detail"];

                string strXSSQLUDF = "";
                UDFUtil util = new UDFUtil(myDBSetting);

                // User-defined fields are added to the select list with a table prefix. A header
                // field F is read as XS.F AS XSF and a detail field F as B.F AS XSDTLF, so the
                // names cannot collide with each other or with the base columns.
                foreach (UDFColumn column in util.GetUDF("XS"))
                {
                    strXSSQLUDF += " , XS." + column.FieldName + " AS XS" + column.FieldName + " ";
                }

                foreach (UDFColumn column in util.GetUDF("XSDTL"))
                {
                    strXSSQLUDF += " , B." + column.FieldName + " AS XSDTL" + column.FieldName + " ";
                }

                // The connection is not opened here. SqlDataAdapter.Fill opens a closed connection
                // and closes it again when it finishes.
                SqlConnection mySqlConnection = new SqlConnection(myDBSetting.ConnectionString);

                // The select list exposes detail fields under renamed columns (DtlDescription,
                // DtlTax, DtlTotalInTax, DtlTaxTypeDesc), and DtlTotalInTax is computed as
                // SubTotalExTax plus Tax. The {0} slot receives the WHERE text from the criteria.
                string strSQL = " Select XS.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.DebtorType, D.AreaCode, Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + strXSSQLUDF + " " +
                              " From XS " +
                              " Inner Join XSDTL B on XS.DocKey = B.DocKey " +
                              " Left Outer Join Debtor D On (XS.DebtorCode = D.AccNo) " +
                              " Left Outer Join Branch On (XS.BranchCode = Branch.BranchCode) AND (XS.DebtorCode = Branch.AccNo) " +
                              " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " +
                              " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " +
                              " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " +
                              " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " +
                              " Where {0} ";

                try
                {
                    SqlDataAdapter sqlAdapter = null;

                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = mySqlConnection;
                    // The criteria object builds the WHERE text against cmd, the same command that
                    // later runs the query.
                    string strWhere = criteria.BuildSQL(cmd);

                    // An empty condition becomes (1=1), so the query stays valid and the AND
                    // clauses appended below always have something to follow.
                    if (strWhere == String.Empty)
                    {
                        strWhere = "(1=1)";
                    }

                    strSQL = String.Format(strSQL, strWhere);

                    // The current user's sales agent restriction is appended on XS.SalesAgent when
                    // it produces any text.
                    string strAgentNameWhere = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "XS.SalesAgent");
                    if (strAgentNameWhere != "")
                        strSQL += " and " + strAgentNameWhere;

                    // A further per-user restriction on the XS table is appended only when
                    // SQLHelper returns a non-empty condition.
                    string strFilteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XS");
                    if (strFilteredByUserSQL.Length > 0)
                        strSQL += " AND " + strFilteredByUserSQL;

                    cmd.CommandText = strSQL;


                    // The search timeout comes from the general settings, not the command default.
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    sqlAdapter = new SqlDataAdapter(cmd);


                    long[] checkValueKeys = null;
                    // Without KeepSearchResult both tables are emptied. With it, the DtlKey of
                    // every ticked row is saved so the tick can be restored after refilling. For
                    // example, ticked rows with DtlKey 10 and 12 give checkValueKeys of 10 and 12.
                    if (!(criteria.KeepSearchResult))
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else
                    {
                        if ((checkEditColumnName.Length > 0) && (dtMaster.Rows.Count > 0))
                        {
                            // The filter expression is the check column name followed by = true,
                            // so the column must exist in dtMaster and hold booleans.
                            DataRow[] checkedRows = dtMaster.Select(String.Format("{0} = true", checkEditColumnName));
                            checkValueKeys = new long[checkedRows.Length];
                            for (int index = 0; index < checkedRows.Length; index++)
                            {
                                checkValueKeys[index] = CYDETOR.Data.Convert.ToInt64(checkedRows[index]["DtlKey"]);
                            }
                        }
                    }

                    // Once dtMaster has a primary key, Fill merges by DtlKey: returned rows that
                    // already exist are updated instead of added again, so kept results do not
                    // duplicate.
                    sqlAdapter.Fill(dtMaster);

                    // The key is set on DtlKey after the first fill, when the column exists. Later
                    // fills then merge, and Rows.Find below can look rows up by key.
                    if (dtMaster.PrimaryKey.Length == 0)
                    {
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };
                    }

                    // Each saved key is looked up in the refilled table and ticked again. Keys
                    // whose rows are no longer present are skipped.
                    if (checkValueKeys != null)
                    {
                        foreach (long key in checkValueKeys)
                        {
                            DataRow row = dtMaster.Rows.Find(key);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A SqlException is passed to DataError.HandleSqlException. If that call
                    // returns, the exception is rethrown below.
                    if (e is SqlException)
                    {
                        DataError.HandleSqlException((SqlException)e);
                    }

                    // A ConstraintException ends the search without an error, leaving dtMaster in
                    // whatever state the fill reached.
                    if (e is ConstraintException)
                    {
                        return;
                    }

                    throw;
                }
                finally
                {
                    // Runs whether or not the search succeeded. mySqlConnection is always assigned
                    // above, so the null check always passes.
                    if (mySqlConnection != null)
                    {
                        mySqlConnection.Close();
                        mySqlConnection.Dispose();
                    }
                }
            }

            /// <summary>
            /// Basic search. It fills newDS's Master table with only the columns named in the
            /// comma-separated columnName, mapping each name to its source table, plus a fixed set
            /// of lookup columns.
            /// </summary>
            public override void DetailListingBasicSearch(CancelSODetailListingCriteria criteria,
                                            string columnName, DataSet newDS, string chkEditColumnName)
            {
                // Same cache reset and relation clearing as the advanced search, for the same
                // reasons.
                oldDtlKeyList = "";
                if ((newDS.Relations.Contains("MasterDetailRelation") &&
                    newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"])))
                {
                    newDS.Relations.Clear();
                }
                DataTable dtMaster = newDS.Tables["Master"];
                DataTable dtDetail = newDS.Tables["Detail"];

                // The columns after {0} are always selected: DebtorType, AreaCode, XSDTL.DtlKey,
                // ItemGroup, ItemType and BranchName. DtlKey must be present because it later
                // becomes dtMaster's primary key and identifies ticked rows.
                string strQuery = " SELECT {0}, D.DebtorType, D.AreaCode, XSDTL.DtlKey, I.ItemGroup, I.ItemType, Branch.BranchName" +
                                  " FROM XS " +
                                  " INNER JOIN XSDTL On XS.DocKey = XSDTL.DocKey" +
                                  " LEFT OUTER JOIN Debtor D On (XS.DebtorCode = D.AccNo)" +
                                  " LEFT OUTER JOIN Branch On (XS.BranchCode = Branch.BranchCode) AND (XS.DebtorCode = Branch.AccNo)" +
                                  " LEFT OUTER JOIN Item I On (XSDTL.ItemCode = I.ItemCode)" +
                                  " LEFT OUTER JOIN Project On (XSDTL.ProjNo = Project.ProjNo)" +
                                  " LEFT OUTER JOIN Dept On (XSDTL.DeptNo = Dept.DeptNo) " +
                                  " LEFT OUTER JOIN TaxType On (XSDTL.TaxType = TaxType.TaxType)" +
                                  " WHERE {1}";

                // columnName is reused as the accumulator for the SQL select list built from the
                // split names.
                string[] aryColumnName = columnName.Split(',');
                columnName = string.Empty;

                // Names in this list are detail-level columns or computed values. Any name not
                // found here or among the user-defined fields is read from XS.
                string[] notXSColumn = new string[] {"ItemCode", "Location", "DtlDescription", "FurtherDescription", "YourPONo", "YourPODate",
                                 "DeliveryDate", "EstimatedDeliveryDate", "ProjNo","DeptNo" ,"UOM", "Qty", "Rate", 
                                 "SmallestQty", "FOCQty", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate", "DtlTax", 
                                 "SubTotal", "LocalSubTotal", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc" };

                bool isMatchXSColumn = false;
                // Each name is trimmed and mapped to one select item ending in a comma. For
                // example, ProjDesc becomes Project.Description as ProjDesc, Qty becomes
                // XSDTL.Qty, and DocNo (not in the list) becomes XS.DocNo.
                foreach (string strColumn in aryColumnName)
                {
                    string newString = strColumn.Trim();
                    isMatchXSColumn = false;
                    foreach (string matchString in notXSColumn)
                    {
                        if (matchString == newString)
                        {
                            isMatchXSColumn = true;

                            if (matchString == "DtlDescription")
                            {
                                // Replace swaps the whole name for the full expression, so this
                                // line appends the mapped select item. The break stops scanning
                                // notXSColumn after the first match.
                                columnName = columnName + newString.Replace(newString, "XSDTL.Description as " + newString + ",");
                                break;
                            }


                            else if (matchString == "DtlTax")
                            {
                                columnName = columnName + newString.Replace(newString, "XSDTL.Tax as " + newString + ",");
                                break;
                            }
                            else if (matchString == "ProjDesc")
                            {
                                columnName = columnName + newString.Replace(newString, "Project.Description as " + newString + ",");
                                break;
                            }
                            else if (matchString == "DeptDesc")
                            {
                                columnName = columnName + newString.Replace(newString, "Dept.Description as " + newString + ",");
                                break;
                            }
                            else if (matchString == "DtlTotalInTax")
                            {
                                // DtlTotalInTax is computed in SQL as XSDTL.SubTotalExTax plus
                                // XSDTL.Tax, the same expression the advanced search uses.
                                columnName = columnName + newString.Replace(newString, "XSDTL.SubTotalExTax + XSDTL.Tax as " + newString + ",");
                                break;
                            }
                            else if (matchString == "DtlTaxTypeDesc")
                            {
                                columnName = columnName + newString.Replace(newString, "TaxType.Description as " + newString + ",");
                                break;
                            }
                            else
                            {
                                // Any other listed detail name is read directly from XSDTL under
                                // its own name.
                                columnName = columnName + newString.Replace(newString, "XSDTL." + newString + ",");
                                break;
                            }
                        }
                    }
                    //UDF
                    UDFUtil utilXS = new UDFUtil(myDBSetting);
                    // User-defined fields are matched by their prefixed column names (XS plus the
                    // field name, or XSDTL plus the field name), the same naming the advanced
                    // search produces. The field lists are fetched again for each requested name.
                    foreach (UDFColumn column in utilXS.GetUDF("XS"))
                    {
                        if ("XS" + column.FieldName == strColumn.Trim())
                        {
                            columnName = columnName + "XS." + column.FieldName + " AS XS" + column.FieldName + ",";
                            isMatchXSColumn = true;
                            break;
                        }
                    }

                    foreach (UDFColumn column in utilXS.GetUDF("XSDTL"))
                    {
                        if ("XSDTL" + column.FieldName == strColumn.Trim())
                        {
                            columnName = columnName + "XSDTL." + column.FieldName + " AS XSDTL" + column.FieldName + ",";
                            isMatchXSColumn = true;
                            break;
                        }
                    }

                    // A name matched nowhere else is read from XS, except the five names the fixed
                    // part of the query already selects, which would otherwise appear twice.
                    if (!isMatchXSColumn)
                    {
                        if (!(newString == "AreaCode" || newString == "DebtorType" || newString == "ItemGroup" || newString == "ItemType" || newString == "BranchName"))
                        {
                            columnName = columnName + newString.Replace(newString, "XS." + newString + ",");
                        }
                    }
                }

                // Every item was appended with a trailing comma, so the last one is removed before
                // the list fills the {0} slot.
                if (columnName.EndsWith(","))
                {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }
                columnName = columnName.Trim();

                string strSQL = string.Empty;
                SqlConnection mySqlCon = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = mySqlCon;
                    // Builds the WHERE text from the listing criteria's filters and cancelled
                    // option, on the same command that runs the query.
                    string strWhere = GetWhereSQL(criteria, cmd);
                    if (strWhere == string.Empty)
                    {
                        strSQL = string.Format(strQuery, columnName, "(1=1)");
                    }
                    else
                    {
                        strSQL = string.Format(strQuery, columnName, strWhere);
                    }

                    string strAgentNameWhere = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "XS.SalesAgent");
                    if (strAgentNameWhere != string.Empty)
                        strSQL += " AND " + strAgentNameWhere;

                    string strFilteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XS");
                    if (strFilteredByUserSQL.Length > 0)
                        strSQL += " AND " + strFilteredByUserSQL;

                    // Without package detail, both package member rows (PackageDocKey set) and
                    // child rows (ParentDtlKey set) are excluded. With package detail but
                    // ExcludeItemPackageMaster, only rows with a PackageDocKey are excluded.
                    if (!criteria.IncludeItemPackageDetail)
                    {
                        strSQL += " AND XSDTL.PackageDocKey IS NULL AND XSDTL.ParentDtlKey IS NULL";
                    }
                    else if (criteria.ExcludeItemPackageMaster)
                    {
                        strSQL += " AND XSDTL.PackageDocKey IS NULL";
                    }

                    cmd.CommandText = strSQL;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);

                    // Store the checked items values first. Turn the value in array.
                    long[] checkValueKeys = null;
                    // Same keep-or-clear handling of ticked rows as the advanced search, keyed by
                    // DtlKey.
                    if (!(criteria.KeepSearchResult))
                    {
                        dtDetail.Clear();
                        dtMaster.Clear();
                    }
                    else
                    {
                        if ((chkEditColumnName.Length > 0) && (dtMaster.Rows.Count > 0))
                        {
                            DataRow[] checkedRows = dtMaster.Select(String.Format("{0} = true", chkEditColumnName));
                            checkValueKeys = new long[checkedRows.Length];
                            for (int index = 0; index < checkedRows.Length; index++)
                            {
                                checkValueKeys[index] = CYDETOR.Data.Convert.ToInt64(checkedRows[index]["DtlKey"]);
                            }
                        }
                    }

                    // Opened explicitly here. The finally block closes and disposes the connection
                    // on every path.
                    mySqlCon.Open();

                    myDataAdapter.Fill(dtMaster);

                    if (dtMaster.PrimaryKey.Length == 0)
                    {
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };
                    }

                    // Only the grid view is sorted here: by DocNo for the DocNo option and by
                    // DocDate for every other option. The row order in dtMaster itself is
                    // unchanged.
                    if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    {
                        dtMaster.DefaultView.Sort = "DocNo";
                    }
                    else
                    {
                        dtMaster.DefaultView.Sort = "DocDate";
                    }

                    if (checkValueKeys != null)
                    {
                        foreach (long key in checkValueKeys)
                        {
                            DataRow row = dtMaster.Rows.Find(key);
                            if (row != null)
                            {
                                row[chkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    if (e is SqlException)
                    {
                        DataError.HandleSqlException((SqlException)e);
                    }

                    // As in the advanced search, a ConstraintException ends the search without an
                    // error.
                    if (e is ConstraintException)
                    {
                        return;
                    }

                    throw;
                }
                finally
                {
                    mySqlCon.Close();
                    mySqlCon.Dispose();
                }
            }

            /// <summary>
            /// Joins thirteen filters from the listing criteria into one SearchCriteria with
            /// MatchAll set, builds its SQL against cmd, then appends the cancelled-status
            /// condition. Returns an empty string when there are no conditions at all.
            /// </summary>
            protected string GetWhereSQL(CancelSODetailListingCriteria reportingCriteria, SqlCommand cmd)
            {
                string strWhere = "";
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
                criteria.MatchAll = true;
                string tmpString = criteria.BuildSQL(cmd);
                if (tmpString.Length > 0)
                {
                    strWhere = tmpString;
                }

                // UnCancelled adds XS.Cancelled = 'F' and Cancelled adds XS.Cancelled = 'T'. All
                // adds nothing. With no other filters and Cancelled chosen, the result is just the
                // XS.Cancelled = 'T' condition.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {

                    if (strWhere.Length > 0)
                    {
                        strWhere = strWhere + " And XS.Cancelled = 'F' ";
                    }
                    else
                    {
                        strWhere = " XS.Cancelled = 'F' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (strWhere.Length > 0)
                    {
                        strWhere = strWhere + " And XS.Cancelled = 'T' ";
                    }
                    else
                    {
                        strWhere = " XS.Cancelled = 'T' ";
                    }
                }
                return strWhere;
            }

            /// <summary>
            /// Returns a SELECT over XSDTL, aliased A, joined to item, location, project,
            /// department, UOM, location balance and tax type views, plus XSDTL user-defined
            /// columns. It has no WHERE clause, so callers can append one, as
            /// LoadDetailListingReportData does for package masters.
            /// </summary>
            protected string CreateViewCancelSODetailSqlString()
            {
                string strUDFSQLColumns = new UDFUtil(myDBSetting).GetUDFSQLColumns("A", "XSDTL");
                // UnitPriceAfterDiscount divides SubTotal by Qty, falling back to SubTotal when
                // Qty is zero to avoid dividing by zero. SubTotal 90 with Qty 3 gives 30; Qty 0
                // gives 90. SubTotalWithTax treats a null Tax or SubTotal as 0, so SubTotal 50
                // with a null Tax gives 50.
                return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, " +
                    "A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption, " +
                    "CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, " +
                    "J.*, " +
                    "A.Tax, A.LocalTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.CalcByPercent, A.AddToSubTotal, A.FOCQty, A.YourPONo, A.YourPODate, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle, " +
                    "COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, " +
                    "B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty " + strUDFSQLColumns + "" +
                    "FROM XSDTL A " +
                    "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) " +
                    "LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) " +
                    "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) " +
                    "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) " +
                    "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) " +
                    "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) " +
                    "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }
            #endregion
        }
        #endregion
    }
}
