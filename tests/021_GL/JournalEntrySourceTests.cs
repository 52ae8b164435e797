/*
 * Checks JournalEntry's private CheckForAction against the SourceType on its master row. Entries
 * from other modules, such as RC and UR, are refused with an exception specific to that module. A
 * GI entry may be edited but not cancelled, and an empty source allows editing.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.GL.JournalEntry;
using Xunit;

namespace Tests.GL
{
	public class JournalEntrySourceTests
	{
		// A journal entry whose master row says which module posted it.
		private static Action<string> CheckForAction(string sourceType)
		{
			DataTable master = new DataTable();
			master.Columns.Add("SourceType", typeof(string));
			DataRow row = master.Rows.Add(sourceType);
			JournalEntry entry = (JournalEntry)FormatterServices.GetUninitializedObject(typeof(JournalEntry));
			typeof(CYDETOR.TelroNex.Data.BaseRecord).GetField("myRow", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entry, row);
			MethodInfo check = typeof(JournalEntry).GetMethod("CheckForAction", BindingFlags.NonPublic | BindingFlags.Instance);
			return action =>
			{
				// Reflection wraps anything thrown in a TargetInvocationException; rethrowing the
				// inner exception lets Assert.Throws see the module's own exception type.
				try { check.Invoke(entry, new object[] { action }); }
				catch (TargetInvocationException e) { throw e.InnerException; }
			};
		}

		[Fact]
		public void AVoucherPostedByAnotherModuleIsChangedOnlyThereButAGiftRuleVoucherMayBeEdited()
		{
			Exception refused = Assert.Throws<DoInARCNException>(() => CheckForAction("RC")("delete"));
			Assert.Equal("This Journal Voucher was posted from A/R Credit Note, you must go to A/R Credit Note to delete it.", refused.Message);
			Assert.Throws<DoInUnrealizedGainLossException>(() => CheckForAction("UR")("edit"));

			// Returning without an exception is the passing result here.
			CheckForAction("GI")("edit");
			Assert.Throws<DoInGiftRuleException>(() => CheckForAction("GI")("cancel"));
			CheckForAction("")("edit");
		}
	}
}
