/*
 * Builds the data for the outstanding (or completed) delivery order listing report, then prints or
 * previews it. Create rejects Xml database settings and returns a
 * DeliveryOrderOutstandingReportCommandSQL, which supplies the rows through the virtual load
 * methods. Print and preview call GetOutStandingDocumentListingReportDataSource, which loads raw
 * master and detail tables. It passes them to PreparingDocumentListingReportDataSet, which adds
 * group and sort keys, one report option row, transfer status and a master-detail relation. The
 * prepared data is cached in the old* fields and shared by print and preview until the key lists,
 * grouping, sorting or show-criteria choice change.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// Base command whose data-loading members are virtual and return nothing here, so working
    /// instances come from Create as the SQL subclass.
    /// </summary>
    public class DeliveryOrderOutstandingReportCommand
    {
        /// <summary>
        /// Per-user print options, loaded once in the constructor and handed to ReportTool on every
        /// print and preview.
        /// </summary>
        BasicReportOption myReportOption;
        protected DBSetting myDBSetting;
	    /// <summary>
	    /// Last prepared report data. With the key list, group, sort and show-criteria fields it
	    /// decides whether print or preview must rebuild before reporting.
	    /// </summary>
	    protected object oldDataSource = new object();
        protected string oldDocKeyList = "";
        protected string oldDtlKeyList = "";
	
        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        #region Const
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";

        /// <summary>
        /// Passed to ReportTool as the report style name, and also written as the print option text
        /// for any print option other than Compeleted.
        /// </summary>
        public const string OutStandingReportStyle = "Outstanding Delivery Order";
        /// <summary>
        /// Data name given to DocumentReportDataSet for both the live and the designer data source.
        /// </summary>
        public const string OutStandingListingStyleReportType = "Outstanding Delivery Order Listing";
        #endregion

	    protected DetailListingGroupByOption oldGroupBy;
	    protected DetailListingSortByOption oldSortBy;
	    protected bool oldShowCriteria;

	
	
        internal DeliveryOrderOutstandingReportCommand()
        {
            try
            {
                // A missing or unreadable setting is swallowed by the empty catch, and the null
                // check below then falls back to default options.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OutstandingDeliveryOrderReportOption.setting");
            }
            catch
            {
            }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public static DeliveryOrderOutstandingReportCommand Create(DBSetting dbSetting)
        {
            // Xml settings go to ThrowServerTypeNotSupportedException before any command object is
            // built.
            if (dbSetting.ServerType == DBServerType.Xml)
                dbSetting.ThrowServerTypeNotSupportedException();

            // The SQL subclass is created here, so the virtual load methods resolve to its
            // versions. The DB setting is assigned afterwards because the constructor takes none.
            DeliveryOrderOutstandingReportCommand reportCommand = new DeliveryOrderOutstandingReportCommandSQL();
            reportCommand.myDBSetting = dbSetting;

            return reportCommand;
        }

        /// <summary>
        /// Returns a condition fragment without the WHERE keyword and registers its parameters on
        /// cmd, so cmd must be the command that later runs this fragment.
        /// </summary>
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
            
            // Every filter must hold (AND). The filters are built first, and the date bounds below
            // are appended after them.
            searchCriteria.MatchAll = true;
            

            string whereSQL = searchCriteria.BuildSQL(cmd);

            // DateTime.MinValue means no lower bound. AND is prefixed only when the fragment
            // already has text, so with no filters and only FromDate set the result is just the
            // DocDate >= condition.
            if (reportingCriteria.FromDate != DateTime.MinValue)
            {
                if (whereSQL != "")
                    whereSQL += " AND DO.DocDate >= @DocDate1 ";
                else
                    whereSQL += " DO.DocDate >= @DocDate1 ";

                cmd.Parameters.AddWithValue("@DocDate1", reportingCriteria.FromDate);
            }

            // The upper bound is inclusive as well. With both bounds set, the fragment ends with
            // the two DocDate conditions joined by AND.
            if (reportingCriteria.ToDate != DateTime.MinValue)
            {
                if (whereSQL != "")
                    whereSQL += " AND DO.DocDate <= @DocDate2 ";
                else
                    whereSQL += " DO.DocDate <= @DocDate2 ";

                cmd.Parameters.AddWithValue("@DocDate2", reportingCriteria.ToDate);
            }

            return whereSQL;
        }

        /// <summary>
        /// Expects the master table at index 0 and the detail table at index 1, named Master and
        /// Detail, because later steps look them up by those names. The copies leave dsReportData
        /// itself unchanged.
        /// </summary>
        DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, DeliveryOrderOutStandingReportingCriteria criteria, string dataName)
        {
            
            DocumentReportDataSet produceDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Delivery Order Master", "Delivery Order Detail");
            
            produceDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            produceDataSet.Tables.Add(dsReportData.Tables[1].Copy());
     
            // A single-row table that carries the criteria text, grouping, sorting, print option,
            // date range and filter type strings into the report.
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
            
            // A null criteria is replaced by a default one, so the option row and the group and
            // sort keys below can still be filled.
            if (criteria == null)
               criteria = new DeliveryOrderOutStandingReportingCriteria();

            DataRow reportOptionRow = reportOptionTable.NewRow();
            
            reportOptionRow["Criteria"] = criteria.ReadableText;
            reportOptionRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            reportOptionRow["GroupBy"] = criteria.GroupBy;
            reportOptionRow["SortBy"] = criteria.SortBy;

            // Only the Compeleted option prints as completed. Every other value is labelled with
            // the outstanding report style.
            if (criteria.OutStandingDeliveryOrderPrintOption == DeliveryOrderOutStandingReportingCriteria.PrintOption.Compeleted)
                reportOptionRow["PrintOption"] = "Completed Delivery Order";
            else
                reportOptionRow["PrintOption"] = OutStandingReportStyle;
                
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
            produceDataSet.Tables.Add(reportOptionTable);
            
            // Filled per master row below for the report layout to group and sort on. A group or
            // sort option not matched in the loop leaves these columns null.
            produceDataSet.Tables[0].Columns.Add("GroupID", Type.GetType("System.String"));
            produceDataSet.Tables[0].Columns.Add("GroupIDDisplay", Type.GetType("System.String"));
            produceDataSet.Tables[0].Columns.Add("GroupIDName", Type.GetType("System.String"));
            produceDataSet.Tables[0].Columns.Add("GroupIDDescription", Type.GetType("System.String"));
            produceDataSet.Tables[0].Columns.Add("SortID", Type.GetType("System.String"));

            ArrayList allDebtorCodes = new ArrayList(produceDataSet.Tables[0].Rows.Count);
           
          
            foreach (DataRow masterRow in produceDataSet.Tables[0].Rows)
            {
                if (criteria != null)
                {
                    if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        DateTime dt = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                        // yyyyMMdd is fixed width with the year first, so comparing SortID as text
                        // gives chronological order.
                        string sortID = dt.ToString("yyyyMMdd");
                        masterRow["SortID"] = sortID;
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    {
                        // DocNo is compared as text, so document numbers of different length order
                        // character by character rather than numerically.
                        masterRow["SortID"] = masterRow["DocNo"].ToString();
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    {
                        masterRow["SortID"] = masterRow["DebtorCode"];
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    {
                        masterRow["SortID"] = masterRow["DebtorName"];
                    }						
                    // For each grouping, GroupID is the key rows are grouped on, GroupIDDisplay is
                    // what the heading shows, and GroupIDName and GroupIDDescription label it.
                    if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    {
                        DateTime dt = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                        // The key is year first so groups order chronologically, while the
                        // displayed value is day first.
                        masterRow["GroupID"] = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]).ToString("yyyy/MM/dd");
                        masterRow["GroupIDDisplay"] = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]).ToString("dd/MM/yyyy");
                        masterRow["GroupIDName"] = Localizer.GetString(DeliveryOrderOutstandingGroupByOption.Date) + " :";
                        masterRow["GroupIDDescription"] = Localizer.GetString(CommonString.GroupBy) + " " + dt.ToString("dd/MM/yyyy");
                        masterRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    {
                        DateTime dt = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                        // yyyyMM puts all documents from one calendar month in the same group. The
                        // display shows the month name followed by the year.
                        string groupID = dt.ToString("yyyyMM");
                        masterRow["GroupID"] = groupID;
                        masterRow["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(dt.Month) + " " + dt.Year.ToString();
                        masterRow["GroupIDName"] = Localizer.GetString(DeliveryOrderOutstandingGroupByOption.Month) + " :";
                        masterRow["GroupIDDescription"] = (Localizer.GetString(CommonString.GroupBy) + " " + CYDETOR.Misc.Utils.NumberToMonth(dt.Month) + " " + dt.Year.ToString());
                        masterRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    {
                        DateTime dt = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                        masterRow["GroupID"] = dt.Year.ToString();
                        masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                        masterRow["GroupIDName"] = Localizer.GetString(DeliveryOrderOutstandingGroupByOption.Year) + " :";
                        masterRow["GroupIDDescription"] = Localizer.GetString(CommonString.GroupBy) + " " + dt.Year.ToString();
                        masterRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                    {
                        // Code-based groupings use the code as both key and display, and a
                        // matching description column for GroupIDDescription.
                        masterRow["GroupID"] = masterRow["DebtorCode"];
                        masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                        masterRow["GroupIDName"] = Localizer.GetString(DeliveryOrderOutstandingGroupByOption.DebtorCode) + " :";
                        masterRow["GroupIDDescription"] = masterRow["DebtorName"].ToString();
                        masterRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    {
                        masterRow["GroupID"] = masterRow["CurrencyCode"];
                        masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                        masterRow["GroupIDName"] = Localizer.GetString(DeliveryOrderOutstandingGroupByOption.Currency) + " :";
                        masterRow["GroupIDDescription"] = masterRow["CurrencyWord"].ToString();
                        masterRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    {
                        masterRow["GroupID"] = masterRow["SalesAgent"];
                        masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                        masterRow["GroupIDName"] = Localizer.GetString(DeliveryOrderOutstandingGroupByOption.Agent) + " :";
                        masterRow["GroupIDDescription"] = masterRow["SalesAgentDescription"].ToString();
                        masterRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                    {
                        masterRow["GroupID"] = masterRow["DebtorType"];
                        masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                        masterRow["GroupIDName"] = Localizer.GetString(DeliveryOrderOutstandingGroupByOption.DebtorType) + " :";
                        masterRow["GroupIDDescription"] = masterRow["DebtorTypeDescription"].ToString();
                        masterRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    {
                        masterRow["GroupID"] = masterRow["DebtorAreaCode"];
                        masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                        masterRow["GroupIDName"] = Localizer.GetString(DeliveryOrderOutstandingGroupByOption.Area) + " :";
                        masterRow["GroupIDDescription"] = masterRow["DebtorAreaDescription"].ToString();
                        masterRow.EndEdit();
                    }
                }
                else
                {
                    masterRow["GroupID"] = masterRow["DebtorCode"];
                    masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                    masterRow["GroupIDName"] = Localizer.GetString(DeliveryOrderOutstandingGroupByOption.DebtorCode) + " :";
                    masterRow["GroupIDDescription"] = masterRow["DebtorName"].ToString();
                    
                    DateTime dt = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                    string sortID = dt.ToString("yyyyMMdd");
                    
                    // Sort ID is Date
                    masterRow["SortID"] = sortID;

                    masterRow.EndEdit();
                }

                allDebtorCodes.Add(masterRow["DebtorCode"].ToString());
            }

            foreach (DataRow masterRow in produceDataSet.Tables[MasterTableName].Select("ToDocType is not null"))
            {
                // The DocKey value is concatenated into the filter expression unquoted, which
                // relies on DocKey being numeric.
                foreach (DataRow DORow in produceDataSet.Tables[DetailTableName].Select("DocKey = " + masterRow["Dockey"].ToString()))
                {
                    DORow["RemainingSmallestQty"] = 0;
                    DORow["RemainingQty"] = 0;
                    DORow["FOCRemainingQty"] = 0;
                }
            }

		    SalesReportHelper reportHelper = new SalesReportHelper(produceDataSet, myDBSetting);

            // Received amounts are generated only for the Outstanding print option. The completed
            // listing passes false.
            bool generateReceivedAmount = true;
            if(criteria != null)
			    generateReceivedAmount = (criteria.OutStandingDeliveryOrderPrintOption == DeliveryOrderOutStandingReportingCriteria.PrintOption.Outstanding ? true : false);
			reportHelper.GenerateTransferToStatus("DO", generateReceivedAmount,false);
            
		    // The final false skips creating constraints, so detail rows whose DocKey has no
		    // master do not make the relation throw.
		    DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation", produceDataSet.Tables[MasterTableName].Columns["DocKey"],
			    produceDataSet.Tables[DetailTableName].Columns["DocKey"], false);
		    produceDataSet.Relations.Add(masterDetailRelation);

		    // Called last, after the relation and option table are in place, and the finished set
		    // is the object returned to callers.
		    produceDataSet.AddDefaultTables();
		    return produceDataSet;
        }

        /// <summary>
        /// Loads through the virtual loader, which must return a set with at least two tables. The
        /// base version returns null, so only a subclass override can supply data.
        /// </summary>
        public object GetOutStandingDocumentListingReportDataSource(string dockeys, string dtlkeys, DeliveryOrderOutStandingReportingCriteria criteria)
        {
            DataSet dsReportData = LoadOutStandingDocumentListingReportData(dockeys, dtlkeys);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, OutStandingListingStyleReportType);
        }

        /// <summary>
        /// Same preparation as the live source but fed by the designer loader, so layouts can be
        /// edited against real column shapes.
        /// </summary>
        public object GetOutStandingDocumentListingReportDesignerDataSource(DeliveryOrderOutStandingReportingCriteria criteria)
        {
            DataSet dsReportData = LoadOutStandingDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, OutStandingListingStyleReportType);            
        }
    
        /// <summary>
        /// Rebuilds the cached data source only when needed, then prints it with the stored user
        /// options.
        /// </summary>
        public void PrintOutstandingListing(string dockeys, string dtlkeys, DeliveryOrderOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            // Reloading is skipped only when the document and detail key lists, group, sort and
            // show-criteria choice all match the previous call. Any other change to the criteria
            // reuses the data source already built. The key lists are compared with case sensitivity.
            if (string.Compare(oldDocKeyList, dockeys, false) != 0 ||
                string.Compare(oldDtlKeyList, dtlkeys, false) != 0 ||
                oldGroupBy != criteria.GroupBy ||
                oldSortBy != criteria.SortBy ||
                oldShowCriteria != criteria.IsShowCriteria)
            {
                oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);

                oldDocKeyList = dockeys;
                oldDtlKeyList = dtlkeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
            }
            

            // The localized title, the print and export identifiers and the criteria text are
            // bundled for ReportTool.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.OutstandingDeliveryOrderListing), "INV_SALES_DO_OUTLIST_REPORT_PRINT",
			   "INV_SALES_DO_OUTLIST_REPORT_EXPORT", criteria.ReadableText);

            ReportTool.PrintReport(OutStandingReportStyle, oldDataSource, myDBSetting, isDefaultReport, myReportOption, reportInfo);
        }

        public void PreviewOutstandingListing(string dockeys, string dtlkeys, DeliveryOrderOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            // Same cache test as printing. Because the cache fields are shared, a preview followed
            // by a print with identical keys and options reuses one prepared data set.
            if (string.Compare(oldDocKeyList, dockeys, false) != 0 ||
                string.Compare(oldDtlKeyList, dtlkeys, false) != 0 ||
                oldGroupBy != criteria.GroupBy ||
                oldSortBy != criteria.SortBy ||
                oldShowCriteria != criteria.IsShowCriteria)
            {
                oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);
                oldDocKeyList = dockeys;
                oldDtlKeyList = dtlkeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
            }
            
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.OutstandingDeliveryOrderListing), "INV_SALES_DO_OUTLIST_REPORT_PRINT",
                "INV_SALES_DO_OUTLIST_REPORT_EXPORT", criteria.ReadableText);

            // Preview differs from print only in the call to ReportTool.PreviewReport, which takes
            // an extra false argument.
            ReportTool.PreviewReport(OutStandingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, myReportOption,reportInfo);

        }

        #region Virtual Methods
        /// <summary>
        /// The base versions of the search methods have no effect. Any searching comes from an
        /// override in a subclass.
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
        /// Must return master and detail tables for the given document and detail key lists. The
        /// null returned here would make data preparation fail.
        /// </summary>
        protected virtual DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys)
        {
            return null;
        }

        /// <summary>
        /// Supplies sample data for the report designer. The base version returns null, like the
        /// live loader.
        /// </summary>
        protected virtual DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            return null;
        }
        #endregion
    }
}
