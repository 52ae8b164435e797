/*
 * Routes the main form's bar-menu clicks to actions. Almost every ItemClick handler ignores its
 * sender and event arguments and makes one parameterless call on myMainFormHelper. That helper
 * opens each maintenance screen, transaction entry, inquiry or report, and the form only wires
 * items to it. The few handlers that do work here manage the form itself. The exit items defer
 * closing through BeginInvoke after setting the myAskExitConfirmation and myNeedLogout flags, one
 * item sends the hosting form to the back, and the window-list item fills and activates open forms
 * through Application.ThreadForm. The plug-in handler re-applies function visibility only when the
 * helper reports success.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Authentication;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Inquiry;
using System.ServiceModel;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Exceptions;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm
    {
        #region Form Event Handler

        /// <summary>
        /// Handlers from here through the type maintenance items pass nothing from the click to the
        /// helper. The result is therefore the same whichever link of the bar item raised
        /// ItemClick. Nothing in these handlers checks rights or already-open windows, so any such
        /// check happens inside the called helper method or not at all.
        /// </summary>
        private void barButtonItem19_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DocumentNumberFormatMaintenance();
        }

        private void barButtonItem20_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TaxTypeMaintenance();
        }
        
        /// <summary>
        /// barBtnTaxDocNo opens the tax document number maintenance, which is a separate helper
        /// call from the document number format maintenance wired to barButtonItem19 above.
        /// </summary>
        private void barBtnTaxDocNo_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TaxDocumentNoMaintenance();
        }

        private void barButtonItem22_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TermsMaintenance();
        }

        /// <summary>
        /// Debtor and creditor type maintenance are separate helper calls on consecutive numbered
        /// items. The handler numbers say nothing about which is which, so match an item by the
        /// method it calls rather than by its number when rewiring.
        /// </summary>
        private void barButtonItem36_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorTypeMaintenance();
        }

        private void barButtonItem37_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CreditorTypeMaintenance();
        }

        /// <summary>
        /// CN and DN type maintenance follow the same one-call pattern, using the names as the
        /// helper spells them.
        /// </summary>
        private void barButtonItem60_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CNTypeMaintenance();
        }

        private void barButtonItem61_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DNTypeMaintenance();
        }

        /// <summary>
        /// Stock transaction entries start here: adjustment, issue, receive, write-off, UOM
        /// conversion, update cost, transfer and assembly. Each maps to one helper method. The bar
        /// item numbers are not in menu order (StockAssembly is on item 50, StockTransfer on 33),
        /// so identify items by the called method.
        /// </summary>
        private void barButtonItem24_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockAdjustment();
        }

        private void barButtonItem25_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockIssue();
        }

        private void barButtonItem27_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockReceive();
        }

        private void barButtonItem28_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockWriteOff();
        }

        private void barButtonItem29_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockUOMConversion();
        }

        private void barButtonItem31_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockUpdateCost();
        }
        
        private void barButtonItem33_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockTransfer();
        }

        private void barButtonItem50_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockAssembly();
        }

        /// <summary>
        /// Opening balance maintenance sits on barButtonItem30, between the stock items by number,
        /// but calls its own helper method with nothing stock-specific passed.
        /// </summary>
        private void barButtonItem30_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.OpeningBalanceMaintenance();
        }

        /// <summary>
        /// Sales document entries follow: sales order, delivery order, invoice, cash sale, debit
        /// note, credit note, SO cancellation, delivery return and consignment. None passes a
        /// document key, so which record, if any, appears first is decided entirely by the helper.
        /// </summary>
        private void barButtonItem32_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SalesOrder();
        }

        private void barButtonItem40_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DeliveryOrder();
        }

        private void barButtonItem42_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.Invoice();
        }

        private void barButtonItem43_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CashSale();
        }

        private void barButtonItem44_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebitNote();
        }

        private void barButtonItem45_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CreditNote();
        }
        
        private void barButtonItem47_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CancelSO();
        }

        private void barButtonItem49_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DeliveryReturn();
        }

        private void barButtonConsignment_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.Consignment();
        }

        /// <summary>
        /// Account maintenance comes first, then the AR entries: invoice, receive payment, debit
        /// note, credit note, refund, contra and deposit. The contra entry sits among the AR
        /// handlers although the helper method name covers both AR and AP.
        /// </summary>
        private void barButtonItem38_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AccountMaintenance();
        }

        private void barButtonItem39_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARInvoiceEntry();
        }

        private void barButtonItem48_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARReceivePayment();
        }

        private void barButtonItem52_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARDebitNoteEntry();
        }

        private void barButtonItem53_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARCreditNoteEntry();
        }

        private void barButtonItem71_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARRefundEntry();
        }

        private void barButtonItem73_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARAPContraEntry();
        }

        private void barButtonItem57_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ARDepositEntry();
        }

        /// <summary>
        /// The AP entries mirror the AR set (invoice, payment, debit note, credit note, refund and
        /// deposit), each as one helper call with no arguments.
        /// </summary>
        private void barButtonItem66_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.APInvoiceEntry();
        }

        private void barButtonItem67_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.APPayment();
        }

        private void barButtonItem68_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.APDebitNoteEntry();
        }

        private void barButtonItem69_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.APCreditNoteEntry();
        }

        private void barButtonItem72_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.APRefundEntry();
        }

		private void barButtonItem70_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMainFormHelper.APDepositEntry();
		}

		/// <summary>
		/// Payment method maintenance is wired to barButtonItem41, whose number lies among the
		/// sales document items; the number gives no hint of which menu holds it.
		/// </summary>
		private void barButtonItem41_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMainFormHelper.PaymentMethodMaintenance();
		}

        /// <summary>
        /// Journal of transaction comes first. The purchase chain follows: request for quotation,
        /// purchase order, goods receive, purchase invoice, cash purchase, purchase return, PO
        /// cancellation and goods return.
        /// </summary>
        private void barButtonItem54_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.JournalOfTransaction();
        }

        private void barButtonItem55_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.RequestQuotation();
        }

        private void barButtonItem56_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PurchaseOrder();
        }

        private void barButtonItem58_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.GoodsReceive();
        }

        private void barButtonItem59_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PurchaseInvoice();
        }

        private void barButtonItem62_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CashPurchase();
        }

        private void barButtonItem63_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PurchaseReturn();
        }

        private void barButtonItem64_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CancelPO();
        }

        private void barButtonItem65_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.GoodsReturn();
        }

        /// <summary>
        /// Close is posted with BeginInvoke instead of being called here. It then runs after this
        /// ItemClick handler and the bar manager's own click processing have returned, rather than
        /// disposing the form and its bars while they are still on the call stack.
        /// </summary>
        private void barBtnExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(CloseFormWithoutLogout));
        }

        /// <summary>
        /// Exit without logout changes only myAskExitConfirmation, so myNeedLogout keeps whatever
        /// value it already had. If an earlier path set it to true, this exit still carries true
        /// into the closing events.
        /// </summary>
        private void CloseFormWithoutLogout()
        {
            // Must be assigned before Close, because Form.Close raises FormClosing and FormClosed
            // synchronously. Any handler reading the flag sees it only during that call, so
            // setting it after Close would be too late.
            myAskExitConfirmation = false;
            this.Close();
        }

        /// <summary>
        /// Exit with logout uses the same deferred close as barBtnExit but targets CloseForm, which
        /// additionally sets myNeedLogout.
        /// </summary>
        private void barBtnExitLogout_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(CloseForm));
        }

        /// <summary>
        /// Gives the same deferral to callers outside a click handler. Control.BeginInvoke may be
        /// called from any thread and runs CloseForm on the thread that owns the form's handle,
        /// provided the handle has already been created.
        /// </summary>
        private void BeginInvokeCloseForm()
        {
            this.BeginInvoke(new MethodInvoker(CloseForm));
        }
        
        /// <summary>
        /// Differs from CloseFormWithoutLogout only by setting myNeedLogout to true. Both flags are
        /// assigned before Close so that the closing events raised inside Close observe them.
        /// </summary>
        private void CloseForm()
        {
            myAskExitConfirmation = false;
            myNeedLogout = true;
            this.Close();
        }

        /// <summary>
        /// Module setting goes through the helper. The next item, barButtonItem75, calls the form's
        /// own Options method instead, so changes to that flow belong in FormMain and not in
        /// myMainFormHelper.
        /// </summary>
        private void barButtonItem35_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ModuleSetting();
        }

        private void barButtonItem75_ItemClick(object sender, ItemClickEventArgs e)
        {
            Options();
        }

        /// <summary>
        /// Sends to the back of the z-order the form that hosts the clicked link's bar manager.
        /// That form is taken from the link rather than from this.
        /// </summary>
        private void barButtonSendToBack_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each step of the chain is checked in order. A click through a link with no manager,
            // or a manager with no form, then does nothing instead of throwing
            // NullReferenceException.
            if(e.Link != null && e.Link.Manager != null && e.Link.Manager.Form != null)
            {
                e.Link.Manager.Form.SendToBack();
            }
        }

        /// <summary>
        /// e.Index is the position in the Strings collection filled by GetItemData below. It
        /// selects the intended form only while Application.ThreadForm.FormList keeps the order it
        /// had when the list was filled. For example, with three forms listed, clicking the second
        /// entry passes index 1 to ActivateFormByIndex.
        /// </summary>
        private void barListItemWindowList_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            Application.ThreadForm.ActivateFormByIndex(e.Index);
        }

        /// <summary>
        /// Rebuilds the window list each time the bar list item requests its data, so the entries
        /// match the forms open at that moment rather than at startup.
        /// </summary>
        private void barListItemWindowList_GetItemData(object sender, EventArgs e)
        {
            // The cast assumes this handler is attached only to BarListItem items; attached to any
            // other item type, it throws InvalidCastException here before the list is touched.
            DevExpress.XtraBars.BarListItem i = (DevExpress.XtraBars.BarListItem)sender;
            // BeginUpdate holds off redraws while the list is cleared and refilled. The finally
            // block guarantees the matching EndUpdate even if AddRange throws, so the item is
            // never left stuck in update mode.
            i.BeginUpdate();
            try
            {
                // Clearing first stops entries piling up across repeated openings. Without it,
                // opening the list twice with two forms open would show four entries, and indexes
                // 2 and 3 passed to ActivateFormByIndex would not match any form in FormList.
                i.Strings.Clear();
                i.Strings.AddRange(Application.ThreadForm.FormList);
            }
            finally
            {
                i.EndUpdate();
            }
        }

        /// <summary>
        /// Supplier consignment, users maintenance, the report design center and the
        /// outstanding-document and analysis items that follow are each a single helper call with
        /// no arguments.
        /// </summary>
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
        /// Recalculating stock costing and clearing serial numbers that have no transactions act on
        /// data rather than just opening a view. They are still invoked directly, with no
        /// confirmation asked in these handlers themselves.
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
            Application.AppMessage.ShowMessage(Localizer.GetString(MainEntryStringId.ShowMsg_FunctionNotYetImplemented));
        }

        /// <summary>
        /// Account book management, backup, project and department maintenance and monthly purchase
        /// analysis continue the one-call pattern; the helper decides what each shows.
        /// </summary>
        private void barBtnManageAccountBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ManageAccountBook();
        }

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
        /// Ledger, reorder advice, physical worksheet, item inquiry and the financial statements
        /// (profit and loss, balance sheet, trial balance) follow, each forwarded without
        /// parameters.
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

        /// <summary>
        /// The creditor group (outstanding AP invoice, aging, balance, statement) and the stock
        /// balance and BOM inquiries are wired the same way.
        /// </summary>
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
        /// Set password and account inquiry reach the helper like any report. Any password prompt
        /// or validation is the helper's, since nothing here inspects the current user.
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

        /// <summary>
        /// Restore, like Backup above, is a single helper call with no confirmation step in this
        /// handler.
        /// </summary>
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

        /// <summary>
        /// What runs is the called method, whatever the item name says: barBtnStockValue calls
        /// StockValueMaintenance, and barBtnBankBookManager below calls BankBookAnalysis.
        /// </summary>
        private void barBtnStockValue_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.StockValueMaintenance();
        }

        private void barBtnBankBookManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.BankBookAnalysis();
        }

        /// <summary>
        /// The item named for printing a group calls AccountDetails.
        /// </summary>
        private void barBtnPrintAGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AccountDetails();
        }

        /// <summary>
        /// The change-code utilities start here: account code, branch code, item code, item UOM,
        /// location, tax type, currency code and user ID. The project, department and member number
        /// changes are further down, from barBtnChangeProjNo.
        /// </summary>
        private void barBtnChangeAccNo_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ChangeAccountCode();
        }

        /// <summary>
        /// This handler's name carries an _1 suffix and calls ChangeBranchCode. Renaming it means
        /// updating wherever its ItemClick subscription is made.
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

        /// <summary>
        /// Customer and supplier price lists, commission by collection, depreciation net book
        /// value, the multi-dimensional analyses and receipt and payment each open through one
        /// helper call.
        /// </summary>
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
        
        /// <summary>
        /// Fixed asset disposal entry and the gain or loss report on disposals are separate helper
        /// calls, as are the tax and withholding tax listings after them.
        /// </summary>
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
        /// Clearing cache and criteria, opening the KIV folder and current user settings act for
        /// the current session, and none takes an argument here.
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
        /// Unlike the other helper calls, LicenseControl takes an argument, and this menu path
        /// always passes true.
        /// </summary>
        private void barBtnLicenseCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.LicenseControl(true);
        }
        
        /// <summary>
        /// Serial number inquiries, cash flow forecast and statement, item package maintenance and
        /// inquiry, and the bonus point listing continue the one-call pattern.
        /// </summary>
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
        /// barBtnMDPriceBook calls MultiDimensionalPriceBook. Stock assembly order, top and bottom
        /// sales ranking and audit trail follow the same way.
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

        /// <summary>
        /// The project, department and member number changes complete the change-code utilities
        /// started at barBtnChangeAccNo.
        /// </summary>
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

        /// <summary>
        /// Foreign currency revaluation, the returned cheque listing, bonus point redemption,
        /// optional BOM and the CN and DN analyses for AR and AP are each a single forwarded call.
        /// </summary>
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
        /// These are the processing screens for sales orders, purchase requests, delivery requests,
        /// assembly order requests, assembly orders and assembly, each opened by its own helper
        /// method.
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

        /// <summary>
        /// Transactional profit and loss is forwarded like the other reports.
        /// </summary>
        private void barBtnTransactionalPnL_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.TransactionalProfitAndLoss();
        }

        /// <summary>
        /// PlugInManager returns a bool. Only when it returns true is SetFunctionVisibility called
        /// to recompute which functions are shown; a false result leaves the menus exactly as they
        /// were.
        /// </summary>
        private void barBtnPlugInsManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myMainFormHelper.PlugInManager())
            {
                // Runs synchronously inside the click on the UI thread, so visibility is updated
                // before this handler returns, not deferred like the close paths above.
                SetFunctionVisibility();
            }
        }

        #endregion
    }
}
