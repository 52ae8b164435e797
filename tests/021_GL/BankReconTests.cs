/*
 * Exercises BankRecon over in-memory data sets, with no database behind them. The first test edits
 * a detail line and checks that PaymentAmt follows Debit as a positive amount and Credit as a
 * negative one, and that a credit clears the debit. The second test subclasses BankReconCommand so
 * that LoadData returns a Master row for the account but an empty BankRecon table. It then checks
 * that Edit and View return null and that Delete throws DBConcurrencyException.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.GL.BankRecon;
using Xunit;

namespace Tests.GL
{
	public class BankReconTests
	{
		[Fact]
		public void ADebitOrCreditOnAStatementLineBecomesItsSignedPaymentAmount()
		{
			DataSet ds = new DataSet();
			ds.Tables.Add("Master");
			ds.Tables.Add("SubDetail");
			DataTable recon = ds.Tables.Add("BankRecon");
			recon.Columns.Add("AccNo", typeof(string));
			recon.Rows.Add("310-000");
			DataTable detail = ds.Tables.Add("Detail");
			detail.Columns.Add("Debit", typeof(decimal));
			detail.Columns.Add("Credit", typeof(decimal));
			detail.Columns.Add("PaymentAmt", typeof(decimal));
			// Because all three amounts start at zero, any change to PaymentAmt below can only
			// come from the Debit and Credit assignments.
			detail.Rows.Add(0m, 0m, 0m);
			BankReconCommand command = new BankReconCommandSQL();
			command.myDBSetting = Tests.Core.OfflineBook.Create("BankRecon");
			BankRecon bankRecon = new BankRecon(command, ds, BankReconAction.Edit);

			DataRow line = bankRecon.DataTableDetail.Rows[0];
			line["Debit"] = 100m;
			Assert.Equal(100m, line["PaymentAmt"]);
			// A credit is paid out: it is stored negative and clears the debit.
			line["Credit"] = 80m;
			Assert.Equal(-80m, line["PaymentAmt"]);
			Assert.Equal(0m, line["Debit"]);
		}

		// The account is there but its statement for the date is not: another user removed it.
		private class RemovedStatement : BankReconCommand
		{
			protected override DataSet LoadData(string accNo, DateTime reconDate)
			{
				DataSet ds = new DataSet();
				ds.Tables.Add("Master").Columns.Add("AccNo", typeof(string));
				ds.Tables["Master"].Rows.Add(accNo);
				// BankRecon gets its AccNo column but no rows; this is the missing-statement case
				// the command must detect.
				ds.Tables.Add("BankRecon").Columns.Add("AccNo", typeof(string));
				ds.Tables.Add("Detail");
				ds.Tables.Add("SubDetail");
				return ds;
			}
		}

		[Fact]
		public void AStatementRemovedByAnotherUserIsReportedAsMissing()
		{
			BankReconCommand command = new RemovedStatement();
			command.myDBSetting = Tests.Core.OfflineBook.Create("BankRecon");
			DateTime date = new DateTime(2026, 3, 31);

			Assert.Null(command.Edit("310-000", date));
			Assert.Null(command.View("310-000", date));
			Assert.Throws<DBConcurrencyException>(() => command.Delete("310-000", date));
		}
	}
}
