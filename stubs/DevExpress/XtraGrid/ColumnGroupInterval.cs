// Stand-in for DevExpress ColumnGroupInterval: how rows are grouped by a column (by value, by date parts, by first letter, by display text).
namespace DevExpress.XtraGrid
{
    public enum ColumnGroupInterval
    {
        Default,
        Value,
        Date,
        DateMonth,
        DateYear,
        DateRange,
        Alphabetical,
        DisplayText
    }
}
