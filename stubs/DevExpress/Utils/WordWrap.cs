// Stand-in for DevExpress WordWrap: whether appearance text wraps.
namespace DevExpress.Utils
{
    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }
}
