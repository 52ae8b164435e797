/*
 * Serializable holder for an accountant's sign-in state: optional session id, id, password, and a
 * sign-in time that defaults to today.
 */
using System;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.MainEntry
{
    [Serializable]
    public class AccountantSetting
    {
        public Int64? SessionId;
        public string AccountantId = "";
        public string Password = "";
        public DateTime SignInTime = DateTime.Today;
    }
}
