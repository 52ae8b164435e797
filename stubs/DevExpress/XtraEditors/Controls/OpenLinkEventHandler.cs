// Stand-in for DevExpress OpenLinkEventHandler: handler of a hyperlink editor's OpenLink.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}
