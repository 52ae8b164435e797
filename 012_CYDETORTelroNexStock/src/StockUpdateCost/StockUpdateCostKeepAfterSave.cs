/*
 * Defines a serializable holder for one public boolean field, CheckKeepAfterSave, which defaults
 * to false.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    [Serializable]
    public class StockUpdateCostKeepAfterSave
    {
        public bool CheckKeepAfterSave;
    }
}
