using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tools.ChangeCode;
using Tests.Core;
using Xunit;

namespace Tests.Tools
{
	public class ChangeItemUOMRateTests
	{
		// An item with BOX at rate 12 and PCS at rate 1, and one UOM conversion of 1 BOX into 12 PCS.
		private class OfflineUOMRate : ChangeItemUOMRateCommand.ChangeItemUOMRateCommandSQL
		{
			public OfflineUOMRate(DecimalSetting decimalSetting)
			{
				myDecimalSetting = decimalSetting;
			}

			protected override decimal GetUOMRate(DBSetting newDBSetting, string itemCode, string uom)
			{
				return uom == "BOX" ? 12m : 1m;
			}

			public override DataTable UOMConvDtlTable(string itemCode, string uom)
			{
				DataTable table = new DataTable("UOMConvDTL");
				table.Columns.Add("FromUOM");
				table.Columns.Add("FromQty", typeof(decimal));
				table.Columns.Add("ToUOM");
				table.Columns.Add("ToQty", typeof(decimal));
				table.Rows.Add("BOX", 1m, "PCS", 12m);
				return table;
			}
		}

		[Fact]
		public void ARateThatLeavesAConversionWithTooManyQuantityDecimalsIsRefused()
		{
			// The offline book keeps whole quantities; 1 BOX at the new rate 12.5 would be 12.5 PCS.
			DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(OfflineBook.Create("UOMRate014"));
			Assert.Equal(0, decimalSetting.QuantityDecimal);
			Assert.Throws<DecimalValueQtyInUOMConvDTLException>(() => new OfflineUOMRate(decimalSetting).StartItemUOMRateUpdate("A", "BOX", 12.5m));
		}
	}
}
