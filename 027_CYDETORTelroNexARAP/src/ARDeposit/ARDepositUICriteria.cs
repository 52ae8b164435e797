using System;

namespace CYDETOR.TelroNex.ARAP.ARDeposit {
    /// <summary>
    /// Represents the UI user selected criteria settings
    /// </summary>
    [Serializable]
    public class ARDepositUICriteria {
        /// <summary>
        /// Serialized by field name, so renaming these breaks previously saved settings.
        /// </summary>
        public bool Description;
        public bool DocNo;
        public bool DocDate;
    }
}
