/*
 * Holds four serializable flags that choose which optional columns or filters to show.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
	[Serializable]
	public class InstantCSGNSetting
	{
		public bool IsShowAllBranch;
		public bool IsShowBatchNo;
        public bool IsShowProjNo;
        public bool IsShowDeptNo;

		public InstantCSGNSetting()
		{
		}
    }
}
