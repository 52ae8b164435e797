using System;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.TaxTransactionAuditTrail;
using CYDETOR.TelroNex.GL.TaxTransactionChangedTracking;
using Tests.Core;
using Xunit;

namespace Tests.GST
{
	/// <summary>
	/// The tax transaction audit trail and changed tracking inquiries: the conditions the changed
	/// tracking query is built from, and the audit trail report's heading.
	/// </summary>
	public class TaxTransactionAuditTests
	{
		private static string Field(object o, string name)
		{
			return (string)typeof(TaxTransactionChangedTracking).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		private static TaxTransactionChangedTracking Prepared(Action<TaxTransactionChangedTrackingCriteria> choose)
		{
			// Made without its constructor, which reaches for the server (the user's rights); the
			// query's conditions are built from the criteria alone.
			Type sql = typeof(TaxTransactionChangedTracking).Assembly.GetType("CYDETOR.TelroNex.GL.TaxTransactionChangedTracking.TaxTransactionChangedSQL");
			TaxTransactionChangedTracking tracking = (TaxTransactionChangedTracking)FormatterServices.GetUninitializedObject(sql);
			TaxTransactionChangedTrackingCriteria criteria = new TaxTransactionChangedTrackingCriteria(OfflineBook.Create("TaxTrackingTests"));
			typeof(TaxTransactionChangedTracking).GetField("myCriteria", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tracking, criteria);
			choose(criteria);
			typeof(TaxTransactionChangedTracking).GetMethod("PrepareParameters", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tracking, null);
			return tracking;
		}

		[Fact]
		public void ChosenSeveritiesAndActionsBecomeTheAuditCodesTheQueryLists()
		{
			TaxTransactionChangedTracking t = Prepared(c =>
			{
				c.IncludeServerityLow = true;
				c.IncludeServerityMedian = false;
				c.IncludeServerityHigh = true;
				c.IncludeStatusNew = true;
				c.IncludeStatusInsert = false;
				c.IncludeStatusDelete = true;
				c.IncludeSupplyTax = true;
				c.IncludePurchaseTax = false;
			});
			// Severity Low = 1, High = 3; an edit is logged as its Old (2) and New (3) rows, a
			// delete as 0.
			Assert.Equal("'1','3'", Field(t, "severity"));
			Assert.Equal("'3','2','0'", Field(t, "status"));
			Assert.Equal("'S'", Field(t, "supplyPurchase"));
		}

		[Fact]
		public void NothingChosenStillGivesAValidEmptyList()
		{
			TaxTransactionChangedTracking t = Prepared(c =>
			{
				c.IncludeServerityLow = c.IncludeServerityMedian = c.IncludeServerityHigh = false;
				c.IncludeStatusNew = c.IncludeStatusInsert = c.IncludeStatusDelete = false;
				c.IncludeSupplyTax = c.IncludePurchaseTax = false;
			});
			Assert.Equal("''", Field(t, "severity"));
			Assert.Equal("''", Field(t, "status"));
			Assert.Equal("''", Field(t, "supplyPurchase"));
		}

		[Fact]
		public void AuditTrailHeadingShowsTheTaxDatePeriodInTheBooksDateFormat()
		{
			DBSetting book = OfflineBook.Create("TaxAuditTrailTests");
			TaxTransactionAuditTrailCriteria criteria = new TaxTransactionAuditTrailCriteria(book);
			// By default only the tax date range limits the data, so the heading shows it.
			criteria.FromTaxDate = new DateTime(2026, 3, 1);
			criteria.ToTaxDate = new DateTime(2026, 3, 31);
			criteria.FromDate = new DateTime(2020, 1, 1);
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains("01/03/2026", lines[0]);
			Assert.Contains("31/03/2026", lines[0]);
			Assert.DoesNotContain("2020", string.Join("\n", lines));
		}
	}
}
