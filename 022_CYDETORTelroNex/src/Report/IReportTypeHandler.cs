/*
 * Contract for report type behaviour: the report class to build, the designer's data source, setup
 * of a report and its printing, and customising the designer's menus and panel.
 */
using System;

using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.Data;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.Report
{
    public interface IReportTypeHandler
    {
        Type GetReportClass();
        
        object GetDesignerDataSource(DBSetting dbSetting);

        void InitReport(XtraReport report);

        void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e);      

        void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel);
    }
}
