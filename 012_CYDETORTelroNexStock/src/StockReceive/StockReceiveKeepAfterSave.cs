/*
 * Plain serializable holder with public fields: two bool flags and an int height.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
	[Serializable]
	public class StockReceiveKeepAfterSave
	{
		public bool CheckKeepAfterSave;
		public int InstantInfoHeight;
		public bool MaximizeWindow;
	}
}
