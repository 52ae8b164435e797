// Stand-in for DevExpress ChartControl: the control hosting a chart; widgets fill it from their data on the UI thread (charts are not drawn).
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control
    {
    }
}
