/*
 * Checks GSTProcessorCommand's handling of a processed period's tax data: serialising a DataSet
 * through a temporary file and back, and how AddIsPEAndDeminisRuleCol reads a partial exemption
 * table to add IsPartialExemption and IsDeminimis flags to every tax summary row. The rows that
 * decide the flags differ between the period table and the de minimis table.
 */
using System.Data;
using CYDETOR.TelroNex.GSTProcessor;
using Xunit;

namespace Tests.GST
{
	/// <summary>GST processing: a processed period's saved tax data and its partial exemption flags.</summary>
	public class GSTProcessorTests
	{
		/// <summary>
		/// The params array holds Status and IsDeminimis in pairs, with the status enum stored by
		/// its name, e.g. "GSTA3". An odd count would index past the end. TaxSummary always gets
		/// the two rows SR and TX.
		/// </summary>
		private static DataSet Summary(string table, params object[] statusAndDeminimis)
		{
			DataSet ds = new DataSet();
			DataTable pe = ds.Tables.Add(table);
			pe.Columns.Add("Status", typeof(string));
			pe.Columns.Add("IsDeminimis", typeof(string));
			for (int i = 0; i < statusAndDeminimis.Length; i += 2)
				pe.Rows.Add(statusAndDeminimis[i].ToString(), statusAndDeminimis[i + 1]);
			DataTable summary = ds.Tables.Add("TaxSummary");
			summary.Columns.Add("TaxType", typeof(string));
			summary.Rows.Add("SR");
			summary.Rows.Add("TX");
			return ds;
		}

		[Fact]
		public void APeriodsTaxDataSurvivesSavingAndLoading()
		{
			GSTProcessorCommand cmd = new GSTProcessorCommand();
			DataSet ds = Summary("GSTPartialExemptionPeriod", PartialExemptionStatus.GSTA3, "T");
			DataSet back = cmd.DeserializeTaxDataReportViaTempFile(cmd.SerializeTaxDataReportViaTempFile(ds));
			Assert.Equal(2, back.Tables["TaxSummary"].Rows.Count);
			Assert.Equal("GSTA3", back.Tables["GSTPartialExemptionPeriod"].Rows[0]["Status"]);
			// An empty byte array loads as a DataSet with no tables rather than throwing.
			Assert.Equal(0, cmd.DeserializeTaxDataReport(new byte[0]).Tables.Count);
		}

		[Fact]
		public void TheLastGSTA3RowOfThePeriodTableSetsDeMinimisOnEverySummaryRow()
		{
			// The rows are GSTA3 "T", Calculated "F", GSTA3 "F". The last GSTA3 row has "F", so
			// every summary row is expected to get IsPartialExemption true and IsDeminimis false,
			// and the first row's "T" is ignored.
			DataSet ds = Summary("GSTPartialExemptionPeriod",
				PartialExemptionStatus.GSTA3, "T", PartialExemptionStatus.Calculated, "F", PartialExemptionStatus.GSTA3, "F");
			new GSTProcessorCommand().AddIsPEAndDeminisRuleCol(ds.Tables["TaxSummary"], ds);
			foreach (DataRow row in ds.Tables["TaxSummary"].Rows)
			{
				Assert.True((bool)row["IsPartialExemption"]);
				Assert.False((bool)row["IsDeminimis"]);
			}
		}

		[Fact]
		public void TheDeMinimisTableMarksPartialExemptionOnlyFromItsFirstGSTA3Row()
		{
			// Here the first GSTA3 row (the second row) has "T", and the test expects IsDeminimis
			// true from it even though a later GSTA3 row has "F".
			DataSet found = Summary("GSTPartialExemptionDeminimis",
				PartialExemptionStatus.Calculated, "F", PartialExemptionStatus.GSTA3, "T", PartialExemptionStatus.GSTA3, "F");
			new GSTProcessorCommand().AddIsPEAndDeminisRuleCol(found.Tables["TaxSummary"], found);
			Assert.True((bool)found.Tables["TaxSummary"].Rows[1]["IsPartialExemption"]);
			Assert.True((bool)found.Tables["TaxSummary"].Rows[1]["IsDeminimis"]);

			// With no GSTA3 row, both flags stay false even though IsDeminimis is "T".
			DataSet none = Summary("GSTPartialExemptionDeminimis", PartialExemptionStatus.Calculated, "T");
			new GSTProcessorCommand().AddIsPEAndDeminisRuleCol(none.Tables["TaxSummary"], none);
			Assert.False((bool)none.Tables["TaxSummary"].Rows[0]["IsPartialExemption"]);
			Assert.False((bool)none.Tables["TaxSummary"].Rows[0]["IsDeminimis"]);
		}
	}
}
