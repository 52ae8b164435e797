using System;
using System.Data;
using System.IO;
using DevExpress.XtraReports.UI;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.ChequeListing
{
    /// <summary>
    /// This class represents the Cheque Listing Form Helper
    /// </summary>
    public class ChequeListingFormHelper
    {
        /// <summary>
        ///The unique name to identify the report.
        /// </summary>
        public const string ReportType = "Cheque Listing";
        /// <summary>
        /// The database setting to connect to the database.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// The search criteria for the form.
        /// </summary>
        protected ChequeListingFormCriteria myCriteria;
        /// <summary>
        /// The table containing the report options to specify how to display the report.
        /// </summary>
        private BasicReportOption myReportOption;
        /// <summary>
        /// The data table holding the filtered Cheque Listing.
        /// </summary>
        private DataTable mydtblChequeListing;
        /// <summary>
        /// The dataset containing the derived data tables from the filtered Cheque Listing.
        /// </summary>
        private DataSet mydsChequeListing;
        /// <summary>
        /// The start date of the period.
        /// </summary>
        private DateTime myFromDate;
        /// <summary>
        /// The end date of the period.
        /// </summary>
        private DateTime myToDate;

        /// <summary>
        /// Get or set the search criteria for the report.
        /// </summary>
        public ChequeListingFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        /// <summary>
        /// Gets the report options for the report.
        /// </summary>
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        /// <summary>
        /// Gets the filtered Cheque Listing data table.
        /// </summary>
        public DataTable dtblChequeListing
        {
            get { return mydtblChequeListing; }
        }

        /// <summary>
        /// Gets the dataset containing the derived data tables from the filtered Cheque Listing.
        /// </summary>
        public DataSet dsChequeListing
        {
            get { return mydsChequeListing; }
        }

        #region Constructors
        /// <summary>
        /// Initialize the instance of Cheque Listing Form Helper.
        /// </summary>
        internal ChequeListingFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try
            {
                myCriteria = (ChequeListingFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, @"ChequeListingFormCriteria.setting");
            }
            catch (System.Exception)
            {
            }
            if (myCriteria == null)
            {
                myCriteria = new ChequeListingFormCriteria();
            }

            try
            {
                // A missing or unreadable report option setting falls back to a new
                // BasicReportOption.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(@"ChequeListingReportOption.setting");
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
        /// Creates an instance of concrete ChequeListingFormHelper using the specified database setting.
        /// </summary>
        /// <param name="dbSetting">The CYDETOR.Data.DBSetting to connect to the database</param>
        /// <returns>An instance of ChequeListingFormHelper object</returns>
        public static ChequeListingFormHelper Create(DBSetting dbSetting)
        {
            ChequeListingFormHelper chequelistingFormHelper = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL: chequelistingFormHelper = new ChequeListingFormHelper(dbSetting); break;
                default: dbSetting.ThrowServerTypeNotSupportedException(); break;
            }
            return chequelistingFormHelper;
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Inquires Cheque Listing From the Database.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime toDate)
        {
            myFromDate = fromDate;
            myToDate = toDate;
            // The criteria setters keep only the date part, but the unchanged values stored in
            // myFromDate and myToDate are what go to the query.
            myCriteria.FromDate = fromDate;
            myCriteria.ToDate = toDate;
            ChequeListing  chequeListing = ChequeListing.Create(myDBSetting);
            chequeListing.Inquire(myFromDate, myToDate, myCriteria.ChequeOption, myCriteria.IsPrintCancelled, myCriteria.ShowCashAccount);
            this.mydsChequeListing = chequeListing.DsChequeListing;
            // If the inquiry returns no dataset, the table is cleared so stale rows from an
            // earlier inquiry are not used.
            if (this.mydsChequeListing != null)
            {
                this.mydtblChequeListing = mydsChequeListing.Tables[ChequeListing.CHEQUELISTINGTABLENAME];
            }
            else
            {
                this.mydtblChequeListing = null;
            }
        }

        /// <summary>
        /// Saves the criteria as the user setting.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, @"ChequeListingFormCriteria.setting");
        }

        /// <summary>
        /// Saves the report options as the user setting.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, @"ChequeListingReportOption.setting");
        }

        /// <summary>
        /// Creates a DataTable which contains the report and criteria options
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable thisreporttyp = new DataTable("Report Option");
            thisreporttyp.Columns.Add("SortBy", typeof(string));
            thisreporttyp.Columns.Add("FromDate", typeof(DateTime));
            thisreporttyp.Columns.Add("ToDate", typeof(DateTime));
            thisreporttyp.Columns.Add("Criteria", typeof(string));
            thisreporttyp.Columns.Add("ShowCriteria", typeof(string));
            thisreporttyp.Columns.Add("ChequeOption", typeof(string));
            thisreporttyp.Columns.Add("CancelledStatus", typeof(string));
            thisreporttyp.Columns.Add("ShowCashAccount", typeof(string));
            
            // Criteria is a public settable property and may be set to null. In that case fixed
            // default texts are written, but myCriteria is still read, so that path throws a
            // NullReferenceException.
            if (this.Criteria != null)
            {
                DataRow dr = thisreporttyp.NewRow();
                string criteriaText = "";
                criteriaText = Criteria.ReadableText;                
                dr["Criteria"] = criteriaText;
                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.ToDate;
                dr["ShowCriteria"] = myCriteria.IsShowCriteria ? "Yes" : "No";

                if (Criteria.SortBy == SortByOption.DocumentNo)
                    dr["SortBy"] = "Document No";

                else
                    dr["SortBy"] = "Document Date";

                if (myCriteria.ChequeOption == ChequeOptions.ChequeIssued)
                    dr["ChequeOption"] = "Cheque Issued";
                else
                    dr["ChequeOption"] = "Cheque Received";

                if (myCriteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.UnCancelledDocumentOny)
                    dr["CancelledStatus"] = "Print UnCancelled";
                else if (myCriteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.CancelledDocumentOnly)
                    dr["CancelledStatus"] = "Print Cancelled";
                else
                    dr["CancelledStatus"] = "Print All";

                // A bool is stored in a string column, so the row holds "True" or "False" rather
                // than "Yes" or "No".
                dr["ShowCashAccount"] = myCriteria.ShowCashAccount;

                thisreporttyp.Rows.Add(dr);
            }
            else
            {
                DataRow dr = thisreporttyp.NewRow();
                dr["Criteria"] = "Default criteria";

                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.ToDate;
                dr["ShowCriteria"] = "No";
                dr["SortBy"] = "Document No";

                if (myCriteria.ChequeOption == ChequeOptions.ChequeIssued)
                    dr["ChequeOption"] = "Cheque Issued";
                else
                    dr["ChequeOption"] = "Cheque Received";

                if (myCriteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.UnCancelledDocumentOny)
                    dr["CancelledStatus"] = "Print UnCancelled";
                else if (myCriteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.CancelledDocumentOnly)
                    dr["CancelledStatus"] = "Print Cancelled";
                else
                    dr["CancelledStatus"] = "Print All";

                dr["ShowCashAccount"] = myCriteria.ShowCashAccount;

                thisreporttyp.Rows.Add(dr);
            }
            
            return thisreporttyp;
        }

        /// <summary>
        /// Gets the data source for the report designer.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        /// <summary>
        /// This function is used to get the data source for report of Cheque Listing.
        /// </summary>
        /// <returns></returns>
        private object GetReportDataSource()
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // A copy is added because a DataTable can belong to only one DataSet. Inquire must run
            // first, otherwise dsChequeListing is null.
            dataSet.Tables.Add(dsChequeListing.Tables["ChequeListing"].Copy());
            dataSet.Tables["ChequeListing"].TableName = "Master";
            dataSet.Tables.Add(ReportOptions());
            // Tables[0] is assumed to be the renamed Master table, so this relies on the
            // DocumentReportDataSet starting with no tables.
            dataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));
            foreach (DataRow thisrow in dataSet.Tables[0].Rows)
            {
                if (Criteria != null)
                {
                    if (Criteria.SortBy == SortByOption.DocumentNo)
                    {
                        thisrow["SortID"] = thisrow["DocNo"].ToString();
                    }
                    else if (Criteria.SortBy == SortByOption.DocumentDate)
                    {
                        DateTime thisdate = CYDETOR.Data.Convert.ToDateTime(thisrow["DocDate"]);
                        // Formatting as yyyyMMdd makes a text sort follow date order, e.g. 3 Feb
                        // 2024 becomes "20240203". SortID is left null for any other sort option.
                        string thisdatestr = thisdate.ToString("yyyyMMdd");
                        thisrow["SortID"] = thisdatestr;
                    }
                }
            }
            dataSet.AddDefaultTables();
            return dataSet;
        }
        /// <summary>
        ///This function is called when clicking design button on report option execute mode to 
        ///open the current report in designer.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        #endregion Public Methods
    }
}
