/*
 * Supplies creditor data for a document-style report and a listing-style report, for both printing
 * and the report designer. Create is the factory: it builds the SQL subclass only for a SQL server
 * type and then assigns the DB setting. Each Get method loads a DataSet through a virtual loader
 * and passes it to a Preparing method, which moves its tables into a DocumentReportDataSet. In
 * this class the virtual loaders return null and the search methods do nothing. Report options are
 * read from a user setting file when the command is constructed and written back by
 * SaveReportOption.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Report command
    /// </summary>
    public class CreditorReportCommand
    {
        #region Constants

        #region Document Style Report

        /// <summary>
        /// Designer preview query that returns at most five rows from vCreditor;
        /// GetReportDesignerDataSource loads them under the Master table name.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vCreditor";

        /// <summary>
        /// Format string: {0} takes the select list and {1} the WHERE condition. The left join on
        /// AreaCode keeps creditors that have no matching Area row.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL =
@" SELECT {0} FROM Creditor LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) WHERE {1}";

        /// <summary>
        /// Passed as the data name by both listing-style Get methods.
        /// </summary>
        public const string ListingStyleReportType = "Creditor Listing";
        /// <summary>
        /// The listing relations find their parent table by this name, so the loaded master table
        /// must be named Master.
        /// </summary>
        protected const string MasterTableName = "Master";

        /// <summary>
        /// The contact and branch child tables must carry exactly these names for the relation
        /// lookups to find them.
        /// </summary>
        protected const string ContactDetailTableName = "Contact";
        protected const string BranchDetailTableName = "Branch";
        #endregion

        #endregion

        #region Member Variables

        protected DBSetting myDBSetting;
        protected static string myColumnName;
        private BasicReportOption myReportOption;

        internal CreditorReportCommand()
        {
            try
            {
                // The as cast yields null instead of throwing when the stored object is not a
                // BasicReportOption.
                this.myReportOption = PersistenceUtil.LoadUserSetting("CreditorReportOption.setting") as BasicReportOption;
            }
            catch
            {
            }
            // This is reached with null both after a swallowed load exception and after a failed
            // cast, so ReportOption is non-null once construction finishes.
            if (this.myReportOption == null)
                this.myReportOption = new BasicReportOption();
        }
        #endregion

        #region Factory creator method
        /// <summary>
        /// Create report command
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <returns></returns>
        public static CreditorReportCommand Create(DBSetting dbSetting)
        {
            CreditorReportCommand command;
            // Only DBServerType.SQL is accepted; any other type throws ArgumentException with a
            // localized message that includes the server type.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                command = new CreditorReportCommandSQL();
            }
            else
                throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));

            // The DB setting is assigned only after construction, so it is still unset inside the
            // constructor.
            command.myDBSetting = dbSetting;
            return command;
        }
        #endregion

        #region Utility method
        /// <summary>
        /// Save report option setting
        /// </summary>
        public void SaveReportOption()
        {
            // Uses the same file name that the constructor reads, so saved options are picked up
            // by commands created later.
            PersistenceUtil.SaveUserSetting(this.myReportOption, "CreditorReportOption.setting");
        }
        #endregion

        #region Public Properties
        public BasicReportOption ReportOption
        {
            get { return this.myReportOption; }
        }

        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }
        #endregion

        #region Basic Search method
        /// <summary>
        /// Basic search for reporting
        /// </summary>
        /// <param name="criteria"></param>
        public virtual void DocumentListingBasicSearch(CreditorReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }
        /// <summary>
        /// Advance search method
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="columnName"></param>
        public virtual void AdvanceSearch(CreditorAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }
        #endregion

        #region Document Style Report
        /// <summary>
        /// Load report data (the return dataset must contains tables each store the stored procedure data for master/generate from the expression and summary data)
        /// </summary>
        /// <returns></returns>
        protected virtual DataSet LoadReportData(string creditorCode)
        {
            // The base version returns null. GetReportDataSource hands the result straight to
            // PreparingReportDataSet, which expects a DataSet whose first table holds the report
            // data.
            return null;
        }

        /// <summary>
        /// Moves only the first loaded table into a new data set named Creditor. The table must be
        /// removed from its source first, because a DataTable can belong to only one DataSet at a
        /// time. AddDefaultTables runs after the data table is in place.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet ds = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, "Creditor", "Creditor Master");
            DataTable dtReportData = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtReportData);
            ds.Tables.Add(dtReportData);
            ds.AddDefaultTables();

            return ds;
        }
        /// <summary>
        /// Retreive the report data for report designer display
        /// </summary>
        /// <returns></returns>
        public object GetReportDesignerDataSource()
        {
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, MasterTableName, LoadDesignReportMasterDataSQL, false);
            return this.PreparingReportDataSet(ds);
        }
        /// <summary>
        /// Retreive the report data for report print
        /// </summary>
        /// <returns></returns>
        public object GetReportDataSource(string creditorCode)
        {
            DataSet ds = this.LoadReportData(creditorCode);
            return this.PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Print report by criteria
        /// </summary>
        /// <param name="criteria"></param>
        public void PrintReport(SearchCriteria criteria)
        {
        }
        #endregion

        #region Document Listing Style Report
        /// <summary>
        /// Prepare the report data set for document listing type report
        /// </summary>
        /// <param name="criteria">The criteria for document transaction filtering</param>
        /// <returns></returns>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, CreditorReportingCriteria criteria, string dataName)
        {
            // Moves three tables in their loaded order and always takes index 0, because each
            // removal shifts the rest down. For example, [Master, Contact, Branch] becomes
            // [Contact, Branch] after the first move, so Tables[0] is then Contact. At least three
            // tables are required.
            CYDETOR.TelroNex.Report.DocumentReportDataSet ds = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, dataName, "Creditor Master");
            DataTable dtReportData = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtReportData);
            ds.Tables.Add(dtReportData);

            dtReportData = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtReportData);
            ds.Tables.Add(dtReportData);

            dtReportData = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtReportData);
            ds.Tables.Add(dtReportData);

            // Adds a one-row Report Option table that exposes the criteria text, the show flag,
            // grouping and sorting to the report layout.
            System.Data.DataTable dtReportOption = new DataTable("Report Option");
            System.Data.DataColumn colCriteria = new DataColumn("Criteria", typeof(string));
            dtReportOption.Columns.Add(colCriteria);
            System.Data.DataColumn colShowCriteria = new DataColumn("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add(colShowCriteria);
            System.Data.DataColumn colGroupBy = new DataColumn("GroupBy", typeof(string));
            dtReportOption.Columns.Add(colGroupBy);
            System.Data.DataColumn colSortBy = new DataColumn("SortBy", typeof(string));
            dtReportOption.Columns.Add(colSortBy);
            if (criteria != null)
            {
                System.Data.DataRow rowOption = dtReportOption.NewRow();
                string criteriaText = "";
                // Every readable criteria line ends with a newline; for example, lines A and B
                // give "A\nB\n".
                foreach (string s in criteria.ReadableTextArray)
                    criteriaText += s + "\n";
                rowOption["Criteria"] = criteriaText;
                rowOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                rowOption["GroupBy"] = criteria.GroupBy;
                rowOption["SortBy"] = criteria.SortBy;
                dtReportOption.Rows.Add(rowOption);
            }
            else
            {
                // With null criteria, which the designer path can pass through, a fixed default
                // row is used instead.
                System.Data.DataRow rowOption = dtReportOption.NewRow();
                rowOption["Criteria"] = "Default criteria";
                rowOption["ShowCriteria"] = "Yes";
                rowOption["GroupBy"] = "Creditor Code";
                rowOption["SortBy"] = "Date";
                dtReportOption.Rows.Add(rowOption);
            }
            ds.Tables.Add(dtReportOption);

            DataRelation contactRelation;
            DataRelation branchRelation;

            // Links Master.CreditorCode to AccNo in Contact and in Branch. The false argument
            // creates no constraints, so detail rows without a matching master row raise no error.
            contactRelation = new System.Data.DataRelation("ContactDetail", ds.Tables[MasterTableName].Columns["CreditorCode"],
                ds.Tables[ContactDetailTableName].Columns["AccNo"], false);
            ds.Relations.Add(contactRelation);
            branchRelation = new DataRelation("BranchDetail", ds.Tables[MasterTableName].Columns["CreditorCode"],
                ds.Tables[BranchDetailTableName].Columns["AccNo"], false);
            ds.Relations.Add(branchRelation);
            // AddDefaultTables is called only after all data tables and both relations have been
            // added.
            ds.AddDefaultTables();

            return ds;
        }
        /// <summary>
        /// Retreive the report data for report print
        /// </summary>
        /// <returns></returns>
        public object GetDocumentListingReportDataSource(string creditorCode, CreditorReportingCriteria criteria)
        {
            // The creditor code and criteria go to the loader, while only the criteria reach the
            // Report Option row.
            DataSet ds = this.LoadDocumentListingReportData(creditorCode, criteria);
            return this.PreparingDocumentListingReportDataSet(ds, criteria, ListingStyleReportType);
        }
        /// <summary>
        /// Retreive the report data for report designer display
        /// </summary>
        /// <returns></returns>
        public object GetDocumentListingReportDesignerDataSource(CreditorReportingCriteria criteria)
        {
            DataSet ds = this.LoadDocumentListingReportDesignerData();
            return this.PreparingDocumentListingReportDataSet(ds, criteria, ListingStyleReportType);
        }
        /// <summary>
        /// Load the report data for document listing type report
        /// </summary>
        /// <param name="criteria">The criteria for document transaction filtering</param>
        /// <returns></returns>
        protected virtual DataSet LoadDocumentListingReportData(string creditorCode, CreditorReportingCriteria criteria)
        {
            // The base version returns null. A usable override must return the master, contact and
            // branch tables, named as the constants above require.
            return null;
        }

        /// <summary>
        /// Load the report data for document listing type report designer. This method should load 5 record sample only
        /// </summary>
        /// <returns></returns>
        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            // An override should return the same three named tables as
            // LoadDocumentListingReportData, because the same Preparing method consumes the
            // result.
            return null;
        }
        #endregion
    }
}
