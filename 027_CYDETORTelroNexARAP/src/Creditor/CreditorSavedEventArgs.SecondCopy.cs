/*
 * Carries the database setting and creditor code of a just-saved creditor to event handlers; both
 * values are set once in the constructor and are only read back afterwards.
 */
using System;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor {
    public class CreditorSavedEventArgs : EventArgs {
        private DBSetting myDBSetting;
        private string myCreditorCode;

        public CreditorSavedEventArgs(DBSetting dbSetting, string creditorCode) {
            myDBSetting = dbSetting;
            myCreditorCode = creditorCode;

        }

        public DBSetting DBSetting { get { return myDBSetting; } }
        public string CreditorCode { get { return myCreditorCode; } }
    }
}
