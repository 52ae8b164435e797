/*
 * Turns quotation search results into a report data source and prints or previews it. The database
 * work sits in virtual hooks, which the SQL Server subclass returned by Create overrides. Print
 * and preview first call RefreshDataSource, which rebuilds only when the keys or criteria differ
 * from the values cached in the old* fields. A rebuild loads Master and Detail through
 * LoadOutStandingDocumentListingReportData and passes them to
 * PreparingDocumentListingReportDataSet. That method copies both tables, adds a one-row Report
 * Option table and grouping and sorting columns, zeroes the remaining quantities of quotations
 * transferred as a whole, and links Master to Detail.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;

using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Report;
using System.Data.SqlClient;
using CYDETOR.TelroNex.CommonAccounting;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public partial class QuotationOutstandingReportCommand : SalesCommonCommand
    {
        /// <summary>
        /// Report style passed to ReportTool; it is also printed as the PrintOption text for every
        /// print option other than Compeleted.
        /// </summary>
        public const string OutStandingReportStyle = "Outstanding Quotation";

        /// <summary>
        /// Passed as dataName to DocumentReportDataSet by both data source methods.
        /// </summary>
        public const string OutStandingListingStyleReportType = "Outstanding Quotation Listing";

        /// <summary>
        /// The old* fields hold the values that the cached oldDataSource was built with.
        /// RefreshDataSource compares against them and updates them together after each rebuild.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;

        protected DetailListingSortByOption oldSortBy;

        protected bool oldShowCriteria;

        /// <summary>
        /// Data source cached from the last print or preview. It is reused while the doc keys,
        /// detail keys and report criteria stay the same.
        /// </summary>
        protected object oldDataSource = new object();

        protected string oldDocKeyList = "";

        protected string oldDtlKeyList = "";

        protected QuotationOutStandingReportingCriteria.PrintOption oldPrintOption;

        /// <summary>
        /// These hold boxed DateTime values and are null until the first rebuild, so the first
        /// comparison always finds a change.
        /// </summary>
        protected object oldFromDate;

        protected object oldToDate;

        protected string oldCriteriaText;

        internal QuotationOutstandingReportCommand(DBSetting dbSetting)
            : base(dbSetting, "QT")
        {

        }

        /// <summary>
        /// Only SQL Server gets a command; any other server type goes to
        /// ThrowServerTypeNotSupportedException, and the method returns null if that call comes
        /// back.
        /// </summary>
        public static QuotationOutstandingReportCommand Create(DBSetting dbSetting)
        {
            QuotationOutstandingReportCommand command = null;
            if (dbSetting.ServerType == DBServerType.SQLServer)
                command = new QuotationOutstandingReportCommandSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return command;
        }

        /// <summary>
        /// No-op in the base class; the SQL Server subclass supplies the search.
        /// </summary>
        public virtual void BasicSearch(QuotationOutStandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        public virtual void OutStandingBasicSearch(QuotationOutStandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        public virtual void CompletedBasicSearch(QuotationOutStandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// The base returns null; the SQL Server subclass supplies the loaded Master and Detail
        /// set.
        /// </summary>
        protected virtual DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlkeys, QuotationOutStandingReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            return null;
        }

        
        protected override string GetReportOptionFilename()
        {
            return "OutstandingDeliveryOrderReportOption.setting";
        }

        /// <summary>
        /// dsReportData must hold Master at index 0 and Detail at index 1. Copies are added, so the
        /// loaded set itself is not changed, and the copies keep the names "Master" and "Detail"
        /// that the lookups below use.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, QuotationOutStandingReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet newDS = new DocumentReportDataSet(myDBSetting, dataName, "Quotation Master", "Quotation Detail");
            newDS.Tables.Add(dsReportData.Tables[0].Copy());
            newDS.Tables.Add(dsReportData.Tables[1].Copy());
            DataTable reportOptionTable = new DataTable("Report Option");
            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("SortBy", typeof(string));
            reportOptionTable.Columns.Add("PrintOption", typeof(string));
            reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            
            // A null criteria is replaced by a default instance, so the option row and the
            // grouping loop can read its properties.
            if (criteria == null)
            {
                criteria = new QuotationOutStandingReportingCriteria();
            }

            // The single option row carries the criteria text, show-criteria flag, grouping,
            // sorting, dates and filter descriptions to the report.
            DataRow reportOptionRow = reportOptionTable.NewRow();
            reportOptionRow["Criteria"] = criteria.ReadableText;
            reportOptionRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            reportOptionRow["GroupBy"] = criteria.GroupBy;
            reportOptionRow["SortBy"] = criteria.SortBy;
            // Compeleted prints as "Completed Quotation", and every other option prints
            // OutStandingReportStyle.
            if (criteria.OutStandingQuotationPrintOption == QuotationOutStandingReportingCriteria.PrintOption.Compeleted)
            {
                reportOptionRow["PrintOption"] = "Completed Quotation";
            }
            else
            {
                reportOptionRow["PrintOption"] = OutStandingReportStyle;
            }
            reportOptionRow["FromDate"] = criteria.FromDate;
            reportOptionRow["ToDate"] = criteria.ToDate;
            reportOptionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            reportOptionRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            reportOptionRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            reportOptionRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            reportOptionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            reportOptionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            reportOptionRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            
            reportOptionTable.Rows.Add(reportOptionRow);

            newDS.Tables.Add(reportOptionTable);

            // Five string columns are added to Master: GroupID and SortID hold keys to group and
            // sort by, and the other three hold the texts describing each group.
            newDS.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            newDS.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
            newDS.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            newDS.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            newDS.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

            ArrayList debtorCodeList = new ArrayList(newDS.Tables[0].Rows.Count);
            foreach (DataRow dr in newDS.Tables[0].Rows)
            {
                if (criteria != null)
                {

                    // Dates become year, month and day digits, so sorting SortID as text keeps
                    // date order. A SortBy value not listed leaves SortID null.
                    if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        DateTime docDate = Convert.ToDateTime(dr["DocDate"]);
                        string sortKey = docDate.ToString("yyyyMMdd");
                        dr["SortID"] = sortKey;
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    {
                        dr["SortID"] = dr["DocNo"].ToString();
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    {
                        dr["SortID"] = dr["DebtorCode"];
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    {
                        dr["SortID"] = dr["DebtorName"];
                    }

                    // GroupID is built so that text order matches group order (yyyy/MM/dd, yyyyMM
                    // or the year), while GroupIDDisplay uses dd/MM/yyyy or the NumberToMonth text
                    // with the year. The code-based options group by a code and describe the group
                    // with its matching name or description column. A GroupBy value not listed
                    // leaves all four group columns null.
                    if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    {
                        DateTime date = Convert.ToDateTime(dr["DocDate"]);
                        dr["GroupID"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy/MM/dd");
                        dr["GroupIDDisplay"] = Convert.ToDateTime(dr["DocDate"]).ToString("dd/MM/yyyy");
                        dr["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Date) + " :";
                        dr["GroupIDDescription"] = Localizer.GetString(CommonString.GroupBy) + " " + date.ToString("dd/MM/yyyy");
                        dr.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    {
                        DateTime date = Convert.ToDateTime(dr["DocDate"]);
                        dr["GroupID"] = date.ToString("yyyyMM");
                        dr["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(date.Month) + " " + date.Year.ToString();
                        dr["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Month) + " :";
                        dr["GroupIDDescription"] = Localizer.GetString(CommonString.GroupBy) + " " + CYDETOR.Misc.Utils.NumberToMonth(date.Month) + " " + date.Year.ToString();
                        dr.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    {
                        DateTime date = Convert.ToDateTime(dr["DocDate"]);
                        dr["GroupID"] = date.Year.ToString();
                        dr["GroupIDDisplay"] = dr["GroupID"];
                        dr["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Year) + " :";
                        dr["GroupIDDescription"] = Localizer.GetString(CommonString.GroupBy) + " " + date.Year.ToString();
                        dr.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                    {
                        dr["GroupID"] = dr["DebtorCode"];
                        dr["GroupIDDisplay"] = dr["GroupID"];
                        dr["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.DebtorCode) + " :";
                        dr["GroupIDDescription"] = dr["DebtorName"].ToString();
                        dr.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    {
                        dr["GroupID"] = dr["CurrencyCode"];
                        dr["GroupIDDisplay"] = dr["GroupID"];
                        dr["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Currency) + " :";
                        dr["GroupIDDescription"] = dr["CurrencyWord"].ToString();
                        dr.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    {
                        dr["GroupID"] = dr["SalesAgent"];
                        dr["GroupIDDisplay"] = dr["GroupID"];
                        dr["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Agent) + " :";
                        dr["GroupIDDescription"] = dr["SalesAgentDescription"].ToString();
                        dr.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                    {
                        dr["GroupID"] = dr["DebtorType"];
                        dr["GroupIDDisplay"] = dr["GroupID"];
                        dr["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.DebtorType) + " :";
                        dr["GroupIDDescription"] = dr["DebtorTypeDescription"].ToString();
                        dr.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    {
                        dr["GroupID"] = dr["DebtorAreaCode"];
                        dr["GroupIDDisplay"] = dr["GroupID"];
                        dr["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.Area) + " :";
                        dr["GroupIDDescription"] = dr["DebtorAreaDescription"].ToString();
                        dr.EndEdit();
                    }
                }
                else
                {
                    dr["GroupID"] = dr["DebtorCode"];
                    dr["GroupIDDisplay"] = dr["GroupID"];
                    dr["GroupIDName"] = Localizer.GetString(DetailListingGroupByOption.DebtorCode) + " :";
                    dr["GroupIDDescription"] = dr["DebtorName"].ToString();
                    DateTime docDate = Convert.ToDateTime(dr["DocDate"]);
                    string sortKey = docDate.ToString("yyyyMMdd");
                    dr["SortID"] = sortKey;
                    dr.EndEdit();
                }
               
                debtorCodeList.Add(dr["DebtorCode"].ToString());
            }

            foreach (DataRow query1 in newDS.Tables["Master"].Select("ToDocType is not null"))
            {
                DataRow[] drDetail = newDS.Tables["Detail"].Select("DocKey = " + query1["Dockey"].ToString());

                foreach (DataRow dr1 in drDetail)
                {
                    dr1["RemainingSmallestQty"] = 0;
                    dr1["RemainingQty"] = 0;
                }
            }

            SalesReportHelper theReportHelper = new SalesReportHelper(newDS, myDBSetting);

            // The transfer-status flag is true only for the Outstanding print option.
            bool useOutstandingQuotation = true;
            if (criteria != null)
            {
                useOutstandingQuotation = criteria.OutStandingQuotationPrintOption == QuotationOutStandingReportingCriteria.PrintOption.Outstanding;
            }

            theReportHelper.GenerateTransferToStatus("QT", useOutstandingQuotation, false);
            // Created without constraints, so no unique or foreign-key constraint is added to
            // either table.
            DataRelation rel = new DataRelation("MasterDetailRelation", newDS.Tables["Master"].Columns["DocKey"], newDS.Tables["Detail"].Columns["DocKey"], false);
            newDS.Relations.Add(rel);

            newDS.AddDefaultTables();

            return newDS;

        }

        /// <summary>
        /// Always loads fresh rows for the given keys and formats them; caching is left to
        /// RefreshDataSource.
        /// </summary>
        public object GetOutStandingDocumentListingReportDataSource(string dockeys, string dtlkeys, QuotationOutStandingReportingCriteria criteria)
        {
            DataSet newDS = LoadOutStandingDocumentListingReportData(dockeys, dtlkeys, criteria);
            return PreparingDocumentListingReportDataSet(newDS, criteria, OutStandingListingStyleReportType);

        }

        /// <summary>
        /// Same formatting as the real report, applied to the eight-quotation sample set, for use
        /// in the report designer.
        /// </summary>
        public object GetOutStandingDocumentListingReportDesignerDataSource(QuotationOutStandingReportingCriteria criteria)
        {
            DataSet newDS = LoadOutStandingDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(newDS, criteria, OutStandingListingStyleReportType);
        }

        /// <summary>
        /// The data source is rebuilt only when the doc keys, detail keys, group, sort,
        /// show-criteria, print option, dates or criteria text change.
        /// </summary>
        private void RefreshDataSource(string dockeys, string dtlkeys, QuotationOutStandingReportingCriteria criteria)
        {
            // Nine values are compared, and the string comparisons are case-sensitive. The cached
            // fields are updated only after loading succeeds, so if loading throws, the next call
            // tries the rebuild again.
            if (string.Compare(oldDocKeyList, dockeys, false) != 0 || string.Compare(oldDtlKeyList, dtlkeys, false) != 0 || this.oldGroupBy != criteria.GroupBy || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.IsShowCriteria || this.oldPrintOption != criteria.OutStandingQuotationPrintOption || !object.Equals(this.oldFromDate, criteria.FromDate) || !object.Equals(this.oldToDate, criteria.ToDate) || string.Compare(this.oldCriteriaText, criteria.ReadableText, false) != 0)
            {
                oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);
                oldDocKeyList = dockeys;
                oldDtlKeyList = dtlkeys;
                this.oldPrintOption = criteria.OutStandingQuotationPrintOption;
                this.oldFromDate = criteria.FromDate;
                this.oldToDate = criteria.ToDate;
                this.oldCriteriaText = criteria.ReadableText;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
            }
        }

        /// <summary>
        /// Prints from the data source that RefreshDataSource keeps.
        /// </summary>
        public void PrintOutstandingListing(string dockeys, string dtlkeys, QuotationOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            RefreshDataSource(dockeys, dtlkeys, criteria);

            ReportInfo theReportInfo = new ReportInfo(Localizer.GetString(QuotationString.PrintOutstandingQuotationListing), "INV_SALES_QT_OUTLIST_REPORT_PRINT", "INV_SALES_QT_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
            // oldDataSource may be the same object used by an earlier print or preview when
            // nothing has changed.
            ReportTool.PrintReport(OutStandingReportStyle, oldDataSource, myDBSetting,
                isDefaultReport, ReportOption, theReportInfo);
        }

        public void PreviewOutstandingListing(string dockeys, string dtlkeys, QuotationOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            RefreshDataSource(dockeys, dtlkeys, criteria);

            ReportInfo theReportInfo = new ReportInfo(Localizer.GetString(QuotationString.PrintOutstandingQuotationListing), "INV_SALES_QT_OUTLIST_REPORT_PRINT", "INV_SALES_QT_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
            // Uses the same cached data source as printing, so previewing and then printing with
            // unchanged inputs loads the data only once.
            ReportTool.PreviewReport(OutStandingReportStyle, oldDataSource, myDBSetting,
                isDefaultReport, false, ReportOption, theReportInfo);
        }
    }
}
