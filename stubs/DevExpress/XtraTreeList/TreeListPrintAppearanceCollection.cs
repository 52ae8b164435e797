// Stand-in for DevExpress TreeListPrintAppearanceCollection: appearance settings a TreeList prints with (held, not painted).
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Each print appearance is its own AppearanceObject, fixed at construction.
    /// </summary>
    public class TreeListPrintAppearanceCollection
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }
}
