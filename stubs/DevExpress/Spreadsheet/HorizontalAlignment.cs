// Stand-in for DevExpress Spreadsheet HorizontalAlignment: how a cell's text sits across the cell.
namespace DevExpress.Spreadsheet
{
    public enum HorizontalAlignment
    {
        General,
        Left,
        Center,
        Right,
        Fill,
        Justify,
        CenterContinuous,
        Distributed
    }
}
