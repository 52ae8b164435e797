/*
 * Fills the GL, AR, AP, inquiry and stock menus with their ordered links, then gives each button
 * its localized resources, Id, name and click handler.
 */
namespace CYDETOR.TelroNex.MainEntry
{
    partial class FormMain
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.barMenuGL.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAccountMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCashBookEntry, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnJournalEntry),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnForeignCurrencyRevaluation, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnUnrealizedGainLoss, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnOpeningBalanceMaintenance, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnYTDBalance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBankReconciliation, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnStockValue, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBudget),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnFADisposalEntry, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewJournalSummary, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMultiDimensionalLedgerAnalysis),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLedger, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnJournalOfTransaction),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAuditTrailListing),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnBankBookAnalysis, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnCashFlowForecast, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnReceiptPayment, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnDepreciationNetBook, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnGainLossOnAssetDisposal, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnWithholdingTaxTransListing, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnChequeListing, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnReturnedChequeListing, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnSalesAgentExpenses, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnProjectProfitMarginReport, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTrialBalance, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnProfitLossStatement),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBalanceSheetStatement),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnAccountDetails, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnCashFlowStatement, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnTransactionalPnL, "", false, false, true, 0)});
            this.barMenuGL.Name = "barMenuGL";
            this.barMenuGL.Popup += new System.EventHandler(this.barMenuGL_Popup);
            // 
            // barBtnAccountMaintenance
            // 
            resources.ApplyResources(this.barBtnAccountMaintenance, "barBtnAccountMaintenance");
            this.barBtnAccountMaintenance.Id = 47;
            this.barBtnAccountMaintenance.Name = "barBtnAccountMaintenance";
            this.barBtnAccountMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem38_ItemClick);
            // 
            // barBtnCashBookEntry
            // 
            resources.ApplyResources(this.barBtnCashBookEntry, "barBtnCashBookEntry");
            this.barBtnCashBookEntry.Id = 1;
            this.barBtnCashBookEntry.Name = "barBtnCashBookEntry";
            this.barBtnCashBookEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barBtnJournalEntry
            // 
            resources.ApplyResources(this.barBtnJournalEntry, "barBtnJournalEntry");
            this.barBtnJournalEntry.Id = 9;
            this.barBtnJournalEntry.Name = "barBtnJournalEntry";
            this.barBtnJournalEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barBtnForeignCurrencyRevaluation
            // 
            resources.ApplyResources(this.barBtnForeignCurrencyRevaluation, "barBtnForeignCurrencyRevaluation");
            this.barBtnForeignCurrencyRevaluation.Id = 208;
            this.barBtnForeignCurrencyRevaluation.Name = "barBtnForeignCurrencyRevaluation";
            this.barBtnForeignCurrencyRevaluation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnForeignCurrencyRevaluation_ItemClick);
            // 
            // barBtnUnrealizedGainLoss
            // 
            resources.ApplyResources(this.barBtnUnrealizedGainLoss, "barBtnUnrealizedGainLoss");
            this.barBtnUnrealizedGainLoss.Id = 273;
            this.barBtnUnrealizedGainLoss.Name = "barBtnUnrealizedGainLoss";
            this.barBtnUnrealizedGainLoss.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnUnrealizedGainLoss_ItemClick);
            // 
            // barBtnOpeningBalanceMaintenance
            // 
            resources.ApplyResources(this.barBtnOpeningBalanceMaintenance, "barBtnOpeningBalanceMaintenance");
            this.barBtnOpeningBalanceMaintenance.Id = 39;
            this.barBtnOpeningBalanceMaintenance.Name = "barBtnOpeningBalanceMaintenance";
            this.barBtnOpeningBalanceMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem30_ItemClick);
            // 
            // barBtnYTDBalance
            // 
            resources.ApplyResources(this.barBtnYTDBalance, "barBtnYTDBalance");
            this.barBtnYTDBalance.Id = 147;
            this.barBtnYTDBalance.Name = "barBtnYTDBalance";
            this.barBtnYTDBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnYTDBalance_ItemClick);
            // 
            // barBtnBankReconciliation
            // 
            resources.ApplyResources(this.barBtnBankReconciliation, "barBtnBankReconciliation");
            this.barBtnBankReconciliation.Id = 85;
            this.barBtnBankReconciliation.Name = "barBtnBankReconciliation";
            this.barBtnBankReconciliation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem76_ItemClick);
            // 
            // barBtnStockValue
            // 
            resources.ApplyResources(this.barBtnStockValue, "barBtnStockValue");
            this.barBtnStockValue.Id = 150;
            this.barBtnStockValue.Name = "barBtnStockValue";
            this.barBtnStockValue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnStockValue_ItemClick);
            // 
            // barBtnBudget
            // 
            resources.ApplyResources(this.barBtnBudget, "barBtnBudget");
            this.barBtnBudget.Id = 145;
            this.barBtnBudget.Name = "barBtnBudget";
            this.barBtnBudget.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBudget_ItemClick);
            // 
            // barBtnFADisposalEntry
            // 
            resources.ApplyResources(this.barBtnFADisposalEntry, "barBtnFADisposalEntry");
            this.barBtnFADisposalEntry.Id = 177;
            this.barBtnFADisposalEntry.Name = "barBtnFADisposalEntry";
            this.barBtnFADisposalEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFADisposalEntry_ItemClick);
            // 
            // barBtnViewJournalSummary
            // 
            resources.ApplyResources(this.barBtnViewJournalSummary, "barBtnViewJournalSummary");
            this.barBtnViewJournalSummary.Id = 263;
            this.barBtnViewJournalSummary.Name = "barBtnViewJournalSummary";
            this.barBtnViewJournalSummary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewJournalSummary_ItemClick);
            // 
            // barBtnMultiDimensionalLedgerAnalysis
            // 
            resources.ApplyResources(this.barBtnMultiDimensionalLedgerAnalysis, "barBtnMultiDimensionalLedgerAnalysis");
            this.barBtnMultiDimensionalLedgerAnalysis.Id = 257;
            this.barBtnMultiDimensionalLedgerAnalysis.Name = "barBtnMultiDimensionalLedgerAnalysis";
            this.barBtnMultiDimensionalLedgerAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMultiDimensionalLedgerAnalysis_ItemClick);
            // 
            // barBtnLedger
            // 
            resources.ApplyResources(this.barBtnLedger, "barBtnLedger");
            this.barBtnLedger.Id = 120;
            this.barBtnLedger.Name = "barBtnLedger";
            this.barBtnLedger.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnLedger_ItemClick);
            // 
            // barBtnJournalOfTransaction
            // 
            resources.ApplyResources(this.barBtnJournalOfTransaction, "barBtnJournalOfTransaction");
            this.barBtnJournalOfTransaction.Id = 63;
            this.barBtnJournalOfTransaction.Name = "barBtnJournalOfTransaction";
            this.barBtnJournalOfTransaction.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem54_ItemClick);
            // 
            // barBtnAuditTrailListing
            // 
            resources.ApplyResources(this.barBtnAuditTrailListing, "barBtnAuditTrailListing");
            this.barBtnAuditTrailListing.Id = 326;
            this.barBtnAuditTrailListing.Name = "barBtnAuditTrailListing";
            this.barBtnAuditTrailListing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAuditTrailListing_ItemClick);
            // 
            // barBtnBankBookAnalysis
            // 
            resources.ApplyResources(this.barBtnBankBookAnalysis, "barBtnBankBookAnalysis");
            this.barBtnBankBookAnalysis.Id = 151;
            this.barBtnBankBookAnalysis.Name = "barBtnBankBookAnalysis";
            this.barBtnBankBookAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBankBookManager_ItemClick);
            // 
            // barBtnCashFlowForecast
            // 
            resources.ApplyResources(this.barBtnCashFlowForecast, "barBtnCashFlowForecast");
            this.barBtnCashFlowForecast.Id = 197;
            this.barBtnCashFlowForecast.Name = "barBtnCashFlowForecast";
            this.barBtnCashFlowForecast.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCashFlowForecast_ItemClick);
            // 
            // barBtnReceiptPayment
            // 
            resources.ApplyResources(this.barBtnReceiptPayment, "barBtnReceiptPayment");
            this.barBtnReceiptPayment.Id = 173;
            this.barBtnReceiptPayment.Name = "barBtnReceiptPayment";
            this.barBtnReceiptPayment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReceiptPayment_ItemClick);
            // 
            // barBtnDepreciationNetBook
            // 
            resources.ApplyResources(this.barBtnDepreciationNetBook, "barBtnDepreciationNetBook");
            this.barBtnDepreciationNetBook.Id = 170;
            this.barBtnDepreciationNetBook.Name = "barBtnDepreciationNetBook";
            this.barBtnDepreciationNetBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDepreciationNetBook_ItemClick);
            // 
            // barBtnGainLossOnAssetDisposal
            // 
            resources.ApplyResources(this.barBtnGainLossOnAssetDisposal, "barBtnGainLossOnAssetDisposal");
            this.barBtnGainLossOnAssetDisposal.Id = 178;
            this.barBtnGainLossOnAssetDisposal.Name = "barBtnGainLossOnAssetDisposal";
            this.barBtnGainLossOnAssetDisposal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGainLossOnAssetDisposal_ItemClick);
            // 
            // barBtnWithholdingTaxTransListing
            // 
            resources.ApplyResources(this.barBtnWithholdingTaxTransListing, "barBtnWithholdingTaxTransListing");
            this.barBtnWithholdingTaxTransListing.Id = 300;
            this.barBtnWithholdingTaxTransListing.Name = "barBtnWithholdingTaxTransListing";
            this.barBtnWithholdingTaxTransListing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnWithholdingTaxTransListing_ItemClick);
            // 
            // barBtnChequeListing
            // 
            resources.ApplyResources(this.barBtnChequeListing, "barBtnChequeListing");
            this.barBtnChequeListing.Id = 256;
            this.barBtnChequeListing.Name = "barBtnChequeListing";
            this.barBtnChequeListing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChequeListing_ItemClick);
            // 
            // barBtnReturnedChequeListing
            // 
            resources.ApplyResources(this.barBtnReturnedChequeListing, "barBtnReturnedChequeListing");
            this.barBtnReturnedChequeListing.Id = 209;
            this.barBtnReturnedChequeListing.Name = "barBtnReturnedChequeListing";
            this.barBtnReturnedChequeListing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReturnedChequeListing_ItemClick);
            // 
            // barBtnSalesAgentExpenses
            // 
            resources.ApplyResources(this.barBtnSalesAgentExpenses, "barBtnSalesAgentExpenses");
            this.barBtnSalesAgentExpenses.Id = 228;
            this.barBtnSalesAgentExpenses.Name = "barBtnSalesAgentExpenses";
            this.barBtnSalesAgentExpenses.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSalesAgentExpenses_ItemClick);
            // 
            // barBtnProjectProfitMarginReport
            // 
            resources.ApplyResources(this.barBtnProjectProfitMarginReport, "barBtnProjectProfitMarginReport");
            this.barBtnProjectProfitMarginReport.Id = 280;
            this.barBtnProjectProfitMarginReport.Name = "barBtnProjectProfitMarginReport";
            this.barBtnProjectProfitMarginReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnProjectProfitMarginReport_ItemClick);
            // 
            // barBtnTrialBalance
            // 
            resources.ApplyResources(this.barBtnTrialBalance, "barBtnTrialBalance");
            this.barBtnTrialBalance.Id = 127;
            this.barBtnTrialBalance.Name = "barBtnTrialBalance";
            this.barBtnTrialBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTrialBalance_ItemClick);
            // 
            // barBtnProfitLossStatement
            // 
            resources.ApplyResources(this.barBtnProfitLossStatement, "barBtnProfitLossStatement");
            this.barBtnProfitLossStatement.Id = 122;
            this.barBtnProfitLossStatement.Name = "barBtnProfitLossStatement";
            this.barBtnProfitLossStatement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnProfitLossStatement_ItemClick);
            // 
            // barBtnBalanceSheetStatement
            // 
            resources.ApplyResources(this.barBtnBalanceSheetStatement, "barBtnBalanceSheetStatement");
            this.barBtnBalanceSheetStatement.Id = 123;
            this.barBtnBalanceSheetStatement.Name = "barBtnBalanceSheetStatement";
            this.barBtnBalanceSheetStatement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBalanceSheetStatement_ItemClick);
            // 
            // barBtnAccountDetails
            // 
            resources.ApplyResources(this.barBtnAccountDetails, "barBtnAccountDetails");
            this.barBtnAccountDetails.Id = 154;
            this.barBtnAccountDetails.Name = "barBtnAccountDetails";
            this.barBtnAccountDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPrintAGroup_ItemClick);
            // 
            // barBtnCashFlowStatement
            // 
            resources.ApplyResources(this.barBtnCashFlowStatement, "barBtnCashFlowStatement");
            this.barBtnCashFlowStatement.Id = 198;
            this.barBtnCashFlowStatement.Name = "barBtnCashFlowStatement";
            this.barBtnCashFlowStatement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCashFlowStatement_ItemClick);
            // 
            // barBtnTransactionalPnL
            // 
            resources.ApplyResources(this.barBtnTransactionalPnL, "barBtnTransactionalPnL");
            this.barBtnTransactionalPnL.Id = 224;
            this.barBtnTransactionalPnL.Name = "barBtnTransactionalPnL";
            this.barBtnTransactionalPnL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTransactionalPnL_ItemClick);

            //
            // barMenuAR
            //
            resources.ApplyResources(this.barMenuAR, "barMenuAR");
            this.barMenuAR.Id = 14;
            this.barMenuAR.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(barBtnDebtorMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnARInvoiceEntry, true),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnARReceivePayment),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnARDNEntry),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnARCNEntry),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnARRefundEntry, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnARAPContraEntry, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnARDepositEntry, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnOutstandingARInvoice, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnOutstandingARDeposit, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnDebtorAging, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnDebtorAgingByAgent, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnDebtorBalance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnDebtorStatement),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnDebtorCollection),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnDebtorCollectionByAgent, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnMonthlySalesAndCollectionAnalysis, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnARAnalysisByDocument, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnOverdueLetter, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnCommissionByCollection, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnARCNAnalysis),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnARDNAnalysis, "", false, false, true, 0)});
            this.barMenuAR.Name = "barMenuAR";
            // 
            // barBtnDebtorMaintenance
            // 
            resources.ApplyResources(this.barBtnDebtorMaintenance, "barBtnDebtorMaintenance");
            this.barBtnDebtorMaintenance.Id = 15;
            this.barBtnDebtorMaintenance.Name = "barBtnDebtorMaintenance";
            this.barBtnDebtorMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            // 
            // barBtnARInvoiceEntry
            // 
            resources.ApplyResources(this.barBtnARInvoiceEntry, "barBtnARInvoiceEntry");
            this.barBtnARInvoiceEntry.Id = 48;
            this.barBtnARInvoiceEntry.Name = "barBtnARInvoiceEntry";
            this.barBtnARInvoiceEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem39_ItemClick);
            // 
            // barBtnARReceivePayment
            // 
            resources.ApplyResources(this.barBtnARReceivePayment, "barBtnARReceivePayment");
            this.barBtnARReceivePayment.Id = 57;
            this.barBtnARReceivePayment.Name = "barBtnARReceivePayment";
            this.barBtnARReceivePayment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem48_ItemClick);
            // 
            // barBtnARDNEntry
            // 
            resources.ApplyResources(this.barBtnARDNEntry, "barBtnARDNEntry");
            this.barBtnARDNEntry.Id = 61;
            this.barBtnARDNEntry.Name = "barBtnARDNEntry";
            this.barBtnARDNEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem52_ItemClick);
            // 
            // barBtnARCNEntry
            // 
            resources.ApplyResources(this.barBtnARCNEntry, "barBtnARCNEntry");
            this.barBtnARCNEntry.Id = 62;
            this.barBtnARCNEntry.Name = "barBtnARCNEntry";
            this.barBtnARCNEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem53_ItemClick);
            // 
            // barBtnARRefundEntry
            // 
            resources.ApplyResources(this.barBtnARRefundEntry, "barBtnARRefundEntry");
            this.barBtnARRefundEntry.Id = 80;
            this.barBtnARRefundEntry.Name = "barBtnARRefundEntry";
            this.barBtnARRefundEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem71_ItemClick);
            // 
            // barBtnARAPContraEntry
            // 
            resources.ApplyResources(this.barBtnARAPContraEntry, "barBtnARAPContraEntry");
            this.barBtnARAPContraEntry.Id = 82;
            this.barBtnARAPContraEntry.Name = "barBtnARAPContraEntry";
            this.barBtnARAPContraEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem73_ItemClick);
            // 
            // barBtnARDepositEntry
            // 
            resources.ApplyResources(this.barBtnARDepositEntry, "barBtnARDepositEntry");
            this.barBtnARDepositEntry.Id = 66;
            this.barBtnARDepositEntry.Name = "barBtnARDepositEntry";
            this.barBtnARDepositEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem57_ItemClick);
            // 
            // barBtnOutstandingARInvoice
            // 
            resources.ApplyResources(this.barBtnOutstandingARInvoice, "barBtnOutstandingARInvoice");
            this.barBtnOutstandingARInvoice.Id = 100;
            this.barBtnOutstandingARInvoice.Name = "barBtnOutstandingARInvoice";
            this.barBtnOutstandingARInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOutstandingARInvoice_ItemClick);
            // 
            // barBtnOutstandingARDeposit
            // 
            resources.ApplyResources(this.barBtnOutstandingARDeposit, "barBtnOutstandingARDeposit");
            this.barBtnOutstandingARDeposit.Id = 101;
            this.barBtnOutstandingARDeposit.Name = "barBtnOutstandingARDeposit";
            this.barBtnOutstandingARDeposit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOutstandingARDeposit_ItemClick);
            // 
            // barBtnDebtorAging
            // 
            resources.ApplyResources(this.barBtnDebtorAging, "barBtnDebtorAging");
            this.barBtnDebtorAging.Id = 83;
            this.barBtnDebtorAging.Name = "barBtnDebtorAging";
            this.barBtnDebtorAging.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDebtorAging_ItemClick);
            // 
            // barBtnDebtorAgingByAgent
            // 
            resources.ApplyResources(this.barBtnDebtorAgingByAgent, "barBtnDebtorAgingByAgent");
            this.barBtnDebtorAgingByAgent.Id = 175;
            this.barBtnDebtorAgingByAgent.Name = "barBtnDebtorAgingByAgent";
            this.barBtnDebtorAgingByAgent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDebtorAgingByAgent_ItemClick);
            // 
            // barBtnDebtorBalance
            // 
            resources.ApplyResources(this.barBtnDebtorBalance, "barBtnDebtorBalance");
            this.barBtnDebtorBalance.Id = 90;
            this.barBtnDebtorBalance.Name = "barBtnDebtorBalance";
            this.barBtnDebtorBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDebtorBalance_ItemClick);
            // 
            // barBtnDebtorStatement
            // 
            resources.ApplyResources(this.barBtnDebtorStatement, "barBtnDebtorStatement");
            this.barBtnDebtorStatement.Id = 99;
            this.barBtnDebtorStatement.Name = "barBtnDebtorStatement";
            this.barBtnDebtorStatement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDebtorStatement_ItemClick);
            // 
            // barBtnDebtorCollection
            // 
            resources.ApplyResources(this.barBtnDebtorCollection, "barBtnDebtorCollection");
            this.barBtnDebtorCollection.Id = 102;
            this.barBtnDebtorCollection.Name = "barBtnDebtorCollection";
            this.barBtnDebtorCollection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDebtorCollection_ItemClick);
            // 
            // barBtnDebtorCollectionByAgent
            // 
            resources.ApplyResources(this.barBtnDebtorCollectionByAgent, "barBtnDebtorCollectionByAgent");
            this.barBtnDebtorCollectionByAgent.Id = 255;
            this.barBtnDebtorCollectionByAgent.Name = "barBtnDebtorCollectionByAgent";
            this.barBtnDebtorCollectionByAgent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDebtorCollectionByAgent_ItemClick);
            // 
            // barBtnMonthlySalesAndCollectionAnalysis
            // 
            resources.ApplyResources(this.barBtnMonthlySalesAndCollectionAnalysis, "barBtnMonthlySalesAndCollectionAnalysis");
            this.barBtnMonthlySalesAndCollectionAnalysis.Id = 103;
            this.barBtnMonthlySalesAndCollectionAnalysis.Name = "barBtnMonthlySalesAndCollectionAnalysis";
            this.barBtnMonthlySalesAndCollectionAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMonthlySalesAndCollectionAnalysis_ItemClick);
            // 
            // barBtnARAnalysisByDocument
            // 
            resources.ApplyResources(this.barBtnARAnalysisByDocument, "barBtnARAnalysisByDocument");
            this.barBtnARAnalysisByDocument.Id = 105;
            this.barBtnARAnalysisByDocument.Name = "barBtnARAnalysisByDocument";
            this.barBtnARAnalysisByDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barARAnalysisByDocument_ItemClick);
            // 
            // barBtnOverdueLetter
            // 
            resources.ApplyResources(this.barBtnOverdueLetter, "barBtnOverdueLetter");
            this.barBtnOverdueLetter.Id = 106;
            this.barBtnOverdueLetter.Name = "barBtnOverdueLetter";
            this.barBtnOverdueLetter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOverdueLetter_ItemClick);
            // 
            // barBtnCommissionByCollection
            // 
            resources.ApplyResources(this.barBtnCommissionByCollection, "barBtnCommissionByCollection");
            this.barBtnCommissionByCollection.Id = 169;
            this.barBtnCommissionByCollection.Name = "barBtnCommissionByCollection";
            this.barBtnCommissionByCollection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCommissionByCollection_ItemClick);
            // 
            // barBtnARCNAnalysis
            // 
            resources.ApplyResources(this.barBtnARCNAnalysis, "barBtnARCNAnalysis");
            this.barBtnARCNAnalysis.Id = 212;
            this.barBtnARCNAnalysis.Name = "barBtnARCNAnalysis";
            this.barBtnARCNAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnARCNAnalysis_ItemClick);
            // 
            // barBtnARDNAnalysis
            // 
            resources.ApplyResources(this.barBtnARDNAnalysis, "barBtnARDNAnalysis");
            this.barBtnARDNAnalysis.Id = 213;
            this.barBtnARDNAnalysis.Name = "barBtnARDNAnalysis";
            this.barBtnARDNAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnARDNAnalysis_ItemClick);
            //
            // barMenuAP
            //
            resources.ApplyResources(this.barMenuAP, "barMenuAP");
            this.barMenuAP.Id = 16;
            this.barMenuAP.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(barBtnCreditorMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnAPInvoiceEntry, true),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnAPPayment),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnAPDNEntry),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnAPCNEntry),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnAPRefundEntry, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnAPDepositEntry, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnOutstandingAPInvoice, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnOutstandingAPDeposit, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnCreditorAging, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnCreditorAgingByAgent, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnCreditorBalance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnCreditorStatement),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnMonthlyPurchaseAndPaymentAnalysis, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnAPAnalysisByDocument, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnAPCNAnalysis, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnAPDNAnalysis, "", false, false, true, 0)});
            this.barMenuAP.Name = "barMenuAP";
            // 
            // barBtnCreditorMaintenance
            // 
            resources.ApplyResources(this.barBtnCreditorMaintenance, "barBtnCreditorMaintenance");
            this.barBtnCreditorMaintenance.Id = 17;
            this.barBtnCreditorMaintenance.Name = "barBtnCreditorMaintenance";
            this.barBtnCreditorMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // barBtnAPInvoiceEntry
            // 
            resources.ApplyResources(this.barBtnAPInvoiceEntry, "barBtnAPInvoiceEntry");
            this.barBtnAPInvoiceEntry.Id = 75;
            this.barBtnAPInvoiceEntry.Name = "barBtnAPInvoiceEntry";
            this.barBtnAPInvoiceEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem66_ItemClick);
            // 
            // barBtnAPPayment
            // 
            resources.ApplyResources(this.barBtnAPPayment, "barBtnAPPayment");
            this.barBtnAPPayment.Id = 76;
            this.barBtnAPPayment.Name = "barBtnAPPayment";
            this.barBtnAPPayment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem67_ItemClick);
            // 
            // barBtnAPDNEntry
            // 
            resources.ApplyResources(this.barBtnAPDNEntry, "barBtnAPDNEntry");
            this.barBtnAPDNEntry.Id = 77;
            this.barBtnAPDNEntry.Name = "barBtnAPDNEntry";
            this.barBtnAPDNEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem68_ItemClick);
            // 
            // barBtnAPCNEntry
            // 
            resources.ApplyResources(this.barBtnAPCNEntry, "barBtnAPCNEntry");
            this.barBtnAPCNEntry.Id = 78;
            this.barBtnAPCNEntry.Name = "barBtnAPCNEntry";
            this.barBtnAPCNEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem69_ItemClick);
            // 
            // barBtnAPRefundEntry
            // 
            resources.ApplyResources(this.barBtnAPRefundEntry, "barBtnAPRefundEntry");
            this.barBtnAPRefundEntry.Id = 81;
            this.barBtnAPRefundEntry.Name = "barBtnAPRefundEntry";
            this.barBtnAPRefundEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem72_ItemClick);
            // 
            // barBtnAPDepositEntry
            // 
            resources.ApplyResources(this.barBtnAPDepositEntry, "barBtnAPDepositEntry");
            this.barBtnAPDepositEntry.Id = 79;
            this.barBtnAPDepositEntry.Name = "barBtnAPDepositEntry";
            this.barBtnAPDepositEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem70_ItemClick);
            // 
            // barBtnOutstandingAPInvoice
            // 
            resources.ApplyResources(this.barBtnOutstandingAPInvoice, "barBtnOutstandingAPInvoice");
            this.barBtnOutstandingAPInvoice.Id = 132;
            this.barBtnOutstandingAPInvoice.Name = "barBtnOutstandingAPInvoice";
            this.barBtnOutstandingAPInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnOutstandingAPInvoice_ItemClick);
            // 
            // barBtnOutstandingAPDeposit
            // 
            resources.ApplyResources(this.barBtnOutstandingAPDeposit, "barBtnOutstandingAPDeposit");
            this.barBtnOutstandingAPDeposit.Id = 149;
            this.barBtnOutstandingAPDeposit.Name = "barBtnOutstandingAPDeposit";
            this.barBtnOutstandingAPDeposit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnOutstandingAPDeposit_ItemClick);
            // 
            // barBtnCreditorAging
            // 
            resources.ApplyResources(this.barBtnCreditorAging, "barBtnCreditorAging");
            this.barBtnCreditorAging.Id = 133;
            this.barBtnCreditorAging.Name = "barBtnCreditorAging";
            this.barBtnCreditorAging.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCreditorAging_ItemClick);
            // 
            // barBtnCreditorAgingByAgent
            // 
            resources.ApplyResources(this.barBtnCreditorAgingByAgent, "barBtnCreditorAgingByAgent");
            this.barBtnCreditorAgingByAgent.Id = 174;
            this.barBtnCreditorAgingByAgent.Name = "barBtnCreditorAgingByAgent";
            this.barBtnCreditorAgingByAgent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCreditorAgingByAgent_ItemClick);
            // 
            // barBtnCreditorBalance
            // 
            resources.ApplyResources(this.barBtnCreditorBalance, "barBtnCreditorBalance");
            this.barBtnCreditorBalance.Id = 134;
            this.barBtnCreditorBalance.Name = "barBtnCreditorBalance";
            this.barBtnCreditorBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCreditorBalance_ItemClick);
            // 
            // barBtnCreditorStatement
            // 
            resources.ApplyResources(this.barBtnCreditorStatement, "barBtnCreditorStatement");
            this.barBtnCreditorStatement.Id = 135;
            this.barBtnCreditorStatement.Name = "barBtnCreditorStatement";
            this.barBtnCreditorStatement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCreditorStatement_ItemClick);
            // 
            // barBtnMonthlyPurchaseAndPaymentAnalysis
            // 
            resources.ApplyResources(this.barBtnMonthlyPurchaseAndPaymentAnalysis, "barBtnMonthlyPurchaseAndPaymentAnalysis");
            this.barBtnMonthlyPurchaseAndPaymentAnalysis.Id = 139;
            this.barBtnMonthlyPurchaseAndPaymentAnalysis.Name = "barBtnMonthlyPurchaseAndPaymentAnalysis";
            this.barBtnMonthlyPurchaseAndPaymentAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMonthlyPurchaseAndPaymentAnalysis_ItemClick);
            // 
            // barBtnAPAnalysisByDocument
            // 
            resources.ApplyResources(this.barBtnAPAnalysisByDocument, "barBtnAPAnalysisByDocument");
            this.barBtnAPAnalysisByDocument.Id = 143;
            this.barBtnAPAnalysisByDocument.Name = "barBtnAPAnalysisByDocument";
            this.barBtnAPAnalysisByDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAPAnalysisByDocument_ItemClick);
            // 
            // barBtnAPCNAnalysis
            // 
            resources.ApplyResources(this.barBtnAPCNAnalysis, "barBtnAPCNAnalysis");
            this.barBtnAPCNAnalysis.Id = 214;
            this.barBtnAPCNAnalysis.Name = "barBtnAPCNAnalysis";
            this.barBtnAPCNAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAPCNAnalysis_ItemClick);
            // 
            // barBtnAPDNAnalysis
            // 
            resources.ApplyResources(this.barBtnAPDNAnalysis, "barBtnAPDNAnalysis");
            this.barBtnAPDNAnalysis.Id = 215;
            this.barBtnAPDNAnalysis.Name = "barBtnAPDNAnalysis";
            this.barBtnAPDNAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAPDNAnalysis_ItemClick);
            // 
            // barMenuInquiry
            // 
            resources.ApplyResources(this.barMenuInquiry, "barMenuInquiry");
            this.barMenuInquiry.Id = 124;
            this.barMenuInquiry.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAccountInquiry),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnItemInquiry),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBOMMaterialUsageInquiry, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCheckBOMMaterialInquiry),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBatchNoTransInquiry, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAvailableSerialNumber, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSerialNumberTransactionInquiry),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSerialNoNotMatchInquiry),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonNegSNInq),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemPackageTransactionInquiry, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCheckItemPackageDetailInquiry)});
            this.barMenuInquiry.Name = "barMenuInquiry";
            // 
            // barBtnAccountInquiry
            // 
            resources.ApplyResources(this.barBtnAccountInquiry, "barBtnAccountInquiry");
            this.barBtnAccountInquiry.Id = 142;
            this.barBtnAccountInquiry.Name = "barBtnAccountInquiry";
            this.barBtnAccountInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAccountInquiry_ItemClick);
            // 
            // barBtnItemInquiry
            // 
            resources.ApplyResources(this.barBtnItemInquiry, "barBtnItemInquiry");
            this.barBtnItemInquiry.Id = 125;
            this.barBtnItemInquiry.Name = "barBtnItemInquiry";
            this.barBtnItemInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItemInquiry_ItemClick);
            // 
            // barBtnBOMMaterialUsageInquiry
            // 
            resources.ApplyResources(this.barBtnBOMMaterialUsageInquiry, "barBtnBOMMaterialUsageInquiry");
            this.barBtnBOMMaterialUsageInquiry.Id = 137;
            this.barBtnBOMMaterialUsageInquiry.Name = "barBtnBOMMaterialUsageInquiry";
            this.barBtnBOMMaterialUsageInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBOMMaterialUsageInquiry_ItemClick);
            // 
            // barBtnCheckBOMMaterialInquiry
            // 
            resources.ApplyResources(this.barBtnCheckBOMMaterialInquiry, "barBtnCheckBOMMaterialInquiry");
            this.barBtnCheckBOMMaterialInquiry.Id = 138;
            this.barBtnCheckBOMMaterialInquiry.Name = "barBtnCheckBOMMaterialInquiry";
            this.barBtnCheckBOMMaterialInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCheckBOMMaterialInquiry_ItemClick);
            // 
            // barBtnBatchNoTransInquiry
            // 
            resources.ApplyResources(this.barBtnBatchNoTransInquiry, "barBtnBatchNoTransInquiry");
            this.barBtnBatchNoTransInquiry.Id = 229;
            this.barBtnBatchNoTransInquiry.Name = "barBtnBatchNoTransInquiry";
            this.barBtnBatchNoTransInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBatchNoTransInquiry_ItemClick);
            // 
            // barBtnAvailableSerialNumber
            // 
            resources.ApplyResources(this.barBtnAvailableSerialNumber, "barBtnAvailableSerialNumber");
            this.barBtnAvailableSerialNumber.Id = 195;
            this.barBtnAvailableSerialNumber.Name = "barBtnAvailableSerialNumber";
            this.barBtnAvailableSerialNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAvailableSerialNumber_ItemClick);
            // 
            // barBtnSerialNumberTransactionInquiry
            // 
            resources.ApplyResources(this.barBtnSerialNumberTransactionInquiry, "barBtnSerialNumberTransactionInquiry");
            this.barBtnSerialNumberTransactionInquiry.Id = 196;
            this.barBtnSerialNumberTransactionInquiry.Name = "barBtnSerialNumberTransactionInquiry";
            this.barBtnSerialNumberTransactionInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSerialNumberTransactionInquiry_ItemClick);
            // 
            // barBtnSerialNoNotMatchInquiry
            // 
            resources.ApplyResources(this.barBtnSerialNoNotMatchInquiry, "barBtnSerialNoNotMatchInquiry");
            this.barBtnSerialNoNotMatchInquiry.Id = 310;
            this.barBtnSerialNoNotMatchInquiry.Name = "barBtnSerialNoNotMatchInquiry";
            this.barBtnSerialNoNotMatchInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSerialNoNotMatchInquiry_ItemClick);
            // 
            // barButtonNegSNInq
            // 
            resources.ApplyResources(this.barButtonNegSNInq, "barButtonNegSNInq");
            this.barButtonNegSNInq.Id = 324;
            this.barButtonNegSNInq.Name = "barButtonNegSNInq";
            this.barButtonNegSNInq.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNegSNInq_ItemClick);
            // 
            // barBtnItemPackageTransactionInquiry
            // 
            resources.ApplyResources(this.barBtnItemPackageTransactionInquiry, "barBtnItemPackageTransactionInquiry");
            this.barBtnItemPackageTransactionInquiry.Id = 200;
            this.barBtnItemPackageTransactionInquiry.Name = "barBtnItemPackageTransactionInquiry";
            this.barBtnItemPackageTransactionInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItemPackageTransactionInquiry_ItemClick);
            // 
            // barBtnCheckItemPackageDetailInquiry
            // 
            resources.ApplyResources(this.barBtnCheckItemPackageDetailInquiry, "barBtnCheckItemPackageDetailInquiry");
            this.barBtnCheckItemPackageDetailInquiry.Id = 288;
            this.barBtnCheckItemPackageDetailInquiry.Name = "barBtnCheckItemPackageDetailInquiry";
            this.barBtnCheckItemPackageDetailInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCheckItemPackageDetailInquiry_ItemClick);
            //
            // barMenuStock
            //
            resources.ApplyResources(this.barMenuStock, "barMenuStock");
            this.barMenuStock.Id = 11;
            this.barMenuStock.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuMoreStockMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(barBtnItemGroupMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnItemTypeMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLocationMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemPackageMaint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnStockAdjustment, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnStockIssue, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnStockReceive, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnStockWriteOff, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnStockUOMConversion, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnStockUpdateCost, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnStockTransfer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBOMOptional, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnStockAssembly),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnStockAssemblyOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnStockCard, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnStockBalance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnStockBalanceByLocation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnStockMovement),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemProfitMargin),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barBtnStockStatus, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReorderAdvice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnInventoryPhysicalWorksheet),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnIPWByConsignment),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnStockAging, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBOMListing),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExpiredItemBatch),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnDocumentItemTransaction, "", false, false, true, 0)});
            this.barMenuStock.Name = "barMenuStock";
            // 
            // barBtnItemMaintenance
            // 
            resources.ApplyResources(this.barBtnItemMaintenance, "barBtnItemMaintenance");
            this.barBtnItemMaintenance.Id = 12;
            this.barBtnItemMaintenance.Name = "barBtnItemMaintenance";
            this.barBtnItemMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barMenuMoreStockMaintenance
            // 
            resources.ApplyResources(this.barMenuMoreStockMaintenance, "barMenuMoreStockMaintenance");
            this.barMenuMoreStockMaintenance.Id = 236;
            this.barMenuMoreStockMaintenance.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemOpeningBalance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemPriceBook),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemBOM),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemPriceByCurrency, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemPriceByLocation)});
            this.barMenuMoreStockMaintenance.Name = "barMenuMoreStockMaintenance";
            // 
            // barBtnItemOpeningBalance
            // 
            resources.ApplyResources(this.barBtnItemOpeningBalance, "barBtnItemOpeningBalance");
            this.barBtnItemOpeningBalance.Id = 237;
            this.barBtnItemOpeningBalance.Name = "barBtnItemOpeningBalance";
            this.barBtnItemOpeningBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItemOpeningBalance_ItemClick);
            // 
            // barBtnItemPriceBook
            // 
            resources.ApplyResources(this.barBtnItemPriceBook, "barBtnItemPriceBook");
            this.barBtnItemPriceBook.Id = 238;
            this.barBtnItemPriceBook.Name = "barBtnItemPriceBook";
            this.barBtnItemPriceBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItemPriceBook_ItemClick);
            // 
            // barBtnItemBOM
            // 
            resources.ApplyResources(this.barBtnItemBOM, "barBtnItemBOM");
            this.barBtnItemBOM.Id = 239;
            this.barBtnItemBOM.Name = "barBtnItemBOM";
            this.barBtnItemBOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItemBOM_ItemClick);
            // 
            // barBtnItemPriceByCurrency
            // 
            resources.ApplyResources(this.barBtnItemPriceByCurrency, "barBtnItemPriceByCurrency");
            this.barBtnItemPriceByCurrency.Id = 259;
            this.barBtnItemPriceByCurrency.Name = "barBtnItemPriceByCurrency";
            this.barBtnItemPriceByCurrency.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItemPriceByCurrency_ItemClick);
            // 
            // barBtnItemPriceByLocation
            // 
            resources.ApplyResources(this.barBtnItemPriceByLocation, "barBtnItemPriceByLocation");
            this.barBtnItemPriceByLocation.Id = 260;
            this.barBtnItemPriceByLocation.Name = "barBtnItemPriceByLocation";
            this.barBtnItemPriceByLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItemPriceByLocation_ItemClick);
            // 
            // barBtnItemGroupMaintenance
            // 
            resources.ApplyResources(this.barBtnItemGroupMaintenance, "barBtnItemGroupMaintenance");
            this.barBtnItemGroupMaintenance.Id = 25;
            this.barBtnItemGroupMaintenance.Name = "barBtnItemGroupMaintenance";
            this.barBtnItemGroupMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem17_ItemClick);
            // 
            // barBtnItemTypeMaintenance
            // 
            resources.ApplyResources(this.barBtnItemTypeMaintenance, "barBtnItemTypeMaintenance");
        }
    }
}
