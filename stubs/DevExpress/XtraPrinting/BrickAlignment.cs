// Stand-in for DevExpress BrickAlignment: alignment of page header/footer text.
namespace DevExpress.XtraPrinting
{
    public enum BrickAlignment
    {
        None,
        Near,
        Center,
        Far
    }
}
