/*
 * Holds three serializable boolean flags, each false until set.
 */
using System;

namespace CYDETOR.TelroNex.ARAP.ARDeposit {
    [Serializable]
    public class ARDepositFindCriteria
    {
        public bool Description;
        public bool DocNo;
        public bool DocDate;
    }
}
