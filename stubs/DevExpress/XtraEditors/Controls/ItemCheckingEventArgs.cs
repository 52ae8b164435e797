// Stand-in for DevExpress ItemCheckingEventArgs: the argument type of a checked list box's item-checking handler.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class ItemCheckingEventArgs : EventArgs
    {
    }
}
