/*
 * Option object whose only setting, ShowProceedNewStockReceive, defaults to true.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockReceive {
	public class FormStockReceiveEditOption {
		public Boolean ShowProceedNewStockReceive { get; set; } = true;
	}
}
