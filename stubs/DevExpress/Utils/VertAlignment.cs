// Stand-in for DevExpress VertAlignment: vertical text alignment used by TextOptions.
namespace DevExpress.Utils
{
    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }
}
