// Stand-in for DevExpress InvalidValueExceptionEventHandler: handler of an editor's InvalidValue event.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}
