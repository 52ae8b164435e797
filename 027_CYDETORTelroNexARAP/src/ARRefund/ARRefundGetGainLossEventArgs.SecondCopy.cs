/*
 * Event arguments that give handlers a gain/loss DataTable and carry back a Cancel flag. The flag
 * starts false, and handlers can set it for the raising code to read.
 */
using System;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
	public class ARRefundGetGainLossEventArgs : EventArgs
	{
		private System.Data.DataTable t;
		private bool bCancel;

		public ARRefundGetGainLossEventArgs(System.Data.DataTable t)
		{
			this.t = t;
		}

		public System.Data.DataTable GainLossData
		{
			get
			{
				return t;
			}
		}

		public bool Cancel
		{
			get
			{
				return bCancel;
			}
			set
			{
				bCancel = value;
			}
		}

	}
}
