// Stand-in for DevExpress NavigatorButton: one button (append, edit, remove...) of a data navigator.
namespace DevExpress.XtraEditors
{
    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }
}
