/*
 * Builds the data behind the purchase invoice detail listing: searches that fill a caller's grid
 * tables with invoice detail rows, and report data sources for printing or previewing a chosen set
 * of detail keys. Create returns the SQL Server subclass, which overrides the empty virtual search
 * and load methods of the outer class. Each search clears the cached key list, so the next print
 * or preview rebuilds its data. Print and preview call GetDetailListingReportDataSource, which
 * runs LoadDetailListingReportData and then PreparingDetailListingReportDataSet. The result is
 * cached in the old* fields until the key list or one of the listed report options changes.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Invoicing.Purchase;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraGrid.Columns;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// The base class holds the print and preview flow and the data-set assembly. Searching and
    /// loading are virtual hooks that do nothing here and are filled in by the nested SQL class.
    /// </summary>
    public class PurchaseInvoiceDetailListingReport : PurchaseInvoiceCommand
    {
        /// <summary>
        /// Matches the report style name passed as a literal to ReportTool in
        /// PrintDetailListingReport and PreviewDetailListingReport.
        /// </summary>
        public const string DetailListingReportStyle = "Purchase Invoice Detail Listing";
        /// <summary>
        /// The old* fields remember the inputs of the last data-source build so that repeated print
        /// or preview calls with the same inputs reuse oldDataSource instead of querying again.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;
        /// <summary>
        /// Starts as a plain object and is replaced by a DocumentReportDataSet the first time print
        /// or preview decides the inputs have changed.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Starts empty, so the first print or preview with a non-empty key string always rebuilds.
        /// Both searches reset it to empty so that later reports reload.
        /// </summary>
        protected string oldDtlKeyList = "";

        internal PurchaseInvoiceDetailListingReport(DBSetting dbSetting) : base(dbSetting)
        {
        }

        /// <summary>
        /// Factory for the only concrete implementation shown. Callers get an instance through
        /// Create rather than the internal constructor.
        /// </summary>
        public static PurchaseInvoiceDetailListingReport Create(DBSetting dbSetting)
        {
            PurchaseInvoiceDetailListingReport report = null;
            // Only the SQL Server type gets a working instance, the nested
            // PurchaseInvoiceDetailListingReportSQL.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                report = new PurchaseInvoiceDetailListingReportSQL(dbSetting);
            }
            else
            {
                // Any other server type is handed to ThrowServerTypeNotSupportedException, and
                // report stays null on this path.
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return report;
        }

        /// <summary>
        /// Empty in the base class. The SQL subclass fills newDS's Master table from an advance
        /// search.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(PurchaseInvoiceAdvanceCriteria criteria, DataSet newDS, PurchaseInvoiceReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Empty in the base class. The SQL subclass builds a select list from the comma-separated
        /// columnName and fills newDS's Master table.
        /// </summary>
        public virtual void DetailListingBasicSearch(PurchaseInvoiceDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// Returns null here. The SQL subclass returns a DataSet whose first table holds the header
        /// and detail rows for dtlKeys; PreparingDetailListingReportDataSet relies on that first
        /// table.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, PurchaseInvoiceDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Returns null here. The SQL subclass returns a small sample DataSet used to build the
        /// designer data source.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Sends the listing straight to print, reusing the cached data source when the keys and
        /// report options match the previous call.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, PurchaseInvoiceDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // Rebuilds only when the key string differs (case-sensitive compare) or GroupBy,
            // SortBy, IsShowCriteria, IncludeItemPackageDetail or ExcludeItemPackageMaster
            // changed. Other criteria fields are not compared here.
            if (((string.Compare(this.oldDtlKeyList, dtlKeys, false) != 0) || (this.oldGroupBy != criteria.GroupBy)) || ((((this.oldSortBy != criteria.SortBy) || (this.oldShowCriteria != criteria.IsShowCriteria)) || (this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail)) || (this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)))
            {
                // The new data source is stored before the comparison fields are updated, so the
                // cache and the recorded inputs always describe the same build.
                this.oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }
            // The two string keys are passed to ReportInfo alongside the localized title and the
            // criteria text. ReadableText is read fresh on every call, even when the data is
            // cached.
            ReportInfo ri = new ReportInfo(Localizer.GetString(PurchaseInvoiceString.PurchaseInvoiceDetailListing, new object[0]), "INV_PURCHASE_PI_DTLLIST_REPORT_PRINT", "INV_PURCHASE_PI_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Prints with the shared style name, the cached data source and the base class's
            // ReportOption.
            ReportTool.PrintReport("Purchase Invoice Detail Listing", this.oldDataSource, this.myDBSetting, isDefaultReport, base.ReportOption, ri);
        }

        /// <summary>
        /// Same caching and ReportInfo setup as PrintDetailListingReport, but it ends with a
        /// preview.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, PurchaseInvoiceDetailReportingCriteria criteria, bool isDefaultReport)
        {
            // Same six-value change test as in PrintDetailListingReport. Both methods write the
            // same old* fields, so a print followed by a preview with equal inputs shares one data
            // load.
            if (((string.Compare(this.oldDtlKeyList, dtlKeys, false) != 0) || (this.oldGroupBy != criteria.GroupBy)) || ((((this.oldSortBy != criteria.SortBy) || (this.oldShowCriteria != criteria.IsShowCriteria)) || (this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail)) || (this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)))
            {
                this.oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }
            ReportInfo ri = new ReportInfo(Localizer.GetString(PurchaseInvoiceString.PurchaseInvoiceDetailListing, new object[0]), "INV_PURCHASE_PI_DTLLIST_REPORT_PRINT", "INV_PURCHASE_PI_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // The extra false argument is the only call-site difference from PrintReport apart
            // from the method name.
            ReportTool.PreviewReport("Purchase Invoice Detail Listing", this.oldDataSource, this.myDBSetting, isDefaultReport, false, base.ReportOption, ri);
        }

        /// <summary>
        /// Wraps the loaded rows in a DocumentReportDataSet and adds a one-row "Report Option"
        /// table that describes the criteria for the report layout. With a null criteria, as on the
        /// designer path, default values are used.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, PurchaseInvoiceDetailReportingCriteria criteria, string dataName)
        {
            // The third argument names the master table, "Purchase Invoice Master". The first
            // loaded table is added under its own name, which is "Master" in the SQL loaders.
            DocumentReportDataSet dataSet = new DocumentReportDataSet(this.myDBSetting, dataName, "Purchase Invoice Master");
            // Only the first table of the loaded set is used, so a loader must put its combined
            // header and detail rows first.
            DataTable masterTable = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet at a time, so it is removed from the
            // loaded set before being added to the report set; adding it while still attached
            // would throw.
            dsReportData.Tables.Remove(masterTable);
            dataSet.Tables.Add(masterTable);
            // The column names below are what the report layout reads. Renaming one here changes
            // what the report sees.
            DataTable reportOptionTable = new DataTable("Report Option");
            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("SortBy", typeof(string));
            reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CreditorFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CancelledStatus", typeof(string));
            // The designer path passes null, so a default criteria fills the option row instead of
            // failing on member access.
            if (criteria == null)
            {
                criteria = new PurchaseInvoiceDetailReportingCriteria();
            }
            // Exactly one row is added, holding the current option values.
            DataRow row = reportOptionTable.NewRow();
            row["Criteria"] = criteria.ReadableText;
            // Stored as the text "Yes" or "No" rather than a boolean.
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;
            // Only a ByRange date filter supplies bounds. Every other filter type records the
            // widest span, DateTime.MinValue to DateTime.MaxValue.
            if (criteria.DateFilter.Type == FilterType.ByRange)
            {
                // An open lower bound, whether null or with empty text, becomes DateTime.MinValue.
                // So a range with only To set records MinValue to that To date.
                if ((criteria.DateFilter.From == null) || (criteria.DateFilter.From.ToString().Length == 0))
                {
                    row["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    row["FromDate"] = (DateTime) criteria.DateFilter.From;
                }
                // An open upper bound becomes DateTime.MaxValue, mirroring the From handling.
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
                // Without a range filter the report receives the full span, so date-bounded labels
                // in the layout still get values.
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }
            // Each filter contributes its own ToFilterTypeString text for display.
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            row["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            row["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
            // All maps to "Show All" and Cancelled to "Show Cancelled". Every other option value
            // falls to the else branch and reads "Show Uncancelled".
            if (criteria.CancelledDocumentOption == CancelledDocumentOption.All)
            {
                row["CancelledStatus"] = "Show All";
            }
            else if (criteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
            {
                row["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                row["CancelledStatus"] = "Show Uncancelled";
            }
            reportOptionTable.Rows.Add(row);
            dataSet.Tables.Add(reportOptionTable);
            // Called after both the master and option tables are present.
            dataSet.AddDefaultTables();
            return dataSet;
        }

        /// <summary>
        /// Load then prepare. For the SQL class this runs the key-list query and wraps its "Master"
        /// table with the option row built from criteria.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, PurchaseInvoiceDetailReportingCriteria criteria)
        {
            DataSet dsReportData = this.LoadDetailListingReportData(dtlKeys, criteria);
            // The same data name is used for real data and designer data, so both feed one layout.
            return this.PreparingDetailListingReportDataSet(dsReportData, criteria, "Purchase Invoice Detail Listing");
        }

        /// <summary>
        /// Builds designer sample data. Criteria is null, so the option row uses a default
        /// criteria.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDetailListingReportDesignerData();
            // A null criteria makes PreparingDetailListingReportDataSet create a default one for
            // the option row.
            return this.PreparingDetailListingReportDataSet(dsReportData, null, "Purchase Invoice Detail Listing");
        }

        /// <summary>
        /// SQL Server implementation. Queries join PI headers with PIDTL detail lines, one result
        /// row per detail line, keyed by DtlKey.
        /// </summary>
        public class PurchaseInvoiceDetailListingReportSQL : PurchaseInvoiceDetailListingReport
        {
            internal PurchaseInvoiceDetailListingReportSQL(DBSetting dbSetting) : base(dbSetting)
            {
            }

            /// <summary>
            /// Fills newDS's "Master" table with one row per detail line matching the advance
            /// criteria. With KeepSearchResult, it merges into existing rows and keeps their check
            /// marks.
            /// </summary>
            public override void DetailListingAdvanceSearch(PurchaseInvoiceAdvanceCriteria criteria, DataSet newDS, PurchaseInvoiceReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Forces the next print or preview to rebuild, since the grid contents may now
                // differ.
                base.oldDtlKeyList = "";
                // Clear removes every relation in newDS, not only MasterDetailRelation. It runs
                // only when that relation exists and can be removed.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }
                // Results go into the "Master" table even though each row is a detail line. The
                // "Detail" table is only emptied below.
                DataTable table = newDS.Tables["Master"];
                // UDF columns are appended with PI or PIDTL prefixes in their aliases, so a header
                // field and a detail field with the same name stay distinct. For a PI field named
                // Note this adds " , PI.Note AS PINote ".
                string udfColumns = "";
                UDFUtil util = new UDFUtil(this.myDBSetting);
                // Header UDF fields come from PI and detail UDF fields from PIDTL, which is
                // aliased B in this query.
                foreach (UDFColumn column in util.GetUDF("PI"))
                {
                    udfColumns = udfColumns + " , PI." + column.FieldName + " AS PI" + column.FieldName + " ";
                }
                foreach (UDFColumn column in util.GetUDF("PIDTL"))
                {
                    udfColumns = udfColumns + " , B." + column.FieldName + " AS PIDTL" + column.FieldName + " ";
                }
                // Never opened explicitly here. SqlDataAdapter.Fill opens a closed connection
                // itself and closes it again afterwards, and the finally block disposes it.
                SqlConnection selectConnection = new SqlConnection(this.myDBSetting.ConnectionString);
                // PI.* and B.* share column names, so the explicit aliases such as DtlDescription,
                // DtlTax and DtlTotalInTax give the detail values stable names. DtlTotalInTax is
                // SubTotalExTax plus Tax; for example 100 + 6 gives 106. The {0} placeholder takes
                // the where clause.
                string sql = " Select PI.*, B.Description AS DtlDescription, B.*, I.ItemType, I.ItemGroup, D.CreditorType,D.AreaCode, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + 
                    udfColumns + 
                    " From PI " + 
                    " Inner Join PIDTL B on PI.DocKey = B.DocKey " + 
                    " Left Outer Join Creditor D On (PI.CreditorCode = D.AccNo) " + 
                    " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " + 
                    " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " + 
                    " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " + 
                    " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " + 
                    " Where {0} ";
                try
                {
                    SqlDataAdapter adapter = null;
                    SqlCommand selectCommand = new SqlCommand();
                    selectCommand.Connection = selectConnection;
                    // BuildSQL adds any parameters to selectCommand and returns only the condition
                    // text, so the command must be the one later executed.
                    string whereClause = criteria.BuildSQL(selectCommand);
                    // An empty condition becomes (1=1) so the WHERE keyword and the " and "
                    // filters appended below still form valid SQL.
                    if (whereClause == string.Empty)
                    {
                        whereClause = "(1=1)";
                    }
                    object[] args = new object[] { whereClause };
                    sql = string.Format(sql, args);
                    // The purchase agent filter of the current user is appended with "and" when it
                    // returns any text. It may also add parameters to the same command.
                    string agentFilter = base.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(selectCommand, "PI.PurchaseAgent");
                    if (agentFilter != "")
                    {
                        sql = sql + " and " + agentFilter;
                    }
                    // Appended the same way as the agent filter when the user filter is non-empty.
                    string userFilter = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "PI");
                    if (userFilter.Length > 0)
                    {
                        sql = sql + " AND " + userFilter;
                    }
                    selectCommand.CommandText = sql;
                    // Uses the general search timeout rather than the provider default.
                    selectCommand.CommandTimeout = base.myGeneralSetting.SearchCommandTimeout;
                    adapter = new SqlDataAdapter(selectCommand);
                    // Stays null unless results are kept and rows exist; the re-check loop after
                    // the fill then does nothing.
                    long[] checkedDtlKeys = null;
                    // A fresh search empties both tables so the new results replace the old.
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if ((checkEditColumnName.Length > 0) && (table.Rows.Count > 0))
                    {
                        // Collects the DtlKey of every currently checked row before the fill, so
                        // the checks can be put back afterwards.
                        DataRow[] checkedRows = table.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDtlKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            // Each checked row must carry a DtlKey convertible to a long.
                            checkedDtlKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DtlKey"]);
                        }
                    }
                    // Once the table has a primary key, Fill updates rows with a matching DtlKey
                    // instead of adding duplicates. Kept results therefore merge: with rows 10 and
                    // 11 present and a search returning 11 and 12, the table ends with 10, 11 and
                    // 12.
                    adapter.Fill(table);
                    // The key is set only once, after the first fill has created the DtlKey
                    // column. Later fills and the Rows.Find calls depend on it.
                    if (table.PrimaryKey.Length == 0)
                    {
                        table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"] };
                    }
                    // Rows that are no longer present are skipped by the null check, and the rest
                    // are marked true again.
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
                    // A SqlException is passed to DataError.HandleSqlException and then rethrown,
                    // because only a ConstraintException is absorbed below.
                    if (exception is SqlException)
                    {
                        DataError.HandleSqlException((SqlException) exception);
                    }
                    // A ConstraintException raised while filling or keying the table ends the
                    // method quietly with whatever rows were loaded. Every other exception
                    // propagates.
                    if (!(exception is ConstraintException))
                    {
                        throw;
                    }
                }
                finally
                {
                    // Runs on success and failure, so the connection is released either way.
                    selectConnection.Close();
                    selectConnection.Dispose();
                }
            }

            /// <summary>
            /// Fills newDS's "Master" table with the grid columns listed in columnName, filtered by
            /// the reporting criteria. It merges kept results and restores check marks like the
            /// advance search, then applies the chosen sort to the table's default view.
            /// </summary>
            public override void DetailListingBasicSearch(PurchaseInvoiceDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                // Clears the cached key list so the next print or preview reloads.
                base.oldDtlKeyList = "";
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }
                // As in the advance search, rows go to "Master" and "Detail" is only cleared.
                DataTable table = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];
                // {0} becomes the built column list and {1} the where clause. CreditorType,
                // AreaCode, DtlKey, ItemGroup and ItemType are always selected, which is why the
                // loop below never adds them.
                string sqlFormat = " SELECT {0}, D.CreditorType, D.AreaCode, PIDTL.DtlKey, I.ItemGroup, I.ItemType " + 
                    " FROM PI " + 
                    " Inner Join PIDTL on PI.DocKey = PIDTL.DocKey " + 
                    " LEFT OUTER JOIN Creditor D ON (PI.CreditorCode = D.AccNo) " + 
                    " Left Outer Join Item I On (PIDTL.ItemCode = I.ItemCode) " + 
                    " LEFT OUTER JOIN Project On (PIDTL.ProjNo = Project.ProjNo) " + 
                    " LEFT OUTER JOIN Dept On (PIDTL.DeptNo = Dept.DeptNo) " + 
                    " LEFT OUTER JOIN TaxType On (PIDTL.TaxType = TaxType.TaxType) " + 
                    " WHERE {1}";
                // Each comma-separated entry is trimmed and mapped to a qualified expression. The
                // original string is then reused as the accumulator for the select list.
                string[] columnNames = columnName.Split(new char[] { ',' });
                columnName = string.Empty;
                // Names treated as detail-line columns. Most map to PIDTL.name, and a few are
                // renamed or computed in the branches below.
                string[] detailColumnNames = new string[] { 
                    "ItemCode", "Location", "DtlDescription", "FurtherDescription", "OurPONo", "OurPODate", "DeliveryDate", "EstimatedDeliveryDate", "ProjNo", "DeptNo", "UOM", "Qty", "Rate", "SmallestQty", "TransferedQty", "FOCQty", "BatchNo", "SerialNoList", "FOCTransferedQty", "UnitPrice", 
                    "Discount", "DiscountAmt", "TaxType", "TaxRate", "DtlTax", "SubTotal", "LocalSubTotal", "DtlTransferable", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc"
                 };
                // Tracks whether the current name was recognised as a detail or UDF column. An
                // unmatched name may fall back to a PI column.
                bool isMatched = false;
                foreach (string rawColumnName in columnNames)
                {
                    string name = rawColumnName.Trim();
                    isMatched = false;
                    // CreditorType is skipped entirely because sqlFormat already selects
                    // D.CreditorType.
                    if (!(name == "CreditorType"))
                    {
                        foreach (string detailColumnName in detailColumnNames)
                        {
                            // Replace on the whole name simply yields the replacement text, so
                            // each branch appends one select expression with a trailing comma.
                            if (detailColumnName == name)
                            {
                                isMatched = true;
                                // These branches map display aliases to their source columns. For
                                // example, DtlDescription becomes PIDTL.Description and
                                // DtlTotalInTax becomes the sum PIDTL.SubTotalExTax + PIDTL.Tax.
                                if (detailColumnName == "DtlDescription")
                                {
                                    columnName = columnName + name.Replace(name, "PIDTL.Description as " + name + ",");
                                    break;
                                }
                                if (detailColumnName == "DtlTax")
                                {
                                    columnName = columnName + name.Replace(name, "PIDTL.Tax as " + name + ",");
                                    break;
                                }
                                if (detailColumnName == "DtlTransferable")
                                {
                                    columnName = columnName + name.Replace(name, "PIDTL.Transferable as " + name + ",");
                                    break;
                                }
                                if (detailColumnName == "ProjDesc")
                                {
                                    columnName = columnName + name.Replace(name, "Project.Description as " + name + ",");
                                    break;
                                }
                                if (detailColumnName == "DeptDesc")
                                {
                                    columnName = columnName + name.Replace(name, "Dept.Description as " + name + ",");
                                    break;
                                }
                                if (detailColumnName == "DtlTotalInTax")
                                {
                                    columnName = columnName + name.Replace(name, "PIDTL.SubTotalExTax + PIDTL.Tax as " + name + ",");
                                    break;
                                }
                                if (detailColumnName == "DtlTaxTypeDesc")
                                {
                                    columnName = columnName + name.Replace(name, "TaxType.Description as " + name + ",");
                                    break;
                                }
                                // Any other detail name is taken directly from PIDTL, so "Qty"
                                // becomes "PIDTL.Qty,".
                                columnName = columnName + name.Replace(name, "PIDTL." + name + ",");
                                break;
                            }
                        }
                        // The UDF lists are read again for every requested column. A match sets
                        // isMatched so the PI fallback below is skipped.
                        UDFUtil util = new UDFUtil(this.myDBSetting);
                        foreach (UDFColumn column in util.GetUDF("PI"))
                        {
                            // A requested name matches a header UDF only with its PI prefix.
                            // "PINote" selects PI.Note under the alias PINote, matching the
                            // aliases of the advance search.
                            if ("PI" + column.FieldName == rawColumnName.Trim())
                            {
                                columnName = (columnName + "PI.") + column.FieldName + " AS PI" + column.FieldName + ",";
                                isMatched = true;
                                break;
                            }
                        }
                        // Detail UDF names carry the PIDTL prefix in the same way.
                        foreach (UDFColumn column in util.GetUDF("PIDTL"))
                        {
                            if ("PIDTL" + column.FieldName == rawColumnName.Trim())
                            {
                                columnName = (columnName + "PIDTL.") + column.FieldName + " AS PIDTL" + column.FieldName + ",";
                                isMatched = true;
                                break;
                            }
                        }
                        // Unmatched names become PI columns, except the three already in sqlFormat
                        // and any name containing characters other than letters, digits or
                        // underscores. So "DocNo, DtlDescription, Qty" builds
                        // "PI.DocNo,PIDTL.Description as DtlDescription,PIDTL.Qty,".
                        if (!((isMatched || (name == "AreaCode")) || ((name == "ItemGroup") || (name == "ItemType"))) && IsPlainColumnName(name))
                        {
                            columnName = columnName + name.Replace(name, "PI." + name + ",");
                        }
                    }
                }
                // Drops the final trailing comma so the list fits before ", D.CreditorType" in
                // sqlFormat.
                if (columnName.EndsWith(","))
                {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }
                columnName = columnName.Trim();
                string cmdText = string.Empty;
                SqlConnection selectConnection = new SqlConnection(this.myDBSetting.ConnectionString);
                try
                {
                    SqlCommand selectCommand = new SqlCommand();
                    selectCommand.Connection = selectConnection;
                    // Combines the criteria filters and the cancelled-status condition. Parameters
                    // are added to selectCommand.
                    string whereSQL = this.GetWhereSQL(criteria, selectCommand);
                    // An empty condition becomes (1=1) so the AND clauses appended below stay
                    // valid.
                    if (whereSQL == string.Empty)
                    {
                        cmdText = string.Format(sqlFormat, columnName, "(1=1)");
                    }
                    else
                    {
                        cmdText = string.Format(sqlFormat, columnName, whereSQL);
                    }
                    // Purchase agent and user filters are appended with AND, as in the advance
                    // search.
                    string agentFilter = base.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(selectCommand, "PI.PurchaseAgent");
                    if (agentFilter != string.Empty)
                    {
                        cmdText = cmdText + " AND " + agentFilter;
                    }
                    string userFilter = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "PI");
                    if (userFilter.Length > 0)
                    {
                        cmdText = cmdText + " AND " + userFilter;
                    }
                    // Without package details, only lines with neither a PackageDocKey nor a
                    // ParentDtlKey are listed.
                    if (!criteria.IncludeItemPackageDetail)
                    {
                        // Both columns must be null for a line to pass.
                        cmdText = cmdText + " AND PIDTL.PackageDocKey IS NULL AND PIDTL.ParentDtlKey IS NULL";
                    }
                    else if (criteria.ExcludeItemPackageMaster)
                    {
                        // With package details included but package masters excluded, only
                        // PackageDocKey must be null. With details included and masters not
                        // excluded, no package condition is added.
                        cmdText = cmdText + " AND PIDTL.PackageDocKey IS NULL";
                    }
                    selectCommand.CommandText = cmdText;
                    selectCommand.CommandTimeout = base.myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                    long[] checkedDtlKeys = null;
                    // A fresh search clears both tables; kept results go on to collect the checked
                    // DtlKeys.
                    if (!((SearchCriteria) criteria).KeepSearchResult)
                    {
                        detailTable.Clear();
                        table.Clear();
                    }
                    else if ((chkEditColumnName.Length > 0) && (table.Rows.Count > 0))
                    {
                        // The check column is assumed to be boolean in the filter expression
                        // "<column> = true".
                        DataRow[] checkedRows = table.Select(string.Format("{0} = true", chkEditColumnName));
                        checkedDtlKeys = new long[checkedRows.Length];
                        for (int j = 0; j < checkedRows.Length; j++)
                        {
                            checkedDtlKeys[j] = CYDETOR.Data.Convert.ToInt64(checkedRows[j]["DtlKey"]);
                        }
                    }
                    // Opened explicitly here, unlike the advance search. The finally block closes
                    // and disposes it either way.
                    selectConnection.Open();
                    adapter.Fill(table);
                    // Setting DtlKey as the key after the first fill lets later kept searches
                    // merge rows and lets Rows.Find restore checks.
                    if (table.PrimaryKey.Length == 0)
                    {
                        table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"] };
                    }
                    // Sorting only the default view leaves row order in the table untouched. A
                    // SortBy value without a branch leaves any earlier view sort in place.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    {
                        table.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        table.DefaultView.Sort = "DocDate";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                    {
                        table.DefaultView.Sort = "CreditorCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                    {
                        table.DefaultView.Sort = "CreditorName";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                    {
                        table.DefaultView.Sort = "CreditorType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    {
                        table.DefaultView.Sort = "PurchaseAgent";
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
                    // Re-marks previously checked rows that are still present after the fill.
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
                catch (SqlException exception)
                {
                    // A SqlException is handed to DataError.HandleSqlException and not rethrown
                    // here. Other exceptions propagate after the finally block.
                    DataError.HandleSqlException(exception);
                }
                finally
                {
                    selectConnection.Close();
                    selectConnection.Dispose();
                }
            }

            /// <summary>
            /// True only for a non-empty name made up entirely of letters, digits and underscores.
            /// So "Doc_No1" passes, while "" and "DocNo)" do not.
            /// </summary>
            private static bool IsPlainColumnName(string name)
            {
                if (name.Length == 0)
                {
                    return false;
                }
                foreach (char ch in name)
                {
                    if (!char.IsLetterOrDigit(ch) && (ch != '_'))
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Builds the WHERE text for the basic search from fourteen criteria filters, all
            /// combined with AND, plus an optional cancelled-status condition. An empty string
            /// means no condition.
            /// </summary>
            protected string GetWhereSQL(PurchaseInvoiceDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string sql = "";
                // A temporary SearchCriteria gathers the individual filters so one BuildSQL call
                // produces the combined text and registers parameters on cmd.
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
                criteria.AddFilter(reportingCriteria.DeliveryDateFilter);
                // MatchAll makes every added filter required rather than any one.
                criteria.MatchAll = true;
                string searchSql = criteria.BuildSQL(cmd);
                if (searchSql.Length > 0)
                {
                    sql = searchSql;
                }
                // UnCancelled adds PI.Cancelled = 'F' and Cancelled adds 'T', joined with And when
                // filter text already exists. Any other option, such as All, adds nothing.
                if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.UnCancelled)
                {
                    if (sql.Length > 0)
                    {
                        sql = sql + " And PI.Cancelled = 'F' ";
                    }
                    else
                    {
                        sql = " PI.Cancelled = 'F' ";
                    }
                }
                else if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                {
                    if (sql.Length > 0)
                    {
                        sql = sql + " And PI.Cancelled = 'T' ";
                    }
                    else
                    {
                        sql = " PI.Cancelled = 'T' ";
                    }
                }
                // May be empty; the caller then substitutes (1=1).
                return sql;
            }

            /// <summary>
            /// Returns a detail-line SELECT without a WHERE clause, so callers can append " WHERE
            /// A.PackageDocKey IS NULL" or wrap it as a subquery. Each PIDTL row is joined to item,
            /// location, project, department, UOM, balance, batch and tax-type views by left joins,
            /// so lines with missing lookups are kept.
            /// </summary>
            protected string CreateViewPurchaseInvoiceDetailSqlString()
            {
                // The UDF column text for PIDTL, qualified with alias A, is placed just before
                // FROM.
                string udfSQLColumns = new UDFUtil(this.myDBSetting).GetUDFSQLColumns("A", "PIDTL");
                // UnitPriceAfterDiscount divides SubTotal by Qty but returns SubTotal when Qty is
                // 0, so SubTotal 90 and Qty 3 give 30, and Qty 0 gives 90. SubTotalWithTax treats
                // a null Tax or SubTotal as 0. The two balance quantities are renamed
                // LocationBalQty and BatchBalQty so their columns stay distinct.
                return ("SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, J.*, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotalExTax, A.SubTotal, A.LocalSubTotal, A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty, A.OurPONo, A.OurPODate, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.AccNo, A.Duty, A.LocalCharges, A.ForeignCharges, A.Indent, A.DtlType, A.ForConsignment, A.Rate, A.FontStyle, A.PackageDocKey, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* " + udfSQLColumns + "FROM PIDTL AS A LEFT OUTER JOIN ") + "vItem AS B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN " + "vLocation AS C ON (A.Location=C.Location) LEFT OUTER JOIN " + "vProject AS D ON (A.ProjNo=D.ProjNo) LEFT OUTER JOIN " + "vDept AS E ON (A.DeptNo=E.DeptNo) LEFT OUTER JOIN " + "vItemUOM AS F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) LEFT OUTER JOIN " + "ItemBalQty AS G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) LEFT OUTER JOIN " + "ItemBatchBalQty AS H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) LEFT OUTER JOIN " + "vItemBatch AS I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) LEFT OUTER JOIN " + "vTaxType AS J ON (A.TaxType=J.TaxType)";
            }

            /// <summary>
            /// Loads header and detail rows for the given detail keys into a table named "Master".
            /// It adds SortID and GroupID columns computed from the criteria, which the report
            /// layout groups and sorts on.
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, PurchaseInvoiceDetailReportingCriteria criteria)
            {
                string cmdText = "";
                // With package details, the detail view is built inline from
                // CreateViewPurchaseInvoiceDetailSqlString. Otherwise the vPurchaseInvoiceDetail
                // view is joined directly.
                if (criteria.IncludeItemPackageDetail)
                {
                    string detailSql = this.CreateViewPurchaseInvoiceDetailSqlString();
                    if (criteria.ExcludeItemPackageMaster)
                    {
                        // Filtering on A.PackageDocKey inside the subquery drops package-master
                        // lines before the join. The detail keys arrive as one string parameter
                        // passed to LIST, so the query text does not change with the number of
                        // keys.
                        cmdText = "Select A.*, B.* {0} {1} From vPurchaseInvoice A Inner Join (" + detailSql + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        // Only this variant orders by B.DtlKey. The other two leave row order to
                        // the server.
                        cmdText = "Select A.*, B.* {0} {1} From vPurchaseInvoice A Inner Join (" + detailSql + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    // {0} and {1} receive the sort and group column lists. Each begins with a
                    // comma so it can follow B.* directly.
                    cmdText = "Select A.*, B.* {0} {1} From vPurchaseInvoice A Inner Join vPurchaseInvoiceDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }
                string sortIdColumn = "";
                string groupIdColumns = "";
                // SortID gives the layout one column to sort on whatever option is chosen. A
                // SortBy value without a branch adds no SortID column at all.
                if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                {
                    sortIdColumn = ",A.DocNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                {
                    // Style 112 renders the date as yyyymmdd, so sorting the text matches
                    // chronological order.
                    sortIdColumn = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                }
                else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                {
                    sortIdColumn = ",A.CreditorCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                {
                    sortIdColumn = ",A.CreditorName AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                {
                    sortIdColumn = ",A.CreditorType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                {
                    sortIdColumn = ",A.PurchaseAgent AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                {
                    sortIdColumn = ",A.CreditorAreaCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                {
                    sortIdColumn = ",B.ItemCode AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                {
                    sortIdColumn = ",B.ItemGroup AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                {
                    sortIdColumn = ",B.ItemType AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                {
                    sortIdColumn = ",B.Location AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                {
                    sortIdColumn = ",B.ProjNo AS SortID";
                }
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                {
                    sortIdColumn = ",B.DeptNo AS SortID";
                }
                // Each group option supplies the same four columns: GroupID for grouping,
                // GroupIDName as the caption, GroupIDDisplay and GroupIDDescription for the
                // header.
                if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
                {
                    groupIdColumns = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
                {
                    groupIdColumns = ",A.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, A.CreditorType AS GroupIDDisplay, A.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                {
                    groupIdColumns = ",A.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, A.PurchaseAgent AS GroupIDDisplay, A.PurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                {
                    groupIdColumns = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                {
                    groupIdColumns = ",A.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.CreditorAreaCode AS GroupIDDisplay, A.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                {
                    // GroupID uses style 23 (yyyy-mm-dd) with dashes turned into slashes, giving
                    // yyyy/mm/dd, which still sorts chronologically. The display uses style 103
                    // (dd/mm/yyyy) with the slashes removed, giving ddmmyyyy.
                    groupIdColumns = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                {
                    // Truncating style 112 to six characters gives yyyymm, so every invoice in one
                    // month shares a GroupID. The display is the month name followed by the
                    // four-digit year.
                    groupIdColumns = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                {
                    // The first four characters of style 112 are the year, used for the ID, the
                    // display and the description.
                    groupIdColumns = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                {
                    groupIdColumns = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                {
                    groupIdColumns = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                {
                    groupIdColumns = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                {
                    groupIdColumns = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                {
                    groupIdColumns = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                {
                    groupIdColumns = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                {
                    groupIdColumns = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                }
                else
                {
                    // With no matching group option, all four group columns are empty strings, so
                    // every row falls into one group and the layout still finds the columns.
                    groupIdColumns = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                object[] args = new object[] { sortIdColumn, groupIdColumns };
                cmdText = string.Format(cmdText, args);
                DataSet dataSet = new DataSet();
                // The key string is sent as the single @DtlKeyList parameter, and the result is
                // stored under the table name "Master".
                base.myDBSetting.LoadDataSet(dataSet, "Master", cmdText, false, new object[] { new SqlParameter("@DtlKeyList", dtlKeys) });
                return dataSet;
            }

            /// <summary>
            /// Builds sample data for the report designer. It uses the package options held in
            /// static fields of FormPurchaseInvoicePrintDetailListing instead of a criteria object,
            /// and fixed sort and group columns.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string cmdText = "";
                // Uses the same three query shapes as LoadDetailListingReportData, with the
                // key-list filter replaced by a DocNo filter.
                if (FormPurchaseInvoicePrintDetailListing.myIncItemPackageDetail)
                {
                    string detailSql = this.CreateViewPurchaseInvoiceDetailSqlString();
                    if (FormPurchaseInvoicePrintDetailListing.myExcItemPackageMaster)
                    {
                        // Instead of a key list, rows are limited to invoices whose DocNo appears
                        // in a TOP 10 subquery on vPurchaseInvoice, which keeps the sample small.
                        cmdText = "Select A.*, B.* {0} {1} from vPurchaseInvoice A inner join (" + detailSql + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vPurchaseInvoice)";
                    }
                    else
                    {
                        cmdText = "Select A.*, B.* {0} {1} from vPurchaseInvoice A inner join (" + detailSql + ") B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vPurchaseInvoice) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    cmdText = "Select A.*, B.* {0} {1} from vPurchaseInvoice A inner join vPurchaseInvoiceDetail B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vPurchaseInvoice)";
                }
                // Fixed to sort by document date and group by creditor code, so the designer sees
                // filled SortID and GroupID columns.
                string sortIdColumn = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupIdColumns = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
                object[] args = new object[] { sortIdColumn, groupIdColumns };
                cmdText = string.Format(cmdText, args);
                DataSet dataSet = new DataSet();
                // No parameters are needed because the query carries no placeholders for values.
                base.myDBSetting.LoadDataSet(dataSet, "Master", cmdText, false, new object[0]);
                return dataSet;
            }
        }
    }
}
