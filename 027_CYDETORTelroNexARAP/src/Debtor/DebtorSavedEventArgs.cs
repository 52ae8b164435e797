/*
 * Carries the database setting and the code of a saved debtor to event handlers; both values are
 * set once in the constructor and exposed read-only.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public class DebtorSavedEventArgs : EventArgs
    {
        private DBSetting myDBSetting;
        private string myDebtorCode;

        public DebtorSavedEventArgs(DBSetting dbSetting, string debtorCode)
        {
            myDBSetting = dbSetting;
            myDebtorCode = debtorCode;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
        public string DebtorCode { get { return myDebtorCode; } }
    }
}
