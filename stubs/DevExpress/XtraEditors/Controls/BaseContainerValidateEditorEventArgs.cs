// Stand-in for DevExpress BaseContainerValidateEditorEventArgs: the value being posted from a view's editor;
// a handler may change Value, or set Valid = false (with ErrorText) to keep it out of the row.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
            Valid = true;
        }

        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
}
