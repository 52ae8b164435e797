/*
 * Maps a menu caption to the routine that opens the matching screen. ListFunction compares the
 * given title, one candidate at a time in a fixed order, against captions that Localizer.GetString
 * returns for ids of ALLFUNCTIONSStringId and MainEntryStringId. On the first exact match it calls
 * one parameterless method of MainFormHelper and returns. A title that matches none of the
 * captions falls through with no action taken.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Manufacturing;



namespace CYDETOR.TelroNex.MainEntry {
    public partial class MainFormHelper : CYDETOR.Application.ISimpleThreadFormLauncher {
        
        /// <summary>
        /// ListFunction returns nothing and acts only by side effect, calling at most one opener
        /// per call. Each branch calls Localizer.GetString again, so it checks the captions of the
        /// language active at call time, and a title saved before a language switch may match
        /// nothing. string.Compare here is case-sensitive and culture-aware, and 0 means equal.
        /// Example: a title equal to the localized Invoice caption fails the six checks from Item
        /// to DeliveryOrder, then runs Invoice() and returns.
        /// </summary>
        public void ListFunction(string title) {
            // Checks run top to bottom and the first match wins. If two ids ever localize to the
            // same text, only the earlier branch can run, so a new branch must go where that order
            // gives the wanted screen. A title that passes every check leaves the method with
            // nothing done.
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.Item)) == 0) {
                ItemMaintenance();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.Debtor)) == 0) {
                DebtorMaint();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.Creditor)) == 0) {
                CreditorMaint();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.Quotation)) == 0) {
                Quotation();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.SalesOrder)) == 0) {
                SalesOrder();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.DeliveryOrder)) == 0) {
                DeliveryOrder();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.Invoice)) == 0) {
                Invoice();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.CashSale)) == 0) {
                CashSale();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.CreditNote)) == 0) {
                CreditNote();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.DebitNote)) == 0) {
                DebitNote();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.CancelSO)) == 0) {
                CancelSO();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.DeliveryReturn)) == 0) {
                DeliveryReturn();
                return;
            }
            // Consignment here and SupplierConsignment further down are separate captions that
            // open separate methods.
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.Consignment)) == 0) {
                Consignment();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.RequestQuotation)) == 0) {
                RequestQuotation();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.PurchaseOrder)) == 0) {
                PurchaseOrder();
                return;
            }
            // The id and the method name differ here: GoodsReceivedNote opens GoodsReceive, so
            // searching by one name will not find the other.
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.GoodsReceivedNote)) == 0) {
                GoodsReceive();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.PurchaseInvoice)) == 0) {
                PurchaseInvoice();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.CashPurchase)) == 0) {
                CashPurchase();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.PurchaseReturn)) == 0) {
                PurchaseReturn();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.CancelPO)) == 0) {
                CancelPO();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.GoodsReturn)) == 0) {
                GoodsReturn();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.SupplierConsignment)) == 0) {
                SupplierConsignment();
                return;
            }
            // From here through ARDeposit, and again from APInvoice through APDeposit, the
            // branches call methods named with an Entry suffix. ARPayment and APPayment are the
            // exceptions.
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.ARInvoice)) == 0) {
                ARInvoiceEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.ARCreditNote)) == 0) {
                ARCreditNoteEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.ARDebitNote)) == 0) {
                ARDebitNoteEntry();
                return;
            }
            // ARPayment opens ARReceivePayment, a method whose name differs from the id.
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.ARPayment)) == 0) {
                ARReceivePayment();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.ARRefund)) == 0) {
                ARRefundEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.ARAndAPContra)) == 0) {
                ARAPContraEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.ARDeposit)) == 0) {
                ARDepositEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.APInvoice)) == 0) {
                APInvoiceEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.APCreditNote)) == 0) {
                APCreditNoteEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.APDebitNote)) == 0) {
                APDebitNoteEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.APPayment)) == 0) {
                APPayment();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.APRefund)) == 0) {
                APRefundEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.APDeposit)) == 0) {
                APDepositEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.StockAdjustment)) == 0) {
                StockAdjustment();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.StockIssue)) == 0) {
                StockIssue();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.StockReceive)) == 0) {
                StockReceive();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.StockTransfer)) == 0) {
                StockTransfer();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.StockWriteOff)) == 0) {
                StockWriteOff();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.StockUOMConversion)) == 0) {
                StockUOMConversion();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.StockUpdateCost)) == 0) {
                StockUpdateCost();
                return;
            }
            // StockAssembly is a different caption from StockAssemblyOrder, which is checked later
            // under MainEntryStringId and opens its own method.
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.StockAssembly)) == 0) {
                StockAssembly();
                return;
            }
            // CashReceipt, CashPayment and, further down, CashTransaction all call the same
            // parameterless CashBookEntry. Which of the three captions was chosen is therefore not
            // passed on to it.
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.CashReceipt)) == 0) {
                CashBookEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.CashPayment)) == 0) {
                CashBookEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.JournalEntry)) == 0) {
                JournalEntry();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.AccountMaintenance)) == 0) {
                AccountMaintenance();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)ALLFUNCTIONSStringId.BankReconciliation)) == 0) {
                BankReconciliation();
                return;
            }
            // From here on the captions come from MainEntryStringId instead of
            // ALLFUNCTIONSStringId. These checks are reached only after every ALLFUNCTIONSStringId
            // caption above has failed to match.
            if (string.Compare(title, Localizer.GetString((Enum)MainEntryStringId.MultiDimensSalesAnalysis)) == 0) {
                MultiDimensionalSalesAnalysis();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)MainEntryStringId.MultiDimensPurchaseAnalysis)) == 0) {
                MultiDimensionalPurchaseAnalysis();
                return;
            }
            if (string.Compare(title, Localizer.GetString((Enum)MainEntryStringId.StockAssemblyOrder)) == 0) {
                StockAssemblyOrder();
                return;
            }
            // This is the last check, and no else follows it. A title that does not match here
            // ends the method silently, with no message and no exception.
            if (string.Compare(title, Localizer.GetString((Enum)MainEntryStringId.CashTransaction)) == 0) {
                CashBookEntry();
                return;
            }
        }
    }
}
