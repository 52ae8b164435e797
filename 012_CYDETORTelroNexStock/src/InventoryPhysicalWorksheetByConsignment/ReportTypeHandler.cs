/*
 * Connects the inventory physical worksheet by consignment report to the report designer and to
 * printing. For the designer, it builds a form helper with fresh default criteria, runs the
 * inquiry and returns the helper's designer data source. Before printing, it registers a format
 * for each named data column on a ReportFormatter and then applies them all to the report with
 * InitReport. Column0 to Column99, AvailableQty, Other and TotalQty get the quantity format, and
 * ToDate gets the time format.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Gives the designer real data shaped like the report, built without any user input, so
        /// the layout can be edited against actual columns.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            InventoryPhysicalWorksheetByConsignmentFormHelper helper = InventoryPhysicalWorksheetByConsignmentFormHelper.Create(dbSetting);
            // The criteria are made with only the DB setting, so the designer data uses the
            // criteria's default dates, filters and options rather than anything a user chose.
            helper.Criteria = new InventoryPhysicalWorksheetByConsignmentFormCriteria(dbSetting);
            // The steps run in a fixed order: criteria are assigned, the inquiry runs, and only
            // then is the designer data source read from the helper.
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        /// <summary>
        /// Runs before the report prints, so formats registered here apply to the output whatever
        /// formats the report layout itself sets.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The report is cast to BaseReport to get its DB setting. A report of any other type
            // would raise an InvalidCastException here.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            // Column0 through Column99 are 100 fixed names, each given the quantity format. A data
            // column named outside this set, such as Column100, gets no format from this handler.
            formatter.AddColumnFormat("Column0", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column1", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column2", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column3", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column4", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column5", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column6", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column7", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column8", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column9", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column10", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column11", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column12", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column13", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column14", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column15", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column16", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column17", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column18", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column19", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column20", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column21", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column22", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column23", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column24", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column25", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column26", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column27", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column28", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column29", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column30", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column31", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column32", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column33", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column34", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column35", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column36", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column37", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column38", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column39", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column40", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column41", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column42", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column43", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column44", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column45", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column46", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column47", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column48", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column49", FormatStringType.Quantity);
            // Each name is registered by its own call. Removing a line leaves that column without
            // quantity formatting, and adding a column to the data needs a matching line here.
            formatter.AddColumnFormat("Column50", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column51", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column52", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column53", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column54", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column55", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column56", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column57", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column58", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column59", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column60", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column61", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column62", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column63", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column64", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column65", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column66", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column67", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column68", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column69", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column70", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column71", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column72", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column73", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column74", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column75", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column76", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column77", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column78", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column79", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column80", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column81", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column82", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column83", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column84", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column85", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column86", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column87", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column88", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column89", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column90", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column91", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column92", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column93", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column94", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column95", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column96", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column97", FormatStringType.Quantity);
            formatter.AddColumnFormat("Column98", FormatStringType.Quantity);
            // Column99 is the last numbered column registered, so the numbered range handled here
            // ends at 100 columns.
            formatter.AddColumnFormat("Column99", FormatStringType.Quantity);
            // The named total columns AvailableQty, Other and TotalQty share the same quantity
            // format as the numbered columns.
            formatter.AddColumnFormat("AvailableQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("Other", FormatStringType.Quantity);
            formatter.AddColumnFormat("TotalQty", FormatStringType.Quantity);
            // ToDate is the only column here with the time format. Every other registered column
            // is a quantity.
            formatter.AddColumnFormat("ToDate", FormatStringType.Time);

            // Called once, after every column format has been added, so the report is set up with
            // the complete list. A format added after this call would not be part of it.
            formatter.InitReport(report);
        }
    }
}
