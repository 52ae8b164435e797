// Stand-in for DevExpress BarStaticItem: a bar item that shows text and does nothing when clicked.
namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        public System.Drawing.StringAlignment TextAlignment { get; set; }
    }
}
