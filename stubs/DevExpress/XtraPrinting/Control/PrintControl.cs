// Stand-in for DevExpress PrintControl: the control that shows a PrintingSystem's document inside a form; here the document viewer.
namespace DevExpress.XtraPrinting.Control
{
    public class PrintControl : DevExpress.XtraPrinting.Preview.DocumentViewer
    {
    }
}
