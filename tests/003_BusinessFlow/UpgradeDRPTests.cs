using System.Data;
using Xunit;

namespace Tests.BusinessFlow
{
	/// <summary>
	/// The DRP upgrade (part 003 UpgradeDRP) moves the delivery columns of DRProcessing into
	/// DRProcessingDO and then drops them; a book already upgraded has no KIV column and is left alone.
	/// </summary>
	public class UpgradeDRPTests
	{
		/// <summary>The upgrade over an already-upgraded book held in memory, noting whether it saved.</summary>
		private class UpgradedBook : CYDETOR.TelroNex.BusinessFlow.UpgradeDRP.UpgradeDRP
		{
			public bool Saved;

			protected override void LoadDRProcessing()
			{
				myDataSet = new DataSet();
				DataTable drp = myDataSet.Tables.Add(DRPROCESSINGTABLE);
				drp.Columns.Add("DocKey", typeof(long));
				drp.Rows.Add(1L);
				myDataSet.Tables.Add(DRPROCESSINGDOTABLE).Columns.Add("DocKey", typeof(long));
			}

			protected override void SaveDRProcessing() { Saved = true; }
		}

		[Fact]
		public void SecondRunChangesNothing()
		{
			UpgradedBook upgrade = new UpgradedBook();
			upgrade.Upgrade();
			Assert.False(upgrade.Saved);
		}
	}
}
