/*
 * Holds one snapshot of an item's stock quantities and reorder levels. At construction it derives
 * an available quantity, an after-consignment available quantity and a stock level status. Every
 * value is fixed once the constructor runs, and the properties only read the fields back.
 */
namespace CYDETOR.TelroNex.Stock.StockLevel
{
    using CYDETOR.Data;
    using CYDETOR.TelroNex.LicenseControl;

    public class StockLevelInfo {
        private decimal myOnHandQty;
        private decimal myOutstandingSOQty;
        private decimal myOutstandingPOQty;
        private decimal myOutstandingAOQty;
        private decimal myOutstandingPosQty;
        private decimal myAvailableQty;
        private decimal myOutstandingConsignmentQty;
        private decimal myAfterConsignmentAvailableQty;

        private decimal myMinQty;
        private decimal myMaxQty;
        private decimal myNormalLevel;
        private decimal myReOrderLevel;

        private StockLevelStatus myStockLevelStatus;

        /// <summary>
        /// dbSetting is used only to check whether the Consignment module is enabled and is not
        /// kept. No argument is validated, so negative or inconsistent quantities pass straight
        /// into the derived values.
        /// </summary>
        public StockLevelInfo(DBSetting dbSetting, decimal onHandQty, decimal outstandingSOQty, decimal outstandingPOQty, decimal outstandingAOQty, decimal outstandingPosQty, decimal outstandingConsignmentQty, decimal minQty, decimal maxQty, decimal normalLevel, decimal reOrderLevel) {
            myOnHandQty = onHandQty;
            myOutstandingSOQty = outstandingSOQty;
            myOutstandingPOQty = outstandingPOQty;
            myOutstandingAOQty = outstandingAOQty;
            myOutstandingPosQty = outstandingPosQty;
            myOutstandingConsignmentQty = outstandingConsignmentQty;
            // Example: on hand 100, PO 20, SO 30, AO 5 and POS 10 give 100 + 20 - 30 + 5 - 10 =
            // 85; with 15 outstanding on consignment, the next line gives 70.
            myAvailableQty = onHandQty + outstandingPOQty - outstandingSOQty + outstandingAOQty - outstandingPosQty;
            // Computed whether or not the Consignment module is enabled; only the status below
            // depends on that setting.
            myAfterConsignmentAvailableQty = myAvailableQty - myOutstandingConsignmentQty;
            myMinQty = minQty;
            myMaxQty = maxQty;
			myNormalLevel = normalLevel;
			myReOrderLevel = reOrderLevel;
			// With Consignment enabled the status is judged on available minus consignment (70 in
			// the example), otherwise on AvailableQty (85). The levels are passed as min, reorder,
			// normal, max, which differs from the constructor's max, normal, reorder order.
			myStockLevelStatus = StockHelper.GetStockLevelStatus((ModuleControl.GetOrCreate(dbSetting).ModuleController.Consignment.Enable ? myAvailableQty - myOutstandingConsignmentQty : myAvailableQty), myMinQty, myReOrderLevel, myNormalLevel, myMaxQty);
		}

		public decimal OnHandQty {
			get{ return myOnHandQty;}
		}

		public decimal OutstandingSOQty {
			get{ return myOutstandingSOQty;}
		}

		public decimal OutstandingPOQty {
			get{ return myOutstandingPOQty;}
		}

		public decimal OutstandingAOQty {
			get{ return myOutstandingAOQty;}
		}

		public decimal OutstandingPosQty {
			get{ return myOutstandingPosQty;}
		}

		public decimal OutstandingConsignmentQty {
			get{ return myOutstandingConsignmentQty;}
		}

		public decimal AvailableQty {
			get{ return myAvailableQty;}
		}

		public decimal AfterConsignmentAvailableQty{
			get{ return myAfterConsignmentAvailableQty;}
		}

		public decimal MinQty {
			get{ return myMinQty;}
		}

		public decimal MaxQty {
			get{ return myMaxQty;}
		}

		public decimal NormalLevel {
			get{ return myNormalLevel;}
		}

		public decimal ReOrderLevel {
			get{ return myReOrderLevel;}
		}

		public StockLevelStatus StockLevelStatus{
			get{return myStockLevelStatus;}
		}
	}
}
