using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using Xunit;

namespace Tests.Purchase
{
	/// <summary>
	/// The columns the supplier consignment's list and print listing windows ask their searches
	/// for: the keys the windows read always come first, and the columns the grid works out
	/// itself (the tick, and the year and month taken from the document date) never reach the SQL.
	/// </summary>
	public class PurchaseListColumnTests
	{
		[Fact]
		public void ConsignmentSearchColumnsLeaveOutTheGridsOwnColumns()
		{
			using (SupplierConsignmentGrid grid = new SupplierConsignmentGrid())
			{
				grid.GridView.Columns.AddVisible("Year", "Year");
				grid.GridView.Columns.AddVisible("YearMonth", "Year Month");

				string command = grid.BuildSQLColumnList(false, ExcludeNoColNames.Exclude3ColNames);
				string listing = grid.BuildSQLColumnList(false, ExcludeNoColNames.Exclude4ColNames);

				Assert.StartsWith("DocKey, CreditorCode, DocNo, DocDate", command);
				foreach (string columns in new[] { command, listing })
				{
					Assert.DoesNotContain("Year", columns);
					Assert.DoesNotContain("ToBeUpdate", columns);
					// The visible document fields stay, each once.
					Assert.Single(System.Text.RegularExpressions.Regex.Matches(columns, @"\bCreditorCode\b"));
					Assert.Contains("RefDocNo", columns);
				}
			}
		}
	}
}
