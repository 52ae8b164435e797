/*
 * Loads the saved criteria and report option for the expired item batch report, runs the batch
 * query through ExpiredItemBatch, and reshapes the result into a report data set. Inquire takes
 * its dates from the caller, while InquireReportBuilder uses the start of the current year (or the
 * fiscal data start date, if later) up to today. Both store the query's data set in
 * mydsExpiredItemBatch and its "ExpiredItemBatch" table in myMasterDataTable. GetReportDataSource,
 * and so DesignReport and GetReportDesignerDataSource, read that stored data set, so one of the
 * inquire methods has to run before them. Criteria and report option are loaded in the constructor
 * and saved separately by SaveSetting and SaveReportOption.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.ExpiredItemBatch
{
    public class ExpiredItemBatchFormHelper
    {
        /// <summary>
        /// The same name is passed to DocumentReportDataSet and to ReportTool.DesignReport, which
        /// ties the data source and the report design together.
        /// </summary>
        public const string ReportType = "Expired Item Batch";
        protected DBSetting myDBSetting;
        protected ExpiredItemBatchFormCriteria myCriteria;
        private BasicReportOption myReportOption;

        /// <summary>
        /// Data set from the last inquiry. It is null until Inquire or InquireReportBuilder runs,
        /// and also when the query object returns none.
        /// </summary>
        private DataSet mydsExpiredItemBatch;
        
        /// <summary>
        /// Dates of the last inquiry. InquireReportBuilder sets these without changing the
        /// criteria's own FromDate and ToDate.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myToDate;

        protected DataTable myMasterDataTable;

        public ExpiredItemBatchFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable MasterDataTable
        {
            get { return myMasterDataTable; }
            set { myMasterDataTable = value; }
        }

        public DataSet dsExpiredItemBatch
        {
            get { return mydsExpiredItemBatch; }
        }

        /// <summary>
        /// Any exception while loading a settings file is swallowed, so a missing or unreadable
        /// file falls back to new defaults. A loaded criteria object is given the current DBSetting
        /// so that it works against this connection.
        /// </summary>
        internal ExpiredItemBatchFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            try
            {
                myCriteria = (ExpiredItemBatchFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "ExpiredItemBatchFormCriteria.setting");
            }
            catch (Exception)
            {
            }

            if (myCriteria == null)
            {
                myCriteria = new ExpiredItemBatchFormCriteria(myDBSetting);
            }
            else
            {
                myCriteria.DBSetting = myDBSetting;
            }

            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ExpiredItemBatchReportOption.setting");
            }
            catch (Exception)
            {
            }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Only the SQL server type assigns a helper. For any other type, the setting's
        /// ThrowServerTypeNotSupportedException is called and helper is never assigned.
        /// </summary>
        public static ExpiredItemBatchFormHelper Create(DBSetting dbSetting)
        {
            ExpiredItemBatchFormHelper helper = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                helper = new ExpiredItemBatchFormHelper(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            return helper;
        }

        /// <summary>
        /// Criteria are saved per database, because myDBSetting is passed along. The report option
        /// below is saved as a user setting without one.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "ExpiredItemBatchFormCriteria.setting");
        }
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "ExpiredItemBatchReportOption.setting");
        }

        /// <summary>
        /// The dates are copied into the criteria so that ReportOptions prints them and SaveSetting
        /// persists them. All other query inputs come from the criteria unchanged.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime toDate)
        {
            myFromDate = fromDate;
            myToDate = toDate;
            myCriteria.FromDate = fromDate;
            myCriteria.ToDate = toDate;
            
            ExpiredItemBatch myExpiredItemBatch = ExpiredItemBatch.Create(myDBSetting);
            myExpiredItemBatch.Inquire(myFromDate, myToDate, myCriteria.UOMOption, myCriteria.ItemFilter, myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter, myCriteria.ShowLocation, myCriteria.ExpiryItemBy);
            mydsExpiredItemBatch = myExpiredItemBatch.DsExpiredItemBatch;

            // Tables[name] returns null when no table has that name, so the master table can be
            // null even when the data set is not.
            if (mydsExpiredItemBatch != null)
                myMasterDataTable = mydsExpiredItemBatch.Tables["ExpiredItemBatch"];
            else
                myMasterDataTable = null;
        }

        /// <summary>
        /// The range runs from 1 January of the current year to today, with the start raised to the
        /// fiscal ActualDataStartDate when that date is later. For example, if data starts on 1
        /// March of this year, the range begins on 1 March. The criteria dates are not updated, so
        /// ReportOptions still shows the dates stored in the criteria.
        /// </summary>
        public void InquireReportBuilder()
        {
            myFromDate = new DateTime(System.DateTime.Now.Year, 1, 1);
            DateTime startDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;

            if (myFromDate < startDate)
                myFromDate = startDate;

            myToDate = System.DateTime.Now.Date;

            ExpiredItemBatch myExpiredItemBatch = ExpiredItemBatch.Create(myDBSetting);
            myExpiredItemBatch.Inquire(myFromDate, myToDate, myCriteria.UOMOption, myCriteria.ItemFilter, myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter, myCriteria.ShowLocation, myCriteria.ExpiryItemBy);
            mydsExpiredItemBatch = myExpiredItemBatch.DsExpiredItemBatch;

            if (mydsExpiredItemBatch != null)
                myMasterDataTable = mydsExpiredItemBatch.Tables["ExpiredItemBatch"];
            else
                myMasterDataTable = null;
        }

        /// <summary>
        /// Builds a one-row table that describes the active criteria in readable words, for the
        /// report to print alongside the data.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable getOption = new DataTable("Report Option");
            getOption.Columns.Add("Criteria", typeof(string));
            getOption.Columns.Add("FromDate", typeof(DateTime));
            getOption.Columns.Add("ToDate", typeof(DateTime));
            getOption.Columns.Add("SortBy", typeof(string));
            getOption.Columns.Add("GroupBy", typeof(string));
            getOption.Columns.Add("ShowCriteria", typeof(string));
            getOption.Columns.Add("UOMOption", typeof(string));
            getOption.Columns.Add("ShowLocation", typeof(string));
            getOption.Columns.Add("ExpiryItemBy", typeof(string));

            if (this.Criteria != null)
            {
                DataRow dr = getOption.NewRow();

                // Each readable line is followed by "\n", so the lines "A" and "B" give "A\nB\n",
                // with a trailing newline.
                string criterianame = "";
                foreach (string s in Criteria.ReadableTextArray)
                {
                    criterianame = criterianame + s + "\n";
                }

                dr["Criteria"] = criterianame;

                // A SortBy value outside the five listed leaves the cell as DBNull. The same
                // applies to GroupBy below.
                if (myCriteria.SortBy == BatchSortOption.BatchNo)
                    dr["SortBy"] = "Batch No";
                else if (myCriteria.SortBy == BatchSortOption.BalQty)
                    dr["SortBy"] = "Bal Qty";
                else if (myCriteria.SortBy == BatchSortOption.ManufacturedDate)
                    dr["SortBy"] = "Manufactured Date";
                else if (myCriteria.SortBy == BatchSortOption.ExpiryDate)
                    dr["SortBy"] = "Expiry Date";
                else if (myCriteria.SortBy == BatchSortOption.LastSaleDate)
                    dr["SortBy"] = "Last Sale Date";

                if (myCriteria.GroupBy == BatchGroupOption.ItemGroup)
                    dr["GroupBy"] = "Item Group";
                else if (myCriteria.GroupBy == BatchGroupOption.ItemType)
                    dr["GroupBy"] = "Item Type";
                else if (myCriteria.GroupBy == BatchGroupOption.Location)
                    dr["GroupBy"] = "Location";

                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.ToDate;
                dr["ShowCriteria"] = myCriteria.ShowCriteria ? "Yes" : "No";
                if (myCriteria.UOMOption == ShowUOMOption.ShowMultiUOM)
                    dr["UOMOption"] = "Show Multi-UOM ";
                else if (myCriteria.UOMOption == ShowUOMOption.ShowDefaultReportUOM)
                    dr["UOMOption"] = "Show Default Report UOM ";
                else if (myCriteria.UOMOption == ShowUOMOption.ShowSmallestUOM)
                    dr["UOMOption"] = "Show Smallest UOM ";

                dr["ShowLocation"] = myCriteria.ShowLocation ? "Yes" : "No";
                // Every ExpiryItemBy value other than ExpiryDate is labelled "Last Sale Date".
                if (myCriteria.ExpiryItemBy == ExpiryItemBy.ExpiryDate)
                    dr["ExpiryItemBy"] = "Expiry Date";
                else
                    dr["ExpiryItemBy"] = "Last Sale Date";

                getOption.Rows.Add(dr);
            }
            else
            {
                DataRow dr = getOption.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["SortBy"] = "Batch No";
                dr["GroupBy"] = "Item Group";
                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.ToDate;
                dr["ShowCriteria"] = "No";
                dr["ShowLocation"] = "No";
                dr["UOMOption"] = "Show Multi-UOM";
                dr["ExpiryItemBy"] = "Expiry Date";
                getOption.Rows.Add(dr);
            }

            return getOption;
        }

        /// <summary>
        /// Public entry point for the same data set that DesignReport builds.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        /// <summary>
        /// Works on a copy of the master table, so renaming it and adding columns leaves
        /// mydsExpiredItemBatch unchanged. The copy is renamed "Master" to match the name given to
        /// DocumentReportDataSet.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            ds.Tables.Add(dsExpiredItemBatch.Tables["ExpiredItemBatch"].Copy());
            ds.Tables["ExpiredItemBatch"].TableName = "Master";
            ds.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            ds.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));

            // SortID takes BalQty's column type only when sorting by balance quantity. Every other
            // sort, including a null Criteria, gets a string column.
            ds.Tables[0].Columns.Add("SortID", Criteria != null && Criteria.SortBy == BatchSortOption.BalQty ? ds.Tables[0].Columns["BalQty"].DataType : System.Type.GetType("System.String"));

            // SortID is a string except when sorting by balance quantity, so the report sorts
            // text; dates use yyyyMMdd so text order matches date order, e.g. 20240105 before 20241120.
            foreach (DataRow drMaster in ds.Tables[0].Rows)
            {
                if (Criteria != null)
                {
                    if (Criteria.SortBy == BatchSortOption.BatchNo)
                    {
                        drMaster["SortID"] = drMaster["BatchNo"].ToString();
                    }
                    else if (Criteria.SortBy == BatchSortOption.BalQty)
                    {
                        // Balance quantities keep their numeric type, so 9 sorts before 10.
                        drMaster["SortID"] = drMaster["BalQty"];
                    }
                    else if (Criteria.SortBy == BatchSortOption.ManufacturedDate)
                    {
                        DateTime convert = CYDETOR.Data.Convert.ToDateTime(drMaster["ManufacturedDate"]);
                        string s = convert.ToString("yyyyMMdd");
                        drMaster["SortID"] = s;
                    }
                    else if (Criteria.SortBy == BatchSortOption.ExpiryDate)
                    {
                        DateTime convert = CYDETOR.Data.Convert.ToDateTime(drMaster["ExpiryDate"]);
                        string s = convert.ToString("yyyyMMdd");
                        drMaster["SortID"] = s;
                    }
                    else if (Criteria.SortBy == BatchSortOption.LastSaleDate)
                    {
                        DateTime convert = CYDETOR.Data.Convert.ToDateTime(drMaster["LastSaleDate"]);
                        string s = convert.ToString("yyyyMMdd");
                        drMaster["SortID"] = s;
                    }

                    // Each grouping fills GroupID, a localized label followed by " :", and a
                    // description. For Location the description repeats the location code, because
                    // no location description column is selected.
                    if (Criteria.GroupBy == BatchGroupOption.ItemGroup)
                    {
                        drMaster["GroupID"] = drMaster["ItemGroup"];
                        drMaster["GroupIDName"] = Localizer.GetString(BatchGroupOption.ItemGroup) + " :";
                        drMaster["GroupIDDescription"] = drMaster["ItemGroupDescription"].ToString();
                        drMaster.EndEdit();
                    }
                    else if (Criteria.GroupBy == BatchGroupOption.ItemType)
                    {
                        drMaster["GroupID"] = drMaster["ItemType"];
                        drMaster["GroupIDName"] = Localizer.GetString(BatchGroupOption.ItemType) + " :";
                        drMaster["GroupIDDescription"] = drMaster["ItemTypeDescription"].ToString();
                        drMaster.EndEdit();
                    }
                    else if (Criteria.GroupBy == BatchGroupOption.Location)
                    {
                        drMaster["GroupID"] = drMaster["Location"];
                        drMaster["GroupIDName"] = Localizer.GetString(BatchGroupOption.Location) + " :";
                        drMaster["GroupIDDescription"] = drMaster["Location"].ToString();
                        drMaster.EndEdit();
                    }
                }
                else
                {
                    // With no criteria, rows are grouped by item group and sorted by batch number,
                    // which matches the default row that ReportOptions writes.
                    drMaster["GroupID"] = drMaster["ItemGroup"];
                    drMaster["GroupIDName"] = Localizer.GetString(BatchGroupOption.ItemGroup) + " :";
                    drMaster["GroupIDDescription"] = drMaster["ItemGroupDescription"].ToString();
                    drMaster["SortID"] = drMaster["BatchNo"].ToString();
                    drMaster.EndEdit();
                }

            }

            // The options table is added after the master table, and DocumentReportDataSet's
            // default tables are added last.
            ds.Tables.Add(ReportOptions());
            ds.AddDefaultTables();

            return ds;
        }

        /// <summary>
        /// The data source is rebuilt from the last inquiry on every call.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

    }
}
