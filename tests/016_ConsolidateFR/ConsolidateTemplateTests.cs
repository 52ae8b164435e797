using System.IO;
using System.Text;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using Xunit;

namespace Tests.ConsolidateFR
{
	/// <summary>
	/// The consolidated financial report (016) builds its statement templates on the report model
	/// it shares with 005, under its own names for some members (aliases at the end of the enums).
	/// </summary>
	public class ConsolidateTemplateTests
	{
		[Fact]
		public void TemplateBuiltWith016Names_SavesTheNames005Reads()
		{
			ReportSetting rs = new ReportSetting();
			ReportRow assets = new ReportRow();
			assets.Name = "AS";
			assets.Type = RowType.Account;
			// 016's balance sheet rows: multi-level accounts sorted by description.
			assets.ShowAccount = ShowAccountMode.ParentChild;
			assets.Sorting = SortMode.AccDescription;
			assets.Amount = AmountType.End;
			rs.Rows.Add(assets);

			MemoryStream stream = new MemoryStream();
			rs.SaveStream(stream);
			string xml = Encoding.UTF8.GetString(stream.ToArray());
			stream.Position = 0;
			ReportRow loaded = (ReportRow)ReportSetting.LoadStream(stream).Rows["AS"];

			Assert.Contains("<ShowAccount>Both</ShowAccount>", xml);
			Assert.Contains("<Sorting>Description</Sorting>", xml);
			Assert.Equal(ShowAccountMode.Both, loaded.ShowAccount);
			Assert.Equal(SortMode.Description, loaded.Sorting);
		}

		[Fact]
		public void GroupedRows_KeepTheirGroupAfterSaveAndLoad()
		{
			ReportSetting rs = new ReportSetting();
			ReportRow sales = new ReportRow();
			sales.Name = "SA";
			sales.Type = RowType.Account;
			rs.Rows.Add(sales);
			ReportRow cost = new ReportRow();
			cost.Name = "CS";
			cost.Type = RowType.Account;
			rs.Rows.Add(cost);
			sales.GroupRows.Add(cost);

			MemoryStream stream = new MemoryStream();
			rs.SaveStream(stream);
			stream.Position = 0;
			ReportSetting loaded = ReportSetting.LoadStream(stream);

			ReportRow loadedSales = (ReportRow)loaded.Rows["SA"];
			Assert.Equal(1, loadedSales.GroupRows.Count);
			Assert.Same(loaded.Rows["CS"], loadedSales.GroupRows[0]);
		}
	}
}
