/*
 * Delegate form of IReportTypeHandler.InitReportDesigner, taking the same four parameters in the
 * same order.
 */
using CYDETOR.Data;

using DevExpress.XtraBars;
using DevExpress.XtraReports.UserDesigner;

namespace CYDETOR.TelroNex.Report
{
    public delegate void InitReportDesignerEventHandler(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel);
}
