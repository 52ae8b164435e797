/*
 * Holds six public boolean flags, all false until set; the Serializable attribute lets runtime
 * serializers persist instances.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockWriteOff {
    [Serializable]
    public class StockWriteOffFindCriteria {
        public bool Description = false;
        public bool DocNo = false;
        public bool DocDate = false;
        public bool RefDocNo = false;
        public bool UDF = false;
        public bool DetailUDF = false;
    }
}
