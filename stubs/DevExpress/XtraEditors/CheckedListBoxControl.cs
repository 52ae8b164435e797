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

        /// <summary>Raised after an item's check state has changed (the list box's own ItemCheck comes before).</summary>
        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (ItemCheck == null) return;
            DevExpress.XtraEditors.Controls.ItemCheckEventArgs e = new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(ice.Index, ice.NewValue);
            // The new state is set once this returns: tell the listeners after it.
            if (IsHandleCreated) BeginInvoke((MethodInvoker)delegate { ItemCheck(this, e); });
        }
    }
}
