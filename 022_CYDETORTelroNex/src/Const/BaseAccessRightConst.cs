/*
 * Keeps access-right IDs as public string constants, each value spelled exactly like its field
 * name, so callers pass a named constant to access checks instead of a literal.
 */
namespace CYDETOR.TelroNex.Const
{
	public class BaseAccessRightConst
	{		
		//AccessRight ID
		public const string SYS_BHV_DRILLDOWN = "SYS_BHV_DRILLDOWN";
		public const string SYS_BHV_SELECT_ALL_REPORTS = "SYS_BHV_SELECT_ALL_REPORTS";
		
		public const string SYS_BHV_CUSTOMIZE_GRID_LAYOUT = "SYS_BHV_CUSTOMIZE_GRID_LAYOUT";

		public const string SYS_BHV_EXPORT_GRID_CONTENT = "SYS_BHV_EXPORT_GRID_CONTENT";
		
		public const string SYS_BHV_PRINT_GRID_CONTENT = "SYS_BHV_PRINT_GRID_CONTENT";

		public const string SYS_BHV_DIRECT_DRILLDOWN = "SYS_BHV_DIRECT_DRILLDOWN";

		public const string TOOLS_NET_MONITOR_DELETE = "TOOLS_NET_MONITOR_DELETE";

		/// <summary>
		/// Every report controller's RefreshDesignReport checks this right to show or hide its
		/// report design buttons.
		/// </summary>
		public const string TOOLS_RPT_SHOW = "TOOLS_RPT_SHOW";

		public const string SYS_RCC_AUTO = "SYS_RCC_AUTO";

		public const string NOTIF_INBOX_NEW = "NOTIF_INBOX_NEW";
		public const string NOTIF_MANAGE_EDIT = "NOTIF_MANAGE_EDIT";
		public const string NOTIF_MANAGE_NEW = "NOTIF_MANAGE_NEW";
		public const string NOTIF_MANAGE_DELETE = "NOTIF_MANAGE_DELETE";
	}
}
