/*
 * Checks how GSTTaxableAmountAnalysisCriteria stores its dates and how ReadableText renders the
 * period and the show options.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.MonthlyGSTTaxableAmount;
using Tests.Core;
using Xunit;

namespace Tests.GST
{
	/// <summary>Monthly GST taxable amount analysis: the report criteria's period and choices as the report heading shows them.</summary>
	public class MonthlyGSTTaxableAmountTests
	{
		[Fact]
		public void TheHeadingShowsThePeriodAndWhichAmountsAreShown()
		{
			DBSetting book = OfflineBook.Create("MonthlyGST");
			GSTTaxableAmountAnalysisCriteria criteria = new GSTTaxableAmountAnalysisCriteria(book);
			criteria.FromDate = new DateTime(2025, 1, 1, 15, 30, 0);
			criteria.ToDate = new DateTime(2025, 3, 31);
			criteria.ShowTaxAmount = true;

			// The time of day set on FromDate is dropped, keeping only the date.
			Assert.Equal(new DateTime(2025, 1, 1), criteria.FromDate);
			string text = criteria.ReadableText;
			Assert.Contains("From Date: 01/01/2025 to 31/03/2025", text);
			Assert.Contains("Show Taxable Amount: Yes", text);
			Assert.Contains("Show Tax Amount: Yes", text);

			criteria.ShowTaxableAmount = false;
			// ShowTaxableAmount reads Yes without being set. Turning it off changes the next
			// ReadableText, so the text reflects the current choices.
			Assert.Contains("Show Taxable Amount: No", criteria.ReadableText);
		}
	}
}
