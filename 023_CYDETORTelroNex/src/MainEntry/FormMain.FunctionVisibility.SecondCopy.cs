/*
 * Sets the visibility of each main-menu bar item handled here from the signed-in user's access
 * rights. A MainFunctionVisibility object, built from the database setting, answers one yes/no
 * question per function, grouped by menu area, and each answer becomes BarItemVisibility.Always or
 * Never on the matching item. A few menus are derived from other answers instead of having a check
 * of their own. The access-right cache flag is switched on only while these queries run. Plug-in
 * submenus on bar1 are handed to SetPlugInsMenuVisibility, and the home page, if present, is then
 * refreshed on its own thread. A final step hides a few items outright when a startup flag is set,
 * so it has to stay last.
 */
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using CYDETOR.Application;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controller.FunctionVisibility;
using CYDETOR.TelroNex.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.PlugIn;

namespace CYDETOR.TelroNex.MainEntry {
    public partial class FormMain : XtraForm {

        /// <summary>
        /// Each call reassigns every item named below from fresh answers, so calling it again after
        /// access rights change brings the menu back in line. Items not named here keep whatever
        /// visibility they already had. Only AppException is handled. Any other exception from a
        /// check leaves the method once the finally block has run. Items assigned before the
        /// failure keep their new values, and the rest keep their old ones.
        /// </summary>
        private void SetFunctionVisibility() {
            // With no access-right object there is nothing to query, so the method returns at
            // once. No item changes, the home page is not refreshed, and the startup-flag
            // overrides at the end are not applied either.
            if (myUserAuthentication.AccessRight == null) return;

            // The cache flag is set before the first query and cleared in the finally block. It is
            // therefore on exactly while the long run of checks below executes, whether they
            // finish or throw. Several checks are asked more than once within this window. For
            // example, the third-party XML import check feeds both its own button and the
            // import/export submenu.
            myUserAuthentication.AccessRight.UseCache = true;
            // An AppException from any check is caught below and shown as an error message.
            // Assignments made before the failing check stay in effect and later ones are skipped.
            // The home-page refresh and the startup-flag overrides after the try still run.
            try {
                // One instance serves the whole pass. Its properties File, GL, AR, AP, Inquiry,
                // Sales, Purchase, BonusPoint, Stock, BusinessFlow, GeneralMaintenance, Tools and
                // GST each group the checks for one area. It is built from myDBSetting, the same
                // setting the stock section uses for its registry lookup.
                MainFunctionVisibility visibility = new MainFunctionVisibility(myDBSetting);
                //part
                barBtnManageAccountBook.Visibility = visibility.File.IsManageAccountBookVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Throughout this method each item ends as either Always or Never: a true check
                // maps to Always and a false one to Never. No intermediate value such as
                // OnlyInCustomizing is ever assigned here. To cover a new item, add one more
                // assignment of the same shape in its area's section.
                barBtnExportData.Visibility = visibility.File.IsExportAllVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnExportAsXmlFormat.Visibility = visibility.File.IsExportXmlFormatVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The consolidated-report export button has its own File check. As the next
                // statement shows, that check is not one of those that decide the import/export
                // submenu.
                barBtnExportDataForConsolidatedFinancialReport.Visibility = visibility.File.IsExportDataForConsolidatedFinancialReports() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnImportAll.Visibility = visibility.File.IsImportAllVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnImportThirdPartyXml.Visibility = visibility.File.IsImportThirdPartyXmlVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The import/export submenu has no check of its own. It is shown when at least one
                // of four checks is true: third-party XML import, import all, XML export or export
                // all. For example, a user allowed only to export all data still sees the submenu.
                // A user with none of the four sees it hidden, whatever the consolidated-report
                // export check returns. The four checks are asked again here instead of reading
                // the button values set just above.
                barMenuImportExport.Visibility = visibility.File.IsImportThirdPartyXmlVisible() ||
                                                 visibility.File.IsImportAllVisible() ||
                                                 visibility.File.IsExportXmlFormatVisible() ||
                                                 visibility.File.IsExportAllVisible() ?
                                                 BarItemVisibility.Always : BarItemVisibility.Never;
                //item
                barBtnImportStockItem.Visibility = visibility.File.IsImportStockItemVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The stock item import and the two price-book import buttons each follow their
                // own File check. Nothing in this method ties them to the stock menu visibility
                // set further down.
                barBtnImportStockItemPriceBook.Visibility = visibility.File.IsImportStockItemPriceBook() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnImportMultiDimensionalPriceBookRule.Visibility = visibility.File.IsImportMultiDimensionalPriceBookRule() ? BarItemVisibility.Always : BarItemVisibility.Never;
                //gl
                barBtnImportCashBook.Visibility = visibility.File.IsImportGLCashBookVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The cash book and journal entry import buttons depend only on File-area checks.
                // They do not depend on whether the GL menu, which comes from a GL check below, is
                // shown.
                barBtnImportJournalEntry.Visibility = visibility.File.IsImportGLJournalEntryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                //ar
                barBtnImportARInvoice.Visibility = visibility.File.IsImportARInvoiceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Invoice, debit note, credit note and payment imports each have a separate check.
                // A user can therefore be allowed to import some AR document types and not others.
                barBtnImportARDN.Visibility = visibility.File.IsImportARDNVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnImportARCN.Visibility = visibility.File.IsImportARCNVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnImportARPayment.Visibility = visibility.File.IsImportARPaymentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                //ap
                barBtnImportAPInvoice.Visibility = visibility.File.IsImportAPInvoiceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The AP import buttons mirror the AR block above, with one File check per AP
                // document type.
                barBtnImportAPDN.Visibility = visibility.File.IsImportAPDNVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnImportAPCN.Visibility = visibility.File.IsImportAPCNVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnImportAPPayment.Visibility = visibility.File.IsImportAPPaymentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                //from excel
                barMenuImportFromExcel.Visibility = visibility.File.IsImportFromExcelVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Unlike the import/export submenu, the Excel import submenu just above has its
                // own check. It is not derived from the debtor, creditor and member import buttons
                // set here, so the submenu and these buttons are decided independently of each
                // other.
                barBtnImportDebtor.Visibility = visibility.File.IsImportDebtorVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnImportCreditor.Visibility = visibility.File.IsImportCreditorVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnImportMember.Visibility = visibility.File.IsImportMemberVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                //exit
                barBtnExit.Visibility = visibility.File.IsExitMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //gl
                barMenuGL.Visibility = visibility.GL.IsGLMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // From here on, each area opens with a menu-level check (IsGLMenuVisible,
                // IsARMenuVisible and so on) that decides that area's top menu by itself. The
                // buttons after it are set from their own checks whatever the menu check returned.
                barBtnAccountMaintenance.Visibility = visibility.GL.IsAccountMaintenanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnOpeningBalanceMaintenance.Visibility = visibility.GL.IsOpeningBalanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnYTDBalance.Visibility = visibility.GL.IsYTDBalanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBankReconciliation.Visibility = visibility.GL.IsBankReconciliationVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockValue.Visibility = visibility.GL.IsStockValueVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBudget.Visibility = visibility.GL.IsBudgetVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCashBookEntry.Visibility = visibility.GL.IsCashBookEntryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnJournalEntry.Visibility = visibility.GL.IsJournalEntryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnForeignCurrencyRevaluation.Visibility = visibility.GL.IsForeignCurrencyRevaluationVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnUnrealizedGainLoss.Visibility = visibility.GL.IsUnrealizedGainLossVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnLedger.Visibility = visibility.GL.IsLedgerVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnJournalOfTransaction.Visibility = visibility.GL.IsJournalOfTransactionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAuditTrailListing.Visibility = visibility.GL.IsAuditTrailListingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnTrialBalance.Visibility = visibility.GL.IsTrialBalanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnProfitLossStatement.Visibility = visibility.GL.IsProfitLossStatementVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBalanceSheetStatement.Visibility = visibility.GL.IsBalanceSheetStatementVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCashFlowStatement.Visibility = visibility.GL.IsCashFlowStatementVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBankBookAnalysis.Visibility = visibility.GL.IsBankBookAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCashFlowForecast.Visibility = visibility.GL.IsCashFlowForecastVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAccountDetails.Visibility = visibility.GL.IsAccountDetailsVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The GL reports and entries in this run are independent lines. Their order does
                // not affect the result, because none of them reads a value set by another.
                barBtnDepreciationNetBook.Visibility = visibility.GL.IsDepreciationNetBookValueVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnReceiptPayment.Visibility = visibility.GL.IsReceiptPaymentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnFADisposalEntry.Visibility = visibility.GL.IsFADisposalEntryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGainLossOnAssetDisposal.Visibility = visibility.GL.IsGainLossOnAssetDisposalVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnWithholdingTaxTransListing.Visibility = visibility.GL.IsWithholdingTaxTransactionListingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnReturnedChequeListing.Visibility = visibility.GL.IsReturnedChequeListingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnTransactionalPnL.Visibility = visibility.GL.IsTransactionalProfitAndLossVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSalesAgentExpenses.Visibility = visibility.GL.IsSalesAgentExpensesVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChequeListing.Visibility = visibility.GL.IsChequeListingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMultiDimensionalLedgerAnalysis.Visibility = visibility.GL.IsMultiDimensionalLedgerAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnViewJournalSummary.Visibility = visibility.GL.IsViewJournalSummaryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnProjectProfitMarginReport.Visibility = visibility.GL.IsProjectProfitMarginReportVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //ar
                barMenuAR.Visibility = visibility.AR.IsARMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Debtor maintenance here follows the AR check. The sales section sets a second
                // debtor maintenance button, barBtnDebtorMaintenance2, from a Sales check, so the
                // two entries can end up with different visibility for the same user.
                barBtnDebtorMaintenance.Visibility = visibility.AR.IsDebtorMaintenanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARInvoiceEntry.Visibility = visibility.AR.IsARInvoiceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARReceivePayment.Visibility = visibility.AR.IsARPaymentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARCNEntry.Visibility = visibility.AR.IsARCreditNoteVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARDNEntry.Visibility = visibility.AR.IsARDebitNoteVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARRefundEntry.Visibility = visibility.AR.IsARRefundVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARAPContraEntry.Visibility = visibility.AR.IsARAPContraVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARDepositEntry.Visibility = visibility.AR.IsARDepositVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The debtor reports from aging onward are each driven by their own AR check,
                // separate from the document entry checks just above.
                barBtnDebtorAging.Visibility = visibility.AR.IsDebtorAgingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDebtorBalance.Visibility = visibility.AR.IsDebtorBalanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDebtorStatement.Visibility = visibility.AR.IsDebtorStatementVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDebtorCollection.Visibility = visibility.AR.IsDebtorCollectionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDebtorCollectionByAgent.Visibility = visibility.AR.IsDebtorCollectionByAgentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnOverdueLetter.Visibility = visibility.AR.IsOverdueLetterVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMonthlySalesAndCollectionAnalysis.Visibility = visibility.AR.IsMonthlySalesAndCollectionAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARAnalysisByDocument.Visibility = visibility.AR.IsARAnalysisByDocumentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnOutstandingARInvoice.Visibility = visibility.AR.IsOutstandingARInvoiceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnOutstandingARDeposit.Visibility = visibility.AR.IsOutstandingARDepositVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCommissionByCollection.Visibility = visibility.AR.IsCommissionByCollectionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDebtorAgingByAgent.Visibility = visibility.AR.IsDebtorAgingByAgentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARCNAnalysis.Visibility = visibility.AR.IsARCNAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnARDNAnalysis.Visibility = visibility.AR.IsARDNAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //ap
                barMenuAP.Visibility = visibility.AP.IsAPMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Creditor maintenance here follows the AP check. barBtnCreditorMaintenance2 in
                // the purchase section uses a Purchase check instead, so the two are decided
                // separately.
                barBtnCreditorMaintenance.Visibility = visibility.AP.IsCreditorMaintenanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAPInvoiceEntry.Visibility = visibility.AP.IsAPInvoiceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAPPayment.Visibility = visibility.AP.IsAPPaymentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAPCNEntry.Visibility = visibility.AP.IsAPCreditNoteVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAPDNEntry.Visibility = visibility.AP.IsAPDebitNoteVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAPRefundEntry.Visibility = visibility.AP.IsAPRefundVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAPDepositEntry.Visibility = visibility.AP.IsAPDepositVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The creditor reports mirror the debtor reports in the AR block, each with its
                // own AP check.
                barBtnCreditorAging.Visibility = visibility.AP.IsCreditorAgingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCreditorBalance.Visibility = visibility.AP.IsCreditorBalanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCreditorStatement.Visibility = visibility.AP.IsCreditorStatementVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAPAnalysisByDocument.Visibility = visibility.AP.IsAPAnalysisByDocumentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnOutstandingAPInvoice.Visibility = visibility.AP.IsOutstandingAPInvoiceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMonthlyPurchaseAndPaymentAnalysis.Visibility = visibility.AP.IsMonthlyPurchaseAndPaymentAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnOutstandingAPDeposit.Visibility = visibility.AP.IsOutstandingAPDepositVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCreditorAgingByAgent.Visibility = visibility.AP.IsCreditorAgingByAgentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAPCNAnalysis.Visibility = visibility.AP.IsAPCNAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAPDNAnalysis.Visibility = visibility.AP.IsAPDNAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //inquiry
                barBtnAccountInquiry.Visibility = visibility.Inquiry.IsAccountInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // All eleven inquiry buttons are set before barMenuInquiry. The menu's value is
                // read back from these buttons rather than asked of the visibility object, so this
                // order matters.
                barBtnItemInquiry.Visibility = visibility.Inquiry.IsItemInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBOMMaterialUsageInquiry.Visibility = visibility.Inquiry.IsBOMMaterialUsageInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCheckBOMMaterialInquiry.Visibility = visibility.Inquiry.IsCheckBOMMaterialInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAvailableSerialNumber.Visibility = visibility.Inquiry.IsAvailableSerialNumberInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSerialNumberTransactionInquiry.Visibility = visibility.Inquiry.IsSerialNumberTransactionInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemPackageTransactionInquiry.Visibility = visibility.Inquiry.IsItemPackageTransactionInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCheckItemPackageDetailInquiry.Visibility = visibility.Inquiry.IsCheckItemPackageDetailInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBatchNoTransInquiry.Visibility = visibility.Inquiry.IsBatchNumberTransactionInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSerialNoNotMatchInquiry.Visibility = visibility.Inquiry.IsSerialNumberQuantityNotMatchVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barButtonNegSNInq.Visibility = visibility.Inquiry.IsNegativeSerialNumberInquiryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The inquiry menu has no check of its own. It is shown when any of the eleven
                // inquiry buttons above is not Never, and hidden only when all eleven are Never.
                // Because those buttons were just set to Always or Never, this works out as an OR
                // of their checks. For example, if only the serial-number-not-match check is true,
                // that one button is Always and the menu becomes Always. Placed above the button
                // assignments, this statement would read the values left from before this call.
                barMenuInquiry.Visibility =
                    (barBtnAccountInquiry.Visibility != BarItemVisibility.Never ||
                     barBtnItemInquiry.Visibility != BarItemVisibility.Never ||
                     barBtnBOMMaterialUsageInquiry.Visibility != BarItemVisibility.Never ||
                     barBtnCheckBOMMaterialInquiry.Visibility != BarItemVisibility.Never ||
                     barBtnAvailableSerialNumber.Visibility != BarItemVisibility.Never ||
                     barBtnSerialNumberTransactionInquiry.Visibility != BarItemVisibility.Never ||
                     barBtnItemPackageTransactionInquiry.Visibility != BarItemVisibility.Never ||
                     barBtnCheckItemPackageDetailInquiry.Visibility != BarItemVisibility.Never ||
                     barBtnSerialNoNotMatchInquiry.Visibility != BarItemVisibility.Never ||
                     barBtnBatchNoTransInquiry.Visibility != BarItemVisibility.Never ||
                     barButtonNegSNInq.Visibility != BarItemVisibility.Never) ? BarItemVisibility.Always : BarItemVisibility.Never;
                //sales
                barMenuSales.Visibility = visibility.Sales.IsSalesMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDebtorMaintenance2.Visibility = visibility.Sales.IsDebtorMaintenanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The sales document buttons are governed only by Sales checks. An AR check
                // returning false does not by itself hide, for example, the sales invoice or cash
                // sale button.
                barBtnQuotation.Visibility = visibility.Sales.IsQuotationVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSalesOrder.Visibility = visibility.Sales.IsSalesOrderVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDeliveryOrder.Visibility = visibility.Sales.IsDeliveryOrderVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnInvoice.Visibility = visibility.Sales.IsInvoiceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCashSale.Visibility = visibility.Sales.IsCashSaleVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCreditNote.Visibility = visibility.Sales.IsCreditNoteVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDebitNote.Visibility = visibility.Sales.IsDebitNoteVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCancelSO.Visibility = visibility.Sales.IsCancelSOVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDeliveryReturn.Visibility = visibility.Sales.IsDeliveryReturnVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnConsignment.Visibility = visibility.Sales.IsConsignmentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPriceHistory.Visibility = visibility.Sales.IsPriceHistoryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMonthlySalesAnalysis.Visibility = visibility.Sales.IsMonthlySalesAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnOutstandingConsignment.Visibility = visibility.Sales.IsOutstandingConsignmentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnProfitLossOfDocument.Visibility = visibility.Sales.IsProfitLossOfDocumentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSalesAnalysisByDocument.Visibility = visibility.Sales.IsSalesAnalysisByDocumentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCustomerPriceList.Visibility = visibility.Sales.IsCustomerPriceListVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMultiDimensionalSalesAnalysis.Visibility = visibility.Sales.IsMultiDimensionalSalesAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSalesAgentContribution.Visibility = visibility.Sales.IsSalesAgentContributionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnTopBottomSalesRanking.Visibility = visibility.Sales.IsTopBottomSalesRankingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMDPriceBook.Visibility = visibility.Sales.IsMultiDimensionalPriceBookVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnFOCQtyAnalysisByDocument.Visibility = visibility.Sales.IsFOCQtyAnalysisByDocumentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //purchase
                barMenuPurchase.Visibility = visibility.Purchase.IsPurchaseMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCreditorMaintenance2.Visibility = visibility.Purchase.IsCreditorMaintenanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The purchase document buttons follow Purchase checks only, independent of the AP
                // checks used for the AP entry buttons.
                barBtnRequestForQuotation.Visibility = visibility.Purchase.IsRequestQuotationVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPurchaseOrder.Visibility = visibility.Purchase.IsPurchaseOrderVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGoodsReceiveNote.Visibility = visibility.Purchase.IsGoodsReceiveNoteVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPurchaseInvoice.Visibility = visibility.Purchase.IsPurchaseInvoiceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCashPurchase.Visibility = visibility.Purchase.IsCashPurchaseVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPurchaseReturn.Visibility = visibility.Purchase.IsPurchaseReturnVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCancelPO.Visibility = visibility.Purchase.IsCancelPOVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGoodsReturn.Visibility = visibility.Purchase.IsGoodsReturnVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSupplierConsignment.Visibility = visibility.Purchase.IsSupplierConsignmentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMonthlyPurchaseAnalysis.Visibility = visibility.Purchase.IsMonthlyPurchaseAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnOutstandingSupplierConsignment.Visibility = visibility.Purchase.IsOutstandingSupplierConsignmentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPurchaseAnalysisByDocument.Visibility = visibility.Purchase.IsPurchaseAnalysisByDocumentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSupplierPriceList.Visibility = visibility.Purchase.IsSupplierPriceListVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMultiDimensionalPurchaseAnalysis.Visibility = visibility.Purchase.IsMultiDimensionalPurchaseAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPurchasePriceHistory.Visibility = visibility.Purchase.IsPurchasePriceHistoryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnTopBottomPurchaseRanking.Visibility = visibility.Purchase.IsTopBottomPurchaseRankingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //bonus point
                barMenuBonusPoint.Visibility = visibility.BonusPoint.IsBonusPointMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The member check used here is asked again in the tools section for the
                // change-member-number button, so both follow the same answer.
                barBtnMemberMaintenance.Visibility = visibility.BonusPoint.IsMemberVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMemberTypeMaintenance.Visibility = visibility.BonusPoint.IsMemberTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnRaceMaintenance.Visibility = visibility.BonusPoint.IsRaceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBonusPointAdjustment.Visibility = visibility.BonusPoint.IsBonusPointAdjustmentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBonusPointRedemption.Visibility = visibility.BonusPoint.IsBonusPointRedemptionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBonusPointTransactionListing.Visibility = visibility.BonusPoint.IsBonusPointTransactionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //stock
                barMenuMoreStockMaintenance.Visibility = (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Compatibility.UseNewItemMaintenance()) && visibility.Stock.ShowStockItemWithPOS()) ?
                                                    BarItemVisibility.Always : BarItemVisibility.Never;
                // Just above, the extra stock maintenance menu needs two things. The
                // UseNewItemMaintenance compatibility entry, read as a boolean from the database
                // registry for myDBSetting, must be true, and ShowStockItemWithPOS must also be
                // true. Because && short-circuits, that check is not asked when the registry value
                // is false. For example, registry true with the check false gives Never, and both
                // true gives Always. The stock menu here needs only ShowStockItemWithPOS. Given
                // the same answer both times, the extra menu is never Always while the stock menu
                // is Never.
                barMenuStock.Visibility = visibility.Stock.ShowStockItemWithPOS() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemGroupMaintenance.Visibility = visibility.Stock.IsStockGroupVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemTypeMaintenance.Visibility = visibility.Stock.IsStockItemTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The item maintenance check is read again in the tools section for the
                // change-item-code and change-item-UOM buttons.
                barBtnItemMaintenance.Visibility = visibility.Stock.IsStockItemVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemOpeningBalance.Visibility = visibility.Stock.IsItemOpeningBalanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemPriceBook.Visibility = visibility.Stock.IsItemPriceBookVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemBOM.Visibility = visibility.Stock.IsItemBOMVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemPriceByCurrency.Visibility = visibility.Stock.IsItemCurrencyPriceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemPriceByLocation.Visibility = visibility.Stock.IsItemLocationPriceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The stock location check also drives the change-location button in the tools
                // section.
                barBtnLocationMaintenance.Visibility = visibility.Stock.IsStockLocationVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemPackageMaint.Visibility = visibility.Stock.IsItemPackageVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockAdjustment.Visibility = visibility.Stock.IsStockAdjustmentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockIssue.Visibility = visibility.Stock.IsStockIssueVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockReceive.Visibility = visibility.Stock.IsStockReceiveVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockTransfer.Visibility = visibility.Stock.IsStockTransferVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockUOMConversion.Visibility = visibility.Stock.IsStockUOMConversionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockUpdateCost.Visibility = visibility.Stock.IsStockUpdateCostVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockWriteOff.Visibility = visibility.Stock.IsStockWriteOffVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // barBtnBOMOptional and barBtnStockAssembly share IsStockAssemblyVisible, so they
                // are always shown or hidden together. Assembly orders have a separate check.
                barBtnBOMOptional.Visibility = visibility.Stock.IsStockAssemblyVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockAssembly.Visibility = visibility.Stock.IsStockAssemblyVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockAssemblyOrder.Visibility = visibility.Stock.IsStockAssemblyOrderVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnBOMListing.Visibility = visibility.Stock.IsBOMListingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockMovement.Visibility = visibility.Stock.IsStockMovementVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockAging.Visibility = visibility.Stock.IsStockAgingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockCard.Visibility = visibility.Stock.IsStockCardVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockBalance.Visibility = visibility.Stock.IsStockBalanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockBalanceByLocation.Visibility = visibility.Stock.IsStockBalanceByLocationVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnItemProfitMargin.Visibility = visibility.Stock.IsItemProfitMarginVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnReorderAdvice.Visibility = visibility.Stock.IsReorderAdviceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnInventoryPhysicalWorksheet.Visibility = visibility.Stock.IsInventoryPhysicalWorksheetVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStockStatus.Visibility = visibility.Stock.IsStockStatusVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnExpiredItemBatch.Visibility = visibility.Stock.IsExpiredItemBatchVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnIPWByConsignment.Visibility = visibility.Stock.IsInventoryPhysicalWorksheetByConsignmentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDocumentItemTransaction.Visibility = visibility.Stock.IsDocumentItemTransactionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //business flow
                barMenuBusinessFlow.Visibility = visibility.BusinessFlow.IsBusinessFlowMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Each processing button follows the check written on its own line.
                // barBtnAssemblyProcessing is driven by IsAssemblyRequestProcessingVisible, so go
                // by the check rather than the button name when changing this block.
                barBtnSalesOrderProcessing.Visibility = visibility.BusinessFlow.IsSalesOrderProcessingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPurchaseRequestProcessing.Visibility = visibility.BusinessFlow.IsPurchaseRequestProcessingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDeliveryRequestProcessing.Visibility = visibility.BusinessFlow.IsDeliveryRequestProcessingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAssemblyOrderRequestProcessing.Visibility = visibility.BusinessFlow.IsAssemblyOrderRequestProcessingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAssemblyOrderProcessing.Visibility = visibility.BusinessFlow.IsAssemblyOrderProcessingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAssemblyProcessing.Visibility = visibility.BusinessFlow.IsAssemblyRequestProcessingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //general maintenance
                barBtnCompanyProfile.Visibility = visibility.GeneralMaintenance.IsCompanyProfileVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The general maintenance buttons start just above with company profile and have
                // no menu-level check in this method. Several of their checks are reused in the
                // tools section for change-code buttons.
                barBtnAccountTypeMaintenance.Visibility = visibility.GeneralMaintenance.IsAccountTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnJournalTypeMaintenance.Visibility = visibility.GeneralMaintenance.IsJournalTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAddressMaintenance.Visibility = visibility.GeneralMaintenance.IsAddressVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAreaMaintenance.Visibility = visibility.GeneralMaintenance.IsAreaVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCurrencyMaintenance.Visibility = visibility.GeneralMaintenance.IsCurrencyVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The two agent maintenance checks here also decide the change-sales-agent and
                // change-purchase-agent buttons further down.
                barBtnSalesAgentMaintenance.Visibility = visibility.GeneralMaintenance.IsSalesAgentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPurchaseAgentMaintenance.Visibility = visibility.GeneralMaintenance.IsPurchaseAgentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnProjectMaintenance.Visibility = visibility.GeneralMaintenance.IsProjectVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDepartmentMaintenance.Visibility = visibility.GeneralMaintenance.IsDepartmentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnFooterMaintenance.Visibility = visibility.GeneralMaintenance.IsFooterVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDocumentNumberingFormatMaintenance.Visibility = visibility.GeneralMaintenance.IsDocumentNumberingFormatVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCreditTermMaintenance.Visibility = visibility.GeneralMaintenance.IsCreditTermVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDebtorTypeMaintenance.Visibility = visibility.GeneralMaintenance.IsDebtorTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCreditorTypeMaintenance.Visibility = visibility.GeneralMaintenance.IsCreditorTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPaymentMethodMaintenance.Visibility = visibility.GeneralMaintenance.IsPaymentMethodVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnCNTypeMaintenance.Visibility = visibility.GeneralMaintenance.IsCNTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnDNTypeMaintenance.Visibility = visibility.GeneralMaintenance.IsDNTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnUserMaintenance.Visibility = visibility.GeneralMaintenance.IsUserVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSetPassword.Visibility = visibility.GeneralMaintenance.IsSetPasswordVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPriceCategoryMaintenance.Visibility = visibility.GeneralMaintenance.IsPriceCategoryVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnShippingMethodMaintenance.Visibility = visibility.GeneralMaintenance.IsShippingMethodVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPostingAccountGroupMaintenance.Visibility = visibility.GeneralMaintenance.IsPostingAccountGroupMaintenanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Last-year balance sits among the general maintenance lines but is driven by a GL
                // check. Its position in the list has no effect, since each line stands alone.
                barBtnLYBalance.Visibility = visibility.GL.IsLastYearBalanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                barBtnUDLMaintenance.Visibility = visibility.GeneralMaintenance.IsUserDefinedListMaintenanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The withholding tax check is read again below for the
                // change-withholding-tax-code button.
                barBtnWithholdingTaxMaintenance.Visibility = visibility.GeneralMaintenance.IsWithholdingTaxVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //tools
                barBtnReportDesignCenter.Visibility = visibility.Tools.IsReportDesignerVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The restore button set from IsRestoreVisible can still be forced to Never by the
                // startup-flag block at the end of the method.
                barBtnBackup.Visibility = visibility.Tools.IsBackupVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnRestore.Visibility = visibility.Tools.IsRestoreVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnAuditTrail.Visibility = visibility.Tools.IsAuditTrailVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The change-code submenu has its own Tools check. It is not derived from the
                // change buttons that follow.
                barMenuChangeCode.Visibility = visibility.Tools.IsChangeCodeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnRecalculateStockCosting.Visibility = visibility.Tools.IsRecalculateStockCostingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPlugInsManager.Visibility = visibility.Tools.IsPlugInManagerVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnOptions.Visibility = visibility.Tools.IsOptionsVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnSystemOptionPolicy.Visibility = visibility.Tools.IsSystemOptionPolicyVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnManageFiscalYear.Visibility = visibility.Tools.IsManageFiscalYearVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnProductEdition.Visibility = visibility.Tools.IsProductEditionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnModuleSetting.Visibility = visibility.Tools.IsModuleSettingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // barBtnLicenseControl is driven by the account-book registration check.
                barBtnLicenseControl.Visibility = visibility.Tools.IsAccountBookRegistrationVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeAccNo.Visibility = visibility.Tools.IsChangeAccNoVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeBranch.Visibility = visibility.Tools.IsChangeBranchVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // From here, several change-code buttons borrow the check of the maintenance
                // function for the same record instead of a Tools check. Item code and item UOM
                // follow IsStockItemVisible, currency code IsCurrencyVisible, location
                // IsStockLocationVisible, and project and department their maintenance checks. Tax
                // type follows GST.IsTaxTypeVisible, the agents their agent checks, member number
                // IsMemberVisible and withholding tax code IsWithholdingTaxVisible. Changing one
                // of those checks therefore moves both the maintenance button and its change
                // button.
                barBtnChangeItemCode.Visibility = visibility.Stock.IsStockItemVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeItemUOM.Visibility = visibility.Stock.IsStockItemVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Item UOM rate, item batch and serial number changes, in contrast, have checks of
                // their own in the Tools group.
                barBtnChangeItemUOMRate.Visibility = visibility.Tools.IsChangeItemUOMRateVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeCurrencyCode.Visibility = visibility.GeneralMaintenance.IsCurrencyVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeLocation.Visibility = visibility.Stock.IsStockLocationVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeProjNo.Visibility = visibility.GeneralMaintenance.IsProjectVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeDeptNo.Visibility = visibility.GeneralMaintenance.IsDepartmentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeTaxType.Visibility = visibility.GST.IsTaxTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeItemBatch.Visibility = visibility.Tools.IsChangeItemBatchVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeSalesAgent.Visibility = visibility.GeneralMaintenance.IsSalesAgentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangePurchaseAgent.Visibility = visibility.GeneralMaintenance.IsPurchaseAgentVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeSerialNumber.Visibility = visibility.Tools.IsChangeSerialNoVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeMemberNo.Visibility = visibility.BonusPoint.IsMemberVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnChangeWithholdingTaxCode.Visibility = visibility.GeneralMaintenance.IsWithholdingTaxVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnManageNotificationMessages.Visibility = visibility.Tools.IsManageNotificationVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnNotificationInbox.Visibility = visibility.Tools.IsNotificationInboxVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGlobalPriceChange.Visibility = visibility.Tools.IsGlobalPriceChangeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPrintBarCode.Visibility = visibility.Tools.IsPrintBarCodeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPASync.Visibility = visibility.Tools.IsPASyncVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnPAProfileMaintenance.Visibility = visibility.Tools.IsPAProfileMaintenanceVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // barMenuPocketTelroNex has its own check. Nothing here derives it from the sync
                // and profile buttons set just before it.
                barMenuPocketTelroNex.Visibility = visibility.Tools.IsPocketTelroNexMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnNetworkUsersMonitor.Visibility = visibility.Tools.IsNetworkUsersMonitorVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnClearNoTrxSerialNo.Visibility = visibility.Tools.IsClearNoTransactionSerialNumbersVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnActivityStream.Visibility = visibility.Tools.IsActivityStreamVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

                //GST
                barMenuGST.Visibility = visibility.GST.IsGSTMenuVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Tax code maintenance and the change-tax-type button above both follow
                // IsTaxTypeVisible, so they always share the same visibility.
                barBtnTaxCodeMaintenance.Visibility = visibility.GST.IsTaxTypeVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnTaxDocumentNoMaintenance.Visibility = visibility.GST.IsTaxDocumentNumberVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnTaxTransactionListing.Visibility = visibility.GST.IsTaxTransactionListingVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnTaxTransactionAuditTrail.Visibility = visibility.GST.IsTaxTransactionAuditVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnTaxTransactionChangedTracking.Visibility = visibility.GST.IsTaxTransactionChangedVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnMonthlyTaxableAmountAnalysis.Visibility = visibility.GST.IsMonthlyTaxableAmountAnalysisVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                // AR and AP bad debt management are separate GST checks, so one can be shown
                // without the other.
                barBtnManageARBadDebt.Visibility = visibility.GST.IsARBadDebtVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnManageAPBadDebt.Visibility = visibility.GST.IsAPBadDebtVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGSTProcessor.Visibility = visibility.GST.IsGSTProcessorVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGSTInstantInfo.Visibility = visibility.GST.IsGSTInstantInfoVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGenerateIAF.Visibility = visibility.GST.IsGenerateIRASAuditFileVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGiftRule.Visibility = visibility.GST.IsGiftRuleVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGSTPartialExemptionMaint.Visibility = visibility.GST.IsGSTPartialExemptionVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGSTCapitalGoodsMaint.Visibility = visibility.GST.IsGSTCapitalGoodsVisible() ? BarItemVisibility.Always: BarItemVisibility.Never;
                barBtnGSTCapitalGoodsAdjSchedule.Visibility = visibility.GST.IsGSTCapitalGoodsAdjustmentScheduleVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnGSTSettings.Visibility = visibility.GST.IsGSTSettingsVisible() ? BarItemVisibility.Always : BarItemVisibility.Never;

               
                // After the fixed items, bar1's LinksPersistInfo collection is walked by index to
                // find plug-in submenus. The loop runs inside the try, so it shares the cache
                // window and the AppException handling. An empty collection simply skips it.
                for (int i = 0; i < bar1.LinksPersistInfo.Count; i++)
                {
                    // Only links whose item is a BarSubItem are considered. Buttons and other item
                    // types on bar1 are passed over.
                    if (bar1.LinksPersistInfo[i].Item is BarSubItem)
                    {
                        BarSubItem barMenu = (BarSubItem)bar1.LinksPersistInfo[i].Item;
                        // A submenu counts as a plug-in menu when its Tag holds a PlugInInfo.
                        // Submenus with a null Tag or any other Tag object are left as they are.
                        if ((barMenu.Tag != null) && (barMenu.Tag is PlugInInfo))
                        {
                            // Plug-in submenus take their visibility from SetPlugInsMenuVisibility
                            // rather than from MainFunctionVisibility. It is called once per
                            // matching submenu, in bar order.
                            SetPlugInsMenuVisibility(barMenu);
                        }
                    }
                }
            }
            catch (AppException ex) {
                // An AppException from any check or from the plug-in step is shown to the user as
                // an error message instead of propagating. The method then carries on with the
                // home-page refresh and the overrides below.
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally {
                // Runs on every exit from the try, including after an exception of a type not
                // caught above, so this method does not leave the cache flag on.
                myUserAuthentication.AccessRight.UseCache = false;
            }
            // The home page is refreshed after the menu so that it reflects the same pass. It is
            // skipped when myHomePage is null.
            if (myHomePage != null) {
                // InvokeRequired is true when the caller is not on the thread that created the
                // home page. Control.Invoke then runs each update on that thread and waits for it
                // to finish, so both calls complete, in order, before the method continues.
                if (myHomePage.InvokeRequired) {
                    myHomePage.Invoke(new MethodInvoker(myHomePage.UpdateApplicationEditionHeader));
                    // The edition header is updated first and the home page's own function
                    // visibility second. The direct-call branch below keeps the same order.
                    myHomePage.Invoke(new MethodInvoker(myHomePage.RefreshFunctionVisibility));
                } else {
                    // Already on the home page's thread, so the two methods are called directly.
                    myHomePage.UpdateApplicationEditionHeader();
                    myHomePage.RefreshFunctionVisibility();
                }
            }
            // Applied after the try/finally and the home-page refresh, so no earlier assignment
            // can undo it. When CYDETORUseStartup.ForCYDETOR is set, these buttons are hidden even
            // if their checks returned true. For example, IsRestoreVisible true still ends with
            // barBtnRestore at Never. The early return at the top of the method skips this block
            // entirely.
            if (CYDETORUseStartup.ForCYDETOR) {
                // Overwrites the value set from IsManageAccountBookVisible in the file section.
                barBtnManageAccountBook.Visibility = BarItemVisibility.Never;
                // This button is not assigned anywhere else in the method, so when the flag is off
                // it keeps its prior visibility.
                barBtnLoginToNewAccountBook.Visibility = BarItemVisibility.Never;
                // Overwrites the value set from IsRestoreVisible in the tools section.
                barBtnRestore.Visibility = BarItemVisibility.Never;
            }
        }
    }
}
