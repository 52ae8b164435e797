using System.Windows.Forms;

namespace CYDETOR.TelroNex.Inquiry
{
    /// <summary>
    /// A window that shows inquiry data and owns the documents opened from it. Written from its
    /// caller in PR processing: when the processing's owner is such a window, the generated
    /// document opens as a dialog over it (AppControl.ShowReadOnlyDialog) instead of in a window
    /// of its own thread.
    /// </summary>
    public class FormInquiryOwner : DevExpress.XtraEditors.XtraForm
    {
        public FormInquiryOwner()
        {
        }
    }
}
