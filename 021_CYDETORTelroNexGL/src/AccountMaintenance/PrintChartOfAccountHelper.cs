/*
 * Drives the chart-of-accounts report. It runs PrintChartAccount with the user's choices,
 * remembers them, and packages the resulting "Account" table together with a one-row "Report
 * Option" table into a DocumentReportDataSet for the report designer. Report options persist per
 * user in "PrintChartAccountOption.setting". Inquire or InquireReportBuilder must run before
 * GetReportDesignerDataSource or DesignReport, since those read the DataSet that the inquiry sets.
 * ReportTypeHandler lets the report tool get a designer data source built with default choices.
 */
using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using System.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    #region PrintChartOfAccountHelper
    public class PrintChartOfAccountHelper
    {
        #region Const Variables
        /// <summary>
        /// Serves as the report type both for the data set and for ReportTool.DesignReport.
        /// </summary>
        public const string ReportType = "Chart Of Account";
        #endregion
        #region Private Varaibles
        #region General
        private DBSetting myDBSetting;
        private DataSet myDsChartAccount;
        private DataTable myDtblChartAccount;

        private DocumentReportDataSet dsReport;

        private BasicReportOption myReportOption;
        #endregion

        #region Specific
        protected AccountMaintenanceSort mySortBy;
        protected AccountMaintenanceAccType myAccTypeDesc;
        protected AccountMaintenanceChartAcc myChartAccountType;
        private bool myCapitalize;
        #endregion
        #endregion

        private int sortIDWhenInquiry;

        #region Public Properties
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }
        public DataTable DtblChartAccount
        {
            get { return myDtblChartAccount; }
        }
        public AccountMaintenanceSort SortBy
        {
            set { mySortBy = value; }
        }
        #endregion

        #region Incoming Methods
        public PrintChartOfAccountHelper(DBSetting pDBSetting)
        {
            myDBSetting = pDBSetting;

            // When nothing is loaded (null), fresh default options are used.
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("PrintChartAccountOption.setting");
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Stores the choices for ReportOptions and keeps the DataSet holding the "Account" table
        /// that the report copies. Description is not passed to the query; it only appears in the
        /// report options.
        /// </summary>
        public void Inquire(AccountMaintenanceChartAcc ChartAccountType, AccountMaintenanceAccType Description, bool Capitalize, AccountMaintenanceSort SortBy)
        {
            sortIDWhenInquiry = (int)SortBy;

            PrintChartAccount printChartAccount = PrintChartAccount.Create(myDBSetting);
            myChartAccountType = ChartAccountType;
            myAccTypeDesc = Description;
            myCapitalize = Capitalize;
            mySortBy = SortBy;

            myDtblChartAccount = printChartAccount.Inquire(ChartAccountType, Capitalize, SortBy);
            myDsChartAccount = printChartAccount.ChartAccountDataSet;
        }
        /// <summary>
        /// Fixed designer defaults: general ledger accounts, first description only, no
        /// capitalization, sorted by account number.
        /// </summary>
        public void InquireReportBuilder()
        {
            PrintChartAccount printChartAccount = PrintChartAccount.Create(myDBSetting);
            myChartAccountType = AccountMaintenanceChartAcc.GeneralLedgerAccounts;
            myAccTypeDesc = AccountMaintenanceAccType.firstDescriptionOnly;
            myCapitalize = false;
            myDtblChartAccount = printChartAccount.Inquire(AccountMaintenanceChartAcc.GeneralLedgerAccounts, false, AccountMaintenanceSort.AccNo);
            myDsChartAccount = printChartAccount.ChartAccountDataSet;
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "PrintChartAccountOption.setting");
        }
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        #endregion

        private object GetReportDataSource()
        {
            // A new data set is built on each call, and the "Account" table is copied so the
            // report does not share rows with myDsChartAccount.
            this.dsReport = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, ReportType, "Master");

            dsReport.Tables.Add(this.myDsChartAccount.Tables["Account"].Copy());
            dsReport.Tables.Add(ReportOptions());

            dsReport.AddDefaultTables();

            return dsReport;
        }
        /// <summary>
        /// Single-row table describing the inquiry; Capitalize is stored as the localized Yes or No
        /// text rather than a boolean.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtbl = new DataTable();
            dtbl.TableName = "Report Option";
            CreateNewColumn(dtbl, "TypeOfChartAccount", "System.String");
            CreateNewColumn(dtbl, "AccountTypeDescription", "System.String");
            CreateNewColumn(dtbl, "Capitalize", "System.String");

            DataRow dr = dtbl.NewRow();
            dr.BeginEdit();
            dr["TypeOfChartAccount"] = myChartAccountType;
            dr["AccountTypeDescription"] = myAccTypeDesc;
            dr["Capitalize"] = myCapitalize ? Localizer.GetString(CommonStringId.Yes) : Localizer.GetString(CommonStringId.No);
            dr.EndEdit();
            dtbl.Rows.Add(dr);
            return dtbl;
        }
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType)
        {
            DataColumn newColumn = new DataColumn();
            // ColumnType is a type name resolved with Type.GetType, e.g. "System.String".
            newColumn.DataType = Type.GetType(ColumnType);
            newColumn.ColumnName = ColumnName;
            dtblSelected.Columns.Add(newColumn);
        }
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }
    #endregion

    #region ReportTool
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Runs a fresh inquiry with the designer defaults so the designer receives real columns
        /// and rows.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            PrintChartOfAccountHelper printControl = new PrintChartOfAccountHelper(dbSetting);
            printControl.InquireReportBuilder();

            return printControl.GetReportDesignerDataSource();
        }
        public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
        }
    }
    #endregion
}
