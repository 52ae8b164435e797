// Stand-in for DevExpress FormatType: how a FormatInfo applies its format string.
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
