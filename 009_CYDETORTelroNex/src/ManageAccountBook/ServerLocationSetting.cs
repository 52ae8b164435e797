/*
 * Serializable holder for a server name, login credentials and two flags, with CreateDefault
 * starting false.
 */
using System;

namespace CYDETOR.TelroNex.ManageAccountBook
{
    [Serializable]
    public class ServerLocationSetting
    {
        public bool CreateDefault = false;
        public string ServerName;
        public bool UseDefaultAccount;
        public string ServerUserName;
        public string ServerPassword;
    }
}
