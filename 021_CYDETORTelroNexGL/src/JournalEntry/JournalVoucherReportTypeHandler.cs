/*
 * Handles the journal voucher report type. It gives the designer the report command's general
 * designer data source and, when the designer opens, adds GST controls tied to the
 * "JournalEntryTaxSummaryRelation" relation. Formatting before print is inherited.
 */
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	/// <summary>
	/// Summary description for JournalVoucherReportTypeHandler.
	/// </summary>
	public class JournalVoucherReportTypeHandler : JournalEntryReportTypeHandler
	{
      public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
      {
         return JournalEntryReportCommand.Create(dbSetting).GetReportDesignerDataSource();
      }

      public override void InitReportDesigner(DBSetting dbSetting,
                                              XRDesignBarManager xrDesignBarManager,
                                              DevExpress.XtraBars.BarSubItem editMenu,
                                              DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
      {
         // The object is created only for its constructor's work; the instance is not kept.
         new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "JournalEntryTaxSummaryRelation");
      }
	}
}
