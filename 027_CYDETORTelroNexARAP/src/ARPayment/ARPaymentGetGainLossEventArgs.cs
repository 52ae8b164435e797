/*
 * Event arguments that hand a gain/loss DataTable to handlers, which may set Cancel to true;
 * Cancel starts false.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
	public class ARPaymentGetGainLossEventArgs : EventArgs
	{
		public ARPaymentGetGainLossEventArgs(DataTable t)
		{
			this.t = t;
		}

		private DataTable t;

		public DataTable GainLossData
		{
			get { return t; }
		}

		private bool bCancel = false;

		public bool Cancel
		{
			get { return bCancel; }
			set { bCancel = value; }
		}
	}
}
