/*
 * Turns clicks on the main form's bar menu items into actions. Almost every handler ignores its
 * sender and arguments and makes one parameterless call on myMainFormHelper, so the helper owns
 * opening each screen, report or maintenance task. A few handlers act on the form itself instead.
 * Two exit commands clear myAskExitConfirmation, one of them also sets myNeedLogout, and both
 * close the form through a call posted with BeginInvoke. The window-list item is rebuilt from
 * ThreadForm.FormList each time it asks for data, and it activates a form by the clicked index, so
 * both events depend on that list keeping the same order between them. The plug-in manager handler
 * is the only one that reads a helper result, and it refreshes function visibility when that
 * result is true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm
    {
        #region Button Events

        /// <summary>
        /// Like the other plain handlers in this region, it passes nothing from the click to the
        /// helper, so the helper method alone decides what opens. To change what this menu entry
        /// does, change that method or point the handler at a different one.
        /// </summary>
        private void barButtonItem19_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.DocumentNumberFormatMaintenance();
        }

        private void barButtonItem20_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.TaxTypeMaintenance();
        }

        /// <summary>
        /// The bare ItemClickEventArgs in this signature and the fully qualified
        /// DevExpress.XtraBars.ItemClickEventArgs in nearby handlers are the same type, imported by
        /// the using directive for DevExpress.XtraBars. Either form binds to the ItemClick event.
        /// </summary>
        private void barBtnTaxDocNo_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TaxDocumentNoMaintenance();
        }

        private void barButtonItem22_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.TermsMaintenance();
        }

        private void barButtonItem36_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorTypeMaintenance();
        }

        private void barButtonItem37_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.CreditorTypeMaintenance();
        }

        private void barButtonItem60_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.CNTypeMaintenance();
        }

        private void barButtonItem61_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.DNTypeMaintenance();
        }

        /// <summary>
        /// The stock handlers from here through StockAssembly each forward to a separate helper
        /// method and share no state in this form. Their order in the region has no effect, and any
        /// one can be changed or removed without touching the others.
        /// </summary>
        private void barButtonItem24_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.StockAdjustment();
        }

        private void barButtonItem25_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.StockIssue();
        }

        private void barButtonItem27_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.StockReceive();
        }

        private void barButtonItem28_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.StockWriteOff();
        }

        private void barButtonItem29_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.StockUOMConversion();
        }

        private void barButtonItem31_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.StockUpdateCost();
        }

        private void barButtonItem33_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.StockTransfer();
        }

        private void barButtonItem50_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.StockAssembly();
        }

        private void barButtonItem30_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.OpeningBalanceMaintenance();
        }

        /// <summary>
        /// A bar item reaches this handler through its ItemClick subscription, not through the
        /// number in the method name. Renaming or renumbering items must keep that subscription
        /// pointing at the right handler. The sales-document handlers down to Consignment follow
        /// the same one-call pattern.
        /// </summary>
        private void barButtonItem32_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.SalesOrder();
        }

        private void barButtonItem40_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.DeliveryOrder();
        }

        private void barButtonItem42_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.Invoice();
        }

        private void barButtonItem43_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.CashSale();
        }

        /// <summary>
        /// DebitNote here and CreditNote in the next handler are separate helper methods from
        /// ARDebitNoteEntry and ARCreditNoteEntry further down, so changing one pair does not
        /// affect the other.
        /// </summary>
        private void barButtonItem44_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.DebitNote();
        }

        private void barButtonItem45_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.CreditNote();
        }

        private void barButtonItem47_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.CancelSO();
        }

        private void barButtonItem49_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.DeliveryReturn();
        }

        private void barButtonConsignment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.Consignment();
        }

        private void barButtonItem38_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.AccountMaintenance();
        }

        /// <summary>
        /// The click hands no selected record or document to the helper. Nothing chosen elsewhere
        /// in the main form reaches ARInvoiceEntry or the other receivable entry screens through
        /// this path, so any starting context has to come from the helper.
        /// </summary>
        private void barButtonItem39_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.ARInvoiceEntry();
        }

        private void barButtonItem48_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.ARReceivePayment();
        }

        private void barButtonItem52_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.ARDebitNoteEntry();
        }

        private void barButtonItem53_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.ARCreditNoteEntry();
        }

        private void barButtonItem71_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.ARRefundEntry();
        }

        private void barButtonItem73_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.ARAPContraEntry();
        }

        private void barButtonItem57_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.ARDepositEntry();
        }

        /// <summary>
        /// The payable handlers from here through APDepositEntry mirror the receivable ones above.
        /// Each side calls its own helper method, so a change made for one side does not carry over
        /// to the other.
        /// </summary>
        private void barButtonItem66_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.APInvoiceEntry();
        }

        private void barButtonItem67_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.APPayment();
        }

        private void barButtonItem68_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.APDebitNoteEntry();
        }

        private void barButtonItem69_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.APCreditNoteEntry();
        }

        private void barButtonItem72_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.APRefundEntry();
        }

        private void barButtonItem70_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.APDepositEntry();
        }

        private void barButtonItem41_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.PaymentMethodMaintenance();
        }

        private void barButtonItem54_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.JournalOfTransaction();
        }

        /// <summary>
        /// The purchasing handlers that follow, through GoodsReturn, keep the same shape: one
        /// helper call, no return value read and no exception handling here. An exception thrown by
        /// the helper therefore propagates out of the click event.
        /// </summary>
        private void barButtonItem55_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.RequestQuotation();
        }

        private void barButtonItem56_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.PurchaseOrder();
        }

        private void barButtonItem58_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.GoodsReceive();
        }

        private void barButtonItem59_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.PurchaseInvoice();
        }

        private void barButtonItem62_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.CashPurchase();
        }

        private void barButtonItem63_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.PurchaseReturn();
        }

        private void barButtonItem64_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.CancelPO();
        }

        private void barButtonItem65_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.GoodsReturn();
        }

        /// <summary>
        /// Closes the main form without asking for exit confirmation and without setting
        /// myNeedLogout, which keeps whatever value it already holds.
        /// </summary>
        private void barBtnExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // BeginInvoke posts CloseFormWithoutLogout to the form's message queue. Close then
            // runs only after this handler and the bar manager's dispatch of the click have
            // returned, so the form is not closed in the middle of that dispatch.
            this.BeginInvoke(new MethodInvoker(this.CloseFormWithoutLogout));
        }

        private void CloseFormWithoutLogout()
        {
            // Close raises the form's closing events synchronously, so the flag must be cleared
            // before the call for any closing handler that reads it to see false. Swapping these
            // two lines would let that handler see the old value.
            myAskExitConfirmation = false;
            this.Close();
        }

        /// <summary>
        /// Uses the same deferred pattern as the plain exit, but the posted method also sets
        /// myNeedLogout. The two exit commands differ only in that flag.
        /// </summary>
        private void barBtnExitLogout_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.CloseForm));
        }

        /// <summary>
        /// Gives callers outside bar events the same deferred close-with-logout as
        /// barBtnExitLogout. Because the close is posted, the caller finishes its own work before
        /// the form starts closing.
        /// </summary>
        private void BeginInvokeCloseForm()
        {
            this.BeginInvoke(new MethodInvoker(this.CloseForm));
        }

        private void CloseForm()
        {
            myAskExitConfirmation = false;
            // Both flags are set before Close for the same reason as in CloseFormWithoutLogout:
            // the closing events run inside Close and see the state as it is at that moment.
            myNeedLogout = true;
            this.Close();
        }

        private void barButtonItem35_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMainFormHelper.ModuleSetting();
        }

        /// <summary>
        /// Unlike its neighbours, this handler calls Options on the form itself rather than a
        /// helper method.
        /// </summary>
        private void barButtonItem75_ItemClick(object sender, ItemClickEventArgs e)
        {
            Options();
        }

        private void barButtonSendToBack_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each link in the chain is checked because a click with no link, or from a manager
            // with no form attached, would otherwise throw a NullReferenceException. If any part
            // is null, the click does nothing.
            if (e.Link != null && e.Link.Manager != null && e.Link.Manager.Form != null)
            {
                // Manager.Form is the form hosting the bar manager that owns the clicked link. The
                // window sent behind the others is therefore the one carrying this menu, not
                // necessarily the active child form.
                e.Link.Manager.Form.SendToBack();
            }
        }

        /// <summary>
        /// e.Index is the position of the clicked string in the list that
        /// barListItemWindowList_GetItemData filled from ThreadForm.FormList. Activating by that
        /// index relies on FormList being in the same order now as when the strings were added. For
        /// example, if FormList held three names and the user clicks the second, index 1 is passed.
        /// </summary>
        private void barListItemWindowList_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            CYDETOR.Application.ThreadForm.ActivateFormByIndex(e.Index);
        }

        /// <summary>
        /// Rebuilds the window list each time the BarListItem asks for its items, so the menu shows
        /// the forms open at that moment rather than a list captured earlier.
        /// </summary>
        private void barListItemWindowList_GetItemData(object sender, EventArgs e)
        {
            // The cast assumes this handler is attached only to a BarListItem; any other sender
            // throws InvalidCastException.
            BarListItem item = (BarListItem)sender;
            // BeginUpdate holds back the item's refresh while its strings are replaced, so the
            // list updates once after the new names are in place rather than after each change.
            item.BeginUpdate();
            try
            {
                // Clearing first stops names from earlier openings piling up. Without it, opening
                // the menu twice with two forms open would show four entries.
                item.Strings.Clear();
                item.Strings.AddRange(CYDETOR.Application.ThreadForm.FormList);
            }
            finally
            {
                // EndUpdate is in finally so the item leaves update mode even if reading FormList
                // or AddRange throws. Otherwise the item would stay in update mode.
                item.EndUpdate();
            }
        }

        private void barButtonSupplierConsignment_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SupplierConsignment();
        }

        private void barButtonUsersMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.UsersMaintenance();
        }

        private void barButtonReportDesigner_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ReportDesignCenter();
        }

        /// <summary>
        /// The handlers from here to MonthlySalesAnalysis keep the one-call pattern. A handler's
        /// name and its helper method do not always match, as ARMonthlySalesAndCollectionAnalysis
        /// shows, so trace a menu entry by its helper call.
        /// </summary>
        private void barOutstandingConsignment_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OutstandingConsignment();
        }

        private void barOutstandingSupplierConsignment_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OutstandingSupplierConsignment();
        }

        private void barOutstandingARInvoice_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OutstandingARInvoice();
        }

        private void barOutstandingARDeposit_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OutstandingARDeposit();
        }

        private void barMonthlySalesAndCollectionAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARMonthlySalesAndCollectionAnalysis();
        }

        /// <summary>
        /// The handler asks for no confirmation and runs no checks before RecalculateStockCosting,
        /// and the same holds for ClearNoTransactionSerialNumbers below. Any prompt before these
        /// run has to live in the helper.
        /// </summary>
        private void barRecalculateStockCosting_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.RecalculateStockCosting();
        }

        private void barBtnClearNoTrxSerialNo_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ClearNoTransactionSerialNumbers();
        }

        private void barARAnalysisByDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARAnalysisByDocument();
        }

        private void barOverdueLetter_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OverdueLetter();
        }

        private void barProfitLossOfDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ProfitLossOfDocument();
        }

        private void barStockCard_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockCard();
        }

        private void barPriceCategory_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PriceCategoryMaintenance();
        }

        private void barBtnShippingMethodMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ShippingMethodMaintenance();
        }

        private void barStockMovement_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockMovement();
        }

        private void barItemProfitMargin_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockItemProfitMargin();
        }

        private void barMonthlySalesAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.MonthlySalesAnalysis();
        }

        private void barBtnCreateNewABM_ItemClick(object sender, ItemClickEventArgs e)
        {
            CYDETOR.Application.AppMessage.ShowMessage(Localizer.GetString(MainEntryStringId.ShowMsg_FunctionNotYetImplemented));
        }

        private void barBtnManageAccountBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ManageAccountBook();
        }

        /// <summary>
        /// Backup, and Restore further down, are plain forwards. This form keeps no state of its
        /// own around them and reads nothing back when the helper returns.
        /// </summary>
        private void barBtnBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.Backup();
        }

        private void barBtnProjectMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ProjectMaintenance();
        }

        private void barBtnDepartmentMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DepartmentMaintenance();
        }

        private void barBtnMonthlyPurchaseAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.MonthlyPurchaseAnalysis();
        }

        /// <summary>
        /// From Ledger down through the statements and balances, each handler passes the work on
        /// unchanged. No period, account or filter is supplied from this form.
        /// </summary>
        private void barBtnLedger_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.Ledger();
        }

        private void barBtnReorderAdvice_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ReorderAdvice();
        }

        private void barInventoryPhysicalWorksheet_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.InventoryPhysicalWorksheet();
        }

        private void barBtnItemInquiry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockItemInquiry();
        }

        private void barBtnProfitLossStatement_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ProfitLossStatement();
        }

        private void barBtnBalanceSheetStatement_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BalanceSheetStatement();
        }

        private void barBtnTrialBalance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TrialBalance();
        }

        private void barBtnStockAging_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockAging();
        }

        private void barBtnPriceHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PriceHistory();
        }

        private void barBtnBOMListing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BOMListing();
        }

        private void barBtnOutstandingAPInvoice_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OutstandingAPInvoice();
        }

        private void barBtnCreditorAging_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CreditorAging();
        }

        private void barBtnCreditorBalance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CreditorBalance();
        }

        private void barBtnCreditorStatement_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CreditorStatement();
        }

        private void barBtnStockBalance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockBalance();
        }

        private void barBtnStockBalanceByLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockBalanceByLocation();
        }

        private void barBtnBOMMaterialUsageInquiry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BOMMaterialUsageInquiry();
        }

        private void barBtnCheckBOMMaterialInquiry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CheckBOMMaterialInquiry();
        }

        private void barBtnMonthlyPurchaseAndPaymentAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.APMonthlyPurchaseAndPaymentAnalysis();
        }

        private void barBtnStockStatus_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockStatus();
        }
        
        /// <summary>
        /// SetPassword receives no user identity from this handler; anything it needs comes from
        /// the helper.
        /// </summary>
        private void barBtnSetPassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SetPassword();
        }
        
        private void barBtnAccountInquiry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AccountInquiry();
        }
        
        private void barBtnAPAnalysisByDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.APAnalysisByDocument();
        }

        private void barBtnRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.Restore();
        }

        private void barBtnBudget_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BudgetMaintenance();
        }

        private void barBtnSalesAnalysisByDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SalesAnalysisByDocument();
        }

        private void barBtnYTDBalance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.YTDBalanceMaintenance();
        }

        private void barBtnPurchaseAnalysisByDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PurchaseAnalysisByDocument();
        }

        private void barBtnOutstandingAPDeposit_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OutstandingAPDeposit();
        }

        private void barBtnStockValue_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockValueMaintenance();
        }

        /// <summary>
        /// The handler name and the helper method differ here, so the call decides what opens: this
        /// handler runs BankBookAnalysis.
        /// </summary>
        private void barBtnBankBookManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BankBookAnalysis();
        }

        /// <summary>
        /// The names differ here too: this handler runs AccountDetails, so searching for the
        /// button's name alone will not show what it does.
        /// </summary>
        private void barBtnPrintAGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AccountDetails();
        }

        /// <summary>
        /// The code-change handlers from here through ChangeUserID, along with ChangeProjectCode,
        /// ChangeDeptCode and ChangeMemberNo further down, pass straight to the helper. This form
        /// asks for no confirmation first.
        /// </summary>
        private void barBtnChangeAccNo_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeAccountCode();
        }

        /// <summary>
        /// The handler's name gives no hint of its action; it runs ChangeBranchCode.
        /// </summary>
        private void barButtonItem3_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeBranchCode();
        }

        private void barBtnChangeItemCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeItemCode();
        }

        private void barBtnChangeItemUOM_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeItemUOM();
        }

        private void barBtnChangeLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeLocation();
        }

        private void barBtnChangeTaxType_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeTaxType();
        }

        private void barBtnChangeCurrencyCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeCurrencyCode();
        }

        private void barBtnChangeUserID_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeUserID();
        }

        private void barBtnCustomerPriceList_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CustomerPriceList();
        }

        private void barBtnSupplierPriceList_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SupplierPriceList();
        }

        private void barBtnCommissionByCollection_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CommissionByCollection();
        }

        private void barBtnDepreciationNetBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DepreciationNetBookValue();
        }

        private void barBtnMultiDimensionalSalesAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.MultiDimensionalSalesAnalysis();
        }

        private void barBtnMultiDimensionalPurchaseAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.MultiDimensionalPurchaseAnalysis();
        }

        private void barBtnReceiptPayment_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ReceiptAndPayment();
        }

        private void barBtnCreditorAgingByAgent_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CreditorAgingByAgent();
        }

        private void barBtnDebtorAgingByAgent_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorAgingByAgent();
        }

        private void barBtnFADisposalEntry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.FixedAssetDisposalEntry();
        }

        private void barBtnGainLossOnAssetDisposal_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.GainLossOnAssetDisposal();
        }

        private void barBtnTaxTransactionListing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TaxTransactionListing();
        }

        private void barBtnWithholdingTaxTransListing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.WithholdingTaxTransactionListing();
        }

        /// <summary>
        /// ClearCacheAndCriteria is a single helper call and does not touch the window list in this
        /// form, which is rebuilt on each GetItemData anyway.
        /// </summary>
        private void barBtnClearCacheAndCriteria_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ClearCacheAndCriteria();
        }

        private void barBtnOpenKIVFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OpenKIVFolder();
        }

        private void barBtnCurrentUserSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CurrentUserSetting();
        }

        private void barBtnSalesAgentContribution_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SalesAgentContribution();
        }

        /// <summary>
        /// This is the only helper call in the region that passes an argument. The handler gives
        /// LicenseControl the value true, and the helper defines what that value means.
        /// </summary>
        private void barBtnLicenseCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.LicenseControl(true);
        }

        private void barBtnAvailableSerialNumber_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AvailableSerialNumberInquiry();
        }

        private void barBtnSerialNumberTransactionInquiry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SerialNumberTransactionInquiry();
        }

        private void barBtnCashFlowForecast_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CashFlowForecast();
        }

        private void barBtnCashFlowStatement_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CashFlowStatement();
        }

        private void barBtnItemPackageMaint_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ItemPackageMaintenance();
        }

        private void barBtnItemPackageTransactionInquiry_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ItemPackageTransactionInquiry();
        }

        private void barBtnBonusPointTransactionListing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BonusPointTransactionListing();
        }

        /// <summary>
        /// This handler runs MultiDimensionalPriceBook, a helper name that differs from the
        /// handler's own.
        /// </summary>
        private void barBtnMDPriceBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.MultiDimensionalPriceBook();
        }

        private void barBtnStockAssemblyOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockAssemblyOrder();
        }

        private void barBtnTopBottomSalesRanking_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TopBottomSalesRanking();
        }

        private void barBtnAuditTrail_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AuditTrail();
        }

        private void barBtnChangeProjNo_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeProjectCode();
        }

        private void barBtnChangeDeptNo_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeDeptCode();
        }

        private void barBtnChangeMemberNo_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeMemberNo();
        }

        private void barBtnForeignCurrencyRevaluation_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ForeignCurrencyRevaluation();
        }

        private void barBtnReturnedChequeListing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ReturnedChequeListing();
        }

        private void barBtnBonusPointRedemption_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BonusPointRedemption();
        }

        private void barBtnBOMOptional_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BOMOptional();
        }

        /// <summary>
        /// The four CN and DN analysis handlers that follow each call a separate helper method, so
        /// the receivable and payable analyses stay independent of each other.
        /// </summary>
        private void barBtnARCNAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARCNAnalysis();
        }

        private void barBtnARDNAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARDNAnalysis();
        }

        private void barBtnAPCNAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.APCNAnalysis();
        }

        private void barBtnAPDNAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.APDNAnalysis();
        }

        /// <summary>
        /// The processing handlers from here through AssemblyProcessing each start their own helper
        /// task. This file keeps no record of which of them have already been opened.
        /// </summary>
        private void barBtnSalesOrderProcessing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SalesOrderProcessing();
        }

        private void barBtnPurchaseRequestProcessing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PurchaseRequestProcessing();
        }

        private void barBtnDeliveryRequestProcessing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DeliveryRequestProcessing();
        }

        private void barBtnAssemblyOrderRequestProcessing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AssemblyOrderRequestProcessing();
        }

        private void barBtnAssemblyOrderProcessing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AssemblyOrderProcessing();
        }

        private void barBtnAssemblyProcessing_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AssemblyProcessing();
        }

        private void barBtnTransactionalPnL_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TransactionalProfitAndLoss();
        }

        /// <summary>
        /// This is the only handler that reads a helper result. PlugInManager returns a bool, and
        /// the form recomputes which functions are visible only when it is true.
        /// </summary>
        private void barBtnPlugInsManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myMainFormHelper.PlugInManager())
            {
                // Calling SetFunctionVisibility only on true avoids reworking the menu when the
                // helper reports false. Without this call, a true result would leave the visible
                // functions as they were before the plug-in manager ran.
                SetFunctionVisibility();
            }
        }

        #endregion Button Events
    }
}
