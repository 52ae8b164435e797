/*
 * Prints, previews and designs the gift rule report under the fixed report type Gift Rule. Each
 * call builds a fresh data source from the command given to the constructor.
 */
using System.Data;
using System.Text;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;


using CYDETOR.TelroNex.Controls;
using System.Data.SqlClient;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GiftRule
{
    public class GiftRuleReport
    {
        public static string ReportType = "Gift Rule";
        private DBSetting myDBSetting = null;
        private GiftRuleCommand myGiftCommand = null;

        public GiftRuleReport(DBSetting dbSetting, GiftRuleCommand giftCommand)
        {
            myDBSetting = dbSetting;
            myGiftCommand = giftCommand;
        }
        public void PrintReport(PrintEventArgs e, BasicReportOption reportOption)
        {
            ReportInfo formInfo = new ReportInfo(Localizer.GetString(GiftRuleReportStringId.GiftRule), "", "", "");
            // Print and preview both use the localized title and the default report carried by the
            // event arguments.
            ReportTool.PrintReport(ReportType, myGiftCommand.GetReportDataSource(), myDBSetting, e.DefaultReport, reportOption, formInfo);
        }
        public void PreviewReport(PrintEventArgs e, BasicReportOption reportOption)
        {
            ReportInfo formInfo = new ReportInfo(Localizer.GetString(GiftRuleReportStringId.GiftRule), "", "", "");
            ReportTool.PreviewReport(ReportType, myGiftCommand.GetReportDataSource(), myDBSetting, e.DefaultReport, false, reportOption, formInfo);
        }
        public void DesignReport()
        {
            // The designer gets the fixed report type, under which print and preview find the layouts.
            ReportInfo formInfo = new ReportInfo(ReportType, "", "", "");
            // Passes the same data source that print and preview use, so the designer shows the
            // fields they bind to.
            ReportTool.DesignReport(ReportType, myGiftCommand.GetReportDataSource(), myDBSetting);
        }
    }
}
