/*
 * Builds data sources for creditor type reports. The static Create factory returns a
 * CreditorTypeReportCommandSQL for SQL servers. The base load methods return null, so the subclass
 * supplies the raw DataSets. Private preparers copy the first table of that DataSet into a
 * DocumentReportDataSet and add its default tables. The listing path also keeps the criteria, adds
 * a one-row "Report Option" table and fills a SortID column on every row. The report option is
 * loaded from a user setting file when the command is constructed and written back by
 * SaveReportOption.
 */
namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
	using CYDETOR.Data;
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Windows.Forms;
	using CYDETOR.Localization;
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.Report;
	using CYDETOR.TelroNex.SearchFilter;

    public class CreditorTypeReportCommand
    {
        /// <summary>
        /// Internal, so outside code obtains instances through Create, which also sets the database
        /// setting.
        /// </summary>
        internal CreditorTypeReportCommand()
        {
            myInvokeFormOwner = null;
            try
            {
                // Any exception from loading the setting or from the cast is swallowed and leaves
                // the field null, so the check below supplies a fresh default option.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("CreditorTypeReportOption.setting");
            }
            catch { }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public static CreditorTypeReportCommand Create(DBSetting dbSetting)
        {
            CreditorTypeReportCommand command;
            // Only DBServerType.SQL is accepted; any other server type throws an ArgumentException
            // carrying a localized message.
            if (dbSetting.ServerType == DBServerType.SQL)
                command = new CreditorTypeReportCommandSQL();
            else
                throw new ArgumentException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));

            // Set after construction, so myDBSetting is still null while the constructor runs.
            command.myDBSetting = dbSetting;
            return command;
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "CreditorTypeReportOption.setting");
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
        }

        /// <summary>
        /// The base version does nothing and leaves resultDataTable unchanged.
        /// </summary>
        public virtual void DocumentListingBasicSearch(CreditorTypeReportingCriteria criteria, string columnName, DataTable resultDataTable)
        {
        }

        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long creditortype)
        {
            return null;
        }

        protected static string myColumnName;

        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet dataset = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, "Creditor Type", "Creditor Type Master");
            // dsReportData must be non-null and hold at least one table. A DataTable can belong to
            // only one DataSet, so a copy is added rather than the source table.
            dataset.Tables.Add(dsReportData.Tables[0].Copy());
            // Renames the copied data table to the fixed name Master, ahead of the default tables.
            dataset.Tables[0].TableName = MasterTableName;
            dataset.AddDefaultTables();
            return dataset;
        }

        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDesignerReportData();
            return PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long creditortype)
        {
            DataSet dsReportData = this.LoadReportData(creditortype);
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Uses the listing loader but the master-style preparation, so no Report Option table or
        /// SortID column is added.
        /// </summary>
        public object GetReportDataSource(string creditortypes)
        {
            DataSet dsReportData = this.LoadDocumentListingReportData(creditortypes);
            return PreparingReportDataSet(dsReportData);
        }

        public void PrintReport(SearchCriteria criteria)
        {
           
        }

        /// <summary>
        /// {0} receives the selected column list and {1} the WHERE condition.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = @"SELECT {0} FROM CreditorType WHERE {1}";

        protected const string MasterTableName = "Master";
        protected CYDETOR.Data.DBSetting myDBSetting = null;
        protected Form myInvokeFormOwner;
        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;
        private BasicReportOption myReportOption;

        protected DataTable myDocumentListingDataTable;
        protected CreditorTypeReportingCriteria mycriteria;

        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);

        public const string ListingStyleReportType = "Creditor Type Listing";

        /// <summary>
        /// The creditortypes text is placed verbatim inside IN (...), so it must already be a valid
        /// SQL value list.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = @"SELECT * FROM vCreditorType WHERE CreditorType IN ({0}) ";
        /// <summary>
        /// Caps designer sample data at 100 rows.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = @"SELECT TOP 100 * FROM vCreditorType";

        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, CreditorTypeReportingCriteria criteria, string dataName)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet dataset = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, dataName, "Creditor Type Master");
            dataset.Tables.Add(dsReportData.Tables[0].Copy());
            //Option sheet
            DataTable myOption = new DataTable("Report Option");
            myOption.Columns.Add("Criteria", typeof(string));
            myOption.Columns.Add("ShowCriteria", typeof(string));
            myOption.Columns.Add("SortBy", typeof(string));

            if (criteria != null)
            {
                DataRow dr = myOption.NewRow();
                string mycriteria = "";
                // Appends a newline after each line of readable criteria text, so ["A", "B"]
                // becomes "A\nB\n", including a trailing newline.
                foreach (string item in criteria.ReadableTextArray)
                {
                    mycriteria = mycriteria + item + "\n";
                }
                dr["Criteria"] = mycriteria;

                // The flag is stored as the text "Yes" or "No" because the column is typed as
                // string.
                dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                dr["SortBy"] = criteria.SortBy;

                myOption.Rows.Add(dr);
            }
            else
            {

                // With no criteria, a default row is still added, so the option table always holds
                // exactly one row.
                DataRow dr = myOption.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["ShowCriteria"] = "Yes";
                dr["SortBy"] = "Creditor Type";

                myOption.Rows.Add(dr);
            }

            dataset.Tables.Add(myOption);

            // Added to the copied data table only. With null criteria no value is assigned, so
            // every SortID stays DBNull.
            dataset.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String")); // for sorting

            foreach (DataRow drMyData in dataset.Tables[0].Rows)
            {
                if (criteria != null)
                {
                    // Only the exact text "Creditor Type" sorts by code. Any other SortBy value,
                    // including null, sorts by description.
                    if (criteria.SortBy == "Creditor Type")
                    {
                        drMyData["SortID"] = drMyData["CreditorType"].ToString();
                    }
                    else
                    {
                        drMyData["SortID"] = drMyData["CreditorTypeDescription"].ToString();
                    }
                }
            }

            dataset.AddDefaultTables();

            return dataset;
        }

        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ListingStyleReportType, myDBSetting);
        }

        public object GetDocumentListingReportDataSource(string creditortypes, CreditorTypeReportingCriteria criteria)
        {
            // Stored before loading, so an overriding loader can read mycriteria during the load.
            mycriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportData(creditortypes);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// Same preparation as the listing data source, but uses the designer loader, which takes
        /// no creditor type list.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(CreditorTypeReportingCriteria criteria)
        {

            mycriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// The base returns null, which the preparers cannot handle because they read Tables[0].
        /// </summary>
        protected virtual DataSet LoadDocumentListingReportData(string creditortypes)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

    }
}
