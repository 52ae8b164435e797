/*
 * Carries a gain/loss DataTable to event handlers. The table is fixed at construction and
 * read-only. Handlers may set Cancel, which starts false.
 */
using System.Data;
namespace CYDETOR.TelroNex.ARAP.APRefund
{
	public class APRefundGetGainLossEventArgs : System.EventArgs
	{
		public APRefundGetGainLossEventArgs(DataTable t)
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
