/*
 * Holds one public CheckKeepAfterSave flag in a serializable class; like any bool field, it starts
 * false until it is set.
 */
using System;
namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    [Serializable]
    public class StockUOMConversionKeepAfterSave
    {
        public bool CheckKeepAfterSave;
    }
}
