// Stand-in for DevExpress BaseContainerValidateEditorEventArgs: the value an in-place editor is about to post; Valid false with ErrorText rejects it.
namespace DevExpress.XtraEditors.Controls
{
    public class BaseContainerValidateEditorEventArgs : System.EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
            Valid = true;
            ErrorText = "";
        }

        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
}
