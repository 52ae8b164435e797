/*
 * Builds, caches and outputs the "Request For Quotation Detail Listing" report, and fills the
 * search grids the user picks detail lines from. Create returns the SQL Server subclass, which
 * does the querying. Both search methods fill the dataset's "Master" table with one row per detail
 * line, keyed by DtlKey, and clear the cached key list. Print and preview take the chosen DtlKeys
 * and criteria and reload data only when the keys or an option differ from the last call. Loading
 * runs LoadDetailListingReportData, then PreparingDetailListingReportDataSet, which adds a one-row
 * "Report Option" table before the data reaches ReportTool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    /// <summary>
    /// Holds the report cache shared by print and preview. Its virtual loaders and searches do
    /// nothing in the base class; the nested SQL class overrides them.
    /// </summary>
    public class RequestQuotationDetailListingReport : RequestQuotationCommand
    {
        /// <summary>
        /// Report style name passed to ReportTool on both print and preview, so the same report
        /// layout serves both.
        /// </summary>
        public const string DetailListingReportStyle = "Request For Quotation Detail Listing";
        /// <summary>
        /// Last prepared report data source, reused by print and preview while the key list and
        /// options match the values recorded below.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// DtlKey list that produced oldDataSource. Both search methods reset it to "", so the next
        /// print or preview with a non-empty key list reloads.
        /// </summary>
        protected string oldDtlKeyList = "";
        //Attribute for the comparison of the datasource - start
        protected DetailListingGroupByOption oldGroupBy;
        /// <summary>
        /// Each of these holds the criteria value last used to build oldDataSource. A change in any
        /// one of them forces a reload.
        /// </summary>
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;

        //Attribute for Comparison of the datasource - end

        internal RequestQuotationDetailListingReport(DBSetting dbSetting) : base(dbSetting) { }

        /// <summary>
        /// Factory that picks the implementation by server type. Only DBServerType.SQL is handled.
        /// For any other type, ThrowServerTypeNotSupportedException is called, and null is returned
        /// only if that call comes back.
        /// </summary>
        public static RequestQuotationDetailListingReport Create(DBSetting dbSetting)
        {
            RequestQuotationDetailListingReport retValue = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                retValue = new RequestQuotationDetailListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return retValue;
        }

        /// <summary>
        /// Returns the raw report rows for the given DtlKey list. The base returns null; the SQL
        /// subclass runs the query.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, RequestQuotationDetailReportingCriteria criteria)
        { return null; }

        /// <summary>
        /// Returns sample rows for the report designer. The base returns null.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        { return null; }

        /// <summary>
        /// Fills newDS with detail lines matching the criteria, selecting only the named columns.
        /// The base does nothing.
        /// </summary>
        public virtual void DetailListingBasicSearch(RequestQuotationDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        { }

        /// <summary>
        /// Fills newDS with full detail rows matching advanced criteria. The base does nothing.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(RequestQuotationAdvanceCriteria criteria, DataSet newDS, RequestQuotationReportTypeOption reportTypeOption, string checkEditColumnName)
        { }

        /// <summary>
        /// Prints the report for the chosen detail keys. The data is rebuilt only when the key list
        /// or any cached option differs from the previous call.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, RequestQuotationDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // Key lists are compared case-sensitively. Together with the five option fields, this
            // decides whether the cached data is stale.
            if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0 ||
                    oldGroupBy != criteria.GroupBy ||
                    oldSortBy != criteria.SortBy ||
                    oldShowCriteria != criteria.IsShowCriteria ||
                    oldIncItemPackageDetail != criteria.IncludeItemPackageDetail ||
                    oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                // The data is rebuilt first, and the comparison fields are recorded afterwards. If
                // loading throws, the old values stay, and the next call tries again.
                oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // The two fixed strings are passed to ReportInfo next to the localized title and the
            // criteria text. Preview passes the same strings.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(RequestQuotationString.RequestQuotationDetailListing), "INV_PURCHASE_RQ_DTLLIST_REPORT_PRINT", "INV_PURCHASE_RQ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Sends the cached data source, which is either new or reused, to the printer with the
            // report options set on this command.
            ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, this.myDBSetting, isDefaultReport, ReportOption, reportInfo);
        }

        /// <summary>
        /// Same caching as PrintDetailListingReport, so print and preview share one cache.
        /// Switching between them with unchanged criteria does not query again.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, RequestQuotationDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0 ||
                     oldGroupBy != criteria.GroupBy ||
                     oldSortBy != criteria.SortBy ||
                     oldShowCriteria != criteria.IsShowCriteria ||
                     oldIncItemPackageDetail != criteria.IncludeItemPackageDetail ||
                     oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(RequestQuotationString.RequestQuotationDetailListing), "INV_PURCHASE_RQ_DTLLIST_REPORT_PRINT", "INV_PURCHASE_RQ_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // The extra false argument is specific to PreviewReport; the rest of the call matches
            // the print path.
            ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, this.myDBSetting, isDefaultReport, false, ReportOption, reportInfo);
        }

        /// <summary>
        /// Wraps the loaded rows in a DocumentReportDataSet. It adds a single-row "Report Option"
        /// table describing the criteria, then the default tables. A null criteria is replaced by a
        /// default instance, which is what the designer path relies on.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, RequestQuotationDetailReportingCriteria criteria, string dataName)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet myDocumentDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(this.myDBSetting, dataName, "Request Quotation Master");

            //Move the data table into the report data set
            DataTable dt = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet. It must be removed from the loaded set
            // before being added to the report set.
            dsReportData.Tables.Remove(dt);
            myDocumentDataSet.Tables.Add(dt);

            //Report Option
            DataTable dtReportOption = new DataTable("Report Option");
            // Every option is stored as text, except the two dates, so the report can print them
            // as labels.
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("GroupBy", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            dtReportOption.Columns.Add("FromDate", typeof(DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(DateTime));
            dtReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CreditorFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("AreaFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CancelledStatus", typeof(string));

            // The designer data source passes null, so a default criteria object supplies the
            // option values.
            if (criteria == null) criteria = new RequestQuotationDetailReportingCriteria();

            DataRow optionRow = dtReportOption.NewRow();
            optionRow["Criteria"] = criteria.ReadableText;
            // Stored as "Yes"/"No" text rather than as a boolean.
            optionRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            optionRow["GroupBy"] = criteria.GroupBy;
            optionRow["SortBy"] = criteria.SortBy;
            // Only a range filter carries real bounds. Other filter types report the full DateTime
            // range.
            if (criteria.DateFilter.Type == FilterType.ByRange)
            {
                // A missing or empty From bound means open-ended and becomes DateTime.MinValue. A
                // missing or empty To bound becomes MaxValue in the same way.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    optionRow["FromDate"] = DateTime.MinValue;
                else
                    optionRow["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    optionRow["ToDate"] = DateTime.MaxValue;
                else
                    optionRow["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                // With no range filter, the report shows the widest possible date span.
                optionRow["FromDate"] = DateTime.MinValue;
                optionRow["ToDate"] = DateTime.MaxValue;
            }
            // Each filter contributes its own filter-type text, so the report can show how each
            // dimension was restricted.
            optionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            optionRow["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            optionRow["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            optionRow["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            optionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            optionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            optionRow["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // Any value other than All or Cancelled is reported as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                optionRow["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                optionRow["CancelledStatus"] = "Show Cancelled";
            else
                optionRow["CancelledStatus"] = "Show Uncancelled";

            dtReportOption.Rows.Add(optionRow);

            myDocumentDataSet.Tables.Add(dtReportOption);
            // The option table is added before AddDefaultTables. The report set then holds the
            // data table, "Report Option" and whatever default tables the base adds.
            myDocumentDataSet.AddDefaultTables();

            return myDocumentDataSet;
        }

        /// <summary>
        /// Loads the rows for the selected keys and prepares them under the data name "Request
        /// Quotation Detail Listing". Print and preview call it when the cache is stale.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, RequestQuotationDetailReportingCriteria criteria)
        {
            DataSet dsReorderReportData = this.LoadDetailListingReportData(dtlKeys, criteria);
            return this.PreparingDetailListingReportDataSet(dsReorderReportData, criteria, "Request Quotation Detail Listing");
        }

        /// <summary>
        /// Builds a sample data source for the report designer from up to the first ten documents.
        /// No criteria are passed, so the options come from defaults.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDetailListingReportDesignerData();
            return this.PreparingDetailListingReportDataSet(dsReportData, null, "RequestQuotation Detail Listing");
        }

        /// <summary>
        /// SQL Server implementation. It builds the report query with optional sort and group
        /// columns, and runs the basic and advanced searches that fill the selection grid.
        /// </summary>
        public class RequestQuotationDetailListingReportSQL : RequestQuotationDetailListingReport
        {
            internal RequestQuotationDetailListingReportSQL(DBSetting dbSetting) : base(dbSetting) { }

            /// <summary>
            /// Selects header (A) and detail (B) columns for every DtlKey in the list. It adds a
            /// SortID column and GroupID, GroupIDName, GroupIDDisplay and GroupIDDescription
            /// columns chosen by the criteria. The {0} and {1} placeholders receive these column
            /// fragments.
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, RequestQuotationDetailReportingCriteria criteria)
            {
                string sqlCmd = "";
                // With package details included, B is the subquery from
                // CreateViewRequestQuotationDetailSqlString instead of the
                // vRequestForQuotationDetail view.
                if (criteria.IncludeItemPackageDetail)
                {
                    // Inside this subquery, alias A means RQDTL. The appended "WHERE
                    // A.PackageDocKey IS NULL" therefore keeps only detail lines whose
                    // PackageDocKey is null.
                    String viewSql = CreateViewRequestQuotationDetailSqlString();
                    if (criteria.ExcludeItemPackageMaster)
                        sqlCmd = "Select A.*, B.* {0} {1} From vRequestForQuotation A "
                                + "Inner Join (" + viewSql + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) "
                                + "Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    else
                        sqlCmd = "Select A.*, B.* {0} {1} From vRequestForQuotation A "
                                + "Inner Join (" + viewSql + ") B On (A.DocKey = B.DocKey) "
                                + "Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                }
                else
                {
                    // Without package details, the plain detail view is joined. Only this branch
                    // and the package-master branch leave the rows without an ORDER BY.
                    sqlCmd = "Select A.*, B.* {0} {1} From vRequestForQuotation A "
                                    + "Inner Join vRequestForQuotationDetail B On (A.DocKey = B.DocKey) "
                                    + "Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }
                // Both fragments start with a comma, because they are inserted directly after
                // "A.*, B.*". An empty fragment adds no column.
                string sortSQL = "";
                string groupSQL = "";

                #region "Code for SortByOption"
                // Each sort option exposes one column as SortID. Date uses SQL Server style 112
                // (yyyymmdd), so the text sorts in calendar order. An option not listed leaves
                // sortSQL empty, and no SortID column is produced.
                if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    sortSQL = ",A.DocNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                    sortSQL = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                    sortSQL = ",A.CreditorCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                    sortSQL = ",A.CreditorName AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                    sortSQL = ",A.CreditorType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    sortSQL = ",A.PurchaseAgent AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                    sortSQL = ",A.CreditorAreaCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    sortSQL = ",B.ItemCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    sortSQL = ",B.ItemGroup AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    sortSQL = ",B.ItemType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                    sortSQL = ",B.Location AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    sortSQL = ",B.ProjNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    sortSQL = ",B.DeptNo AS SortID";
                #endregion

                #region "Code for GroupByOption"
                // Each group option produces four columns: the grouping value, a fixed label, the
                // value to display and a description. The report can then group on the same column
                // names whatever the option.
                if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
                    groupSQL = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
                    groupSQL = ",A.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, A.CreditorType AS GroupIDDisplay, A.CreditorTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    groupSQL = ",A.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, A.PurchaseAgent AS GroupIDDisplay, A.PurchaseAgentDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    groupSQL = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    groupSQL = ",A.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.CreditorAreaCode AS GroupIDDisplay, A.CreditorAreaDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    groupSQL = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    groupSQL = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    groupSQL = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                    groupSQL = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                    groupSQL = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                    groupSQL = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                    groupSQL = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                    groupSQL = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                    groupSQL = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                    groupSQL = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                else
                    groupSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                #endregion

                // The header view columns come first, then detail columns, SortID, and the group
                // columns last.
                sqlCmd = string.Format(sqlCmd, sortSQL, groupSQL);
                DataSet dsReportData = new DataSet();
                // The whole key string goes in as the single @DtlKeyList parameter. The LIST
                // function in the query turns it into the rows the In test matches against.
                // Results load into a table named "Master".
                myDBSetting.LoadDataSet(dsReportData, "Master", sqlCmd, false, new SqlParameter("@DtlKeyList", dtlKeys));
                return dsReportData;
            }

            /// <summary>
            /// Builds designer sample data. It reads the package options from static fields on
            /// FormRequestQuotationPrintDetailListing instead of a criteria object.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string sqlCmd = "";
                if (FormRequestQuotationPrintDetailListing.myIncItemPackageDetail)
                {
                    String viewSql = CreateViewRequestQuotationDetailSqlString();
                    // The DocNo filter is part of the join condition, which limits rows to details
                    // of documents whose DocNo is among the ten returned by "Top 10". The branches
                    // match LoadDetailListingReportData.
                    if (FormRequestQuotationPrintDetailListing.myExcItemPackageMaster)
                        sqlCmd = "Select A.*, B.* {0} {1} from vRequestForQuotation A " +
                                    "inner join (" + viewSql + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vRequestForQuotation)";
                    else
                        sqlCmd = "Select A.*, B.* {0} {1} from vRequestForQuotation A " +
                                    "inner join (" + viewSql + ") B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vRequestForQuotation) ORDER BY B.DtlKey";
                }
                else
                {
                    sqlCmd = "Select A.*, B.* {0} {1} from vRequestForQuotation A " +
                                "inner join vRequestForQuotationDetail B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vRequestForQuotation)";
                }
                // The designer always gets date sorting and creditor-code grouping, so SortID and
                // all four group columns exist for layout work.
                string sortSQL = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupSQL = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";

                sqlCmd = string.Format(sqlCmd, sortSQL, groupSQL);
                DataSet dsReportData = new DataSet();
                // No parameters are needed, since this query has no key list.
                myDBSetting.LoadDataSet(dsReportData, "Master", sqlCmd, false);
                return dsReportData;
            }

            /// <summary>
            /// Fills the "Master" table with one row per detail line that matches the advanced
            /// criteria. All RQ and RQDTL columns are included, plus UDF columns. When
            /// KeepSearchResult is set, existing rows and checked marks are kept.
            /// </summary>
            public override void DetailListingAdvanceSearch(RequestQuotationAdvanceCriteria criteria, DataSet newDS, RequestQuotationReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Clearing the cached key list forces the next print or preview to reload.
                oldDtlKeyList = "";
                // Relations are cleared only when "MasterDetailRelation" exists and can be
                // removed. "Master" is then filled with detail-level rows keyed by DtlKey.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }

                DataTable dtHeader = newDS.Tables["Master"];
                DataTable dtDetail = newDS.Tables["Detail"];

                string udfSQL = "";
                UDFUtil mjudfUtility = new UDFUtil(myDBSetting);
                // UDF columns are aliased with an RQ or RQDTL prefix, so a header field and a
                // detail field with the same name stay distinct. For example, a header UDF field X
                // becomes "RQ.X AS RQX".
                foreach (CYDETOR.TelroNex.UDF.UDFColumn c in mjudfUtility.GetUDF("RQ"))
                {
                    udfSQL += " , RQ." + c.FieldName + " AS RQ" + c.FieldName + " ";
                }

                foreach (CYDETOR.TelroNex.UDF.UDFColumn c in mjudfUtility.GetUDF("RQDTL"))
                {
                    udfSQL += " , B." + c.FieldName + " AS RQDTL" + c.FieldName + " ";
                }

                // The connection is never opened here. SqlDataAdapter.Fill opens a closed
                // connection and closes it again. The finally block closes and disposes it either
                // way.
                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);

                // The {0} placeholder receives the criteria's Where text. DtlTotalInTax adds tax
                // to the ex-tax subtotal; for example, 100 plus 6 gives 106.
                string sqlCmd = " Select RQ.*, B.Description AS DtlDescription, B.*, I.ItemType, I.ItemGroup, D.CreditorType, D.AreaCode, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udfSQL +
                                " From RQ " +
                                " Inner Join RQDTL B on RQ.DocKey = B.DocKey " +
                                " Left Outer Join Creditor D On (RQ.CreditorCode = D.AccNo) " +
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

                    // BuildSQL receives the same command the query will run on. An empty result
                    // becomes "(1=1)", so the Where clause stays valid and the later " and "
                    // appends have a left-hand side.
                    string sqlWhere = criteria.BuildSQL(cmd);
                    if (sqlWhere == String.Empty) sqlWhere = "(1=1)";
                    sqlCmd = string.Format(sqlCmd, sqlWhere);

                    // Restricts results to the purchase agents the current user may see. An empty
                    // string means no extra restriction.
                    string ExSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "RQ.PurchaseAgent");
                    if (ExSQL != "")
                        sqlCmd = sqlCmd + " and " + ExSQL;

                    //Add Filter By User
                    string filterByUser= SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RQ");
                    // Adds the per-user ownership filter on RQ only when one exists.
                    if (filterByUser.Length > 0)
                        sqlCmd += " AND " + filterByUser;

                    cmd.CommandText = sqlCmd;
                    // Search queries use the configured search timeout rather than the command
                    // default.
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    da = new SqlDataAdapter(cmd);

                    long[] selectKey = null;
                    // A new search clears both tables. Keeping results instead records the DtlKey
                    // of every checked row first, so the checks can be restored after the fill.
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else
                    {
                        if (checkEditColumnName.Length > 0)
                            if (dtHeader.Rows.Count > 0)
                            {
                                // The check column is named by the caller and filtered as a
                                // boolean. An empty name skips this step, and selectKey stays
                                // null.
                                DataRow[] checkedRows = dtHeader.Select(string.Format("{0} = true", checkEditColumnName));
                                selectKey = new long[checkedRows.Length];
                                for (int i = 0; i < checkedRows.Length; i++)
                                { selectKey[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DtlKey"]); }
                            }
                    }

                    // On the first fill the table has no primary key. From the second fill on,
                    // DtlKey is the key, so rows with a DtlKey already present are matched to the
                    // existing rows instead of being added again.
                    da.Fill(dtHeader);
                    // The key is set only once. Rows.Find below needs it.
                    if (dtHeader.PrimaryKey.Length == 0) dtHeader.PrimaryKey = new DataColumn[] { dtHeader.Columns["DtlKey"] };

                    // Re-checks each remembered row that is still present. Keys no longer in the
                    // table are skipped.
                    if (selectKey != null)
                        foreach (long DtlKey in selectKey)
                        {
                            DataRow row = dtHeader.Rows.Find(DtlKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                }
                catch (Exception w)
                {
                    // SQL errors go to the shared handler first. A ConstraintException is then
                    // swallowed, leaving whatever rows were loaded; every other exception, SQL
                    // errors included, is rethrown.
                    if (w is SqlException)
                    {
                        CYDETOR.Data.DataError.HandleSqlException((SqlException)w);
                    }
                    if (w is ConstraintException)
                    { }
                    else throw;
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }

            /// <summary>
            /// Fills "Master" with detail lines matching the reporting criteria. Only the
            /// comma-separated columns named in columnName are selected, plus a fixed set:
            /// CreditorType, AreaCode, DtlKey, ItemGroup and ItemType. The resulting view is sorted
            /// by the chosen option.
            /// </summary>
            public override void DetailListingBasicSearch(RequestQuotationDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                oldDtlKeyList = "";
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }

                DataTable dtHeader = newDS.Tables["Master"];
                DataTable dtDetail = newDS.Tables["Detail"];
                // The {0} placeholder receives the translated column list; the {1} placeholder
                // receives the Where text. The fixed trailing columns always exist, so the code
                // below never adds them.
                string sqlCmd = " SELECT {0}, D.CreditorType, D.AreaCode, RQDTL.DtlKey, I.ItemGroup, I.ItemType FROM RQ " +
                                " Inner Join RQDTL on RQ.DocKey = RQDTL.DocKey " +
                                " LEFT OUTER JOIN Creditor D " +
                                " ON (RQ.CreditorCode = D.AccNo) " +
                                " Left Outer Join Item I On (RQDTL.ItemCode = I.ItemCode) " +
                                " LEFT OUTER JOIN Project On (RQDTL.ProjNo = Project.ProjNo) " +
                                " LEFT OUTER JOIN Dept On (RQDTL.DeptNo = Dept.DeptNo) " +
                                " LEFT OUTER JOIN TaxType On (RQDTL.TaxType = TaxType.TaxType) " +
                                " WHERE {1}";
                // Each requested name is translated into a SQL select item. Detail names map to
                // RQDTL or a joined table, matching UDF names keep their prefixed alias, and
                // anything else is taken from RQ.
                String[] ch = columnName.Split(',');
                columnName = string.Empty;
                // Known detail-level names. Most map to RQDTL columns of the same name; the
                // renamed ones are handled case by case below.
                string[] dtlItem = { "ItemCode", "Location", "DtlDescription", "FurtherDescription", "DeliveryDate", "EstimatedDeliveryDate", "ProjNo", "DeptNo", "UOM", "Qty", "Rate", "SmallestQty", "TransferedQty", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate", "DtlTax", "SubTotal", "LocalSubTotal", "DtlTransferable", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc" };
                bool findColumn = false;
                foreach (string col in ch)
                {
                    string columnItem = col.Trim();
                    findColumn = false;
                    // CreditorType is skipped, because the fixed list already selects it from
                    // Creditor.
                    if (columnItem != "CreditorType")
                    {
                        foreach (string c in dtlItem)
                        {
                            if (c == columnItem)
                            {
                                findColumn = true;
                                // Replace on the whole item just yields the replacement text. For
                                // example, "DtlDescription" becomes "RQDTL.Description as
                                // DtlDescription,".
                                if (c == "DtlDescription")
                                    columnName += columnItem.Replace(columnItem, "RQDTL.Description as " + columnItem + ",");
                                else if (c == "DtlTax")
                                    columnName += columnItem.Replace(columnItem, "RQDTL.Tax as " + columnItem + ",");
                                else if (c == "DtlTransferable")
                                    columnName += columnItem.Replace(columnItem, "RQDTL.Transferable as " + columnItem + ",");
                                else if (c == "ProjDesc")
                                    columnName += columnItem.Replace(columnItem, "Project.Description as " + columnItem + ",");
                                else if (c == "DeptDesc")
                                    columnName += columnItem.Replace(columnItem, "Dept.Description as " + columnItem + ",");
                                else if (c == "DtlTotalInTax")
                                    columnName += columnItem.Replace(columnItem, "RQDTL.SubTotalExTax + RQDTL.Tax as " + columnItem + ",");
                                else if (c == "DtlTaxTypeDesc")
                                    columnName += columnItem.Replace(columnItem, "TaxType.Description as " + columnItem + ",");
                                else
                                    columnName += columnItem.Replace(columnItem, "RQDTL." + columnItem + ",");
                                break;
                            }
                        }
                        // The UDF lists are checked for every name, including one already matched
                        // above. A match appends the aliased UDF column.
                        CYDETOR.TelroNex.UDF.UDFUtil utlUDF = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                        foreach (CYDETOR.TelroNex.UDF.UDFColumn cUDF in utlUDF.GetUDF("RQ"))
                        {
                            if ("RQ" + cUDF.FieldName == col.Trim())
                            {
                                columnName = columnName + "RQ." + cUDF.FieldName + " AS RQ" + cUDF.FieldName + ",";
                                findColumn = true;
                                break;
                            }
                        }
                        foreach (CYDETOR.TelroNex.UDF.UDFColumn cUDF in utlUDF.GetUDF("RQDTL"))
                        {
                            if ("RQDTL" + cUDF.FieldName == col.Trim())
                            {
                                columnName = columnName + "RQDTL." + cUDF.FieldName + " AS RQDTL" + cUDF.FieldName + ",";
                                findColumn = true;
                                break;
                            }
                        }
                        // An unmatched name is read from RQ, except the three that the fixed list
                        // already selects. For example, "DocNo, DtlDescription, Qty, AreaCode"
                        // becomes "RQ.DocNo,RQDTL.Description as DtlDescription,RQDTL.Qty".
                        if (findColumn == false)
                        {
                            if (columnItem != "AreaCode" && columnItem != "ItemGroup" && columnItem != "ItemType")
                                columnName += columnItem.Replace(columnItem, "RQ." + columnItem + ",");
                        }
                    }
                }
                // Drops the trailing comma left by the last appended item, so the list fits before
                // ", D.CreditorType".
                if (columnName.EndsWith(","))
                {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }
                columnName = columnName.Trim();

                string sqlFinal = string.Empty;
                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;
                    // Filters, date ranges and cancelled status come from GetWhereSQL. An empty
                    // result is replaced with "(1=1)" so the appended " AND " clauses stay valid.
                    string sqlWhere = GetWhereSQL(criteria, cmd);

                    if (sqlWhere == string.Empty)
                        sqlFinal = string.Format(sqlCmd, columnName, "(1=1)");
                    else
                        sqlFinal = string.Format(sqlCmd, columnName, sqlWhere);
                    // Agent and per-user restrictions are appended the same way as in the advanced
                    // search.
                    string sqlexSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd,"RQ.PurchaseAgent");
                    if (sqlexSQL != string.Empty)
                       sqlFinal = sqlFinal + " AND " + sqlexSQL;
                   
                    //Add filter by user
                    string filterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RQ");
                    if (filterByUser.Length > 0)
                        sqlFinal += " AND " + filterByUser;

                    // Without package details, lines belonging to a package or a parent line are
                    // excluded. Excluding only the package master keeps lines whose PackageDocKey
                    // is null.
                    if (!criteria.IncludeItemPackageDetail)
                    {
                        sqlFinal += " AND RQDTL.PackageDocKey IS NULL AND RQDTL.ParentDtlKey IS NULL";
                    }
                    else if (criteria.ExcludeItemPackageMaster)
                        sqlFinal += " AND RQDTL.PackageDocKey IS NULL";

                    cmd.CommandText = sqlFinal;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter adap = new SqlDataAdapter(cmd);
                    long[] selectKey = null;
                    // Same keep-or-clear handling as the advanced search: checked DtlKeys are
                    // remembered before the fill.
                    if (!criteria.KeepSearchResult)
                    {
                        dtDetail.Clear();
                        dtHeader.Clear();
                    }
                    else
                    {
                        if (chkEditColumnName.Length > 0)
                            if (dtHeader.Rows.Count > 0)
                            {
                                DataRow[] checkedRows = dtHeader.Select(string.Format("{0} = true", chkEditColumnName));
                                selectKey = new long[checkedRows.Length];
                                for (int i = 0; i < checkedRows.Length; i++)
                                { selectKey[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DtlKey"]); }
                            }
                    }

                    // Opened explicitly here; the finally block closes it.
                    cn.Open();
                    adap.Fill(dtHeader);
                    // DtlKey becomes the primary key after the first fill, so later fills with
                    // KeepSearchResult match existing rows by DtlKey.
                    if (dtHeader.PrimaryKey.Length == 0) dtHeader.PrimaryKey = new DataColumn[] { dtHeader.Columns["DtlKey"] };

                    //Sorting
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                        dtHeader.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        dtHeader.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                        dtHeader.DefaultView.Sort = "CreditorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                        dtHeader.DefaultView.Sort = "CreditorName";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                        dtHeader.DefaultView.Sort = "CreditorType";
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                        dtHeader.DefaultView.Sort = "PurchaseAgent";
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                        dtHeader.DefaultView.Sort = "AreaCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                        dtHeader.DefaultView.Sort = "ItemCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                        dtHeader.DefaultView.Sort = "ItemGroup";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                        dtHeader.DefaultView.Sort = "ItemType";
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                        dtHeader.DefaultView.Sort = "Location";
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                        dtHeader.DefaultView.Sort = "ProjNo";
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                        dtHeader.DefaultView.Sort = "DeptNo";
                    
                    // Restores the checks recorded before the fill on rows that are still present.
                    if (selectKey != null)
                        foreach (long DtlKey in selectKey)
                        {
                            DataRow row = dtHeader.Rows.Find(DtlKey);
                            if (row != null)
                                row[chkEditColumnName] = true;
                        }
                }
                catch (Exception w)
                {
                    // Same error handling as the advanced search: SQL errors go to the handler, a
                    // ConstraintException is ignored and anything else is rethrown.
                    if (w is SqlException)
                    {
                        CYDETOR.Data.DataError.HandleSqlException((SqlException)w);
                    }
                    if (w is ConstraintException)
                    { }
                    else throw;
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }

            /// <summary>
            /// Combines every filter in the reporting criteria into one Where clause, all of which
            /// must match, and then adds the cancelled-status test. The criteria's filters add
            /// their parameters through cmd.
            /// </summary>
            protected string GetWhereSQL(RequestQuotationDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string WhereClause = "";

                CYDETOR.TelroNex.SearchFilter.SearchCriteria searchCriteria = new SearchCriteria();
                searchCriteria.AddFilter(reportingCriteria.DateFilter);
                searchCriteria.AddFilter(reportingCriteria.AgentFilter);
                searchCriteria.AddFilter(reportingCriteria.CurrencyFilter);
                searchCriteria.AddFilter(reportingCriteria.CreditorFilter);
                searchCriteria.AddFilter(reportingCriteria.DocumentFilter);
                searchCriteria.AddFilter(reportingCriteria.AreaFilter);
                searchCriteria.AddFilter(reportingCriteria.CreditorTypeFilter);
                searchCriteria.AddFilter(reportingCriteria.ItemCodeFilter);
                searchCriteria.AddFilter(reportingCriteria.ItemGroupFilter);
                searchCriteria.AddFilter(reportingCriteria.ItemTypeFilter);
                searchCriteria.AddFilter(reportingCriteria.LocationFilter);
                searchCriteria.AddFilter(reportingCriteria.ProjecNoFilter);
                searchCriteria.AddFilter(reportingCriteria.DeptNoFilter);
                searchCriteria.AddFilter(reportingCriteria.DeliveryDateFilter);

                // With MatchAll set, every filter must match.
                searchCriteria.MatchAll = true;
                string sqlWhere = searchCriteria.BuildSQL(cmd);
                if (sqlWhere.Length > 0)
                    WhereClause = sqlWhere;

                // UnCancelled adds RQ.Cancelled = 'F', and Cancelled adds 'T'. All adds nothing,
                // and an empty result tells the caller to use "(1=1)".
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (WhereClause.Length > 0)
                        WhereClause += " And RQ.Cancelled = 'F' ";
                    else
                        WhereClause = " RQ.Cancelled = 'F' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (WhereClause.Length > 0)
                        WhereClause += " And RQ.Cancelled = 'T' ";
                    else
                        WhereClause = " RQ.Cancelled = 'T' ";
                }
                return WhereClause;
            }

            /// <summary>
            /// Returns a SELECT over RQDTL, aliased A, joined to item, location, project,
            /// department, UOM, balance and tax views. It is used as the B subquery in the report
            /// queries. Callers may append a WHERE on alias A.
            /// </summary>
            protected String CreateViewRequestQuotationDetailSqlString()
            {
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // UnitPriceAfterDiscount divides the subtotal by quantity and guards against zero.
                // For example, a subtotal of 90 over 3 units gives 30, while a quantity of 0
                // returns the subtotal itself.
                string strSql =
                    "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, " +
                    "A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, " +
                    "A.SmallestUnitPrice, A.PrintOut, " +
                    "CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, J.*, " +

                    "A.Tax, A.LocalTax, A.SubTotalExTax, A.SubTotal, A.LocalSubTotal, " +
                    "A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.DeliveryDate, A.EstimatedDeliveryDate, A.Indent, " +
                    "A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, B.*, C.*, D.*, E.*, F.*, " +
                    "G.BalQty AS LocationBalQty, G.BalQty AS BatchBalQty " + udfUtil.GetUDFSQLColumns("A", "RQDTL") +
                    "FROM RQDTL A " +
                        "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) " +
                        "LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) " +
                        "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) " +
                        "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) " +
                        "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) " +
                        "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) " +
                        "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
                // The string has no trailing WHERE, so callers can wrap it in parentheses as-is or
                // append " WHERE A.PackageDocKey IS NULL".
                return strSql;
            }
        }
    }
}
