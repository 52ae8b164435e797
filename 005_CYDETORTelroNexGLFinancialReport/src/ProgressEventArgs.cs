/*
 * Carries a progress count and its upper bound to event handlers, plus a Cancel flag that handlers
 * may set and the raiser can read back afterwards.
 */
using System;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    public class ProgressEventArgs : EventArgs
    {
        private int myValue;
        private int myMaximum;
        /// <summary>
        /// Starts false because the constructor never sets it.
        /// </summary>
        private bool myCancel;

        public ProgressEventArgs(int value, int maximum)
		{
            myValue = value;
            myMaximum = maximum;
		}

        public int Value { get { return myValue; } }
        public int Maximum { get { return myMaximum; } }
        public bool Cancel { get { return myCancel; } set { myCancel = value; } }
    }
}
