// Stand-in for DevExpress ButtonPressedEventHandler: handler of ButtonClick / ButtonPressed.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
