using System;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    /// <summary>
    /// Carries gain/loss data to handlers. A handler can set Cancel to stop the operation.
    /// </summary>
    public class ARCNGetGainLossEventArgs : EventArgs
    {
        /// <summary>
        /// To store GainLoss data.
        /// </summary>
        private System.Data.DataTable t;

        private bool bCancel;

        /// <summary>
        /// Construct a new <see cref="ARCNGetGainLossEventArgs"/> instance.
        /// </summary>
        /// <param name="t">The <see cref="System.Data.DataTable"/> instance to store data.</param>
        public ARCNGetGainLossEventArgs(System.Data.DataTable t)
        {
            // The table is stored as given, so handlers read and change the caller's table.
            this.t = t;
        }

        /// <summary>
        /// Return the data in table.
        /// </summary>
        public System.Data.DataTable GainLossData
        {
            get
            {
                return this.t;
            }
        }

	    /// <summary>
	    /// Indicates whether to cancel the GetGainLoss event.
	    /// </summary>
        public bool Cancel
        {
            get { return bCancel; }
            set { bCancel = value; }
        }
    }
}
