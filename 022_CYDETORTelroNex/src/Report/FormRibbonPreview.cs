using CYDETOR.Data;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// The ribbon-style preview window (ReportTool.UseRibbonPreviewForm). The ribbon is only a
    /// look; it previews, prints and exports as FormPreview does.
    /// </summary>
    public class FormRibbonPreview : FormPreview
    {
        public FormRibbonPreview(DBSetting dbSetting, XtraReport report, string caption, ReportInfo reportInfo, BasicReportOption reportOption, ReportTool.PrintFix printFix)
            : base(dbSetting, report, caption, reportInfo, reportOption, printFix)
        {
        }
    }
}
