// Stand-in for DevExpress LookUpPopupHitType: the part of a lookup drop-down under a point.
namespace DevExpress.XtraEditors.Popup
{
    public enum LookUpPopupHitType
    {
        None,
        Column,
        Header,
        Row,
        CloseButton,
        SizeGrip
    }
}
