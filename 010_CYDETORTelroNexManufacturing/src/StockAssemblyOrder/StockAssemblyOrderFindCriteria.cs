/*
 * Serializable search criteria made of boolean flags that choose which fields a find covers, each
 * starting false.
 */
using System;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    [Serializable]
    public class StockAssemblyOrderFindCriteria
    {
        public bool Description = false;
        public bool DocNo = false;
        public bool DocDate = false;
        public bool RefDocNo = false;
        public bool UDF = false;
        public bool DetailUDF = false;
        /// <summary>
        /// Has no initializer, yet still starts false by default.
        /// </summary>
        public bool ShowOnlyOutstaning;
    }
}
