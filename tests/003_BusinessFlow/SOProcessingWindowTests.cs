using System.Data;
using System.Reflection;
using CYDETOR.TelroNex.BusinessFlow.SOProcessing;
using Tests.Core;
using Xunit;

namespace Tests.BusinessFlow
{
	/// <summary>
	/// The sales-order processing window (FormSOProcessing): purchase requests saved elsewhere
	/// (purchase request processing reports them as UpdateType.PRProcessing) refresh the summary of
	/// the open order's request rows without marking them as changed.
	/// </summary>
	public class SOProcessingWindowTests
	{
		[Fact]
		public void SavedPurchaseOrdersRefreshTheOpenOrdersRequestSummary()
		{
			DataSet ds = new DataSet();
			DataTable so = ds.Tables.Add(SOProcessingEntities.SOTABLENAME);
			so.Columns.Add("DocKey", typeof(long));
			so.Columns.Add("DocNo");
			so.Rows.Add(1L, "SO-0001");
			ds.Tables.Add(SOProcessingEntities.SODTLTABLENAME).Columns.Add("DtlKey", typeof(long));
			DataTable prp = ds.Tables.Add(SOProcessingEntities.PRPROCESSINGTABLENAME);
			DataTable po = ds.Tables.Add(SOProcessingEntities.PRPROCESSINGPOTABLENAME);
			foreach (DataTable t in new[] { prp, po })
			{
				t.Columns.Add("DocKey", typeof(long));
				t.Columns.Add("FromDocKey", typeof(long));
				t.PrimaryKey = new[] { t.Columns["DocKey"] };
			}
			prp.Columns.Add("IsAllowOPEdit");
			po.Columns.Add("PRPKey", typeof(long));
			po.Columns.Add("RefDocKey", typeof(long));
			po.Columns.Add("KIV");
			foreach (string name in new[] { SOProcessingEntities.DRPROCESSINGTABLENAME, SOProcessingEntities.DRPROCESSINGDOTABLENAME, SOProcessingEntities.AORPROCESSINGTABLENAME })
				ds.Tables.Add(name).Columns.Add("DocKey", typeof(long));
			SOProcessingEntities order = new SOProcessingEntities(ds, OfflineBook.Create("SOProcessingWindow"));
			prp.Rows.Add(7L, 1L, "T", "");
			ds.AcceptChanges();

			// The purchase order generated for request 7 is saved: its PO line now refers to it.
			DataSet saved = new DataSet();
			saved.Tables.Add(prp.Clone()).Rows.Add(7L, 1L, "F", "");
			saved.Tables.Add(po.Clone()).Rows.Add(70L, 1L, 7L, 500L, "F");
			typeof(FormSOProcessing).GetMethod("OnRecordUpdated", BindingFlags.NonPublic | BindingFlags.Static)
				.Invoke(null, new object[] { saved, order, UpdateType.PRProcessing });

			Assert.NotEqual("", prp.Rows[0]["Summary"]);
			Assert.Equal(DataRowState.Unchanged, prp.Rows[0].RowState);
		}
	}
}
