/*
 * Serializable holder of two boolean options, defaulting to excluding expired batches and showing
 * multiple UOM.
 */
#region Using

using System;

#endregion

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    [Serializable]
    public class InstantItemBatchBalanceSetting
    {
        public bool IsIncludeExpiredBatch = false;
        public bool ShowMultiUOM = true;
    }
}
