/*
 * CallFromContribution is checked to run QueryMain and not QueryMainControl, which is made to
 * throw. It must also hand the cancelled option and end date to the query through protected
 * fields, and afterwards replace a missing sales agent in the main table with an empty string.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// Profit and loss of documents as the sales agent contribution reads it: the main query alone,
	/// with agents always set.
	/// </summary>
	public class ProfitLossTests
	{
		private class LoadedProfitLoss : ProfitLossOfDocument
		{
			public CancelledDocumentOption AskedCancelled;
			public DateTime AskedTo;

			/// <summary>
			/// Throwing here makes any call along the contribution path fail the test.
			/// </summary>
			protected override void QueryMainControl()
			{
				throw new InvalidOperationException("the contribution path runs the main query only");
			}

			/// <summary>
			/// Records what the caller set, then adds the main table with one document lacking an
			/// agent and one document with an agent.
			/// </summary>
			protected override void QueryMain()
			{
				AskedCancelled = myIsPrintCancelled;
				AskedTo = myEndDate;
				DataTable main = myDsProfitLossOfDocument.Tables.Add(DEBTORTABLENAME);
				main.Columns.Add("DocNo", typeof(string));
				main.Columns.Add("SalesAgent", typeof(string));
				main.Rows.Add("IV-1", DBNull.Value);
				main.Rows.Add("IV-2", "AGENT-1");
			}
		}

		[Fact]
		public void TheContributionPathRunsTheMainQueryAndGivesEveryDocumentAnAgent()
		{
			LoadedProfitLoss report = new LoadedProfitLoss();
			report.CallFromContribution(new Filter("A", "SalesAgent"), new DateTime(2024, 1, 1), new DateTime(2024, 1, 31), CancelledDocumentOption.UnCancelled);

			DataTable main = report.DsProfitLossOfDocument.Tables[ProfitLossOfDocument.DEBTORTABLENAME];
			// The DBNull agent comes back as an empty string.
			Assert.Equal("", main.Rows[0]["SalesAgent"]);
			Assert.Equal("AGENT-1", main.Rows[1]["SalesAgent"]);
			Assert.Equal(CancelledDocumentOption.UnCancelled, report.AskedCancelled);
			Assert.Equal(new DateTime(2024, 1, 31), report.AskedTo);
		}
	}
}
