// Stand-in for DevExpress Spreadsheet WorksheetView: the sheet's zoom percentage.
namespace DevExpress.Spreadsheet
{
    public class WorksheetView
    {
        public WorksheetView() { Zoom = 100; }

        public int Zoom { get; set; }
    }
}
