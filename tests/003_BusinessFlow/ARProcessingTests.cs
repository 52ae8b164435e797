using System.Data;
using CYDETOR.TelroNex.BusinessFlow;
using CYDETOR.TelroNex.BusinessFlow.ARProcessing;
using Tests.Core;
using Xunit;

namespace Tests.BusinessFlow
{
	/// <summary>
	/// Assembly-request processing (part 003 PreARProcessingEntities): a request already turned into
	/// a stock assembly can no longer be changed; an open one can, and is found by its key.
	/// </summary>
	public class ARProcessingTests
	{
		[Fact]
		public void AssembledRequestsAreLocked()
		{
			DataSet ds = new DataSet();
			DataTable requests = ds.Tables.Add(PreARProcessingEntities.ARPROCESSINGTABLENAME);
			requests.Columns.Add("DocKey", typeof(long));
			requests.Columns.Add("ItemCode");
			requests.Columns.Add("RequestQty", typeof(decimal));
			requests.Columns.Add("AsmDocKey", typeof(long));
			requests.PrimaryKey = new[] { requests.Columns["DocKey"] };
			requests.Rows.Add(1L, "FG-1", 5m, 700L);
			requests.Rows.Add(2L, "FG-2", 3m, null);
			ds.AcceptChanges();
			PreARProcessingEntities processing = new PreARProcessingEntities(ds, OfflineBook.Create("ARProcessing"));

			Assert.Throws<BusinessFlowException>(() => requests.Rows[0]["RequestQty"] = 9m);
			requests.Rows[1]["RequestQty"] = 4m;
			Assert.Equal(4m, requests.Rows[1]["RequestQty"]);
			Assert.True(processing.HasPreARProcessingChanged);
			Assert.Equal("FG-2", processing.GetDetail(2L).ItemCode);
			Assert.Null(processing.GetDetail(3L));
		}
	}
}
