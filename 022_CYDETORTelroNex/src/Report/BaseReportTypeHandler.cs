using System;
using System.Drawing.Printing;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// Handler of a report type that does nothing special: reports are BaseReport, the designer
    /// gets no sample data, and nothing is changed before printing. Report types derive from it
    /// and override what they need (most give designer data and column formats in BeforePrint).
    /// </summary>
    public class BaseReportTypeHandler : IReportTypeHandler
    {
        public virtual Type GetReportClass()
        {
            return typeof(BaseReport);
        }

        public virtual object GetDesignerDataSource(DBSetting dbSetting)
        {
            return null;
        }

        public virtual void InitReport(XtraReport report)
        {
        }

        public virtual void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        public virtual void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel)
        {
        }
    }
}
