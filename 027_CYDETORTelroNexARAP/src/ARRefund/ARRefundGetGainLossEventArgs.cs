/*
 * Event arguments that pair a gain/loss DataTable with a Cancel flag that starts false. The table
 * is set once in the constructor and exposed read-only.
 */
using CYDETOR.TelroNex.XtraUtils;
using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund {
    public class ARRefundGetGainLossEventArgs : EventArgs {
        #region Private Members
        private DataTable t;
        private Boolean bCancel = false;
        #endregion

        #region Constructors
        public ARRefundGetGainLossEventArgs(DataTable t) {
            this.t = t;
        }
        #endregion

        #region Public Functions and Properties
        /// <summary>
        /// Returns the same table reference the constructor received, so row edits a handler makes
        /// are seen by the code that raised the event.
        /// </summary>
        public DataTable GainLossData { get { return t; } }
        public Boolean Cancel { get { return bCancel; } set { bCancel = value; } }
        #endregion
    }
}
