/*
 * Serializable options object with two public flags: ShowMultiUOM starts true and
 * IsIncludeExpiredBatch starts false.
 */
namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    using System;

    [Serializable]
    public class InstantItemBatchBalanceByLocationSetting
    {
        public bool IsIncludeExpiredBatch;
        public bool ShowMultiUOM = true;
    }
}
