/*
 * Holds five public true/false flags, one per document field, which callers set to select fields.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    [Serializable]
    public class StockUpdateCostFindCriteria
    {
        public bool Description;
        public bool DocNo;
        public bool DocDate;
        public bool UDF;
        public bool DetailUDF;
    }
}
