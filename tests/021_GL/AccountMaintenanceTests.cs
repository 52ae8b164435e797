/*
 * Checks that an Account over a GLMast row writes its special account type and cash flow category
 * into that row as short codes, stores Normal and Unassigned as DBNull, and reads an unrecognized
 * code back as Normal. A second test checks the root that AccountCommand gives an account type for
 * a parent list.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.GL.AccountMaintenance;
using Xunit;

namespace Tests.GL
{
	public class AccountMaintenanceTests
	{
		[Fact]
		public void AnAccountsRoleAndCashFlowCategoryAreStoredAsTheChartOfAccountsCodes()
		{
			DataTable glMast = new DataTable("GLMast");
			foreach (string c in new[] { "AccNo", "AccType", "SpecialAccType", "CashFlowCategory" })
				glMast.Columns.Add(c, typeof(string));
			// Only AccNo and AccType are given, so SpecialAccType and CashFlowCategory start as
			// DBNull; the assertions then read the Account's writes straight from row 0 of glMast.
			glMast.Rows.Add("310-000", "BA");
			Account account = new Account(glMast);

			account.SpecialAccType = SpecialAccType.Bank;
			account.CashFlowCategory = CashFlowCategory.InvestingActivities;
			Assert.Equal("SBK", glMast.Rows[0]["SpecialAccType"]);
			Assert.Equal("I", glMast.Rows[0]["CashFlowCategory"]);
			Assert.Equal(SpecialAccType.Bank, account.SpecialAccType);

			// A normal account and an unassigned category are stored as NULL, and read back so.
			account.SpecialAccType = SpecialAccType.Normal;
			account.CashFlowCategory = CashFlowCategory.Unassigned;
			Assert.Equal(DBNull.Value, glMast.Rows[0]["SpecialAccType"]);
			Assert.Equal(DBNull.Value, glMast.Rows[0]["CashFlowCategory"]);
			Assert.Equal(SpecialAccType.Normal, account.SpecialAccType);
			// An unknown code reads as a normal account.
			glMast.Rows[0]["SpecialAccType"] = "XYZ";
			Assert.Equal(SpecialAccType.Normal, account.SpecialAccType);
		}

		[Fact]
		public void TheAccountTypeRootOfAParentListCannotCollideWithAnAccountNumber()
		{
			Assert.Equal("__BA__", AccountCommand.ConvertToRootAccType("BA"));
		}
	}
}
