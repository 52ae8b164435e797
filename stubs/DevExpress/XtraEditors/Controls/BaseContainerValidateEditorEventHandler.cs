// Stand-in for DevExpress BaseContainerValidateEditorEventHandler: handler of a view's ValidatingEditor.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}
