/*
 * Supplies the journal entry listing report designer with sample data by asking the report command
 * created for the given database setting for its listing designer data source, passing null.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	/// <summary>
	/// Summary description for JournalEntryListingReportTypeHandler.
	/// </summary>
	public class JournalEntryListingReportTypeHandler : JournalEntryReportTypeHandler
   {
      public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
      {
         return JournalEntryReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
      }
   }
}
