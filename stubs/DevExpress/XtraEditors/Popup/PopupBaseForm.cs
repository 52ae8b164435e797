// Stand-in for DevExpress PopupBaseForm: the window a popup editor drops down. The stand-in never opens one.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupBaseForm : Form
    {
        private object _viewInfo;
    }
}
