using System;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    /// <summary>
    /// The search fields FormStockReceiveFind's keyword search looks in, saved per user when the window
    /// closes and read back when it opens (as the other stock documents' find criteria).
    /// Serializable, so renaming or retyping fields breaks previously saved settings.
    /// </summary>
    [Serializable]
    public class StockReceiveFindCriteria
    {
        public bool Description;
        public bool DocNo;
        public bool DocDate;
        public bool RefDocNo;
        public bool UDF;
        public bool DetailUDF;
    }
}
