/*
 * Tests the static Document numbering helpers and TaxType's account lookups on hand-built tables.
 * GetNextNumber takes NextNumber from the format row unless OneMonthOneSet is T. In that case it
 * reads the document month's counter from the year's row, and starts at 1 when there is no row.
 * CheckMaxNumber refuses a number above a non-zero maximum. TaxType, given its table through
 * reflection, returns trimmed tax accounts and the flag for using the transaction's account.
 */
using System;
using System.Data;
using System.Reflection;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Tax;
using Xunit;

namespace Tests.Core
{
	public class DocumentNumberingTests
	{
		private static DataRow Format(string oneMonthOneSet, int nextNumber)
		{
			DataTable table = new DataTable("DocNoFormat");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Format", typeof(string));
			table.Columns.Add("NextNumber", typeof(int));
			table.Columns.Add("MaxNumber", typeof(int));
			table.Columns.Add("OneMonthOneSet", typeof(string));
			return table.Rows.Add("IV", "IV-<0000>", nextNumber, 0, oneMonthOneSet);
		}

		private static DataRow YearlyNumbers(int year)
		{
			DataTable table = new DataTable("DocNoFormatYearlyNumber");
			table.Columns.Add("Year", typeof(int));
			DataRow row = table.NewRow();
			row["Year"] = year;
			for (int month = 1; month <= 12; month++)
			{
				table.Columns.Add("M" + month + "NextNumber", typeof(int));
				// Each month's counter is ten times its month number, so March reads 30.
				row["M" + month + "NextNumber"] = month * 10;
			}
			table.Rows.Add(row);
			return row;
		}

		[Fact]
		public void NextNumberComesFromTheFormatOrFromTheDocumentMonthsCounter()
		{
			DateTime march = new DateTime(2026, 3, 15);
			Assert.Equal(42, Document.GetNextNumber(Format("F", 42), null, march));
			// One set a month: the March counter of the year's row; a year with no row yet starts at 1.
			Assert.Equal(30, Document.GetNextNumber(Format("T", 42), YearlyNumbers(2026), march));
			Assert.Equal(1, Document.GetNextNumber(Format("T", 42), null, march));
			// Placing 30 into the four-zero placeholder gives IV-0030.
			Assert.Equal("IV-0030", Document.FormatDocumentNo("IV-<0000>", Document.GetNextNumber(Format("T", 42), YearlyNumbers(2026), march), march));
		}

		[Fact]
		public void ANumberPastTheFormatsMaximumIsRefused()
		{
			Assert.Throws<NextNumberGreaterThanMaximumNumberException>(() => Document.CheckMaxNumber("IV", 9999, 10000));
			Document.CheckMaxNumber("IV", 9999, 9999);
			// A maximum of 0 lets any number through.
			Document.CheckMaxNumber("IV", 0, 123456);
		}

		[Fact]
		public void TaxIsPostedToTheTaxTypesAccountUnlessItUsesTheTransactionsAccount()
		{
			TaxType taxType = TaxType.Create(OfflineBook.Create("TaxAccounts"));
			DataTable table = new DataTable("TaxType");
			table.Columns.Add("TaxType", typeof(string));
			table.Columns.Add("TaxAccNo", typeof(string));
			table.Columns.Add("UseTrxTaxAccNo", typeof(string));
			table.PrimaryKey = new[] { table.Columns["TaxType"] };
			table.Rows.Add("SR", "GST-0000 ", "F");
			// BC has no account of its own and uses the transaction's, and its currency code comes
			// back empty.
			table.Rows.Add("BC", "", "T");
			typeof(TaxType).GetField("myTaxTypeTable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(taxType, table);

			// The trailing space after GST-0000 is trimmed, and an unknown tax type throws instead
			// of returning an empty account.
			Assert.Equal("GST-0000", taxType.GetTaxAccount("SR"));
			Assert.False(taxType.GetUseTransactionTaxAccount("SR"));
			Assert.True(taxType.GetUseTransactionTaxAccount("BC"));
			Assert.Equal("", taxType.GetTaxAccountCurrencyCode("BC"));
			Assert.Throws<TaxTypeNotFoundException>(() => taxType.GetTaxAccount("XX"));
		}
	}
}
