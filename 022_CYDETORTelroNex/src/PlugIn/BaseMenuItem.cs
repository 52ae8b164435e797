/*
 * Describes one plug-in menu item for IMenuItem. The constructor fixes the caption, order, group
 * break and two access-right strings once. Parent-menu details and an icon can only be set by a
 * subclass, through SetParentMenu and SetIcon. Every value is exposed through a read-only
 * property, and MenuItemClick does nothing unless a subclass overrides it.
 */
namespace CYDETOR.TelroNex.PlugIn
{
    public class BaseMenuItem : IMenuItem
    {
        private string myMenuCaption = "";
        private int myMenuOrder;
        private bool myBeginNewGroup;
        private string myVisibleAccessRight = "";
        private string myOpenAccessRight = "";

        public BaseMenuItem(string menuCaption, int menuOrder, bool beginNewGroup,
            string visibleAccessRight, string openAccessRight)
        {
            myMenuCaption = menuCaption;
            myMenuOrder = menuOrder;
            myBeginNewGroup = beginNewGroup;
            myVisibleAccessRight = visibleAccessRight;
            myOpenAccessRight = openAccessRight;
        }

        /// <summary>
        /// Parent values keep these defaults (empty caption, order 0, no group break) until a
        /// subclass calls SetParentMenu.
        /// </summary>
        private string myParentMenuCaption = "";
        private int myParentMenuOrder;
        private bool myParentMenuBeginNewGroup = false;

        /// <summary>
        /// Sets all three parent values in one call so caption, order and group flag always come
        /// from the same call. A later call replaces all three.
        /// </summary>
        protected void SetParentMenu(string caption, int order, bool beginNewGroup)
        {
            myParentMenuCaption = caption;
            myParentMenuOrder = order;
            myParentMenuBeginNewGroup = beginNewGroup;
        }

        /// <summary>
        /// Stays null until a subclass calls SetIcon, so Icon can return null.
        /// </summary>
        private System.Drawing.Image myIcon;

        protected void SetIcon(System.Drawing.Image value)
        {
            myIcon = value;
        }

        public string MenuCaption
        {
            get { return myMenuCaption; }
        }

        public int MenuOrder
        {
            get { return myMenuOrder; }
        }

        public bool BeginNewGroup
        {
            get { return myBeginNewGroup; }
        }

        public string ParentMenuCaption
        {
            get { return myParentMenuCaption; }
        }

        public int ParentMenuOrder
        {
            get { return myParentMenuOrder; }
        }

        public bool ParentBeginNewGroup
        {
            get { return myParentMenuBeginNewGroup; }
        }

        public string VisibleAccessRight
        {
            get { return myVisibleAccessRight; }
        }

        public string OpenAccessRight
        {
            get { return myOpenAccessRight; }
        }

        public System.Drawing.Image Icon
        {
            get { return myIcon; }
        }

        /// <summary>
        /// The body is empty, so clicking an item of this base type has no effect until a subclass
        /// overrides this method.
        /// </summary>
        public virtual void MenuItemClick(CYDETOR.Application.ISimpleThreadFormLauncher threadFormLauncher, CYDETOR.Data.DBSetting dbSetting)
        {
        }
    }
}
