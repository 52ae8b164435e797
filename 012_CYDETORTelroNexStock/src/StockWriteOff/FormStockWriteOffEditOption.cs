/*
 * Holds the write-off edit window's options: one flag that defaults to true, and a serializable
 * set of keep-after-save values.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    public class FormStockWriteOffEditOption
    {
        public bool ShowProceedNewStockWriteOff { get; set; } = true;
    }

    [Serializable]
    public class StockWriteOffKeepAfterSave
    {
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;
    }
}
