/*
 * Builds in-memory A/R detail tables, wraps rows in line entities, and reads the rows back to see
 * what each property writes. It also checks the deposit and bad debt search SQL with its
 * parameters, and that the bad debt window can set its buttons before any search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARDeposit;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.SearchFilter;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// A/R documents: the lines of invoices, credit notes and refunds, and the searches the deposit
	/// and bad debt windows build.
	/// </summary>
	public class ARDocumentTests
	{
		/// <summary>A detail table with the named decimal columns and a Seq column, one row per seq given.</summary>
		internal static DataTable Lines(string name, string[] decimals, params int[] seqs)
		{
			// Seq, PaymentMethod, SupplyPurchase and RCHQDate are added to every table, so each
			// line entity finds the columns it reads; only the decimal columns vary per test.
			DataTable table = new DataTable(name);
			table.Columns.Add("Seq", typeof(int));
			table.Columns.Add("PaymentMethod", typeof(string));
			table.Columns.Add("SupplyPurchase", typeof(string));
			table.Columns.Add("RCHQDate", typeof(DateTime));
			foreach (string column in decimals)
				table.Columns.Add(column, typeof(decimal));
			foreach (int seq in seqs)
			{
				DataRow row = table.NewRow();
				row["Seq"] = seq;
				foreach (string column in decimals)
					row[column] = 0m;
				table.Rows.Add(row);
			}
			return table;
		}

		[Fact]
		public void MovingAnInvoiceLineUpRenumbersTheOthersWithoutGaps()
		{
			DataTable table = Lines("ARInvoiceDTL", new string[0], 1, 2, 3);
			ARInvoiceDTLEntity third = new ARInvoiceDTLEntity(OfflineBook.Create("ARIV"), table.Rows[2]);
			// With Seq 1, 2, 3, moving the third line to 1 pushes the first two down to 2 and 3,
			// so no number is skipped or repeated.
			third.Seq = 1;
			Assert.Equal(new[] { 2, 3, 1 }, new[] { (int)table.Rows[0]["Seq"], (int)table.Rows[1]["Seq"], (int)table.Rows[2]["Seq"] });
			// Only three lines exist, so 4 lies outside the 1..3 range and must be refused.
			Assert.Throws<ArgumentOutOfRangeException>(() => third.Seq = 4);
		}

		[Fact]
		public void ACreditNoteLineIsAPurchaseUnlessMarkedSupply()
		{
			DataTable table = Lines("ARCNDTL", new string[0], 1);
			ARCNDTLEntity line = new ARCNDTLEntity(OfflineBook.Create("ARCN"), table.Rows[0]);
			// The SupplyPurchase cell is still DBNull here, and the line reads it as a purchase.
			Assert.Equal(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.P, line.SupplyPurchase);
			line.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.S;
			// The choice is stored in the row as its letter text.
			Assert.Equal("S", table.Rows[0]["SupplyPurchase"]);
			Assert.Equal(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.S, line.SupplyPurchase);
		}

		[Fact]
		public void ARefundLineNeedsAPaymentMethodAndRoundsItsAmounts()
		{
			DataTable table = Lines("ARRefundDTL", new[] { "PaymentAmt", "BankCharge" }, 1);
			ARRefundDTLEntity line = new ARRefundDTLEntity(OfflineBook.Create("ARRF"), table.Rows[0]);
			// An empty payment method is refused.
			Assert.Throws<ArgumentException>(() => line.PaymentMethod = "");
			line.PaymentMethod = "CASH";
			line.PaymentAmt = 250.555m;
			line.BankCharge = 1.234m;
			// 250.555 comes back as 250.56 and 1.234 as 1.23, both kept to two places.
			Assert.Equal(250.56m, line.PaymentAmt);
			Assert.Equal(1.23m, line.BankCharge);
		}

		[Fact]
		public void TheDepositSearchMatchesWhatIsTypedInTheDepositTable()
		{
			ARDepositCriteria criteria = new ARDepositCriteria();
			criteria.DocNo = "DP-0007";
			criteria.DocDate = "05/09/2026";
			List<SqlParameter> parameters = new List<SqlParameter>();
			// Each typed field becomes a LIKE with wildcards on both sides, joined with AND; the
			// date is matched against its style 103 (dd/mm/yyyy) text.
			Assert.Equal("((A.DocNo LIKE '%' + @ADocNo + '%') AND (CONVERT(CHAR(10), A.DocDate, 103) LIKE '%' + @ADocDate + '%'))",
				criteria.BuildSQL(parameters));
			// There is one parameter per field, in the order the fields appear in the SQL.
			Assert.Equal(new object[] { "DP-0007", "05/09/2026" }, parameters.ConvertAll(p => p.Value).ToArray());
		}

		[Fact]
		public void BadDebtDatesKeepOnlyTheDayAndTheDebtorFilterReadsTheDocument()
		{
			ARBadDebtCriteria criteria = new ARBadDebtCriteria();
			criteria.BadDebtDate = new DateTime(2026, 3, 31, 17, 45, 0);
			// The time of day is dropped on assignment.
			Assert.Equal(new DateTime(2026, 3, 31), criteria.BadDebtDate);

			criteria.DebtorFilter.Type = FilterType.ByIndividual;
			criteria.DebtorFilter.Add("300-A001");
			List<SqlParameter> parameters = new List<SqlParameter>();
			Assert.Contains("Doc.DebtorCode IN", criteria.DebtorFilter.BuildSQL(parameters));
			// An individual filter holding one code yields an IN list with exactly one parameter.
			Assert.Equal("300-A001", Assert.Single(parameters).Value);
		}

		[Fact]
		public void TheBadDebtWindowSetsItsButtonsBeforeAnySearch()
		{
			// No search has bound a table to the grid yet: the past-BDR buttons simply stay hidden.
			FormManageARBadDebt form = WindowButtonWiringTests.Window<FormManageARBadDebt>();
			GC.SuppressFinalize(form);
			// The test passes if the private method runs without throwing while the grid has no
			// data.
			typeof(FormManageARBadDebt).GetMethod("SetARBadDebtControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
		}
	}
}
