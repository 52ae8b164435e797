/*
 * Builds the data sets behind the stock item type listing report and the item type search grid. A
 * static factory returns the SQL Server subclass, which overrides the virtual loaders to query
 * vStockItemType or ItemType. The base class then copies the loaded master table into a
 * DocumentReportDataSet, adds a one-row Report Option table and a SortID column, and appends the
 * default tables. The criteria class carries the item type filter and the sort choice used by both
 * the search WHERE clause and the listing. The persisted BasicReportOption is loaded per instance
 * and written back only when SaveReportOption is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.ItemType
{
    public class StockItemTypeReportCommand
    {
        public const string ListingStyleReportType = "Stock Item Type Listing";
        /// <summary>
        /// The caller's item type list replaces {0} verbatim; for example "1,2,3" gives WHERE
        /// ItemType IN (1,2,3).
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = @"SELECT * FROM vStockItemType WHERE ItemType IN ({0}) ";
        /// <summary>
        /// The designer query applies no filter and caps the view at 100 rows.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = @"SELECT TOP 100 * FROM vStockItemType";
        /// <summary>
        /// {0} takes the column list built by DocumentListingBasicSearch and {1} the condition
        /// returned by GetWhereSQL.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = "select {0} FROM ItemType WHERE {1}";
        protected static string myColumnName;
        #region Var

        /// <summary>
        /// LoadListingReportData fills the master table under this name, and PreparingReportDataSet
        /// renames its copy to it.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected DBSetting myDBSetting;
        protected Form myInvokeFormOwner;
        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;
        private BasicReportOption myReportOption;
        protected DataTable myDocumentListingDataTable;
        protected StockItemTypeReportingCriteria mycriteria;

        #endregion
     

        /// <summary>
        /// The constructor is internal, so instances come from Create, which sets myDBSetting
        /// afterwards. Loading the saved option is best effort: a read error or a stored object of
        /// another type is swallowed. A null result falls back to a fresh BasicReportOption, so
        /// ReportOption is never null after construction.
        /// </summary>
        internal StockItemTypeReportCommand()
        {
            myInvokeFormOwner = null;
            
            try
            {
                myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("StockItemTypeReportOption.setting");
                
            }
            catch
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Only DBServerType.SQL produces an instance, of the SQL subclass; any other server type
        /// goes to ThrowServerTypeNotSupportedException. The database setting is assigned here
        /// because the constructor takes none.
        /// </summary>
        public static StockItemTypeReportCommand Create(DBSetting dbSetting)
        {
            StockItemTypeReportCommand obj = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new StockItemTypeReportCommandSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            obj.myDBSetting = dbSetting;
            return obj;
        }

        /// <summary>
        /// Writes under the same file name the constructor reads, so a later instance starts from
        /// the saved option.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "StockItemTypeReportOption.setting");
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

        /// <summary>
        /// The base version does nothing; StockItemTypeReportCommandSQL queries ItemType and fills
        /// resultDataTable.
        /// </summary>
        public virtual void DocumentListingBasicSearch(StockItemTypeReportingCriteria criteria, string columnName, DataTable resultDataTable)
        {
        }

        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long itemType)
        {
            return null;
        }

        /// <summary>
        /// The table is copied because a DataTable can belong to only one DataSet. The copy is
        /// renamed Master whatever the loader called it, and AddDefaultTables runs once the master
        /// table is in place.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, "Stock Item Type", "Stock Item Type Master");

            #region Master Table

            dataSet.Tables.Add(dsReportData.Tables[0].Copy());
            dataSet.Tables[0].TableName = MasterTableName;

            #endregion

            dataSet.AddDefaultTables();
            return dataSet;
        }

        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignerReportData();
            return PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long itemType)
        {
            DataSet dsReportData = LoadReportData(itemType);
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// itemTypes is a comma separated list that becomes the IN list of the listing query.
        /// </summary>
        public object GetReportDataSource(string itemTypes)
        {
            DataSet dsReportData = LoadDocumentListingReportData(itemTypes);
            return PreparingReportDataSet(dsReportData);
        }

        #region "PrintReportDirectly"

        public void PrintReport(SearchCriteria criteria)
        {
        }

        #endregion

        #region "DocumentListing"

        /// <summary>
        /// Unlike PreparingReportDataSet, this keeps the copied table's name as the loader set it;
        /// the SQL subclass fills it as Master.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, StockItemTypeReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, dataName, "Stock Item Type Master");

            #region Master Table

            dataSet.Tables.Add(dsReportData.Tables[0].Copy());

            #endregion

            #region Report Option

            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(String));
            dtReportOption.Columns.Add("ShowCriteria", typeof(String));
            dtReportOption.Columns.Add("SortBy", typeof(String));
            
            // The Report Option table always gets exactly one row. It comes from the criteria when
            // given; otherwise it holds fixed defaults, as for the designer call from
            // StockItemTypeListing, which passes null.
            if (criteria != null)
            {
                DataRow drReportOption = dtReportOption.NewRow();
                String OSCriteria = "";
                OSCriteria = criteria.ReadableText;
                drReportOption["Criteria"] = OSCriteria;
                drReportOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                drReportOption["SortBy"] = criteria.SortBy.ToString();
                dtReportOption.Rows.Add(drReportOption);
            }
            else
            {
                DataRow drReportOption = dtReportOption.NewRow();
                drReportOption["Criteria"] = "Default criteria";
                drReportOption["ShowCriteria"] = "Yes";
                drReportOption["SortBy"] = "Item Type";         
                dtReportOption.Rows.Add(drReportOption);
            }

            dataSet.Tables.Add(dtReportOption);

            #endregion

            // SortID holds the text of the chosen sort field. For example, with SortBy Description
            // a row whose ItemTypeDescription is "Spare parts" gets SortID "Spare parts". With
            // null criteria or another sort option it stays DBNull.
            dataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));
            foreach (DataRow dr in dataSet.Tables[0].Rows)
            {
                if (criteria != null)
                {
                    if (criteria.SortBy == ItemTypeListingSortByOptions.ItemType)
                    {
                        dr["SortID"] = dr["ItemType"].ToString();
                    }
                    else if (criteria.SortBy == ItemTypeListingSortByOptions.Description)
                    {
                        dr["SortID"] = dr["ItemTypeDescription"].ToString();
                    }
                }
            }

            dataSet.AddDefaultTables();
            return dataSet;
        }
        #region "Designer & Print Listing"
        public void DesignReport()
        {
            Report.ReportTool.DesignReport(ListingStyleReportType, this.myDBSetting);
        }
             
        //For Printer to print Report
        public object GetDocumentListingReportDataSource(string itemTypes, StockItemTypeReportingCriteria criteria)
        {
            // The criteria are kept on the instance, and the same object then fills the Report
            // Option row and the SortID values.
            this.mycriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportData(itemTypes);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        //For Designer
        public object GetDocumentListingReportDesignerDataSource(StockItemTypeReportingCriteria criteria)
        {
            this.mycriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// The virtual loaders return null in the base class; the SQL subclass supplies the
        /// queries.
        /// </summary>
        protected virtual DataSet LoadDocumentListingReportData(string itemTypes)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        #endregion

        #endregion Document Listing

        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
    }

    public class StockItemTypeReportCommandSQL : StockItemTypeReportCommand
    {       
        /// <summary>
        /// Wraps the single item type filter in a SearchCriteria with MatchAll set and lets it
        /// build the condition against cmd. An empty string makes the caller use the (1=1) query
        /// instead.
        /// </summary>
        protected string GetWhereSQL(StockItemTypeReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string result = "";
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(reportingCriteria.ItemTypeFilter);
            sc.MatchAll = true;
            string itemTypefilter = sc.BuildSQL(cmd);
            if (itemTypefilter.Length > 0)
            {
                result = itemTypefilter;
            }
            return result;
        }
        
        public override void DocumentListingBasicSearch(StockItemTypeReportingCriteria criteria, string columnName, DataTable resultDataTable)
        {
            // Each requested column is mapped to SQL. A name equal to "ItemType" plus a UDF field
            // name becomes an aliased UDF column; anything else is qualified with the ItemType
            // table. For example, with a UDF field UDF_Colour, "Description,ItemTypeUDF_Colour"
            // becomes "ItemType.Description,UDF_Colour AS ItemTypeUDF_Colour". Empty entries from
            // doubled or trailing commas are skipped.
            string[] columns = columnName.Split(',');
            columnName = string.Empty;

            foreach (string col in columns)
            {
                if (col.Length != 0)
                {
                    bool Isfind = false;
                  
                        // The UDF list is fetched for every requested column, and the first
                        // matching field ends the inner loop.
                        foreach (UDFColumn column in new UDFUtil(myDBSetting).GetUDF("ItemType"))
                        {
                   
                            if (("ItemType" + column.FieldName) == col)
                            {

                                columnName = columnName + column.FieldName + " AS ItemType" + column.FieldName + ",";
                                Isfind = true;
                                break;
                            }
                        }
                      
                   

                    if (!Isfind)
                    {
                        // Replacing the whole string with a prefixed copy yields
                        // "ItemType.<col>,".
                        columnName += col.Replace(col, "ItemType." + col + ",");
                    }
                }
            }

            // Drops the trailing comma left by the last appended column.
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);

            columnName = columnName.Trim();
            string query = string.Empty;

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                string whereSQL = GetWhereSQL(criteria, cmd);
                // Without a filter, the query also selects ItemType explicitly; the filtered form
                // selects only the listed columns.
                if (whereSQL == string.Empty)
                {
                    query = string.Format("Select {0}, ItemType From ItemType Where (1=1)", columnName);
                }
                else
                {
                    query = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
                }
                cmd.CommandText = query;

                SqlDataAdapter cmd1 = new SqlDataAdapter(cmd);

                // With KeepSearchResult, new rows join the existing ones. Once the ItemType
                // primary key is set, Fill updates rows whose key is already present instead of
                // adding duplicates.
                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();

                conn.Open();
                cmd1.Fill(resultDataTable);
                // The key is set only when the table has none, which is normally after its first
                // fill.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["ItemType"] };
                }            
                // Sorting changes only the DefaultView; the table's own row order stays as Fill
                // produced it.
                if (criteria.SortBy == ItemTypeListingSortByOptions.ItemType)
                {
                    resultDataTable.DefaultView.Sort = "ItemType";
                }
                else if (criteria.SortBy == ItemTypeListingSortByOptions.Description)
                {
                    resultDataTable.DefaultView.Sort = "Description";
                }            
            }
            catch (SqlException ex)
            {
                // SQL errors go to DataError.HandleSqlException and are then rethrown unchanged.
                // The finally block closes and disposes the connection in every case.
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }


        #region "DocumentListing"

        private DataSet LoadListingReportData(string sqlMaster)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                conn.Open();

                #region Master Table
                SqlCommand cmdMaster = new SqlCommand(sqlMaster, conn);
                SqlDataAdapter adapterMaster = new SqlDataAdapter(cmdMaster);
                // The command timeout comes from the general settings for this database.
                cmdMaster.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                // Fill creates the table under the name Master in the new DataSet.
                adapterMaster.Fill(dataSet, MasterTableName);
                #endregion

               

                return dataSet;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #region "Designer & Print Listing"
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            return LoadListingReportData(LoadDesignDocumentListingReportMasterDataSQL);
        }

        protected override DataSet LoadDocumentListingReportData(string itemTypes)
        {
            string sql = string.Format(LoadDocumentListingReportMasterDataSQL, itemTypes);
            return LoadListingReportData(sql);
        }
        #endregion

        #endregion Document Listing

        /// <summary>
        /// A single item type goes through the listing query as a one-element IN list; for example,
        /// 7 gives IN (7).
        /// </summary>
        protected override DataSet LoadReportData(long itemType)
        {           
            return LoadDocumentListingReportData(itemType.ToString());
        }

        
    }

    #region "Report Criteria"

    /// <summary>
    /// Criteria for the item type listing and search. The item type filter feeds GetWhereSQL,
    /// SortBy sets SortID and the DefaultView sort, and the overrides add item type and sort texts
    /// to the base lists.
    /// </summary>
    [Serializable]
    public class StockItemTypeReportingCriteria : ReportCriteria
    {
        protected ItemTypeListingSortByOptions mySortBy;
        protected int myReportTypeOption;
        
        /// <summary>
        /// Filters on the ItemType column and is labelled with the localized text of the ItemType
        /// sort option.
        /// </summary>
        protected Filter myItemTypeFilter = new Filter("ItemType", "ItemType", Localizer.GetString(ItemTypeListingSortByOptions.ItemType), FilterControlType.ItemType); 

        public Filter ItemTypeFilter
        {
            get
            {
                return myItemTypeFilter;
            }
        }

        public ItemTypeListingSortByOptions SortBy
        {
            get
            {
                return this.mySortBy;
            }
            set
            {
                this.mySortBy = value;
            }
        }

        public int ReportTypeOption
        {
            get
            {
                return this.myReportTypeOption;
            }
            set
            {
                this.myReportTypeOption = value;
            }
        }
        
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();

            // The filter text is added only when it is non-empty. If neither the base class nor
            // this filter added anything, a localized no-filter entry is added, so the list is
            // never empty.
            String itemTypeText = this.myItemTypeFilter.BuildReadableText(false);
            if (itemTypeText.Length > 0)
            {
                list.Add(itemTypeText);
            }

            if (list.Count == 0)
            {
                list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }
            return list;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            // Appends the localized name of the chosen sort option, formatted through
            // GetSortByText.
            list.Add(GetSortByText(Localizer.GetString(this.mySortBy)));
            return list;
        }
    }

    #endregion
}
