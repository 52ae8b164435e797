// Stand-in for DevExpress HorzAlignment: horizontal text alignment used by TextOptions.
namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }
}
