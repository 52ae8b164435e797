// Stand-in for DevExpress Spreadsheet BorderLineStyle: the line drawn on a cell border.
namespace DevExpress.Spreadsheet
{
    public enum BorderLineStyle
    {
        None,
        Thin,
        Medium,
        Dashed,
        Dotted,
        Thick,
        Double,
        Hair
    }
}
