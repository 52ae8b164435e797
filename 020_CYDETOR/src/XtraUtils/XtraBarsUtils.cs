/*
 * Maps a boolean to bar item visibility: true shows the item always, false never.
 */
using DevExpress.XtraBars;

namespace CYDETOR.XtraUtils
{
	public static class XtraBarsUtils
	{
		public static BarItemVisibility ToBarItemVisibility(this bool show)
		{
			if (show)
				return BarItemVisibility.Always;
			else
				return BarItemVisibility.Never;
		}
	}
}
