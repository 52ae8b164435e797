/*
 * Builds the goods return detail listing report against SQL Server, and fills the grids used to
 * pick detail lines for it. The search methods query goods return headers joined to their detail
 * lines into the caller's Master table, can keep rows the user has ticked, and reset the cached
 * key list. Print and preview take a detail key list and load the matching lines with sort and
 * group columns added. They wrap those lines with a one-row Report Option table and pass the
 * result to ReportTool, reusing the last built data source while the keys and layout options are
 * unchanged. The queries live in a nested subclass that Create returns; the base class holds the
 * caching and the report assembly.
 */
#region Using

using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{

    /// <summary>
    /// Callers get an instance through Create. The loader and search hooks here do nothing until
    /// the SQL subclass overrides them, while the caching, print, preview and report data set
    /// assembly live in this class.
    /// </summary>
    public class GoodsReturnDetailListingReport : GoodsReturnCommand
    {

        /// <summary>
        /// Style name handed to ReportTool for print and preview and used as the data name of the
        /// prepared report data set, so the real data and the designer sample are built under the
        /// same name.
        /// </summary>
        public const string DetailListingReportStyle = "Goods Return Detail Listing";

        #region Constructor

        /// <summary>
        /// Internal, so code outside the assembly has to go through Create to get the
        /// server-specific subclass.
        /// </summary>
        internal GoodsReturnDetailListingReport(CYDETOR.Data.DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        #endregion

        #region Create

        public static GoodsReturnDetailListingReport Create(CYDETOR.Data.DBSetting dbSetting)
        {
            // Stays null unless the server type is SQL. For other types the setting's
            // ThrowServerTypeNotSupportedException is called, and null is returned only if that
            // call returns.
            GoodsReturnDetailListingReport cmd = null;
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                cmd = new GoodsReturnDetailListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return cmd;
        }

        #endregion

        #region DetailListingReport

        /// <summary>
        /// Loader hooks: the base versions return null and the SQL subclass supplies the queries.
        /// Each must return a data set whose first table holds the report rows, because the
        /// preparing step takes Tables[0].
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, GoodsReturnDetailReportingCriteria criteria) { return null; }
        protected virtual DataSet LoadDetailListingReportDesignerData() { return null; }

        /// <summary>
        /// Cache key for the last data source built by print or preview: the group and sort options
        /// plus the three flags that change the query or its layout. Print and preview share these
        /// fields, so a preview followed by a print with the same inputs reuses one load.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria = false;
        protected bool oldIncItemPackageDetail = false;
        protected bool oldExcItemPackageMaster = false;

        /// <summary>
        /// Last prepared data source and the detail key list it was built from. The search methods
        /// set the key list back to an empty string, so a non-empty key list given to the next
        /// print or preview counts as a change.
        /// </summary>
        protected object oldDataSource = new object();
        protected string oldDtlKeyList = "";

        //---------------------------------------------------------------------

        public virtual void DetailListingBasicSearch(GoodsReturnDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        //---------------------------------------------------------------------

        public virtual void DetailListingAdvanceSearch(GoodsReturnAdvanceCriteria criteria, DataSet newDS, GoodsReturnReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        //---------------------------------------------------------------------

        public void PrintDetailListingReport(string dtlKeys, GoodsReturnDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // Reloads only when the key list (compared case-sensitively) or any cached option
            // differs from the previous call. Otherwise the data source from the last print or
            // preview is printed again without querying. The cache fields are written only after
            // the load returns, so a load that throws leaves the previous key list and options in
            // place.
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

            // The report info carries the localized title, the two command name strings as given,
            // and the criteria's readable text.
            ReportInfo repInfo = new ReportInfo(Localization.Localizer.GetString(GoodsReturnString.GoodsReturnDetailListing), "INV_PURCHASE_GT_DTLLIST_REPORT_PRINT", "INV_PURCHASE_GT_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Prints the cached or newly built data source; ReportOption and myDBSetting are
            // inherited from the base command.
            CYDETOR.TelroNex.Report.ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, this.ReportOption, repInfo);
        }

        //---------------------------------------------------------------------

        public void PreviewDetailListingReport(string dtlKeys, GoodsReturnDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // Same reload test as printing. Because both methods write the same cache fields,
            // whichever runs first with a given key list and set of options does the query.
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

            ReportInfo repInfo = new ReportInfo(Localization.Localizer.GetString(GoodsReturnString.GoodsReturnDetailListing), "INV_PURCHASE_GT_DTLLIST_REPORT_PRINT", "INV_PURCHASE_GT_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Unlike printing, the preview call passes an extra false argument to ReportTool ahead
            // of the report option.
            CYDETOR.TelroNex.Report.ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, this.ReportOption, repInfo);
        }

        //---------------------------------------------------------------------

        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, GoodsReturnDetailReportingCriteria criteria, string dataName)
        {
            // The loaded master table is removed from its own data set before it is added here. A
            // DataTable can belong to only one DataSet, and adding it while it is still owned
            // would throw.
            CYDETOR.TelroNex.Report.DocumentReportDataSet dsReport = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, dataName, "Goods Return Master");
            DataTable dtMaster = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtMaster);
            dsReport.Tables.Add(dtMaster);

            // 创建 ReportOption 表
            DataTable dtReportOption = new DataTable("Report Option");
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

            // The designer path passes null criteria, so in that case a fresh default criteria
            // object supplies the option row values.
            if (criteria == null)
            {
                criteria = new GoodsReturnDetailReportingCriteria();
            }
            // Exactly one option row is written. It carries the readable criteria, the group and
            // sort choices, the date bounds and each filter's description for the report layout.
            DataRow dr = dtReportOption.NewRow();
            dr["Criteria"] = criteria.ReadableText;
            dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            dr["GroupBy"] = criteria.GroupBy;
            dr["SortBy"] = criteria.SortBy;
            // Only a by-range date filter yields real bounds. A null or empty end is widened to
            // DateTime.MinValue or DateTime.MaxValue, and any other filter type gets the full
            // MinValue to MaxValue range. For example, a range with a From value and no To stores
            // that From date and DateTime.MaxValue.
            if (criteria.DateFilter.Type == FilterType.ByRange)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                {
                    dr["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    dr["FromDate"] = (DateTime)criteria.DateFilter.From;
                }
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                {
                    dr["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    dr["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else
            {
                dr["FromDate"] = DateTime.MinValue;
                dr["ToDate"] = DateTime.MaxValue;
            }
            dr["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            dr["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            dr["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            dr["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            dr["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            dr["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            dr["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // Any option other than All or Cancelled, UnCancelled included, is shown as
            // uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                dr["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                dr["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                dr["CancelledStatus"] = "Show Uncancelled";
            }

            dtReportOption.Rows.Add(dr);
            dsReport.Tables.Add(dtReportOption);

            // Called last, once the master table and the Report Option table are in the data set.
            dsReport.AddDefaultTables();
            return dsReport;
        }

        //---------------------------------------------------------------------

        public object GetDetailListingReportDataSource(string dtlKeys, GoodsReturnDetailReportingCriteria criteria)
        {
            // Loads the rows for the given detail keys through the overridable loader, then packs
            // them with the criteria into the report data set that print and preview cache.
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        //---------------------------------------------------------------------

        public object GetDetailListingReportDesignerDataSource()
        {
            // Designer variant: sample rows and no criteria, so the option row falls back to
            // default values.
            DataSet dsReportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }

        #endregion

        /// <summary>
        /// SQL Server implementation returned by Create. It is nested in and derived from the
        /// report class, so it works on the shared cache fields and myDBSetting directly.
        /// </summary>
        public class GoodsReturnDetailListingReportSQL : GoodsReturnDetailListingReport
        {

            internal GoodsReturnDetailListingReportSQL(CYDETOR.Data.DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            protected override DataSet LoadDetailListingReportData(string dtlKeys, GoodsReturnDetailReportingCriteria criteria)
            {
                // The query shape follows the package flags. With package details included, the
                // detail side is the subquery from CreateViewGoodsReturnDetailSqlString,
                // optionally limited to lines with a null PackageDocKey; otherwise the plain
                // detail view is joined. In every shape {0} and {1} take the sort and group
                // fragments, and only lines whose DtlKey is in the @DtlKeyList list are kept. Only
                // the branch that includes package details without excluding the master orders by
                // B.DtlKey.
                string sqlCmd = "";
                if (criteria.IncludeItemPackageDetail)
                {
                    string subSqlCmd = CreateViewGoodsReturnDetailSqlString();

                    if (criteria.ExcludeItemPackageMaster)
                    {
                        // The WHERE is appended to the subquery text, so PackageDocKey here is the
                        // detail table's column under the subquery's own alias A, not the outer
                        // header view.
                        sqlCmd = "Select A.*, B.* {0} {1} From vGoodsReturn A Inner Join (" + subSqlCmd + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        sqlCmd = "Select A.*, B.* {0} {1} From vGoodsReturn A Inner Join (" + subSqlCmd + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    sqlCmd = "Select A.*, B.* {0} {1} From vGoodsReturn A Inner Join vGoodsReturnDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                // Each fragment starts with a comma because it is spliced in after B.* in the
                // select list. An empty fragment adds no column.
                string sortCmd = "";
                string groupCmd = "";

                #region Sorting

                // Each sort option maps to a single SortID column. A sort option with no branch
                // here leaves sortCmd empty, and the result then has no SortID column. Date
                // sorting uses style 112, which gives yyyymmdd text that sorts in date order.
                if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                {
                    sortCmd = ",A.DocNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                {
                    sortCmd = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                }
                else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                {
                    sortCmd = ",A.CreditorCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                {
                    sortCmd = ",A.CreditorName AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                {
                    sortCmd = ",A.CreditorType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                {
                    sortCmd = ",A.PurchaseAgent AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                {
                    sortCmd = ",A.CreditorAreaCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                {
                    sortCmd = ",B.ItemCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                {
                    sortCmd = ",B.ItemGroup AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                {
                    sortCmd = ",B.ItemType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                {
                    sortCmd = ",B.Location AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                {
                    sortCmd = ",B.ProjNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                {
                    sortCmd = ",B.DeptNo AS SortID";
                }

                #endregion

                #region Grouping

                // Every grouping adds the same four columns: GroupID, a fixed label in
                // GroupIDName, GroupIDDisplay and GroupIDDescription. The final else fills all
                // four with empty strings, so the report finds these columns even when no grouping
                // is chosen.
                if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
                {
                    groupCmd = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
                {
                    groupCmd = ",A.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, A.CreditorType AS GroupIDDisplay, A.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                {
                    groupCmd = ",A.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, A.PurchaseAgent AS GroupIDDisplay, A.PurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                {
                    groupCmd = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                {
                    groupCmd = ",A.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.CreditorAreaCode AS GroupIDDisplay, A.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                {
                    // GroupID uses style 23 (yyyy-mm-dd) with the dashes turned into slashes, so
                    // it still sorts by date. GroupIDDisplay uses style 103 (dd/mm/yyyy) with the
                    // slashes removed, which gives ddmmyyyy. The description keeps the dd/mm/yyyy
                    // form after 'Group By '.
                    groupCmd = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                {
                    // Month grouping cuts style 112 to six characters, so GroupID is yyyymm and
                    // sorts in calendar order. The display and the description use the month name
                    // from DateName followed by the four-digit year.
                    groupCmd = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                {
                    // Year grouping keeps the first four characters of style 112, the year, for
                    // the ID, the display and the description.
                    groupCmd = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                {
                    groupCmd = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                {
                    groupCmd = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                {
                    groupCmd = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                {
                    groupCmd = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                {
                    groupCmd = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                {
                    groupCmd = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                {
                    groupCmd = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                }
                else
                {
                    groupCmd = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }

                #endregion

                // The sort fragment goes into {0} and the group fragment into {1}, both right
                // after B.* in the select list.
                sqlCmd = string.Format(sqlCmd, sortCmd, groupCmd);

                DataSet dsReportData = new DataSet();

                // The key list travels as one SqlParameter rather than being spliced into the
                // text, and the rows are loaded under the table name Master.
                myDBSetting.LoadDataSet(dsReportData,
                    "Master",
                    sqlCmd,
                    false,
                    new SqlParameter("@DtlKeyList", dtlKeys));

                return dsReportData;
            }

            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string sqlCmd = "";
                // Sample data for the report designer. Because this path receives no criteria, the
                // package flags come from static members of FormGoodsReturnPrintDetailListing.
                if (FormGoodsReturnPrintDetailListing.myIncItemPackageDetail)
                {
                    string subSqlCmd = CreateViewGoodsReturnDetailSqlString();

                    if (FormGoodsReturnPrintDetailListing.myExcItemPackageMaster)
                    {
                        // The sample is limited to detail lines of documents whose DocNo is among
                        // TOP 10 from vGoodsReturn. With no ORDER BY in that subquery, SQL Server
                        // does not fix which ten are taken. The condition sits in the ON clause of
                        // an inner join, which filters the same way a WHERE would.
                        sqlCmd = "Select A.*, B.* {0} {1} from vGoodsReturn A inner join (" + subSqlCmd + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vGoodsReturn)";
                    }
                    else
                    {
                        sqlCmd = "Select A.*, B.* {0} {1} from vGoodsReturn A inner join (" + subSqlCmd + ") B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vGoodsReturn) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    sqlCmd = "Select A.*, B.* {0} {1} from vGoodsReturn A inner join vGoodsReturnDetail B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vGoodsReturn)";
                }

                // A fixed sort by date and a fixed grouping by creditor code, so the designer's
                // sample rows always carry SortID and the four group columns.
                string sortCmd = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupCmd = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";

                sqlCmd = string.Format(sqlCmd, sortCmd, groupCmd);

                DataSet dsReportData = new DataSet();
                myDBSetting.LoadDataSet(dsReportData, "Master", sqlCmd, false);
                return dsReportData;
            }

            public override void DetailListingAdvanceSearch(GoodsReturnAdvanceCriteria criteria, DataSet newDS, GoodsReturnReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                oldDtlKeyList = "";    //促使其下次运行 Data Load
                DataTable dtTemp = newDS.Tables["Master"];  // 旧的 Data Table

                // User-defined field columns for headers (GT) and detail lines (GTDTL). Each is
                // aliased with its table prefix, so fields with the same name on both tables stay
                // apart in the grid.
                string uDFCols = "";
                UDFUtil cmdUDF = new UDFUtil(myDBSetting);

                // A header field named Remark, for example, becomes ' , GT.Remark AS GTRemark '.
                // Detail fields are read through B, the alias the detail table gets in the query
                // below.
                foreach (UDFColumn col in cmdUDF.GetUDF("GT"))
                {
                    uDFCols = uDFCols + " , GT." + col.FieldName + " AS GT"+ col.FieldName+ " ";
                }

                foreach (UDFColumn col in cmdUDF.GetUDF("GTDTL"))
                {
                    uDFCols = uDFCols + " , B." + col.FieldName + " AS GTDTL" + col.FieldName + " ";
                }


                // The connection is not opened here. SqlDataAdapter.Fill opens a closed connection
                // for its call and closes it again, and the finally block closes and disposes it
                // in any case.
                SqlConnection sqlCon = new SqlConnection(myDBSetting.ConnectionString);

                // Headers are inner joined to detail lines, so a header without lines yields no
                // rows. The creditor, item, project, department and tax type lookups are left
                // outer joins, so a missing code gives nulls instead of dropping the line.
                // DtlTotalInTax is SubTotalExTax plus Tax; for example, 100 plus 6 gives 106.
                string sqlCmd =
                    " Select GT.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.CreditorType, D.AreaCode, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, " +
                    "B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + uDFCols +
                    " From GT " +
                    " Inner Join GTDTL B on GT.DocKey = B.DocKey " +
                    " Left Outer Join Creditor D On (GT.CreditorCode = D.AccNo) " +
                    " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " +
                    " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " +
                    " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " +
                    " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " +
                    " Where {0} ";

                try
                {
                    SqlDataAdapter sqlDA = null;
                    SqlCommand sqlSelectCmd = new SqlCommand();
                    sqlSelectCmd.Connection = sqlCon;

                    // The advance criteria build the WHERE text against the command that will run
                    // it. An empty result becomes (1=1), so the agent and access filters below can
                    // always be appended with AND.
                    string sqlWhere = criteria.BuildSQL(sqlSelectCmd);
                    if (sqlWhere == string.Empty)
                        sqlWhere = "(1=1)";
                    sqlCmd = string.Format(sqlCmd, sqlWhere);

                    //---- Filter By User Agent (Purchase Agent) ----
                    string sqlFilterByUserAgent =
                        myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(sqlSelectCmd, "GT.PurchaseAgent");

                    // The purchase agent limit for the current user and the per-user access filter
                    // on GT are ANDed after the criteria, so they only narrow what the criteria
                    // matched.
                    if (sqlFilterByUserAgent != "")
                        sqlCmd = sqlCmd + " and " + sqlFilterByUserAgent;

                    //---- Filter By Current User AccessRight ----
                    string sqlFilterByUserAuthentication = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GT");
                    if (sqlFilterByUserAuthentication.Length > 0)
                        sqlCmd = sqlCmd + " AND " + sqlFilterByUserAuthentication;

                    sqlSelectCmd.CommandText = sqlCmd;
                    // Uses the search timeout from the general settings rather than the command's
                    // default timeout.
                    sqlSelectCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    sqlDA = new SqlDataAdapter(sqlSelectCmd);

                    long[] testCheckedItem = null;
                    // Without KeepSearchResult the table is emptied first. With it, the DtlKeys of
                    // rows ticked in the check column are saved so the ticks can be restored after
                    // the new rows are merged in. Nothing is saved when the column name is empty
                    // or the table has no rows.
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Master"].Clear();
                    }
                    else
                    {
                        if (checkEditColumnName.Length > 0 && dtTemp.Rows.Count > 0)
                        {
                            DataRow[] drArray;
                            // DataTable.Select takes a filter expression, here '<column> = true',
                            // so only the ticked rows come back.
                            drArray = dtTemp.Select(string.Format("{0} = true", checkEditColumnName));
                            testCheckedItem = new long[drArray.Length];
                            for (int i = 0; i < drArray.Length; i++)
                                testCheckedItem[i] = CYDETOR.Data.Convert.ToInt64(drArray[i]["DtlKey"]);
                        }
                    }

                    // Fills the caller's existing Master table. Once that table has a primary key,
                    // rows whose DtlKey is already present are refreshed rather than added a
                    // second time.
                    sqlDA.Fill(dtTemp);

                    // If no primary key is set, DtlKey becomes the key after the first fill.
                    // Rows.Find below needs a primary key and throws without one.
                    if (dtTemp.PrimaryKey.Length == 0)
                        dtTemp.PrimaryKey = new DataColumn[] { dtTemp.Columns["DtlKey"] };

                    // Restores the tick on each saved key that is still in the table. Keys no
                    // longer returned are skipped because Find gives null for them.
                    if (testCheckedItem != null)
                    {
                        foreach (long itemKey in testCheckedItem)
                        {
                            DataRow findRow = dtTemp.Rows.Find(itemKey);
                            if (findRow != null)
                                findRow[checkEditColumnName] = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A SqlException is first passed to HandleSqlException and then rethrown by
                    // the final throw. A ConstraintException ends the method without an error and
                    // leaves any rows already filled. Every other exception is rethrown unchanged.
                    if (e is SqlException)
                        CYDETOR.Data.DataError.HandleSqlException((SqlException)e);

                    if (e is ConstraintException)
                        return;

                    throw;
                }
                finally
                {
                    // Runs whether the search succeeds, returns early or throws, so the connection
                    // never outlives the call.
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }

            public override void DetailListingBasicSearch(GoodsReturnDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                oldDtlKeyList = "";    //促使其下次运行 Data Load
                DataTable dtTemp = newDS.Tables["Master"];  // 旧的 Data Table

                // The fixed columns after {0} are creditor type and area code from the creditor
                // table, DtlKey for keying and ticking, and item group and item type from the item
                // table. {1} takes the WHERE text from GetWhereSQL.
                string sqlFormat =
                    " SELECT {0}, D.CreditorType, D.AreaCode, GTDTL.DtlKey, I.ItemGroup, I.ItemType FROM GT " +
                    " Inner Join GTDTL on GT.DocKey = GTDTL.DocKey " +
                    " LEFT OUTER JOIN Creditor D ON (GT.CreditorCode = D.AccNo) " +
                    " Left Outer Join Item I On (GTDTL.ItemCode = I.ItemCode) " +
                    " LEFT OUTER JOIN Project On (GTDTL.ProjNo = Project.ProjNo) " +
                    " LEFT OUTER JOIN Dept On (GTDTL.DeptNo = Dept.DeptNo) " +
                    " LEFT OUTER JOIN TaxType On (GTDTL.TaxType = TaxType.TaxType) " +
                    " WHERE {1}";

                // Turns the caller's comma-separated column list into a select list. Names in
                // detailField come from GTDTL, a few of them mapped to other expressions. Matching
                // header or detail user-defined fields are taken with their prefix, and anything
                // else is read from GT. Example: 'DocNo, ItemCode, DtlDescription, CreditorType'
                // becomes 'GT.DocNo,GTDTL.ItemCode,GTDTL.Description as DtlDescription' once the
                // trailing comma is removed.
                string[] arrStr = columnName.Split(new char[] { ',' });
                columnName = string.Empty;
                string[] detailField = new string[] { "ItemCode", "Location", "DtlDescription", "FurtherDescription", "OurPONo", "OurPODate", "DeliveryDate", "EstimatedDeliveryDate", "ProjNo", "DeptNo", "UOM", "Qty", "Rate", "SmallestQty", "FOCQty", "BatchNo", "SerialNoList", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate", "DtlTax", "SubTotal", "LocalSubTotal", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc", };
                foreach (string i in arrStr)
                {
                    string xStr = i.Trim();
                    bool isExistField = false;
                    // CreditorType is dropped before any other check, because the fixed part of
                    // the query already selects it from the creditor table.
                    if (xStr == "CreditorType")
                        continue;

                    foreach (string str in detailField)
                    {
                        if (str == xStr)
                        {
                            isExistField = true;
                            // Each mapped name becomes an expression aliased back to the requested
                            // name, so the grid column keeps the name the caller asked for.
                            // Replacing the whole of xStr simply yields the new text.
                            if (str == "DtlDescription")
                            {
                                columnName += xStr.Replace(xStr, "GTDTL.Description as " + xStr + ",");
                                break;
                            }
                            if (str == "DtlTax")
                            {
                                columnName += xStr.Replace(xStr, "GTDTL.Tax as " + xStr + ",");
                                break;
                            }
                            if (str == "DtlTransferable")
                            {
                                columnName += xStr.Replace(xStr, "GTDTL.Transferable as " + xStr + ",");
                                break;
                            }
                            if (str == "ProjDesc")
                            {
                                columnName += xStr.Replace(xStr, "Project.Description as " + xStr + ",");
                                break;
                            }
                            if (str == "DeptDesc")
                            {
                                columnName += xStr.Replace(xStr, "Dept.Description as " + xStr + ",");
                                break;
                            }
                            if (str == "DtlTotalInTax") {
                                columnName += xStr.Replace(xStr, "GTDTL.SubTotalExTax + GTDTL.Tax as " + xStr + ",");
                                break;
                            }
                            if (str == "DtlTaxTypeDesc")
                            {
                                columnName += xStr.Replace(xStr, "TaxType.Description as " + xStr + ",");
                                break;
                            }

                            // Any other listed detail field is read directly from GTDTL under its
                            // own name.
                            columnName += xStr.Replace(xStr, "GTDTL." + xStr + ",");
                            break;
                        }
                    }

                    // User-defined fields are matched by their prefixed name, GT or GTDTL plus the
                    // field name, which are the same aliases the advance search produces.
                    UDFUtil cmdUDF = new UDFUtil(myDBSetting);
                    foreach (UDFColumn col in cmdUDF.GetUDF("GT"))
                    {
                        if ("GT" + col.FieldName == i.Trim())
                        {
                            columnName = columnName + "GT." + col.FieldName + " AS GT" + col.FieldName + ",";
                            isExistField = true;
                            break;
                        }
                    }

                    foreach (UDFColumn col in cmdUDF.GetUDF("GTDTL"))
                    {
                        if ("GTDTL"+ col.FieldName == i.Trim())
                        {
                            columnName = columnName + "GTDTL." + col.FieldName + " AS GTDTL" + col.FieldName + ",";
                            isExistField = true;
                            break;
                        }
                    }

                    // Names that matched nothing above are taken as header columns on GT.
                    // AreaCode, ItemGroup and ItemType are the exceptions, because the fixed part
                    // of the query already selects them.
                    if (!isExistField)
                    {
                        if (!(xStr == "AreaCode" || xStr == "ItemGroup" || xStr == "ItemType"))
                        {
                            columnName += xStr.Replace(xStr, "GT." + xStr + ",");
                        }
                    }
                }

				// Removes the single trailing comma left by the last appended column.
				if (columnName.EndsWith(","))
                    columnName = columnName.Remove(columnName.Length - 1,1);

                columnName = columnName.Trim();
                string sqlCmd = string.Empty;
                SqlConnection sqlCon = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    SqlCommand sqlSelectCmd = new SqlCommand();
                    sqlSelectCmd.Connection = sqlCon;

                    // An empty WHERE from the criteria becomes (1=1), so the agent, access and
                    // package conditions below can be appended with AND.
                    string sqlWhere = this.GetWhereSQL(criteria, sqlSelectCmd);
                    if (sqlWhere == string.Empty)
                        sqlCmd = string.Format(sqlFormat, columnName, "(1=1)");
                    else
                        sqlCmd = string.Format(sqlFormat, columnName, sqlWhere);

                    //---- Filter By User Agent (Purchase Agent) ----
                    string sqlFilterByUserAgent =
                        myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(sqlSelectCmd, "GT.PurchaseAgent");

                    if (sqlFilterByUserAgent != string.Empty)
                        sqlCmd = sqlCmd + " AND " + sqlFilterByUserAgent;

                    //---- Filter By Current User AccessRight ----
                    string sqlFilterByUserAuthentication = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GT");
                    if (sqlFilterByUserAuthentication.Length > 0)
                        sqlCmd = sqlCmd + " AND " + sqlFilterByUserAuthentication;

                    // Package filtering has three cases. With package details excluded, lines that
                    // have a PackageDocKey or a ParentDtlKey are dropped. With details included
                    // but the package master excluded, only lines with a PackageDocKey are
                    // dropped. With both included, no condition is added.
                    if (criteria.IncludeItemPackageDetail == false)
                        sqlCmd += " AND GTDTL.PackageDocKey IS NULL AND GTDTL.ParentDtlKey IS NULL";
                    else if (criteria.ExcludeItemPackageMaster)
                        sqlCmd += " AND GTDTL.PackageDocKey IS NULL";

                    sqlSelectCmd.CommandText = sqlCmd;
                    sqlSelectCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter sqlDA = new SqlDataAdapter(sqlSelectCmd);

                    long[] testCheckedItem = null;
                    // Same tick-keeping logic as the advance search. Without KeepSearchResult the
                    // table is cleared; with it, the DtlKeys of ticked rows are saved so the ticks
                    // can be restored after the fill.
                    if (!criteria.KeepSearchResult)
                    {
                        dtTemp.Clear();
                    }
                    else
                    {
                        if (chkEditColumnName.Length > 0 && dtTemp.Rows.Count > 0)
                        {
                            DataRow[] drArray;
                            drArray = dtTemp.Select(string.Format("{0} = true", chkEditColumnName));
                            testCheckedItem = new long[drArray.Length];
                            for (int i = 0; i < drArray.Length; i++)
                                testCheckedItem[i] = CYDETOR.Data.Convert.ToInt64(drArray[i]["DtlKey"]);
                        }
                    }

                    // Opened explicitly here, so Fill leaves the connection open and the finally
                    // block closes it.
                    sqlCon.Open();
                    sqlDA.Fill(dtTemp);

                    if (dtTemp.PrimaryKey.Length == 0)
                        dtTemp.PrimaryKey = new DataColumn[] { dtTemp.Columns["DtlKey"] };

                    // Sorting is applied to the table's default view rather than in SQL, using the
                    // result column names; area sorting uses AreaCode from the creditor table. A
                    // sort option with no branch leaves the view's existing sort unchanged.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    {
                        dtTemp.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        dtTemp.DefaultView.Sort = "DocDate";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                    {
                        dtTemp.DefaultView.Sort = "CreditorCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                    {
                        dtTemp.DefaultView.Sort = "CreditorName";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                    {
                        dtTemp.DefaultView.Sort = "CreditorType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    {
                        dtTemp.DefaultView.Sort = "PurchaseAgent";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                    {
                        dtTemp.DefaultView.Sort = "AreaCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    {
                        dtTemp.DefaultView.Sort = "ItemCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    {
                        dtTemp.DefaultView.Sort = "ItemGroup";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    {
                        dtTemp.DefaultView.Sort = "ItemType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                    {
                        dtTemp.DefaultView.Sort = "Location";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    {
                        dtTemp.DefaultView.Sort = "ProjNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    {
                        dtTemp.DefaultView.Sort = "DeptNo";
                    }

                    if (testCheckedItem != null)
                    {
                        foreach (long itemKey in testCheckedItem)
                        {
                            DataRow findRow = dtTemp.Rows.Find(itemKey);
                            if (findRow != null)
                                findRow[chkEditColumnName] = true;
                        }
                    }

                }
                catch (SqlException e)
                {
                    // Only SqlException is caught here; it goes to HandleSqlException and is not
                    // rethrown. Any other exception propagates after the finally block has run.
                    CYDETOR.Data.DataError.HandleSqlException(e);
                }
                finally
                {
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }

            protected string GetWhereSQL(GoodsReturnDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                // Joins fourteen criteria filters with MatchAll, so every one of them must hold,
                // then adds the cancelled condition; the All option adds none. With no active
                // filter and UnCancelled the result is ' GT.Cancelled = 'F' '. When nothing
                // applies an empty string is returned, which callers turn into (1=1).
                string sqlWhere = "";
                SearchCriteria searchCriteria = new SearchCriteria();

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

                searchCriteria.MatchAll = true;
                // BuildSQL receives the command that will run the query, the same command the
                // agent filter is later built against.
                string strWhere = searchCriteria.BuildSQL(cmd);

                if (strWhere.Length > 0)
                    sqlWhere = strWhere;

                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (sqlWhere.Length > 0)
                    {
                        sqlWhere += " And GT.Cancelled = 'F' ";
                    }
                    else
                    {
                        sqlWhere = " GT.Cancelled = 'F' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (sqlWhere.Length > 0)
                    {
                        sqlWhere += " And GT.Cancelled = 'T' ";
                    }
                    else
                    {
                        sqlWhere = " GT.Cancelled = 'T' ";
                    }
                }

                return sqlWhere;
            }

            protected string CreateViewGoodsReturnDetailSqlString()
            {
                // Detail-line query text that the report loader uses as a subquery. User-defined
                // detail columns for alias A are spliced in between the select list and FROM. The
                // text ends after the last join with no WHERE, so callers can append one.
                // UnitPriceAfterDiscount is SubTotal divided by Qty, e.g. 90 over 3 gives 30, and
                // falls back to SubTotal when Qty is 0 to avoid dividing by zero. SubTotalWithTax
                // counts a null Tax or SubTotal as 0.
                string strUDF = new UDFUtil(myDBSetting).GetUDFSQLColumns("A", "GTDTL");
                string _itemPackageDtlSql =
@"SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,
J.*, A.Tax, A.LocalTax, A.SubTotalExTax, A.SubTotal, A.LocalSubTotal, A.CalcByPercent, A.AddToSubTotal, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.Indent, A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.*
" + strUDF +
@"FROM GTDTL A LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
                return _itemPackageDtlSql;
            }
        }
    }
}
