/*
 * Builds, caches and prints the data behind the invoice detail listing report, and runs the two
 * searches that fill a caller's detail grid. Create hands back the nested SQL Server subclass,
 * which overrides the virtual loaders and searches. Print and Preview compare the key list and
 * criteria with the values saved in the old* fields. They rebuild the data source only when one of
 * them differs, then pass the cached source to ReportTool. A data source is the loader's first
 * table moved into a DocumentReportDataSet, plus a one-row "Report Option" table. Both searches
 * refill the caller's "Master" table in place and empty oldDtlKeyList, so the next print or
 * preview reloads.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.GL;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.Stock;
    using DetailListingSortByOption = CYDETOR.TelroNex.Invoicing.Sales.DetailListingSortByOption;
    using DetailListingGroupByOption = CYDETOR.TelroNex.Invoicing.Sales.DetailListingGroupByOption;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Report;

    #region InvoiceDetailListingReport
    /// <summary>
    /// Base report object. Its loaders return null and its searches do nothing. A working instance
    /// comes from Create, which builds the SQL Server subclass whose overrides supply the data.
    /// </summary>
    public class InvoiceDetailListingReport : InvoiceCommand {

        /// <summary>
        /// Used twice: as the report style name passed to ReportTool and as the data name of the
        /// DocumentReportDataSet, so both sides of the report see the same name.
        /// </summary>
        public const string DetailListingReportStyle = "Invoice Detail Listing";

        /// <summary>
        /// The old* fields hold the inputs of the last data source build. Print and Preview compare
        /// each one with the new call, and a single difference causes a full reload from the
        /// database.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;
        /// <summary>
        /// Holds the last prepared report data. It starts as a bare placeholder object and is
        /// replaced on the first build, then reused by every later call whose inputs match.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Empty at start and emptied again by both search methods. A key list that differs from it
        /// forces the next print or preview to reload.
        /// </summary>
        protected string oldDtlKeyList = "";

        /// <summary>
        /// Internal, so outside code gets an instance through Create rather than by construction.
        /// </summary>
        internal InvoiceDetailListingReport(DBSetting dbSetting) : base(dbSetting) {
        }

        /// <summary>
        /// Picks the implementation from the server type. For SQL it returns the nested SQL
        /// subclass. For any other type it calls the setting's not-supported helper, and rpt is
        /// still null when that call returns.
        /// </summary>
        public static InvoiceDetailListingReport Create(DBSetting dbSetting) {
            InvoiceDetailListingReport rpt = null;

            if (dbSetting.ServerType == DBServerType.SQL) {
                rpt = new InvoiceDetailListingReportSQL(dbSetting);
            }
            else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            return rpt;
        }

        /// <summary>
        /// The base version returns null. PreparingDetailListingReportDataSet reads Tables[0] from
        /// the result, so an override has to return a data set with the master rows as its first
        /// table.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, InvoiceDetailReportingCriteria criteria) {
            return null;
        }

        /// <summary>
        /// Same contract as LoadDetailListingReportData, but used for the report designer with no
        /// key list or criteria. The base version returns null.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData() {
            return null;
        }

        /// <summary>
        /// Does nothing in the base class. The SQL subclass overrides it to fill newDS from the
        /// reporting criteria and the chosen columns.
        /// </summary>
        public virtual void DetailListingBasicSearch(InvoiceDetailReportingCriteria criteria,
                                                      string columnName,
                                                      DataSet newDS, string chkEditColumnName) {

        }

        /// <summary>
        /// Does nothing in the base class. The SQL subclass overrides it to fill newDS from
        /// advanced criteria; that override does not read reportTypeOption.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(InvoiceAdvanceCriteria criteria,
                                                        DataSet newDS, InvoiceListingReportTypeOption reportTypeOption, string checkEditColumnName) {

        }
        /// <summary>
        /// Sends the report to the printer. If the keys and every tracked criteria value match the
        /// last build, the cached data is reused without a database query.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, InvoiceDetailReportingCriteria criteria, bool isDefaultReport) {
            // Any change in the key text, grouping, sorting, criteria display or either
            // item-package flag counts as a change. The keys are compared as exact, case-sensitive
            // text, so the same keys in another order or spacing still cause a reload.
            if (string.Compare(oldDtlKeyList, dtlKeys) != 0
                    || oldGroupBy != criteria.GroupBy
                    || oldSortBy != criteria.SortBy
                    || oldShowCriteria != criteria.IsShowCriteria
                    || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
                    || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster) {
                // The source is rebuilt first and the saved inputs are updated afterwards. If the
                // build throws, the old values stay as they were and the next call tries again.
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // Report metadata: the localized report title, two fixed identifiers and the
            // criteria's readable text. Print and Preview build it the same way.
            ReportInfo info = new ReportInfo(Localizer.GetString(InvoiceString.InvoiceDetailListing),
            "INV_SALES_IV_DTLLIST_REPORT_PRINT",
            "INV_SALES_IV_DTLLIST_REPORT_EXPORT",
            criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, myDBSetting,
                isDefaultReport, base.ReportOption, info);
        }

        /// <summary>
        /// Same caching steps as PrintDetailListingReport, but it opens a preview. PreviewReport
        /// takes an extra false argument that PrintReport does not have.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, InvoiceDetailReportingCriteria criteria, bool isDefaultReport) {
            if (string.Compare(oldDtlKeyList, dtlKeys) != 0
                    || oldGroupBy != criteria.GroupBy
                    || oldSortBy != criteria.SortBy
                    || oldShowCriteria != criteria.IsShowCriteria
                    || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
                    || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster) {
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            ReportInfo info = new ReportInfo(Localizer.GetString(InvoiceString.InvoiceDetailListing),
            "INV_SALES_IV_DTLLIST_REPORT_PRINT",
            "INV_SALES_IV_DTLLIST_REPORT_EXPORT",
            criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, myDBSetting,
                isDefaultReport, false, base.ReportOption, info);
        }

        #region PreparingDetailListingReportDataSet
        /// <summary>
        /// Turns raw loader output into the report's data set. The first table becomes the master
        /// data, and a one-row "Report Option" table records the criteria for display. criteria may
        /// be null, as on the designer path.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet
           (DataSet dsReportData, InvoiceDetailReportingCriteria criteria, string dataName) {

            DocumentReportDataSet reportDataSet =
                new DocumentReportDataSet(myDBSetting, dataName, "Invoice Master");

            // The master table is taken by position, so a loader must put the invoice detail rows
            // first.
            DataTable masterDataTable = dsReportData.Tables[0];

            // The table must leave its current DataSet before it is added to another, because
            // ADO.NET lets a DataTable belong to only one DataSet and Add would throw otherwise.
            dsReportData.Tables.Remove(masterDataTable);
            reportDataSet.Tables.Add(masterDataTable);

            //Report Option Table
            DataTable reportOptionDataTable = new DataTable("Report Option");

            reportOptionDataTable.Columns.Add("Criteria", typeof(string));
            reportOptionDataTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionDataTable.Columns.Add("GroupBy", typeof(string));
            reportOptionDataTable.Columns.Add("SortBy", typeof(string));
            reportOptionDataTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionDataTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionDataTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOptionDataTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            reportOptionDataTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            reportOptionDataTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            reportOptionDataTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOptionDataTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOptionDataTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            reportOptionDataTable.Columns.Add("CancelledStatus", typeof(string));

            // The designer path passes null. A default criteria object then fills the option row,
            // so the report layout still gets every column.
            if (criteria == null) {
                criteria = new InvoiceDetailReportingCriteria();
            }

            DataRow reportOptionRow = reportOptionDataTable.NewRow();


            reportOptionRow["Criteria"] = criteria.ReadableText;
            reportOptionRow["ShowCriteria"] = (criteria.IsShowCriteria) ? "Yes" : "No";
            reportOptionRow["GroupBy"] = criteria.GroupBy;
            reportOptionRow["SortBy"] = criteria.SortBy;

            // Open range ends become the extreme dates. For example, a range filter with From set
            // and To empty stores From as FromDate and DateTime.MaxValue as ToDate. A filter that
            // is not a range stores MinValue and MaxValue.
            if (criteria.DateFilter.Type == FilterType.Range) {
                // The null check comes first, so ToString is called only on a value that exists.
                // An empty text value counts as missing.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0) {
                    reportOptionRow["FromDate"] = DateTime.MinValue;
                }
                else {
                    // The cast assumes a filled From holds a DateTime. Any other type makes the
                    // cast throw InvalidCastException.
                    reportOptionRow["FromDate"] = (DateTime)criteria.DateFilter.From;
                }
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0) {
                    reportOptionRow["ToDate"] = DateTime.MaxValue;
                }
                else {
                    reportOptionRow["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else {
                reportOptionRow["FromDate"] = DateTime.MinValue;
                reportOptionRow["ToDate"] = DateTime.MaxValue;
            }

            // Each filter writes its own type text into its column. SalesLocationFilter is read
            // here for display only; it is not one of the filters GetWhereSQL adds.
            reportOptionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();

            reportOptionRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            reportOptionRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            reportOptionRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            reportOptionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            reportOptionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            reportOptionRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // Three-way mapping: All becomes "Show All", Cancelled becomes "Show Cancelled", and
            // any other option falls through to "Show Uncancelled".
            if (criteria.CancelledDocumentOption == CancelledDocumentOption.All) {
                reportOptionRow["CancelledStatus"] = "Show All";
            }
            else if (criteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled) {
                reportOptionRow["CancelledStatus"] = "Show Cancelled";
            }
            else {
                reportOptionRow["CancelledStatus"] = "Show Uncancelled";
            }

            reportOptionDataTable.Rows.Add(reportOptionRow);

            reportDataSet.Tables.Add(reportOptionDataTable);

            // Extract DefaultTables & Preference to XtraReportDataSet
            reportDataSet.AddDefaultTables();

            return reportDataSet;

        }
        #endregion

        /// <summary>
        /// Used by Print and Preview whenever the cached inputs differ. It loads rows for the given
        /// detail keys and wraps them with the criteria. The result is typed as object because
        /// ReportTool takes it in that form.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, InvoiceDetailReportingCriteria criteria) {
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);

            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Designer data: sample rows from the designer loader, prepared with null criteria, so the
        /// option row holds the default criteria values.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource() {
            DataSet dsReportData = LoadDetailListingReportDesignerData();

            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }

        #region InvoiceDetailListingReportSQL

        /// <summary>
        /// SQL Server implementation. It builds T-SQL text and runs it through myDBSetting, or
        /// through its own SqlConnection in the searches.
        /// </summary>
        public class InvoiceDetailListingReportSQL : InvoiceDetailListingReport {
            internal InvoiceDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting) {
            }

            protected override DataSet LoadDetailListingReportData(string dtlKeys, InvoiceDetailReportingCriteria criteria) {

                string sql = "";
                // With package detail included, the detail side is the inline view from
                // CreateViewInvoiceDetailSqlString. When masters are excluded, that view is cut to
                // rows whose IVDTL PackageDocKey is null. Inside the subquery A is the IVDTL
                // alias, not vInvoice. Of the three shapes, only the one without the exclusion has
                // an ORDER BY.
                if (criteria.IncludeItemPackageDetail) {
                    string viewInvoiceSql = CreateViewInvoiceDetailSqlString();

                    if (criteria.ExcludeItemPackageMaster) {
                        sql = "Select A.*, B.* {0} {1} From vInvoice A" +
                                " Inner Join (" + viewInvoiceSql + " WHERE A.PackageDocKey IS NULL) B" +
                                " On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else {
                        sql = "Select A.*, B.* {0} {1} From vInvoice A" +
                               " Inner Join (" + viewInvoiceSql + ") B" +
                               " On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else {
                    // Without package detail, the stored vInvoiceDetail view is joined directly.
                    sql = "Select A.*, B.* {0} {1} From vInvoice A" +
                                " Inner Join vInvoiceDetail B" +
                                " On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                string sortSql = "";
                string groupSql = "";

                // Adds a SortID column for the report to sort on. Date uses style 112, which gives
                // yyyymmdd, so plain text order matches date order. If no option matches, sortSql
                // stays empty and no SortID column is selected.
                if (criteria.SortBy == DetailListingSortByOption.Number) {
                    sortSql = ",A.DocNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Date) {
                    sortSql = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode) {
                    sortSql = ",A.DebtorCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName) {
                    sortSql = ",A.DebtorName AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DebtorType) {
                    sortSql = ",A.DebtorType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Agent) {
                    sortSql = ",A.SalesAgent AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Area) {
                    sortSql = ",A.DebtorAreaCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode) {
                    sortSql = ",B.ItemCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup) {
                    sortSql = ",B.ItemGroup AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemType) {
                    sortSql = ",B.ItemType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Location) {
                    sortSql = ",B.Location AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo) {
                    sortSql = ",B.ProjNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo) {
                    sortSql = ",B.DeptNo AS SortID";
                }

                // Every branch adds the same four columns: GroupID, GroupIDName, GroupIDDisplay
                // and GroupIDDescription. The last else fills them with empty strings, so the
                // report always finds them, with all rows in one group.
                if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode) {
                    groupSql = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType) {
                    groupSql = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent) {
                    groupSql = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency) {
                    groupSql = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Area) {
                    groupSql = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Date) {
                    // GroupID uses style 23 (yyyy-mm-dd) with the dashes changed to slashes, so it
                    // sorts as yyyy/mm/dd. GroupIDDisplay uses style 103 (dd/mm/yyyy) with the
                    // slashes removed, giving ddmmyyyy.
                    groupSql = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Month) {
                    // Cutting style 112 to six characters gives yyyymm as the month key. The
                    // display shows the month name followed by the four-digit year.
                    groupSql = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Year) {
                    // Cutting style 112 to four characters leaves just the year, used as key,
                    // display and description.
                    groupSql = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode) {
                    groupSql = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup) {
                    groupSql = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType) {
                    groupSql = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Location) {
                    groupSql = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo) {
                    groupSql = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo) {
                    groupSql = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType) {
                    groupSql = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                }
                else {
                    groupSql = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }

                // Format replaces only {0} and {1}. Any other brace in the built text, including
                // the view SQL, would make Format throw a FormatException.
                sql = String.Format(sql, sortSql, groupSql);

                DataSet originalDS = new DataSet();
                // The key list goes in as a parameter rather than as text in the SQL. The rows
                // land in a table named "Master", which becomes Tables[0] for the preparing step.
                myDBSetting.LoadDataSet(originalDS, "Master", sql, false, new SqlParameter("@DtlKeyList", dtlKeys));

                return originalDS;
            }

            #region LoadIVDesignerTable
            /// <summary>
            /// Sample data for the report designer: the first 100 rows, a fixed date sort and a
            /// fixed debtor-code grouping. The package choice comes from static fields of
            /// FormInvoicePrintDetailListing, not from criteria.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData() {
                string sql = "";
                if (FormInvoicePrintDetailListing.incItemPackageDetail) {
                    string viewInvoiceSql = CreateViewInvoiceDetailSqlString();
                    if (FormInvoicePrintDetailListing.excItemPackageMaster) {
                        sql = "Select TOP 100 A.*, B.* {0} {1} from vInvoice A inner join (" + viewInvoiceSql + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
                    }
                    else {
                        sql = "Select TOP 100 A.*, B.* {0} {1} from vInvoice A inner join (" + viewInvoiceSql + ") B on (A.DocKey = B.DocKey) ORDER BY B.DtlKey";
                    }
                }
                else {
                    sql = "Select TOP 100 A.*, B.* {0} {1} from vInvoice A inner join vInvoiceDetail B on (A.DocKey = B.DocKey)";
                }
                string sortSql = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupSql = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";

                sql = String.Format(sql, sortSql, groupSql);

                DataSet originalDS = new DataSet();
                myDBSetting.LoadDataSet(originalDS, "Master", sql, false);

                return originalDS;
            }
            #endregion

            #region DetailListingAdvanceSearch
            /// <summary>
            /// Fills newDS's "Master" table with invoice detail rows that match the advanced
            /// criteria. It can keep existing rows and re-tick the rows the user had checked.
            /// reportTypeOption is not read.
            /// </summary>
            public override void DetailListingAdvanceSearch(InvoiceAdvanceCriteria criteria,
                               DataSet newDS, InvoiceListingReportTypeOption reportTypeOption, string checkEditColumnName) {
                // Emptying the saved key list makes the next print or preview reload, whatever
                // keys it is given.
                oldDtlKeyList = "";

                // When MasterDetailRelation exists and can be removed, every relation in newDS is
                // cleared, not just that one, before the tables are cleared or refilled.
                if ((newDS.Relations.Contains("MasterDetailRelation")) &&
                     (newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"])))
                    newDS.Relations.Clear();

                #region get IV
                DataTable masterTable = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];

                #region UDF
                // User-defined fields become aliased columns. For an IV field named Remark, " ,
                // IV.Remark AS IVRemark " is added, and detail fields get the IVDTL prefix. The
                // basic search matches column names in this same form.
                string iVUDF = "";
                string iVDTLUDF = "";
                UDFUtil utilUDF = new UDFUtil(myDBSetting);
                foreach (UDFColumn data in utilUDF.GetUDF("IV")) {
                    iVUDF = iVUDF + " , " + "IV" + "." + data.FieldName + " AS " + "IV" + data.FieldName + " ";
                }

                foreach (UDFColumn data in utilUDF.GetUDF("IVDTL")) {
                    iVDTLUDF = iVDTLUDF + " , " + "B" + "." + data.FieldName + " AS " + "IVDTL" + data.FieldName + " ";
                }
                #endregion

                // The connection is never opened here. SqlDataAdapter.Fill opens a closed
                // connection and closes it again itself, and the finally block disposes it.
                SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);

                // The header and detail tables are joined along with the debtor, branch, item,
                // project, department and tax-type lookups. DtlTotalInTax is the detail's
                // SubTotalExTax plus Tax. {0} takes the criteria condition.
                string sql = " Select IV.*, B.Description AS DtlDescription, B.*, I.ItemGroup" +
                             ", I.ItemType, D.DebtorType, D.AreaCode, Branch.BranchName" +
                             ", Project.Description AS ProjDesc, Dept.Description AS DeptDesc" +
                             ", B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax" +
                             ", TaxType.Description AS DtlTaxTypeDesc " + iVUDF + iVDTLUDF + 
                             " From IV " +
                            " Inner Join IVDTL B on IV.DocKey = B.DocKey " +
                            " Left Outer Join Debtor D On (IV.DebtorCode = D.AccNo) " +
                            " Left Outer Join Branch On (IV.BranchCode = Branch.BranchCode) AND (IV.DebtorCode = Branch.AccNo)" +
                            " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " +
                            " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " +
                            " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " +
                            " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " +
                            " Where {0} ";

                try {
                    SqlDataAdapter da = null;
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = con;

                    // BuildSQL also adds its parameters to cmd, so the same command has to run the
                    // query. An empty condition becomes (1=1), which keeps the WHERE clause and
                    // the appended "and" clauses valid.
                    string cond = criteria.BuildSQL(cmd);
                    if (cond == String.Empty) {
                        cond = "(1=1)";
                    }
                    sql = String.Format(sql, cond);

                    /* User Agent Authentication */
                    string userCond = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IV.SalesAgent");
                    if (userCond != string.Empty)
                        sql += " and " + userCond;
                    string sql2 = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "IV");
                    if (sql2.Length > 0) {
                        sql += " AND " + sql2;
                    }
                    cmd.CommandText = sql;
                    da = new SqlDataAdapter(cmd);

                    // Without KeepSearchResult both tables are emptied. With it, the DtlKey of
                    // every row ticked in checkEditColumnName is saved before Fill, so the ticks
                    // can be restored afterwards.
                    long[] checkedDtlKeyList = null;
                    //If keep result is specified, get the key of all checked row, and reload it back
                    if (criteria.KeepSearchResult == false) {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && masterTable.Rows.Count > 0) {
                        // Select with "column = true" returns only ticked rows. Rows whose flag is
                        // null or false are left out.
                        DataRow[] checkedRows = masterTable.Select(string.Format("{0} = true", checkEditColumnName));

                        checkedDtlKeyList = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++) {
                            checkedDtlKeyList[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DtlKey"]);
                        }
                    }

                    // When the table has a primary key, Fill updates rows with matching keys
                    // instead of adding duplicates. Kept results and new hits therefore merge by
                    // DtlKey.
                    da.Fill(masterTable);

                    // Set after the first fill, once the DtlKey column exists. Rows.Find below
                    // depends on it, and so does the key-based merge of later fills.
                    if (masterTable.PrimaryKey.Length == 0) {
                        masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DtlKey"] };
                    }

                    //Reload checked row
                    if (checkedDtlKeyList != null) {
                        // Keys that are no longer in the refilled table are skipped, so only rows
                        // still present get ticked again.
                        foreach (long dtlKey in checkedDtlKeyList) {
                            DataRow row = masterTable.Rows.Find(dtlKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }

                }
                catch (Exception ex) {
                    // A SqlException goes to DataError.HandleSqlException first. A
                    // ConstraintException ends the search quietly with whatever the table holds.
                    // Any other exception, including a SqlException once the handler returns, is
                    // rethrown.
                    if (ex is SqlException)
                        DataError.HandleSqlException((SqlException)ex);

                    if (ex is ConstraintException) {
                        return;
                    }

                    throw;
                }
                finally {
                    if (con != null) {
                        con.Close();
                        con.Dispose();
                    }
                }
                #endregion
            }

            #endregion

            #region DetailListingBasicSearch
            /// <summary>
            /// Fills newDS's "Master" table with invoice detail rows for the basic reporting
            /// criteria. It selects only the columns named in the comma-separated columnName, each
            /// mapped to its source table, and applies the sort to the table's default view.
            /// </summary>
            public override void DetailListingBasicSearch(InvoiceDetailReportingCriteria criteria,
                                                          string columnName,
                                                          DataSet newDS, string chkEditColumnName) {
                // Emptying the saved key list makes the next print or preview reload.
                oldDtlKeyList = "";

                if ((newDS.Relations.Contains("MasterDetailRelation")) &&
                     (newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"])))
                    newDS.Relations.Clear();

                #region get IVDTL
                // {0} receives the mapped user columns and {1} the WHERE condition. IVDTL.DtlKey
                // is always selected, because the primary key and the tick restore need it.
                string sql = " SELECT {0}, IV.ShipVia, IV.ShipInfo, IV.MemberNo, D.DebtorType, D.AreaCode, IVDTL.DtlKey" +
                             ", I.ItemGroup, I.ItemType, E.Name, Branch.BranchName FROM IV " +
                            " INNER JOIN IVDTL ON IV.DocKey = IVDTL.DocKey " +
                            " LEFT OUTER JOIN Debtor D ON (IV.DebtorCode = D.AccNo) " +
                            " LEFT OUTER JOIN Branch ON (IV.BranchCode = Branch.BranchCode) AND (IV.DebtorCode = Branch.AccNo)" +
                            " LEFT OUTER JOIN Item I ON (IVDTL.ItemCode = I.ItemCode) " +
                            " LEFT OUTER JOIN Member E ON (IV.MemberNo = E.MemberNo)" +
                            " LEFT OUTER JOIN Project On (IVDTL.ProjNo = Project.ProjNo)" +
                            " LEFT OUTER JOIN Dept On (IVDTL.DeptNo = Dept.DeptNo) " +
                            " LEFT OUTER JOIN TaxType On (IVDTL.TaxType = TaxType.TaxType) " +
                            " WHERE {1}";

                DataTable masterTable = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];

                // Each name is trimmed and mapped. For example, "DocNo, DtlDescription" becomes
                // "IV.DocNo,IVDTL.Description as DtlDescription" once the trailing comma is
                // removed. Each empty entry, including one from an empty columnName, reaches the
                // final Replace with an empty search string, and that throws ArgumentException.
                string[] tempArray = columnName.Split(',');
                columnName = string.Empty;

                // Names served from IVDTL or its joins. Seven of them are renamed columns or
                // expressions and are mapped one by one below. Every other name here is read
                // straight from IVDTL.
                string[] detailsArray = new string[] {"ItemCode", "Location", "DtlDescription", "FurtherDescription", "YourPONo", "YourPODate",
                        "DeliveryDate", "EstimatedDeliveryDate", "ProjNo", "DeptNo", "UOM", "Qty", "Rate", "SmallestQty", "TransferedQty", "FOCQty",
                        "BatchNo", "SerialNoList", "FOCTransferedQty", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate",
                        "DtlTax", "SubTotal", "LocalSubTotal", "DtlTransferable", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax",
                        "DtlTaxTypeDesc"};

                // stop marks a name already mapped as a detail or UDF column, so it does not also
                // get the IV. prefix.
                bool stop = false;
                foreach (string selectedName in tempArray) {
                    string temp = selectedName.Trim();
                    stop = false;
                    foreach (string detailName in detailsArray) {
                        if (detailName == temp) {
                            stop = true;
                            if (detailName == "DtlDescription") {
                                // Replace with the whole name as the search text just yields the
                                // replacement, so each branch appends one aliased column and a
                                // comma.
                                columnName = columnName + temp.Replace(temp, "IVDTL.Description as " + temp + ",");
                                break;
                            }
                            else if (detailName == "DtlTax") {
                                columnName = columnName + temp.Replace(temp, "IVDTL.Tax as " + temp + ",");
                                break;
                            }
                            else if (detailName == "DtlTransferable") {
                                columnName = columnName + temp.Replace(temp, "IVDTL.Transferable as " + temp + ",");
                                break;
                            }
                            else if (detailName == "ProjDesc") {
                                columnName = columnName + temp.Replace(temp, "Project.Description as " + temp + ",");
                                break;
                            }
                            else if (detailName == "DeptDesc") {
                                columnName = columnName + temp.Replace(temp, "Dept.Description as " + temp + ",");
                                break;
                            }
                            else if (detailName == "DtlTotalInTax") {
                                columnName = columnName + temp.Replace(temp, "IVDTL.SubTotalExTax + IVDTL.Tax as " + temp + ",");
                                break;
                            }
                            else if (detailName == "DtlTaxTypeDesc") {
                                columnName = columnName + temp.Replace(temp, "TaxType.Description as " + temp + ",");
                                break;
                            }
                            else {
                                columnName = columnName + temp.Replace(temp, "IVDTL." + temp + ",");
                                break;
                            }
                        }
                    }

                    // A name matches a user-defined field when it equals the prefixed field name,
                    // such as IVRemark for field Remark. The UDF lists are fetched again for each
                    // selected name.
                    UDFUtil utilUDF = new UDFUtil(myDBSetting);
                    foreach (UDFColumn data in utilUDF.GetUDF("IV")) {
                        if (("IV" + data.FieldName) == selectedName.Trim()) {
                            columnName = columnName + "IV" + "." + data.FieldName + " AS " + "IV" + data.FieldName + ",";
                            stop = true;
                            break;
                        }
                    }

                    foreach (UDFColumn data in utilUDF.GetUDF("IVDTL")) {
                        if (("IVDTL" + data.FieldName) == selectedName.Trim()) {
                            columnName = columnName + "IVDTL" + "." + data.FieldName + " AS " + "IVDTL" + data.FieldName + ",";
                            stop = true;
                            break;
                        }
                    }
                    // Any name not matched above is read from IV. The six names excluded here
                    // already come from the fixed select list, so adding them again is avoided.
                    if (!stop && temp != "AreaCode" && temp != "DebtorType" && temp != "ItemGroup" && temp != "ItemType" && temp != "Name" && temp != "BranchName")
                        columnName = columnName + temp.Replace(temp, "IV." + temp + ",");
                }

                // Removes the comma left by the last mapped column, since each branch appends one.
                if (columnName.EndsWith(",")) {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }

                columnName = columnName.Trim();

                string cmdStr = string.Empty;

                SqlConnection con2 = new SqlConnection(myDBSetting.ConnectionString);
                try {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = con2;

                    // The condition and its parameters are built on the same cmd that runs the
                    // query. An empty condition becomes (1=1), so the appended AND clauses stay
                    // valid.
                    string whereSQL = GetWhereSQL(criteria, cmd);
                    if (whereSQL == string.Empty)
                        cmdStr = string.Format(sql, columnName, "(1=1)");
                    else
                        cmdStr = string.Format(sql, columnName, whereSQL);

                    string newSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IV.SalesAgent");

                    if (newSql != string.Empty)
                        cmdStr = cmdStr + " AND " + newSql;

                    string sql2 = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "IV");
                    if (sql2.Length > 0) {
                        cmdStr = cmdStr + " AND " + sql2;
                    }

                    // Without package detail, rows with a PackageDocKey or a ParentDtlKey are
                    // dropped. With package detail but masters excluded, only rows with a
                    // PackageDocKey are dropped.
                    if (!criteria.IncludeItemPackageDetail) {
                        cmdStr += " AND IVDTL.PackageDocKey IS NULL AND IVDTL.ParentDtlKey IS NULL";
                    }
                    else if (criteria.ExcludeItemPackageMaster) {
                        cmdStr += " AND IVDTL.PackageDocKey IS NULL";
                    }

                    cmd.CommandText = cmdStr;
                    SqlDataAdapter da2 = new SqlDataAdapter(cmd);

                    long[] checkedDtlKeyList = null;
                    // Same keep-or-clear handling as the advanced search: the ticked DtlKeys are
                    // saved before Fill so they can be re-ticked once the rows are reloaded.
                    if (criteria.KeepSearchResult == false) {
                        detailTable.Clear();
                        masterTable.Clear();
                    }
                    else if (chkEditColumnName.Length > 0 && masterTable.Rows.Count > 0) {
                        DataRow[] checkedRows = masterTable.Select(string.Format("{0} = true", chkEditColumnName));

                        checkedDtlKeyList = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++) {
                            checkedDtlKeyList[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DtlKey"]);
                        }
                    }

                    // Opened explicitly here, so Fill leaves it open. The finally block closes and
                    // disposes it in every case.
                    con2.Open();
                    da2.Fill(masterTable);
                    if (masterTable.PrimaryKey.Length == 0) {
                        masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DtlKey"] };
                    }

                    // Sorting changes only DefaultView, not the row order in the table. Area sorts
                    // on AreaCode, which comes from the Debtor join. If no option matches, the
                    // view's existing sort is left as it is.
                    if (criteria.SortBy == DetailListingSortByOption.Number) {
                        masterTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Date) {
                        masterTable.DefaultView.Sort = "DocDate";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode) {
                        masterTable.DefaultView.Sort = "DebtorCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName) {
                        masterTable.DefaultView.Sort = "DebtorName";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorType) {
                        masterTable.DefaultView.Sort = "DebtorType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Agent) {
                        masterTable.DefaultView.Sort = "SalesAgent";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Area) {
                        masterTable.DefaultView.Sort = "AreaCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode) {
                        masterTable.DefaultView.Sort = "ItemCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup) {
                        masterTable.DefaultView.Sort = "ItemGroup";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType) {
                        masterTable.DefaultView.Sort = "ItemType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Location) {
                        masterTable.DefaultView.Sort = "Location";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo) {
                        masterTable.DefaultView.Sort = "ProjNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo) {
                        masterTable.DefaultView.Sort = "DeptNo";
                    }

                    //Reload checked row
                    if (checkedDtlKeyList != null) {
                        foreach (long dtlKey in checkedDtlKeyList) {
                            DataRow row = masterTable.Rows.Find(dtlKey);
                            if (row != null)
                                row[chkEditColumnName] = true;
                        }
                    }
                }
                catch (Exception ex) {
                    if (ex is SqlException)
                        DataError.HandleSqlException((SqlException)ex);

                    if (ex is ConstraintException) {
                        return;
                    }

                    throw;
                }
                finally {
                    con2.Close();
                    con2.Dispose();
                }
                #endregion
            }

            #region GetWhereSQL

            /// <summary>
            /// Combines fourteen reporting filters into one SearchCriteria with MatchAll set, and
            /// builds its SQL on cmd so the parameters land there. A cancelled-status test is then
            /// added. For example, no active filters with UnCancelled gives " IV.Cancelled = 'F' ",
            /// and All adds nothing at all.
            /// </summary>
            protected string GetWhereSQL(InvoiceDetailReportingCriteria reportingCriteria, SqlCommand cmd) {
                string whereSQL = "";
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
                sc.AddFilter(reportingCriteria.DeliveryDateFilter);
                sc.MatchAll = true;

                string tmpStr = sc.BuildSQL(cmd);

                if (tmpStr.Length > 0)
                    whereSQL = tmpStr;

                // The status test is joined with And only when filter text already exists. An
                // empty result stays empty, and the callers then use (1=1).
                if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.UnCancelled) {

                    if (whereSQL.Length > 0)
                        whereSQL += " And IV.Cancelled = 'F' ";
                    else
                        whereSQL = " IV.Cancelled = 'F' ";
                }
                else if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled) {

                    if (whereSQL.Length > 0)
                        whereSQL += " And IV.Cancelled = 'T' ";
                    else
                        whereSQL = " IV.Cancelled = 'T' ";
                }

                return whereSQL;
            }

            #endregion

            /// <summary>
            /// Builds the inline detail query used when package detail is included. IVDTL is
            /// aliased A and left-joined to the item, location, project, department, UOM, balance,
            /// batch and tax-type sources. The text has no WHERE, so callers may add one. Example:
            /// with SubTotal 90 and Qty 3, UnitPriceAfterDiscount is 30; when Qty is 0 the CASE
            /// returns SubTotal, which avoids division by zero. SubTotalWithTax counts a null Tax
            /// or SubTotal as 0.
            /// </summary>
            protected string CreateViewInvoiceDetailSqlString() {
                string udfSql = new UDFUtil(myDBSetting).GetUDFSQLColumns("A", "IVDTL");

                return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription" +
                     ", A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt" +
                     ", A.UserUOM, A.PrintOut, A.OurDONo, A.OurDODate, A.FullTransferOption, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount" +
                     ", J.*, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotal" +
                     ", A.LocalSubTotal, A.SubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.YourPONo" +
                     ", A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty, A.FromDocType" +
                     ", A.FromDocNo, A.FromDocDtlKey, A.BonusPoint, A.AccNo, A.Indent, A.DtlType, A.ForConsignment, A.Rate" +
                     ", A.PackageDocKey, A.FontStyle, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, B.*, C.*" +
                     ", D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* " + udfSql +
                     "FROM IVDTL A LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C" +
                     " ON (A.Location=C.Location) LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)" +
                     " LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode" +
                     " AND A.UOM=F.UOM) LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM" +
                     " AND A.Location=G.Location) LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM" +
                     " AND A.Location=H.Location AND A.BatchNo=H.BatchNo) LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)" +
                     " LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }

            #endregion
        }
        #endregion
    }
    #endregion
}
