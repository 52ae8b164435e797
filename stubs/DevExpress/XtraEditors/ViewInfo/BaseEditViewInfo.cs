// Stand-in for DevExpress BaseEditViewInfo: how an editor (or grid cell) is drawn, here only its error icon.
using System.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public string ErrorIconText { get; set; }
        public bool ShowErrorIcon { get; set; }

        public void CalcViewInfo(Graphics g) { }
    }
}
