/*
 * Drives the returned cheque listing form. On construction it loads saved criteria and report
 * options, then Inquire runs the query through ReturnedChequeListing. The result is shaped into
 * the data set that the report engine and designer read. Inquire must run before
 * GetReportDesignerDataSource or DesignReport, because GetReportDataSource reads the table the
 * inquiry stored. SaveSetting saves criteria against the database setting; SaveReportOption saves
 * report options as a user setting.
 */
using System;
using System.Data;
using System.IO;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.GL.ReturnedChequeListing
{
    public class ReturnedChequeListingFormHelper
    {
        /// <summary>
        /// The same name is passed to DocumentReportDataSet and to ReportTool when designing.
        /// </summary>
        public const string ReportType = "Returned Cheque Listing";
        private const string FormCriteriaFilename = "ReturnedChequeListingFormCriteria.setting";
        private const string FormReportOptionFilename = "ReturnedChequeListingReportOption.setting";

        protected DBSetting myDBSetting;
        protected ReturnedChequeListingFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable mydtblReturnedChequeListing;
        
        private DataSet mydsReturnedChequeListing;
        private DateTime myFromDate;
        private DateTime myToDate;

        public ReturnedChequeListingFormCriteria Criteria
        {
            get
            {
                return myCriteria;
            }
            set
            {
                myCriteria = value;
            }
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }


        public DataTable dtblReturnedChequeListing
        {
            get { return mydtblReturnedChequeListing; }
        }

        public DataSet dsReturnedChequeListing
        {
            get { return mydsReturnedChequeListing; }
        }



        /// <summary>
        /// Any load or cast failure is swallowed, and a null result falls back to a new default
        /// object. So Criteria and ReportOption are set after construction even when no saved file
        /// exists.
        /// </summary>
        internal ReturnedChequeListingFormHelper(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            try
            {
                this.myCriteria = (ReturnedChequeListingFormCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, FormCriteriaFilename);
            }
            catch (Exception)
            {

            }
            if (this.myCriteria == null)
                this.myCriteria = new ReturnedChequeListingFormCriteria();

            try
            {
                this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(FormReportOptionFilename);
            }
            catch (Exception)
            {

            }
            if (this.myReportOption == null)
                this.myReportOption = new BasicReportOption();

        }

        /// <summary>
        /// Uses the same server check as ReturnedChequeListing.Create, so only MSSQL yields a
        /// helper.
        /// </summary>
        public static ReturnedChequeListingFormHelper Create(DBSetting dbSetting)
        {
            ReturnedChequeListingFormHelper helper = null;
            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                helper = new ReturnedChequeListingFormHelper(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return helper;
        }

        /// <summary>
        /// The query gets the dates exactly as passed, while the criteria copies lose their time
        /// part through the criteria setters.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime toDate)
        {
            this.myFromDate = fromDate;
            this.myToDate = toDate;
            this.myCriteria.FromDate = fromDate;
            this.myCriteria.ToDate = toDate;

            ReturnedChequeListing returnedChequeListing = ReturnedChequeListing.Create(myDBSetting);
            returnedChequeListing.Inquire(myFromDate, myToDate, myCriteria.IsPrintCancelled);
            mydsReturnedChequeListing = returnedChequeListing.DsReturnedChequeListing;
            // Tables returns null for a missing name, so dtblReturnedChequeListing is null when
            // the query added no listing table.
            if (mydsReturnedChequeListing != null)
            {
                mydtblReturnedChequeListing = mydsReturnedChequeListing.Tables["ReturnedChequeListing"];
                
            }
            else
            {
                mydtblReturnedChequeListing = null;
                
            }



        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, FormCriteriaFilename);
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, FormReportOptionFilename);
        }

        /// <summary>
        /// Builds a one-row table describing the current options for the report to print.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblReportOption = new DataTable("Report Option");
            dtblReportOption.Columns.Add("SortBy", typeof(string));
            dtblReportOption.Columns.Add("FromDate", typeof(DateTime));
            dtblReportOption.Columns.Add("ToDate", typeof(DateTime));
            dtblReportOption.Columns.Add("Criteria", typeof(string));
            dtblReportOption.Columns.Add("ShowCriteria", typeof(string));
            
            if (this.Criteria != null)
            {
                DataRow dr = dtblReportOption.NewRow();
                string strCriteria = "";
                strCriteria = this.Criteria.ReadableText;
                dr["Criteria"] = strCriteria;
                dr["FromDate"] = this.myCriteria.FromDate;
                dr["ToDate"] = this.myCriteria.ToDate;
                // ShowCriteria is stored as the text Yes or No rather than a boolean.
                if (this.myCriteria.IsShowCriteria == true)
                    dr["ShowCriteria"] = "Yes";
                else
                    dr["ShowCriteria"] = "No";


                // Any sort option other than DocumentNo is labelled Document Date.
                if ((int)this.Criteria.SortBy == (int)SortByOption.DocumentNo)
                    dr["SortBy"] = "Document No";
                else
                    dr["SortBy"] = "Document Date";
                
                
                dtblReportOption.Rows.Add(dr);

            }
            else
            {
                DataRow dr = dtblReportOption.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["FromDate"] = this.myCriteria.FromDate;
                dr["ToDate"] = this.myCriteria.ToDate;
                dr["ShowCriteria"] = "No";

                dr["SortBy"] = "Document No";
                
                dtblReportOption.Rows.Add(dr);
            }
            return dtblReportOption;
        }

        public object GetReportDesignerDataSource()
        {

            return GetReportDataSource();
        }

        private object GetReportDataSource()
        {

            DocumentReportDataSet ds = new DocumentReportDataSet(this.myDBSetting, ReportType, "Master");
            // A copy is added so that renaming it and adding SortID below leave the helper's own
            // table unchanged.
            ds.Tables.Add(this.dsReturnedChequeListing.Tables["ReturnedChequeListing"].Copy());

            // The name Master matches the master table name given to DocumentReportDataSet above.
            ds.Tables["ReturnedChequeListing"].TableName = "Master";            
            ds.Tables.Add(this.ReportOptions());            
            // SortID is filled row by row below from the chosen sort option.
            ds.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

            
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Rows keep a null SortID when the sort option is neither DocumentNo nor
                // DocumentDate.
                if (this.Criteria != null)
                {
                    // SortID is text, so a date sort writes DocDate year first, which orders by
                    // the date.
                    if (this.Criteria.SortBy == SortByOption.DocumentNo)
                        dr["SortID"] = dr["DocNo"].ToString();
                    else if (this.Criteria.SortBy == SortByOption.DocumentDate)
                        dr["SortID"] = dr["DocDate"] is DateTime ? ((DateTime)dr["DocDate"]).ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture) : dr["DocDate"].ToString();
                }
            }
            // Default tables are added after the listing and option tables are in place.
            ds.AddDefaultTables();
            return ds;
        }

        public void DesignReport()
        {
            // Designs against the data from the last Inquire, so an inquiry must run first.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }


}
