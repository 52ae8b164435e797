/*
 * Builds the data for a withholding tax transaction listing report and formats it for printing. A
 * form helper loads saved criteria and report options, then passes a date range to
 * WithholdingTaxTransactionListing.Create, which returns the SQL subclass. That subclass fills a
 * fresh DataSet from the WithholdingTaxTrans table, joined with tax code and GL account
 * descriptions. The helper keeps that DataSet and its named table, and later copies the table as
 * "Master" into a report DataSet with an options table. The report handler runs the same path with
 * a default range for the designer and applies date and amount formats before printing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing
{
    /// <summary>
    /// Report-type hook that gives the designer its data and formats columns before printing.
    /// </summary>
    public class ReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler
    {
        /// <summary>
        /// Needs no user input: the range comes from InquireReportBuilder, so the designer gets
        /// real rows from the fiscal data start date through today.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            WithholdingTaxTransactionListingFormHelper withholdingTaxTransactionListingFormHelper = WithholdingTaxTransactionListingFormHelper.Create(dbSetting);
            // Replaces the criteria loaded from the saved setting, so ReportOptions reports a
            // fresh criteria object with default dates, not the user's saved ones.
            withholdingTaxTransactionListingFormHelper.Criteria = new WithholdingTaxTransactionListingFormCriteria();
            // Must run before GetReportDesignerDataSource, which reads the DataSet this call
            // fills.
            withholdingTaxTransactionListingFormHelper.InquireReportBuilder();
            return withholdingTaxTransactionListingFormHelper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The formatter takes its settings from the report's DBSetting, so the report passed
            // in must be a BaseReport or the cast throws.
            CYDETOR.TelroNex.Report.ReportFormatter reportFormatter = new CYDETOR.TelroNex.Report.ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting);

            reportFormatter.AddColumnFormat("DocDate", TelroNex.Report.FormatStringType.Date);
            reportFormatter.AddColumnFormat("FromDate", TelroNex.Report.FormatStringType.Date);
            reportFormatter.AddColumnFormat("ToDate", TelroNex.Report.FormatStringType.Date);
            reportFormatter.AddColumnFormat("TaxableAmt", TelroNex.Report.FormatStringType.DecimalAmount);
            reportFormatter.AddColumnFormat("LocalTaxableAmt", TelroNex.Report.FormatStringType.DecimalAmount);
            reportFormatter.AddColumnFormat("Tax", TelroNex.Report.FormatStringType.DecimalAmount);
            reportFormatter.AddColumnFormat("LocalTax", TelroNex.Report.FormatStringType.DecimalAmount);

            // Runs after all AddColumnFormat calls, so the report is initialised with the full
            // list of date and amount formats.
            reportFormatter.InitReport(report);
        }
    }
}
namespace CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing
{
    /// <summary>
    /// Base of the query object: Inquire resets the DataSet and calls the virtual query, which
    /// subclasses override to fill it.
    /// </summary>
    public class WithholdingTaxTransactionListing 
    {
        #region protected variable

        protected DBSetting myDBSetting;
        /// <summary>
        /// Replaced by a new DataSet on each Inquire, so results from an earlier call are never
        /// mixed into a new one.
        /// </summary>
        protected DataSet myWithholdingTaxTransactionListing;
        protected WithholdingTaxTransactionListingFormCriteria myCriteria;

        #endregion

        #region Public variable

        /// <summary>
        /// Used as the DataSet name, as the table name passed to Fill, and as the key the helper
        /// uses to find the result table.
        /// </summary>
        public const string WITHHOLDINGTAXTRANSACTIONTABLENAME = "WithholdingTaxTransactionListing";
     
        #endregion

        #region Public Property

        public DataSet DsWithholdingTaxTransactionListing
        {
            get
            {                
                return myWithholdingTaxTransactionListing;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Protected, so instances come from Create, which also sets the DBSetting the query needs.
        /// </summary>
        protected WithholdingTaxTransactionListing()
        {     
        }
     
        #endregion

        #region Create

        public static WithholdingTaxTransactionListing Create(CYDETOR.Data.DBSetting dbSetting)
        {
            WithholdingTaxTransactionListing myWithholdingTaxTransactionListing = null; // the object to initial, according to database table type

            // Only the SQL server type yields an object; any other type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                myWithholdingTaxTransactionListing = new WithholdingTaxTransactionListingSQL();				
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            myWithholdingTaxTransactionListing.myDBSetting = dbSetting;				
            return myWithholdingTaxTransactionListing;					
        }

        #endregion

        #region Inquiry

        /// <summary>
        /// The base query does nothing, so on a base instance this leaves an empty DataSet with no
        /// tables.
        /// </summary>
        public void Inquire(WithholdingTaxTransactionListingFormCriteria criteria)
        {
            myWithholdingTaxTransactionListing = new DataSet(WITHHOLDINGTAXTRANSACTIONTABLENAME);
            
            myCriteria = criteria;

            // Runs after the DataSet and criteria are set, because the override fills that DataSet
            // using the criteria dates.
            QueryWithholdingTaxTransListing();
        }

        #endregion
        protected virtual void QueryWithholdingTaxTransListing()
        {
        }
    }

}
#region 
namespace CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing
{
    /// <summary>
    /// Marked serializable so PersistenceUtil can save and load it as a settings file.
    /// </summary>
    [Serializable]
    public class WithholdingTaxTransactionListingFormCriteria : CYDETOR.TelroNex.SearchFilter.ReportCriteria
    {
        private System.DateTime myFromDate;
        private System.DateTime myToDate;

        public WithholdingTaxTransactionListingFormCriteria()
        {
            // The saved criteria layout is version 2, the same value InitCurrentVersion sets.
            myVersion = 2;       
        }

        public override void InitCurrentVersion()
        {                        
            myCurrentVersion = 2;            
        }

        public System.DateTime FromDate
        {
            get
            {
                return myFromDate;
            }
            set
            {
                // Drops the time of day, so a value of 14:30 on some day is stored as midnight of
                // that day, and the query's upper bound stays at midnight.
                myFromDate = value.Date;
            }
        }

        public System.DateTime ToDate
        {
            get
            {
                return myToDate;
            }
            set
            {
                myToDate = value.Date;
            }
        }

        /// <summary>
        /// Adds the two dates, in long date format, after the base filter texts.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList filterOptions = base.GetFilterOptionsText();
            filterOptions.Add(Localization.Localizer.GetString(CommonStringId.FromDate, myFromDate.ToLongDateString()));
            filterOptions.Add(Localization.Localizer.GetString(CommonStringId.ToDate, myToDate.ToLongDateString()));
            return filterOptions;
        }

    }
}
#endregion
namespace CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing
{
    /// <summary>
    /// Links a form to the query: it owns the saved criteria and report option, runs inquiries, and
    /// builds the report data source.
    /// </summary>
    public class WithholdingTaxTransactionListingFormHelper
    {
        #region Private Variable

        /// <summary>
        /// Report type name passed to the report tool when designing the report.
        /// </summary>
        public const string ReportType = "Withholding Tax Transaction Listing";        
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected WithholdingTaxTransactionListingFormCriteria myCriteria;
        
        private CYDETOR.TelroNex.BasicReportOption myReportOption;

        private System.Data.DataTable mydtblWithholdingTaxTransListing;
        private System.Data.DataSet mydsWithholdingTaxTransListing;

        /// <summary>
        /// Date controls from the last form inquiry; they are stored, but only their DateTime
        /// values reach the criteria.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit myFromDate;
        private DevExpress.XtraEditors.DateEdit myToDate;

        #endregion

        #region Public Property

        public WithholdingTaxTransactionListingFormCriteria Criteria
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

        public CYDETOR.TelroNex.BasicReportOption ReportOption
        {
            get
            {
                return myReportOption;
            }
        }

        public System.Data.DataTable dtblWithholdingTaxTransListing
        {
            get
            {
                return mydtblWithholdingTaxTransListing;
            }
        }

        public System.Data.DataSet dsWithholdingTaxTransListing
        {
            get
            {
                return mydsWithholdingTaxTransListing;
            }
        }
     

        #endregion

        #region constructor

        /// <summary>
        /// Internal, so other assemblies must go through Create, which checks the server type
        /// first.
        /// </summary>
        internal WithholdingTaxTransactionListingFormHelper(CYDETOR.Data.DBSetting dbSetting)
        {        
            myDBSetting = dbSetting;
            try
            {
                // Load errors, including a cast failure from a bad settings file, are ignored; the
                // null check below then supplies default criteria.
                myCriteria = (WithholdingTaxTransactionListingFormCriteria)TelroNex.PersistenceUtil.LoadCriteriaData(myDBSetting, "WithholdingTaxTransactionListingFormCriteria.setting");
            }
            catch (System.Exception)
            {
            }
            
            if (myCriteria == null)
            {
                myCriteria = new WithholdingTaxTransactionListingFormCriteria();
            }

            try
            {
                // Loaded without the DBSetting, unlike the criteria, and falls back in the same
                // way to a new BasicReportOption.
                myReportOption = (TelroNex.BasicReportOption)TelroNex.PersistenceUtil.LoadUserSetting("WithholdingTaxTransactionListingReportOption.setting");
            }
            catch (System.Exception)
            {
            }

            if (myReportOption == null)
            {
                myReportOption = new TelroNex.BasicReportOption();
            }
        }

        #endregion

        #region Create

        /// <summary>
        /// Returns a helper only for the SQL server type; other types go to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static WithholdingTaxTransactionListingFormHelper Create(CYDETOR.Data.DBSetting dbSetting)
        {
            WithholdingTaxTransactionListingFormHelper helper = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                helper = new WithholdingTaxTransactionListingFormHelper(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            return helper;
        }

        #endregion

        #region SaveSetting
        
        /// <summary>
        /// Saves the current criteria, including the dates from the last Inquire, under the same
        /// file name the constructor loads.
        /// </summary>
        public void SaveSetting()
        {    
            TelroNex.PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "WithholdingTaxTransactionListingFormCriteria.setting");     
        }

        public void SaveReportOption()
        {            
            TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "WithholdingTaxTransactionListingReportOption.setting");       
        }

        #endregion

        #region Inquire

        public void Inquire(DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit toDate) 
        {
            myFromDate = fromDate;
            myToDate = toDate;

            // Copying into the criteria drops the time part through the property setters before
            // the query runs.
            myCriteria.FromDate = fromDate.DateTime;
            myCriteria.ToDate = toDate.DateTime;            

            WithholdingTaxTransactionListing withholdingTaxTransactionListing = WithholdingTaxTransactionListing.Create(myDBSetting);
            withholdingTaxTransactionListing.Inquire(myCriteria);

            mydsWithholdingTaxTransListing = withholdingTaxTransactionListing.DsWithholdingTaxTransactionListing;
            // When the query fails and the SqlException is handled, the fill can leave no named
            // table, so the table indexer yields null.
            if (mydsWithholdingTaxTransListing != null)
            {
                mydtblWithholdingTaxTransListing = mydsWithholdingTaxTransListing.Tables[WithholdingTaxTransactionListing.WITHHOLDINGTAXTRANSACTIONTABLENAME];
            }
            else
            {
                mydtblWithholdingTaxTransListing = null;
            }
        
        }
        #endregion
        #region Inquiry for Report Builder
        /// <summary>
        /// Uses its own criteria object and leaves myCriteria untouched, so saved settings and
        /// ReportOptions do not show this range.
        /// </summary>
        public void InquireReportBuilder() 
        {
            WithholdingTaxTransactionListingFormCriteria inquiryCriteria = new WithholdingTaxTransactionListingFormCriteria();
            System.DateTime dataStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            // A new criteria object has FromDate at DateTime.MinValue, so the start is moved up to
            // the fiscal data start date.
            if (inquiryCriteria.FromDate < dataStartDate)
            {
                inquiryCriteria.FromDate = dataStartDate;            
            }
            // Today's date at midnight; with the inclusive upper bound, rows dated today are
            // included.
            inquiryCriteria.ToDate = System.DateTime.Now.Date;

            WithholdingTaxTransactionListing withholdingTaxTransactionListing = WithholdingTaxTransactionListing.Create(myDBSetting);
            withholdingTaxTransactionListing.Inquire(inquiryCriteria);
         
            mydsWithholdingTaxTransListing = withholdingTaxTransactionListing.DsWithholdingTaxTransactionListing;
            if (mydsWithholdingTaxTransListing != null)
            {
                mydtblWithholdingTaxTransListing = mydsWithholdingTaxTransListing.Tables[WithholdingTaxTransactionListing.WITHHOLDINGTAXTRANSACTIONTABLENAME];
            }
            else
            {
                mydtblWithholdingTaxTransListing = null;
            }
        }
        #endregion
        #region Report Options
        /// <summary>
        /// Builds a one-row table of the range and criteria text for the report to show in its
        /// header or filter area.
        /// </summary>
        public System.Data.DataTable ReportOptions()
        {
            System.Data.DataTable dtblOption = new System.Data.DataTable("Report Option");
            dtblOption.Columns.Add("FromDate", typeof(System.DateTime));
            dtblOption.Columns.Add("ToDate", typeof(System.DateTime));
            dtblOption.Columns.Add("Criteria", typeof(string));
            dtblOption.Columns.Add("ShowCriteria", typeof(string));

            if (myCriteria != null)
            {
                System.Data.DataRow newRow = dtblOption.NewRow();
                newRow["Criteria"] = myCriteria.ReadableText;
                newRow["FromDate"] = myCriteria.FromDate;
                newRow["ToDate"] = myCriteria.ToDate;
                if (myCriteria.IsShowCriteria)
                {
                    newRow["ShowCriteria"] = "Yes";
                }
                else
                {
                    newRow["ShowCriteria"] = "No";
                }
                dtblOption.Rows.Add(newRow);
            }
            else
            {
                // With no criteria, FromDate and ToDate stay DBNull and only placeholder text is
                // set.
                System.Data.DataRow newRow = dtblOption.NewRow();
                newRow["Criteria"] = "Default criteria";
                newRow["ShowCriteria"] = "No";
                dtblOption.Rows.Add(newRow);
            }
            return dtblOption;
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Needs an inquiry first: if dsWithholdingTaxTransListing is null or lacks the named
        /// table, this throws.
        /// </summary>
        private object GetReportDataSource()
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet reportDataXtraReportDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(this.myDBSetting, "Tax Transaction Listing", "Master");
            // Copies the table because a DataTable can belong to only one DataSet; adding the
            // original would fail while it is still in the helper's DataSet.
            reportDataXtraReportDataSet.Tables.Add(this.dsWithholdingTaxTransListing.Tables["WithholdingTaxTransactionListing"].Copy());
            // Renamed to "Master", the name passed to the DocumentReportDataSet constructor, so
            // the report layout binds to it.
            reportDataXtraReportDataSet.Tables["WithholdingTaxTransactionListing"].TableName = "Master";

            reportDataXtraReportDataSet.Tables.Add(this.ReportOptions());
            reportDataXtraReportDataSet.AddDefaultTables();

            return reportDataXtraReportDataSet;
        }
        #endregion
        /// <summary>
        /// Opens the report designer under ReportType, using the data from the last inquiry.
        /// </summary>
        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(WithholdingTaxTransactionListingFormHelper.ReportType, GetReportDataSource(), this.myDBSetting);
        }
    }
}
namespace CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing
{
    public class WithholdingTaxTransactionListingSQL : WithholdingTaxTransactionListing
    {
        internal WithholdingTaxTransactionListingSQL()
        {
        }

        /// <summary>
        /// Fills the DataSet with transactions in the criteria range, oldest DocDate first.
        /// </summary>
        protected override void QueryWithholdingTaxTransListing()
        {
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommand = new SqlCommand();

            // Left outer joins keep transactions that have no matching tax code or GL account;
            // their description columns come back as null.
            string commandText = "SELECT A.*, B.Description AS WithholdingTaxCodeDesc, C.Desc2 AS TaxableName2 " +
                             "FROM WithholdingTaxTrans A " +
                             "LEFT OUTER JOIN WithholdingTax B ON A.WithholdingTaxCode=B.WithholdingTaxCode " +
                             "LEFT OUTER JOIN GLMast C ON A.TaxableAccNo=C.AccNo " +
                             "WHERE A.DocDate>=@FromDate AND A.DocDate<=@ToDate " +
                             "ORDER BY A.DocDate ASC";

            try
            {              
                sqlConnection.Open();

                sqlCommand.CommandText = commandText;
                sqlCommand.Connection = sqlConnection;
                // The timeout comes from the general search setting, so long listings use the same
                // limit as other searches.
                sqlCommand.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                // Parameters carry the midnight-truncated dates, so the range runs from midnight
                // of FromDate to midnight of ToDate, both ends included.
                sqlCommand.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
                sqlCommand.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

                SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand);
                // Fill creates the named table inside the DataSet that Inquire just created, which
                // is the table the helper looks up by that name.
                dataAdapter.Fill(myWithholdingTaxTransactionListing, WithholdingTaxTransactionListing.WITHHOLDINGTAXTRANSACTIONTABLENAME);
            }
            catch (SqlException ex)
            {
                // Only SqlException is handled here; other exceptions still propagate after the
                // finally block runs.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed and released even
                // when Open or Fill throws.
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }
    }
}
