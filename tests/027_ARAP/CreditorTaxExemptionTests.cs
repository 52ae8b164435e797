/*
 * Builds a creditor entity over a minimal data set and checks its tax exemption rows. It covers
 * lookup by item code, removal of an exemption with no item code, and the creditor's account
 * number copied onto each row.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.ARAP.Creditor;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>Creditor maintenance: the tax exemption table (one row per item code) held beside the creditor's branches and contacts.</summary>
	public class CreditorTaxExemptionTests
	{
		/// <summary>
		/// Creditor and GLMast share one account number, while Branch and Contact exist with no
		/// columns or rows.
		/// </summary>
		static CreditorEntity NewCreditor()
		{
			DataSet ds = new DataSet("Creditor");
			DataTable creditor = ds.Tables.Add("Creditor");
			creditor.Columns.Add("AccNo", typeof(string));
			creditor.Rows.Add("400-A001");
			ds.Tables.Add("GLMast").Columns.Add("AccNo", typeof(string));
			ds.Tables["GLMast"].Rows.Add("400-A001");
			ds.Tables.Add("Branch");
			ds.Tables.Add("Contact");
			return new CreditorEntity(ds, OfflineBook.Create("CreditorTaxExemption"));
		}

		[Fact]
		public void AddedExemptionIsFoundByItemCodeAndCancelledOneIsDeletedByEmptyCode()
		{
			CreditorEntity creditor = NewCreditor();
			TaxExemptionEntity kept = creditor.NewTaxExemption();
			kept.ItemCode = "PEN";
			kept.SalesExemptionNo = "EX-1";
			creditor.NewTaxExemption();
			// The second exemption never got an item code, so deleting by the empty code removes
			// it and leaves the kept one.
			creditor.DeleteTaxExemption("");

			Assert.Equal(1, creditor.TaxExemptionTable.Select().Length);
			Assert.Equal("EX-1", creditor.GetTaxExemption("PEN").SalesExemptionNo);
			// The row carries the creditor's account number without the test setting it.
			Assert.Equal("400-A001", creditor.TaxExemptionTable.Rows[0]["AccNo"]);
			Assert.Null(creditor.GetTaxExemption("INK"));
			// An existing exemption refuses an empty item code.
			Assert.Throws<ArgumentException>(() => kept.ItemCode = "");
		}
	}
}
