/*
 * Checks how PrePRProcessingEntities guards request and purchase lines over a small in-memory
 * DataSet of two requests with one purchase line each. Requests builds the tables under the
 * entity's own table-name constants and hands them over with an offline book. The tests then show
 * three things: edits to locked rows throw BusinessFlowException and are rejected, an allowed edit
 * marks the book changed, and DeletePRP cascades to the deleted request's purchase lines only.
 */
using System.Data;
using CYDETOR.TelroNex.BusinessFlow;
using CYDETOR.TelroNex.BusinessFlow.PRProcessing;
using Tests.Core;
using Xunit;

namespace Tests.BusinessFlow
{
	/// <summary>
	/// Purchase-request processing (part 003 PrePRProcessingEntities): a request line a purchase
	/// order was generated from can no longer be changed, and deleting a request takes its
	/// purchase lines with it.
	/// </summary>
	public class PRProcessingTests
	{
		private static PrePRProcessingEntities Requests(string firstIsAllowOPEdit = "T")
		{
			DataSet ds = new DataSet();
			DataTable prp = ds.Tables.Add(PrePRProcessingEntities.PRPROCESSINGTABLENAME);
			prp.Columns.Add("DocKey", typeof(long));
			prp.Columns.Add("IsAllowOPEdit");
			prp.Columns.Add("Remark");
			prp.PrimaryKey = new[] { prp.Columns["DocKey"] };
			prp.Rows.Add(1L, firstIsAllowOPEdit, "");
			prp.Rows.Add(2L, "T", "");
			DataTable po = ds.Tables.Add(PrePRProcessingEntities.PRPROCESSINGPOTABLENAME);
			po.Columns.Add("DocKey", typeof(long));
			po.Columns.Add("PRPKey", typeof(long));
			po.Columns.Add("RefDocKey", typeof(long));
			po.Columns.Add("OrderQty", typeof(decimal));
			po.Rows.Add(10L, 1L, 500L, 5m);
			po.Rows.Add(11L, 2L, null, 3m);
			// AcceptChanges makes every row Unchanged. Without it the rows would stay Added, so
			// later RowState checks could not tell what the entities changed, and a deleted Added
			// row would be detached instead of marked Deleted.
			ds.AcceptChanges();
			return new PrePRProcessingEntities(ds, OfflineBook.Create("PRProcessing"));
		}

		[Fact]
		public void LinesWithAGeneratedOrderAreLocked()
		{
			PrePRProcessingEntities requests = Requests();

			// Row 0 carries a RefDocKey and must refuse the new quantity. Row 1 has a null
			// RefDocKey, so its change is kept and raises HasPrePRProcessingChanged.
			Assert.Throws<BusinessFlowException>(() => requests.PRProcessingPOTable.Rows[0]["OrderQty"] = 9m);
			requests.PRProcessingPOTable.Rows[1]["OrderQty"] = 4m;
			Assert.Equal(4m, requests.PRProcessingPOTable.Rows[1]["OrderQty"]);
			Assert.True(requests.HasPrePRProcessingChanged);
		}

		[Fact]
		public void ARequestNoLongerOpenForEditingIsLocked()
		{
			PrePRProcessingEntities requests = Requests("F");

			Assert.Throws<BusinessFlowException>(() => requests.PRProcessingTable.Rows[0]["Remark"] = "changed");
			// The failed write must leave the old value in place, so the lock rejects the change
			// rather than only reporting it.
			Assert.Equal("", requests.PRProcessingTable.Rows[0]["Remark"]);
		}

		[Fact]
		public void DeletingARequestDeletesItsPurchaseLines()
		{
			PrePRProcessingEntities requests = Requests();
			requests.DeletePRP(2L);

			Assert.Equal(DataRowState.Deleted, requests.PRProcessingTable.Rows[1].RowState);
			Assert.Equal(DataRowState.Deleted, requests.PRProcessingPOTable.Rows[1].RowState);
			Assert.Equal(DataRowState.Unchanged, requests.PRProcessingPOTable.Rows[0].RowState);
		}
	}
}
