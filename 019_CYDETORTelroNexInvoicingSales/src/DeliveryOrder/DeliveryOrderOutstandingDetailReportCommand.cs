/*
 * Builds, caches and sends to print or preview the detail listing of outstanding or completed
 * delivery orders. Create rejects MS Access and returns a
 * DeliveryOrderOutstandingDetailReportCommandSQL with the database setting assigned. The two
 * loaders here return null, and a subclass can override them. A report is built by loading a
 * DataSet through a virtual loader and then passing it to PreparingDocumentListingReportDataSet.
 * That method moves the first table into a DocumentReportDataSet, adds a one-row option table,
 * clears the remaining quantities of transferred rows and adds the transfer status. Print and
 * preview share one cached data source, which is rebuilt only when the key list, grouping, sorting
 * or show-criteria flag changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using System.Xml.Serialization;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    public class DeliveryOrderOutstandingDetailReportCommand
    {
        /// <summary>
        /// Loaded from the user setting file in the constructor and passed unchanged to every print
        /// and preview call.
        /// </summary>
        private BasicReportOption myReportOption;
        protected DBSetting myDBSetting;
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        protected const string MasterTableName = "Master";
        public const string OutStandingReportStyle = "Detail Outstanding Delivery Order";


        /// <summary>
        /// Values used for the last build of oldDataSource; PrintOutstandingListing and
        /// PreviewOutstandingListing compare the incoming request with these to decide whether the
        /// cached data source can be reused.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria = false;
        protected object oldDataSource = new object();
        protected string oldDocKeyList = "";

        /// <summary>
        /// Any exception from loading the saved setting is swallowed. A failed load, or one that
        /// yields null, leaves a new BasicReportOption in place, so myReportOption is never null
        /// after construction.
        /// </summary>
        internal DeliveryOrderOutstandingDetailReportCommand()
        {
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OutstandingDeliveryOrderDetailReportOption.setting");
            }
            catch
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public static DeliveryOrderOutstandingDetailReportCommand Create(DBSetting dbSetting)
        {
            // MS Access is refused before any object is built, so every instance from Create has a
            // non-Access setting.
            if (dbSetting.ServerType == DBServerType.MSAccess) dbSetting.ThrowServerTypeNotSupportedException();
            // The object initializer assigns myDBSetting after the constructor has run, so the
            // constructor itself cannot use the database setting.
            return new DeliveryOrderOutstandingDetailReportCommandSQL()
            {
                myDBSetting = dbSetting
            };
        }

        protected string GetWhereSQL(DeliveryOrderOutStandingReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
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
            searchCriteria.AddFilter(reportingCriteria.DeliveryDateFilter);

            
            
            searchCriteria.MatchAll = true;

            string whereSQL = searchCriteria.BuildSQL(cmd);
            // DateTime.MinValue means the bound is unset; both bounds are inclusive.
            if (reportingCriteria.FromDate != DateTime.MinValue)
            {
                // AND is prefixed only when something already precedes it, so the fragment never
                // begins with a dangling AND.
                if (whereSQL != "")
                {
                    whereSQL += (" AND DO.DocDate >= @DocDate1 ");
                }
                else
                {
                    whereSQL += (" DO.DocDate >= @DocDate1 ");
                }
                cmd.Parameters.AddWithValue("@DocDate1", reportingCriteria.FromDate);
            }
            if (reportingCriteria.ToDate != DateTime.MinValue)
            {
                if (whereSQL != "")
                {
                    whereSQL += (" AND DO.DocDate <= @DocDate2 ");
                }
                else
                {
                    whereSQL += (" DO.DocDate <= @DocDate2 ");
                }
                cmd.Parameters.AddWithValue("@DocDate2", reportingCriteria.ToDate);
            }
            return whereSQL;
        }
        
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, DeliveryOrderOutStandingReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet reportDS = new DocumentReportDataSet(myDBSetting, dataName, "Delivery Order Master");

            System.Data.DataTable mainDataTable = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet, so it is removed from the source before
            // being added; adding it while still attached would throw.
            dsReportData.Tables.Remove(mainDataTable);
            reportDS.Tables.Add(mainDataTable);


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

            // A null criteria is replaced with a default instance so that the option row below can
            // read its properties.
            if (criteria == null)
                criteria = new DeliveryOrderOutStandingReportingCriteria();

            // The option table gets exactly one row, which carries the criteria text, layout
            // choices and filter descriptions for the report layout.
            DataRow newrow = reportOptionTable.NewRow();
            newrow["Criteria"] = criteria.ReadableText;
            newrow["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            newrow["GroupBy"] = criteria.GroupBy;
            newrow["SortBy"] = criteria.SortBy;
            // Any print option other than Compeleted is labelled as outstanding.
            if (criteria.OutStandingDeliveryOrderPrintOption == DeliveryOrderOutStandingReportingCriteria.PrintOption.Compeleted)
            {
                newrow["PrintOption"] = "Completed Delivery Order";
            }
            else
            {
                newrow["PrintOption"] = "Outstanding Delivery Order";
            }
            newrow["FromDate"] = criteria.FromDate;
            newrow["ToDate"] = criteria.ToDate;
            newrow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            newrow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            newrow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            newrow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            newrow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            newrow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            newrow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            
            reportOptionTable.Rows.Add(newrow);

            reportDS.Tables.Add(reportOptionTable);

            foreach (DataRow row in mainDataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row["ToDocType"].ToString().Length > 0)
                {
                    row["RemainingSmallestQty"] = 0;
                    row["RemainingQty"] = 0;
                    row["FOCRemainingQty"] = 0;
                }
            }

            SalesReportHelper reportHelper = new SalesReportHelper(reportDS, myDBSetting);
            bool remainOrZeroOption = true;
            if (criteria != null)
            {
                // True only for the Outstanding option. This value goes to
                // GenerateTransferToStatusForDetailListing along with the "DO" document type.
                remainOrZeroOption = criteria.OutStandingDeliveryOrderPrintOption == DeliveryOrderOutStandingReportingCriteria.PrintOption.Outstanding;
            }

            reportHelper.GenerateTransferToStatusForDetailListing("DO", remainOrZeroOption, false);
            // Default tables are added only after the main and option tables are in place and the
            // transfer status has been generated.
            reportDS.AddDefaultTables();

            return reportDS;
        }

        /// <summary>
        /// The key list goes to the loader, and the criteria go to both the loader and the option
        /// table.
        /// </summary>
        public object GetOutStandingDocumentListingReportDataSource(string dockeys, DeliveryOrderOutStandingReportingCriteria criteria)
        {
            DataSet reportDS = LoadOutStandingDocumentListingReportData(dockeys, criteria);
            return PreparingDocumentListingReportDataSet(reportDS, criteria, "Outstanding Delivery Order Detail Listing");
        }

        /// <summary>
        /// Loads the designer sample data without keys or criteria; the criteria are used only to
        /// fill the option table.
        /// </summary>
        public object GetOutStandingDocumentListingReportDesignerDataSource(DeliveryOrderOutStandingReportingCriteria criteria)
        {
            DataSet reportDS = LoadOutStandingDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(reportDS, criteria, "Outstanding Delivery Order Detail Listing");
        }

        public void PrintOutstandingListing(string dockeys, DeliveryOrderOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            // Rebuilds the data source only when the key list differs by case-sensitive comparison
            // or when the grouping, sorting or show-criteria flag differs. Other criteria values
            // are not compared, so a change in only those reuses the cached oldDataSource.
            if (string.Compare(oldDocKeyList, dockeys, false) != 0 || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria)
            {
                oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, criteria);
                oldDocKeyList = dockeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
            }

            // A new ReportInfo is built on every call, even when the cached data source is reused,
            // so the readable criteria text is always current.
            ReportInfo rptInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.OutstandingDeliveryOrderDetailListing), "INV_SALES_DO_OUTDTL_REPORT_PRINT", "INV_SALES_DO_OUTDTL_REPORT_EXPORT", criteria.ReadableText);

            ReportTool.PrintReport(OutStandingReportStyle, oldDataSource, myDBSetting, isDefaultReport, myReportOption, rptInfo);
        }

        public void PreviewOutstandingListing(string dockeys, DeliveryOrderOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            // Uses the same cache test and fields as PrintOutstandingListing, so a preview
            // followed by a print of the same request loads the data only once.
            if (string.Compare(oldDocKeyList, dockeys, false) != 0 || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria)
            {
                oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, criteria);
                oldDocKeyList = dockeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
            }
            
            ReportInfo rptInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.OutstandingDeliveryOrderDetailListing), "INV_SALES_DO_OUTDTL_REPORT_PRINT", "INV_SALES_DO_OUTDTL_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(OutStandingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, myReportOption, rptInfo);
        }

        /// <summary>
        /// The three search methods do nothing here and exist to be overridden.
        /// </summary>
        public virtual void BasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        { 
        
        }
        public virtual void OutStandingBasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        { 
        }

        public virtual void CompletedBasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        { 
        }

        /// <summary>
        /// The base returns null. A working report therefore needs an override that returns a
        /// DataSet whose first table holds the detail rows.
        /// </summary>
        protected virtual DataSet LoadOutStandingDocumentListingReportData(string docKeys, DeliveryOrderOutStandingReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            return null;
        }
    }
}
