/*
 * Modal dialog that loads a DocumentItemTransactionFormHelper's Criteria into filter selectors,
 * check boxes and a cancelled-document combo, and lets the caller read the user's choices back
 * through its public properties. The constructor fills every control from Criteria and then
 * applies module licensing, which can hide the location panel and the sales and purchase tabs and
 * clear their values. Each document-type check box enables or disables its own selector, both at
 * load and whenever it changes. The form writes nothing back to Criteria itself. After ShowDialog
 * returns OK, the caller reads the selector and bool properties, since the OK button only sets
 * DialogResult.
 */
namespace CYDETOR.TelroNex.Stock.DocumentItemTransaction
{
    using Application = TelroNex.Application;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using Localization;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public partial class FormAdvOptions : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings kept so InitUserControls can hand them to each selector and
        /// SetModuleFeature can look up the module controller for the same database.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Source of every initial value. Criteria is read here during construction only, and is
        /// never assigned back by this class.
        /// </summary>
        private DocumentItemTransactionFormHelper myFormHelper;

        /// <summary>
        /// Returns the combo's selected entry, which is one of the items added from
        /// Localizer.GetEnumStrings in InitUserControls, not a CancelledDocumentOption value, so a
        /// caller must map it back itself.
        /// </summary>
        public object IsPrintCancelled
        {
            get { return cbCancelledOption.SelectedItem; }
        }

