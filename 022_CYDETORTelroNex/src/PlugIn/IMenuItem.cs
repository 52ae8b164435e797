/*
 * Contract a plug-in implements to add one menu entry: caption, order and group break for the item
 * and its parent menu, access rights for showing and opening it, an icon, and a click handler.
 */
using System.ServiceModel;
using System.Drawing;

using CYDETOR.Data;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.PlugIn
{
    public interface IMenuItem
    {
        string MenuCaption
        {
            get;
        }

        int MenuOrder
        {
            get;
        }

        bool BeginNewGroup
        {
            get;
        }

        string ParentMenuCaption
        {
            get;
        }

        int ParentMenuOrder
        {
            get;
        }

        bool ParentBeginNewGroup
        {
            get;
        }

        string VisibleAccessRight
        {
            get;
        }

        string OpenAccessRight
        {
            get;
        }

        Image Icon
        {
            get;
        }

        /// <summary>
        /// Runs on click with a thread form launcher and the current database setting.
        /// </summary>
        void MenuItemClick(ISimpleThreadFormLauncher threadFormLauncher, DBSetting dbSetting);
    }
}
