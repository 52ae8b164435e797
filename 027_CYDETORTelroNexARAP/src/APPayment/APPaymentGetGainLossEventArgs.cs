using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APPayment {
    /// <summary>
    /// Event args for passing the Gain/Loss data
    /// </summary>
    public class APPaymentGetGainLossEventArgs : EventArgs {
        private DataTable t;
        private bool bCancel = false;

        /// <summary>
        /// Event arg for passing the Gain/Loss data
        /// </summary>
        /// <param name="t">DataTable for gain/loss</param>
        public APPaymentGetGainLossEventArgs(DataTable t) {
            // The table is kept by reference, so listeners' edits reach the raiser.
            this.t = t;
        }

        /// <summary>
        /// Get the Gain/Loss Data Table
        /// </summary>
        public DataTable GainLossData {
            get { return t; }
        }

        /// <summary>
        /// Cancel the event
        /// </summary>
        public bool Cancel {
            get { return bCancel; }
            set { bCancel = value; }
        }

    }
}
