/*
 * Hosts a tabbed inquiry panel for an item, an account and a branch, and loads each child view
 * only when its tab is selected. Initialize must run first. It stores the database setting and
 * applies tab visibility from access rights and enabled modules. It then runs the script's
 * OnInitialize hook and calls Reload. Reload records the current keys and, when they changed and
 * the control is visible, calls the tab-change handler. That handler runs the OnReload hook and
 * then initializes or reloads only the child on the selected page. Listeners re-apply visibility
 * later by queuing work onto the UI thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    using Data;
    using CYDETOR.Data;
    using Utils;
    using Controls;
    using Stock.Item;
    using Stock.StockLevel;
    using ARAP;
    using Invoicing;
    using LicenseControl;
    using Controller;
    using Authentication;
    using Scripting;
    using Invoicing.PriceHistory;
    using UDF;

    public partial class UCInquiryCSGN : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Assigned by Initialize and passed to every child control; it is null until then.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Gate flag: Reload and the tab-change handler return at once while it is false, so no
        /// child loads before Initialize has finished its setup.
        /// </summary>
        private bool myIsInitialize;

        /// <summary>
        /// The item code, UOM, account, branch and package key fields hold the values from the last
        /// Reload that got past the equality check, and every child load reads them.
        /// </summary>
        private String myItemCode;

        private String myUOM;

        private String myAccNo;

        private String myBranchCode;

        /// <summary>
        /// Compared with == on object, so this is reference equality: two separately boxed equal
        /// values count as a change and trigger a reload.
        /// </summary>
        private object myPackageDocKey;
        
        /// <summary>
        /// Chooses which set of access-right keys SetAccessRightFeature applies.
        /// </summary>
        private InquiryType myInquiryType;

        /// <summary>
        /// Created in Initialize; its OnInitialize and OnReload methods let a script adjust the
        /// tabs or take over loading.
        /// </summary>
        private ScriptObject myScriptObject;

        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Passes straight through to the replacement child, so handlers attached here are stored
        /// on that child control.
        /// </summary>
        public UCItemReplacement.ItemCodeChanged ItemCodeChangeEventHandle
        {
            get
            {
                return ucItemReplacement1.ItemCodeChangedEventHandle;
            }
            set
            {
                ucItemReplacement1.ItemCodeChangedEventHandle = value;
            }
        }

        /// <summary>
        /// Only builds the designer layout; the flag stays false until Initialize completes.
        /// </summary>
        public UCInquiryCSGN()
        {
            InitializeComponent();

            myIsInitialize = false;
        }

        /// <summary>
        /// Applies the consignment visibility now, then registers this control as a listener so
        /// later module changes re-apply it.
        /// </summary>
        private void InitModuleController()
        {
            this.SetModuleFeature();

            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
        }

        /// <summary>
        /// BeginInvoke queues SetModuleFeature asynchronously on the thread that owns this
        /// control's handle and returns without waiting.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke((MethodInvoker)this.SetModuleFeature);
        }

        /// <summary>
        /// Overwrites any visibility the access-right check gave the consignment page, so whichever
        /// of the two runs last decides.
        /// </summary>
        private void SetModuleFeature()
        {
            this.tabCSGN.PageVisible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.Consignment.Enable;
        }

        private void InvokeAccessRightFeature()
        {
            this.BeginInvoke((MethodInvoker)this.SetAccessRightFeature);
        }

        /// <summary>
        /// BeginUpdate batches the visibility changes into one relayout, and the finally block
        /// ensures EndUpdate runs even if a rights check throws. For the Stock type the aging,
        /// consignment and price-history pages are left as they were.
        /// </summary>
        private void SetAccessRightFeature()
        {
            this.tabctrInquiry.BeginUpdate();

            try
            {
                if (myInquiryType == InquiryType.Sales)
                {
                    this.tabAging.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_AGING");
                    this.tabCSGN.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_CONSIGNMENT");
                    this.tabStockImage.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_ITEM_INFO");
                    this.tabPriceHistory.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_PRICE_HISTORY");
                    this.tabStockBalance.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_STOCK_BALANCE");
                    this.tabAccountNote.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_NOTE");
                    // Needs the right plus no express edition plus either POS off or Stock on; for
                    // example, POS on with Stock off hides the page even when the right is
                    // granted.
                    this.tabPurchasePriceHistory.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_PURCHASE_PRICE_HISTORY") && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has && (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable || ModuleControl.GetOrCreate(myDBSetting).ModuleController.Stock.Enable);
                    this.tabAccountNote.Text = Localization.Localizer.GetString(UCInquiryStringId.DebtorNote);
                }
                else if (myInquiryType == InquiryType.Purchase)
                {
                    this.tabAging.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_AGING");
                    this.tabCSGN.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_CONSIGNMENT");
                    this.tabStockImage.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_ITEM_INFO");
                    this.tabPriceHistory.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_PRICE_HISTORY");
                    this.tabStockBalance.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_STOCK_BALANCE");
                    this.tabAccountNote.PageVisible = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_NOTE");
                    this.tabPurchasePriceHistory.PageVisible = false;
                    this.tabAccountNote.Text = Localization.Localizer.GetString(UCInquiryStringId.CreditorNote);
                }
                else if (myInquiryType == InquiryType.Stock)
                {
                    this.tabStockImage.PageVisible = myUserAuthentication.AccessRight.IsAccessible("STK_IINFO_ITEM_INFO");
                    this.tabStockBalance.PageVisible = myUserAuthentication.AccessRight.IsAccessible("STK_IINFO_STOCK_BALANCE");
                    this.tabAccountNote.PageVisible = false;
                    this.tabPurchasePriceHistory.PageVisible = false;
                }

                // Applied for every inquiry type, outside the type branches.
                this.tabUpToDateCost.PageVisible = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
            }
            finally
            {
                this.tabctrInquiry.EndUpdate();
            }
        }

        /// <summary>
        /// Order matters: state and rights are set first, then module visibility, then the script
        /// hook, and only then the initialized flag and the first Reload.
        /// </summary>
        public void Initialize(DBSetting dbSetting, String itemCode, String UOM, String accNo, String branchCode, bool forConsignment, InquiryType inquiryType)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myInquiryType = inquiryType;

            // Removing and re-inserting at index 0 moves the consignment page first, so the
            // index-0 selection below opens on it; otherwise index 0 is the price-history page,
            // the first page added in the designer.
            if (forConsignment)
            {
                this.tabctrInquiry.BeginUpdate();

                try
                {
                    this.tabctrInquiry.TabPages.Remove(this.tabCSGN);
                    this.tabctrInquiry.TabPages.Insert(0, this.tabCSGN);
                }
                finally
                {
                    this.tabctrInquiry.EndUpdate();
                }
            }
            // Any selection-change event raised here hits the handler while the flag is still
            // false, so nothing loads yet.
            this.tabctrInquiry.SelectedTabPageIndex = 0;
            myScriptObject = ScriptManager.CreateObject(dbSetting, "UCInquiryCSGN");

            // Runs synchronously here; the listener below only queues later re-applications.
            this.SetAccessRightFeature();

            myUserAuthentication.AccessRight.AddListener(InvokeAccessRightFeature, this);

            // Because this runs after SetAccessRightFeature, the module setting replaces the
            // access-right result for the consignment page at start-up.
            this.InitModuleController();
            // These four pages are set only here; the module listener re-applies the consignment
            // page alone.
            this.tabStockLevelByUOM.PageVisible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable;
            this.tabAvailableStockInMultiUOM.PageVisible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable;
            this.tabItemBatchBalance.PageVisible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable;
            this.tabItemBatchBalanceByLocation.PageVisible = ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable;

            // The hook receives the tab control, so a script can alter pages before the first
            // load.
            UCInquiryInitializeEventArgs eventArgs = new UCInquiryInitializeEventArgs(this.tabctrInquiry);
            myScriptObject.RunMethod("OnInitialize", new Type[] { typeof(Object), eventArgs.GetType() }, new object[] { this, eventArgs });

            // Set only after all setup so that the Reload just below is not rejected by its own
            // guard.
            myIsInitialize = true;

            Reload(itemCode, UOM, accNo, branchCode, null);
        }

        public bool IsInitialize
        {
            get { return myIsInitialize; }
        }

        /// <summary>
        /// Rebuilds the UDF pages on every call, then loads data only if a key changed and the
        /// control is visible.
        /// </summary>
        public void Reload(String itemCode, String uom, String accNo, String branchCode, object packageDocKey)
        {
            if (!this.IsInitialize)
            {
                return;
            }
            // Stays -1 unless the UDF page is selected, so the selection is restored only in that
            // case.
            int pageIndex = -1;

            //UDF, Always get the latest lines before loading in tab control.
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // The UDF setup rebuilds the pages, so the selected UDF page index is captured first.
            if (this.tabctrInquiry.SelectedTabPage.Name == "UDF_Page1")
            {
                pageIndex = this.tabctrInquiry.SelectedTabPageIndex;
            }
            // Looks up the item row by a parameterized item code; the UDF utility builds its pages
            // from that table.
            udfUtil.SetupTabControl(tabctrInquiry, "Item", myDBSetting.GetDataTable("Select * From Item Where ItemCode=?", true, itemCode));
            // Restores only an index above 0; a UDF page at index 0 is not re-selected.
            if (pageIndex > 0)
            {
                this.tabctrInquiry.SelectedTabPageIndex = pageIndex;
            }
            // When the last page is the UDF page, walks all controls under the tab control and
            // makes editors read-only.
            if (this.tabctrInquiry.TabPages[tabctrInquiry.TabPages.Count - 1].Name == "UDF_Page1")
            {
                this.DisableControls(this.tabctrInquiry.Controls);
            }

            // An unchanged call ends here after the UDF refresh. On the first call every stored
            // key is null, so a Reload with all arguments null also returns without loading
            // anything.
            if (itemCode == myItemCode && uom == myUOM && accNo == myAccNo && branchCode == myBranchCode && packageDocKey == myPackageDocKey)
            {
                return;
            }

            myItemCode = itemCode;
            myUOM = uom;
            myAccNo = accNo;
            myBranchCode = branchCode;
            myPackageDocKey = packageDocKey;

            // The keys are already stored, so the visibility handler can load them once the
            // control is shown.
            if (!this.Visible)
            {
                return;
            }

            // Sender and event args are ignored by the handler, so this direct call is equivalent
            // to a tab switch.
            tabctrInquiry_SelectedIndexChanged(tabctrInquiry, null);
        }

        

        /// <summary>
        /// Recurses only into tab controls, tab pages, group controls and panel controls; other
        /// containers' children are left as they are.
        /// </summary>
        private void DisableControls(System.Collections.IEnumerable controls)
        {
            foreach (Control control in controls)
            {
                // A MemoEdit is also a BaseEdit, so it gets ReadOnly through both this branch and
                // the MemoEdit branch below.
                if (control is DevExpress.XtraEditors.BaseEdit)
                {
                    ((DevExpress.XtraEditors.BaseEdit)control).Properties.ReadOnly = true;
                }
                // The cast expects the grid's main view to be a GridView.
                if (control is DevExpress.XtraGrid.GridControl)
                {
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)control).MainView).OptionsBehavior.Editable = false;
                }
                if (control is DevExpress.XtraEditors.SimpleButton)
                {
                    ((DevExpress.XtraEditors.SimpleButton)control).Enabled = false;
                }
                // The else-if below means a MemoEdit is never recursed into; only the listed
                // container types are.
                if (control is DevExpress.XtraEditors.MemoEdit)
                {
                    ((DevExpress.XtraEditors.MemoEdit)control).ReadOnly = true;
                }
                else if (control is DevExpress.XtraTab.XtraTabControl || control is DevExpress.XtraTab.XtraTabPage || control is DevExpress.XtraEditors.GroupControl || control is DevExpress.XtraEditors.PanelControl)
                {
                    DisableControls(control.Controls);
                }
            }
        }

        /// <summary>
        /// A script that sets Handled on the reload args skips all built-in loading. Each branch
        /// initializes its child on first use and reloads it afterwards, then shows that child's
        /// tooltip on the info button. A selected page that matches no branch, such as a UDF page,
        /// loads nothing.
        /// </summary>
        private void tabctrInquiry_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (!this.IsInitialize)
            {
                return;
            }

            UCInquiryReloadEventArgs eventArgs = new UCInquiryReloadEventArgs(this.tabctrInquiry, myItemCode, myUOM, myAccNo, myBranchCode, myPackageDocKey);
            myScriptObject.RunMethod("OnReload", new Type[] { typeof(Object), eventArgs.GetType() }, new object[] { this, eventArgs });
            if (eventArgs.Handled)
            {
                return;
            }

            if (this.tabctrInquiry.SelectedTabPage == tabCSGN)
            {
                // The database setting is passed to the consignment child on every load, before
                // either the initialize or the reload call.
                this.uccsgn1.SetDBSetting(myDBSetting);

                if (!this.uccsgn1.IsInitialize)
                {
                    this.uccsgn1.Initialize(myDBSetting, myAccNo, myBranchCode);
                }
                else
                {
                    this.uccsgn1.Reload(myAccNo, myBranchCode);
                }
                this.sbtnInfo.ToolTip = this.uccsgn1.ToolTipInfo;
            }
            else if (this.tabctrInquiry.SelectedTabPage == tabStockBalance)
            {
                tabctrStockBalance_SelectedIndexChanged(tabctrStockBalance, null);
            }
            else if (this.tabctrInquiry.SelectedTabPage == tabPriceHistory)
            {
                if (!this.ucPriceHistory1.IsInitialize)
                {
                    this.ucPriceHistory1.Initialize(myDBSetting, myItemCode, myAccNo, myBranchCode);
                }
                else
                {
                    this.ucPriceHistory1.Reload(myItemCode, myAccNo, myBranchCode, myPackageDocKey);
                }
                // Unlike most branches, an empty tooltip leaves the info button's previous tooltip
                // in place.
                if (this.ucPriceHistory1.ToolTipInfo.Length > 0)
                {
                    this.sbtnInfo.ToolTip = this.ucPriceHistory1.ToolTipInfo;
                }
            }
            else if (this.tabctrInquiry.SelectedTabPage == tabPurchasePriceHistory)
            {
                if (!this.ucPurchasePriceHistory1.IsInitialize)
                {
                    this.ucPurchasePriceHistory1.Initialize(myDBSetting, myItemCode, myBranchCode);
                }
                else
                {
                    // The third argument is always an empty string from this control.
                    this.ucPurchasePriceHistory1.Reload(myItemCode, myBranchCode, "", myPackageDocKey);
                }
                if (this.ucPurchasePriceHistory1.ToolTipInfo.Length > 0)
                {
                    this.sbtnInfo.ToolTip = this.ucPurchasePriceHistory1.ToolTipInfo;
                }
            }
            else if (this.tabctrInquiry.SelectedTabPage == tabAging)
            {
                if (!this.ucAging1.IsInitialize)
                {
                    this.ucAging1.Initialize(myDBSetting, myAccNo);
                }
                else
                {
                    this.ucAging1.Reload(myAccNo);
                }
                this.sbtnInfo.ToolTip = this.ucAging1.ToolTipInfo;
            }
            else if (this.tabctrInquiry.SelectedTabPage == tabStockImage)
            {
                // This page holds two children, and both load before the tooltip is taken from the
                // image control.
                if (!this.ucPricing1.IsInitialize)
                {
                    this.ucPricing1.Initialize(myDBSetting, myItemCode, myUOM, myAccNo);
                }
                else
                {
                    this.ucPricing1.Reload(myItemCode, myUOM, myAccNo);
                }

                if (!this.ucStockImage1.IsInitialize)
                {
                    this.ucStockImage1.Initialize(myDBSetting, myItemCode, myUOM, myAccNo, myInquiryType);
                }
                else
                {
                    this.ucStockImage1.Reload(myItemCode, myUOM, myAccNo);
                }
                this.sbtnInfo.ToolTip = this.ucStockImage1.ToolTipInfo;
            }
            else if (this.tabctrInquiry.SelectedTabPage == this.tabItemReplacement)
            {
                if (!this.ucItemReplacement1.IsInitialize)
                {
                    this.ucItemReplacement1.Initialize(myDBSetting, myItemCode);
                }
                else
                {
                    this.ucItemReplacement1.Reload(myItemCode);
                }
                this.sbtnInfo.ToolTip = this.ucItemReplacement1.ToolTipInfo;
            }
            else if (this.tabctrInquiry.SelectedTabPage == tabUpToDateCost)
            {
                if (!this.ucUtdCost1.IsInitialize)
                {
                    this.ucUtdCost1.Initialize(myDBSetting, myItemCode, myUOM);
                }
                else
                {
                    this.ucUtdCost1.Reload(myItemCode, myUOM);
                }
                this.sbtnInfo.ToolTip = this.ucUtdCost1.ToolTipInfo;
            }
            else if (this.tabctrInquiry.SelectedTabPage == tabAccountNote)
            {
                if (!this.ucArApNote1.IsInitialize)
                {
                    this.ucArApNote1.Initialize(myDBSetting, myAccNo);
                }
                else
                {
                    this.ucArApNote1.Reload(myAccNo);
                }
                this.sbtnInfo.ToolTip = this.ucArApNote1.ToolTipInfo;
            }
        }

        /// <summary>
        /// Same lazy initialize-or-reload pattern for the nested stock-balance pages. The final
        /// else catches the batch-by-location page and any other selection.
        /// </summary>
        private void tabctrStockBalance_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (this.tabctrStockBalance.SelectedTabPage == tabStockLevel)
            {
                if (!this.ucStockLevel1.IsInitialize)
                {
                    this.ucStockLevel1.Initialize(myDBSetting, myItemCode, myUOM);
                }
                else
                {
                    this.ucStockLevel1.Reload(myItemCode, myUOM);
                }

                this.sbtnInfo.ToolTip = this.ucStockLevel1.ToolTipInfo;
            }
            else if (this.tabctrStockBalance.SelectedTabPage == tabAvailableStock)
            {
                if (!this.ucBackOrderDetail1.IsInitialize)
                {
                    this.ucBackOrderDetail1.Initialize(myDBSetting, myItemCode, myUOM);
                }
                else
                {
                    this.ucBackOrderDetail1.Reload(myItemCode, myUOM);
                }

                this.sbtnInfo.ToolTip = this.ucBackOrderDetail1.ToolTipInfo;
            }
            else if (this.tabctrStockBalance.SelectedTabPage == tabStockLevelByUOM)
            {
                if (!this.ucStockLevelByUOM1.IsInitialize)
                {
                    this.ucStockLevelByUOM1.Initialize(myDBSetting, myItemCode);
                }
                else
                {
                    this.ucStockLevelByUOM1.Reload(myItemCode);
                }

                this.sbtnInfo.ToolTip = this.ucStockLevelByUOM1.ToolTipInfo;
            }
            else if (this.tabctrStockBalance.SelectedTabPage == tabAvailableStockInMultiUOM)
            {
                if (!this.ucBackOrderByUOM1.IsInitialize)
                {
                    this.ucBackOrderByUOM1.Initialize(myDBSetting, myItemCode);
                }
                else
                {
                    this.ucBackOrderByUOM1.Reload(myItemCode);
                }

                this.sbtnInfo.ToolTip = this.ucBackOrderByUOM1.ToolTipInfo;
            }
            else if (this.tabctrStockBalance.SelectedTabPage == tabItemBatchBalance)
            {
                if (!this.ucItemBatchBalance1.IsInitialize)
                {
                    this.ucItemBatchBalance1.Initialize(myDBSetting, myItemCode);
                }
                else
                {
                    this.ucItemBatchBalance1.Reload(myItemCode);
                }

                this.sbtnInfo.ToolTip = this.ucItemBatchBalance1.ToolTipInfo;
            }
            else
            {
                if (!this.ucItemBatchBalanceByLocation1.IsInitialize)
                {
                    this.ucItemBatchBalanceByLocation1.Initialize(myDBSetting, myItemCode);
                }
                else
                {
                    this.ucItemBatchBalanceByLocation1.Reload(myItemCode);
                }

                this.sbtnInfo.ToolTip = this.ucItemBatchBalanceByLocation1.ToolTipInfo;
            }

        }

        /// <summary>
        /// The dialog is modal and owned by this control, and the using block disposes it once it
        /// closes.
        /// </summary>
        private void sbtnInfo_Click(object sender, EventArgs e)
        {
            using (FormInfo f = new FormInfo())
            {
                f.Initialize(myDBSetting, myItemCode, myUOM, myAccNo, myBranchCode);
                f.ShowInTaskbar = false;
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Clears filters on thirteen children, leaving out the replacement and
        /// purchase-price-history views. It then re-runs the handler for the selected page with the
        /// stored keys.
        /// </summary>
        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            this.ucAging1.SetFilterToBlank();
            this.ucBackOrderDetail1.SetFilterToBlank();
            this.uccsgn1.SetFilterToBlank();
            this.ucPriceHistory1.SetFilterToBlank();
            this.ucPricing1.SetFilterToBlank();
            this.ucStockImage1.SetFilterToBlank();
            this.ucStockLevel1.SetFilterToBlank();
            this.ucStockLevelByUOM1.SetFilterToBlank();
            this.ucBackOrderByUOM1.SetFilterToBlank();
            this.ucItemBatchBalance1.SetFilterToBlank();
            this.ucItemBatchBalanceByLocation1.SetFilterToBlank();
            this.ucUtdCost1.SetFilterToBlank();
            this.ucArApNote1.SetFilterToBlank();

            tabctrInquiry_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Pairs with the visibility check in Reload: keys stored while hidden are loaded here once
        /// the control becomes visible.
        /// </summary>
        private void UCInquiryCSGN_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                tabctrInquiry_SelectedIndexChanged(tabctrInquiry, null);
            }
        }
    }
}
