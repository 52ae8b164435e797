/*
 * Checks the WHERE clause that JournalEntryReportCommandSQL builds for the journal listing. A date
 * range becomes two parameterized comparisons plus the default not-cancelled condition. With no
 * date filter, only the cancelled choice adds anything, and All adds nothing at all.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.GL
{
	public class JournalEntryTests
	{
		private class ReportSql : JournalEntryReportCommandSQL
		{
			/// <summary>
			/// Exposes the protected GetWhereSQL; the SqlCommand passed in collects the parameters
			/// it adds.
			/// </summary>
			public string Where(JournalEntryReportingCriteria criteria, SqlCommand cmd) { return GetWhereSQL(criteria, cmd); }
		}

		[Fact]
		public void TheListingTakesTheDateRangeAsParametersAndLeavesOutCancelledEntries()
		{
			JournalEntryReportingCriteria criteria = new JournalEntryReportingCriteria();
			criteria.DateFilter.Type = FilterType.ByRange;
			criteria.DateFilter.From = new DateTime(2024, 1, 1);
			criteria.DateFilter.To = new DateTime(2024, 1, 31);
			SqlCommand cmd = new SqlCommand();

			string where = new ReportSql().Where(criteria, cmd);

			Assert.Contains("(JE.DocDate >= @FromJEDocDate)", where);
			Assert.Contains("(JE.DocDate <= @ToJEDocDate)", where);
			Assert.EndsWith("And JE.Cancelled = 'F' ", where);
			// The end date travels as a parameter value, not as text inside the clause.
			Assert.Equal(new DateTime(2024, 1, 31), cmd.Parameters["@ToJEDocDate"].Value);
		}

		[Fact]
		public void WithNoFilterOnlyTheCancelledChoiceNarrowsTheListing()
		{
			JournalEntryReportingCriteria criteria = new JournalEntryReportingCriteria();
			criteria.IsPrintCancelled = CancelledDocumentOption.OnlyCancelled;
			Assert.Equal(" JE.Cancelled = 'T' ", new ReportSql().Where(criteria, new SqlCommand()));
			criteria.IsPrintCancelled = CancelledDocumentOption.All;
			Assert.Equal("", new ReportSql().Where(criteria, new SqlCommand()));
		}
	}
}
