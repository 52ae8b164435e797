// Stand-in for DevExpress BarShortcut: the key combination of a bar item; it converts to the
// Windows Forms Shortcut that BarItem.ItemShortcut holds.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }

        public static implicit operator Shortcut(BarShortcut shortcut)
        {
            return shortcut == null ? Shortcut.None : (Shortcut)shortcut.Key;
        }
    }
}
