// Stand-in for DevExpress LookUpPopupHitType: the parts of a lookup drop-down.
namespace DevExpress.XtraEditors.Popup
{
    public enum LookUpPopupHitType
    {
        None,
        Header,
        Row
    }
}
