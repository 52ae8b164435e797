/*
 * Serializable login-screen preferences: server-name grouping, skin choice, default user, the last
 * server and database used, a top row index, and whether accountant login is enabled.
 */
using System;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.MainEntry
{
    [Serializable]
    public class LoginSetting
    {
        public bool GroupByServerName = false;
        public String SkinName = "Money Twins";
        public bool EnableFormSkin = true;
        public string LoginUserID = "ADMIN";

        public String LastServerName = "";
        public String LastDatabaseName = "";
        public int TopRowIndex = 0;

        public bool EnableAccountantLogin = false;
    }
}
