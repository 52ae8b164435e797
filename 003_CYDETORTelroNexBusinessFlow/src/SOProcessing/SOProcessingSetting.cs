/*
 * A serializable settings object holding two boolean flags, one off and one on by default.
 */
using System;
namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
	
	[Serializable]
	public class SOProcessingSetting
	{
		public bool ShowNotEnoughBalance = false;
		public bool ShowOutstanding = true;

	}
}
