// Stand-in for DevExpress FormatType: how a display format string is applied (numbers, dates, custom).
namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }
}
