// Stand-in for DevExpress OpenLinkEventArgs: a hyperlink editor is about to open EditValue; Handled stops the default Process.Start.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }
}
