// Stand-in for DevExpress LookAndFeelStyle: the painting style a look-and-feel selects.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        Skin
    }
}
