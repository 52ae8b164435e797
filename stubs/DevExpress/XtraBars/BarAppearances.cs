// Stand-in for DevExpress bar appearances: shared appearances of bars, main menus and submenus.
namespace DevExpress.XtraBars
{
    public class BarAppearances
    {
        private readonly StateAppearances myBarAppearance = new StateAppearances();
        private readonly StateAppearances myMainMenuAppearance = new StateAppearances();
        private readonly SubMenuAppearance mySubMenu = new SubMenuAppearance();

        public StateAppearances BarAppearance { get { return myBarAppearance; } }
        public StateAppearances MainMenuAppearance { get { return myMainMenuAppearance; } }
        public SubMenuAppearance SubMenu { get { return mySubMenu; } }
    }
}
