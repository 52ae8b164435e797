/*
 * Four public bool flags in a serializable class; all start false, since unassigned bool fields
 * already default to false.
 */
using System;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing {
	[Serializable]
	public class StockAssemblyFindCriteria {
		public bool Description;
        public bool DocNo;
        public bool DocDate;
        public bool RefDocNo = false;
    }
}
