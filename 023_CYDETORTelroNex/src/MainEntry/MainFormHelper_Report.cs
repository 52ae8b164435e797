/*
 * Maps a clicked home-page report link to the helper method that opens that report. The title is
 * compared in turn with the localized text of each report string id; the first one that compares
 * equal has its method called and the rest are skipped. Method names mostly follow the id names,
 * but some differ: MonthlyPurchasePaymentAnalysis opens APMonthlyPurchaseAndPaymentAnalysis and
 * ProfitandLossStatement opens ProfitLossStatement. A new report therefore needs both a string id
 * and a branch here.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class MainFormHelper
    {
        /// <summary>
        /// Opens the report whose home-page link was clicked: the title is the link's localized
        /// text, matched against REPORTLINKALLStringId the way NewFunction and ListFunction match
        /// ALLFUNCTIONSStringId. A title that matches nothing opens nothing.
        /// </summary>
        public void ReportFunction(string title)
        {
            // string.Compare with two arguments compares by the current culture and with case, so
            // a title that differs only in case opens nothing. A null title compares as less than
            // any non-null text, so it falls through every branch without throwing. Each branch
            // fetches its localized string only when the ones before it failed. For the Debtor
            // Aging link, the first four comparisons return non-zero, the fifth returns 0, and
            // DebtorAging runs. If two ids localize to the same text, only the earlier branch can
            // be reached.
            if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.MonthlySalesAnalysis)) == 0)
                MonthlySalesAnalysis();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.SalesAnalysisbyDocument)) == 0)
                SalesAnalysisByDocument();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.ProfitLossofDocument)) == 0)
                ProfitLossOfDocument();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.PriceHistory)) == 0)
                PriceHistory();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.DebtorAging)) == 0)
                DebtorAging();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.DebtorBalance)) == 0)
                DebtorBalance();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.DebtorStatement)) == 0)
                DebtorStatement();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.DebtorCollection)) == 0)
                DebtorCollection();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.OutstandingARInvoice)) == 0)
                OutstandingARInvoice();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis)) == 0)
                ARMonthlySalesAndCollectionAnalysis();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.ARAnalysisByDocument)) == 0)
                ARAnalysisByDocument();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.OverdueLetter)) == 0)
                OverdueLetter();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchaseAnalysis)) == 0)
                MonthlyPurchaseAnalysis();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument)) == 0)
                PurchaseAnalysisByDocument();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.CreditorAging)) == 0)
                CreditorAging();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.CreditorBalance)) == 0)
                CreditorBalance();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.CreditorStatement)) == 0)
                CreditorStatement();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.OutstandingAPInvoice)) == 0)
                OutstandingAPInvoice();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis)) == 0)
                APMonthlyPurchaseAndPaymentAnalysis();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.APAnalysisByDocument)) == 0)
                APAnalysisByDocument();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.StockCard)) == 0)
                StockCard();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.StockBalance)) == 0)
                StockBalance();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.StockMovement)) == 0)
                StockMovement();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.StockItemProfitMargin)) == 0)
                StockItemProfitMargin();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.StockStatus)) == 0)
                StockStatus();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.ReorderAdvice)) == 0)
                ReorderAdvice();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.InventoryPhysicalWorksheet)) == 0)
                InventoryPhysicalWorksheet();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.StockAging)) == 0)
                StockAging();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.BOMListing)) == 0)
                BOMListing();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.Ledger)) == 0)
                Ledger();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction)) == 0)
                JournalOfTransaction();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.AuditTrailListing)) == 0)
                AuditTrailListing();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.TrialBalance)) == 0)
                TrialBalance();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement)) == 0)
                ProfitLossStatement();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.BalanceSheetStatement)) == 0)
                BalanceSheetStatement();
            else if (string.Compare(title, Localizer.GetString(REPORTLINKALLStringId.AccountDetails)) == 0)
                AccountDetails();
        }
    }
}
