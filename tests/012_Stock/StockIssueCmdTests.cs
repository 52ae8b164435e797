using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock.StockIssue;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// The stock issue command window: a document saved elsewhere is merged into its list.
	/// </summary>
	public class StockIssueCmdTests
	{
		[Fact]
		public void ASaveBeforeTheListIsLoadedLeavesTheWindowAlone()
		{
			// The window registers for saved documents when it opens; its list has no table until the
			// first inquiry fills it.
			FormStockIssueCmd window = (FormStockIssueCmd)FormatterServices.GetUninitializedObject(typeof(FormStockIssueCmd));
			StockIssueGrid grid = new StockIssueGrid();
			typeof(FormStockIssueCmd).GetField("stockIssueGrid1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, grid);
			DataSet saved = new DataSet();
			saved.Tables.Add("Master").Columns.Add("DocKey", typeof(long));
			saved.Tables["Master"].Rows.Add(1L);

			typeof(FormStockIssueCmd).GetMethod("UpdateDataSet", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(window, new object[] { saved, AsyncDataSetUpdateAction.Update });
			Assert.Null(grid.DataSource);
		}
	}
}
