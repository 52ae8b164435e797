// Stand-in for DevExpress PopupCloseMode: why a drop-down closed.
namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode
    {
        Normal,
        Cancel,
        Immediate,
        ButtonClick,
        CloseUpKey
    }
}
