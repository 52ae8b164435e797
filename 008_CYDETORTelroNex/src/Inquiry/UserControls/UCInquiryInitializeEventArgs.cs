/*
 * Holds the XtraTabControl passed in at construction and exposes it read-only, so a receiver can
 * reach that tab control.
 */
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    public class UCInquiryInitializeEventArgs
    {
        private XtraTabControl myTabControl = null;
        public XtraTabControl TabControl { get { return myTabControl; } }

        public UCInquiryInitializeEventArgs(XtraTabControl tabControl)
        {
            myTabControl = tabControl;
        }

    }
}
