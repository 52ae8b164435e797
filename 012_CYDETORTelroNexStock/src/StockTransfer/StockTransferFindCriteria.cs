/*
 * Groups six public boolean flags, each named for a document field, in a serializable behaviorless
 * class.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    [Serializable()]
    public class StockTransferFindCriteria
    {
        public bool Description;
        public bool DocNo;
        public bool DocDate;
        public bool RefDocNo;
        public bool UDF;
        public bool DetailUDF;
    }
}
