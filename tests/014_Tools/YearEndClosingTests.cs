/*
 * Checks YearEndClosing.CheckYearEndDate against a FiscalYear built without a server, and checks
 * that an unregistered ModuleController yields no edition modules. The fiscal year's private table
 * and its start periods are set by reflection. The check returns an empty string for a valid date
 * and a message otherwise, and each refused date below fails a different rule.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Tools;
using Xunit;

namespace Tests.Tools
{
	public class YearEndClosingTests
	{
		// A fiscal year Jan-Dec 2026 with actual data starting in April 2026, without a server.
		private static FiscalYear Year2026()
		{
			FiscalYear fy = (FiscalYear)FormatterServices.GetUninitializedObject(typeof(FiscalYear));
			DataTable table = new DataTable("FiscalYear");
			table.Columns.Add("FiscalYearName");
			table.Columns.Add("FromDate", typeof(DateTime));
			table.Columns.Add("ToDate", typeof(DateTime));
			table.Rows.Add("2026", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));
			BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
			typeof(FiscalYear).GetField("myFiscalYearTable", f).SetValue(fy, table);
			typeof(FiscalYear).GetField("myFiscalYearStartPeriod", f).SetValue(fy, new Period(new DateTime(2026, 1, 1)));
			// Actual data starts three months into the fiscal year, so month ends before that
			// point are refused.
			typeof(FiscalYear).GetField("myActualDataStartPeriod", f).SetValue(fy, new Period(new DateTime(2026, 4, 1)));
			return fy;
		}

		[Fact]
		public void TheClosingDateMustEndAMonthOfAFiscalYearAfterDataStarts()
		{
			FiscalYear fy = Year2026();
			Assert.Equal("", YearEndClosing.CheckYearEndDate(new DateTime(2026, 12, 31), fy));
			// A date one day short of the month end fails the month-end rule first.
			Assert.Equal("Year End Closing Date must be the last day of a month.", YearEndClosing.CheckYearEndDate(new DateTime(2026, 12, 30), fy));
			// The end of the next year's first month is a month end, but it lies in no fiscal year
			// in the table.
			Assert.Equal("Year End Closing Date does not fall into valid fiscal year.", YearEndClosing.CheckYearEndDate(new DateTime(2027, 1, 31), fy));
			// The end of the second month passes the earlier rules but falls before actual data
			// starts.
			Assert.Equal("Year End Closing Date is before Actual Data Start Date.", YearEndClosing.CheckYearEndDate(new DateTime(2026, 2, 28), fy));
		}

		[Fact]
		public void AnUnregisteredBookHasNoEditionModulesAndNoExpiry()
		{
			ModuleController controller = new ModuleController();
			System.Collections.Generic.List<CYDETOR.TelroNex.Controller.Module> standard, additional;
			// Even with a null first argument and the top edition, an unregistered book is
			// expected to give two empty module lists.
			controller.GetEditionModules(null, ApplicationEdition.Ultimate, out standard, out additional);
			Assert.Empty(standard);
			Assert.Empty(additional);
			// With no registration, the expiry date stays at DateTime.MinValue.
			Assert.Equal(DateTime.MinValue, controller.ExpiryDate);
		}
	}
}
