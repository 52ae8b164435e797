/*
 * Holds a form option flag that defaults to true, and a serializable set of public fields: a
 * keep-after-save flag, a height and a maximize flag.
 */
using System;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    public class FormStockTransferEditOption
    {
        public bool ShowProceedNewStockTransfer { get; set; } = true;
    }

    [Serializable]
    public class StockTransferKeepAfterSave
    {
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;
    }
}