        /// <summary>
        /// The selector properties return the live controls rather than copies, so a caller can
        /// read or change their filters after the dialog closes.
        /// </summary>
        public CYDETOR.TelroNex.FilterUI.UCItemSelector ItemSelector
        {
            get
            {
                return this.ucItemSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ItemGroupSelector
        {
            get
            {
                return this.ucItemGroupSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ItemTypeSelector
        {
            get
            {
                return this.ucItemTypeSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCLocationSelector LocationSelector
        {
            get
            {
                return this.ucLocationSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCDeliveryOrderSelector DeliveryOrderSelector
        {
            get
            {
                return this.ucDeliveryOrderSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCInvoiceSelector InvoiceSelector
        {
            get
            {
                return this.ucInvoiceSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCCashSaleSelector CashSaleSelector
        {
            get
            {
                return this.ucCashSaleSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector CreditNoteSelector
        {
            get
            {
                return this.ucCreditNoteSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector DebitNoteSelector
        {
            get
            {
                return this.ucDebitNoteSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCDeliveryReturnSelector DeliveryReturnSelector
        {
            get
            {
                return this.ucDeliveryReturnSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCGoodsReceiveSelector GoodsReceiveSelector
        {
            get
            {
                return this.ucGoodsReceiveSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCPurchaseInvoiceSelector PurchaseInvoiceSelector
        {
            get
            {
                return this.ucPurchaseInvoiceSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCCashPurchaseSelector CashPurchaseSelector
        {
            get
            {
                return this.ucCashPurchaseSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCPurchaseReturnSelector PurchaseReturnSelector
        {
            get
            {
                return this.ucPurchaseReturnSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCGoodsReturnSelector GoodsReturnSelector
        {
            get
            {
                return this.ucGoodsReturnSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCStockAdjustmentSelector StockAdjustmentSelector
        {
            get
            {
                return this.ucStockAdjustmentSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCStockIssueSelector StockIssueSelector
        {
            get
            {
                return this.ucStockIssueSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCStockReceiveSelector StockReceiveSelector
        {
            get
            {
                return this.ucStockReceiveSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCStockTransferSelector StockTransferSelector
        {
            get
            {
                return this.ucStockTransferSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCStockUOMConversionSelector StockUOMConversionSelector
        {
            get
            {
                return this.ucStockUOMConversionSelector1;
            }
        }

        public CYDETOR.TelroNex.FilterUI.UCStockWriteOffSelector StockWriteOffSelector
        {
            get
            {
                return this.ucStockWriteOffSelector1;
            }
        }

        /// <summary>
        /// The bool properties read the check boxes at call time, so they reflect any clearing done
        /// by SetModuleFeature, e.g. DeliveryOrder is false whenever the sales module is off.
        /// </summary>
        public bool DeliveryOrder
        {
            get
            {
                return this.chkDO.Checked;
            }
        }

        public bool Invoice
        {
            get
            {
                return this.chkIV.Checked;
            }
        }

        public bool CashSale
        {
            get
            {
                return this.chkCS.Checked;
            }
        }

        public bool CreditNote
        {
            get
            {
                return this.chkCN.Checked;
            }
        }

        public bool DebitNote
        {
            get
            {
                return this.chkDN.Checked;
            }
        }
        public bool DeliveryReturn
        {
            get
            {
                return this.chkDR.Checked;
            }
        }

        /// <summary>
        /// Reads chkGR, which InitUserControls fills from Criteria.GoodsReceivedNote, so the names
        /// differ between this property and the criteria.
        /// </summary>
        public bool GoodsReceived
        {
            get
            {
                return this.chkGR.Checked;
            }
        }

        public bool PurchaseInvoice
        {
            get
            {
                return this.chkPI.Checked;
            }
        }

        public bool CashPurchase
        {
            get
            {
                return this.chkCP.Checked;
            }
        }

        public bool PurchaseReturn
        {
            get
            {
                return this.chkPR.Checked;
            }
        }

        /// <summary>
        /// Reads chkGT, which holds goods returns and is separate from chkPR for purchase returns.
        /// </summary>
        public bool GoodsReturn
        {
            get
            {
                return this.chkGT.Checked;
            }
        }

        public bool StockAdjustment
        {
            get
            {
                return this.chkAdjustment.Checked;
            }
        }

        public bool StockIssue
        {
            get
            {
                return this.chkIssue.Checked;
            }
        }

        public bool StockReceive
        {
            get
            {
                return this.chkReceive.Checked;
            }
        }

        public bool StockTransfer
        {
            get
            {
                return this.chkTransfer.Checked;
            }
        }

        public bool StockUOMConversion
        {
            get
            {
                return this.chkUOMConversion.Checked;
            }
        }

        public bool StockWriteOff
        {
            get
            {
                return this.chkWriteOff.Checked;
            }
        }

        /// <summary>
        /// The call order matters: controls must exist before settings are applied, and
        /// SetModuleFeature must run after InitUserControls. Otherwise the check boxes restored
        /// from Criteria would re-check document types of a disabled module.
        /// </summary>
        public FormAdvOptions(DBSetting dbSetting, DocumentItemTransactionFormHelper formHelper)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            this.myDBSetting = dbSetting;
            this.myFormHelper = formHelper;
            this.InitializeSettings(formHelper);
            this.InitUserControls();
            this.SetModuleFeature();
            // Registers for module changes so SetModuleFeature can run again if licensing changes
            // while the dialog is open.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);
        }

        /// <summary>
        /// Pushes each Criteria filter into its matching selector. The parameter shadows the field
        /// of the same name, and only the parameter is used here. Because it is public, a caller
        /// can call it again to reload the selectors from another helper.
        /// </summary>
        public void InitializeSettings(DocumentItemTransactionFormHelper myFormHelper)
        {
            this.ucItemSelector1.ApplyFilter(myFormHelper.Criteria.ItemFilter);
            this.ucItemGroupSelector1.ApplyFilter(myFormHelper.Criteria.ItemGroupFilter);
            this.ucItemTypeSelector1.ApplyFilter(myFormHelper.Criteria.ItemTypeFilter);
            this.ucLocationSelector1.ApplyFilter(myFormHelper.Criteria.LocationFilter);
            this.ucDeliveryOrderSelector1.ApplyFilter(myFormHelper.Criteria.DeliveryOrderNoFilter);
            this.ucInvoiceSelector1.ApplyFilter(myFormHelper.Criteria.InvoiceNoFilter);
            this.ucCashSaleSelector1.ApplyFilter(myFormHelper.Criteria.CashSaleNoFilter);
            this.ucCreditNoteSelector1.ApplyFilter(myFormHelper.Criteria.CreditNoteNoFilter);
            this.ucDebitNoteSelector1.ApplyFilter(myFormHelper.Criteria.DebitNoteNoFilter);
            this.ucDeliveryReturnSelector1.ApplyFilter(myFormHelper.Criteria.DeliveryReturnNoFilter);
            // The goods-received selector uses GoodsReceivedNoteNoFilter, and the adjustment,
            // issue, receive, transfer, UOM conversion and write-off selectors below use filters
            // without a Stock prefix.
            this.ucGoodsReceiveSelector1.ApplyFilter(myFormHelper.Criteria.GoodsReceivedNoteNoFilter);
            this.ucPurchaseInvoiceSelector1.ApplyFilter(myFormHelper.Criteria.PurchaseInvoiceNoFilter);
            this.ucCashPurchaseSelector1.ApplyFilter(myFormHelper.Criteria.CashPurchaseNoFilter);
            this.ucPurchaseReturnSelector1.ApplyFilter(myFormHelper.Criteria.PurchaseReturnNoFilter);
            this.ucGoodsReturnSelector1.ApplyFilter(myFormHelper.Criteria.GoodsReturnNoFilter);
            this.ucStockAdjustmentSelector1.ApplyFilter(myFormHelper.Criteria.AdjustmentNoFilter);
            this.ucStockIssueSelector1.ApplyFilter(myFormHelper.Criteria.IssueNoFilter);
            this.ucStockReceiveSelector1.ApplyFilter(myFormHelper.Criteria.ReceiveNoFilter);
            this.ucStockTransferSelector1.ApplyFilter(myFormHelper.Criteria.TransferNoFilter);
            this.ucStockUOMConversionSelector1.ApplyFilter(myFormHelper.Criteria.UOMConversionNoFilter);
            this.ucStockWriteOffSelector1.ApplyFilter(myFormHelper.Criteria.WriteOffNoFilter);
        }

        /// <summary>
        /// Binds each selector to the database and its Criteria filter, restores the check boxes,
        /// syncs selector enablement and fills the cancelled-document combo.
        /// </summary>
        private void InitUserControls()
        {
            this.ucItemSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemFilter);
            this.ucItemGroupSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemGroupFilter);
            this.ucItemTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemTypeFilter);
            this.ucLocationSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.LocationFilter);
            this.ucDeliveryOrderSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.DeliveryOrderNoFilter);
            this.ucInvoiceSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.InvoiceNoFilter);
            this.ucCashSaleSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CashSaleNoFilter);
            this.ucCreditNoteSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditNoteNoFilter);
            this.ucDebitNoteSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.DebitNoteNoFilter);
            this.ucDeliveryReturnSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.DeliveryReturnNoFilter);
            this.ucGoodsReceiveSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.GoodsReceivedNoteNoFilter);
            this.ucPurchaseInvoiceSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.PurchaseInvoiceNoFilter);
            this.ucCashPurchaseSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CashPurchaseNoFilter);
            this.ucPurchaseReturnSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.PurchaseReturnNoFilter);
            this.ucGoodsReturnSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.GoodsReturnNoFilter);
            this.ucStockAdjustmentSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.AdjustmentNoFilter);
            this.ucStockIssueSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.IssueNoFilter);
            this.ucStockReceiveSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ReceiveNoFilter);
            this.ucStockTransferSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.TransferNoFilter);
            this.ucStockUOMConversionSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.UOMConversionNoFilter);
            this.ucStockWriteOffSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.WriteOffNoFilter);

            // Assigning Checked raises CheckedChanged, because the handlers are wired in
            // InitializeComponent. That event fires only when the value actually changes, so a box
            // that stays unchecked would not update its selector on its own.
            chkDO.Checked = myFormHelper.Criteria.DeliveryOrder;
            chkIV.Checked = myFormHelper.Criteria.Invoice;
            chkCS.Checked = myFormHelper.Criteria.CashSale;
            chkCN.Checked = myFormHelper.Criteria.CreditNote;
            chkDN.Checked = myFormHelper.Criteria.DebitNote;
            chkDR.Checked = myFormHelper.Criteria.DeliveryReturn;
            chkGR.Checked = myFormHelper.Criteria.GoodsReceivedNote;
            chkPI.Checked = myFormHelper.Criteria.PurchaseInvoice;
            chkCP.Checked = myFormHelper.Criteria.CashPurchase;
            chkPR.Checked = myFormHelper.Criteria.PurchaseReturn;
            chkGT.Checked = myFormHelper.Criteria.GoodsReturn;
            chkAdjustment.Checked = myFormHelper.Criteria.StockAdjustment;
            chkIssue.Checked = myFormHelper.Criteria.StockIssue;
            chkReceive.Checked = myFormHelper.Criteria.StockReceive;
            chkTransfer.Checked = myFormHelper.Criteria.StockTransfer;
            chkUOMConversion.Checked = myFormHelper.Criteria.StockUOMConversion;
            chkWriteOff.Checked = myFormHelper.Criteria.StockWriteOff;

            // Sets enablement explicitly so that every selector matches its box even when no
            // CheckedChanged event fired in the step above.
            ucDeliveryOrderSelector1.Enabled = chkDO.Checked;
            ucInvoiceSelector1.Enabled = chkIV.Checked;
            ucCashSaleSelector1.Enabled = chkCS.Checked;
            ucCreditNoteSelector1.Enabled = chkCN.Checked;
            ucDebitNoteSelector1.Enabled = chkDN.Checked;
            ucDeliveryReturnSelector1.Enabled = chkDR.Checked;
            ucGoodsReceiveSelector1.Enabled = chkGR.Checked;
            ucPurchaseInvoiceSelector1.Enabled = chkPI.Checked;
            ucCashPurchaseSelector1.Enabled = chkCP.Checked;
            ucPurchaseReturnSelector1.Enabled = chkPR.Checked;
            ucGoodsReturnSelector1.Enabled = chkGT.Checked;
            ucStockAdjustmentSelector1.Enabled = chkAdjustment.Checked;
            ucStockIssueSelector1.Enabled = chkIssue.Checked;
            ucStockReceiveSelector1.Enabled = chkReceive.Checked;
            ucStockTransferSelector1.Enabled = chkTransfer.Checked;
            ucStockUOMConversionSelector1.Enabled = chkUOMConversion.Checked;
            ucStockWriteOffSelector1.Enabled = chkWriteOff.Checked;

            // Items are added in the order GetEnumStrings returns them, and the next line selects
            // by casting the enum to int. This works only while the enum's values run 0, 1, 2 and
            // so on in that order: a value of 1 selects the second entry.
            this.cbCancelledOption.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            this.cbCancelledOption.SelectedIndex = (int)myFormHelper.Criteria.IsPrintCancelled;
        }

        /// <summary>
        /// The listener may be called off the UI thread, so the work is posted to the form's thread
        /// with BeginInvoke and runs later, not during this call.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }


        /// <summary>
        /// Shows or hides parts of the dialog according to module licensing. It runs at
        /// construction and after each module change. A disabled module also has its values
        /// cleared, so hidden controls cannot still restrict the result.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // When multi-location stock is off, the location panel is hidden and its filter is
            // reset, so the caller's LocationSelector carries no leftover location restriction.
            if (!moduleController.MultiLocationStock.Enable)
            {
                panelLocation1.Visible = false;
                ucLocationSelector1.Filter.Reset();
            }
            else
            {
                // Re-enabling the module only shows the panel again. The location filter reset
                // earlier is not restored.
                panelLocation1.Visible = true;
            }

            // TabPages[1] is xtraTabPage2, the sales tab, based on the AddRange order in
            // InitializeComponent. Reordering the tabs in the designer would make this hide the
            // wrong page.
            if (!moduleController.Sales.Enable)
            {
                ((DevExpress.XtraTab.XtraTabPage)xtraTabControl1.TabPages[1]).PageVisible = false;
                // Unchecking raises CheckedChanged, which disables each matching selector, and the
                // Reset calls below clear what the selectors held.
                chkDO.Checked = false;
                chkIV.Checked = false;
                chkCS.Checked = false;
                chkCN.Checked = false;
                chkDN.Checked = false;
                chkDR.Checked = false;

                ucDeliveryOrderSelector1.Reset();
                ucInvoiceSelector1.Reset();
                ucCashSaleSelector1.Reset();
                ucCreditNoteSelector1.Reset();
                ucDebitNoteSelector1.Reset();
                ucDeliveryReturnSelector1.Reset();
            }
            else
            {
                ((DevExpress.XtraTab.XtraTabPage)xtraTabControl1.TabPages[1]).PageVisible = true;
            }

            // TabPages[2] is xtraTabPage3, the purchase tab. The stock tab and the general first
            // tab have no module check here, so they always stay visible.
            if (!moduleController.Purchase.Enable)
            {
                ((DevExpress.XtraTab.XtraTabPage)xtraTabControl1.TabPages[2]).PageVisible = false;
                // The same clearing as for sales. If the module is later enabled, the page
                // reappears but these boxes stay unchecked.
                chkGR.Checked = false;
                chkPI.Checked = false;
                chkCP.Checked = false;
                chkPR.Checked = false;
                chkGT.Checked = false;

                ucGoodsReceiveSelector1.Reset();
                ucPurchaseInvoiceSelector1.Reset();
                ucCashPurchaseSelector1.Reset();
                ucPurchaseReturnSelector1.Reset();
                ucGoodsReturnSelector1.Reset();
            }
            else
            {
                ((DevExpress.XtraTab.XtraTabPage)xtraTabControl1.TabPages[2]).PageVisible = true;
            }

        }

        /// <summary>
        /// The button's DialogResult is Cancel and it is also the form's CancelButton, so
        /// ShowDialog returns Cancel whether the user clicks it or presses Escape.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each handler below keeps one selector enabled only while its document type is checked.
        /// These handlers also run when SetModuleFeature or InitUserControls change Checked in
        /// code.
        /// </summary>
        private void chkDO_CheckedChanged(object sender, EventArgs e)
        {
            ucDeliveryOrderSelector1.Enabled = chkDO.Checked;
        }

        private void chkIV_CheckedChanged(object sender, EventArgs e)
        {
            ucInvoiceSelector1.Enabled = chkIV.Checked;
        }

        private void chkCS_CheckedChanged(object sender, EventArgs e)
        {
            ucCashSaleSelector1.Enabled = chkCS.Checked;
        }

        private void chkCN_CheckedChanged(object sender, EventArgs e)
        {
            ucCreditNoteSelector1.Enabled = chkCN.Checked;
        }

        private void chkDN_CheckedChanged(object sender, EventArgs e)
        {
            ucDebitNoteSelector1.Enabled = chkDN.Checked;
        }

        /// <summary>
        /// Pairs chkDR with the delivery-return selector on the sales tab.
        /// </summary>
        private void chkDR_CheckedChanged(object sender, EventArgs e)
        {
            ucDeliveryReturnSelector1.Enabled = chkDR.Checked;
        }

        private void chkGR_CheckedChanged(object sender, EventArgs e)
        {
            ucGoodsReceiveSelector1.Enabled = chkGR.Checked;
        }

        private void chkPI_CheckedChanged(object sender, EventArgs e)
        {
            ucPurchaseInvoiceSelector1.Enabled = chkPI.Checked;
        }

        private void chkCP_CheckedChanged(object sender, EventArgs e)
        {
            ucCashPurchaseSelector1.Enabled = chkCP.Checked;
        }

        private void chkPR_CheckedChanged(object sender, EventArgs e)
        {
            ucPurchaseReturnSelector1.Enabled = chkPR.Checked;
        }

        /// <summary>
        /// Pairs chkGT with the goods-return selector, which is distinct from the purchase-return
        /// pair handled by chkPR_CheckedChanged.
        /// </summary>
        private void chkGT_CheckedChanged(object sender, EventArgs e)
        {
            ucGoodsReturnSelector1.Enabled = chkGT.Checked;
        }

        /// <summary>
        /// The stock-tab handlers from here on are never cleared by SetModuleFeature, so these
        /// boxes and selectors keep whatever Criteria supplied.
        /// </summary>
        private void chkAdjustment_CheckedChanged(object sender, EventArgs e)
        {
            ucStockAdjustmentSelector1.Enabled = chkAdjustment.Checked;
        }

        private void chkIssue_CheckedChanged(object sender, EventArgs e)
        {
            ucStockIssueSelector1.Enabled = chkIssue.Checked;
        }

        private void chkReceive_CheckedChanged(object sender, EventArgs e)
        {
            ucStockReceiveSelector1.Enabled = chkReceive.Checked;
        }

        private void chkTransfer_CheckedChanged(object sender, EventArgs e)
        {
            ucStockTransferSelector1.Enabled = chkTransfer.Checked;
        }

        private void chkUOMConversion_CheckedChanged(object sender, EventArgs e)
        {
            ucStockUOMConversionSelector1.Enabled = chkUOMConversion.Checked;
        }

        /// <summary>
        /// The write-off pair completes the stock tab. Every check box in the designer has one
        /// matching handler in this class.
        /// </summary>
        private void chkWriteOff_CheckedChanged(object sender, EventArgs e)
        {
            ucStockWriteOffSelector1.Enabled = chkWriteOff.Checked;
        }
    }
}
