/*
 * Display options for account inquiry, kept as public fields with defaults; marked serializable so
 * instances can be persisted.
 */
using System;

namespace CYDETOR.TelroNex.GL.AccountInquiry
{
    [Serializable]
    public class AccountInquirySetting
    {
        public bool ShowTransactionDesc = false;
        public bool AddProfitToRetainedEarning = false;

        public bool ShowDEAccDesc = true;
        public bool ShowRefNo2 = true;
    }
}
