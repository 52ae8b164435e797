/*
 * Serializable bag of boolean flags, every one false until a caller sets it.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    [Serializable]
    public class StockUOMConversionFindCriteria
    {
        /// <summary>
        /// Description and DocNo have no initializer, but as bool fields they still start false.
        /// </summary>
        public bool Description;
        public bool DocNo;
        public bool DocDate = false;
        public bool UDF = false;
        public bool DetailUDF = false;
    }
}
