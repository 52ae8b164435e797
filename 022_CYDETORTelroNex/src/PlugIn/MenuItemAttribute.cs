using System;

namespace CYDETOR.TelroNex.PlugIn
{
    /// <summary>
    /// Marks a plug-in class as a menu item of the plug-in's menu, as IMenuItem does for a class
    /// that implements it: PlugInManager reads the caption, order and group, and puts the item
    /// under the sub menu ParentMenuCaption when that is given. DataConsistencyMenuItemAttribute
    /// does the same for the data consistency menu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MenuItemAttribute : Attribute
    {
        private string myMenuCaption = "";
        private int myMenuOrder = -1;
        private bool myBeginNewGroup = false;
        private string myParentMenuCaption = "";
        private int myParentMenuOrder = -1;
        private bool myParentBeginNewGroup = false;

        public MenuItemAttribute(string menuCaption)
        {
            myMenuCaption = menuCaption;
        }

        public MenuItemAttribute(string menuCaption, int menuOrder)
        {
            myMenuCaption = menuCaption;
            myMenuOrder = menuOrder;
        }

        public MenuItemAttribute(string menuCaption, int menuOrder, bool beginNewGroup)
        {
            myMenuCaption = menuCaption;
            myMenuOrder = menuOrder;
            myBeginNewGroup = beginNewGroup;
        }

        public string MenuCaption
        {
            get { return myMenuCaption; }
        }

        public int MenuOrder
        {
            get { return myMenuOrder; }
            set { myMenuOrder = value; }
        }

        public bool BeginNewGroup
        {
            get { return myBeginNewGroup; }
            set { myBeginNewGroup = value; }
        }

        public string ParentMenuCaption
        {
            get { return myParentMenuCaption; }
            set { myParentMenuCaption = value; }
        }

        public int ParentMenuOrder
        {
            get { return myParentMenuOrder; }
            set { myParentMenuOrder = value; }
        }

        public bool ParentBeginNewGroup
        {
            get { return myParentBeginNewGroup; }
            set { myParentBeginNewGroup = value; }
        }

        /// <summary>
        /// The rights to show and to open the item, as IMenuItem's; empty needs none.
        /// </summary>
        public string VisibleAccessRight { get; set; } = "";

        public string OpenAccessRight { get; set; } = "";

        /// <summary>
        /// The main window opens the item's form as a dialog instead of a window of its own.
        /// </summary>
        public bool ShowAsDialog { get; set; }
    }
}
