// Stand-in for DevExpress GroupControl: a captioned container (a PanelControl showing its Text as a header).
namespace DevExpress.XtraEditors
{
    public class GroupControl : PanelControl
    {
    }
}
