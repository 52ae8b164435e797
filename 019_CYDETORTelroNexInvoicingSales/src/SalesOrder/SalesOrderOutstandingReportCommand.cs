/*
 * Builds the outstanding and completed sales order listings in three stages: searching order rows
 * into a master/detail DataSet supplied by the caller, loading full report data for the chosen
 * keys, and shaping that data into a report dataset for printing or preview. Create returns the
 * nested SQL subclass; the base class's search and load methods are empty virtual stubs that the
 * subclass overrides. BasicSearch picks the outstanding or completed search from the print option,
 * and each search attaches partial or full transfer tables and re-ticks rows the user had checked.
 * Print and preview both go through RefreshDataSource, which caches the last built data source in
 * the old* fields. It reloads only when the keys or criteria change, and BasicSearch blanks the
 * cached document key list so that a later print can see the new keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    /// <summary>
    /// Base report command that shapes report data and caches it between print and preview calls.
    /// All database access is in the nested SalesOrderOutstandingReportCommandSQL, which is what
    /// Create hands out.
    /// </summary>
    public class SalesOrderOutstandingReportCommand : SalesCommonCommand
    {
        /// <summary>
        /// Used in two places: as the report style name passed to ReportTool for printing and
        /// preview, and as the PrintOption text in the Report Option row whenever the print option
        /// is not Completed.
        /// </summary>
        public const string OutStandingReportStyle = "Outstanding Sales Order";
        /// <summary>
        /// Passed as the data name of the DocumentReportDataSet by both the runtime data source
        /// getter and the designer data source getter.
        /// </summary>
        public const string OutStandingListingStyleReportType = "Outstanding Sales Order Listing";
        #region Protected Variables
        /// <summary>
        /// The old* fields record the inputs of the last report data load. RefreshDataSource
        /// compares them with each new request and overwrites them after reloading, and
        /// oldDataSource holds the data set built by that load.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        /// <summary>
        /// Holds the last object returned by GetOutStandingDocumentListingReportDataSource; print
        /// and preview always pass this field, not a fresh load, to ReportTool.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// The SQL BasicSearch resets this to an empty string, so after a search with a non-empty
        /// key list the next print or preview sees a key difference and reloads.
        /// </summary>
        protected string oldDocKeyList = "";
        protected string oldDtlKeyList = "";
        protected SalesOrderOutStandingReportingCriteria.PrintOption oldPrintOption;
        protected object oldFromDate;
        protected object oldToDate;
        protected string oldCriteriaText;
        #endregion

        #region Constructor
        /// <summary>
        /// Internal, so outside callers obtain instances through Create rather than constructing
        /// this class directly.
        /// </summary>
        internal SalesOrderOutstandingReportCommand(DBSetting dbSetting)
            : base(dbSetting, "SO")
        { }
        #endregion

        #region Static Methods

        /// <summary>
        /// Chooses the implementation from the server type, and only DBServerType.SQL yields an
        /// instance. For any other type ThrowServerTypeNotSupportedException is called; null is
        /// returned only if that call comes back without throwing.
        /// </summary>
        public static SalesOrderOutstandingReportCommand Create(DBSetting dbSetting)
        {
            SalesOrderOutstandingReportCommand result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new SalesOrderOutstandingReportCommandSQL(dbSetting);
            }
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return result;
        }
        #endregion


        /// <summary>
        /// Entry point for a search; the SQL subclass overrides it to route to
        /// OutStandingBasicSearch or CompletedBasicSearch, and the base version does nothing.
        /// </summary>
        public virtual void BasicSearch(SalesOrderOutStandingReportingCriteria criteria,
           string columnName, DataSet newDS, string chkEditColumnName)
        {
            //virtual method
        }
        /// <summary>
        /// Overridden by the SQL subclass to fill newDS with orders that still have quantities left
        /// to transfer.
        /// </summary>
        public virtual void OutStandingBasicSearch(SalesOrderOutStandingReportingCriteria criteria,
           string columnName, DataSet newDS, string chkEditColumnName)
        {
            //virtual
        }

        /// <summary>
        /// Overridden by the SQL subclass to fill newDS with orders that have been transferred, as
        /// a whole or line by line.
        /// </summary>
        public virtual void CompletedBasicSearch(SalesOrderOutStandingReportingCriteria criteria,
           string columnName, DataSet newDS, string chkEditColumnName)
        {
            //virtual
        }

        #region Get Report Data
        /// <summary>
        /// The base version returns null; the SQL override returns a DataSet with tables named
        /// Master and Detail, which PreparingDocumentListingReportDataSet needs as its first two
        /// tables.
        /// </summary>
        protected virtual DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys, bool isCompletedDoc)
        {
            return null;
        }
        /// <summary>
        /// Supplies sample rows for the report designer; the base version returns null and the SQL
        /// override reads a small fixed set of orders.
        /// </summary>
        protected virtual DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Names the settings file that stores this report's saved options.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "OutstandingSalesOrderReportOption.setting";
        }

        /// <summary>
        /// Turns loaded master/detail data into the report dataset in a fixed order. It copies the
        /// two tables, adds a one-row Report Option table, and adds grouping and sort columns to
        /// every master row. Detail quantities of whole-transferred orders are then zeroed,
        /// transfer status is generated through SalesReportHelper, and finally the master-detail
        /// relation and default tables are added. The input must have Master at index 0 and Detail
        /// at index 1, because later steps look the tables up both by index and by name.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, SalesOrderOutStandingReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, dataName, "Sales Order Master", "Sales Order Detail");

            // Copy keeps each table's name, schema and rows, so the later lookups by the names
            // Master and Detail still work. Master is added first, so it becomes Tables[0], and
            // the new grouping columns are added to that table.
            dsReport.Tables.Add(dsReportData.Tables[0].Copy());
            dsReport.Tables.Add(dsReportData.Tables[1].Copy());

            // The Report Option table carries the criteria into the report layout as a single row.
            // Dates are typed DateTime while everything else is stored as text.
            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("GroupBy", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            dtReportOption.Columns.Add("PrintOption", typeof(string));
            dtReportOption.Columns.Add("FromDate", typeof(DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(DateTime));

            dtReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("DebtorFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("AreaFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            // A null criteria is replaced by a default instance, so the option row and the
            // grouping pass below always have criteria values to read.
            if (criteria == null)
            {
                criteria = new SalesOrderOutStandingReportingCriteria();
            }
            DataRow dr = dtReportOption.NewRow();
            string critieriaText = "";

            critieriaText = criteria.ReadableText;

            dr["Criteria"] = critieriaText;
            // The report reads ShowCriteria as the literal text Yes or No, not as a boolean.
            dr["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            dr["GroupBy"] = criteria.GroupBy;
            dr["SortBy"] = criteria.SortBy;
            // The Completed option prints the fixed label Complete Sales Order; any other option
            // prints the OutStandingReportStyle text.
            if (criteria.OutStandingSalesOrderPrintOption == SalesOrderOutStandingReportingCriteria.PrintOption.Compeleted)
            {
                dr["PrintOption"] = "Complete Sales Order";
            }
            else
            {
                dr["PrintOption"] = OutStandingReportStyle;
            }
            dr["FromDate"] = criteria.FromDate;
            dr["ToDate"] = criteria.ToDate;
            // Each filter is stored in its FilterTypeString form so the layout can show how the
            // listing was filtered per dimension.
            dr["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            dr["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            dr["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            dr["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            dr["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            dr["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            dr["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            dtReportOption.Rows.Add(dr);
            dsReport.Tables.Add(dtReportOption);


            // These columns exist only on the master table and start empty. The loop below fills
            // them per row from the chosen group and sort options, and a SortBy value outside the
            // four handled leaves SortID empty.
            dsReport.Tables[0].Columns.Add("GroupID", Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDDisplay", Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDName", Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("SortID", Type.GetType("System.String"));

            ArrayList arrDebtor = new ArrayList(dsReport.Tables[0].Rows.Count);
            foreach (DataRow dataRow in dsReport.Tables[0].Rows)
            {
                if (criteria != null)
                {
                    // Date sorting writes DocDate as year, month and day in eight digits, so a
                    // plain text sort of SortID gives chronological order.
                    if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        DateTime dt = Convert.ToDateTime(dataRow["DocDate"]);
                        string sortDate = dt.ToString("yyyyMMdd");
                        dataRow["SortID"] = sortDate;
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    {
                        // DocNo is stored as text; DebtorCode and DebtorName below are copied as
                        // raw column values.
                        dataRow["SortID"] = dataRow["DocNo"].ToString();
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    {
                        dataRow["SortID"] = dataRow["DebtorCode"];
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    {
                        dataRow["SortID"] = dataRow["DebtorName"];
                    }

                    // For date grouping, GroupID uses a year/month/day text form that sorts
                    // chronologically, while GroupIDDisplay uses day/month/year for reading.
                    // GroupIDName is the localized option name followed by " :".
                    // GroupIDDescription joins the localized GroupBy string with the same
                    // day/month/year text.
                    if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    {
                        DateTime groupIDDisplay = Convert.ToDateTime(dataRow["DocDate"]);

                        dataRow["GroupID"] = Convert.ToDateTime(dataRow["DocDate"]).ToString("yyyy/MM/dd");
                        dataRow["GroupIDDisplay"] = Convert.ToDateTime(dataRow["DocDate"]).ToString("dd/MM/yyyy");
                        dataRow["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Date) + " :";
                        dataRow["GroupIDDescription"] = Localizer.GetString(CommonString.GroupBy) + " " + groupIDDisplay.ToString("dd/MM/yyyy");

                        dataRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    {
                        DateTime dt = Convert.ToDateTime(dataRow["DocDate"]);
                        string groupID = dt.ToString("yyyyMM");

                        dataRow["GroupID"] = groupID;
                        dataRow["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(dt.Month) + " " + dt.Year;
                        dataRow["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Month) + " :";
                        dataRow["GroupIDDescription"] = Localizer.GetString(CommonString.GroupBy) + " " + CYDETOR.Misc.Utils.NumberToMonth(dt.Month) + " " + dt.Year;

                        dataRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    {
                        DateTime dt = Convert.ToDateTime(dataRow["DocDate"]);

                        dataRow["GroupID"] = dt.Year.ToString();
                        dataRow["GroupIDDisplay"] = dataRow["GroupID"];
                        dataRow["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Year) + " :";
                        dataRow["GroupIDDescription"] = Localizer.GetString(CommonString.GroupBy) + " " + dt.Year;

                        dataRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                    {
                        dataRow["GroupID"] = dataRow["DebtorCode"];
                        dataRow["GroupIDDisplay"] = dataRow["GroupID"];
                        dataRow["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.DebtorCode) + " :";
                        dataRow["GroupIDDescription"] = dataRow["DebtorName"].ToString();

                        dataRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    {
                        dataRow["GroupID"] = dataRow["CurrencyCode"];
                        dataRow["GroupIDDisplay"] = dataRow["GroupID"];
                        dataRow["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Currency) + " :";
                        dataRow["GroupIDDescription"] = dataRow["CurrencyWord"].ToString();

                        dataRow.EndEdit();

                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    {
                        dataRow["GroupID"] = dataRow["SalesAgent"];
                        dataRow["GroupIDDisplay"] = dataRow["GroupID"];
                        dataRow["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Agent) + " :";
                        dataRow["GroupIDDescription"] = dataRow["SalesAgentDescription"].ToString();

                        dataRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                    {
                        dataRow["GroupID"] = dataRow["DebtorType"];
                        dataRow["GroupIDDisplay"] = dataRow["GroupID"];
                        dataRow["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.DebtorType) + " :";
                        dataRow["GroupIDDescription"] = dataRow["DebtorTypeDescription"].ToString();

                        dataRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    {
                        dataRow["GroupID"] = dataRow["DebtorAreaCode"];
                        dataRow["GroupIDDisplay"] = dataRow["GroupID"];
                        dataRow["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Area) + " :";
                        dataRow["GroupIDDescription"] = dataRow["DebtorAreaDescription"].ToString();

                        dataRow.EndEdit();
                    }
                }
                else
                {
                    // Without criteria, rows group by debtor code and sort by document date in the
                    // same eight-digit form used for date sorting.
                    dataRow["GroupID"] = dataRow["DebtorCode"];
                    dataRow["GroupIDDisplay"] = dataRow["GroupID"];
                    dataRow["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.DebtorCode) + " :";
                    dataRow["GroupIDDescription"] = dataRow["DebtorName"].ToString();

                    DateTime dt = Convert.ToDateTime(dataRow["DocDate"]);

                    string sortDate = dt.ToString("yyyyMMdd");
                    dataRow["SortID"] = sortDate;

                    dataRow.EndEdit();
                }

                arrDebtor.Add(dataRow["DebtorCode"].ToString());
            }

            foreach (DataRow dr1 in dsReport.Tables["Master"].Select("ToDocType is not null"))
            {
                DataRow[] drs = dsReport.Tables["Detail"].Select("DocKey = " + dr1["Dockey"].ToString());

                foreach (DataRow dr2 in drs)
                {
                    dr2["RemainingSmallestQty"] = 0;
                    dr2["RemainingQty"] = 0;
                    dr2["FOCRemainingQty"] = 0;
                }
            }

            // The helper works on the assembled dsReport. The flag passed to
            // GenerateTransferToStatus is true only when the print option is Outstanding; a
            // Completed option passes false.
            SalesReportHelper helper = new SalesReportHelper(dsReport, myDBSetting);
            bool isSaleOrder = true;
            if (criteria != null)
            {
                isSaleOrder = (criteria.OutStandingSalesOrderPrintOption == SalesOrderOutStandingReportingCriteria.PrintOption.Outstanding);
            }
            helper.GenerateTransferToStatus("SO", isSaleOrder, true);

            // The relation is created with constraints turned off. Detail rows without a matching
            // master row, or repeated master DocKeys, therefore do not raise constraint errors
            // when it is added.
            DataRelation relation = new DataRelation("MasterDetailRelation",
                dsReport.Tables["Master"].Columns["DocKey"],
                dsReport.Tables["Detail"].Columns["DocKey"], false);
            dsReport.Relations.Add(relation);

            dsReport.AddDefaultTables();

            return dsReport;
        }

        /// <summary>
        /// Unlike PreparingDocumentListingReportDataSet, this reads criteria directly, so criteria
        /// must not be null here. The completed flag decides which detail query the loader runs.
        /// </summary>
        public object GetOutStandingDocumentListingReportDataSource(string dockeys, string dtlkeys, SalesOrderOutStandingReportingCriteria criteria)
        {
            bool isCompletedDoc = (criteria.OutStandingSalesOrderPrintOption == SalesOrderOutStandingReportingCriteria.PrintOption.Compeleted);

            DataSet dsReportData = this.LoadOutStandingDocumentListingReportData(dockeys, dtlkeys, isCompletedDoc);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, OutStandingListingStyleReportType);
        }

        /// <summary>
        /// Takes no keys: the designer data is a sample, and criteria only shapes the option row
        /// and grouping columns.
        /// </summary>
        public object GetOutStandingDocumentListingReportDesignerDataSource(SalesOrderOutStandingReportingCriteria criteria)
        {
            DataSet dsReportData = this.LoadOutStandingDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, OutStandingListingStyleReportType);
        }
        #endregion

        #region Print and Preview Listing

        private void RefreshDataSource(string dockeys, string dtlkeys, SalesOrderOutStandingReportingCriteria criteria)
        {
            // The cache is keyed on the document and detail key lists, group, sort, show-criteria
            // flag, print option, dates and criteria text; any one of them differing reloads from
            // the database and records the new values.
            if (string.Compare(oldDocKeyList, dockeys, false) != 0 || string.Compare(oldDtlKeyList, dtlkeys, false) != 0 ||
                oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria ||
                oldPrintOption != criteria.OutStandingSalesOrderPrintOption || !object.Equals(oldFromDate, criteria.FromDate) || !object.Equals(oldToDate, criteria.ToDate) || string.Compare(oldCriteriaText, criteria.ReadableText, false) != 0)
            {
                // The load runs before any old* field is updated, so if it throws the previous
                // values remain and the next call retries the load.
                oldDataSource = this.GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);
                oldDocKeyList = dockeys;
                oldDtlKeyList = dtlkeys;
                oldPrintOption = criteria.OutStandingSalesOrderPrintOption;
                oldFromDate = criteria.FromDate;
                oldToDate = criteria.ToDate;
                oldCriteriaText = criteria.ReadableText;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
            }
        }

        /// <summary>
        /// Refreshes the cached data source and then prints it. The title is the localized
        /// outstanding listing name, and the criteria text is passed through ReportInfo.
        /// </summary>
        public void PrintOutstandingListing(string dockeys, string dtlkeys, SalesOrderOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            RefreshDataSource(dockeys, dtlkeys, criteria);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesOrderString.OutstandingSalesOrderListing), "INV_SALES_SO_OUTLIST_REPORT_PRINT", "INV_SALES_SO_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(OutStandingReportStyle, oldDataSource, myDBSetting, isDefaultReport, ReportOption, reportInfo);
        }

        /// <summary>
        /// Same flow as PrintOutstandingListing, but sends the cached data source to
        /// ReportTool.PreviewReport with an extra false argument.
        /// </summary>
        public void PreviewOutstandingListing(string dockeys, string dtlkeys, SalesOrderOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            RefreshDataSource(dockeys, dtlkeys, criteria);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesOrderString.OutstandingSalesOrderListing), "INV_SALES_SO_OUTLIST_REPORT_PRINT", "INV_SALES_SO_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(OutStandingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, ReportOption, reportInfo);
        }

        #endregion

        #region SQL

        /// <summary>
        /// SQL Server implementation: builds the search and report queries as text with
        /// placeholders and runs them through SqlDataAdapter into the supplied DataSet.
        /// </summary>
        public class SalesOrderOutstandingReportCommandSQL : SalesOrderOutstandingReportCommand
        {
            internal SalesOrderOutstandingReportCommandSQL(DBSetting dbSetting)
                : base(dbSetting)
            { }

            #region Extra Methods
            /// <summary>
            /// Clears the cached document key list first, so that printing after this search does
            /// not reuse a data source built for earlier keys. The Outstanding option routes to
            /// OutStandingBasicSearch; every other option, including Completed, routes to
            /// CompletedBasicSearch.
            /// </summary>
            public override void BasicSearch(SalesOrderOutStandingReportingCriteria criteria,
          string columnNames, DataSet newDS, string chkEditColumnName)
            {
                oldDocKeyList = "";

                if (criteria.OutStandingSalesOrderPrintOption == SalesOrderOutStandingReportingCriteria.PrintOption.Outstanding)
                    this.OutStandingBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
                else
                    this.CompletedBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
            }


            /// <summary>
            /// Fills newDS with orders that still have quantity to transfer. The master query
            /// returns one row per qualifying order, and the detail rows are chosen through a
            /// subquery with the same filters. Partial transfer rows are added next, the master is
            /// keyed and sorted, and rows the user had ticked are ticked again when
            /// KeepSearchResult is set.
            /// </summary>
            public override void OutStandingBasicSearch(SalesOrderOutStandingReportingCriteria criteria,
                string columnNames, DataSet newDS, string chkEditColumnName)
            {
                DataTable tbMaster = newDS.Tables["Master"];
                DataTable tbDetail = newDS.Tables["Detail"];

                // The caller's column list is rebuilt as bracketed SO columns, with "]" doubled
                // inside names. RemainingAmt and BranchName are dropped because the fixed part of
                // the query computes or joins them. For example, "DocNo, DebtorCode" becomes
                // "SO.[DocNo],SO.[DebtorCode]" after the trailing comma is removed.
                string[] splitColumn = columnNames.Split(',');
                columnNames = "";
                foreach (string s in splitColumn)
                {
                    string columnname = s.Trim();
                    if (columnname != "RemainingAmt" && columnname != "BranchName")
                        columnNames += "SO.[" + columnname.Replace("]", "]]") + "],";

                }

                if (columnNames.EndsWith(","))
                    columnNames = columnNames.Remove(columnNames.Length - 1, 1);

                columnNames = columnNames.Trim();

                // The join to SODTL yields one row per order line, so DISTINCT folds them back to
                // one row per order. Kept orders are not cancelled, transferable, not transferred
                // as a whole, and have at least one top-level line with smallest or FOC quantity
                // left. RemainingAmt treats nulls as 0; for example, NetTotal 1000 with
                // TransferedAmt 400 gives 600.
                string sqlMaster = " SELECT DISTINCT {0}, SO.TransferedAmt, SO.NetTotal, " +
                    " SO.ToDocKey, SO.ToDocType, SO.DocKey, SO.CanTransferByValue, " +
                    " (COALESCE(SO.NetTotal, 0) - COALESCE(SO.TransferedAmt, 0)) as RemainingAmt, Branch.BranchName " +
                    " FROM SO " +
                    " Inner Join SODTL SODTL on SO.DocKey = SODTL.DocKey " +
                    " LEFT OUTER JOIN Debtor D ON (SO.DebtorCode = D.AccNo) " +
                    " LEFT OUTER JOIN Branch ON (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo) " +
                    " Left Outer Join Item I On (SODTL.ItemCode = I.ItemCode)" +
                    " WHERE (SO.Cancelled = 'F' AND SO.Transferable = 'T' AND SO.ToDocType Is Null AND SODTL.ParentDtlKey IS NULL) " +
                    " AND ((COALESCE(SODTL.SmallestQty,0) - COALESCE(SODTL.TransferedQty,0)) > 0 " +
                    " or (COALESCE(SODTL.FOCQty,0) - COALESCE(SODTL.FOCTransferedQty,0)) > 0 ) AND {1}";

                // Never run alone: it becomes the IN subquery of sqlDetail, so detail lines pass
                // the same order-level conditions as the master query.
                string sqlDetailDocKeys = " SELECT DISTINCT SODTL.DtlKey FROM SO " +
                    " Inner Join SODTL SODTL on SO.DocKey = SODTL.DocKey " +
                    " LEFT OUTER JOIN Debtor D ON (SO.DebtorCode = D.AccNo) " +
                    " Left Outer Join Item I On (SODTL.ItemCode = I.ItemCode)" +
                    " WHERE (SO.Cancelled = 'F' AND SO.Transferable = 'T' AND SO.ToDocType Is Null AND SODTL.ParentDtlKey IS NULL) " +
                    " AND ((COALESCE(SODTL.SmallestQty,0) - COALESCE(SODTL.TransferedQty,0)) > 0 " +
                    " or (COALESCE(SODTL.FOCQty,0) - COALESCE(SODTL.FOCTransferedQty,0)) > 0 ) AND {0}";

                // Remaining quantities are derived per line. RemainingSmallestQty is SmallestQty
                // minus TransferedQty, and RemainingQty divides that by Rate, with a null Rate
                // treated as 1. For example, 24 smallest units with 6 transferred at rate 12 give
                // 18 and 1.5, and FOCRemainingQty is FOCQty minus FOCTransferedQty.
                string sqlDetail = " Select * , (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                    " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                    " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
                    " From SODTL Where Transferable = 'T' And " +
                    " ((COALESCE(SmallestQty,0) - COALESCE(TransferedQty,0)) > 0 " +
                    " or (COALESCE(FOCQty,0) - COALESCE(FOCTransferedQty,0)) > 0 ) And " +
                    " DtlKey in ({0})";

                // The connection is closed and disposed in finally, whether the search succeeds or
                // fails.
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmdMaster = new SqlCommand();
                    SqlCommand cmdDetailDocKeys = new SqlCommand();
                    cmdMaster.Connection = conn;
                    cmdDetailDocKeys.Connection = conn;
                    // GetWhereSQL adds its parameters to the command it is given. An empty
                    // condition becomes (1=1) so the trailing AND in each query stays valid. When
                    // the condition is not empty, GetWhereSQL is called again with
                    // cmdDetailDocKeys so that command gets its own set of parameters for the same
                    // text.
                    string whereCriteria = GetWhereSQL(criteria, cmdMaster);
                    if (whereCriteria == string.Empty)
                    {
                        sqlMaster = string.Format(sqlMaster, columnNames, "(1=1)");
                        sqlDetailDocKeys = string.Format(sqlDetailDocKeys, "(1=1)");
                    }
                    else
                    {
                        sqlMaster = string.Format(sqlMaster, columnNames, whereCriteria);
                        string whereCriteriaDetailDocKeys = GetWhereSQL(criteria, cmdDetailDocKeys);
                        sqlDetailDocKeys = string.Format(sqlDetailDocKeys, whereCriteriaDetailDocKeys);
                    }

                    // The agent filter text goes into both queries. The second BuildSalesAgentSQL
                    // call is made for the parameters it puts on cmdDetailDocKeys; its returned
                    // text is not used.
                    string agentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdMaster, "SO.SalesAgent");
                    if (agentFilter != string.Empty)
                    {
                        sqlMaster += " AND " + agentFilter;
                        sqlDetailDocKeys += " AND " + agentFilter;
                        myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdDetailDocKeys, "SO.SalesAgent");
                    }

                    // The location restriction is appended to the master query only; the detail
                    // subquery is not extended with it.
                    string locationFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "SO");
                    if (locationFilter.Length > 0)
                    {
                        sqlMaster += " AND " + locationFilter;
                    }

                    // sqlDetailDocKeys is spliced into sqlDetail, and cmdDetailDocKeys runs that
                    // combined text. This is why the detail command needed the where and agent
                    // parameters as well.
                    sqlDetail = string.Format(sqlDetail, sqlDetailDocKeys);
                    cmdMaster.CommandText = sqlMaster;
                    cmdDetailDocKeys.CommandText = sqlDetail;

                    SqlDataAdapter adapterMaster = new SqlDataAdapter(cmdMaster);
                    SqlDataAdapter adapterDetailDocKeys = new SqlDataAdapter(cmdDetailDocKeys);

                    long[] selectedDocKeys = null;

                    // Without KeepSearchResult every table in newDS is cleared, including transfer
                    // tables added by earlier searches. With it, the DocKeys of ticked rows are
                    // saved before the fill, so the ticks can be set again on the refreshed rows.
                    if (!criteria.KeepSearchResult)
                    {
                        foreach (DataTable dt in newDS.Tables)
                        {
                            dt.Clear();
                        }
                    }
                    else
                    {
                        if ((chkEditColumnName.Length > 0) && (tbMaster.Rows.Count > 0))
                        {
                            // The select expression takes the check column name as given; for a
                            // column named Check it becomes "Check = true".
                            DataRow[] selectedRows = tbMaster.Select(string.Format("{0} = true", chkEditColumnName));
                            selectedDocKeys = new Int64[selectedRows.Length];
                            for (int i = 0; i < selectedRows.Length; i++)
                                selectedDocKeys[i] = Convert.ToInt64(selectedRows[i]["DocKey"]);
                        }
                    }

                    // The connection is opened once so both fills share it. Rows fill the caller's
                    // existing tables rather than new ones.
                    conn.Open();
                    adapterMaster.Fill(tbMaster);
                    adapterDetailDocKeys.Fill(tbDetail);

                    // Partial transfer rows are fetched only when the search found at least one
                    // order.
                    if (tbMaster.Rows.Count > 0)
                    {
                        GetPartialTransferredTo_Table(newDS);
                    }

                    // The DocKey primary key is set only if none exists. Rows.Find, used to
                    // restore the ticks, needs it.
                    if (tbMaster.PrimaryKey.Length == 0)
                        tbMaster.PrimaryKey = new DataColumn[] { tbMaster.Columns["DocKey"] };

                    // Only the DefaultView is sorted, so the table's row order is unchanged. A
                    // SortBy value outside these four leaves the existing sort as it was.
                    if (criteria.SortBy == DetailListingSortByOption.DocNo)
                        tbMaster.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        tbMaster.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                        tbMaster.DefaultView.Sort = "DebtorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                        tbMaster.DefaultView.Sort = "DebtorName";

                    // Saved keys that are no longer in the result are skipped, because Find
                    // returns null for them.
                    if (selectedDocKeys != null)
                    {
                        foreach (long key in selectedDocKeys)
                        {
                            DataRow selectDR = tbMaster.Rows.Find(key);
                            if (selectDR != null)
                                selectDR[chkEditColumnName] = true;
                        }
                    }

                }
                catch (SqlException sqlExp)
                {
                    // The exception is handed to DataError and then rethrown, so the caller still
                    // sees the failure.
                    DataError.HandleSqlException(sqlExp);
                    throw;
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
            /// <summary>
            /// Fills newDS with transferred orders. The master query returns orders transferred as
            /// a whole. A second query, filled into the same master table, adds orders not
            /// transferred as a whole that qualify through strDetailCheckSql. Detail lines are then
            /// loaded for every master DocKey, and both transfer tables are attached. Finally the
            /// transferred and remaining quantities of whole-transferred orders are swapped.
            /// </summary>
            public override void CompletedBasicSearch(SalesOrderOutStandingReportingCriteria criteria,
            string columnNames, DataSet newDS, string chkEditColumnName)
            {
                DataTable tbMaster = newDS.Tables["Master"];
                DataTable tbDetail = newDS.Tables["Detail"];

                // The column list is rebuilt the same way as in OutStandingBasicSearch, so both
                // master queries return the same column set and can share one table.
                string[] splitColumn = columnNames.Split(',');
                columnNames = "";
                foreach (string s in splitColumn)
                {
                    string columnname = s.Trim();
                    if (columnname != "RemainingAmt" && columnname != "BranchName")
                        columnNames += "SO.[" + columnname.Replace("]", "]]") + "],";

                }
                if (columnNames.EndsWith(","))
                    columnNames = columnNames.Remove(columnNames.Length - 1, 1);

                columnNames = columnNames.Trim();
                string sqlMaster = " SELECT DISTINCT {0}, SO.TransferedAmt, SO.NetTotal, " +
            " SO.ToDocKey, SO.ToDocType, SO.DocKey, SO.CanTransferByValue, " +
            " (COALESCE(SO.NetTotal, 0) - COALESCE(SO.TransferedAmt, 0)) as RemainingAmt, Branch.BranchName " +
            " FROM SO " +
            " Inner Join SODTL SODTL on SO.DocKey = SODTL.DocKey " +
            " LEFT OUTER JOIN Debtor D ON (SO.DebtorCode = D.AccNo) " +
            " LEFT OUTER JOIN Branch ON (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo) " +
            " Left Outer Join Item I On (SODTL.ItemCode = I.ItemCode)" +
            " WHERE (SO.Cancelled = 'F' AND SO.Transferable = 'T' AND SO.ToDocType Is Not Null) AND {1}";

                // By default, adds orders not transferred as a whole whose DocKey is absent from
                // strDetailCheckSql's result. That result lists orders with any transferable line
                // still holding smallest or FOC quantity, so what remains are orders with no such
                // line left.
                string sqlDetailDocKeys = " SELECT DISTINCT {0}, SO.TransferedAmt, SO.NetTotal, " +
                    " SO.ToDocKey, SO.ToDocType, SO.DocKey, SO.CanTransferByValue, " +
                    " (COALESCE(SO.NetTotal, 0) - COALESCE(SO.TransferedAmt, 0)) as RemainingAmt, Branch.BranchName " +
                    " FROM SO " +
                    " Inner Join SODTL SODTL on SO.DocKey = SODTL.DocKey " +
                    " LEFT OUTER JOIN Debtor D ON (SO.DebtorCode = D.AccNo) " +
                    " LEFT OUTER JOIN Branch ON (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo) " +
                    " Left Outer Join Item I On (SODTL.ItemCode = I.ItemCode)" +
                    " WHERE (SO.Cancelled = 'F' AND SO.Transferable = 'T' AND SO.ToDocType Is Null) AND " +
                    " SO.DocKey Not IN ({1}) AND {2}";

                // Lists the DocKeys of orders with at least one transferable line that has
                // quantity left, for use in the NOT IN test above.
                string strDetailCheckSql = "Select DISTINCT DocKey From SODTL Where " +
                    " Transferable = 'T' and " +
                    "((COALESCE(SmallestQty,0) - COALESCE(TransferedQty,0)) > 0 " +
                    "or (COALESCE(FOCQty,0) - COALESCE(FOCTransferedQty,0)) > 0) ";

                // With IncludePartialCompleted, the second query instead keeps orders with at
                // least one transferable line whose transferred or FOC transferred quantity is
                // above zero. Orders that still have quantity left can then appear as well.
                if (criteria.IncludePartialCompleted)
                {
                    sqlDetailDocKeys = " SELECT DISTINCT {0}, SO.TransferedAmt, SO.NetTotal, " +
                     " SO.ToDocKey, SO.ToDocType, SO.DocKey, SO.CanTransferByValue, " +
                     " (COALESCE(SO.NetTotal, 0) - COALESCE(SO.TransferedAmt, 0)) as RemainingAmt, Branch.BranchName " +
                     " FROM SO " +
                     " Inner Join SODTL SODTL on SO.DocKey = SODTL.DocKey " +
                     " LEFT OUTER JOIN Debtor D ON (SO.DebtorCode = D.AccNo) " +
                     " LEFT OUTER JOIN Branch ON (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo) " +
                     " Left Outer Join Item I On (SODTL.ItemCode = I.ItemCode)" +
                     " WHERE (SO.Cancelled = 'F' AND SO.Transferable = 'T' AND SO.ToDocType Is Null) AND " +
                     " SODTL.DtlKey IN ({1}) AND {2}";

                    strDetailCheckSql = "Select DtlKey From SODTL Where " +
                        " Transferable = 'T' and " +
                        "(COALESCE(TransferedQty,0) > 0 " +
                        "or COALESCE(FOCTransferedQty,0) > 0) ";
                }


                // Loads the lines of the listed orders that have something transferred, or that
                // belong to an order transferred as a whole. The joins to SO, Debtor and Item let
                // the where condition refer to those tables' columns.
                string sqlDetail = " Select SODTL.*, (COALESCE(SODTL.SmallestQty, 0) - COALESCE(SODTL.TransferedQty, 0)) As RemainingSmallestQty, " +
                    " ((COALESCE(SODTL.SmallestQty, 0) - COALESCE(SODTL.TransferedQty, 0)) / COALESCE(SODTL.Rate, 1)) As RemainingQty, " +
                    " (COALESCE(SODTL.FOCQty, 0) - COALESCE(SODTL.FOCTransferedQty, 0)) As FOCRemainingQty " +
                    " From SODTL " +
                    " LEFT OUTER JOIN SO ON SO.DocKey=SODTL.DocKey" +
                    " LEFT OUTER JOIN Debtor D ON (SO.DebtorCode = D.AccNo) " +
                    " Left Outer Join Item I On (SODTL.ItemCode = I.ItemCode)" +
                    " Where SODTL.Transferable = 'T' And (COALESCE(SODTL.TransferedQty, 0) > 0 " +
                    " or COALESCE(SODTL.FOCTransferedQty, 0) > 0 or SO.ToDocType IS Not Null) And SODTL.DocKey in ({0}) AND {1}";

                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmdMaster = new SqlCommand();
                    SqlCommand cmdDetailDocKeys = new SqlCommand();
                    SqlCommand cmdDetail = new SqlCommand();

                    cmdMaster.Connection = conn;
                    cmdDetailDocKeys.Connection = conn;
                    cmdDetail.Connection = conn;

                    // Each of the three commands gets its own GetWhereSQL call, because parameters
                    // are added to the command passed in and each command needs its own copy.
                    string whereMasterCriteria = GetWhereSQL(criteria, cmdMaster);
                    string whereDetailDocKeysCriteria = GetWhereSQL(criteria, cmdDetailDocKeys);
                    string whereDetailCriteria = GetWhereSQL(criteria, cmdDetail);

                    if (whereMasterCriteria == string.Empty)
                    {
                        sqlMaster = string.Format(sqlMaster, columnNames, "(1=1)");
                    }
                    else
                    {
                        sqlMaster = string.Format(sqlMaster, columnNames, whereMasterCriteria);
                    }
                    if (whereDetailDocKeysCriteria == string.Empty)
                    {
                        // The docKeys query has three placeholders: the column list, the
                        // strDetailCheckSql subquery and the where condition.
                        sqlDetailDocKeys = string.Format(sqlDetailDocKeys, columnNames, strDetailCheckSql, "(1=1)");
                    }
                    else
                    {
                        sqlDetailDocKeys = string.Format(sqlDetailDocKeys, columnNames, strDetailCheckSql, whereDetailDocKeysCriteria);
                    }
                    // Agent and location filters extend the two master-level queries. cmdDetail
                    // only sees orders already chosen by them through the DocKey list.
                    string agentFilter = myUserAuthentication.FilterAgent.
                        BuildSalesAgentSQL(cmdMaster, "SO.SalesAgent");
                    if (agentFilter != string.Empty)
                    {
                        sqlMaster += " AND " + agentFilter;
                        sqlDetailDocKeys += " AND " + agentFilter;
                        myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdDetailDocKeys, "SO.SalesAgent");
                    }
                    string locationFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "SO");
                    if (locationFilter.Length > 0)
                    {
                        sqlMaster += " AND " + locationFilter;
                        sqlDetailDocKeys += " AND " + locationFilter;
                    }
                    cmdMaster.CommandText = sqlMaster;
                    cmdDetailDocKeys.CommandText = sqlDetailDocKeys;



                    SqlDataAdapter adapterMaster = new SqlDataAdapter(cmdMaster);
                    SqlDataAdapter adapterDetailDocKeys = new SqlDataAdapter(cmdDetailDocKeys);

                    long[] selectedDocKeys = null;

                    if (!criteria.KeepSearchResult)
                    {
                        foreach (DataTable dt in newDS.Tables)
                        {
                            dt.Clear();
                        }
                    }
                    else
                    {
                        if ((chkEditColumnName.Length > 0) && (tbMaster.Rows.Count > 0))
                        {
                            DataRow[] selectedRows = tbMaster.Select(string.Format("{0} = true", chkEditColumnName));
                            selectedDocKeys = new Int64[selectedRows.Length];
                            for (int i = 0; i < selectedRows.Length; i++)
                                selectedDocKeys[i] = Convert.ToInt64(selectedRows[i]["DocKey"]);
                        }
                    }

                    conn.Open();
                    adapterMaster.Fill(tbMaster);
                    // Both results go into tbMaster, so the master table holds the
                    // whole-transferred orders together with the orders from the second query.
                    adapterDetailDocKeys.Fill(tbMaster);
                    // Despite its name, this collects the DocKeys of all master rows. They are
                    // comma-joined (rows 5 and 9 give "5,9") and placed directly in the IN list of
                    // sqlDetail. With KeepSearchResult, rows kept from an earlier search are
                    // included too.
                    string strDtlKeys = "";
                    foreach (DataRow dr in tbMaster.Rows)
                    {
                        strDtlKeys += dr["DocKey"].ToString() + ",";
                    }
                    if (strDtlKeys.EndsWith(","))
                        strDtlKeys = strDtlKeys.Remove(strDtlKeys.Length - 1, 1);

                    strDtlKeys = strDtlKeys.Trim();

                    // With no master rows the detail query is skipped, and so is the partial
                    // transfer lookup, which reads detail DtlKeys.
                    if (strDtlKeys.Length > 0)
                    {
                        if (whereDetailCriteria == string.Empty)
                        {
                            sqlDetail = string.Format(sqlDetail, strDtlKeys, "(1=1)");
                        }
                        else
                        {
                            sqlDetail = string.Format(sqlDetail, strDtlKeys, whereDetailCriteria);
                        }
                        cmdDetail.CommandText = sqlDetail;
                        SqlDataAdapter adapterDetail = new SqlDataAdapter(cmdDetail);
                        adapterDetail.Fill(tbDetail);
                        // Runs only after the detail fill, since it builds its key list from the
                        // Detail table's DtlKeys.
                        GetPartialTransferredTo_Table(newDS);
                    }

                    if (tbMaster.Rows.Count > 0)
                    {
                        GetFullTransferredTo_Table(newDS);
                    }

                    if (tbMaster.PrimaryKey.Length == 0)
                        tbMaster.PrimaryKey = new DataColumn[] { tbMaster.Columns["DocKey"] };

                    if (criteria.SortBy == DetailListingSortByOption.DocNo)
                        tbMaster.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        tbMaster.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                        tbMaster.DefaultView.Sort = "DebtorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                        tbMaster.DefaultView.Sort = "DebtorName";

                    if (selectedDocKeys != null)
                    {
                        foreach (long key in selectedDocKeys)
                        {
                            DataRow selectDR = tbMaster.Rows.Find(key);
                            if (selectDR != null)
                                selectDR[chkEditColumnName] = true;
                        }
                    }

                    // Completed orders transferred as a whole keep transferred and remaining
                    // quantities swapped here, so the listing shows the transferred amount in the
                    // remaining columns; the old TransferedQty is already in smallest units, so it
                    // becomes RemainingSmallestQty and RemainingQty is it divided by Rate, e.g. 36
                    // at rate 12 gives 3.
                    foreach (DataRow dr in tbMaster.Select("ToDocKey IS NOT NULL"))
                    {
                        foreach (DataRow drDtl in newDS.Tables["Detail"].Select(string.Format("DocKey = {0}", dr["DocKey"])))
                        {
                            // Every original value is read into locals before any write, so each
                            // assignment below uses the values from before the swap.
                            decimal TransferedQty = Convert.ToDecimal(drDtl["TransferedQty"]);
                            decimal Rate = Convert.ToDecimal(drDtl["Rate"]);

                            decimal FOCTransferedQty = Convert.ToDecimal(drDtl["FOCTransferedQty"]);
                            decimal FOCRemainingQty = Convert.ToDecimal(drDtl["FOCRemainingQty"]);
                            // FOC values swap directly. For example, FOCTransferedQty 2 with
                            // FOCRemainingQty 0 becomes 0 transferred and 2 remaining.
                            drDtl["TransferedQty"] = Convert.ToDecimal(drDtl["RemainingSmallestQty"]);
                            // A Rate of 0 would make the division fail, so RemainingQty then takes
                            // the raw TransferedQty; 36 at rate 0 stays 36.
                            drDtl["RemainingQty"] = Rate != 0 ? TransferedQty / Rate : TransferedQty;
                            drDtl["RemainingSmallestQty"] = TransferedQty;

                            drDtl["FOCTransferedQty"] = FOCRemainingQty;
                            drDtl["FOCRemainingQty"] = FOCTransferedQty;
                        }
                    }

                    // All rows are marked unchanged, so the swapped quantities and restored ticks
                    // are not held as pending edits in the caller's DataSet.
                    newDS.AcceptChanges();
                }
                catch (SqlException sqlExp)
                {
                    DataError.HandleSqlException(sqlExp);
                    throw;
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
            private void GetFullTransferredTo_Table(DataSet newDS)
            {
                DataTable tbFullTransferToTable = new DataTable();
                ArrayList alTransferToDocKeys = new ArrayList();

                foreach (DataRow dr in newDS.Tables["Master"].Rows)
                {
                    if (!alTransferToDocKeys.Contains(dr["ToDocKey"].ToString()))
                    {
                        SalesTransferToStatusSQL transferToSQL = new SalesTransferToStatusSQL("SO", dr["DocNo"].ToString(), myDBSetting);
                        DataTable dtFullTransferdTo = transferToSQL.GetFullTransferStatus();
                        if (dtFullTransferdTo != null)
                        {
                            // While the merged table has no rows, each non-null result replaces it
                            // through Copy, which also brings its schema. Later results are
                            // appended row by row with ImportRow.
                            if (tbFullTransferToTable.Rows.Count > 0)
                            {
                                foreach (DataRow drFullTransferedTo in dtFullTransferdTo.Rows)
                                {
                                    tbFullTransferToTable.ImportRow(drFullTransferedTo);
                                }
                            }
                            else
                            {
                                tbFullTransferToTable = dtFullTransferdTo.Copy();
                            }
                        }
                        alTransferToDocKeys.Add(dr["ToDocKey"].ToString());
                    }
                }
                if (tbFullTransferToTable != null && tbFullTransferToTable.Rows.Count > 0)
                {
                    tbFullTransferToTable.TableName = "Full Transferred To Table";
                    if (!newDS.Tables.Contains("Full Transferred To Table"))
                    {
                        newDS.Tables.Add(tbFullTransferToTable);
                        DataRelation relationFullTransferred = new DataRelation("Master_FullTransferToTable",
                            newDS.Tables["Master"].Columns["ToDocKey"],
                            tbFullTransferToTable.Columns["DocKey"], false);
                        newDS.Relations.Add(relationFullTransferred);
                    }
                    else
                    {
                        newDS.Tables["Full Transferred To Table"].Clear();
                        foreach (DataRow dr in tbFullTransferToTable.Rows)
                        {
                            newDS.Tables["Full Transferred To Table"].ImportRow(dr);

                        }
                    }
                }

            }
            /// <summary>
            /// Finds lines in the DO, IV, CS and XS tables that were copied from these order lines
            /// without a full transfer option. All of them are gathered into one
            /// PartialTransferToTable, which is linked to Detail by FromDocDtlKey. A Qty2 column
            /// gives each such quantity in the order line's rate.
            /// </summary>
            private void GetPartialTransferredTo_Table(DataSet newDS)
            {
                DataTable tbDetail = newDS.Tables["Detail"];

                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    // Detail DtlKeys are comma-joined, for example "101,102", and the trailing
                    // comma is removed. The whole string is passed as one parameter and expanded
                    // by LIST in each query.
                    string dtlKeys = "";
                    foreach (DataRow dr in tbDetail.Rows)
                    {
                        dtlKeys += dr["DtlKey"].ToString() + ",";
                    }
                    dtlKeys = dtlKeys.Trim();
                    if (dtlKeys.EndsWith(","))
                        dtlKeys = dtlKeys.Remove(dtlKeys.Length - 1, 1);

                    DataTable tbPartialTransferToTable = new DataTable("PartialTransferToTable");

                    // With no detail rows nothing is queried and no table is added or cleared, so
                    // an existing PartialTransferToTable keeps its previous rows.
                    if (dtlKeys.Length > 0)
                    {
                        // The four queries have the same shape and differ only in the source
                        // tables and the literal DocType. They can therefore fill one table, and
                        // each row records which table it came from.
                        string doSqlPartialTransfer = " Select 'DO' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                            " B.UOM " +
                            " From DO A, DODTL B Where " +
                            " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'SO' AND B.FromDocNo Is not null AND " +
                            " B.FromDocDtlKey is not null AND " +
                            " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";
                        string ivSqlPartialTransfer = " Select 'IV' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                            " B.UOM " +
                            " From IV A, IVDTL B Where " +
                            " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'SO' AND B.FromDocNo Is not null AND " +
                            " B.FromDocDtlKey is not null AND " +
                            " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";
                        string csSqlPartialTransfer = " Select 'CS' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                            " B.UOM " +
                            " From CS A, CSDTL B Where " +
                            " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'SO' AND B.FromDocNo Is not null AND " +
                            " B.FromDocDtlKey is not null AND " +
                            " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";
                        string xsSqlPartialTransfer = " Select 'XS' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                            " B.UOM " +
                            " From XS A, XSDTL B Where " +
                            " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'SO' AND B.FromDocNo Is not null AND " +
                            " B.FromDocDtlKey is not null AND " +
                            " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        SqlCommand cmdDO = new SqlCommand();
                        SqlCommand cmdIV = new SqlCommand();
                        SqlCommand cmdCS = new SqlCommand();
                        SqlCommand cmdXS = new SqlCommand();
                        cmdDO.Connection = conn;
                        cmdIV.Connection = conn;
                        cmdCS.Connection = conn;
                        cmdXS.Connection = conn;
                        cmdDO.CommandText = doSqlPartialTransfer;
                        cmdIV.CommandText = ivSqlPartialTransfer;
                        cmdCS.CommandText = csSqlPartialTransfer;
                        cmdXS.CommandText = xsSqlPartialTransfer;
                        cmdDO.Parameters.AddWithValue("@dtlList", dtlKeys);
                        cmdIV.Parameters.AddWithValue("@dtlList", dtlKeys);
                        cmdCS.Parameters.AddWithValue("@dtlList", dtlKeys);
                        cmdXS.Parameters.AddWithValue("@dtlList", dtlKeys);
                        SqlDataAdapter DOadapterTable = new SqlDataAdapter(cmdDO);
                        SqlDataAdapter IVadapterTable = new SqlDataAdapter(cmdIV);
                        SqlDataAdapter CSadapterTable = new SqlDataAdapter(cmdCS);
                        SqlDataAdapter XSadapterTable = new SqlDataAdapter(cmdXS);

                        // The first fill creates the table's columns; the later fills append rows
                        // because they return the same column names.
                        DOadapterTable.Fill(tbPartialTransferToTable);
                        IVadapterTable.Fill(tbPartialTransferToTable);
                        CSadapterTable.Fill(tbPartialTransferToTable);
                        XSadapterTable.Fill(tbPartialTransferToTable);

                        // Qty2 is added once and left empty for every row until the loop below
                        // fills it.
                        if (!tbPartialTransferToTable.Columns.Contains("Qty2"))
                        {
                            DataColumn dt = new DataColumn("Qty2", typeof(decimal));
                            tbPartialTransferToTable.Columns.Add(dt);
                        }
                        if (tbPartialTransferToTable.Rows.Count > 0)
                        {
                            foreach (DataRow partialTransferRow in tbPartialTransferToTable.Rows)
                            {
                                // Qty2 converts a transferred quantity into the order line's rate:
                                // Qty times the row's Rate, divided by the order line's Rate, then
                                // rounded by RoundQuantity. For example, 24 at rate 1 against an
                                // order line at rate 12 gives 2. When the order line's Rate is 0,
                                // Qty2 stays empty.
                                decimal subFromDocDtlKey = Convert.ToDecimal(partialTransferRow["FromDocDtlKey"]);
                                // The matching detail row always exists, because every
                                // FromDocDtlKey here was taken from tbDetail's DtlKeys.
                                decimal rate1 = Convert.ToDecimal(tbDetail.Select("DtlKey = " + subFromDocDtlKey.ToString(), "", DataViewRowState.CurrentRows)[0]["Rate"]);
                                decimal rate2 = Convert.ToDecimal(partialTransferRow["Rate"]);
                                decimal Qty = Convert.ToDecimal(partialTransferRow["Qty"]);
                                if (rate1 != 0)
                                {
                                    partialTransferRow["Qty2"] = myDecimalSetting.RoundQuantity((Qty * rate2) / rate1);
                                }
                            }
                        }

                        // The table and its relation without constraints are added on the first
                        // call only. Later calls clear the existing table and import the new rows,
                        // keeping the relation.
                        if (!newDS.Tables.Contains("PartialTransferToTable"))
                        {
                            newDS.Tables.Add(tbPartialTransferToTable);
                            DataRelation relationPartialTransferred = new DataRelation("Detail_PartialTransferToTable",
                                newDS.Tables["Detail"].Columns["DtlKey"],
                                tbPartialTransferToTable.Columns["FromDocDtlKey"], false);
                            newDS.Relations.Add(relationPartialTransferred);
                        }
                        else
                        {
                            newDS.Tables["PartialTransferToTable"].Clear();
                            foreach (DataRow dr in tbPartialTransferToTable.Rows)
                            {
                                newDS.Tables["PartialTransferToTable"].ImportRow(dr);
                            }
                        }
                    }
                }
                catch (SqlException sqlExp)
                {
                    DataError.HandleSqlException(sqlExp);
                    throw;
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
            protected override DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys, bool isCompletedDoc)
            {
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

                string masterSQL = " Select A.* from vSalesOrder A where A.ToDocKey is null And A.DocKey IN (SELECT * FROM LIST(@DocKeyList))";


                string masterSQLWithTransferDO = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vSalesOrder A " +
                    " LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area " +
                    " ON (Debtor.AreaCode=Area.AreaCode), DO B Where A.ToDocKey = B.DocKey and A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) ";

                string masterSQLWithTransferIV = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vSalesOrder A " +
                    " LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area " +
                    " ON (Debtor.AreaCode=Area.AreaCode), IV B Where A.ToDocKey = B.DocKey and A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) ";

                string masterSQLWithTransferCS = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vSalesOrder A " +
                    " LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area " +
                    " ON (Debtor.AreaCode=Area.AreaCode), CS B Where A.ToDocKey = B.DocKey and A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) ";

                string masterSQLWithTransferXS = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vSalesOrder A " +
                    "\tLEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area " +
                    " ON (Debtor.AreaCode=Area.AreaCode), XS B Where A.ToDocKey = B.DocKey and A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) ";

                string detailSQLFromDtlKeys = " SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                          " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                          " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
                          " FROM vSalesOrderDetail WHERE " +
                          "  Transferable = 'T' and " +
                          " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) > 0 or " +
                          " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) > 0) AND " +
                          " DtlKey IN (SELECT * FROM LIST(@DtlKeyList)) ORDER BY Seq";

                if (isCompletedDoc)
                {
                    // For completed documents, a line qualifies if any of it was transferred, or
                    // if its order was transferred as a whole. This matches the detail rule used
                    // by CompletedBasicSearch.
                    detailSQLFromDtlKeys = " SELECT d.*, (COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) As RemainingSmallestQty, " +
                         " ((COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) / COALESCE(d.Rate, 1)) As RemainingQty, " +
                         " (COALESCE(d.FOCQty, 0) - COALESCE(d.FOCTransferedQty, 0)) As FOCRemainingQty " +
                         " FROM vSalesOrderDetail d LEFT OUTER JOIN vSalesOrder s ON s.DocKey=d.DocKey WHERE " +
                         "  d.Transferable = 'T' and " +
                         " ((COALESCE(d.TransferedQty, 0) > 0 or " +
                         " COALESCE(d.FOCTransferedQty, 0) > 0) or s.ToDocType IS Not Null) AND " +
                         " d.DtlKey IN (SELECT * FROM LIST(@DtlKeyList)) ORDER BY Seq";
                }

                try
                {
                    DataSet newDS = new DataSet();
                    SqlCommand cmd = new SqlCommand();
                    SqlCommand cmdWithDO = new SqlCommand();
                    SqlCommand cmdWithIV = new SqlCommand();
                    SqlCommand cmdWithCS = new SqlCommand();
                    SqlCommand cmdWithXS = new SqlCommand();
                    SqlCommand cmdDtls = new SqlCommand();
                    cmd.Connection = conn;
                    cmdWithDO.Connection = conn;
                    cmdWithIV.Connection = conn;
                    cmdWithCS.Connection = conn;
                    cmdWithXS.Connection = conn;
                    cmdDtls.Connection = conn;
                    cmd.CommandText = masterSQL;
                    cmdWithDO.CommandText = masterSQLWithTransferDO;
                    cmdWithIV.CommandText = masterSQLWithTransferIV;
                    cmdWithCS.CommandText = masterSQLWithTransferCS;
                    cmdWithXS.CommandText = masterSQLWithTransferXS;
                    cmdDtls.CommandText = detailSQLFromDtlKeys;
                    cmd.Parameters.AddWithValue("@DocKeyList", docKeys);
                    cmdWithDO.Parameters.AddWithValue("@DocKeyList", docKeys);
                    cmdWithIV.Parameters.AddWithValue("@DocKeyList", docKeys);
                    cmdWithCS.Parameters.AddWithValue("@DocKeyList", docKeys);
                    cmdWithXS.Parameters.AddWithValue("@DocKeyList", docKeys);
                    cmdDtls.Parameters.AddWithValue("@DtlKeyList", dtlKeys);

                    SqlDataAdapter adapterMaster = new SqlDataAdapter(cmd);
                    SqlDataAdapter adapterMasterWithDO = new SqlDataAdapter(cmdWithDO);
                    SqlDataAdapter adapterMasterWithIV = new SqlDataAdapter(cmdWithIV);
                    SqlDataAdapter adapterMasterWithCS = new SqlDataAdapter(cmdWithCS);
                    SqlDataAdapter adapterMasterWithXS = new SqlDataAdapter(cmdWithXS);
                    SqlDataAdapter adapterDetail = new SqlDataAdapter(cmdDtls);

                    // The fill order matters: the plain master rows come first, and each target
                    // table's rows are appended to the same Master table. Each Fill opens and
                    // closes the still-closed connection itself.
                    adapterMaster.Fill(newDS, "Master");
                    adapterMasterWithDO.Fill(newDS, "Master");
                    adapterMasterWithIV.Fill(newDS, "Master");
                    adapterMasterWithCS.Fill(newDS, "Master");
                    adapterMasterWithXS.Fill(newDS, "Master");
                    adapterDetail.Fill(newDS, "Detail");

                    // Keys are set only after every fill has run, and setting them requires each
                    // DocKey, and each DtlKey for Detail, to appear once across the merged rows.
                    if (newDS.Tables["Master"].PrimaryKey.Length == 0)
                    {
                        newDS.Tables["Master"].PrimaryKey = new DataColumn[]{
                    newDS.Tables["Master"].Columns["DocKey"]};
                    }

                    if (newDS.Tables["Detail"].PrimaryKey.Length == 0)
                    {
                        newDS.Tables["Detail"].PrimaryKey = new DataColumn[]{
                    newDS.Tables["Detail"].Columns["DtlKey"]};
                    }

                    return newDS;

                }
                catch (SqlException sqlExp)
                {
                    DataError.HandleSqlException(sqlExp);
                    throw;
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

            /// <summary>
            /// Designer sample: the first eight rows of vSalesOrder and the details of eight
            /// DocKeys chosen the same way, with details ordered by DocKey and Seq.
            /// </summary>
            protected override DataSet LoadOutStandingDocumentListingReportDesignerData()
            {
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                string masterSQL = " SELECT Top 8 *  FROM  vSalesOrder";

                string detailSQL = "SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                                  " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                                  " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
                                  " FROM vSalesOrderDetail " +
                                  " WHERE DocKey IN " +
                                  " (SELECT TOP 8 DocKey FROM vSalesOrder) " +
             " ORDER BY DocKey, Seq";

                try
                {
                    DataSet newDS = new DataSet();
                    SqlCommand cmd = new SqlCommand();
                    SqlCommand cmdDetail = new SqlCommand();
                    cmd.Connection = conn;
                    cmdDetail.Connection = conn;
                    cmd.CommandText = masterSQL;
                    cmdDetail.CommandText = detailSQL;

                    SqlDataAdapter adapterMaster = new SqlDataAdapter(cmd);
                    SqlDataAdapter adapterDetail = new SqlDataAdapter(cmdDetail);

                    adapterMaster.Fill(newDS, "Master");
                    adapterDetail.Fill(newDS, "Detail");

                    if (newDS.Tables["Master"].PrimaryKey.Length == 0)
                    {
                        newDS.Tables["Master"].PrimaryKey = new DataColumn[]{
                    newDS.Tables["Master"].Columns["DocKey"]};
                    }

                    if (newDS.Tables["Detail"].PrimaryKey.Length == 0)
                    {
                        newDS.Tables["Detail"].PrimaryKey = new DataColumn[]{
                    newDS.Tables["Detail"].Columns["DtlKey"]};
                    }

                    return newDS;

                }
                catch (SqlException sqlExp)
                {
                    DataError.HandleSqlException(sqlExp);
                    throw;
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
            /// <summary>
            /// Combines thirteen report filters into one SearchCriteria with MatchAll set, and
            /// builds its SQL against cmd so the parameters land on that command. Date bounds are
            /// then appended, both inclusive. Because the date parameter names are fixed, each call
            /// needs a command that does not already hold them, which is why callers pass a new
            /// command per call.
            /// </summary>
            protected string GetWhereSQL(SalesOrderOutStandingReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                SearchCriteria criteria = new SearchCriteria();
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
                criteria.AddFilter(reportingCriteria.DeliveryDateFilter);
                criteria.MatchAll = true;
                string sql = criteria.BuildSQL(cmd);
                // DateTime.MinValue means no bound. For example, only a FromDate with no other
                // filters yields just the SO.DocDate >= @DocDate1 condition, with no leading AND.
                if (reportingCriteria.FromDate != DateTime.MinValue)
                {
                    if (sql != "")
                        sql += " AND SO.DocDate >= @DocDate1 ";
                    else
                        sql += " SO.DocDate >= @DocDate1 ";
                    cmd.Parameters.AddWithValue("@DocDate1", reportingCriteria.FromDate);
                }
                if (reportingCriteria.ToDate != DateTime.MinValue)
                {
                    if (sql != "")
                        sql += " AND SO.DocDate <= @DocDate2 ";
                    else
                        sql += " SO.DocDate <= @DocDate2 ";
                    cmd.Parameters.AddWithValue("@DocDate2", reportingCriteria.ToDate);
                }
                return sql;
            }
            #endregion

        }
        #endregion
    }
}
