/*
 * Bundles six public Boolean flags, each false until a caller sets it, in a serializable class
 * with no methods.
 */
#region Using Directives

using System;

#endregion

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    [Serializable]
    public class StockAssemblyFindCriteria
    {
        public Boolean Description = false;
        public Boolean DocNo = false;
        public Boolean DocDate = false;
        public Boolean RefDocNo = false;
        public Boolean UDF = false;
        public Boolean DetailUDF = false;
    }
}
