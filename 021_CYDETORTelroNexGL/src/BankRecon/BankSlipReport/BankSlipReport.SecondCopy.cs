/*
 * Builds the bank slip print data from a caller-supplied data set and criteria. The constructor
 * restores the saved report option, or a default one if none is stored. GetReportDataSource copies
 * the Master and Detail tables into a report data set, links them and appends a one-row table of
 * filter options built by ReportOptions.
 */
using System;
using System.Linq;
using System.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.BankRecon.BankSlipReport {
    public class BankSlipReport {
        private BasicReportOption myReportOption;

        private DataSet myDsReport;
        private CYDETOR.Data.DBSetting myDBSetting;
        private BankSlipCriteria myCriteria;

        public const string ReportType = "Bank Slip Report";

        public BasicReportOption ReportOption {
            get { return myReportOption; }
        }

        public BankSlipReport(CYDETOR.Data.DBSetting dbSetting, DataSet DataSetReport, BankSlipCriteria criteria) {
            myDBSetting = dbSetting;
            myDsReport = DataSetReport;
            myCriteria = criteria;

            // Falls back to a fresh BasicReportOption when the stored setting yields null.
            myReportOption = (BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("BankSlipOption.setting");
            if (myReportOption == null) {
                myReportOption = new BasicReportOption();
            }
        }

        public void SaveReportOption() {
            // Uses the same setting name the constructor loads from, so the option saved here is
            // what the next instance reads.
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "BankSlipOption.setting");
        }

        public void DesignReport() {

            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        public object GetReportDataSource() {

            DocumentReportDataSet dataSetReport = new DocumentReportDataSet(myDBSetting, "Bank Slip", "Master", "Detail");
            // Copy puts the tables into the report data set without changing the caller's data
            // set.
            dataSetReport.Tables.Add(this.myDsReport.Tables["Master"].Copy());
            dataSetReport.Tables[0].TableName = "Master";

            dataSetReport.Tables.Add(this.myDsReport.Tables["Detail"].Copy());
            dataSetReport.Tables[1].TableName = "Detail";

            dataSetReport.AcceptChanges();

            // Every detail row is tied to the first master row's DocKey, so the slip is treated as
            // one document; Master must have a row if Detail has any.
            foreach (DataRow row in dataSetReport.Tables["Detail"].Rows) {
                row["BankSlipDocKey"] = dataSetReport.Tables["Master"].Rows[0]["DocKey"];
            }

            // AccDescription is only added when missing, and only the first master row gets the
            // bank description from the criteria.
            if (!dataSetReport.Tables["Master"].Columns.Contains("AccDescription")) {

                CreateNewColumn(dataSetReport.Tables["Master"], "AccDescription", "Bank Description", "System.String");

                if (dataSetReport.Tables["Master"].Rows.Count > 0) {
                    dataSetReport.Tables["Master"].Rows[0]["AccDescription"] = myCriteria.BankDescription;
                }
            }

            // Passing false creates no constraints, so unmatched or repeated keys do not throw
            // when the relation is added.
            DataRelation dataRelation = new DataRelation("masterDetailRelation", dataSetReport.Tables["Master"].Columns["DocKey"], dataSetReport.Tables["Detail"].Columns["BankSlipDocKey"], false);
            dataSetReport.Relations.Add(dataRelation);

            dataSetReport.AddDefaultTables();
            // The option table goes in last, after the default tables.
            dataSetReport.Tables.Add(this.ReportOptions());

            return dataSetReport;
        }

        public DataTable ReportOptions() {

            DataTable tableReport = new DataTable();
            tableReport.TableName = "Report Option";

            DataColumn dc = new DataColumn();

            //Filter Header Option
            CreateNewColumn(tableReport, "FromDate", "From Date", "System.DateTime");
            CreateNewColumn(tableReport, "ToDate", "To Date", "System.DateTime");
            CreateNewColumn(tableReport, "ChequeNo", "Cheque No", "System.String");
            CreateNewColumn(tableReport, "IncludeOtherTrans", "Include other bank slip", "System.String");

            // Exactly one row carries the criteria, so report fields can bind to a single set of
            // filter values.
            DataRow row = tableReport.NewRow();
            row.BeginEdit();
            row["FromDate"] = myCriteria.FromDate;
            row["ToDate"] = myCriteria.ToDate;
            row["ChequeNo"] = myCriteria.ChequeNo;
            // Shows the flag as "Yes" or "No" text, matching the column's String type.
            row["IncludeOtherTrans"] = Convert.ToBoolean(myCriteria.IsIncludeOthersBSlip) ? "Yes" : "No";
            row.EndEdit();
            tableReport.Rows.Add(row);

            return tableReport;
        }

        private void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType) {

            DataColumn dc = new DataColumn();
            // ColumnType is a type name such as "System.String", which Type.GetType resolves.
            dc.DataType = Type.GetType(ColumnType);
            dc.ColumnName = ColumnName;
            dc.Caption = ColumnCaption;
            dtblSelected.Columns.Add(dc);
        }
    }
}
