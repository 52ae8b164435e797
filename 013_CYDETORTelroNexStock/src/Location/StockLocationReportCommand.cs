/*
 * Builds the data sets that stock location reports bind to. Create picks the SQL Server subclass
 * and attaches the DBSetting; the virtual Load methods here return null and the subclass overrides
 * the ones that load listing rows. Each public data source method loads a DataSet, then copies its
 * first table into a DocumentReportDataSet. The listing variant also adds a one-row Report Option
 * table and a SortID column derived from the criteria. Report options are read from and saved to a
 * per-user setting file.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.Location
{
    #region StockLocationReportCommand
    public class StockLocationReportCommand
    {
        #region Constant
        /// <summary>
        /// Serves both as the listing data set name and as the report type handed to the designer,
        /// so the two stay equal.
        /// </summary>
        public const string ListingStyleReportType = "Stock Location Listing";
        /// <summary>
        /// {0} receives the text of the IN list as given; for example a location of 12 becomes
        /// WHERE Location IN (12).
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL =
            "SELECT * FROM vLocation WHERE Location IN ({0}) ";
        /// <summary>
        /// Designer previews load at most 100 rows so layout work does not pull the whole view.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL =
            "SELECT TOP 100 * FROM vLocation";
        /// <summary>
        /// {0} takes the Location-qualified column list and {1} the WHERE text built from the
        /// search criteria.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL =
            "SELECT {0} FROM Location WHERE {1}";
        protected static string myColumnName;
        #endregion

        /// <summary>
        /// PreparingReportDataSet renames the copied table to this, and the SQL loader fills its
        /// table under the same name.
        /// </summary>
        protected const string MasterTableName = "Master";

        protected DBSetting myDBSetting;
        protected Form myInvokeFormOwner = null;
        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;

        private BasicReportOption myReportOption;
		protected DataTable myDocumentListingDataTable;
        protected StockLocationReportingCriteria mycriteria;

        #region CTor
        /// <summary>
        /// The catch-all means a missing or unreadable setting file never stops construction; the
        /// "as" cast also yields null for an object of another type, and both cases fall back to a
        /// fresh BasicReportOption.
        /// </summary>
        internal StockLocationReportCommand()
        {
            try
            {
                myReportOption = PersistenceUtil.LoadUserSetting("StockLocationReportOption.setting") as BasicReportOption;
            }
            catch { }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Only the SQL server type yields a command; the DBSetting is assigned after construction,
        /// so constructors cannot use it.
        /// </summary>
        public static StockLocationReportCommand Create(DBSetting dbSetting)
        {
            StockLocationReportCommand result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new StockLocationReportCommandSQL();

            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            result.myDBSetting = dbSetting;
            return result;
        }
        /// <summary>
        /// Uses the same file name the constructor reads, so changes made through ReportOption
        /// carry over to the next command created.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "StockLocationReportOption.setting");
        }
        public BasicReportOption ReportOption
        {
            get
            {
                return myReportOption;
            }
        }
        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
        #endregion

        

        #region LocationListingBasicSearch
        /// <summary>
        /// Empty here; the SQL subclass fills resultDataTable with the search result.
        /// </summary>
        public virtual void DocumentListingBasicSearch(StockLocationReportingCriteria criteria, string columnName, DataTable resultDataTable)
        {
            
        }
        #endregion

        #region Load Report Data
        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long location)
        {
            return null;
        }

        #region Preparing DataSets
        /// <summary>
        /// The first table is copied because a DataTable can belong to only one DataSet; adding the
        /// loaded one directly would throw ArgumentException.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet result = new DocumentReportDataSet(myDBSetting, "Stock Location", "Stock Location Master");
            result.Tables.Add(dsReportData.Tables[0].Copy());
            result.Tables[0].TableName = MasterTableName;
            result.AddDefaultTables();
            return result;
        }
        #endregion

        #region public function
        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignerReportData();
            return this.PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long location)
        {
            DataSet dsReportData = LoadReportData(location);

            return this.PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// The string is placed into the IN list unchanged by the SQL subclass, so it must already
        /// be written as SQL values separated by commas.
        /// </summary>
        public object GetReportDataSource(string locations)
        {
            DataSet dsReportData = LoadDocumentListingReportData(locations);

            return this.PreparingReportDataSet(dsReportData);
        }

        #endregion

        public void PrintReport(SearchCriteria criteria)
        {
        }
        #endregion

        #region Document Listing Report

        /// <summary>
        /// Unlike PreparingReportDataSet, the copied table keeps its loaded name. The Report Option
        /// table always gets exactly one row: either the criteria's text, show flag and sort, or
        /// defaults when criteria is null.
        /// </summary>
        private DocumentReportDataSet
            PreparingDocumentListingReportDataSet(DataSet dsReportData, StockLocationReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet result = new DocumentReportDataSet(myDBSetting, dataName, "Stock Location Master");
            result.Tables.Add(dsReportData.Tables[0].Copy());
            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));

            if (criteria != null)
            {
                DataRow r = dtReportOption.NewRow();
                string realCriteria = "";
                realCriteria = criteria.ReadableText;

                r["Criteria"] = realCriteria;
                r["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                r["SortBy"] = criteria.SortBy;
                dtReportOption.Rows.Add(r);
            }
            else
            {
                DataRow r = dtReportOption.NewRow();
                r["Criteria"] = "Default criteria";
                r["ShowCriteria"] = "Yes";
                r["SortBy"] = "Location";
                dtReportOption.Rows.Add(r);
            }

            result.Tables.Add(dtReportOption);

            // SortID is added to the copy only, so the loaded DataSet is not altered.
            result.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

            // Location sort copies the Location value and Description sort copies
            // LocationDescription. With null criteria or any other sort option, SortID stays
            // DBNull.
            foreach (DataRow dr in result.Tables[0].Rows)
            {
                if (criteria != null)
                {
                    if (criteria.SortBy == LocationListingSortByOptions.Location)
                    {
                        dr["SortID"] = dr["Location"].ToString();
                    }
                    else if (criteria.SortBy == LocationListingSortByOptions.Description)
                    {
                        dr["SortID"] = dr["LocationDescription"].ToString();
                    }
                }
            }
            result.AddDefaultTables();
            return result;
        }


        #region General Function
        public void DesignReport()
        {
            ReportTool.DesignReport(StockLocationReportCommand.ListingStyleReportType, myDBSetting);
        }
        #endregion

        #region public function
        /// <summary>
        /// The locations string follows the same rule as GetReportDataSource(string).
        /// </summary>
        public object GetDocumentListingReportDataSource(string locations, StockLocationReportingCriteria criteria)
        {
            mycriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportData(locations);

            return this.PreparingDocumentListingReportDataSet(dsReportData, criteria, StockLocationReportCommand.ListingStyleReportType);
        }

        /// <summary>
        /// This is the path StockLocationListing uses, with null criteria, so designer data comes
        /// from the TOP 100 query.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(StockLocationReportingCriteria criteria)
        {
            mycriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportDesignerData();
            return this.PreparingDocumentListingReportDataSet(dsReportData, criteria, StockLocationReportCommand.ListingStyleReportType);
        }
        #endregion

        protected virtual DataSet LoadDocumentListingReportData(string locations)
        {
            return null;
        }
        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
        #endregion
    }
    #endregion
}
