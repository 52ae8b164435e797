// Stand-in for DevExpress SearchMode: how a lookup editor finds a row while the user types.
namespace DevExpress.XtraEditors.Controls
{
    public enum SearchMode
    {
        OnlyInPopup,
        AutoComplete,
        AutoFilter,
        AutoSuggest
    }
}
