/*
 * Builds the data for the purchase return detail listing report and runs the grid searches that
 * feed it. Create picks the SQL Server subclass by server type. That subclass supplies the
 * queries. The base class holds the last prepared report data in protected fields and hands it to
 * ReportTool for print or preview. The search methods fill the "Master" table of a caller-owned
 * DataSet with one row per detail line, keyed by DtlKey. They also reset the cached key list, so
 * the next print or preview reloads. Prepared report data is the loaded table plus a one-row
 * "Report Option" table and the default tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;

using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    /// <summary>
    /// Base class holding the report cache and the dataset preparation. Its virtual load and search
    /// members are empty here; the nested SQL class overrides them with real queries.
    /// </summary>
    public class PurchaseReturnDetailListingReport : PurchaseReturnCommand
    {
        /// <summary>
        /// Passed both as the report style to ReportTool and as the data name of the prepared
        /// DocumentReportDataSet, so the layout and the data are looked up under the same name.
        /// </summary>
        public const string DetailListingReportStyle = "Purchase Return Detail Listing";

        #region "Constructor"
        /// <summary>
        /// Internal, so outside code gets instances through Create, which picks the subclass.
        /// </summary>
        internal PurchaseReturnDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Only DBServerType.SQL produces an object. Any other server type goes to
        /// ThrowServerTypeNotSupportedException, and if that call returns, null is returned.
        /// </summary>
        public static PurchaseReturnDetailListingReport Create(DBSetting dbSetting)
        {
            PurchaseReturnDetailListingReport myPRDListRpt = null;

            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    myPRDListRpt = new PurchaseReturnDetailListingReportSQL(dbSetting);
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }

            return myPRDListRpt;
        }
        #endregion

        #region "Print Detail Listing Report"

        /// <summary>
        /// These fields record the options used to build oldDataSource. Print and Preview compare
        /// them with the incoming criteria to decide whether to reload.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        /// <summary>
        /// Starts as DocumentNo. A first request that sorts by document number therefore does not
        /// differ on sort alone; the key list still differs unless it is empty.
        /// </summary>
        protected DetailListingSortByOption oldSortBy = DetailListingSortByOption.DocumentNo;
        protected Boolean oldShowCriteria;
        protected Boolean oldIncItemPackageDetail;
        protected Boolean oldExcItemPackageMaster;

        /// <summary>
        /// Holds the last prepared DocumentReportDataSet once a load has run; it is reused as long
        /// as the keys and tracked options match.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Both search methods set this back to "", so after any new search the next print or
        /// preview compares unequal and reloads, unless the keys are also empty.
        /// </summary>
        protected string oldDtlKeyList = "";

        /// <summary>
        /// Overridden by the SQL subclass. The result's first table must hold the joined header and
        /// detail rows, because PreparingDetailListingReportDataSet takes Tables[0] as the report
        /// master.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, PurchaseReturnDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Overridden to return sample rows for the report designer, shaped like
        /// LoadDetailListingReportData's output.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Hook for the simple search; the SQL subclass fills newDS's "Master" table with the
        /// chosen columns.
        /// </summary>
        public virtual void DetailListingBasicSearch(PurchaseReturnDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// Hook for the advanced search; the SQL subclass fills newDS's "Master" table from
        /// advanced criteria.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(PurchaseReturnAdvanceCriteria criteria, DataSet newDS, PurchaseReturnReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Sends the report to the printer. Data is reloaded only when the key list or one of the
        /// five tracked options differs from the previous call. Otherwise the cached
        /// DocumentReportDataSet is printed again.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, PurchaseReturnDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // The key comparison is case-sensitive and exact, so "1,2" and "1, 2" count as
            // different lists and force a reload. Filters other than the six compared values do
            // not take part in this test.
            if ((string.Compare(oldDtlKeyList, dtlKeys, false) != 0) || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria
                || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                // Loads first and updates the cache fields only afterwards. If the load throws,
                // the old values stay and the next call tries again.
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;

                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // Built on every call, so the title and criteria.ReadableText passed to ReportTool
            // come from the current criteria even when the data is reused.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseReturnString.PurchaseReturnDetailListing), "INV_PURCHASE_PR_DTLLIST_REPORT_PRINT",
                "INV_PURCHASE_PR_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // myDBSetting and ReportOption come from the PurchaseReturnCommand base and are passed
            // through unchanged.
            ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, ReportOption, reportInfo);
        }

        /// <summary>
        /// Same cache test and reload as PrintDetailListingReport; only the final ReportTool call
        /// differs.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, PurchaseReturnDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if ((string.Compare(oldDtlKeyList, dtlKeys, false) != 0) || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria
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

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseReturnString.PurchaseReturnDetailListing), "INV_PURCHASE_PR_DTLLIST_REPORT_PRINT",
                "INV_PURCHASE_PR_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // PreviewReport takes an extra false argument that PrintReport does not.
            ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, ReportOption, reportInfo);
        }

        /// <summary>
        /// Moves the loaded master table into a new DocumentReportDataSet. It then adds a one-row
        /// "Report Option" table describing the criteria, and then the default tables.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, PurchaseReturnDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet myDS = new DocumentReportDataSet(myDBSetting, dataName, "Purchase Return Master");


            DataTable dtMaster = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet, so it must leave dsReportData before
            // myDS.Tables.Add accepts it. Adding it while still attached would throw.
            dsReportData.Tables.Remove(dtMaster);

            myDS.Tables.Add(dtMaster);

            // Add Report Option
            DataTable dtReportOption = new DataTable("Report Option");
            // The column names here are what the report layout binds to for printing the criteria.
            // Renaming one changes what the layout sees.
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


            // The designer path passes null. A default criteria object then supplies every option
            // value, so the row below can be filled without null checks.
            if (criteria == null)
                criteria = new PurchaseReturnDetailReportingCriteria();
            DataRow drReportOption = dtReportOption.NewRow();
            drReportOption["Criteria"] = criteria.ReadableText;
            // Stored as the text "Yes" or "No" rather than a Boolean, matching the string column.
            drReportOption["ShowCriteria"] = (criteria.IsShowCriteria) ? "Yes" : "No";
            drReportOption["GroupBy"] = criteria.GroupBy;
            drReportOption["SortBy"] = criteria.SortBy;
            // For a range filter, an empty bound is widened: a missing From becomes
            // DateTime.MinValue and a missing To becomes DateTime.MaxValue. For example, From set
            // and To blank gives From up to MaxValue.
            if (criteria.DateFilter.Type == FilterType.ByRange)
            {
                // A bound counts as missing when it is null or when its string form is empty;
                // otherwise it is cast to DateTime.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    drReportOption["FromDate"] = DateTime.MinValue;
                else
                    drReportOption["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    drReportOption["ToDate"] = DateTime.MaxValue;
                else
                    drReportOption["ToDate"] = (DateTime)criteria.DateFilter.To;

            }
            else
            {
                // Any non-range date filter is shown as the full span from MinValue to MaxValue.
                drReportOption["FromDate"] = DateTime.MinValue;
                drReportOption["ToDate"] = DateTime.MaxValue;
            }
            // Each filter writes its own summary text through ToFilterTypeString.
            drReportOption["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            drReportOption["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            drReportOption["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            drReportOption["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            drReportOption["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            drReportOption["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            drReportOption["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // All and Cancelled get their own labels. Every other option value is shown as "Show
            // Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                drReportOption["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                drReportOption["CancelledStatus"] = "Show Cancelled";
            else
                drReportOption["CancelledStatus"] = "Show Uncancelled";

            // Exactly one row is added, so the layout can read options from the first row.
            dtReportOption.Rows.Add(drReportOption);
            myDS.Tables.Add(dtReportOption);

            // Called last, after the master and option tables are in place.
            myDS.AddDefaultTables();

            return myDS;
        }

        /// <summary>
        /// Loads through the overridable LoadDetailListingReportData and prepares the result. It
        /// does not read or update the cache fields, so each call queries the database again.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, PurchaseReturnDetailReportingCriteria criteria)
        {
            DataSet myData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(myData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Uses the designer sample data and null criteria, so the option row holds defaults.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet myData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(myData, null, DetailListingReportStyle);
        }

        #endregion

        /// <summary>
        /// SQL Server implementation. It builds T-SQL strings and runs them through myDBSetting or
        /// its own SqlConnection.
        /// </summary>
        public class PurchaseReturnDetailListingReportSQL : PurchaseReturnDetailListingReport
        {
            internal PurchaseReturnDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            protected override System.Data.DataSet LoadDetailListingReportData(string dtlKeys, PurchaseReturnDetailReportingCriteria criteria)
            {
                String Sql = "";

                // With package detail included, B is a derived table built from
                // CreateViewPurchaseReturnDetailSqlString instead of the vPurchaseReturnDetail
                // view.
                if (criteria.IncludeItemPackageDetail == true)
                {
                    String CreateViewRptTable = CreateViewPurchaseReturnDetailSqlString();
                    if (criteria.ExcludeItemPackageMaster == true)
                    {
                        // Inside the derived SQL, A is the detail table PRDTL, so this WHERE keeps
                        // only lines without a PackageDocKey. It is appended to the inner text
                        // before the closing parenthesis.
                        Sql = "Select A.*, B.* {0} {1} From vPurchaseReturn A Inner Join (" +
                              CreateViewRptTable + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        // This variant keeps package lines and is the only one that orders rows by
                        // B.DtlKey.
                        Sql = "Select A.*, B.* {0} {1} From vPurchaseReturn A Inner Join (" +
                              CreateViewRptTable + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    // The plain variant joins the detail view and applies no package filtering.
                    Sql = "Select A.*, B.* {0} {1} From vPurchaseReturn A Inner Join vPurchaseReturnDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                // strSortID stays "" when SortBy matches no branch, and then no SortID column is
                // produced.
                String strSortID = "", strGroupBy = "";

                // SortBy
                if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    strSortID = ",A.DocNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                    strSortID = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                    strSortID = ",A.CreditorCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                    strSortID = ",A.CreditorName AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                    strSortID = ",A.CreditorType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    strSortID = ",A.PurchaseAgent AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                    strSortID = ",A.CreditorAreaCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    strSortID = ",B.ItemCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    strSortID = ",B.ItemGroup AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    strSortID = ",B.ItemType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                    strSortID = ",B.Location AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    strSortID = ",B.ProjNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    strSortID = ",B.DeptNo AS SortID";
                

                // GroupBy
                if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
                {
                    // Each group option adds four columns: GroupID as the grouping key,
                    // GroupIDName as a fixed label, GroupIDDisplay and GroupIDDescription for the
                    // heading. Header columns come from A, item and line columns from B.
                    strGroupBy = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
                {
                    strGroupBy = ",A.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, A.CreditorType AS GroupIDDisplay, A.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                {
                    strGroupBy = ",A.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, A.PurchaseAgent AS GroupIDDisplay, A.PurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                {
                    strGroupBy = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                {
                    strGroupBy = ",A.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.CreditorAreaCode AS GroupIDDisplay, A.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                {
                    // GroupID uses style 23 (yyyy-mm-dd) with dashes replaced, giving yyyy/mm/dd,
                    // which sorts in date order. The display uses style 103 (dd/mm/yyyy) with
                    // slashes removed, giving ddmmyyyy.
                    strGroupBy = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                {
                    // Style 112 cut to 6 characters gives yyyymm as the key, so months sort in
                    // order. The display joins the month name and the four-digit year.
                    strGroupBy = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                {
                    // The first four characters of style 112 are the year, used as key, display
                    // and description.
                    strGroupBy = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                {
                    strGroupBy = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                {
                    strGroupBy = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                {
                    strGroupBy = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                {
                    strGroupBy = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                {
                    strGroupBy = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                {
                    strGroupBy = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                {
                    strGroupBy = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                }
                else
                {
                    // With no grouping, the four group columns still exist as empty strings, so
                    // the layout always finds them.
                    strGroupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }

                // Fills {0} with the sort fragment and {1} with the group fragment. Both start
                // with a comma so they follow "B.*" in the select list.
                Sql = String.Format(Sql, strSortID, strGroupBy);

                DataSet ds = new DataSet();
                // The whole key list travels as one string parameter, and LIST(@DtlKeyList) in the
                // SQL expands it on the server.
                myDBSetting.LoadDataSet(ds, "Master", Sql, false,
                                        new SqlParameter("@DtlKeyList", dtlKeys));
                return ds;
            }

            /// <summary>
            /// Builds designer sample data with no criteria. The package options are read from the
            /// static fields of FormPurchaseReturnPrintDetailListing, so they reflect whatever that
            /// form last set.
            /// </summary>
            protected override System.Data.DataSet LoadDetailListingReportDesignerData()
            {
                String Sql = "";

                if (FormPurchaseReturnPrintDetailListing.myIncItemPackageDetail == true)
                {
                    String CreateViewRptTable = CreateViewPurchaseReturnDetailSqlString();
                    if (FormPurchaseReturnPrintDetailListing.myExcItemPackageMaster == true)
                    {
                        // The sample limit is part of the join condition: only detail rows of
                        // documents whose DocNo is among the TOP 10 from vPurchaseReturn are
                        // joined.
                        Sql = "Select A.*, B.* {0} {1} from vPurchaseReturn A inner join (" +
                              CreateViewRptTable + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vPurchaseReturn)";
                    }
                    else
                    {
                        Sql = "Select A.*, B.* {0} {1} from vPurchaseReturn A inner join (" +
                              CreateViewRptTable + ") B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vPurchaseReturn) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    Sql = "Select A.*, B.* {0} {1} from vPurchaseReturn A inner join vPurchaseReturnDetail B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vPurchaseReturn)";
                }

                // Fixed date sort and creditor grouping, so designer data has populated SortID and
                // group columns.
                String strSortID = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                String strGroupBy = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
                
                Sql = String.Format(Sql, strSortID, strGroupBy);

                DataSet ds = new DataSet();
                // No parameters are needed, since the sample query has no @DtlKeyList.
                myDBSetting.LoadDataSet(ds, "Master", Sql, false);
                return ds;
            }

            /// <summary>
            /// Fills newDS's "Master" table with PR header columns, PRDTL line columns, lookup
            /// descriptions and user-defined fields. Rows are filtered by the advanced criteria
            /// plus agent and user restrictions. Ticked rows are kept when the criteria ask to keep
            /// earlier results.
            /// </summary>
            public override void DetailListingAdvanceSearch(PurchaseReturnAdvanceCriteria criteria, DataSet newDS, PurchaseReturnReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Forces the next print or preview to reload report data.
                oldDtlKeyList = "";
                // Once the named relation exists and can be removed, every relation in newDS is
                // cleared, not only that one.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }

                DataTable dt = newDS.Tables["Master"];
                DataTable dtdetail = newDS.Tables["Detail"];

                String UDFColumns = "";
                //LoadUDFColumn
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // User-defined header fields are aliased with a "PR" prefix and detail fields with
                // "PRDTL". For example, a field named Remark on both tables yields PRRemark and
                // PRDTLRemark, so the names do not collide.
                foreach (UDFColumn aUDFColumn in udfUtil.GetUDF("PR"))
                {
                    UDFColumns = UDFColumns + " , PR." + aUDFColumn.FieldName + " AS PR" + aUDFColumn.FieldName + " ";
                }
                foreach (UDFColumn aUDFColumn in udfUtil.GetUDF("PRDTL"))
                {
                    UDFColumns = UDFColumns + " , B." + aUDFColumn.FieldName + " AS PRDTL" + aUDFColumn.FieldName + " ";
                }
                //LoadUDFColumn

                SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
                // Pulls all PR and PRDTL columns. DtlTotalInTax is computed as SubTotalExTax +
                // Tax, and the detail Description, Tax and tax type description get Dtl-prefixed
                // aliases. {0} receives the WHERE condition.
                String sql = " Select PR.*, B.Description AS DtlDescription, B.*, I.ItemType, I.ItemGroup, D.CreditorType, D.AreaCode, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + UDFColumns +
                             " From PR " +
                             " Inner Join PRDTL B on PR.DocKey = B.DocKey " +
                             " Left Outer Join Creditor D On (PR.CreditorCode = D.AccNo) " +
                             " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " +
                             " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " +
                             " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " +
                             " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " +
                             " Where {0} ";
                try
                {
                    //Create New DataAdapter
                    SqlDataAdapter myAdapter = null;

                    // The command is created before the WHERE text is built, because BuildSQL and
                    // BuildPurchaseAgentSQL are given this command.
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = myConnection;

                    //Search Criteria
                    String strWhere = criteria.BuildSQL(cmd);
                    // "(1=1)" keeps the statement valid when there are no criteria, so the " and "
                    // clauses appended below always follow a condition.
                    if (strWhere == String.Empty)
                    {
                        strWhere = "(1=1)";
                    }
                    sql = String.Format(sql, strWhere);

                    // Adds the user's purchase agent restriction on PR.PurchaseAgent when it
                    // produces any text.
                    String purchaseAgentWhere = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");
                    if (purchaseAgentWhere != string.Empty)
                        sql = sql + " and " + purchaseAgentWhere;

                    // Adds the per-user document filter for PR when it is not empty.
                    string strFilteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PR");
                    if (strFilteredByUserSQL.Length > 0)
                        sql = sql + " AND " + strFilteredByUserSQL;

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    myAdapter = new SqlDataAdapter(cmd);

                    // Holds the DtlKeys of rows ticked in checkEditColumnName. They are captured
                    // before Fill so the ticks can be put back on the refreshed rows.
                    long[] oldEdits = null;
                    // Without KeepSearchResult both tables are emptied, Detail first, and ticks
                    // are not kept. With it, old rows stay and ticked keys are recorded.
                    if (criteria.KeepSearchResult == false)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && dt.Rows.Count > 0)
                    {
                        // Selects rows whose check column is true; the column name is inserted
                        // into the filter expression as given.
                        DataRow[] rows = dt.Select(String.Format("{0} = true", checkEditColumnName));
                        oldEdits = new long[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            oldEdits[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DtlKey"]);
                        }
                    }

                    // SqlDataAdapter opens and closes the connection itself when it is closed.
                    // Once a primary key exists, Fill updates rows with a matching DtlKey instead
                    // of adding duplicates, so kept results merge with the new ones.
                    myAdapter.Fill(dt);

                    // DtlKey becomes the primary key on the first fill. Rows.Find below and the
                    // merge behaviour of later fills depend on it.
                    if (dt.PrimaryKey.Length == 0)
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["DtlKey"] };

                    // Puts the tick back on every remembered DtlKey still in the table; keys no
                    // longer present are skipped.
                    if (oldEdits != null)
                    {
                        foreach (long DocKey in oldEdits)
                        {
                            DataRow row = dt.Rows.Find(DocKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // A SqlException goes to DataError.HandleSqlException first and is then
                    // rethrown by the test below, like any other exception. Only a
                    // ConstraintException is swallowed.
                    if (ex is SqlException)
                    {
                        DataError.HandleSqlException((SqlException)ex);
                    }
                    if (ex is ConstraintException)
                    { }
                    else
                        throw;
                }
                finally
                {
                    // The connection is closed and disposed whether the search succeeds or fails.
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }

            /// <summary>
            /// Selects only the grid columns named in the comma-separated columnName, mapped to SQL
            /// expressions. It filters by GetWhereSQL, user restrictions and the package options,
            /// then sorts the table's default view by SortBy.
            /// </summary>
            public override void DetailListingBasicSearch(PurchaseReturnDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                oldDtlKeyList = "";
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }

                DataTable dt = newDS.Tables["Master"];
                DataTable dtdetail = newDS.Tables["Detail"];

                // {0} receives the built column list and {1} the WHERE condition. DtlKey,
                // CreditorType, AreaCode, ItemGroup and ItemType are always selected, because
                // keys, tick restoring and sorting need them.
                String sql = " SELECT {0}, D.CreditorType, D.AreaCode, PRDTL.DtlKey, I.ItemGroup, I.ItemType FROM PR " +
                             " Inner Join PRDTL on PR.DocKey = PRDTL.DocKey " +
                             " LEFT OUTER JOIN Creditor D ON (PR.CreditorCode = D.AccNo) " +
                             " Left Outer Join Item I On (PRDTL.ItemCode = I.ItemCode) " +
                             " LEFT OUTER JOIN Project On (PRDTL.ProjNo = Project.ProjNo) " +
                             " LEFT OUTER JOIN Dept On (PRDTL.DeptNo = Dept.DeptNo) " +
                             " LEFT OUTER JOIN TaxType On (PRDTL.TaxType = TaxType.TaxType) " +
                             " WHERE {1}";

                // Each entry is trimmed before matching. For example, "DocNo, ItemCode, ProjDesc"
                // becomes "PR.DocNo,PRDTL.ItemCode,Project.Description as ProjDesc" once the
                // trailing comma is removed.
                string[] arrColumn = columnName.Split(',');

                //To Clear the columnName data
                columnName = string.Empty;

                //Available Column Name
                string[] arrAvalibleColumn = new string[] { "ItemCode", "Location", "DtlDescription", "FurtherDescription", "OurPONo", "OurPODate", "ProjNo", "DeptNo", "BatchNo", "SerialNoList",
                        "UOM", "Qty", "Rate", "SmallestQty", "FOCQty", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate", "DtlTax", "SubTotal", "LocalSubTotal", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc" };
                // Records whether the current name was matched by the fixed list or by a
                // user-defined field; unmatched names fall back to a PR column.
                bool flag = false;

                foreach (string itemName in arrColumn)
                {
                    string trimItemName = itemName.Trim();
                    // CreditorType is already selected from the creditor join, so it is skipped
                    // rather than added twice.
                    if (trimItemName == "CreditorType")
                    {
                        continue; // Skip this loop
                    }

                    flag = false;
                    // Detail column names allowed for PRDTL. Names needing a different source or
                    // an expression get their own branch; the rest map to PRDTL.<name>.
                    foreach (string aliasName in arrAvalibleColumn)
                    {
                        if (aliasName == trimItemName)
                        {
                            flag = true;

                            if (aliasName == "DtlDescription")
                            {
                                // Replace on the whole trimmed name returns just the replacement,
                                // so "DtlDescription" becomes "PRDTL.Description as
                                // DtlDescription,".
                                columnName += trimItemName.Replace(trimItemName, "PRDTL.Description as " + trimItemName + ",");
                            }
                            else if (aliasName == "DtlTax")
                            {
                                columnName += trimItemName.Replace(trimItemName, "PRDTL.Tax as " + trimItemName + ",");
                            }
                            else if (aliasName == "DtlTransferable")
                            {
                                columnName += trimItemName.Replace(trimItemName, "PRDTL.Transferable as " + trimItemName + ",");
                            }
                            else if (aliasName == "ProjDesc")
                            {
                                // Project and department descriptions come from the joined Project
                                // and Dept tables, aliased back to the grid name.
                                columnName += trimItemName.Replace(trimItemName, "Project.Description as " + trimItemName + ",");
                            }
                            else if (aliasName == "DeptDesc")
                            {
                                columnName += trimItemName.Replace(trimItemName, "Dept.Description as " + trimItemName + ",");
                            }
                            else if (aliasName == "DtlTotalInTax")
                            {
                                // Computed the same way as in the advanced search: SubTotalExTax +
                                // Tax.
                                columnName += trimItemName.Replace(trimItemName, "PRDTL.SubTotalExTax + PRDTL.Tax as " + trimItemName + ",");
                            }
                            else if (aliasName == "DtlTaxTypeDesc")
                            {
                                columnName += trimItemName.Replace(trimItemName, "TaxType.Description as " + trimItemName + ",");
                            }

                            else
                            {
                                // Any other allowed name is taken directly from PRDTL with its own
                                // name, such as "Qty" giving "PRDTL.Qty,".
                                columnName += trimItemName.Replace(trimItemName, "PRDTL." + trimItemName + ",");
                            }

                            break;
                        }
                    }

                    // The requested name is also checked against user-defined fields, using the
                    // same PR and PRDTL prefixes as the advanced search. A match adds the aliased
                    // column and sets flag.
                    UDFUtil udfUtil = new UDFUtil(myDBSetting);
                    foreach (UDFColumn udfColumn in udfUtil.GetUDF("PR"))
                    {
                        if (("PR" + udfColumn.FieldName) == itemName.Trim())
                        {
                            columnName = columnName + "PR." + udfColumn.FieldName + " AS PR" + udfColumn.FieldName + ",";
                            flag = true;
                            break;
                        }
                    }

                    foreach (UDFColumn udfColumn in udfUtil.GetUDF("PRDTL"))
                    {
                        if (("PRDTL" + udfColumn.FieldName) == itemName.Trim())
                        {
                            columnName = columnName + "PRDTL." + udfColumn.FieldName + " AS PRDTL" + udfColumn.FieldName + ",";
                            flag = true;
                            break;
                        }
                    }

                    // A name matched nowhere is read from PR, except AreaCode, ItemGroup and
                    // ItemType, which the fixed select already supplies. For example, "DocNo"
                    // gives "PR.DocNo,".
                    if ((!flag && trimItemName != "AreaCode") && (!flag && trimItemName != "ItemGroup") && (!flag && trimItemName != "ItemType"))
                    {
                        columnName += trimItemName.Replace(trimItemName, "PR." + trimItemName + ",");
                    }
                }

                // Every appended piece ends with a comma, so only the final one is removed.
                if (columnName.EndsWith(","))
                    columnName = columnName.Remove(columnName.Length - 1, 1);

                columnName = columnName.Trim();

                #region "Search"
                String realSql = string.Empty;
                SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = myConnection;
                    // Gets the AND-joined filter and cancelled conditions; an empty result becomes
                    // "(1=1)" below so later " AND " clauses stay valid.
                    string strSQL = GetWhereSQL(criteria, cmd);
                    if (strSQL == string.Empty)
                    {
                        realSql = string.Format(sql, columnName, "(1=1)");
                    }
                    else
                    {
                        realSql = string.Format(sql, columnName, strSQL);
                    }

                    String purchaseAgentWhere = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");
                    if (purchaseAgentWhere != string.Empty)
                        realSql = realSql + " AND " + purchaseAgentWhere;

                    string strFilteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PR");
                    if (strFilteredByUserSQL.Length > 0)
                        realSql = realSql + " AND " + strFilteredByUserSQL;

                    //Apply the setting - Include item package detail 

                    if (criteria.IncludeItemPackageDetail == false)
                    {
                        // Without package detail, package lines and child lines are removed. With
                        // package detail, only lines with a PackageDocKey are removed, and only
                        // when ExcludeItemPackageMaster is set.
                        realSql = realSql + " AND PRDTL.PackageDocKey IS NULL AND PRDTL.ParentDtlKey IS NULL";
                    }
                    else
                    {
                        if (criteria.ExcludeItemPackageMaster == true)
                        {
                            realSql = realSql + " AND PRDTL.PackageDocKey IS NULL";
                        }
                    }

                    cmd.CommandText = realSql;
                    // The timeout comes from the general setting, the same as in the advanced
                    // search.
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter myAdapter = new SqlDataAdapter(cmd);

                    long[] oldEdits = null;
                    // Same keep-or-clear handling as the advanced search: clear both tables, or
                    // remember the DtlKeys of ticked rows before the refill.
                    if (criteria.KeepSearchResult == false)
                    {
                        dtdetail.Clear();
                        dt.Clear();
                    }
                    else if (chkEditColumnName.Length > 0 && dt.Rows.Count > 0)
                    {
                        DataRow[] rows = dt.Select(String.Format("{0} = true", chkEditColumnName));
                        oldEdits = new long[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            oldEdits[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DtlKey"]);
                        }
                    }

                    // Opened explicitly here, so Fill leaves it open; the finally block closes it.
                    myConnection.Open();
                    myAdapter.Fill(dt);

                    // DtlKey becomes the primary key if none exists. Then DefaultView.Sort is set
                    // from SortBy. Only the view is sorted, and an unmatched option leaves the
                    // view's previous sort in place.
                    if (dt.PrimaryKey.Length == 0)
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["DtlKey"] };

                    //Sorting
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                        dt.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        dt.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                        dt.DefaultView.Sort = "CreditorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                        dt.DefaultView.Sort = "CreditorName";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                        dt.DefaultView.Sort = "CreditorType";
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                        dt.DefaultView.Sort = "PurchaseAgent";
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                        dt.DefaultView.Sort = "AreaCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                        dt.DefaultView.Sort = "ItemCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                        dt.DefaultView.Sort = "ItemGroup";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                        dt.DefaultView.Sort = "ItemType";
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                        dt.DefaultView.Sort = "Location";
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                        dt.DefaultView.Sort = "ProjNo";
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                        dt.DefaultView.Sort = "DeptNo";


                    // Restores ticks on remembered DtlKeys that are still present after the
                    // refill.
                    if (oldEdits != null)
                    {
                        foreach (long DocKey in oldEdits)
                        {
                            DataRow row = dt.Rows.Find(DocKey);
                            if (row != null)
                                row[chkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // Only SqlException is caught here. It is handed to the handler and not
                    // rethrown, so the method returns normally; other exceptions propagate.
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    // Runs on success and failure, releasing the connection opened above.
                    myConnection.Close();
                    myConnection.Dispose();
                }
                #endregion
            }

            /// <summary>
            /// Combines 13 filters from the reporting criteria into one condition and adds a
            /// cancelled-status clause. With no active filter and UnCancelled the result is "
            /// PR.Cancelled = 'F' ". With All and no filter it is "".
            /// </summary>
            protected string GetWhereSQL(PurchaseReturnDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string strWhere = "";

                //Search Criteria
                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(reportingCriteria.DateFilter);
                criteria.AddFilter(reportingCriteria.AgentFilter);
                criteria.AddFilter(reportingCriteria.CurrencyFilter);
                criteria.AddFilter(reportingCriteria.CreditorFilter);
                criteria.AddFilter(reportingCriteria.DocumentFilter);
                criteria.AddFilter(reportingCriteria.AreaFilter);
                criteria.AddFilter(reportingCriteria.CreditorTypeFilter);
                criteria.AddFilter(reportingCriteria.ItemCodeFilter);
                criteria.AddFilter(reportingCriteria.ItemGroupFilter);
                criteria.AddFilter(reportingCriteria.ItemTypeFilter);
                criteria.AddFilter(reportingCriteria.LocationFilter);
                criteria.AddFilter(reportingCriteria.ProjecNoFilter);
                criteria.AddFilter(reportingCriteria.DeptNoFilter);

                // MatchAll joins the filters with AND, so a row must pass every active filter.
                criteria.MatchAll = true;
                // BuildSQL is given the caller's command, the same one that later runs the full
                // statement.
                String strTempWhere = criteria.BuildSQL(cmd);
                if (strTempWhere.Length > 0)
                    strWhere = strTempWhere;

                //Search for cancelled & uncancelled documents
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    // The clause is joined with " And " only when a filter condition already
                    // exists, so the text never starts with a bare And.
                    if (strWhere.Length > 0)
                        strWhere = strWhere + " And PR.Cancelled = 'F' ";
                    else
                        strWhere = " PR.Cancelled = 'F' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    // Cancelled mode selects documents flagged 'T'. The All option adds no clause,
                    // so both states are returned.
                    if (strWhere.Length > 0)
                        strWhere = strWhere + " And PR.Cancelled = 'T' ";
                    else
                        strWhere = " PR.Cancelled = 'T' ";
                }


                // May be empty; the caller replaces an empty result with "(1=1)".
                return strWhere;
            }

            /// <summary>
            /// Returns a SELECT over PRDTL (alias A) joined to item, location, project, department,
            /// UOM, balance, batch and tax type views, for use as derived table B. It ends with no
            /// WHERE, so callers can append " WHERE A.PackageDocKey IS NULL".
            /// </summary>
            protected String CreateViewPurchaseReturnDetailSqlString()
            {
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // User-defined PRDTL columns are taken for alias A and placed before the FROM
                // clause.
                String strUDFColumns = udfUtil.GetUDFSQLColumns("A", "PRDTL");

                // UnitPriceAfterDiscount divides SubTotal by Qty but returns SubTotal when Qty is
                // 0, for example 90 over 3 gives 30. SubTotalWithTax treats null as 0, so a null
                // Tax with SubTotal 50 gives 50. The two BalQty columns are renamed so they do not
                // collide.
                return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption," +
                        " CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, " +
                        "J.*, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotalExTax, A.SubTotal, A.LocalSubTotal, " +
                        "A.CalcByPercent, A.AddToSubTotal, A.FOCQty, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.AccNo, A.YourDONo, A.YourDODate, A.OurPONo, A.OurPODate, " +
                        "A.Indent, A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* " + strUDFColumns +
                        "FROM PRDTL A LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) " +
                        "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) " +
                        "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) " +
                        "LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) " +
                        "LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) " +
                        "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }
        }
    }
}
