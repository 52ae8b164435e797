/*
 * Builds the data sets behind debtor type reports: a single-type master report, a multi-type
 * listing report and designer previews. It also keeps the user's report options on disk. The
 * static Create factory returns a subclass chosen by server type and hands it the DB setting. The
 * virtual loaders in this class return null, so the rows come from the subclass overrides. Each
 * Get...DataSource method runs one loader and then passes its DataSet to a preparing method, which
 * copies the first table into a DocumentReportDataSet; the listing path also adds a "Report
 * Option" table and a SortID column.
 */
namespace CYDETOR.TelroNex.GeneralMaint.DebtorType
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public class DebtorTypeReportCommand
    {
        /// <summary>
        /// Report type name passed to the report designer and used as the data name of listing data
        /// sets.
        /// </summary>
        public const string ListingStyleReportType = "Debtor Type Listing";
        protected static string myColumnName;
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected DataTable myDocumentListingDataTable;
        protected System.Windows.Forms.Form myInvokeFormOwner;
        protected const string MasterTableName = "Master";
        private BasicReportOption myReportOption;
        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;
        protected DebtorTypeReportingCriteria mycriteria;
        /// <summary>
        /// Format template whose {0} takes the list of debtor types placed inside the IN clause.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM vDebtorType WHERE DebtorType IN ({0}) ";
        /// <summary>
        /// Designer preview query, capped at 100 rows.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM vDebtorType";
        protected const string DocumentStyleReportingBasicSearchSQL = "SELECT {0} FROM DebtorType WHERE {1}";

        internal DebtorTypeReportCommand()
        {
            this.myInvokeFormOwner = null;
            try
            {
                // Any failure here, including a setting that does not cast to BasicReportOption,
                // is swallowed, and the null check below then falls back to default options.
                this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DebtorTypeReportOption.setting");
            }
            catch
            {
            }
            if (this.myReportOption == null)
            {
                this.myReportOption = new BasicReportOption();
            }
        }

        public static DebtorTypeReportCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            DebtorTypeReportCommand command;
            // Only the SQL server type produces a command; any other value throws
            // ArgumentException with a localized message that includes the server type.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                command = new DebtorTypeReportCommandSQL();
            }
            else
            {
                throw new ArgumentException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidServerType, new object[] { dbSetting.ServerType }));
            }
            // The DB setting is assigned only here, after construction, so the constructor cannot
            // use it and every data source method relies on Create having been the entry point.
            command.myDBSetting = dbSetting;
            return command;
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "DebtorTypeReportOption.setting");
        }

        public virtual void DocumentListingBasicSearch(DebtorTypeReportingCriteria criteria, string columnName, DataTable resultDataTable)
        {
        }

        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long debtortype)
        {
            return null;
        }

        /// <summary>
        /// Copies only the first table of the loaded DataSet and renames it "Master", leaving the
        /// loader's own DataSet unchanged; default tables are added last, after the master table is
        /// in place.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(this.myDBSetting, "Debtor Type", "Debtor Type Master");
            dataSet.Tables.Add(dsReportData.Tables[0].Copy());
            dataSet.Tables[0].TableName = MasterTableName;
            dataSet.AddDefaultTables();
            return dataSet;
        }

        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDesignerReportData();
            return this.PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long debtortype)
        {
            DataSet dsReportData = this.LoadReportData(debtortype);
            return this.PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(string debtortypes)
        {
            DataSet dsReportData = this.LoadDocumentListingReportData(debtortypes);
            return this.PreparingReportDataSet(dsReportData);
        }

        public void PrintReport(SearchCriteria criteria)
        {
        }

        #region Document Listing Report
        /// <summary>
        /// Unlike PreparingReportDataSet, the copied table keeps the name it was loaded with. A
        /// one-row "Report Option" table is added to carry the criteria text, the show flag and the
        /// sort choice to the report.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, DebtorTypeReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(this.myDBSetting, dataName, "Debtor Type Master");
            dataSet.Tables.Add(dsReportData.Tables[0].Copy());

            DataTable otherTable = new DataTable("Report Option");
            otherTable.Columns.Add("Criteria", typeof(string));
            otherTable.Columns.Add("ShowCriteria", typeof(string));
            otherTable.Columns.Add("SortBy", typeof(string));

            if (criteria != null)
            {
                DataRow otherRow = otherTable.NewRow();
                string criteriaText = "";
                // Each readable line is followed by a newline, so the lines "A" and "B" become
                // "A\nB\n", trailing newline included.
                foreach (string criteriaLine in criteria.ReadableTextArray)
                {
                    criteriaText = criteriaText + criteriaLine + "\n";
                }
                otherRow["Criteria"] = criteriaText;
                otherRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                otherRow["SortBy"] = criteria.SortBy;
                otherTable.Rows.Add(otherRow);
            }
            else
            {
                // With no criteria, the option row shows fixed defaults, but the SortID loop below
                // sets nothing, so SortID stays DBNull on every row.
                DataRow newRow = otherTable.NewRow();
                newRow["Criteria"] = "Default criteria";
                newRow["ShowCriteria"] = "Yes";
                newRow["SortBy"] = "Debtor Type";
                otherTable.Rows.Add(newRow);
            }
            dataSet.Tables.Add(otherTable);

            // SortID is filled per row from whichever column the criteria sort by.
            dataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                if (criteria != null)
                {
                    // Only the exact string "Debtor Type" sorts by code; any other SortBy value,
                    // null included, sorts by DebtorTypeDescription.
                    if (criteria.SortBy == "Debtor Type")
                    {
                        row["SortID"] = row["DebtorType"].ToString();
                    }
                    else
                    {
                        row["SortID"] = row["DebtorTypeDescription"].ToString();
                    }
                }
            }
            dataSet.AddDefaultTables();
            return dataSet;
        }

        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ListingStyleReportType, this.myDBSetting);
        }

        public object GetDocumentListingReportDataSource(string debtortypes, DebtorTypeReportingCriteria criteria)
        {
            // The criteria are stored before the load, so a subclass loader can read them during
            // this call.
            this.mycriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportData(debtortypes);
            return this.PreparingDocumentListingReportDataSet(dsReportData, criteria,ListingStyleReportType);
        }

        public object GetDocumentListingReportDesignerDataSource(DebtorTypeReportingCriteria criteria)
        {
            this.mycriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportDesignerData();
            return this.PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        protected virtual DataSet LoadDocumentListingReportData(string debtortypes)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Returns the live instance, so changes made through it are what SaveReportOption writes
        /// out.
        /// </summary>
        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
        }

        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
    }
}
