/*
 * Holds two serializable boolean options: whether expired batches are included (default false) and
 * whether multiple UOMs are shown (default true).
 */
using System;
using CYDETOR.XtraUtils;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using System.Drawing.Design;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    [Serializable]
    public class InstantItemBatchBalanceByLocationSetting
    {
        public bool IsIncludeExpiredBatch = false;
        public bool ShowMultiUOM = true;
    }
}
