// Stand-in for DevExpress PopupLookUpEditForm: a lookup editor's drop-down list window.
namespace DevExpress.XtraEditors.Popup
{
    public class PopupLookUpEditForm : PopupBaseForm
    {
        private LookUpPopupHitTest _pressInfo;

        private void SavePopupParams() { }
    }
}
