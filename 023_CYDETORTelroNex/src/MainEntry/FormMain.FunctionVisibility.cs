/*
 * Sets which menu commands the main form shows, based on the signed-in user's access rights.
 * SetFunctionVisibility builds one visibility object from the database setting. It then asks that
 * object's module groups (File, GL, AR, AP, Inquiry, Sales, Purchase, BonusPoint, Stock,
 * BusinessFlow, GeneralMaintenance, Tools, GST) whether each command may be shown and writes each
 * answer into the matching bar item. A few menus are derived instead of queried: the import/export
 * menu, the Inquiry menu and one stock sub-menu. After that pass, plug-in sub-menus on bar1 are
 * handled and the rights cache flag is restored. Last, the home page is refreshed if it exists,
 * and a startup flag can force three items hidden.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.IO;
using System.Xml.Serialization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.PlugIn;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormMain : XtraForm
    {
        /// <summary>
        /// Every assignment in this method overwrites the item's previous Visibility, so calling it
        /// again recomputes the whole menu. The steps run in this order: stop if there are no
        /// rights, turn on the rights cache, assign each module's items, derive the combined menus,
        /// process plug-in sub-menus, restore the cache flag, refresh the home page, and apply the
        /// startup overrides. The overrides come last so that nothing earlier in the method can
        /// undo them.
        /// </summary>
        private void SetFunctionVisibility()
        {
            // With no access-right object there is nothing to check. The method returns at once
            // and leaves every item as it was. It also skips the home page refresh and the startup
            // overrides at the end. Because this happens before UseCache is changed, there is
            // nothing to reset.
            if (myUserAuthentication.AccessRight == null)
            {
                return ;
            }
            // The flag is set before the try, so the finally block below always clears it. That
            // holds whether the checks finish, throw an AppException, or throw any other
            // exception. Every rights query made between here and the finally runs with the flag
            // on.
            myUserAuthentication.AccessRight.UseCache = true;
			// Only AppException is caught. In that case, items assigned before the failure keep
			// their new values and later items keep whatever they had before. Other exception
			// types leave the method after the finally block runs.
			try
			{
                // One visibility object, built from the database setting, serves every module
                // group below. Each group property exposes boolean checks, and ToBarItemVisibility
                // turns each result into the Visibility value of a bar item.
                CYDETOR.TelroNex.Controller.FunctionVisibility.MainFunctionVisibility fv = new CYDETOR.TelroNex.Controller.FunctionVisibility.MainFunctionVisibility(myDBSetting);
                //File
                barBtnManageAccountBook.Visibility = fv.File.IsManageAccountBookVisible().ToBarItemVisibility();
                // This export check is one of four that decide whether the combined Import/Export
                // menu shows. Changing or splitting it means updating that combined expression
                // too.
                barBtnExportData.Visibility = fv.File.IsExportAllVisible().ToBarItemVisibility();
                // XML-format export is another of the four inputs to the combined Import/Export
                // menu, and its check is called again there.
                barBtnExportAsXmlFormat.Visibility = fv.File.IsExportXmlFormatVisible().ToBarItemVisibility();

                // This button is set on its own and is not part of the Import/Export condition, so
                // its visibility never affects whether that menu shows.
                barBtnExportDataForConsolidatedFinancialReport.Visibility = fv.File.IsExportDataForConsolidatedFinancialReports().ToBarItemVisibility();

                // Import-all and third-party XML import complete the four checks the combined menu
                // reads on the next line.
                barBtnImportAll.Visibility = fv.File.IsImportAllVisible().ToBarItemVisibility();
                barBtnImportThirdPartyXml.Visibility = fv.File.IsImportThirdPartyXmlVisible().ToBarItemVisibility();
                // The parent menu shows when any of its four children may show. For example, a
                // user allowed only third-party XML import still sees the menu, but a user denied
                // all four sees it hidden. The four checks are called a second time here instead
                // of reading the buttons' values from above.
                barMenuImportExport.Visibility = (fv.File.IsImportThirdPartyXmlVisible() || fv.File.IsImportAllVisible() || fv.File.IsExportXmlFormatVisible() || fv.File.IsExportAllVisible()).ToBarItemVisibility();
                // Each Excel import button has its own check. The Import From Excel parent menu
                // further down uses a separate check and is not computed from these buttons.
                barBtnImportStockItem.Visibility = fv.File.IsImportStockItemVisible().ToBarItemVisibility();
                barBtnImportStockItemPriceBook.Visibility = fv.File.IsImportStockItemPriceBook().ToBarItemVisibility();
                barBtnImportMultiDimensionalPriceBookRule.Visibility = fv.File.IsImportMultiDimensionalPriceBookRule().ToBarItemVisibility();
                // Cash book and journal entry imports use ledger-specific checks in the File
                // group, not checks from the GL group.
                barBtnImportCashBook.Visibility = fv.File.IsImportGLCashBookVisible().ToBarItemVisibility();
                barBtnImportJournalEntry.Visibility = fv.File.IsImportGLJournalEntryVisible().ToBarItemVisibility();
                // AR invoice, debit note, credit note and payment imports each have their own
                // check, so a user can be allowed some AR imports and not others.
                barBtnImportARInvoice.Visibility = fv.File.IsImportARInvoiceVisible().ToBarItemVisibility();
                barBtnImportARDN.Visibility = fv.File.IsImportARDNVisible().ToBarItemVisibility();
                barBtnImportARCN.Visibility = fv.File.IsImportARCNVisible().ToBarItemVisibility();
                barBtnImportARPayment.Visibility = fv.File.IsImportARPaymentVisible().ToBarItemVisibility();
                // AP document imports follow the same one-check-per-document pattern as the AR
                // imports above.
                barBtnImportAPInvoice.Visibility = fv.File.IsImportAPInvoiceVisible().ToBarItemVisibility();
                barBtnImportAPDN.Visibility = fv.File.IsImportAPDNVisible().ToBarItemVisibility();
                barBtnImportAPCN.Visibility = fv.File.IsImportAPCNVisible().ToBarItemVisibility();
                barBtnImportAPPayment.Visibility = fv.File.IsImportAPPaymentVisible().ToBarItemVisibility();
                // This parent menu takes its own answer from the File group, however many of the
                // import buttons above came out visible.
                barMenuImportFromExcel.Visibility = fv.File.IsImportFromExcelVisible().ToBarItemVisibility();

                // Debtor, creditor and member imports also have separate checks, and this method
                // computes no parent menu for them.
                barBtnImportDebtor.Visibility = fv.File.IsImportDebtorVisible().ToBarItemVisibility();
                barBtnImportCreditor.Visibility = fv.File.IsImportCreditorVisible().ToBarItemVisibility();
                barBtnImportMember.Visibility = fv.File.IsImportMemberVisible().ToBarItemVisibility();

                // The Exit command is access-controlled like any other item, so it can be hidden
                // for some users.
                this.barBtnExit.Visibility = fv.File.IsExitMenuVisible().ToBarItemVisibility();
                
                //General Ledger
                barMenuGL.Visibility = fv.GL.IsGLMenuVisible().ToBarItemVisibility();
                // Each ledger command maps one-to-one to a GL check. The GL menu is set separately
                // just above, so hiding every button here does not hide the menu by itself.
                barBtnAccountMaintenance.Visibility = fv.GL.IsAccountMaintenanceVisible().ToBarItemVisibility();
                barBtnOpeningBalanceMaintenance.Visibility = fv.GL.IsOpeningBalanceVisible().ToBarItemVisibility();
                barBtnYTDBalance.Visibility = fv.GL.IsYTDBalanceVisible().ToBarItemVisibility();
                barBtnBankReconciliation.Visibility = fv.GL.IsBankReconciliationVisible().ToBarItemVisibility();
                barBtnStockValue.Visibility = fv.GL.IsStockValueVisible().ToBarItemVisibility();
                barBtnBudget.Visibility = fv.GL.IsBudgetVisible().ToBarItemVisibility();
                // Cash book and journal entry screens use GL-group checks that are separate from
                // the File-group import checks for the same documents.
                barBtnCashBookEntry.Visibility = fv.GL.IsCashBookEntryVisible().ToBarItemVisibility();
                barBtnJournalEntry.Visibility = fv.GL.IsJournalEntryVisible().ToBarItemVisibility();
                barBtnForeignCurrencyRevaluation.Visibility = fv.GL.IsForeignCurrencyRevaluationVisible().ToBarItemVisibility();
                barBtnUnrealizedGainLoss.Visibility = fv.GL.IsUnrealizedGainLossVisible().ToBarItemVisibility();
                barBtnLedger.Visibility = fv.GL.IsLedgerVisible().ToBarItemVisibility();
                barBtnJournalOfTransaction.Visibility = fv.GL.IsJournalOfTransactionVisible().ToBarItemVisibility();
                barBtnAuditTrailListing.Visibility = fv.GL.IsAuditTrailListingVisible().ToBarItemVisibility();
                barBtnTrialBalance.Visibility = fv.GL.IsTrialBalanceVisible().ToBarItemVisibility();
                barBtnProfitLossStatement.Visibility = fv.GL.IsProfitLossStatementVisible().ToBarItemVisibility();
                barBtnBalanceSheetStatement.Visibility = fv.GL.IsBalanceSheetStatementVisible().ToBarItemVisibility();
                barBtnCashFlowStatement.Visibility = fv.GL.IsCashFlowStatementVisible().ToBarItemVisibility();
                barBtnBankBookAnalysis.Visibility = fv.GL.IsBankBookAnalysisVisible().ToBarItemVisibility();
                barBtnCashFlowForecast.Visibility = fv.GL.IsCashFlowForecastVisible().ToBarItemVisibility();
                barBtnAccountDetails.Visibility = fv.GL.IsAccountDetailsVisible().ToBarItemVisibility();
                // Depreciation, disposal entry and disposal gain/loss are all governed by GL
                // checks; no separate group is queried for them.
                barBtnDepreciationNetBook.Visibility = fv.GL.IsDepreciationNetBookValueVisible().ToBarItemVisibility();
                barBtnReceiptPayment.Visibility = fv.GL.IsReceiptPaymentVisible().ToBarItemVisibility();
                barBtnFADisposalEntry.Visibility = fv.GL.IsFADisposalEntryVisible().ToBarItemVisibility();
                barBtnGainLossOnAssetDisposal.Visibility = fv.GL.IsGainLossOnAssetDisposalVisible().ToBarItemVisibility();
                barBtnWithholdingTaxTransListing.Visibility = fv.GL.IsWithholdingTaxTransactionListingVisible().ToBarItemVisibility();
                barBtnReturnedChequeListing.Visibility = fv.GL.IsReturnedChequeListingVisible().ToBarItemVisibility();
                barBtnTransactionalPnL.Visibility = fv.GL.IsTransactionalProfitAndLossVisible().ToBarItemVisibility();
                barBtnSalesAgentExpenses.Visibility = fv.GL.IsSalesAgentExpensesVisible().ToBarItemVisibility();
                barBtnChequeListing.Visibility = fv.GL.IsChequeListingVisible().ToBarItemVisibility();
                barBtnMultiDimensionalLedgerAnalysis.Visibility = fv.GL.IsMultiDimensionalLedgerAnalysisVisible().ToBarItemVisibility();
                barBtnViewJournalSummary.Visibility = fv.GL.IsViewJournalSummaryVisible().ToBarItemVisibility();
                // The project profit margin report is governed by the GL group, not by the project
                // maintenance check used later for the project setup and change commands.
                this.barBtnProjectProfitMarginReport.Visibility = fv.GL.IsProjectProfitMarginReportVisible().ToBarItemVisibility();

                //AR
                barMenuAR.Visibility = fv.AR.IsARMenuVisible().ToBarItemVisibility();
                // This debtor maintenance entry reads fv.AR. The second debtor maintenance button
                // under Sales reads fv.Sales, so the two entries are decided independently.
                barBtnDebtorMaintenance.Visibility = fv.AR.IsDebtorMaintenanceVisible().ToBarItemVisibility();
                barBtnARInvoiceEntry.Visibility = fv.AR.IsARInvoiceVisible().ToBarItemVisibility();
                barBtnARReceivePayment.Visibility = fv.AR.IsARPaymentVisible().ToBarItemVisibility();
                barBtnARCNEntry.Visibility = fv.AR.IsARCreditNoteVisible().ToBarItemVisibility();
                barBtnARDNEntry.Visibility = fv.AR.IsARDebitNoteVisible().ToBarItemVisibility();
                barBtnARRefundEntry.Visibility = fv.AR.IsARRefundVisible().ToBarItemVisibility();
                barBtnARAPContraEntry.Visibility = fv.AR.IsARAPContraVisible().ToBarItemVisibility();
                barBtnARDepositEntry.Visibility = fv.AR.IsARDepositVisible().ToBarItemVisibility();
                // Each debtor report is queried on its own, so a user can, for example, see the
                // statement and not the aging report.
                barBtnDebtorAging.Visibility = fv.AR.IsDebtorAgingVisible().ToBarItemVisibility();
                barBtnDebtorBalance.Visibility = fv.AR.IsDebtorBalanceVisible().ToBarItemVisibility();
                barBtnDebtorStatement.Visibility = fv.AR.IsDebtorStatementVisible().ToBarItemVisibility();
                barBtnDebtorCollection.Visibility = fv.AR.IsDebtorCollectionVisible().ToBarItemVisibility();
                barBtnDebtorCollectionByAgent.Visibility = fv.AR.IsDebtorCollectionByAgentVisible().ToBarItemVisibility();
                barBtnOverdueLetter.Visibility = fv.AR.IsOverdueLetterVisible().ToBarItemVisibility();
                barBtnMonthlySalesAndCollectionAnalysis.Visibility = fv.AR.IsMonthlySalesAndCollectionAnalysisVisible().ToBarItemVisibility();
                barBtnARAnalysisByDocument.Visibility = fv.AR.IsARAnalysisByDocumentVisible().ToBarItemVisibility();
                barBtnOutstandingARInvoice.Visibility = fv.AR.IsOutstandingARInvoiceVisible().ToBarItemVisibility();
                barBtnOutstandingARDeposit.Visibility = fv.AR.IsOutstandingARDepositVisible().ToBarItemVisibility();
                barBtnCommissionByCollection.Visibility = fv.AR.IsCommissionByCollectionVisible().ToBarItemVisibility();
                barBtnDebtorAgingByAgent.Visibility = fv.AR.IsDebtorAgingByAgentVisible().ToBarItemVisibility();
                barBtnARCNAnalysis.Visibility = fv.AR.IsARCNAnalysisVisible().ToBarItemVisibility();
                barBtnARDNAnalysis.Visibility = fv.AR.IsARDNAnalysisVisible().ToBarItemVisibility();

                //AP
                barMenuAP.Visibility = fv.AP.IsAPMenuVisible().ToBarItemVisibility();
                // This creditor maintenance entry reads fv.AP, while the second creditor
                // maintenance button under Purchase reads fv.Purchase.
                barBtnCreditorMaintenance.Visibility = fv.AP.IsCreditorMaintenanceVisible().ToBarItemVisibility();
                barBtnAPInvoiceEntry.Visibility = fv.AP.IsAPInvoiceVisible().ToBarItemVisibility();
                barBtnAPPayment.Visibility = fv.AP.IsAPPaymentVisible().ToBarItemVisibility();
                barBtnAPCNEntry.Visibility = fv.AP.IsAPCreditNoteVisible().ToBarItemVisibility();
                barBtnAPDNEntry.Visibility = fv.AP.IsAPDebitNoteVisible().ToBarItemVisibility();
                barBtnAPRefundEntry.Visibility = fv.AP.IsAPRefundVisible().ToBarItemVisibility();
                barBtnAPDepositEntry.Visibility = fv.AP.IsAPDepositVisible().ToBarItemVisibility();
                // Each creditor report is queried independently, just like the debtor reports in
                // the AR section.
                barBtnCreditorAging.Visibility = fv.AP.IsCreditorAgingVisible().ToBarItemVisibility();
                barBtnCreditorBalance.Visibility = fv.AP.IsCreditorBalanceVisible().ToBarItemVisibility();
                barBtnCreditorStatement.Visibility = fv.AP.IsCreditorStatementVisible().ToBarItemVisibility();
                barBtnAPAnalysisByDocument.Visibility = fv.AP.IsAPAnalysisByDocumentVisible().ToBarItemVisibility();
                barBtnOutstandingAPInvoice.Visibility = fv.AP.IsOutstandingAPInvoiceVisible().ToBarItemVisibility();
                barBtnMonthlyPurchaseAndPaymentAnalysis.Visibility = fv.AP.IsMonthlyPurchaseAndPaymentAnalysisVisible().ToBarItemVisibility();
                barBtnOutstandingAPDeposit.Visibility = fv.AP.IsOutstandingAPDepositVisible().ToBarItemVisibility();
                barBtnCreditorAgingByAgent.Visibility = fv.AP.IsCreditorAgingByAgentVisible().ToBarItemVisibility();
                barBtnAPCNAnalysis.Visibility = fv.AP.IsAPCNAnalysisVisible().ToBarItemVisibility();
                barBtnAPDNAnalysis.Visibility = fv.AP.IsAPDNAnalysisVisible().ToBarItemVisibility();

                //Inquiry
                barBtnAccountInquiry.Visibility = fv.Inquiry.IsAccountInquiryVisible().ToBarItemVisibility();
                barBtnItemInquiry.Visibility = fv.Inquiry.IsItemInquiryVisible().ToBarItemVisibility();
				// Each inquiry check is called once. The Visibility written here is what the
				// Inquiry menu condition reads back.
				barBtnBOMMaterialUsageInquiry.Visibility = fv.Inquiry.IsBOMMaterialUsageInquiryVisible().ToBarItemVisibility();
				barBtnCheckBOMMaterialInquiry.Visibility = fv.Inquiry.IsCheckBOMMaterialInquiryVisible().ToBarItemVisibility();
                barBtnAvailableSerialNumber.Visibility = fv.Inquiry.IsAvailableSerialNumberInquiryVisible().ToBarItemVisibility();
                barBtnSerialNumberTransactionInquiry.Visibility = fv.Inquiry.IsSerialNumberTransactionInquiryVisible().ToBarItemVisibility();
                barBtnItemPackageTransactionInquiry.Visibility = fv.Inquiry.IsItemPackageTransactionInquiryVisible().ToBarItemVisibility();
                barBtnCheckItemPackageDetailInquiry.Visibility = fv.Inquiry.IsCheckItemPackageDetailInquiryVisible().ToBarItemVisibility();
                barBtnBatchNoTransInquiry.Visibility = fv.Inquiry.IsBatchNumberTransactionInquiryVisible().ToBarItemVisibility();
                barBtnSerialNoNotMatchInquiry.Visibility = fv.Inquiry.IsSerialNumberQuantityNotMatchVisible().ToBarItemVisibility();
				barButtonNegSNInq.Visibility = fv.Inquiry.IsNegativeSerialNumberInquiryVisible().ToBarItemVisibility();
                // The menu is computed from the eleven values just assigned: it shows when any of
                // them is something other than Never. For example, if only item inquiry is
                // allowed, the expression is true and the menu shows. If this ran before the
                // assignments above, it would read stale values from an earlier call.
                barMenuInquiry.Visibility = 
                    (barBtnAccountInquiry.Visibility != BarItemVisibility.Never ||
                    barBtnItemInquiry.Visibility != BarItemVisibility.Never ||
                    barBtnBOMMaterialUsageInquiry.Visibility != BarItemVisibility.Never ||
                    barBtnCheckBOMMaterialInquiry.Visibility != BarItemVisibility.Never ||
                    barBtnAvailableSerialNumber.Visibility != BarItemVisibility.Never ||
                    barBtnSerialNumberTransactionInquiry.Visibility != BarItemVisibility.Never ||
                    barBtnItemPackageTransactionInquiry.Visibility != BarItemVisibility.Never ||
                    barBtnCheckItemPackageDetailInquiry.Visibility != BarItemVisibility.Never||
					barBtnSerialNoNotMatchInquiry.Visibility != BarItemVisibility.Never || 
                    barBtnBatchNoTransInquiry.Visibility != BarItemVisibility.Never ||
					barButtonNegSNInq.Visibility != BarItemVisibility.Never).ToBarItemVisibility();

                //Sales
                barMenuSales.Visibility = fv.Sales.IsSalesMenuVisible().ToBarItemVisibility();
                // This second debtor maintenance button is decided by the Sales group, separately
                // from the AR entry above.
                barBtnDebtorMaintenance2.Visibility = fv.Sales.IsDebtorMaintenanceVisible().ToBarItemVisibility();
                // Each sales document type, from quotation through cash sale, credit note and
                // debit note, has its own check in the Sales group.
                barBtnQuotation.Visibility = fv.Sales.IsQuotationVisible().ToBarItemVisibility();
                barBtnSalesOrder.Visibility = fv.Sales.IsSalesOrderVisible().ToBarItemVisibility();
                barBtnDeliveryOrder.Visibility = fv.Sales.IsDeliveryOrderVisible().ToBarItemVisibility();
                barBtnInvoice.Visibility = fv.Sales.IsInvoiceVisible().ToBarItemVisibility();
                barBtnCashSale.Visibility = fv.Sales.IsCashSaleVisible().ToBarItemVisibility();
                barBtnCreditNote.Visibility = fv.Sales.IsCreditNoteVisible().ToBarItemVisibility();
                barBtnDebitNote.Visibility = fv.Sales.IsDebitNoteVisible().ToBarItemVisibility();
                barBtnCancelSO.Visibility = fv.Sales.IsCancelSOVisible().ToBarItemVisibility();
                barBtnDeliveryReturn.Visibility = fv.Sales.IsDeliveryReturnVisible().ToBarItemVisibility();
                barBtnConsignment.Visibility = fv.Sales.IsConsignmentVisible().ToBarItemVisibility();
                barBtnPriceHistory.Visibility = fv.Sales.IsPriceHistoryVisible().ToBarItemVisibility();
                barBtnMonthlySalesAnalysis.Visibility = fv.Sales.IsMonthlySalesAnalysisVisible().ToBarItemVisibility();
                barBtnOutstandingConsignment.Visibility = fv.Sales.IsOutstandingConsignmentVisible().ToBarItemVisibility();
                barBtnProfitLossOfDocument.Visibility = fv.Sales.IsProfitLossOfDocumentVisible().ToBarItemVisibility();
                barBtnSalesAnalysisByDocument.Visibility = fv.Sales.IsSalesAnalysisByDocumentVisible().ToBarItemVisibility();
                barBtnCustomerPriceList.Visibility = fv.Sales.IsCustomerPriceListVisible().ToBarItemVisibility();
                barBtnMultiDimensionalSalesAnalysis.Visibility = fv.Sales.IsMultiDimensionalSalesAnalysisVisible().ToBarItemVisibility();
                barBtnSalesAgentContribution.Visibility = fv.Sales.IsSalesAgentContributionVisible().ToBarItemVisibility();
                barBtnTopBottomSalesRanking.Visibility = fv.Sales.IsTopBottomSalesRankingVisible().ToBarItemVisibility();
                // The multi-dimensional price book screen is governed by Sales. Its Excel rule
                // import near the top uses a separate File-group check.
                barBtnMDPriceBook.Visibility = fv.Sales.IsMultiDimensionalPriceBookVisible().ToBarItemVisibility();
                barBtnFOCQtyAnalysisByDocument.Visibility = fv.Sales.IsFOCQtyAnalysisByDocumentVisible().ToBarItemVisibility();

                //Purchase
                barMenuPurchase.Visibility = fv.Purchase.IsPurchaseMenuVisible().ToBarItemVisibility();
                // This second creditor maintenance button is decided by the Purchase group,
                // separately from the AP entry above.
                barBtnCreditorMaintenance2.Visibility = fv.Purchase.IsCreditorMaintenanceVisible().ToBarItemVisibility();
                // Each purchase document type has its own Purchase-group check, following the same
                // pattern as the sales documents.
                barBtnRequestForQuotation.Visibility = fv.Purchase.IsRequestQuotationVisible().ToBarItemVisibility();
                barBtnPurchaseOrder.Visibility = fv.Purchase.IsPurchaseOrderVisible().ToBarItemVisibility();
                barBtnGoodsReceiveNote.Visibility = fv.Purchase.IsGoodsReceiveNoteVisible().ToBarItemVisibility();
                barBtnPurchaseInvoice.Visibility = fv.Purchase.IsPurchaseInvoiceVisible().ToBarItemVisibility();
                barBtnCashPurchase.Visibility = fv.Purchase.IsCashPurchaseVisible().ToBarItemVisibility();
                barBtnPurchaseReturn.Visibility = fv.Purchase.IsPurchaseReturnVisible().ToBarItemVisibility();
                barBtnCancelPO.Visibility = fv.Purchase.IsCancelPOVisible().ToBarItemVisibility();
                barBtnGoodsReturn.Visibility = fv.Purchase.IsGoodsReturnVisible().ToBarItemVisibility();
                barBtnSupplierConsignment.Visibility = fv.Purchase.IsSupplierConsignmentVisible().ToBarItemVisibility();
                barBtnMonthlyPurchaseAnalysis.Visibility = fv.Purchase.IsMonthlyPurchaseAnalysisVisible().ToBarItemVisibility();
                barBtnOutstandingSupplierConsignment.Visibility = fv.Purchase.IsOutstandingSupplierConsignmentVisible().ToBarItemVisibility();
                barBtnPurchaseAnalysisByDocument.Visibility = fv.Purchase.IsPurchaseAnalysisByDocumentVisible().ToBarItemVisibility();
                barBtnSupplierPriceList.Visibility = fv.Purchase.IsSupplierPriceListVisible().ToBarItemVisibility();
                barBtnMultiDimensionalPurchaseAnalysis.Visibility = fv.Purchase.IsMultiDimensionalPurchaseAnalysisVisible().ToBarItemVisibility();
                barBtnPurchasePriceHistory.Visibility = fv.Purchase.IsPurchasePriceHistoryVisible().ToBarItemVisibility();
                barBtnTopBottomPurchaseRanking.Visibility = fv.Purchase.IsTopBottomPurchaseRankingVisible().ToBarItemVisibility();

                //BonusPoint
                barMenuBonusPoint.Visibility = fv.BonusPoint.IsBonusPointMenuVisible().ToBarItemVisibility();
                // The member check set here is reused later for the Change Member No command.
                barBtnMemberMaintenance.Visibility = fv.BonusPoint.IsMemberVisible().ToBarItemVisibility();
                barBtnMemberTypeMaintenance.Visibility = fv.BonusPoint.IsMemberTypeVisible().ToBarItemVisibility();
                barBtnRaceMaintenance.Visibility = fv.BonusPoint.IsRaceVisible().ToBarItemVisibility();
                barBtnBonusPointAdjustment.Visibility = fv.BonusPoint.IsBonusPointAdjustmentVisible().ToBarItemVisibility();
                barBtnBonusPointRedemption.Visibility = fv.BonusPoint.IsBonusPointRedemptionVisible().ToBarItemVisibility();
                barBtnBonusPointTransactionListing.Visibility = fv.BonusPoint.IsBonusPointTransactionVisible().ToBarItemVisibility();

                //Stock
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                // The sub-menu needs two things: the registry compatibility flag must be on and
                // ShowStockItemWithPOS must be true. If the flag is on but the stock check is
                // false, the sub-menu is hidden. If the stock check is true but the flag is off,
                // it is also hidden.
                barMenuMoreStockMaintenance.Visibility = (registry.GetBoolean(new RegistryID.Compatibility.UseNewItemMaintenance()) && fv.Stock.ShowStockItemWithPOS()).ToBarItemVisibility();
                // The Stock menu uses the same ShowStockItemWithPOS check, so when the Stock menu
                // is hidden, the more-stock-maintenance sub-menu is hidden too.
                barMenuStock.Visibility = fv.Stock.ShowStockItemWithPOS().ToBarItemVisibility();
                barBtnItemGroupMaintenance.Visibility = fv.Stock.IsStockGroupVisible().ToBarItemVisibility();
                barBtnItemTypeMaintenance.Visibility = fv.Stock.IsStockItemTypeVisible().ToBarItemVisibility();
                // The stock item check is reused in the Tools section for the Change Item Code and
                // Change Item UOM commands.
                barBtnItemMaintenance.Visibility = fv.Stock.IsStockItemVisible().ToBarItemVisibility();
                barBtnItemOpeningBalance.Visibility = fv.Stock.IsItemOpeningBalanceVisible().ToBarItemVisibility();
                barBtnItemPriceBook.Visibility = fv.Stock.IsItemPriceBookVisible().ToBarItemVisibility();
                barBtnItemBOM.Visibility = fv.Stock.IsItemBOMVisible().ToBarItemVisibility();
                barBtnItemPriceByCurrency.Visibility = fv.Stock.IsItemCurrencyPriceVisible().ToBarItemVisibility(); 
                barBtnItemPriceByLocation.Visibility = fv.Stock.IsItemLocationPriceVisible().ToBarItemVisibility(); 
                // The stock location check is reused for the Change Location command in the Tools
                // section.
                barBtnLocationMaintenance.Visibility = fv.Stock.IsStockLocationVisible().ToBarItemVisibility(); 
                barBtnItemPackageMaint.Visibility = fv.Stock.IsItemPackageVisible().ToBarItemVisibility();
                barBtnStockAdjustment.Visibility = fv.Stock.IsStockAdjustmentVisible().ToBarItemVisibility();
                barBtnStockIssue.Visibility = fv.Stock.IsStockIssueVisible().ToBarItemVisibility();
                barBtnStockReceive.Visibility =fv.Stock.IsStockReceiveVisible().ToBarItemVisibility();
                barBtnStockTransfer.Visibility = fv.Stock.IsStockTransferVisible().ToBarItemVisibility();
                barBtnStockUOMConversion.Visibility = fv.Stock.IsStockUOMConversionVisible().ToBarItemVisibility();
                barBtnStockUpdateCost.Visibility = fv.Stock.IsStockUpdateCostVisible().ToBarItemVisibility();
                barBtnStockWriteOff.Visibility = fv.Stock.IsStockWriteOffVisible().ToBarItemVisibility();
                // Both this button and the next read IsStockAssemblyVisible, so they always show
                // or hide together. Assembly order has its own check.
                barBtnBOMOptional.Visibility = fv.Stock.IsStockAssemblyVisible().ToBarItemVisibility();
                barBtnStockAssembly.Visibility = fv.Stock.IsStockAssemblyVisible().ToBarItemVisibility();
				barBtnStockAssemblyOrder.Visibility = fv.Stock.IsStockAssemblyOrderVisible().ToBarItemVisibility();
                barBtnBOMListing.Visibility = fv.Stock.IsBOMListingVisible().ToBarItemVisibility();
                // The stock reports that follow are each queried separately from the Stock group.
                barBtnStockMovement.Visibility = fv.Stock.IsStockMovementVisible().ToBarItemVisibility();
                barBtnStockAging.Visibility = fv.Stock.IsStockAgingVisible().ToBarItemVisibility();
                barBtnStockCard.Visibility = fv.Stock.IsStockCardVisible().ToBarItemVisibility();
                barBtnStockBalance.Visibility = fv.Stock.IsStockBalanceVisible().ToBarItemVisibility();
                barBtnStockBalanceByLocation.Visibility = fv.Stock.IsStockBalanceByLocationVisible().ToBarItemVisibility();
                barBtnItemProfitMargin.Visibility = fv.Stock.IsItemProfitMarginVisible().ToBarItemVisibility();
                barBtnReorderAdvice.Visibility = fv.Stock.IsReorderAdviceVisible().ToBarItemVisibility();
                barBtnInventoryPhysicalWorksheet.Visibility = fv.Stock.IsInventoryPhysicalWorksheetVisible().ToBarItemVisibility();
                barBtnStockStatus.Visibility = fv.Stock.IsStockStatusVisible().ToBarItemVisibility();
                barBtnExpiredItemBatch.Visibility = fv.Stock.IsExpiredItemBatchVisible().ToBarItemVisibility();
                barBtnIPWByConsignment.Visibility = fv.Stock.IsInventoryPhysicalWorksheetByConsignmentVisible().ToBarItemVisibility();
                barBtnDocumentItemTransaction.Visibility = fv.Stock.IsDocumentItemTransactionVisible().ToBarItemVisibility();

                //Business Flow
                barMenuBusinessFlow.Visibility = fv.BusinessFlow.IsBusinessFlowMenuVisible().ToBarItemVisibility();
                barBtnSalesOrderProcessing.Visibility = fv.BusinessFlow.IsSalesOrderProcessingVisible().ToBarItemVisibility();
                barBtnPurchaseRequestProcessing.Visibility = fv.BusinessFlow.IsPurchaseRequestProcessingVisible().ToBarItemVisibility();
                barBtnDeliveryRequestProcessing.Visibility = fv.BusinessFlow.IsDeliveryRequestProcessingVisible().ToBarItemVisibility();
                barBtnAssemblyOrderRequestProcessing.Visibility = fv.BusinessFlow.IsAssemblyOrderRequestProcessingVisible().ToBarItemVisibility();
                barBtnAssemblyOrderProcessing.Visibility = fv.BusinessFlow.IsAssemblyOrderProcessingVisible().ToBarItemVisibility();
                barBtnAssemblyProcessing.Visibility = fv.BusinessFlow.IsAssemblyRequestProcessingVisible().ToBarItemVisibility();

                //General Maint
                //Setup
                barBtnCompanyProfile.Visibility = fv.GeneralMaintenance.IsCompanyProfileVisible().ToBarItemVisibility();
                barBtnAccountTypeMaintenance.Visibility = fv.GeneralMaintenance.IsAccountTypeVisible().ToBarItemVisibility();
                barBtnJournalTypeMaintenance.Visibility = fv.GeneralMaintenance.IsJournalTypeVisible().ToBarItemVisibility();
                barBtnAddressMaintenance.Visibility = fv.GeneralMaintenance.IsAddressVisible().ToBarItemVisibility();
                barBtnAreaMaintenance.Visibility = fv.GeneralMaintenance.IsAreaVisible().ToBarItemVisibility();
                // The currency check is reused for the Change Currency Code command in the Tools
                // section.
                barBtnCurrencyMaintenance.Visibility = fv.GeneralMaintenance.IsCurrencyVisible().ToBarItemVisibility();
                // The sales and purchase agent checks are reused for the matching change-agent
                // commands in the Tools section.
                barBtnSalesAgentMaintenance.Visibility = fv.GeneralMaintenance.IsSalesAgentVisible().ToBarItemVisibility();
                barBtnPurchaseAgentMaintenance.Visibility = fv.GeneralMaintenance.IsPurchaseAgentVisible().ToBarItemVisibility();
                // The project and department checks are reused for the Change Project No and
                // Change Dept No commands.
                barBtnProjectMaintenance.Visibility = fv.GeneralMaintenance.IsProjectVisible().ToBarItemVisibility();
                barBtnDepartmentMaintenance.Visibility = fv.GeneralMaintenance.IsDepartmentVisible().ToBarItemVisibility();
                barBtnFooterMaintenance.Visibility = fv.GeneralMaintenance.IsFooterVisible().ToBarItemVisibility();
                barBtnDocumentNumberingFormatMaintenance.Visibility = fv.GeneralMaintenance.IsDocumentNumberingFormatVisible().ToBarItemVisibility();
                barBtnCreditTermMaintenance.Visibility = fv.GeneralMaintenance.IsCreditTermVisible().ToBarItemVisibility();
                barBtnDebtorTypeMaintenance.Visibility = fv.GeneralMaintenance.IsDebtorTypeVisible().ToBarItemVisibility();
                barBtnCreditorTypeMaintenance.Visibility = fv.GeneralMaintenance.IsCreditorTypeVisible().ToBarItemVisibility();
                barBtnPaymentMethodMaintenance.Visibility = fv.GeneralMaintenance.IsPaymentMethodVisible().ToBarItemVisibility();
                barBtnCNTypeMaintenance.Visibility = fv.GeneralMaintenance.IsCNTypeVisible().ToBarItemVisibility();
                barBtnDNTypeMaintenance.Visibility = fv.GeneralMaintenance.IsDNTypeVisible().ToBarItemVisibility();
                barBtnUserMaintenance.Visibility = fv.GeneralMaintenance.IsUserVisible().ToBarItemVisibility();
                barBtnSetPassword.Visibility = fv.GeneralMaintenance.IsSetPasswordVisible().ToBarItemVisibility();
                barBtnPriceCategoryMaintenance.Visibility = fv.GeneralMaintenance.IsPriceCategoryVisible().ToBarItemVisibility();
                barBtnShippingMethodMaintenance.Visibility = fv.GeneralMaintenance.IsShippingMethodVisible().ToBarItemVisibility();
                barBtnPostingAccountGroupMaintenance.Visibility = fv.GeneralMaintenance.IsPostingAccountGroupMaintenanceVisible().ToBarItemVisibility();
                //General Maint - Balance
                barBtnLYBalance.Visibility = fv.GL.IsLastYearBalanceVisible().ToBarItemVisibility();

                barBtnUDLMaintenance.Visibility = fv.GeneralMaintenance.IsUserDefinedListMaintenanceVisible().ToBarItemVisibility();
                // The withholding tax check is reused for the Change Withholding Tax Code command.
                barBtnWithholdingTaxMaintenance.Visibility = fv.GeneralMaintenance.IsWithholdingTaxVisible().ToBarItemVisibility();

                //Tools
                barBtnReportDesignCenter.Visibility = fv.Tools.IsReportDesignerVisible().ToBarItemVisibility();
                barBtnBackup.Visibility = fv.Tools.IsBackupVisible().ToBarItemVisibility();
                // The result assigned here can be overridden at the very end of the method by the
                // startup flag.
                barBtnRestore.Visibility = fv.Tools.IsRestoreVisible().ToBarItemVisibility();
                barBtnAuditTrail.Visibility = fv.Tools.IsAuditTrailVisible().ToBarItemVisibility();
                // The Change Code sub-menu has its own Tools check. The individual change commands
                // below are set separately and do not feed into it.
                barMenuChangeCode.Visibility = fv.Tools.IsChangeCodeVisible().ToBarItemVisibility();
                barBtnRecalculateStockCosting.Visibility = fv.Tools.IsRecalculateStockCostingVisible().ToBarItemVisibility();
                barBtnPlugInsManager.Visibility =fv.Tools.IsPlugInManagerVisible().ToBarItemVisibility();
                barBtnOptions.Visibility = fv.Tools.IsOptionsVisible().ToBarItemVisibility();
                barBtnSystemOptionPolicy.Visibility = fv.Tools.IsSystemOptionPolicyVisible().ToBarItemVisibility();
                barBtnManageFiscalYear.Visibility = fv.Tools.IsManageFiscalYearVisible().ToBarItemVisibility();
                barBtnProductEdition.Visibility= fv.Tools.IsProductEditionVisible().ToBarItemVisibility();
                barBtnModuleSetting.Visibility = fv.Tools.IsModuleSettingVisible().ToBarItemVisibility();
                // The license control button takes its answer from the account book registration
                // check.
                barBtnLicenseControl.Visibility = fv.Tools.IsAccountBookRegistrationVisible().ToBarItemVisibility();
                // Only five change commands have dedicated Tools checks: account number, branch,
                // item UOM rate, item batch and serial number. The others below reuse the
                // maintenance check of the record they change.
                barBtnChangeAccNo.Visibility = fv.Tools.IsChangeAccNoVisible().ToBarItemVisibility();
                barBtnChangeBranch.Visibility = fv.Tools.IsChangeBranchVisible().ToBarItemVisibility();
                // Item code and item UOM changes both follow stock item access. So a user allowed
                // to maintain stock items sees both, and a user denied it sees neither.
                barBtnChangeItemCode.Visibility = fv.Stock.IsStockItemVisible().ToBarItemVisibility();
                barBtnChangeItemUOM.Visibility = fv.Stock.IsStockItemVisible().ToBarItemVisibility();
                barBtnChangeItemUOMRate.Visibility = fv.Tools.IsChangeItemUOMRateVisible().ToBarItemVisibility();
                barBtnChangeCurrencyCode.Visibility = fv.GeneralMaintenance.IsCurrencyVisible().ToBarItemVisibility();
                barBtnChangeLocation.Visibility = fv.Stock.IsStockLocationVisible().ToBarItemVisibility();
                barBtnChangeProjNo.Visibility = fv.GeneralMaintenance.IsProjectVisible().ToBarItemVisibility();
                barBtnChangeDeptNo.Visibility = fv.GeneralMaintenance.IsDepartmentVisible().ToBarItemVisibility();
                // The tax type change reads the GST group's tax type check, the same one used for
                // tax code maintenance in the Tax section.
                barBtnChangeTaxType.Visibility = fv.GST.IsTaxTypeVisible().ToBarItemVisibility();
                barBtnChangeItemBatch.Visibility = fv.Tools.IsChangeItemBatchVisible().ToBarItemVisibility();
                barBtnChangeSalesAgent.Visibility = fv.GeneralMaintenance.IsSalesAgentVisible().ToBarItemVisibility();
                barBtnChangePurchaseAgent.Visibility = fv.GeneralMaintenance.IsPurchaseAgentVisible().ToBarItemVisibility();
                barBtnChangeSerialNumber.Visibility = fv.Tools.IsChangeSerialNoVisible().ToBarItemVisibility();
                barBtnChangeMemberNo.Visibility = fv.BonusPoint.IsMemberVisible().ToBarItemVisibility();
                barBtnChangeWithholdingTaxCode.Visibility = fv.GeneralMaintenance.IsWithholdingTaxVisible().ToBarItemVisibility();
                // The tariff code change shares IsTariffVisible with tariff maintenance below, so
                // the two always match.
                barBtnChangeTariffCode.Visibility = fv.GST.IsTariffVisible().ToBarItemVisibility();

                barBtnManageNotificationMessages.Visibility = fv.Tools.IsManageNotificationVisible().ToBarItemVisibility();
                barBtnNotificationInbox.Visibility = fv.Tools.IsNotificationInboxVisible().ToBarItemVisibility();
                barBtnGlobalPriceChange.Visibility = fv.Tools.IsGlobalPriceChangeVisible().ToBarItemVisibility();
                barBtnPrintBarCode.Visibility = fv.Tools.IsPrintBarCodeVisible().ToBarItemVisibility();
                barBtnPASync.Visibility = fv.Tools.IsPASyncVisible().ToBarItemVisibility();
                barBtnPAProfileMaintenance.Visibility = fv.Tools.IsPAProfileMaintenanceVisible().ToBarItemVisibility();
                // This sub-menu is set from its own Tools check, independently of the two items
                // just above it.
                barMenuPocketTelroNex.Visibility = fv.Tools.IsPocketTelroNexMenuVisible().ToBarItemVisibility();
                barBtnNetworkUsersMonitor.Visibility = fv.Tools.IsNetworkUsersMonitorVisible().ToBarItemVisibility();
                barBtnClearNoTrxSerialNo.Visibility = fv.Tools.IsClearNoTransactionSerialNumbersVisible().ToBarItemVisibility();
                barBtnActivityStream.Visibility = fv.Tools.IsActivityStreamVisible().ToBarItemVisibility();


                //Tax
                barMenuTax.Visibility = fv.GST.IsTaxMenuVisible().ToBarItemVisibility();
                barMenuIRAS.Visibility = fv.GST.IsIRASMenuVisible().ToBarItemVisibility();
                barMenuGST.Visibility = fv.GST.IsGSTMenuVisible().ToBarItemVisibility();
                barMenuSST.Visibility = fv.GST.IsSSTMenuVisible().ToBarItemVisibility();
                // Tax code maintenance uses IsTaxTypeVisible, the same check as the Change Tax
                // Type command in the Tools section.
                barBtnTaxCodeMaintenance.Visibility = fv.GST.IsTaxTypeVisible().ToBarItemVisibility();
                barBtnTariffMaintenance.Visibility = fv.GST.IsTariffVisible().ToBarItemVisibility();
                barBtnTaxDocumentNoMaintenance.Visibility = fv.GST.IsTaxDocumentNumberVisible().ToBarItemVisibility();
                barBtnTaxTransactionListing.Visibility = fv.GST.IsTaxTransactionListingVisible().ToBarItemVisibility();
                barBtnTaxTransactionAuditTrail.Visibility = fv.GST.IsTaxTransactionAuditVisible().ToBarItemVisibility();
                barBtnTaxTransactionChangedTracking.Visibility = fv.GST.IsTaxTransactionChangedVisible().ToBarItemVisibility();
                barBtnMonthlyTaxableAmountAnalysis.Visibility = fv.GST.IsMonthlyTaxableAmountAnalysisVisible().ToBarItemVisibility();
                barBtnManageARBadDebt.Visibility = fv.GST.IsARBadDebtVisible().ToBarItemVisibility();
                barBtnManageAPBadDebt.Visibility = fv.GST.IsAPBadDebtVisible().ToBarItemVisibility();
                // The GST processing items and the SST items further down are queried one by one.
                // They are not tied to the result of the GST or SST menu checks.
                barBtnGSTProcessor.Visibility = fv.GST.IsGSTProcessorVisible().ToBarItemVisibility();
                barBtnGSTInstantInfo.Visibility = fv.GST.IsGSTInstantInfoVisible().ToBarItemVisibility();
                barBtnGenerateIAF.Visibility = fv.GST.IsGenerateIRASAuditFileVisible().ToBarItemVisibility();
                barBtnGiftRule.Visibility = fv.GST.IsGiftRuleVisible().ToBarItemVisibility();
                barBtnGSTPartialExemptionMaint.Visibility = fv.GST.IsGSTPartialExemptionVisible().ToBarItemVisibility();
                barBtnGSTCapitalGoodsMaint.Visibility = fv.GST.IsGSTCapitalGoodsVisible().ToBarItemVisibility();
                barBtnGSTCapitalGoodsAdjSchedule.Visibility = fv.GST.IsGSTCapitalGoodsAdjustmentScheduleVisible().ToBarItemVisibility();
                barBtnTaxPaymentCollection.Visibility = fv.GST.IsTaxPaymentCollectionVisible().ToBarItemVisibility();
                barBtnOutstandingServiceTaxListing.Visibility = fv.GST.IsOutstandingServiceTaxListingVisible().ToBarItemVisibility();
                barBtnSSTProcessor.Visibility = fv.GST.IsSSTProcessorVisible().ToBarItemVisibility();
                barBtnSSTInstantInfo.Visibility = fv.GST.IsSSTInstantInfoVisible().ToBarItemVisibility();
                barBtnSST02AGenerator.Visibility = fv.GST.IsSST02AGeneratorVisible().ToBarItemVisibility();

                // Plug-in menus are handled separately. Only the direct links of bar1 are scanned,
                // and a link is passed on only when its item is a sub-menu. Plain buttons on bar1
                // are left as they are.
                for (int i = 0; i < bar1.LinksPersistInfo.Count; i++)
                {
                    if (bar1.LinksPersistInfo[i].Item is BarSubItem)
                    {
                        // The cast cannot fail because the type check on the line above has
                        // already passed.
                        BarSubItem item = (BarSubItem)bar1.LinksPersistInfo[i].Item;
                        // Only sub-menus tagged with a PlugInInfo are passed on. Untagged
                        // sub-menus keep the visibility assigned earlier. SetPlugInsMenuVisibility
                        // receives the sub-menu itself.
                        if (item.Tag != null && item.Tag is PlugInInfo)
                        {
                            this.SetPlugInsMenuVisibility(item);
                        }
                    }
                }
			}
			catch (AppException ex)
			{
				// The message is shown and nothing is rethrown, so execution continues to the home
				// page refresh and the startup overrides.
				AppMessage.ShowErrorMessage(ex.Message);
			}
			finally
			{
				// This runs on every exit from the try, including uncaught exceptions, so the
				// rights object never keeps caching on after this pass.
				myUserAuthentication.AccessRight.UseCache = false;
			}
            // The home page is optional. When it exists, it is refreshed only after the menu pass,
            // in every case that reaches this point, including after an AppException.
            if (myHomePage != null)
            {
                // InvokeRequired is true when this runs on a thread other than the one that
                // created the home page. In that case both refreshes are sent to that thread.
                if (myHomePage.InvokeRequired)
                {
                    // Invoke waits until each call finishes, so the header update is done before
                    // the function visibility refresh, the same order as in the direct branch.
                    myHomePage.Invoke(new MethodInvoker(myHomePage.UpdateApplicationEditionHeader));
                    myHomePage.Invoke(new MethodInvoker(myHomePage.RefreshFunctionVisibility));
                }
                else
                {
                    // On the home page's own thread the same two refreshes are called directly, in
                    // the same order.
                    myHomePage.UpdateApplicationEditionHeader();
                    myHomePage.RefreshFunctionVisibility();
                }
            }
            // These overrides run after the try/catch and the home page refresh, so they win over
            // the access-rights results computed above. They run even if an AppException was
            // caught.
            if (CYDETORUseStartup.ForCYDETOR)
            {
                // This replaces the value set from IsManageAccountBookVisible at the start of the
                // File section.
                barBtnManageAccountBook.Visibility = BarItemVisibility.Never;
                // This login button is not set anywhere else in this method. It is changed only
                // when the startup flag is on.
                barBtnLoginToNewAccountBook.Visibility = BarItemVisibility.Never;
                // This replaces the value set from the Tools restore check.
                barBtnRestore.Visibility = BarItemVisibility.Never;
            }
        }
    }
}
