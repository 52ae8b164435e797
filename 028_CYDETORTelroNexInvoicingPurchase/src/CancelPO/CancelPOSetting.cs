using System;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// Per-user window settings of the cancel purchase order entry (saved and read back by the
    /// entry's SaveLocalSetting/LoadLocalSetting); serializable so they can be stored.
    /// </summary>
    [Serializable]
    public class CancelPOSetting
    {
        public bool CheckKeepAfterSave = false;
        public int InstantInfoHeight = 0;
        public bool MaximizeWindow = false;
    }
}
