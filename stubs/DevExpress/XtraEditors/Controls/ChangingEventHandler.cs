// Stand-in for DevExpress ChangingEventHandler: handler of EditValueChanging.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}
