/*
 * Carries a table of gain/loss data to event handlers, which can read it and set Cancel, false by
 * default, for the raising code to check.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public class APCNGetGainLossEventArgs : EventArgs
    {
        DataTable t = null;
        bool bCancel = false;

        public APCNGetGainLossEventArgs(DataTable t)
        {
            this.t = t;
        }

        public DataTable GainLossData
        {
            get { return t; }
        }

        public bool Cancel
        {
            set { this.bCancel = value; }
            get { return this.bCancel; }
        }
    }
}
