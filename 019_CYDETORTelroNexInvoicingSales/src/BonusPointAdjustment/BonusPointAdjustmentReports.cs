/*
 * Three report handlers for bonus point adjustments (single document, document listing and detail
 * listing) each supply a designer data source and format columns before printing. The first two
 * get their data from BonusPointAdjustmentCommand. The detail listing gets its data from
 * BonusPointAdjustmentReportCommand, built from a saved user option. All three BeforePrint methods
 * build a ReportFormatter from the report's DBSetting, format DocDate as a date and Point as a
 * member point, and then call InitReport.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    #region Report Type Handler

    public class BonusPointAdjustmentReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            return BonusPointAdjustmentCommand.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The report must be a BaseReport, or this cast throws InvalidCastException.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat(new string[] { "Point" }, FormatStringType.MemberPoint);

            // InitReport comes after both AddColumnFormat calls, so the formatter holds both
            // formats when it is applied to the report.
            formatter.InitReport(report);
        }
    }
    #endregion

    #region Document listing
    public class BonusPointAdjustmentListingReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // A fresh default criteria object is passed, so the designer source is built without
            // any user-chosen filter.
            return BonusPointAdjustmentCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new BonusPointAdjustmentReportingCriteria());
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat(new string[] { "Point" }, FormatStringType.MemberPoint);

            formatter.InitReport(report);
        }
    }

    #endregion

    #region Document Detail Listing

    public class BonusPointAdjustmentDetailListingReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            BasicReportOption option = null;
            try
            {
                // The "as" cast gives null if the stored setting is not a BasicReportOption.
                option = PersistenceUtil.LoadUserSetting("BonusPointAdjustmentReportOption.setting") as BasicReportOption;
            }
            catch
            {
            }
            // Null covers three cases: a failed load, a missing setting and a setting of the wrong
            // type. Each falls back to default options, so the command always gets an option.
            if (option == null) option = new BasicReportOption();

            return BonusPointAdjustmentReportCommand.Create(dbSetting, option).GetDetailListingReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat(new string[] { "Point" }, FormatStringType.MemberPoint);

            formatter.InitReport(report);

        }
    }
    #endregion

}
