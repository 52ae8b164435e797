using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.Contra;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// The A/R document windows' rules: what a contra's knock-off grid lets the user pay, the
	/// project and department a knock-off's gain or loss is posted with, and the debtor balance
	/// window's group-by lists.
	/// </summary>
	public class ARDocumentEditTests
	{
		[Fact]
		public void AContraPaysADocumentAtMostWhatItOwesBeforeTheContra()
		{
			DataTable grid = FormContraEdit.NewKnockOffTable();
			grid.Rows.Add("RI", 10L, "IV-1", new DateTime(2026, 3, 1), 500m, 300m, 0m, 300m, DBNull.Value);
			DataRow row = grid.Rows[0];

			row["GainLossDate"] = new DateTime(2026, 3, 5);
			row["PaidAmt"] = 120m;
			Assert.Equal(180m, row["Outstanding"]);

			// More than it owes pays it off; a negative amount pays nothing and drops the date.
			row["PaidAmt"] = 450m;
			Assert.Equal(300m, row["PaidAmt"]);
			Assert.Equal(0m, row["Outstanding"]);
			row["PaidAmt"] = -5m;
			Assert.Equal(0m, row["PaidAmt"]);
			Assert.Equal(300m, row["Outstanding"]);
			Assert.Equal(DBNull.Value, row["GainLossDate"]);
		}

		[Fact]
		public void AProjectOrDepartmentChosenForAGainOrLossIsUsedWhenPosting()
		{
			DataTable gainLoss = new DataTable("GainLoss");
			gainLoss.Columns.Add("Type", typeof(string));
			gainLoss.Columns.Add("DocKey", typeof(long));
			gainLoss.Columns.Add("GainLossAmt", typeof(decimal));
			gainLoss.Columns.Add("ProjNo", typeof(string));
			gainLoss.Columns.Add("DeptNo", typeof(string));
			gainLoss.Columns.Add("UseProjDept", typeof(string));
			gainLoss.Rows.Add("RI", 10L, 12.5m, DBNull.Value, DBNull.Value, "F");
			gainLoss.Rows.Add("RD", 11L, -3m, DBNull.Value, DBNull.Value, "F");
			gainLoss.AcceptChanges();

			using (FormARCNGainLossDate form = new FormARCNGainLossDate(gainLoss, OfflineBook.Create("ARCNGL")))
			{
				gainLoss.Rows[0]["DeptNo"] = "SALES";
				Assert.Equal("T", gainLoss.Rows[0]["UseProjDept"]);
				// Only the row changed is marked modified, the one the data access writes back.
				Assert.Equal(DataRowState.Modified, gainLoss.Rows[0].RowState);
				Assert.Equal(DataRowState.Unchanged, gainLoss.Rows[1].RowState);
			}
			Assert.Throws<ArgumentNullException>(() => new FormKnockOffGainLossDate(null, null));
		}

		[Fact]
		public void TheDebtorBalanceGroupByListLeavesOutVariableGroupAndKeepsTheEnumsIndices()
		{
			List<string> items = new List<string>(Localizer.GetEnumStrings(typeof(DebtorGroupByOption2)));
			items.Remove(Localizer.GetString(DebtorGroupByOption2.VariableGroup));
			Assert.Equal(5, items.Count);
			Assert.Equal(Localizer.GetString(DebtorGroupByOption2.ControlAccount), items[(int)DebtorGroupByOption2.ControlAccount]);
			Assert.Equal(Localizer.GetString(DebtorGroupByOption2.DebtorType), items[(int)DebtorGroupByOption2.DebtorType]);
		}
	}
}
