/*
 * Prepares partial exemption data for the DevExpress-based report engine and keeps per-user report
 * options in a setting file. A caller either supplies the table and title through the setters, or,
 * in report builder mode, lets the class load the first fiscal year through
 * GSTPartialExemptionCommand. GetReportDataSource copies that table, drops AIRR rows, adds a
 * readable TaxablePeriod column, and packages it with a one-row option table into a
 * DocumentReportDataSet. The handler class exposes the designer data source and registers column
 * formats before printing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Controls;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTPartialExemptionReport
    {
        /// <summary>
        /// The same name identifies the report in DocumentReportDataSet and in
        /// ReportTool.DesignReport.
        /// </summary>
        public const String ReportType = "GST Partial Exemption";

        DBSetting myDBSetting;
        BasicReportOption myReportOption;
        DataTable myDtblGSTPartialExemption;
        /// <summary>
        /// Write-only from outside; its only use is to fill the TaxYearTitle column of the Report
        /// Option table.
        /// </summary>
        String myTaxYearTitle;

        public String TaxYearTitle
        {
            set { myTaxYearTitle = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable DtblGSTPartialExemption
        {
            set { myDtblGSTPartialExemption = value; }
        }

        public GSTPartialExemptionReport(DBSetting pDBSetting)
        {
            myDBSetting = pDBSetting;
            // When no saved setting is found, the null result falls through to a fresh
            // BasicReportOption, so ReportOption is never null after construction.
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("GSTPartialExemptionOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "GSTPartialExemptionOption.setting");
        }

        /// <summary>
        /// With ReportBuilder true, the table and title are loaded from the database, replacing any
        /// values set earlier. With false, the method relies on what was assigned through
        /// DtblGSTPartialExemption. It returns null when no table is available.
        /// </summary>
        public object GetReportDesignerDataSource(Boolean ReportBuilder)
        {
            if (ReportBuilder)
            {
                GSTPartialExemptionCommand cmd = GSTPartialExemptionCommand.Create(myDBSetting);
                DataTable dtblFiscalYear = cmd.GetFiscalYear(true);
                if (dtblFiscalYear != null)
                {
                    // Only the first row of the fiscal year table is used to build the period
                    // range for LoadData.
                    Period fromPeriod = new Period(Convert.ToDateTime(dtblFiscalYear.Rows[0]["FromDate"]));
                    Period toPeriod = new Period(Convert.ToDateTime(dtblFiscalYear.Rows[0]["ToDate"]));
                    myDtblGSTPartialExemption = cmd.LoadData(fromPeriod, toPeriod, false);

                    myTaxYearTitle = cmd.GetTaxYearTitle();
                }
            }

            if (myDtblGSTPartialExemption == null)
            {
                return null;
            }
            return GetReportDataSource();
        }

        private object GetReportDataSource()
        {            
            DocumentReportDataSet DS = new DocumentReportDataSet(myDBSetting, ReportType, "Master");

            // Works on a copy so that deleting AIRR rows and adding TaxablePeriod leave the
            // caller's table untouched.
            DataTable dtblTemp = myDtblGSTPartialExemption.Copy();
            if (!dtblTemp.Columns.Contains("TaxablePeriod"))
            {
                dtblTemp.Columns.Add("TaxablePeriod", typeof(String));
            }
            // Select returns an array, so deleting rows inside the loop does not disturb the
            // iteration.
            foreach (DataRow dr in dtblTemp.Select("", "", DataViewRowState.CurrentRows))
            {
                if (dr["Type"].ToString() == PartialExemptionType.AIRR.ToString())
                {
                    dr.Delete();
                }
                else
                {
                    // Each end is shown as an abbreviated month and a four-digit year, joined by "
                    // - ". Month names follow the current culture because ToString is called
                    // without a format provider.
                    dr["TaxablePeriod"] = String.Format("{0} - {1}", Convert.ToDateTime(dr["FromDate"]).ToString("MMM yyyy"), Convert.ToDateTime(dr["ToDate"]).ToString("MMM yyyy"));
                }
            }
            // AcceptChanges physically removes the rows marked deleted, so the report never sees
            // AIRR rows.
            dtblTemp.AcceptChanges();
            // The name matches the "Master" table name passed to DocumentReportDataSet.
            dtblTemp.TableName = "Master";
            DS.Tables.Add(dtblTemp);
            DS.Tables.Add(ReportOptions());            
            DS.AddDefaultTables();

            return DS;
        }

        /// <summary>
        /// Builds a one-row table named "Report Option" whose only column carries the tax year
        /// title into the report.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblOption = new DataTable();
            dtblOption.TableName = "Report Option";
            DataRow drNewRow = dtblOption.NewRow();

            drNewRow.BeginEdit();
            dtblOption.Columns.Add("TaxYearTitle", typeof(String));
            drNewRow["TaxYearTitle"] = myTaxYearTitle;
            drNewRow.EndEdit();

            dtblOption.Rows.Add(drNewRow);
            
            return dtblOption;
        }		

        /// <summary>
        /// Uses the current table as it stands, so DtblGSTPartialExemption must be set first,
        /// because GetReportDataSource copies it.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }

    public class GSTPartialExemptionReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            GSTPartialExemptionReport report = new GSTPartialExemptionReport(dbSetting);
            // Always passes true, so the designer gets data freshly loaded for the first fiscal
            // year rather than anything set earlier.
            return report.GetReportDesignerDataSource(true);
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // Casts the report's DataSource to a DataSet, which is what GetReportDataSource
            // produces.
            DataSet data = (DataSet)report.DataSource;
            ReportFormatter rf = new ReportFormatter(((BaseReport)report).DBSetting);

            // Formats are matched by column name: the date columns get date format, IRRate gets
            // percent, and every amount column gets currency.
            rf.AddColumnFormat("FromDate", FormatStringType.Date);
            rf.AddColumnFormat("ToDate", FormatStringType.Date);
            rf.AddColumnFormat("TTaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("ETaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("O1TaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("O2TaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("R1_O1TaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("R1_O2TaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("R2TaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("R3TaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("R4TaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("R5TaxableAmt", FormatStringType.Currency);
            rf.AddColumnFormat("ESTax", FormatStringType.Currency);
            rf.AddColumnFormat("RETax", FormatStringType.Currency);
            rf.AddColumnFormat("ESTaxClaim", FormatStringType.Currency);
            rf.AddColumnFormat("RETaxClaim", FormatStringType.Currency);
            rf.AddColumnFormat("ESTaxClaimPeriodAdj", FormatStringType.Currency);
            rf.AddColumnFormat("RETaxClaimPeriodAdj", FormatStringType.Currency);
            rf.AddColumnFormat("IRRate", FormatStringType.Percent);

            // Runs after all formats are registered so the report is set up with the full list.
            rf.InitReport(report);
        }
    }
}
