/*
 * Checks the SQL that TaxTransactionListingSQL builds from the form criteria. The tax date range
 * and each chosen tax type go in as parameters rather than into the text, and All adds no
 * SourceType condition. WithoutCN excludes RC rows and CNOnly keeps only them.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.TaxTransListing;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.GL
{
	/// <summary>The tax transaction listing's query: its range, tax type filter and document type choice.</summary>
	public class TaxTransactionListingTests
	{
		private static TaxTransactionListingSQL Listing(TaxTransDocumentType type)
		{
			TaxTransactionListingSQL listing = (TaxTransactionListingSQL)TaxTransactionListing.Create(Tests.Core.OfflineBook.Create("TaxTransListing"));
			listing.TaxTransDocumentType = type;
			return listing;
		}

		[Fact]
		public void TheListingTakesTheTaxDateRangeAndChosenTaxTypesAsParameters()
		{
			TaxTransactionListingFormCriteria criteria = new TaxTransactionListingFormCriteria();
			criteria.FromDate = new DateTime(2024, 1, 1, 15, 30, 0);
			criteria.ToDate = new DateTime(2024, 3, 31);
			criteria.TaxTypeFilter.Type = FilterType.ByIndividual;
			criteria.TaxTypeFilter.Add("SR");
			criteria.TaxTypeFilter.Add("ZR");
			SqlCommand cmd = new SqlCommand();

			string sql = Listing(TaxTransDocumentType.All).BuildSQL(criteria, cmd);

			Assert.Contains("FROM TaxTrans A", sql);
			Assert.Contains("A.TaxDate >= @FromDate AND A.TaxDate <= @ToDate", sql);
			Assert.Contains("A.TaxType IN (", sql);
			// SR does not appear as a literal, so the IN list is made of parameter names.
			Assert.DoesNotContain("'SR'", sql);
			Assert.DoesNotContain("SourceType", sql);
			// The range is whole days: the time of day is dropped.
			Assert.Equal(new DateTime(2024, 1, 1), cmd.Parameters["@FromDate"].Value);
			// That makes four parameters: @FromDate and @ToDate, plus one for each of the two tax
			// types.
			Assert.Equal(4, cmd.Parameters.Count);
		}

		[Fact]
		public void CreditNotesAreLeftOutOrKeptAloneByTheDocumentTypeChoice()
		{
			TaxTransactionListingFormCriteria criteria = new TaxTransactionListingFormCriteria();
			// Even with empty criteria, the credit note condition is still added.
			Assert.Contains("A.SourceType <> 'RC'", Listing(TaxTransDocumentType.WithoutCN).BuildSQL(criteria, new SqlCommand()));
			Assert.Contains("A.SourceType = 'RC'", Listing(TaxTransDocumentType.CNOnly).BuildSQL(criteria, new SqlCommand()));
		}
	}
}
