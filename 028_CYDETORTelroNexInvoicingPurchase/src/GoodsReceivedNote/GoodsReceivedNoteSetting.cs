using CYDETOR.Utils;
using System;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// The goods received note entry window's own settings (keep-after-save, footer height,
    /// maximized), saved by PersistenceUtil as "FormGREntry.setting"; serializable so they persist
    /// between sessions.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteSetting
    {
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;
    }
}
