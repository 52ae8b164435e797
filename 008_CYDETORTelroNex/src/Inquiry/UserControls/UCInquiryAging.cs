/*
 * An inquiry panel with one aging tab, which keeps an item code, UOM, account number and branch
 * code and loads the embedded aging control for that account. Initialize must run first, since
 * every load path returns early until it sets the flag. Reload ignores repeated keys and, while
 * the panel is hidden, only stores them; the VisibleChanged handler then performs the load when
 * the panel appears.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using CYDETOR.Data;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    public partial class UCInquiryAging : XtraUserControl
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Stays false until Initialize runs, and blocks all loading until then.
        /// </summary>
        private bool myIsInitialize;

        /// <summary>
        /// Cached keys let Reload skip identical calls. They start null, so a first Initialize with
        /// four null keys loads nothing.
        /// </summary>
        private string myItemCode;
        private string myUOM;
        private string myAccNo;
        private string myBranchCode;


        public UCInquiryAging()
        {
            InitializeComponent();

            myIsInitialize = false;
        }

        public void Initialize(DBSetting dbSetting, string itemCode, string UOM, string accNo, string branchCode)
        {
            myDBSetting = dbSetting;
            myIsInitialize = true;
            Reload(itemCode, UOM, accNo, branchCode);
        }

        public bool IsInitialize { get { return myIsInitialize; } }

        public void Reload(string itemCode, string UOM, string accNo, string branchCode)
        {
            if (!IsInitialize)
            {
                return;
            }
            if (itemCode == myItemCode && UOM == myUOM && accNo == myAccNo && branchCode == myBranchCode)
            {
                return;
            }
            myItemCode = itemCode;
            myUOM = UOM;
            myAccNo = accNo;
            myBranchCode = branchCode;

            // The keys are already stored, so a hidden panel loads them later when it becomes
            // visible.
            if (!this.Visible)
            {
                return;
            }
            tabctrInquiry_SelectedIndexChanged(tabctrInquiry, new TabPageChangedEventArgs(null, null));
        }

        private void tabctrInquiry_SelectedIndexChanged(object sender, TabPageChangedEventArgs e)
        {
            if (!IsInitialize)
            {
                return;
            }
            #region tabAging
            if (tabctrInquiry.SelectedTabPage == tabAging)
            {
                // The child control is set up on first selection and reloaded after that, and only
                // the account number reaches it.
                if (!ucAging1.IsInitialize)
                {
                    ucAging1.Initialize(myDBSetting, myAccNo);
                }
                else
                {
                    ucAging1.Reload(myAccNo);
                }
                sbtnInfo.ToolTip = ucAging1.ToolTipInfo;
            }
            #endregion
        }

        private void sbtnInfo_Click(object sender, EventArgs e)
        {
            // The dialog gets all four keys and is disposed once it closes.
            using (FormInfo form = new FormInfo())
            {
                form.Initialize(myDBSetting, myItemCode, myUOM, myAccNo, myBranchCode);
                form.ShowInTaskbar = false;
                form.ShowDialog(this);
            }
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            // The filter is cleared before reloading. The null arguments are harmless because the
            // handler never reads them.
            ucAging1.SetFilterToBlank();
            tabctrInquiry_SelectedIndexChanged(null, null); 
        }

        private void UCInquiryAging_VisibleChanged(object sender, EventArgs e)
        {
            // Reloads every time the panel is shown, even when the keys have not changed.
            if (IsInitialize && this.Visible)
            {
                tabctrInquiry_SelectedIndexChanged(tabctrInquiry, new TabPageChangedEventArgs(null, null));
            }
        }
    }
}
