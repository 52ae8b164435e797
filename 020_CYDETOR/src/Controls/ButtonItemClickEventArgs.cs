/*
 * Carries the ButtonItem that a dropdown menu entry stands for, so ItemClick handlers know which
 * entry was chosen.
 */
using System;

namespace CYDETOR.Controls
{
    public class ButtonItemClickEventArgs : EventArgs
    {
        private ButtonItem myItem;

        public ButtonItemClickEventArgs(ButtonItem item)
        {
            myItem = item;
        }

        public ButtonItem Item
        {
            get { return myItem; }
        }
    }
}
