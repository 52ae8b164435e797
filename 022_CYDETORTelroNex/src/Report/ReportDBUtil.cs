using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// Loads and saves the user reports of an account book (table Report: ReportName, ReportType,
    /// ReportTemplate). The template column holds the layout as ReportTemplateUtil writes it.
    /// </summary>
    public class ReportDBUtil
    {
        private const string LoadReportSQL = "SELECT ReportType, ReportTemplate FROM Report WHERE ReportName = ?";
        private const string UpdateReportSQL = "UPDATE Report SET ReportType = ?, ReportTemplate = ? WHERE ReportName = ?";
        private const string InsertReportSQL = "INSERT INTO Report (ReportName, ReportType, ReportTemplate) VALUES (?, ?, ?)";

        private readonly DBSetting myDBSetting;

        private ReportDBUtil(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        public static ReportDBUtil Create(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            return new ReportDBUtil(dbSetting);
        }

        /// <summary>The user report of that name; null when the book has none.</summary>
        public ReportTemplate LoadReport(string reportName)
        {
            CheckName(reportName);
            DataRow row = myDBSetting.GetFirstDataRow(LoadReportSQL, reportName);
            if (row == null)
                return null;
            byte[] layout = row["ReportTemplate"] as byte[];
            return ReportTemplateUtil.FromBytes(reportName, row["ReportType"].ToString(), layout);
        }

        /// <summary>Saves the template under the name: replaces the report of that name, or adds it.</summary>
        public void SaveReport(string reportName, ReportTemplate template)
        {
            CheckName(reportName);
            if (template == null)
                throw new ArgumentNullException("template");
            byte[] layout = ReportTemplateUtil.ToBytes(template);
            if (myDBSetting.ExecuteNonQuery(UpdateReportSQL, template.ReportType, layout, reportName) == 0)
                myDBSetting.ExecuteNonQuery(InsertReportSQL, reportName, template.ReportType, layout);
        }

        private static void CheckName(string reportName)
        {
            if (reportName == null)
                throw new ArgumentNullException("reportName");
            if (reportName.Length == 0)
                throw new ArgumentException("Report name cannot be empty.", "reportName");
        }
    }
}
