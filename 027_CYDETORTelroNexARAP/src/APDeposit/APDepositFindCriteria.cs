/*
 * Bundles three serializable true/false flags, and the empty constructor leaves each one false
 * until it is set.
 */
using System;
using System.Windows.Forms;


namespace CYDETOR.TelroNex.ARAP.APDeposit {
    [Serializable]
    public class APDepositFindCriteria 
    {
        public bool Description;
        public bool DocNo;
        public bool DocDate;

        public APDepositFindCriteria() { 
        }

    }
}
