using System;
using System.Reflection;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalSalesAnalysis;
using DevExpress.XtraEditors;
using Tests.Core;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The sales analysis windows the main window opens: each runs over its analysis command and
	/// the criteria that command saved last.
	/// </summary>
	public class AnalysisWindowTests
	{
		private static DateEdit DateEdit(object form, string name)
		{
			return (DateEdit)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void MultiDimensionalSalesAnalysisOpensOnTheRangeTheAnalysisSavedLast()
		{
			DBSetting book = OfflineBook.Create("r9sales-mdsa-" + Guid.NewGuid().ToString("N"));
			MultiDimensionalSalesAnalysis analysis = MultiDimensionalSalesAnalysis.Create(book);
			analysis.Criteria.FromDate = new DateTime(2025, 4, 1, 9, 30, 0);
			analysis.Criteria.ToDate = new DateTime(2025, 6, 30);
			analysis.SaveSetting();

			using (FormMultiDimensionalSalesAnalysis form = new FormMultiDimensionalSalesAnalysis(book))
			{
				// The saved criteria keep whole days, and the window shows them.
				Assert.Equal(new DateTime(2025, 4, 1), DateEdit(form, "dateEditFrom").DateTime);
				Assert.Equal(new DateTime(2025, 6, 30), DateEdit(form, "dateEditTo").DateTime);
			}
		}
	}
}
