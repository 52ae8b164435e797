/*
 * Tests the static contra knock-off rules against hand-built DataTables whose master and detail
 * rows are linked by KnockOffKey. These rules cover side totals, rates, applying an amount to a
 * document, spreading it over the document's lines, the exchange difference, and the rows a bad
 * debt check picks. Other tests cover the rounding enum aliases, print listing key selection, the
 * A/R and A/P consistency SQL, and the GST ID lookup address.
 */
using System;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Contra;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Fixes;
using CYDETOR.TelroNex.Settings;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// The contra's save rules (knock-off totals, rates, the documents it settles, the exchange
	/// difference it posts, the knock-offs the bad debt check looks at), the AR/AP documents'
	/// rounding names, the print listings' selection, the A/R and A/P consistency fix and the GST
	/// ID lookup's address.
	/// </summary>
	public class ContraPostingAndWindowsTests
	{
		/// <summary>
		/// Holds one row per document a contra side knocks off; Amount is that knock-off's total,
		/// and GainLossDate stays DBNull unless a test needs a date.
		/// </summary>
		private static DataTable KnockOffs()
		{
			DataTable t = new DataTable("ARContraKnockOff");
			t.Columns.Add("KnockOffKey", typeof(long));
			t.Columns.Add("KnockOffDocType", typeof(string));
			t.Columns.Add("KnockOffDocKey", typeof(long));
			t.Columns.Add("KnockOffDocNo", typeof(string));
			t.Columns.Add("Amount", typeof(decimal));
			t.Columns.Add("GainLossDate", typeof(DateTime));
			return t;
		}

		/// <summary>
		/// KnockOffKey ties each row to its knock-off and KnockOffDtlKey to a document line;
		/// LocalInvoiceAmt holds the amount at the rate passed to SpreadOverDetails.
		/// </summary>
		private static DataTable KnockOffDetails()
		{
			DataTable t = new DataTable("ARContraKnockOffDetail");
			t.Columns.Add("KnockOffKey", typeof(long));
			t.Columns.Add("KnockOffDtlKey", typeof(long));
			t.Columns.Add("Amount", typeof(decimal));
			t.Columns.Add("LocalInvoiceAmt", typeof(decimal));
			return t;
		}

		[Fact]
		public void AContraSideAddsUpItsKnockOffsWhoseDetailsMustMatchThem()
		{
			DataTable ko = KnockOffs(), detail = KnockOffDetails();
			ko.Rows.Add(1L, "RI", 10L, "IV-1", 300m, DBNull.Value);
			ko.Rows.Add(2L, "RD", 11L, "DN-1", 50m, DBNull.Value);
			detail.Rows.Add(1L, 100L, 200m, 0m);
			detail.Rows.Add(1L, 101L, 100m, 0m);
			detail.Rows.Add(2L, 110L, 50m, 0m);
			// Knock-off 1 (300) is split 200 + 100 and knock-off 2 (50) has one detail of 50, so
			// every set of details matches and the side totals 300 + 50 = 350.
			Assert.Equal(350m, ContraKnockOff.CheckKnockOffs(ko, detail, false, "", true));

			// A detail short of its knock-off, a zero detail, or any knock-off on a cancelled contra.
			detail.Rows[1]["Amount"] = 90m;
			// Knock-off 1 now has details of 200 + 90 = 290 against 300.
			Assert.Throws<AppException>(() => ContraKnockOff.CheckKnockOffs(ko, detail, false, "", true));
			detail.Rows[1]["Amount"] = 0m;
			Assert.Throws<AppException>(() => ContraKnockOff.CheckKnockOffs(ko, detail, false, "", true));
			// The check fails even though no details are passed.
			Assert.Throws<AppException>(() => ContraKnockOff.CheckKnockOffs(ko, null, true, "", true));
		}

		[Fact]
		public void AContraRateIsAboveZeroAndOneInTheLocalCurrency()
		{
			ContraKnockOff.CheckCurrencyRate("USD", 4.2m, "MYR", "");
			ContraKnockOff.CheckCurrencyRate("MYR", 1m, "MYR", "");
			Assert.Throws<AppException>(() => ContraKnockOff.CheckCurrencyRate("USD", 0m, "MYR", ""));
			// The test expects the lower-case local code at 1.5 to be refused as well.
			Assert.Throws<AppException>(() => ContraKnockOff.CheckCurrencyRate("myr", 1.5m, "MYR", ""));
		}

		[Fact]
		public void AKnockOffPaysTheDocumentAndIsSpreadOverItsLinesInOrder()
		{
			DataTable doc = new DataTable("ARInvoice");
			doc.Columns.Add("DocKey", typeof(long));
			doc.Columns.Add("PaymentAmt", typeof(decimal));
			doc.Columns.Add("Outstanding", typeof(decimal));
			DataRow invoice = doc.Rows.Add(10L, 0m, 500m);
			ContraKnockOff.ApplyToDocument(invoice, 300m, "ADMIN", DateTime.Now, true);
			// A negative amount reverses an earlier one: paid 0 + 300 - 100 = 200, and outstanding
			// 500 - 300 + 100 = 300.
			ContraKnockOff.ApplyToDocument(invoice, -100m, "ADMIN", DateTime.Now, true);
			Assert.Equal(200m, invoice["PaymentAmt"]);
			Assert.Equal(300m, invoice["Outstanding"]);

			DataTable lines = new DataTable("ARInvoiceDTL");
			lines.Columns.Add("DtlKey", typeof(long));
			lines.Columns.Add("DocKey", typeof(long));
			lines.Columns.Add("Seq", typeof(int));
			lines.Columns.Add("NetAmount", typeof(decimal));
			lines.Columns.Add("KnockOffAmount", typeof(decimal));
			lines.PrimaryKey = new[] { lines.Columns["DtlKey"] };
			lines.Rows.Add(101L, 10L, 2, 300m, 0m);
			// Lines are added out of Seq order, so the spread must sort by Seq rather than follow
			// table order; DtlKey 100 already has 150 of its 200 knocked off.
			lines.Rows.Add(100L, 10L, 1, 200m, 150m);
			DataTable detail = KnockOffDetails();
			DecimalSetting decimals = DecimalSetting.GetOrCreate(OfflineBook.Create("ARAPContra"));

			// The first line (by Seq) has 50 open, the rest goes to the second; a second spread of
			// the same knock-off first releases what the first one took.
			ContraKnockOff.SpreadOverDetails(1L, 120m, detail, lines, 10L, 4.1m, decimals, null);
			// The detail table still ends with two rows, and the lines' knock-off amounts are not
			// doubled.
			ContraKnockOff.SpreadOverDetails(1L, 120m, detail, lines, 10L, 4.1m, decimals, null);
			DataRow[] taken = detail.Select("", "KnockOffDtlKey", DataViewRowState.CurrentRows);
			Assert.Equal(2, taken.Length);
			// DtlKey 100 had 200 - 150 = 50 open, so it takes 50.
			Assert.Equal(50m, taken[0]["Amount"]);
			// The other 120 - 50 = 70 goes to DtlKey 101.
			Assert.Equal(70m, taken[1]["Amount"]);
			// 70 at the rate 4.1 gives 287.
			Assert.Equal(287m, taken[1]["LocalInvoiceAmt"]);
			// 150 + 50 = 200 leaves DtlKey 100 fully knocked off, while DtlKey 101 goes from 0 to
			// 70.
			Assert.Equal(200m, lines.Rows.Find(100L)["KnockOffAmount"]);
			Assert.Equal(70m, lines.Rows.Find(101L)["KnockOffAmount"]);
		}

		[Fact]
		public void TheExchangeDifferenceIsTheAmountAtTheContraRateLessAtTheDocumentsRate()
		{
			DecimalSetting decimals = DecimalSetting.GetOrCreate(OfflineBook.Create("ARAPContra"));
			// 100 at 4.2 is 420 and at 4.15 is 415, a difference of 5.
			Assert.Equal(5m, ContraKnockOff.ExchangeDifference(100m, 4.2m, 4.15m, decimals));
			// 0.333 at 1 less 0.333 at 1.02 (0.33966) is about -0.007, which comes back as -0.01
			// after rounding with the book's decimal setting.
			Assert.Equal(-0.01m, ContraKnockOff.ExchangeDifference(0.333m, 1m, 1.02m, decimals));
		}

		[Fact]
		public void OnlyChangedKnockOffsDatedInsideTheGSTPeriodsAreCheckedForBadDebt()
		{
			DataTable ko = KnockOffs();
			ko.Rows.Add(1L, "RI", 10L, "IV-1", 100m, new DateTime(2017, 3, 1));
			ko.Rows.Add(2L, "RI", 11L, "IV-2", 100m, new DateTime(2017, 3, 1));
			ko.Rows.Add(3L, "RD", 12L, "DN-1", 100m, new DateTime(2019, 1, 1));
			// AcceptChanges marks the three rows unchanged, so only the edits and the added row
			// that follow count as changes.
			ko.AcceptChanges();
			ko.Rows[0]["Amount"] = 80m;                       // changed, inside
			ko.Rows[2]["Amount"] = 80m;                       // changed, outside
			ko.Rows.Add(4L, "RD", 13L, "DN-2", 10m, new DateTime(2017, 4, 1)); // added, inside
			var check = ContraKnockOff.KnockOffsToCheck(ko, new DateTime(2017, 1, 1), new DateTime(2017, 12, 31));
			// Key 2 is unchanged and key 3 is dated outside the period, so only keys 1 and 4 are
			// picked, in table order.
			Assert.Equal(2, check.Count);
			Assert.Equal(1L, ((DataRow)check[0])["KnockOffKey"]);
			Assert.Equal(4L, ((DataRow)check[1])["KnockOffKey"]);
		}

		[Fact]
		public void TheARAPEntitiesRoundingNamesAreTheSixStoredMethods()
		{
			// Each entity's own names, in the order of the six stored methods: old A/R A/P rounding,
			// whole document ver 1, 2, 3, line by line ver 1, 2.
			object[][] names =
			{
				new object[] { DocumentRoundingMethod.Method1, DocumentRoundingMethod.Method2, DocumentRoundingMethod.Method3, DocumentRoundingMethod.Method5, DocumentRoundingMethod.Method4, DocumentRoundingMethod.Method6 },
				new object[] { DocumentRoundingMethod.ItemLevel, DocumentRoundingMethod.ItemLevel2, DocumentRoundingMethod.DocumentLevel2, DocumentRoundingMethod.DocumentLevel, DocumentRoundingMethod.AccumItemLevel, DocumentRoundingMethod.AccumItemLevel2 },
				new object[] { DocumentRoundingMethod.InvoiceBase, DocumentRoundingMethod.BillBase, DocumentRoundingMethod.ItemBase, DocumentRoundingMethod.ItemBaseExTax, DocumentRoundingMethod.DetailBase, DocumentRoundingMethod.TaxableAmountBase },
				new object[] { DocumentRoundingMethod.RoundEachTransaction, DocumentRoundingMethod.RoundEachLine, DocumentRoundingMethod.RoundWholeDocument, DocumentRoundingMethod.WholeDocument_Ver3, DocumentRoundingMethod.RoundEachInclusiveLine, DocumentRoundingMethod.RoundEachExclusiveLine },
				new object[] { DocumentRoundingMethod.RoundDetail, DocumentRoundingMethod.RoundTotal, DocumentRoundingMethod.RoundGroup, DocumentRoundingMethod.WholeDocument_Ver3, DocumentRoundingMethod.RoundLocalDetail, DocumentRoundingMethod.RoundGroupLocal },
				new object[] { DocumentRoundingMethod.ItemLevel, DocumentRoundingMethod.DetailLevel, DocumentRoundingMethod.TotalLevel, DocumentRoundingMethod.WholeDocument_Ver3, DocumentRoundingMethod.InvoiceLevel, DocumentRoundingMethod.KeyInInclusiveTax },
			};
			// Every entity's six names must equal these stored values position by position, so
			// each name is an alias of one of the six values.
			DocumentRoundingMethod[] stored = { DocumentRoundingMethod.OldARAPDocumentRounding, DocumentRoundingMethod.WholeDocument_Ver1, DocumentRoundingMethod.WholeDocument_Ver2, DocumentRoundingMethod.WholeDocument_Ver3, DocumentRoundingMethod.LineByLine, DocumentRoundingMethod.LineByLine_Ver2 };
			foreach (object[] entity in names)
				for (int i = 0; i < stored.Length; i++)
					Assert.Equal(stored[i], (DocumentRoundingMethod)entity[i]);
			// The creditor's default (LatestWholeDocument, "ver 3") is Method5.
			Assert.Equal(4, (int)DocumentRoundingMethod.Method5);
		}

		[Fact]
		public void APrintListingPrintsTheTickedRowsOrAllWhenNoneIsTicked()
		{
			DataTable t = new DataTable();
			t.Columns.Add("DocKey", typeof(long));
			t.Columns.Add(ARAPPrintListingForm.CheckColumn, typeof(bool));
			t.Rows.Add(7L, false);
			t.Rows.Add(9L, false);
			t.Rows.Add(12L, false);
			// With nothing ticked, every key is listed, joined by a comma and a space.
			Assert.Equal("7, 9, 12", ARAPPrintListingForm.SelectedKeys(t, "DocKey"));
			t.Rows[0][ARAPPrintListingForm.CheckColumn] = true;
			t.Rows[2][ARAPPrintListingForm.CheckColumn] = true;
			// Once any row is ticked, only the ticked keys are listed, still in table order.
			Assert.Equal("7, 12", ARAPPrintListingForm.SelectedKeys(t, "DocKey"));
			// A null table gives an empty string.
			Assert.Equal("", ARAPPrintListingForm.SelectedKeys(null, "DocKey"));
		}

		[Fact]
		public void TheConsistencyFixComparesOutstandingWithNetLessPaidAndPaidWithTheKnockOffs()
		{
			// A document is flagged when it is not cancelled and its outstanding differs from the
			// net total less the amount paid.
			Assert.Equal("Cancelled='F' AND Outstanding <> NetTotal - PaymentAmt", FormFixARAP.OutstandingMismatchWhere);
			string sql = FormFixARAP.KnockOffMismatchSql(FormFixARAP.Documents[2]);
			Assert.StartsWith("SELECT D.DocKey, D.DocNo, D.PaymentAmt, ", sql);
			// For the A/P invoice, the amount paid is compared with sums taken from the payment,
			// credit note and contra knock-off tables.
			Assert.Contains("FROM APInvoice D WHERE D.Cancelled='F' AND D.PaymentAmt <> ", sql);
			foreach (string table in new[] { "APPaymentKnockOff", "APCNKnockOff", "APContraKnockOff" })
				Assert.Contains("FROM " + table + " K WHERE K.KnockOffDocType=? AND K.KnockOffDocKey=D.DocKey", sql);
			// The document type goes in as a parameter, once per knock-off table in each of the two sums.
			Assert.Equal(6, sql.Split('?').Length - 1);
		}

		[Fact]
		public void TheGSTIDLookupGoesToTheConfiguredAddressWithTheSearchAsItsQuery()
		{
			// With no configured address and no search, a default address comes back with no
			// query.
			Assert.Equal("http://localhost/", FormGrabGSTIDFromCustom.GetLookupUrl(null, ""));
			// The search is trimmed, percent-encoded and added as q after a question mark.
			Assert.Equal("http://localhost/gst?q=A%26B%20SDN%20BHD", FormGrabGSTIDFromCustom.GetLookupUrl("http://localhost/gst", " A&B SDN BHD "));
			// When the configured address already has a query, q is added after an ampersand
			// instead.
			Assert.Equal("http://host/find?lang=en&q=123", FormGrabGSTIDFromCustom.GetLookupUrl("http://host/find?lang=en", "123"));
		}
	}
}
