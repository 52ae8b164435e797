/*
 * Bundles an XtraTabControl with ItemCode, UOM, AccNo, BranchCode and PackageDocKey values, all
 * fixed at construction and exposed read-only; only Handled can be changed afterwards.
 */
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    public class UCInquiryReloadEventArgs
    {
        private XtraTabControl myTabControl = null;
        public XtraTabControl TabControl { get { return myTabControl; } }

        private string myItemCode = null;
        public string ItemCode { get { return myItemCode; } }

        private string myUOM = null;
        public string UOM { get { return myUOM; } }

        private string myAccNo = null;
        public string AccNo { get { return myAccNo; } }

        private string myBranchCode = null;
        public string BranchCode { get { return myBranchCode; } }

        /// <summary>
        /// Typed as object, so a key of any kind, including null, is held exactly as passed.
        /// </summary>
        private object myPackageDocKey = null;
        public object PackageDocKey { get { return myPackageDocKey; } }

        private bool myHandled = false;
        public bool Handled { get { return myHandled; } set { myHandled = value; } }

        /// <summary>
        /// Copies each argument into its field without checks, so a null argument comes back as
        /// null from its getter.
        /// </summary>
        public UCInquiryReloadEventArgs(XtraTabControl tabControl, string itemCode, string uom, string accNo, string branchCode, object packageDocKey)
        {
            myTabControl = tabControl;
            myItemCode = itemCode;
            myUOM = uom;
            myAccNo = accNo;
            myBranchCode = branchCode;
            myPackageDocKey = packageDocKey;
        }
    }
}
