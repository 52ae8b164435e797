using System;

namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// What CustomizeTreeListLayout offers on the tree list's menu. Flags: CustomizeLayout adds
    /// the load, save, reset and layout manager items (for users who hold the right);
    /// ColumnWidth only keeps the user's column widths. Default is what the constructor without
    /// an option uses.
    /// </summary>
    [Flags]
    public enum CustomizeTreeListLayoutOption
    {
        None = 0,
        CustomizeLayout = 1,
        ColumnWidth = 2,
        Default = CustomizeLayout
    }
}
