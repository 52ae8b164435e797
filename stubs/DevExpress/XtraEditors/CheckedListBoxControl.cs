// Stand-in for DevExpress CheckedListBoxControl: a list with check boxes (System.Windows.Forms.CheckedListBox).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : CheckedListBox
    {
        public CheckedListBoxControl()
        {
            CheckOnClick = true;
        }
    }
}
