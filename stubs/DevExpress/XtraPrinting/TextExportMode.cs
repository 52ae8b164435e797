// Stand-in for DevExpress TextExportMode: export cell values as values or as their display texts.
namespace DevExpress.XtraPrinting
{
    public enum TextExportMode
    {
        Value,
        Text
    }
}
