/*
 * Four report-type handlers for the opening-balance reports, one each for the project, department,
 * project-and-department and detail views. Each one plays the same two roles: it supplies the
 * report designer with a data source from a configured OpeningBalanceFormHelper, and it sets
 * display formats on the report's columns just before printing. The four classes differ only in
 * the ReportTypeName text and the PrintReport value they give the helper. Their BeforePrint bodies
 * are identical, so a new amount column has to be added to all four to be formatted the same way
 * in every view.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.GL.OpeningBalance
{
    /// <summary>
    /// Handler for the project view, which gives the helper PrintReport 0.
    /// </summary>
    public class ReportTypeHandlerProjectView : BaseReportTypeHandler
    {

        #region BaseReportTypeHandler Members

        /// <summary>
        /// Builds a new helper from the caller's database settings, sets it up for this view and
        /// returns what the helper produces for the designer.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OpeningBalanceFormHelper report = new OpeningBalanceFormHelper(dbSetting);

            // The name, TypeOfReport and PrintReport are assigned before
            // GetReportDesignerDataSource is called, so the helper is fully set up by the time it
            // builds the source.
            report.ReportTypeName = "Project Opening Balance";
            report.TypeOfReport = 3;
            // PrintReport is the value that tells the four handlers apart: 0 here, 1 for
            // department, 2 for project and department, and 3 for detail.
            report.PrintReport = 0;

            // The value from the helper is returned as a plain object, and the designer host is
            // left to use it.
            return report.GetReportDesignerDataSource(true);
        }

        /// <summary>
        /// Runs before printing and sets how each named column is displayed, from the settings
        /// carried by the report itself.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The report must be a BaseReport, because the explicit cast throws
            // InvalidCastException for any other XtraReport.
            ReportFormatter rf = new ReportFormatter(((BaseReport)report).DBSetting);
            // Sixteen amount columns get currency formatting: DR and CR, their Home versions, and
            // debit/credit totals at the project, department and OB levels, each in plain and Home
            // form.
            rf.AddColumnFormat("DR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("CR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("HomeDR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("HomeCR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCRDept", FormatStringType.CurrencyAmount);            
            rf.AddColumnFormat("TotalDROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCROB", FormatStringType.CurrencyAmount);
            // StartDate is the only column given the long-date format and not the currency format.
            rf.AddColumnFormat("StartDate", FormatStringType.LongDate);
            // Every format is registered first, and InitReport is called last with the whole set.
            rf.InitReport(report);
        }


        #endregion
    }

    /// <summary>
    /// Handler for the department view, the same as the project handler apart from its name and
    /// PrintReport 1.
    /// </summary>
    public class ReportTypeHandlerDeptView : BaseReportTypeHandler
    {

        #region BaseReportTypeHandler Members

        /// <summary>
        /// Gets the designer data source the same way as the project handler, with this view's own
        /// name and PrintReport value.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OpeningBalanceFormHelper report = new OpeningBalanceFormHelper(dbSetting);

            report.ReportTypeName = "Department Opening Balance";
            report.TypeOfReport = 3;
            // PrintReport 1 goes with the "Department Opening Balance" name, and TypeOfReport
            // stays 3 as in every handler.
            report.PrintReport = 1;

            return report.GetReportDesignerDataSource(true);
        }

        /// <summary>
        /// Registers the same seventeen column formats as the other handlers, so a column looks the
        /// same in every view.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter rf = new ReportFormatter(((BaseReport)report).DBSetting);
            rf.AddColumnFormat("DR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("CR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("HomeDR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("HomeCR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("StartDate", FormatStringType.LongDate);
            rf.InitReport(report);
        }


        #endregion
    }

    /// <summary>
    /// Handler for the combined project-and-department view.
    /// </summary>
    public class ReportTypeHandlerProjectAndDeptView : BaseReportTypeHandler
    {

        #region BaseReportTypeHandler Members

        /// <summary>
        /// Gives the helper the combined name and PrintReport 2 before asking it for the designer
        /// source.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OpeningBalanceFormHelper report = new OpeningBalanceFormHelper(dbSetting);

            report.ReportTypeName = "Project & Department Opening Balance";
            report.TypeOfReport = 3;
            // PrintReport 2 sits between the single-dimension views (0 and 1) and the detail view
            // (3).
            report.PrintReport = 2;

            return report.GetReportDesignerDataSource(true);
        }

        /// <summary>
        /// Has the same format list as the other handlers, including the project-level and
        /// department-level totals both used by this combined view.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter rf = new ReportFormatter(((BaseReport)report).DBSetting);
            rf.AddColumnFormat("DR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("CR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("HomeDR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("HomeCR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("StartDate", FormatStringType.LongDate);
            rf.InitReport(report);
        }


        #endregion
    }

    /// <summary>
    /// Handler for the detail opening-balance view, which gives the helper PrintReport 3.
    /// </summary>
    public class ReportTypeHandlerDetailOpeningBalance : BaseReportTypeHandler
    {

        #region BaseReportTypeHandler Members

        /// <summary>
        /// Sets up a new helper with the detail name and PrintReport 3, then returns the designer
        /// source built by it.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OpeningBalanceFormHelper report = new OpeningBalanceFormHelper(dbSetting);

            report.ReportTypeName = "Detail Opening Balance";
            report.TypeOfReport = 3;
            report.PrintReport = 3;

            return report.GetReportDesignerDataSource(true);
        }

        /// <summary>
        /// Applies the same currency and date formats as the other three handlers before printing.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter rf = new ReportFormatter(((BaseReport)report).DBSetting);
            rf.AddColumnFormat("DR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("CR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("HomeDR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("HomeCR", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCRProject", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCRDept", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalDROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalCROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeDROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("TotalHomeCROB", FormatStringType.CurrencyAmount);
            rf.AddColumnFormat("StartDate", FormatStringType.LongDate);
            // InitReport again comes after all registrations, the same order as in the other
            // handlers.
            rf.InitReport(report);
        }


        #endregion
    }

}
