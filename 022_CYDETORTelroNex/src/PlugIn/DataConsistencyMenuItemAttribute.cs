/*
 * Attribute that describes, on the class it marks, one menu item. It covers the caption, order,
 * group break, an optional parent menu, two access-right strings and whether the item opens as a
 * dialog. The constructors fix the caption and can also set order, group flag and access rights.
 * Every value except the caption has a public setter, so any of them can also be given as a named
 * argument.
 */
using System;

namespace CYDETOR.TelroNex.PlugIn
{
    /// <summary>
    /// Only classes can carry this attribute. Because AllowMultiple is not set, a class can carry
    /// at most one instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DataConsistencyMenuItemAttribute : Attribute
    {
        private string myMenuCaption = "";
        /// <summary>
        /// -1 is the order used when a constructor does not supply one, and ParentMenuOrder uses
        /// the same default.
        /// </summary>
        private int myMenuOrder = -1;
        private bool myBeginNewGroup = false;

        /// <summary>
        /// The only constructor that takes access rights. The shorter constructors leave both as
        /// empty strings unless named arguments set them.
        /// </summary>
        public DataConsistencyMenuItemAttribute(string menuCaption, int menuOrder, bool beginNewGroup, string visibleAccessRight, string openAccessRight)
        {
            myMenuCaption = menuCaption;
            myMenuOrder = menuOrder;
            myBeginNewGroup = beginNewGroup;
            myVisibleAccessRight = visibleAccessRight;
            myOpenAccessRight = openAccessRight;
        }

        public DataConsistencyMenuItemAttribute(string menuCaption)
        {
            myMenuCaption = menuCaption;
        }

        public DataConsistencyMenuItemAttribute(string menuCaption, int menuOrder)
        {
            myMenuCaption = menuCaption;
            myMenuOrder = menuOrder;
        }

        public DataConsistencyMenuItemAttribute(string menuCaption, int menuOrder, bool beginNewGroup)
        {
            myMenuCaption = menuCaption;
            myMenuOrder = menuOrder;
            myBeginNewGroup = beginNewGroup;
        }

        /// <summary>
        /// There is no setter, so the caption is fixed by whichever constructor is used.
        /// </summary>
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

        /// <summary>
        /// No constructor sets the parent values. They stay an empty caption, order -1 and no group
        /// break unless named arguments change them.
        /// </summary>
        private string myParentMenuCaption = "";
        private int myParentMenuOrder = -1;
        private bool myParentBeginNewGroup = false;
        private string myVisibleAccessRight = "";
        private string myOpenAccessRight = "";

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

        public string VisibleAccessRight
        {
            get { return myVisibleAccessRight; }
            set { myVisibleAccessRight = value; }
        }

        public string OpenAccessRight
        {
            get { return myOpenAccessRight; }
            set { myOpenAccessRight = value; }
        }

        /// <summary>
        /// False unless set as a named argument, because no constructor takes this value.
        /// </summary>
        private bool myShowAsDialog = false;

        public bool ShowAsDialog
        {
            get { return myShowAsDialog; }
            set { myShowAsDialog = value; }
        }

    }
}
