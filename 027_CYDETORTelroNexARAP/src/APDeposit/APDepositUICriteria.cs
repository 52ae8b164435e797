/*
 * Serializable holder of three public boolean flags: Description, DocNo and DocDate.
 */
using System;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    [Serializable]
    public class APDepositUICriteria
    {
        public bool Description;
        public bool DocNo;
        public bool DocDate;
    }
}
