/*
 * Builds the data sources for the stock group listing report. Create picks the database-specific
 * subclass and attaches the DBSetting. The Get methods call a virtual loader, which the base
 * leaves returning null for the subclass to fill, then wrap the first returned table in a
 * DocumentReportDataSet. The listing variants also add a one-row "Report Option" table describing
 * the criteria, plus a SortID column on the master rows. Report options are read from a per-user
 * settings file in the constructor and are written back only by SaveReportOption.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using DevExpress.XtraReports.UI;


namespace CYDETOR.TelroNex.Stock.ItemGroup
{
    public class StockGroupReportCommand
    {
        /// <summary>
        /// Used both as the report type opened by DesignReport and as the name given to the listing
        /// DocumentReportDataSet.
        /// </summary>
        public const String ListingStyleReportType = "Stock Group Listing";
        /// <summary>
        /// {0} receives a comma-separated list of parameter names built by the SQL subclass, not
        /// literal values.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM vStockGroup WHERE ItemGroup IN ({0}) ";
        /// <summary>
        /// Designer sample data is the first 100 rows of the view, with no filter.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM vStockGroup";

        /// <summary>
        /// {0} is the select column list and {1} the WHERE text built from the search criteria.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = "select {0} FROM ItemGroup WHERE {1}";
        protected static string myColumnName;

        protected const String MasterTableName = "Master";

        protected DBSetting myDBSetting;
        protected Form myInvokeFormOwner;
        
        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;

        private BasicReportOption   myReportOption;

        protected DataTable myDocumentListingDataTable;

        protected StockGroupReportingCriteria mycriteria;

        /// <summary>
        /// Internal, so callers outside the assembly get instances through Create, which sets
        /// myDBSetting only after construction; that field is still null while this constructor
        /// runs.
        /// </summary>
        internal StockGroupReportCommand()
        {
            myInvokeFormOwner = null;
            
            // Any exception from loading or casting the saved option is swallowed, and the default
            // option below is used instead.
            try {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockGroupReportOption.setting");
            }
            catch  {
                
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public static StockGroupReportCommand Create(DBSetting dbSetting)
        {
            StockGroupReportCommand aReportCommand = null;

            // Only SQL Server is handled; any other server type is passed to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL) {
                aReportCommand = new StockGroupReportCommandSQL();
            }
            else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // Assigned after construction, so the DBSetting property is only valid once Create
            // returns.
            aReportCommand.myDBSetting = dbSetting;
            return aReportCommand;
        }
        /// <summary>
        /// Writes the current ReportOption to the same per-user file that the constructor reads.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "StockGroupReportOption.setting");
        }
        public BasicReportOption ReportOption {
            get {
                return myReportOption;
            }
        }
        public CYDETOR.Data.DBSetting DBSetting {
            get {
                return myDBSetting;
            }
        }
        
        /// <summary>
        /// The base does nothing; the SQL subclass fills resultDataTable with the matching
        /// ItemGroup rows.
        /// </summary>
        public virtual void DocumentListingBasicSearch(StockGroupReportingCriteria criteria, String columnName, DataTable resultDataTable)
        {
        }

        /// <summary>
        /// The base loaders return null; StockGroupReportCommandSQL overrides them to query the
        /// database.
        /// </summary>
        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(Int64 itemGroup)
        {
            return null;
        }


        /// <summary>
        /// Wraps the first loaded table in a report data set named "Stock Group" and renames that
        /// table to Master. AddDefaultTables then adds its standard tables.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData) {
            DocumentReportDataSet aReportDataSet = new DocumentReportDataSet(myDBSetting, "Stock Group", "Stock Group Master");
            
            // Copy is needed because a DataTable already owned by one DataSet cannot be added to
            // another.
            aReportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            aReportDataSet.Tables[0].TableName = MasterTableName;
            
            aReportDataSet.AddDefaultTables();
            return aReportDataSet;
        }

        public Object GetReportDesignerDataSource() {
            DataSet dsReportData = LoadDesignerReportData();
            return PreparingReportDataSet(dsReportData);
        }

        public Object GetReportDataSource(Int64 itemGroup) {
            DataSet dsReportData = LoadReportData(itemGroup);
            return PreparingReportDataSet(dsReportData);

        }
        
        /// <summary>
        /// Loads the listing query for a list of groups but builds the plain data set, without the
        /// Report Option table or the SortID column.
        /// </summary>
        public Object GetReportDataSource(String itemGroups)
        {
            DataSet dsReportData = LoadDocumentListingReportData(itemGroups);
            return PreparingReportDataSet(dsReportData);
        }

        public void PrintReport(SearchCriteria criteria)
        {
        }
        /// <summary>
        /// Builds the listing data set from three parts: the first loaded table, already named
        /// Master by the SQL loader, a one-row Report Option table, and a SortID column used for
        /// ordering.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, StockGroupReportingCriteria criteria, String dataName)
        {
            DocumentReportDataSet aReportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Stock Group Master");
            aReportDataSet.Tables.Add(dsReportData.Tables[0].Copy());

            DataTable dataTableReport = new DataTable("Report Option");
            dataTableReport.Columns.Add("Criteria", typeof(String));
            dataTableReport.Columns.Add("ShowCriteria", typeof(String));
            dataTableReport.Columns.Add("SortBy", typeof(String));

            if (criteria != null)
            {
                DataRow row = dataTableReport.NewRow();
                String tempString = "";
                // Each readable line is followed by a newline, so the two lines "A" and "B" give
                // "A\nB\n".
                foreach (String aReadableText in criteria.ReadableTextArray)
                {
                    tempString = tempString + aReadableText + "\n";
                }
                row["Criteria"] = tempString;
                row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                row["SortBy"] = criteria.SortBy;
                dataTableReport.Rows.Add(row);
            }
            else
            {
                // Without criteria, the report shows fixed values that match the criteria class's
                // own defaults: criteria shown and sorting by item group.
                DataRow row = dataTableReport.NewRow();
                row["Criteria"] = "Default criteria";
                row["ShowCriteria"] = "Yes";
                row["SortBy"] = "Item Group";
                dataTableReport.Rows.Add(row);
            }

            aReportDataSet.Tables.Add(dataTableReport);

            // The column is added to the copy, so the DataSet returned by the loader is left
            // unchanged.
            aReportDataSet.Tables[0].Columns.Add("SortID", Type.GetType("System.String"));

            foreach (DataRow reportRow in aReportDataSet.Tables[0].Rows)
            {
                // With null criteria, SortID is left DBNull on every row.
                if (criteria != null)
                {
                    // Only the exact text "Item Group" sorts by the group code; any other value
                    // sorts by ItemGroupDescription.
                    if (criteria.SortBy == "Item Group"){

                        reportRow["SortID"] = reportRow["ItemGroup"].ToString();
                        
                    }
                    else
                    {
                        reportRow["SortID"] = reportRow["ItemGroupDescription"].ToString();
                    }
                    
                }
            }

            aReportDataSet.AddDefaultTables();
            return aReportDataSet;

        }
        

        public void DesignReport()
        {
            ReportTool.DesignReport(ListingStyleReportType, myDBSetting);
        }

        public Object GetDocumentListingReportDataSource(String itemGroups, StockGroupReportingCriteria criteria)
        {
            mycriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportData(itemGroups);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// Designer data uses the unfiltered 100-row query but goes through the same preparation,
        /// so the designer sees the same tables as a real listing.
        /// </summary>
        public Object GetDocumentListingReportDesignerDataSource(StockGroupReportingCriteria criteria)
        {
            mycriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        protected virtual DataSet LoadDocumentListingReportData(String itemGroups)
        {
            return null;
        }
        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);


    }
}
