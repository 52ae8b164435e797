using System;

namespace CYDETOR.TelroNex.ARAP.Contra
{
	/// <summary>
	/// Carries the contra's gain/loss rows to the ContraGetGainLossEventHandler: GainLossData is the
	/// caller's own table, so handler edits (the gain/loss dates) reach it; Cancel starts false.
	/// </summary>
	public class ContraGetGainLossEventArgs : EventArgs
	{
		private System.Data.DataTable t;
		private bool bCancel;

		public ContraGetGainLossEventArgs(System.Data.DataTable t)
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
