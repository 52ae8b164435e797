// Stand-in for DevExpress submenu appearances: appearance of popup/sub menus.
namespace DevExpress.XtraBars
{
    public class SubMenuAppearance
    {
        private readonly StateAppearances myAppearanceMenu = new StateAppearances();

        public StateAppearances AppearanceMenu { get { return myAppearanceMenu; } }
    }
}
