/*
 * Prepares and runs a data export from a form whose selector controls each pick the records of one
 * document or master type. At start-up each selector is bound to the database setting and its own
 * filter field, and its Enabled state follows its check box. AR and AP document selectors are
 * instead shown or hidden by a radio group. The "all" check box ticks whole export groups only
 * where user rights and enabled modules allow it. The export button asks for a target file,
 * gathers XML document inputs into fields shared with the list-building methods, and writes them
 * through XMLConverter. For the TelroNex creator the result is then zipped, possibly encrypted,
 * and each outcome is reported to the user and to the activity log.
 */
namespace CYDETOR.TelroNex.ImportExport.SSP
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.ImportExport.Xml;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    public partial class XtraFormExportData : XtraForm
    {
        /// <summary>
        /// Binds every selector to myDBSetting and the filter field paired with it, then sets each
        /// selector's Enabled or Visible state from the current state of its check box or radio
        /// group. Nothing here checks rights or modules, so it only mirrors whatever state the
        /// check boxes and radios already hold when it runs.
        /// </summary>
        private void InitializeUserControls()
        {
            // The transaction-side debtor and creditor selectors use sFilterDebtor and
            // sFilterCreditor. The master-data selectors for the same entities use separate
            // filters further down, so a choice in one does not change the other.
            this.ucDebtorSelector1.Initialize(this.myDBSetting, this.sFilterDebtor);
            this.ucCreditorSelector1.Initialize(this.myDBSetting, this.sFilterCreditor);
            this.ucDebtorSelector1.Enabled = this.chkedtDebtor.Checked;
            this.ucCreditorSelector1.Enabled = this.chkedtCreditor.Checked;
            this.ucCashBookSelector1.Initialize(this.myDBSetting, this.sFilterGLCashBook);
            this.ucJournalEntrySelector1.Initialize(this.myDBSetting, this.sFilterGLJournalEntry);
            this.ucarInvoiceSelector1.Initialize(this.myDBSetting, this.sFilterArInvoice);
            this.ucarPaymentSelector1.Initialize(this.myDBSetting, this.sFilterArPayment);
            this.ucardnSelector1.Initialize(this.myDBSetting, this.sFilterArDN);
            this.ucarcnSelector1.Initialize(this.myDBSetting, this.sFilterArCN);
            this.ucarRefundSelector1.Initialize(this.myDBSetting, this.sFilterArRefund);
            this.ucarDepositSelector1.Initialize(this.myDBSetting, this.sFilterArDeposit);
            this.ucarapContraSelector1.Initialize(this.myDBSetting, this.sFilterArApContra);
            this.ucapInvoiceSelector1.Initialize(this.myDBSetting, this.sFilterApInvoice);
            this.ucapPaymentSelector1.Initialize(this.myDBSetting, this.sFilterApPayment);
            this.ucapdnSelector1.Initialize(this.myDBSetting, this.sFilterApDN);
            this.ucapcnSelector1.Initialize(this.myDBSetting, this.sFilterApCN);
            this.ucapRefundSelector1.Initialize(this.myDBSetting, this.sFilterApRefund);
            this.ucapDepositSelector1.Initialize(this.myDBSetting, this.sFilterApDeposit);
            // Source-document selectors used under the AR and AP tabs. Each one has its own filter
            // field, even for the same document type: sales invoice under AR invoice and sales
            // invoice under AR payment keep separate selections.
            this.ucInvoiceSelectorARInv.Initialize(this.myDBSetting, this.sFilterSalesInvoiceArInv);
            this.ucInvoiceSelectorARPay.Initialize(this.myDBSetting, this.sFilterSalesInvoiceArPay);
            this.ucCashSaleSelectorARInv.Initialize(this.myDBSetting, this.sFilterCashSaleArInv);
            this.ucCashSaleSelectorARPay.Initialize(this.myDBSetting, this.sFilterCashSaleArPay);
            this.ucDebitNoteSelectorARDN.Initialize(this.myDBSetting, this.sFilterDebitNoteArDn);
            this.ucCreditNoteSelectorARCN.Initialize(this.myDBSetting, this.sFilterCreditNoteArCN);
            this.ucPurchaseInvoiceSelectorAPInv.Initialize(this.myDBSetting, this.sFilterPurchaseInvoiceAPInv);
            this.ucCashPurchaseSelectorAPInv.Initialize(this.myDBSetting, this.sFilterCashPurchaseAPInv);
            this.ucPurchaseInvoiceSelectorAPPay.Initialize(this.myDBSetting, this.sFilterPurchaseInvoiceAPPay);
            this.ucCashPurchaseSelectorAPPay.Initialize(this.myDBSetting, this.sFilterCashPurchaseAPPay);
            this.ucPurchaseReturnSelectorAPCN.Initialize(this.myDBSetting, this.sFilterPurchaseReturnAPCN);
            // Stock group: all ten stock selectors are initialized first, then all ten get their
            // Enabled state from the matching check box.
            this.ucStockAdjustmentSelector1.Initialize(this.myDBSetting, this.sFilterStockAdjustment);
            this.ucStockIssueSelector1.Initialize(this.myDBSetting, this.sFilterStockIssue);
            this.ucStockReceiveSelector1.Initialize(this.myDBSetting, this.sFilterStockReceive);
            this.ucStockWriteOffSelector1.Initialize(this.myDBSetting, this.sFilterStockWriteOff);
            this.ucUpdateStockCostSelector1.Initialize(this.myDBSetting, this.sFilterStockUpdateCost);
            this.ucStockTransferSelector1.Initialize(this.myDBSetting, this.sFilterStockTransfer);
            this.ucStockUOMConversionSelector1.Initialize(this.myDBSetting, this.sFilterStockUOMConversion);
            this.ucbomOptionalSelector1.Initialize(this.myDBSetting, this.sFilterStockBOMOptional);
            this.ucStockAssemblyOrderSelector1.Initialize(this.myDBSetting, this.sFilterStockAssemblyOrder);
            this.ucStockAssemblySelector1.Initialize(this.myDBSetting, this.sFilterStockAssembly);
            this.ucStockAdjustmentSelector1.Enabled = this.chkedtStockAdjustment.Checked;
            this.ucStockIssueSelector1.Enabled = this.chkedtStockIssue.Checked;
            this.ucStockReceiveSelector1.Enabled = this.chkedtStockReceive.Checked;
            this.ucStockWriteOffSelector1.Enabled = this.chkedtStockWriteOff.Checked;
            this.ucUpdateStockCostSelector1.Enabled = this.chkedtStockUpdateCost.Checked;
            this.ucStockTransferSelector1.Enabled = this.chkedtStockTransfer.Checked;
            this.ucStockUOMConversionSelector1.Enabled = this.chkedtStockUOMConversion.Checked;
            this.ucbomOptionalSelector1.Enabled = this.chkedtStockBOMOptional.Checked;
            this.ucStockAssemblyOrderSelector1.Enabled = this.chkedtStockAssemblyOrder.Checked;
            this.ucStockAssemblySelector1.Enabled = this.chkedtStockAssembly.Checked;
            // Sales group, with the same pattern: initialize each selector, then copy the check
            // box state into Enabled.
            this.ucQuotationSelector1.Initialize(this.myDBSetting, this.sFilterSalesQuotation);
            this.ucSalesOrderSelector1.Initialize(this.myDBSetting, this.sFilterSalesOrder);
            this.ucDeliveryOrderSelector1.Initialize(this.myDBSetting, this.sFilterDeliveryOrder);
            this.ucInvoiceSelector1.Initialize(this.myDBSetting, this.sFilterInvoice);
            this.ucCashSaleSelector1.Initialize(this.myDBSetting, this.sFilterCashSale);
            this.ucCreditNoteSelector1.Initialize(this.myDBSetting, this.sFilterCreditNote);
            this.ucDebitNoteSelector1.Initialize(this.myDBSetting, this.sFilterDebitNote);
            this.ucCancelSOSelector1.Initialize(this.myDBSetting, this.sFilterCancelSalesOrder);
            this.ucDeliveryReturnSelector1.Initialize(this.myDBSetting, this.sFilterDeliveryReturn);
            this.ucBonusPointRedemptionSelector1.Initialize(this.myDBSetting, this.sFilterBonusPointRedemption);
            this.ucConsignmentSelector1.Initialize(this.myDBSetting, this.sFilterConsignment);
            this.ucQuotationSelector1.Enabled = this.chkedtSalesQuotation.Checked;
            this.ucSalesOrderSelector1.Enabled = this.chkedtSalesOrder.Checked;
            this.ucDeliveryOrderSelector1.Enabled = this.chkedtDeliveryOrder.Checked;
            this.ucInvoiceSelector1.Enabled = this.chkedtInvoice.Checked;
            this.ucCashSaleSelector1.Enabled = this.chkedtCashSale.Checked;
            this.ucCreditNoteSelector1.Enabled = this.chkedtCreditNote.Checked;
            this.ucDebitNoteSelector1.Enabled = this.chkedtDebitNote.Checked;
            this.ucCancelSOSelector1.Enabled = this.chkedtCancelSalesOrder.Checked;
            this.ucDeliveryReturnSelector1.Enabled = this.chkedtDeliveryReturn.Checked;
            this.ucBonusPointRedemptionSelector1.Enabled = this.chkedtBonusPointRedemption.Checked;
            this.ucConsignmentSelector1.Enabled = this.chkedtCsgn.Checked;
            // Purchase group, with the same pattern. The goods received selector follows
            // chkedtPurchaseGoodReceivedNote.
            this.ucRequestQuotationSelector1.Initialize(this.myDBSetting, this.sFilterRequestQuotation);
            this.ucPurchaseOrderSelector1.Initialize(this.myDBSetting, this.sFilterPurchaseOrder);
            this.ucGoodsReceiveSelector1.Initialize(this.myDBSetting, this.sFilterGoodReceived);
            this.ucPurchaseInvoiceSelector1.Initialize(this.myDBSetting, this.sFilterPurchaseInvoice);
            this.ucCashPurchaseSelector1.Initialize(this.myDBSetting, this.sFilterCashPurchase);
            this.ucPurchaseReturnSelector1.Initialize(this.myDBSetting, this.sFilterPurchaseReturn);
            this.ucCancelPOSelector1.Initialize(this.myDBSetting, this.sFilterCancelPurchaseOrder);
            this.ucGoodsReturnSelector1.Initialize(this.myDBSetting, this.sFilterGoodReturn);
            this.ucSupplierConsignmentSelector1.Initialize(this.myDBSetting, this.sFilterSupplierConsignment);
            this.ucRequestQuotationSelector1.Enabled = this.chkedtRequestQuotation.Checked;
            this.ucPurchaseOrderSelector1.Enabled = this.chkedtPurchaseOrder.Checked;
            this.ucGoodsReceiveSelector1.Enabled = this.chkedtPurchaseGoodReceivedNote.Checked;
            this.ucPurchaseInvoiceSelector1.Enabled = this.chkedtPurchaseInvoice.Checked;
            this.ucCashPurchaseSelector1.Enabled = this.chkedtCashPurchase.Checked;
            this.ucPurchaseReturnSelector1.Enabled = this.chkedtPurchaseReturn.Checked;
            this.ucCancelPOSelector1.Enabled = this.chkedtCancelPurchaseOrder.Checked;
            this.ucGoodsReturnSelector1.Enabled = this.chkedtGoodReturn.Checked;
            this.ucSupplierConsignmentSelector1.Enabled = this.chkedtSupplierCsgn.Checked;
            // Master-data selectors are only initialized here. Their Enabled states are set from
            // the chkedtMas check boxes near the end of the method.
            this.ucAllAccountSelector1.Initialize(this.myDBSetting, this.sFilterAccount);
            this.ucAreaSelector1.Initialize(this.myDBSetting, this.sFilterArea);
            this.uccnTypeSelector1.Initialize(this.myDBSetting, this.sFilterCNType);
            // ucCreditorSelectorMaster and ucDebtorSelectorMaster are separate from the
            // transaction-side debtor and creditor selectors initialized at the top. Each pair is
            // bound to its own filter field.
            this.ucCreditorSelectorMaster.Initialize(this.myDBSetting, this.sFilterMasterCreditor);
            this.ucCreditorTypeSelector1.Initialize(this.myDBSetting, this.sFilterCreditorType);
            this.ucCurrencySelector1.Initialize(this.myDBSetting, this.sFilterCurrency);
            this.ucDebtorSelectorMaster.Initialize(this.myDBSetting, this.sFilterMasterDebtor);
            this.ucDebtorTypeSelector1.Initialize(this.myDBSetting, this.sFilterDebtorType);
            this.ucDepartmentSelector1.Initialize(this.myDBSetting, this.sFilterDepartment);
            this.ucDisplayTermSelector1.Initialize(this.myDBSetting, this.sFilterDisplayTerm);
            this.ucdnTypeSelector1.Initialize(this.myDBSetting, this.sFilterDNType);
            this.ucItemSelector1.Initialize(this.myDBSetting, this.sFilterItem);
            this.ucItemGroupSelector1.Initialize(this.myDBSetting, this.sFilterItemGroup);
            this.ucItemPackageSelector1.Initialize(this.myDBSetting, this.sFilterItemPackage);
            this.ucItemTypeSelector1.Initialize(this.myDBSetting, this.sFilterItemType);
            this.ucJournalTypeSelector1.Initialize(this.myDBSetting, this.sFilterJournalType);
            this.ucLocationSelector1.Initialize(this.myDBSetting, this.sFilterLocation);
            this.ucPaymentMethodSelector1.Initialize(this.myDBSetting, this.sFilterPaymentMethod);
            this.ucPostingAccountGroupSelector1.Initialize(this.myDBSetting, this.sFilterPostingAccountGroup);
            this.ucPriceCategorySelector1.Initialize(this.myDBSetting, this.sFilterPriceCategory);
            this.ucProjectSelector1.Initialize(this.myDBSetting, this.sFilterProject);
            this.ucPurchaseAgentSelector1.Initialize(this.myDBSetting, this.sFilterPurchaseAgent);
            this.ucSalesAgentSelector1.Initialize(this.myDBSetting, this.sFilterSalesAgent);
            this.ucShippingMethodSelector1.Initialize(this.myDBSetting, this.sFilterShippingMethod);
            this.ucTaxTypeSelector1.Initialize(this.myDBSetting, this.sFilterTaxType);
            this.ucWithholdingTaxSelector1.Initialize(this.myDBSetting, this.sFilterWithholdingTax);
            this.ucUserSelector1.Initialize(this.myDBSetting, this.sFilterUser);
            this.ucMemberSelector1.Initialize(this.myDBSetting, this.sFilterMember);
            this.ucMemberTypeSelector1.Initialize(this.myDBSetting, this.sFilterMemberType);
            // POS selectors are initialized only when the POS tables are installed. Their Enabled
            // states are still assigned from their check boxes at the end of the method in either
            // case.
            if (this.myIsPosTableInstalled)
            {
                this.ucPosUserSelector1.Initialize(this.myDBSetting, this.sFilterPosUser);
                this.ucTerminalSelector1.Initialize(this.myDBSetting, this.sFilterPosTerminal);
                this.ucPosCreditCardSelector1.Initialize(this.myDBSetting, this.sFilterPosCreditCard);
                this.ucPosPromoterSelector1.Initialize(this.myDBSetting, this.sFilterPosPromoter);
                this.ucPosDocNoSelector1.Initialize(this.myDBSetting, this.sFilterPosSalesTrans);
                this.ucPosPromotionSelector1.Initialize(this.myDBSetting, this.sFilterPosPromotion);
                this.ucPosDebitCardSelector1.Initialize(this.myDBSetting, this.sFilterPosDebitCard);
                this.ucPosVoucherSelector1.Initialize(this.myDBSetting, this.sFilterPosVoucher);
                this.ucPosAutoPromptSelector1.Initialize(this.myDBSetting, this.sFilterPosAutoPrompt);
                this.ucFastSelectionMenuSelector1.Initialize(this.myDBSetting, this.sFilterFastSelectionMenu);
            }
            // GL cash book and journal entry selectors follow their check boxes directly and have
            // no source-document alternative.
            this.ucCashBookSelector1.Enabled = this.chkedtGLCashBook.Checked;
            this.ucJournalEntrySelector1.Enabled = this.chkedtGLJournalEntry.Checked;
            // For each AR and AP document type that has a radio group, both the direct selector
            // and the source-document panel are hidden first, then one is shown. Index 0 shows the
            // direct selector and index 1 shows the panel. Any other index, such as -1 with
            // nothing chosen, leaves both hidden.
            this.ucarInvoiceSelector1.Visible = false;
            this.panARInvoiceSourceDoc.Visible = false;
            if (this.rdARInvoice.SelectedIndex == 0)
            {
                this.ucarInvoiceSelector1.Visible = true;
            }
            else if (this.rdARInvoice.SelectedIndex == 1)
            {
                this.panARInvoiceSourceDoc.Visible = true;
            }
            // The selectors inside the source-document panel get their Enabled state whichever
            // radio option is chosen. A panel that is hidden now already holds the matching state
            // if it is shown later.
            this.ucInvoiceSelectorARInv.Enabled = this.chkedtARInvSalesInvoice.Checked;
            this.ucCashSaleSelectorARInv.Enabled = this.chkedtARInvCashSale.Checked;
            // AR payment follows the same hide-then-show pattern, with its own panel and its own
            // pair of source selectors.
            this.ucarPaymentSelector1.Visible = false;
            this.panARPaymentSourceDoc.Visible = false;
            if (this.rdARPayment.SelectedIndex == 0)
            {
                this.ucarPaymentSelector1.Visible = true;
            }
            else if (this.rdARPayment.SelectedIndex == 1)
            {
                this.panARPaymentSourceDoc.Visible = true;
            }
            this.ucInvoiceSelectorARPay.Enabled = this.chkedtARPaySalesInvoice.Checked;
            this.ucCashSaleSelectorARPay.Enabled = this.chkedtARPayCashSale.Checked;
            this.ucardnSelector1.Visible = false;
            this.panARDNSourceCode.Visible = false;
            if (this.rdARDN.SelectedIndex == 0)
            {
                this.ucardnSelector1.Visible = true;
            }
            else if (this.rdARDN.SelectedIndex == 1)
            {
                this.panARDNSourceCode.Visible = true;
            }
            this.ucDebitNoteSelectorARDN.Enabled = this.chkedtARDnDebitNote.Checked;
            this.ucarcnSelector1.Visible = false;
            this.panARCNSourceCode.Visible = false;
            if (this.rdARCN.SelectedIndex == 0)
            {
                this.ucarcnSelector1.Visible = true;
            }
            else if (this.rdARCN.SelectedIndex == 1)
            {
                this.panARCNSourceCode.Visible = true;
            }
            this.ucCreditNoteSelectorARCN.Enabled = this.chkedtARCNCreditNote.Checked;
            // AR refund, AR deposit and AR/AP contra have no source-document choice, so only their
            // Enabled state is tied to a check box.
            this.ucarRefundSelector1.Enabled = this.chkedtARRefund.Checked;
            this.ucarDepositSelector1.Enabled = this.chkedtARDeposit.Checked;
            this.ucarapContraSelector1.Enabled = this.chkedtARAPContra.Checked;
            // AP invoice uses the same radio pattern, with purchase invoice and cash purchase as
            // its source types.
            this.ucapInvoiceSelector1.Visible = false;
            this.panAPInvSourceDoc.Visible = false;
            if (this.rdAPInvoice.SelectedIndex == 0)
            {
                this.ucapInvoiceSelector1.Visible = true;
            }
            else if (this.rdAPInvoice.SelectedIndex == 1)
            {
                this.panAPInvSourceDoc.Visible = true;
            }
            this.ucPurchaseInvoiceSelectorAPInv.Enabled = this.chkedtAPInvPI.Checked;
            this.ucCashPurchaseSelectorAPInv.Enabled = this.chkedtAPInvCP.Checked;
            this.ucapPaymentSelector1.Visible = false;
            this.panAPPaySourceDoc.Visible = false;
            if (this.rdAPPayment.SelectedIndex == 0)
            {
                this.ucapPaymentSelector1.Visible = true;
            }
            else if (this.rdAPPayment.SelectedIndex == 1)
            {
                this.panAPPaySourceDoc.Visible = true;
            }
            this.ucPurchaseInvoiceSelectorAPPay.Enabled = this.chkedtAPPayPI.Checked;
            this.ucCashPurchaseSelectorAPPay.Enabled = this.chkedtAPPayCP.Checked;
            // AP debit note has no radio group, unlike AR debit note, so it is only enabled or
            // disabled.
            this.ucapdnSelector1.Enabled = this.chkedtAPDebitNote.Checked;
            this.ucapcnSelector1.Visible = false;
            this.panAPCNSourceDoc.Visible = false;
            if (this.rdAPCreditNote.SelectedIndex == 0)
            {
                this.ucapcnSelector1.Visible = true;
            }
            else if (this.rdAPCreditNote.SelectedIndex == 1)
            {
                this.panAPCNSourceDoc.Visible = true;
            }
            this.ucPurchaseReturnSelectorAPCN.Enabled = this.chkedtAPCNPurchaseReturn.Checked;
            this.ucapRefundSelector1.Enabled = this.chkedtAPRefund.Checked;
            this.ucapDepositSelector1.Enabled = this.chkedtAPDeposit.Checked;
            // Master selectors become usable only when their chkedtMas check box is ticked. One
            // assignment is made per selector.
            this.ucAllAccountSelector1.Enabled = this.chkedtMasAccount.Checked;
            this.ucAreaSelector1.Enabled = this.chkedtMasArea.Checked;
            this.uccnTypeSelector1.Enabled = this.chkedtMasCNType.Checked;
            this.ucCreditorSelectorMaster.Enabled = this.chkedtMasCreditor.Checked;
            this.ucCreditorTypeSelector1.Enabled = this.chkedtMasCreditorType.Checked;
            this.ucCurrencySelector1.Enabled = this.chkedtMasCurrency.Checked;
            this.ucDebtorSelectorMaster.Enabled = this.chkedtMasDebtor.Checked;
            this.ucDebtorTypeSelector1.Enabled = this.chkedtMasDebtorType.Checked;
            this.ucDepartmentSelector1.Enabled = this.chkedtMasDept.Checked;
            this.ucDisplayTermSelector1.Enabled = this.chkedtMasDisplayTerm.Checked;
            this.ucdnTypeSelector1.Enabled = this.chkedtMasDNType.Checked;
            this.ucItemSelector1.Enabled = this.chkedtMasItem.Checked;
            this.ucItemGroupSelector1.Enabled = this.chkedtMasItemGroup.Checked;
            this.ucItemPackageSelector1.Enabled = this.chkedtMasItemPackage.Checked;
            this.ucItemTypeSelector1.Enabled = this.chkedtMasItemType.Checked;
            this.ucJournalTypeSelector1.Enabled = this.chkedtMasJournalType.Checked;
            this.ucLocationSelector1.Enabled = this.chkedtMasLocation.Checked;
            this.ucPaymentMethodSelector1.Enabled = this.chkedtMasPaymentMethod.Checked;
            this.ucPostingAccountGroupSelector1.Enabled = this.chkedtMasPostingAccGroup.Checked;
            this.ucPriceCategorySelector1.Enabled = this.chkedtMasPriceCategory.Checked;
            this.ucProjectSelector1.Enabled = this.chkedtMasProject.Checked;
            this.ucPurchaseAgentSelector1.Enabled = this.chkedtMasPurchaseAgent.Checked;
            this.ucSalesAgentSelector1.Enabled = this.chkedtMasSalesAgent.Checked;
            this.ucShippingMethodSelector1.Enabled = this.chkedtMasShippingMethod.Checked;
            this.ucTaxTypeSelector1.Enabled = this.chkedtMasTaxType.Checked;
            this.ucWithholdingTaxSelector1.Enabled = this.chkedtMasWithholdingTax.Checked;
            this.ucUserSelector1.Enabled = this.chkedtMasUser.Checked;
            this.ucMemberSelector1.Enabled = this.chkedtMasMember.Checked;
            this.ucMemberTypeSelector1.Enabled = this.chkedtMasMemberType.Checked;
            // POS Enabled states come from their check boxes whether or not myIsPosTableInstalled
            // allowed the Initialize calls above.
            this.ucPosUserSelector1.Enabled = this.chkedtPOSUser.Checked;
            this.ucTerminalSelector1.Enabled = this.chkedtPosTerminal.Checked;
            this.ucPosCreditCardSelector1.Enabled = this.chkedtPosCreditCard.Checked;
            this.ucPosPromoterSelector1.Enabled = this.chkedtPosPromoter.Checked;
            this.ucPosDocNoSelector1.Enabled = this.chkedtPosSalesTrans.Checked;
            this.ucPosPromotionSelector1.Enabled = this.chkedtPromotion.Checked;
            this.ucPosDebitCardSelector1.Enabled = this.chkedtPosDebitCard.Checked;
            this.ucPosVoucherSelector1.Enabled = this.chkedtPosVoucher.Checked;
            this.ucFastSelectionMenuSelector1.Enabled = this.chkedtFastSelectionMenu.Checked;
            this.ucPosAutoPromptSelector1.Enabled = this.chkedtAutoPrompt.Checked;
        }

        /// <summary>
        /// The document date-range panel can be edited only while its check box is ticked.
        /// </summary>
        private void chkedtDocDateRange_CheckedChanged(object sender, EventArgs e)
        {
            this.panDateRange.Enabled = this.chkedtDocDateRange.Checked;
        }

        /// <summary>
        /// The same pattern applies to the last-modified date range and its own panel.
        /// </summary>
        private void chkedtLastModifiedDate_CheckedChanged(object sender, EventArgs e)
        {
            this.panLsModifiedDateRange.Enabled = this.chkedtLastModifiedDate.Checked;
        }

        /// <summary>
        /// Escape closes the form. Handled is set after Close so the key is not processed further.
        /// </summary>
        private void XtraFormExportSSP_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies the state of the "all" check box to each group's "all" check box, but a group is
        /// ticked only when the user holds the export right for it and the modules it depends on
        /// are enabled. Otherwise it is forced off, even when unticking. Example: for a
        /// non-TelroNex creator with AR enabled, ExportGLARAP enabled and the GP master II right
        /// granted, ticking "all" ticks AR and AP, while stock, sales, purchase, both master groups
        /// and GL stay unticked.
        /// </summary>
        private void chkedtAll_CheckedChanged(object sender, EventArgs e)
        {
            // Read once, so every group below is compared against the same value.
            bool isChecked = this.chkedtAll.Checked;
            // Supplies the access-right lookups. All rights are read from this object on every
            // toggle.
            UserAuthentication orCreate = UserAuthentication.GetOrCreate(myDBSetting);
            // canExportSalesPurchaseStock gates the stock, sales and purchase groups, canExportGLARAP the GL, AR and AP groups,
            // and canExportMaster both master groups. All start false, so a denied right leaves its groups
            // unticked.
            bool canExportSalesPurchaseStock = false;
            bool canExportGLARAP = false;
            bool canExportMaster = false;
            // For the TelroNex creator each family of groups has its own right code, so a user may
            // be allowed to export, for example, master data but not GL, AR or AP.
            if (this.myXmlCreator == XmlCreator.TelroNex)
            {
                canExportSalesPurchaseStock = orCreate.AccessRight.IsAccessible("IE_EXPORT_SSP_SHOW", false);
                canExportGLARAP = orCreate.AccessRight.IsAccessible("IE_EXPORT_GRP_SHOW", false);
                canExportMaster = orCreate.AccessRight.IsAccessible("IE_EXPORT_MASTER_SHOW", false);
            }
            else
            {
                // For non-accounting creators only the GP master II export right is read, into
                // canExportGLARAP. Stock, sales, purchase and master groups therefore always stay off.
                canExportSalesPurchaseStock = false;
                canExportGLARAP = orCreate.AccessRight.IsAccessible(AccessRightStringId.AccRightGPMasterIIExport_Show.ToString(), false);
                canExportMaster = false;
            }
            // The module flags below decide whether a group may be ticked at all. Each condition
            // combines one module (or its POS variant), the matching export module and the right
            // read above.
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // Stock can be ticked when either the Stock or the POSStock module is on. Example:
            // Stock off, POSStock on, ExportSalesPurchaseStock on and the right granted gives a
            // ticked stock group when "all" is ticked.
            if (((moduleController.Stock.Enable || moduleController.POSStock.Enable) && moduleController.ExportSalesPurchaseStock.Enable) && canExportSalesPurchaseStock)
            {
                this.chkedtStockAll.Checked = isChecked;
            }
            else
            {
                this.chkedtStockAll.Checked = false;
            }
            // Sales has no POS alternative: only the Sales module together with
            // ExportSalesPurchaseStock and the right allows it.
            if ((moduleController.Sales.Enable && moduleController.ExportSalesPurchaseStock.Enable) && canExportSalesPurchaseStock)
            {
                this.chkedtSalesAll.Checked = isChecked;
            }
            else
            {
                this.chkedtSalesAll.Checked = false;
            }
            // Purchase, like stock, also accepts the POSStock module in place of Purchase.
            if (((moduleController.Purchase.Enable || moduleController.POSStock.Enable) && moduleController.ExportSalesPurchaseStock.Enable) && canExportSalesPurchaseStock)
            {
                this.chkedtPurchaseAll.Checked = isChecked;
            }
            else
            {
                this.chkedtPurchaseAll.Checked = false;
            }
            // Both master groups depend only on the master export right, with no module check. For
            // any non-TelroNex creator canExportMaster is false, so they are always cleared.
            this.chkedtMasterIAll.Checked = isChecked && canExportMaster;
            this.chkedtMasterIIAll.Checked = isChecked && canExportMaster;
            // The POS group follows the "all" box whenever the POS tables exist. No access right
            // or module flag is checked for it.
            if (this.myIsPosTableInstalled)
            {
                this.chkedtPOSAll.Checked = isChecked;
            }
            else
            {
                this.chkedtPOSAll.Checked = false;
            }
            // GL can be ticked only for accounting exports, whereas AR and AP below follow canExportGLARAP
            // for every creator.
            if (this.myXmlCreator == XmlCreator.TelroNex)
            {
                // GL needs either the GL or the POSAccount module, plus the ExportGLARAP module
                // and the right.
                if (((moduleController.GL.Enable || moduleController.POSAccount.Enable) && moduleController.ExportGLARAP.Enable) && canExportGLARAP)
                {
                    this.chkedtGLAll.Checked = isChecked;
                }
                else
                {
                    this.chkedtGLAll.Checked = false;
                }
            }
            else
            {
                this.chkedtGLAll.Checked = false;
            }
            // AP and AR use the same ExportGLARAP module and the same right. Either can also be
            // enabled by the POSAccount module alone.
            if (((moduleController.AP.Enable || moduleController.POSAccount.Enable) && moduleController.ExportGLARAP.Enable) && canExportGLARAP)
            {
                this.chkedtAPAll.Checked = isChecked;
            }
            else
            {
                this.chkedtAPAll.Checked = false;
            }
            // AR mirrors the AP condition, using the AR module in place of AP.
            if (((moduleController.AR.Enable || moduleController.POSAccount.Enable) && moduleController.ExportGLARAP.Enable) && canExportGLARAP)
            {
                this.chkedtARAll.Checked = isChecked;
            }
            else
            {
                this.chkedtARAll.Checked = false;
            }
        }

        /// <summary>
        /// Asks for a target file, then builds and writes the export. Nothing is exported if the
        /// dialog is cancelled. Known XML, IO, memory and application errors are shown to the user
        /// rather than thrown. Other exceptions propagate, but the cursor is restored either way.
        /// </summary>
        private void sBtnExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // The TelroNex creator offers .acx as the default extension, because its output is
                // zipped after writing. Other creators save plain .xml.
                if (this.myXmlCreator == XmlCreator.TelroNex)
                {
                    dialog.Filter = "TelroNex Compressed Xml Files (*.acx)|*.acx|All Files (*.*)|*.*";
                    dialog.DefaultExt = ".acx";
                    dialog.OverwritePrompt = true;
                    // The suggested name is the company name and remark turned into a file name,
                    // then a space and the current time. The time is formatted with hyphens
                    // between every field, so it contains no colons, which Windows does not allow
                    // in file names.
                    dialog.FileName = Utils.ConvertCompanyNameRemarkToFilename(GeneralSetting.GetOrCreate(this.myDBSetting).CompanyProfile.CompanyName, GeneralSetting.GetOrCreate(this.myDBSetting).CompanyProfile.Remark) + " " + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".acx";
                }
                else
                {
                    dialog.Filter = "TelroNex Compressed Xml Files (*.xml)|*.xml|All Files (*.*)|*.*";
                    dialog.DefaultExt = ".xml";
                    dialog.OverwritePrompt = true;
                    dialog.FileName = Utils.ConvertCompanyNameRemarkToFilename(GeneralSetting.GetOrCreate(this.myDBSetting).CompanyProfile.CompanyName, GeneralSetting.GetOrCreate(this.myDBSetting).CompanyProfile.Remark) + " " + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xml";
                }
                // Any result other than OK ends the handler without touching the lists or the file
                // system.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string xmlFileName = dialog.FileName;
                    // The current cursor is saved so the finally block can restore it after the
                    // wait cursor, whatever the outcome.
                    Cursor current = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // Both lists are recreated before the three list-building calls. Inputs from
                    // an earlier export in the same form session are therefore not written again.
                    this.myXmlDocConverterType = new List<string>();
                    this.myXmlDocInput = new List<XmlDocumentInput>();
                    this.GetMasterXmlDocumentInputList();
                    this.GetSSPXmlDocumentInputList();
                    this.GetGPRXmlDocumentInputList();
                    // Starts empty so the out-of-memory handler can test it even when the
                    // converter was never created. File.Exists returns false for an empty path.
                    string xmlFilePath = "";
                    try
                    {
                        // The XML is always written under a .xml name first. Example: a chosen
                        // "Company.acx" becomes "Company.xml", and zipping later produces the
                        // compressed file.
                        XMLConverter converter = new XMLConverter(this.myDBSetting, xmlFileName.Replace(".acx", ".xml"));
                        xmlFilePath = converter.XmlFileName;
                        // The writer is opened with the fixed root identification, given every
                        // collected input, written and closed, in that sequence.
                        converter.StartXmlWriter("TelroNex", "TelroNex Accounting", "1.5");
                        converter.AddXmlDocumentInput(this.myXmlDocInput.ToArray());
                        converter.WriteXml();
                        converter.EndXmlWriter();
                        // For non-TelroNex creators the written XML file is the final result.
                        // Otherwise the name returned by ZipXmlFile replaces it, and
                        // myNeedToEncrypt decides whether the zip is encrypted.
                        string fileName = converter.XmlFileName;
                        if (this.myXmlCreator == XmlCreator.TelroNex)
                        {
                            fileName = converter.ZipXmlFile(this.myNeedToEncrypt);
                        }
                        // The success message names the file actually produced: the zip for
                        // TelroNex, or the XML otherwise.
                        AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ExportDataSuccessfully, new object[] { fileName }));
                        // The activity log records the login user, with a different message for
                        // compressed TelroNex exports and for plain XML exports.
                        if (this.myXmlCreator == XmlCreator.TelroNex)
                        {
                            ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString(ImportExportStringId.ExportedData, new object[] { UserAuthentication.GetOrCreate(myDBSetting).LoginUserID }), "");
                        }
                        else
                        {
                            ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString(ImportExportStringId.ExportedDataAsXmlFormat, new object[] { UserAuthentication.GetOrCreate(myDBSetting).LoginUserID }), "");
                        }
                    }
                    catch (XmlException exception)
                    {
                        // XML and IO failures show the exception message as it is. Any file
                        // already written is left on disk.
                        AppMessage.ShowErrorMessage(exception.Message);
                    }
                    catch (IOException exception2)
                    {
                        AppMessage.ShowErrorMessage(exception2.Message);
                    }
                    catch (OutOfMemoryException)
                    {
                        // When memory runs out, a "data too big" notice is shown and the partly
                        // written XML file is deleted, if one exists at the recorded path.
                        AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_DataToBig, new object[0]));
                        if (File.Exists(xmlFilePath))
                        {
                            File.Delete(xmlFilePath);
                        }
                    }
                    catch (AppException exception3)
                    {
                        // Application errors are shown after the localized export-failure text, so
                        // the user sees both the general failure and its cause.
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToExport, new object[0]) + exception3.Message);
                    }
                    finally
                    {
                        // Restores the cursor saved before the export, including when an uncaught
                        // exception leaves the handler.
                        Cursor.Current = current;
                    }
                }
            }
        }
    }
}
