/*
 * Two settings holders: one flag defaulting to true, and a serializable flag defaulting to false.
 */
using System;

namespace CYDETOR.TelroNex.ARAP.ARDeposit {
    public class FormARDepositEditOption {

        public bool ShowProceedNewDeposit { get; set; } = true;
    }

    [Serializable()]
    public class ARDepositKeepAfterSave {
        public bool CheckKeepAfterSave = false;        
    }   
}
