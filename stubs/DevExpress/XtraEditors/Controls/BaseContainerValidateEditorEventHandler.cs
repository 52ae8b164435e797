// Stand-in for DevExpress BaseContainerValidateEditorEventHandler: handler of ColumnView.ValidatingEditor.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}
