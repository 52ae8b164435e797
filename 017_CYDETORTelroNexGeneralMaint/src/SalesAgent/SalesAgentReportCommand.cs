/*
 * Builds data sources for the sales agent report designer and for printed listings, and keeps the
 * user's report options between sessions. Create returns the SQL Server subclass, which supplies
 * the virtual loaders. The public Get…DataSource methods load a data set through those loaders and
 * wrap its first table in a DocumentReportDataSet with default tables added. The listing variants
 * also add a one-row Report Option table describing the criteria, plus a SortID column. Report
 * options are read from a user setting in the constructor and written back by SaveReportOption.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    public class SalesAgentReportCommand
    {


        		/// <summary>
        		/// Report type name passed to the designer, and the data name used for listing data
        		/// sets.
        		/// </summary>
        		public const string ListingStyleReportType = "Sales Agent Listing";


        /// <summary>
        /// {0} is filled by the SQL subclass with a list of parameter names, one per code.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL =
        "SELECT * FROM vSalesAgent WHERE SalesAgent IN ({0}) ";


 


        /// <summary>
        /// The designer preview loads at most 100 rows of the view.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL =
        "SELECT TOP 100 * FROM vSalesAgent";




		/// <summary>
		/// {0} is the select list and {1} is the WHERE text built from the search criteria.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL =
		"SELECT {0} FROM SalesAgent WHERE {1}";


        protected static string myColumnName;

        /// <summary>
        /// Name given to the master table in report data sets.
        /// </summary>
        protected const string MasterTableName = "Master";

        protected DBSetting myDBSetting;
        protected Form myInvokeFormOwner;
        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;

 
 


        private BasicReportOption myReportOption;

        protected DataTable myDocumentListingDataTable;
        
        protected SalesAgentReportingCriteria mycriteria;

 
 

        internal SalesAgentReportCommand()
        {
            myInvokeFormOwner = null;
          

            // Any failure while reading the saved options, including a failed cast, is ignored. A
            // missing or unreadable setting falls back to a default BasicReportOption.
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("SalesAgentReportOption.setting");                 
            }
            catch
            {

            }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }            

        }


 




        public static SalesAgentReportCommand Create(DBSetting dbSetting)
        {
            SalesAgentReportCommand command;
            if (dbSetting.ServerType == DBServerType.MSSQL)
                command = new SalesAgentReportCommandSQL();
            else
                throw new ArgumentException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidServerType,
                    dbSetting.ServerType));

            command.myDBSetting = dbSetting;
            return command;
        }



        /// <summary>
        /// Persists the current options under the same setting name that the constructor reads.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption , "SalesAgentReportOption.setting");
        }

    
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

 


        public virtual void DocumentListingBasicSearch(
            SalesAgentReportingCriteria criteria,
            string columnName,
            DataTable resultDataTable)
        {
        }

 

		protected virtual DataSet LoadDesignerReportData()
		{
			return null;
		}




		protected virtual DataSet LoadReportData(long salesagent)
		{
			return null;
		}

 



        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
			// Only the first table of the loaded data is copied in and renamed to Master.
			// AddDefaultTables is called after the master table is in place.
			DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "Sales Agent", "Sales Agent Master");
			reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            reportDataSet.Tables[0].TableName = MasterTableName;
            reportDataSet.AddDefaultTables();
			return reportDataSet;
        }




		public object GetReportDesignerDataSource()
		{
			DataSet ds = LoadDesignerReportData();
			return PreparingReportDataSet(ds);
		}







		/// <summary>
		/// Loads by numeric code. The SQL subclass turns the number into text and reuses the
		/// listing query for that single code.
		/// </summary>
		public object GetReportDataSource(long salesagent)
		{
			DataSet ds = LoadReportData(salesagent);
			return PreparingReportDataSet(ds);
		}







        /// <summary>
        /// salesagents is a comma-separated list of codes, quoted or not, as parsed by the SQL
        /// subclass.
        /// </summary>
        public object GetReportDataSource(string salesagents)
        {
            DataSet ds = LoadDocumentListingReportData(salesagents);
            return PreparingReportDataSet(ds);
        }





        public void PrintReport(SearchCriteria criteria)
        {
            
        }

 




        private DocumentReportDataSet PreparingDocumentListingReportDataSet(
            DataSet dsReportData, 
            SalesAgentReportingCriteria criteria,
            string dataName)
        {
            // Unlike PreparingReportDataSet, this keeps the master table's loaded name and names
            // the data set after dataName.
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Sales Agent Master");
            reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());


            DataTable reportOptionDataTable = new DataTable("Report Option");
            reportOptionDataTable.Columns.Add(new DataColumn("Criteria",typeof(string)));
            reportOptionDataTable.Columns.Add(new DataColumn("ShowCriteria",typeof(string)));
            reportOptionDataTable.Columns.Add(new DataColumn("SortBy",typeof(string)));

            // Exactly one Report Option row is added in either case. With criteria, Criteria joins
            // ReadableTextArray with a newline after each item, e.g. "Filter Options: No Filter",
            // newline, "Report Options: Sort By: Sales Agent", newline. ShowCriteria is stored as
            // Yes or No text. Without criteria, fixed defaults are used.
            if (criteria != null)
            {
                DataRow reportOptionDataRow = reportOptionDataTable.NewRow();
                string textCriteria = "";
                foreach (string textItem in criteria.ReadableTextArray)
                {
                    textCriteria += textItem + "\n";
                }

                reportOptionDataRow["Criteria"] = textCriteria;
                reportOptionDataRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes":"No";
                reportOptionDataRow["SortBy"] = criteria.SortBy;

                reportOptionDataTable.Rows.Add(reportOptionDataRow);
            }
            else
            {
                DataRow newRow = reportOptionDataTable.NewRow();
                newRow["Criteria"] = "Default criteria";
                newRow["ShowCriteria"] = "Yes";
                newRow["SortBy"] = "Sales Agent";
                reportOptionDataTable.Rows.Add(newRow);
            }

            reportDataSet.Tables.Add(reportOptionDataTable);

            // SortID is filled from SalesAgent when SortBy is "Sales Agent", and from
            // SalesAgentDescription for any other value. With null criteria, it stays DBNull in
            // every row.
            reportDataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

            foreach (DataRow row in reportDataSet.Tables[0].Rows)
            {
                if (criteria != null)
                {
                    if (criteria.SortBy == "Sales Agent")
                        row["SortID"] = row["SalesAgent"].ToString();
                    else
                        row["SortID"] = row["SalesAgentDescription"].ToString();
                }
            }

            reportDataSet.AddDefaultTables();
            return reportDataSet;
        }


        public void DesignReport()
        {
            ReportTool.DesignReport(ListingStyleReportType, myDBSetting);

        }


        public object GetDocumentListingReportDataSource(string salesagents, 
        SalesAgentReportingCriteria criteria)
        {
            // The criteria are stored in mycriteria before the data is loaded.
            mycriteria = criteria;
            DataSet ds = LoadDocumentListingReportData(salesagents);
            return PreparingDocumentListingReportDataSet(ds, 
            criteria, 
            ListingStyleReportType);
        }


        /// <summary>
        /// Designer variant: loads the preview rows instead of listed codes, but builds the same
        /// listing data set.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(
        SalesAgentReportingCriteria criteria)
        {
            mycriteria = criteria;
            DataSet ds = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(ds, 
            criteria, 
            ListingStyleReportType);
        }

 

        protected virtual DataSet LoadDocumentListingReportData( string salesagents)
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
