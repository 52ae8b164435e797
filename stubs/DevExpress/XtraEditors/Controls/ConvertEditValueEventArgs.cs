// Stand-in for DevExpress ConvertEditValueEventArgs: a value being formatted for display or parsed back; Handled keeps the handler's Value.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }
}
