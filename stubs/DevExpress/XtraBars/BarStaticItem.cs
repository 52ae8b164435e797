// Stand-in for DevExpress BarStaticItem: a bar item that only shows its caption.
namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        public System.Drawing.StringAlignment TextAlignment { get; set; }
    }
}
