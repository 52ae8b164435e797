/*
 * Loads the saved audit trail criteria and report options, runs the audit trail inquiry over a
 * date range and the selected document types, and builds the data set that is printed, previewed
 * or designed. Inquire or InquireReportBuilder has to run before any report call, because
 * GetReportDataSource reads the stored result data set and both date editors. Print, preview and
 * design all use the same data source: a copy of the "Master" result table plus a one-row "Report
 * Option" table. SaveSetting and SaveReportOption write back to the same file names the
 * constructor reads.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    public class AuditTrailListingHelper
    {
        /// <summary>
        /// The key passed to ReportTool and DocumentReportDataSet by every report action here.
        /// </summary>
        public const string ReportType = "Audit Trail Listing";

        protected DBSetting myDBSetting;

        protected AuditTrailListingCriteria myCriteria;
        public AuditTrailListingCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }
        private BasicReportOption myReportOption;
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        private DataSet myResultDataSet;
        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }
        private DataTable myResultTable;
        public DataTable ResultTable
        {
            get { return myResultTable; }
        }

        /// <summary>
        /// Editors from the last inquiry; GenerateReportOptions reads their dates, so they are null
        /// until Inquire or InquireReportBuilder has run.
        /// </summary>
        DevExpress.XtraEditors.DateEdit myFromDate;
        DevExpress.XtraEditors.DateEdit myToDate;

        public AuditTrailListingHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            // Any load failure is swallowed and leaves myCriteria null, which the check below
            // turns into a new criteria.
            try
            {
                myCriteria = (AuditTrailListingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "AuditTrailListingCriteria.setting");
            }
            catch
            {
                // ignore error, if error occur, just new another criteria
            }
            // A loaded criteria is rebound to the current DBSetting; a new one is built with it.
            if (myCriteria == null)
                myCriteria = new AuditTrailListingCriteria(dbSetting);
            else
                myCriteria.DBSetting = myDBSetting;

            try
            {
                // Report options are loaded as a user setting with no DBSetting, unlike the
                // criteria, and fall back to a new BasicReportOption on failure or null.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("AuditTrailListingReportOption.setting");
            }
            catch
            {
                // ignore error, if error occur, just new another report option
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Keeps the caller's editors for later report building and filters by the criteria's
        /// SelectedDocType; ResultTable is the "Master" table, or null when the inquiry gives no
        /// data set.
        /// </summary>
        public void Inquire(DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit toDate)
        {
            myFromDate = fromDate;
            myToDate = toDate;

            AuditTrailListing auditTrail = AuditTrailListing.Create(myDBSetting);
            auditTrail.Inquire(myFromDate, myToDate, myCriteria.SelectedDocType);
            myResultDataSet = auditTrail.ResultDataSet;

            if (myResultDataSet != null)
            {
                // The DataTableCollection indexer returns null for a missing name, so ResultTable
                // can still be null here.
                myResultTable = auditTrail.ResultDataSet.Tables["Master"];
            }
            else
            {
                myResultTable = null;
            }
        }

        /// <summary>
        /// Builds its own editors: the start is 1 January of the current year, moved forward to the
        /// fiscal data start date when that is later; the end is today.
        /// </summary>
        public void InquireReportBuilder()
        {
            myFromDate = new DateEdit();
            myFromDate.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime firstYearBegin = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            // For example, if data starts partway through the current year, the range begins at
            // that start date instead of 1 January.
            if (myFromDate.DateTime < firstYearBegin)
                myFromDate.DateTime = firstYearBegin;
            myToDate = new DateEdit();
            myToDate.DateTime = DateTime.Now.Date;

            AuditTrailListing auditTrail = AuditTrailListing.Create(myDBSetting);
            auditTrail.Inquire(myFromDate, myToDate, myCriteria.SelectedDocType);
            myResultDataSet = auditTrail.ResultDataSet;

            if (myResultDataSet != null)
            {
                myResultTable = auditTrail.ResultDataSet.Tables["Master"];
            }
            else
            {
                myResultTable = null;
            }
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "AuditTrailListingCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "AuditTrailListingReportOption.setting");
        }

        public void PrintReport()
        {
            // The access right id and the criteria's readable text are handed to the report tool
            // with the localized title.
            TelroNex.Report.ReportInfo reportInfo
             = new TelroNex.Report.ReportInfo(
                 CYDETOR.Localization.Localizer.GetString(AuditTrailListingStringId.AuditTrailListingReport),
                 TelroNex.Authentication.AccessRightStringId.Report.ToString(),
                 TelroNex.Authentication.AccessRightStringId.AR_DebtorAging.ToString(),
                 myCriteria.ReadableText
             );
            CYDETOR.TelroNex.Report.ReportTool.PrintReport(ReportType, this.GetReportDataSource(), myDBSetting,
                true, this.myReportOption, reportInfo);
        }
        public void PreviewReport(CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // Differs from PrintReport in the LocalReport access right id and in passing the
            // caller's default report.
            TelroNex.Report.ReportInfo reportInfo
             = new TelroNex.Report.ReportInfo(
                 CYDETOR.Localization.Localizer.GetString(AuditTrailListingStringId.AuditTrailListingReport),
                 TelroNex.Authentication.AccessRightStringId.LocalReport.ToString(),
                 TelroNex.Authentication.AccessRightStringId.AR_DebtorAging.ToString(),
                 myCriteria.ReadableText
             );
            CYDETOR.TelroNex.Report.ReportTool.PreviewReport(ReportType, this.GetReportDataSource(), myDBSetting,
                e.DefaultReport, false, this.myReportOption, reportInfo);
        }
        public void DesignReport()
        {
            TelroNex.Report.ReportTool.DesignReport(ReportType, this.GetReportDataSource(), myDBSetting);
        }
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        /// <summary>
        /// Throws if no inquiry has run, because myResultDataSet is then null.
        /// </summary>
        private object GetReportDataSource()
        {
            TelroNex.Report.DocumentReportDataSet rptDataSet = new TelroNex.Report.DocumentReportDataSet(
                this.myDBSetting, ReportType, "Master");
            // A DataTable can belong to only one DataSet, so the result table is copied rather
            // than moved.
            rptDataSet.Tables.Add(myResultDataSet.Tables["Master"].Copy());
            rptDataSet.Tables.Add(GenerateReportOptions());

            rptDataSet.AddDefaultTables();
            return rptDataSet;
        }

        /// <summary>
        /// The one-row table describes the run: date range, criteria text, document types and the
        /// currency word and symbol.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable rptTable = new DataTable("Report Option");
            rptTable.Columns.Add("FromDate", typeof(DateTime));
            rptTable.Columns.Add("ToDate", typeof(DateTime));
            rptTable.Columns.Add("Criteria", typeof(string));
            rptTable.Columns.Add("ShowCriteria", typeof(string));
            rptTable.Columns.Add("SelectedDocType", typeof(string));
            rptTable.Columns.Add("CurrWord", typeof(string));
            rptTable.Columns.Add("CurrSym", typeof(string));

            // Only the first row of this lookup is used; when it returns no rows the currency
            // columns stay DBNull.
            DataTable tableCurr = this.myDBSetting.GetDataTable("select currencyword, currencysymbol from registry a left outer join currency b on a.regvalue=b.currencycode where regid='31'", false);
            // Document types are joined with commas and the trailing comma is removed, so types A
            // and B give "A,B,", then "A,B"; no types gives "None".
            string strDocType = "";
            if (this.myCriteria != null)
            {
                foreach (object selectedType in this.myCriteria.SelectedDocType)
                {
                    strDocType += selectedType.ToString() + ",";
                }
                if (strDocType.Length > 0)
                    strDocType = strDocType.Substring(0, strDocType.Length - 1);
            }
            if (strDocType == "")
            {
                strDocType = "None";
            }
            if (this.myCriteria != null)
            {
                string criteria = "";
                // Each readable criteria line ends with a newline, so two lines give "x\r\ny\r\n"
                // on Windows.
                foreach (string readableText in this.myCriteria.ReadableTextArray)
                {
                    criteria += readableText + Environment.NewLine;
                }
                DataRow row = rptTable.NewRow();
                row.BeginEdit();
                row["FromDate"] = this.myFromDate.DateTime.Date;
                row["ToDate"] = this.myToDate.DateTime.Date;
                row["Criteria"] = criteria;
                row["SelectedDocType"] = strDocType;
                if (this.myCriteria.IsShowCriteria)
                    row["ShowCriteria"] = "Yes";
                else
                    row["ShowCriteria"] = "No";

                if (tableCurr.Rows.Count > 0)
                {
                    row["CurrWord"] = tableCurr.Rows[0]["currencyword"].ToString();
                    // The symbol is wrapped in parentheses, so "$" becomes "($)".
                    row["CurrSym"] = "(" + tableCurr.Rows[0]["currencysymbol"].ToString() + ")";
                }
                row.EndEdit();
                rptTable.Rows.Add(row);
            }
            else
            {
                // With no criteria there are no document types, so SelectedDocType is always
                // "None" here and ShowCriteria is "No".
                DataRow row = rptTable.NewRow();
                row.BeginEdit();
                row["FromDate"] = this.myFromDate.DateTime.Date;
                row["ToDate"] = this.myToDate.DateTime.Date;
                row["Criteria"] = "Default Criteria";
                row["ShowCriteria"] = "No";
                row["SelectedDocType"] = strDocType;

                if (tableCurr.Rows.Count > 0)
                {
                    row["CurrWord"] = tableCurr.Rows[0]["currencyword"].ToString();
                    row["CurrSym"] = "(" + tableCurr.Rows[0]["currencysymbol"].ToString() + ")";
                }
                row.EndEdit();
                rptTable.Rows.Add(row);
            }

            return rptTable;
        }

    }
}
