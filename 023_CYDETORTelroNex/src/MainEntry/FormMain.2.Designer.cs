namespace CYDETOR.TelroNex.MainEntry {
	public partial class FormMain : DevExpress.XtraEditors.XtraForm {

		private void InitializeComponentPart3(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.barBtnItemTypeMaintenance.Id = 60;
			this.barBtnItemTypeMaintenance.Name = "barBtnItemTypeMaintenance";
			this.barBtnItemTypeMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem51_ItemClick);
			resources.ApplyResources(this.barBtnLocationMaintenance, "barBtnLocationMaintenance");
			this.barBtnLocationMaintenance.Id = 26;
			this.barBtnLocationMaintenance.Name = "barBtnLocationMaintenance";
			this.barBtnLocationMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem18_ItemClick);
			resources.ApplyResources(this.barBtnItemPackageMaint, "barBtnItemPackageMaint");
			this.barBtnItemPackageMaint.Id = 243;
			this.barBtnItemPackageMaint.Name = "barBtnItemPackageMaint";
			this.barBtnItemPackageMaint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItemPackageMaint_ItemClick);
			resources.ApplyResources(this.barBtnStockAdjustment, "barBtnStockAdjustment");
			this.barBtnStockAdjustment.Id = 33;
			this.barBtnStockAdjustment.Name = "barBtnStockAdjustment";
			this.barBtnStockAdjustment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem24_ItemClick);
			resources.ApplyResources(this.barBtnStockIssue, "barBtnStockIssue");
			this.barBtnStockIssue.Id = 34;
			this.barBtnStockIssue.Name = "barBtnStockIssue";
			this.barBtnStockIssue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem25_ItemClick);
			resources.ApplyResources(this.barBtnStockReceive, "barBtnStockReceive");
			this.barBtnStockReceive.Id = 36;
			this.barBtnStockReceive.Name = "barBtnStockReceive";
			this.barBtnStockReceive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem27_ItemClick);
			resources.ApplyResources(this.barBtnStockWriteOff, "barBtnStockWriteOff");
			this.barBtnStockWriteOff.Id = 37;
			this.barBtnStockWriteOff.Name = "barBtnStockWriteOff";
			this.barBtnStockWriteOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem28_ItemClick);
			resources.ApplyResources(this.barBtnStockUOMConversion, "barBtnStockUOMConversion");
			this.barBtnStockUOMConversion.Id = 38;
			this.barBtnStockUOMConversion.Name = "barBtnStockUOMConversion";
			this.barBtnStockUOMConversion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem29_ItemClick);
			resources.ApplyResources(this.barBtnStockUpdateCost, "barBtnStockUpdateCost");
			this.barBtnStockUpdateCost.Id = 40;
			this.barBtnStockUpdateCost.Name = "barBtnStockUpdateCost";
			this.barBtnStockUpdateCost.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem31_ItemClick);
			resources.ApplyResources(this.barBtnStockTransfer, "barBtnStockTransfer");
			this.barBtnStockTransfer.Id = 42;
			this.barBtnStockTransfer.Name = "barBtnStockTransfer";
			this.barBtnStockTransfer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem33_ItemClick);
			resources.ApplyResources(this.barBtnBOMOptional, "barBtnBOMOptional");
			this.barBtnBOMOptional.Id = 211;
			this.barBtnBOMOptional.Name = "barBtnBOMOptional";
			this.barBtnBOMOptional.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBOMOptional_ItemClick);
			resources.ApplyResources(this.barBtnStockAssembly, "barBtnStockAssembly");
			this.barBtnStockAssembly.Id = 59;
			this.barBtnStockAssembly.Name = "barBtnStockAssembly";
			this.barBtnStockAssembly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem50_ItemClick);
			resources.ApplyResources(this.barBtnStockAssemblyOrder, "barBtnStockAssemblyOrder");
			this.barBtnStockAssemblyOrder.Id = 203;
			this.barBtnStockAssemblyOrder.Name = "barBtnStockAssemblyOrder";
			this.barBtnStockAssemblyOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnStockAssemblyOrder_ItemClick);
			resources.ApplyResources(this.barBtnStockCard, "barBtnStockCard");
			this.barBtnStockCard.Id = 108;
			this.barBtnStockCard.Name = "barBtnStockCard";
			this.barBtnStockCard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStockCard_ItemClick);
			resources.ApplyResources(this.barBtnStockBalance, "barBtnStockBalance");
			this.barBtnStockBalance.Id = 136;
			this.barBtnStockBalance.Name = "barBtnStockBalance";
			this.barBtnStockBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnStockBalance_ItemClick);
			resources.ApplyResources(this.barBtnStockBalanceByLocation, "barBtnStockBalanceByLocation");
			this.barBtnStockBalanceByLocation.Id = 265;
			this.barBtnStockBalanceByLocation.Name = "barBtnStockBalanceByLocation";
			this.barBtnStockBalanceByLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnStockBalanceByLocation_ItemClick);
			resources.ApplyResources(this.barBtnStockMovement, "barBtnStockMovement");
			this.barBtnStockMovement.Id = 110;
			this.barBtnStockMovement.Name = "barBtnStockMovement";
			this.barBtnStockMovement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStockMovement_ItemClick);
			resources.ApplyResources(this.barBtnItemProfitMargin, "barBtnItemProfitMargin");
			this.barBtnItemProfitMargin.Id = 111;
			this.barBtnItemProfitMargin.Name = "barBtnItemProfitMargin";
			this.barBtnItemProfitMargin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemProfitMargin_ItemClick);
			resources.ApplyResources(this.barBtnStockStatus, "barBtnStockStatus");
			this.barBtnStockStatus.Id = 140;
			this.barBtnStockStatus.Name = "barBtnStockStatus";
			this.barBtnStockStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnStockStatus_ItemClick);
			resources.ApplyResources(this.barBtnReorderAdvice, "barBtnReorderAdvice");
			this.barBtnReorderAdvice.Id = 121;
			this.barBtnReorderAdvice.Name = "barBtnReorderAdvice";
			this.barBtnReorderAdvice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReorderAdvice_ItemClick);
			resources.ApplyResources(this.barBtnInventoryPhysicalWorksheet, "barBtnInventoryPhysicalWorksheet");
			this.barBtnInventoryPhysicalWorksheet.Id = 126;
			this.barBtnInventoryPhysicalWorksheet.Name = "barBtnInventoryPhysicalWorksheet";
			this.barBtnInventoryPhysicalWorksheet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barInventoryPhysicalWorksheet_ItemClick);
			resources.ApplyResources(this.barBtnIPWByConsignment, "barBtnIPWByConsignment");
			this.barBtnIPWByConsignment.Id = 242;
			this.barBtnIPWByConsignment.Name = "barBtnIPWByConsignment";
			this.barBtnIPWByConsignment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnIPWByConsignment_ItemClick);
			resources.ApplyResources(this.barBtnStockAging, "barBtnStockAging");
			this.barBtnStockAging.Id = 128;
			this.barBtnStockAging.Name = "barBtnStockAging";
			this.barBtnStockAging.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnStockAging_ItemClick);
			resources.ApplyResources(this.barBtnBOMListing, "barBtnBOMListing");
			this.barBtnBOMListing.Id = 131;
			this.barBtnBOMListing.Name = "barBtnBOMListing";
			this.barBtnBOMListing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBOMListing_ItemClick);
			resources.ApplyResources(this.barBtnExpiredItemBatch, "barBtnExpiredItemBatch");
			this.barBtnExpiredItemBatch.Id = 230;
			this.barBtnExpiredItemBatch.Name = "barBtnExpiredItemBatch";
			this.barBtnExpiredItemBatch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExpiredItemBatch_ItemClick);
			resources.ApplyResources(this.barBtnDocumentItemTransaction, "barBtnDocumentItemTransaction");
			this.barBtnDocumentItemTransaction.Id = 298;
			this.barBtnDocumentItemTransaction.Name = "barBtnDocumentItemTransaction";
			this.barBtnDocumentItemTransaction.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDocumentItemTransaction_ItemClick);
			resources.ApplyResources(this.barMenuSales, "barMenuSales");
			this.barMenuSales.Id = 3;
			this.barMenuSales.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDebtorMaintenance2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnQuotation, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSalesOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDeliveryOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCashSale),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCreditNote),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnDebitNote, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnCancelSO, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnDeliveryReturn, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnConsignment),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnMDPriceBook, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMultiDimensionalSalesAnalysis),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMonthlySalesAnalysis, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSalesAnalysisByDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnProfitLossOfDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTopBottomSalesRanking),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnOutstandingConsignment),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnPriceHistory, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnCustomerPriceList, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnSalesAgentContribution, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFOCQtyAnalysisByDocument)});
			this.barMenuSales.Name = "barMenuSales";
			resources.ApplyResources(this.barBtnDebtorMaintenance2, "barBtnDebtorMaintenance2");
			this.barBtnDebtorMaintenance2.Id = 261;
			this.barBtnDebtorMaintenance2.Name = "barBtnDebtorMaintenance2";
			this.barBtnDebtorMaintenance2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDebtorMaintenance2_ItemClick);
			resources.ApplyResources(this.barBtnQuotation, "barBtnQuotation");
			this.barBtnQuotation.Id = 10;
			this.barBtnQuotation.Name = "barBtnQuotation";
			this.barBtnQuotation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
			resources.ApplyResources(this.barBtnSalesOrder, "barBtnSalesOrder");
			this.barBtnSalesOrder.Id = 41;
			this.barBtnSalesOrder.Name = "barBtnSalesOrder";
			this.barBtnSalesOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem32_ItemClick);
			resources.ApplyResources(this.barBtnDeliveryOrder, "barBtnDeliveryOrder");
			this.barBtnDeliveryOrder.Id = 49;
			this.barBtnDeliveryOrder.Name = "barBtnDeliveryOrder";
			this.barBtnDeliveryOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem40_ItemClick);
			resources.ApplyResources(this.barBtnInvoice, "barBtnInvoice");
			this.barBtnInvoice.Id = 51;
			this.barBtnInvoice.Name = "barBtnInvoice";
			this.barBtnInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem42_ItemClick);
			resources.ApplyResources(this.barBtnCashSale, "barBtnCashSale");
			this.barBtnCashSale.Id = 52;
			this.barBtnCashSale.Name = "barBtnCashSale";
			this.barBtnCashSale.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem43_ItemClick);
			resources.ApplyResources(this.barBtnCreditNote, "barBtnCreditNote");
			this.barBtnCreditNote.Id = 54;
			this.barBtnCreditNote.Name = "barBtnCreditNote";
			this.barBtnCreditNote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem45_ItemClick);
			resources.ApplyResources(this.barBtnDebitNote, "barBtnDebitNote");
			this.barBtnDebitNote.Id = 53;
			this.barBtnDebitNote.Name = "barBtnDebitNote";
			this.barBtnDebitNote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem44_ItemClick);
			resources.ApplyResources(this.barBtnCancelSO, "barBtnCancelSO");
			this.barBtnCancelSO.Id = 56;
			this.barBtnCancelSO.Name = "barBtnCancelSO";
			this.barBtnCancelSO.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem47_ItemClick);
			resources.ApplyResources(this.barBtnDeliveryReturn, "barBtnDeliveryReturn");
			this.barBtnDeliveryReturn.Id = 58;
			this.barBtnDeliveryReturn.Name = "barBtnDeliveryReturn";
			this.barBtnDeliveryReturn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem49_ItemClick);
			resources.ApplyResources(this.barBtnConsignment, "barBtnConsignment");
			this.barBtnConsignment.Id = 91;
			this.barBtnConsignment.Name = "barBtnConsignment";
			this.barBtnConsignment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonConsignment_ItemClick);
			resources.ApplyResources(this.barBtnMDPriceBook, "barBtnMDPriceBook");
			this.barBtnMDPriceBook.Id = 202;
			this.barBtnMDPriceBook.Name = "barBtnMDPriceBook";
			this.barBtnMDPriceBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMDPriceBook_ItemClick);
			resources.ApplyResources(this.barBtnMultiDimensionalSalesAnalysis, "barBtnMultiDimensionalSalesAnalysis");
			this.barBtnMultiDimensionalSalesAnalysis.Id = 171;
			this.barBtnMultiDimensionalSalesAnalysis.Name = "barBtnMultiDimensionalSalesAnalysis";
			this.barBtnMultiDimensionalSalesAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMultiDimensionalSalesAnalysis_ItemClick);
			resources.ApplyResources(this.barBtnMonthlySalesAnalysis, "barBtnMonthlySalesAnalysis");
			this.barBtnMonthlySalesAnalysis.Id = 112;
			this.barBtnMonthlySalesAnalysis.Name = "barBtnMonthlySalesAnalysis";
			this.barBtnMonthlySalesAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMonthlySalesAnalysis_ItemClick);
			resources.ApplyResources(this.barBtnSalesAnalysisByDocument, "barBtnSalesAnalysisByDocument");
			this.barBtnSalesAnalysisByDocument.Id = 146;
			this.barBtnSalesAnalysisByDocument.Name = "barBtnSalesAnalysisByDocument";
			this.barBtnSalesAnalysisByDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSalesAnalysisByDocument_ItemClick);
			resources.ApplyResources(this.barBtnProfitLossOfDocument, "barBtnProfitLossOfDocument");
			this.barBtnProfitLossOfDocument.Id = 107;
			this.barBtnProfitLossOfDocument.Name = "barBtnProfitLossOfDocument";
			this.barBtnProfitLossOfDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barProfitLossOfDocument_ItemClick);
			resources.ApplyResources(this.barBtnTopBottomSalesRanking, "barBtnTopBottomSalesRanking");
			this.barBtnTopBottomSalesRanking.Id = 204;
			this.barBtnTopBottomSalesRanking.Name = "barBtnTopBottomSalesRanking";
			this.barBtnTopBottomSalesRanking.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTopBottomSalesRanking_ItemClick);
			resources.ApplyResources(this.barBtnOutstandingConsignment, "barBtnOutstandingConsignment");
			this.barBtnOutstandingConsignment.Id = 97;
			this.barBtnOutstandingConsignment.Name = "barBtnOutstandingConsignment";
			this.barBtnOutstandingConsignment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOutstandingConsignment_ItemClick);
			resources.ApplyResources(this.barBtnPriceHistory, "barBtnPriceHistory");
			this.barBtnPriceHistory.Id = 129;
			this.barBtnPriceHistory.Name = "barBtnPriceHistory";
			this.barBtnPriceHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPriceHistory_ItemClick);
			resources.ApplyResources(this.barBtnCustomerPriceList, "barBtnCustomerPriceList");
			this.barBtnCustomerPriceList.Id = 166;
			this.barBtnCustomerPriceList.Name = "barBtnCustomerPriceList";
			this.barBtnCustomerPriceList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCustomerPriceList_ItemClick);
			resources.ApplyResources(this.barBtnSalesAgentContribution, "barBtnSalesAgentContribution");
			this.barBtnSalesAgentContribution.Id = 192;
			this.barBtnSalesAgentContribution.Name = "barBtnSalesAgentContribution";
			this.barBtnSalesAgentContribution.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSalesAgentContribution_ItemClick);
			resources.ApplyResources(this.barBtnFOCQtyAnalysisByDocument, "barBtnFOCQtyAnalysisByDocument");
			this.barBtnFOCQtyAnalysisByDocument.Id = 250;
			this.barBtnFOCQtyAnalysisByDocument.Name = "barBtnFOCQtyAnalysisByDocument";
			this.barBtnFOCQtyAnalysisByDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFOCQtyAnalysisByDocument_ItemClick);
			resources.ApplyResources(this.barMenuPurchase, "barMenuPurchase");
			this.barMenuPurchase.Id = 2;
			this.barMenuPurchase.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCreditorMaintenance2),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnRequestForQuotation, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPurchaseOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGoodsReceiveNote),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPurchaseInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCashPurchase),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPurchaseReturn),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnCancelPO, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnGoodsReturn, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSupplierConsignment),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMultiDimensionalPurchaseAnalysis, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMonthlyPurchaseAnalysis, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPurchaseAnalysisByDocument),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnTopBottomPurchaseRanking, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnOutstandingSupplierConsignment),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnSupplierPriceList, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPurchasePriceHistory)});
			this.barMenuPurchase.Name = "barMenuPurchase";
			resources.ApplyResources(this.barBtnCreditorMaintenance2, "barBtnCreditorMaintenance2");
			this.barBtnCreditorMaintenance2.Id = 262;
			this.barBtnCreditorMaintenance2.Name = "barBtnCreditorMaintenance2";
			this.barBtnCreditorMaintenance2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCreditorMaintenance2_ItemClick);
			resources.ApplyResources(this.barBtnRequestForQuotation, "barBtnRequestForQuotation");
			this.barBtnRequestForQuotation.Id = 64;
			this.barBtnRequestForQuotation.Name = "barBtnRequestForQuotation";
			this.barBtnRequestForQuotation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem55_ItemClick);
			resources.ApplyResources(this.barBtnPurchaseOrder, "barBtnPurchaseOrder");
			this.barBtnPurchaseOrder.Id = 65;
			this.barBtnPurchaseOrder.Name = "barBtnPurchaseOrder";
			this.barBtnPurchaseOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem56_ItemClick);
			resources.ApplyResources(this.barBtnGoodsReceiveNote, "barBtnGoodsReceiveNote");
			this.barBtnGoodsReceiveNote.Id = 67;
			this.barBtnGoodsReceiveNote.Name = "barBtnGoodsReceiveNote";
			this.barBtnGoodsReceiveNote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem58_ItemClick);
			resources.ApplyResources(this.barBtnPurchaseInvoice, "barBtnPurchaseInvoice");
			this.barBtnPurchaseInvoice.Id = 68;
			this.barBtnPurchaseInvoice.Name = "barBtnPurchaseInvoice";
			this.barBtnPurchaseInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem59_ItemClick);
			resources.ApplyResources(this.barBtnCashPurchase, "barBtnCashPurchase");
			this.barBtnCashPurchase.Id = 71;
			this.barBtnCashPurchase.Name = "barBtnCashPurchase";
			this.barBtnCashPurchase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem62_ItemClick);
			resources.ApplyResources(this.barBtnPurchaseReturn, "barBtnPurchaseReturn");
			this.barBtnPurchaseReturn.Id = 72;
			this.barBtnPurchaseReturn.Name = "barBtnPurchaseReturn";
			this.barBtnPurchaseReturn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem63_ItemClick);
			resources.ApplyResources(this.barBtnCancelPO, "barBtnCancelPO");
			this.barBtnCancelPO.Id = 73;
			this.barBtnCancelPO.Name = "barBtnCancelPO";
			this.barBtnCancelPO.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem64_ItemClick);
			resources.ApplyResources(this.barBtnGoodsReturn, "barBtnGoodsReturn");
			this.barBtnGoodsReturn.Id = 74;
			this.barBtnGoodsReturn.Name = "barBtnGoodsReturn";
			this.barBtnGoodsReturn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem65_ItemClick);
			resources.ApplyResources(this.barBtnSupplierConsignment, "barBtnSupplierConsignment");
			this.barBtnSupplierConsignment.Id = 92;
			this.barBtnSupplierConsignment.Name = "barBtnSupplierConsignment";
			this.barBtnSupplierConsignment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSupplierConsignment_ItemClick);
			resources.ApplyResources(this.barBtnMultiDimensionalPurchaseAnalysis, "barBtnMultiDimensionalPurchaseAnalysis");
			this.barBtnMultiDimensionalPurchaseAnalysis.Id = 172;
			this.barBtnMultiDimensionalPurchaseAnalysis.Name = "barBtnMultiDimensionalPurchaseAnalysis";
			this.barBtnMultiDimensionalPurchaseAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMultiDimensionalPurchaseAnalysis_ItemClick);
			resources.ApplyResources(this.barBtnMonthlyPurchaseAnalysis, "barBtnMonthlyPurchaseAnalysis");
			this.barBtnMonthlyPurchaseAnalysis.Id = 118;
			this.barBtnMonthlyPurchaseAnalysis.Name = "barBtnMonthlyPurchaseAnalysis";
			this.barBtnMonthlyPurchaseAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMonthlyPurchaseAnalysis_ItemClick);
			resources.ApplyResources(this.barBtnPurchaseAnalysisByDocument, "barBtnPurchaseAnalysisByDocument");
			this.barBtnPurchaseAnalysisByDocument.Id = 148;
			this.barBtnPurchaseAnalysisByDocument.Name = "barBtnPurchaseAnalysisByDocument";
			this.barBtnPurchaseAnalysisByDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPurchaseAnalysisByDocument_ItemClick);
			resources.ApplyResources(this.barBtnTopBottomPurchaseRanking, "barBtnTopBottomPurchaseRanking");
			this.barBtnTopBottomPurchaseRanking.Id = 297;
			this.barBtnTopBottomPurchaseRanking.Name = "barBtnTopBottomPurchaseRanking";
			this.barBtnTopBottomPurchaseRanking.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTopBottomPurchaseRanking_ItemClick);
			resources.ApplyResources(this.barBtnOutstandingSupplierConsignment, "barBtnOutstandingSupplierConsignment");
			this.barBtnOutstandingSupplierConsignment.Id = 98;
			this.barBtnOutstandingSupplierConsignment.Name = "barBtnOutstandingSupplierConsignment";
			this.barBtnOutstandingSupplierConsignment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOutstandingSupplierConsignment_ItemClick);
			resources.ApplyResources(this.barBtnSupplierPriceList, "barBtnSupplierPriceList");
			this.barBtnSupplierPriceList.Id = 168;
			this.barBtnSupplierPriceList.Name = "barBtnSupplierPriceList";
			this.barBtnSupplierPriceList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSupplierPriceList_ItemClick);
			resources.ApplyResources(this.barBtnPurchasePriceHistory, "barBtnPurchasePriceHistory");
			this.barBtnPurchasePriceHistory.Id = 247;
			this.barBtnPurchasePriceHistory.Name = "barBtnPurchasePriceHistory";
			this.barBtnPurchasePriceHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPurchasePriceHistory_ItemClick);
			resources.ApplyResources(this.barMenuBonusPoint, "barMenuBonusPoint");
			this.barMenuBonusPoint.Id = 333;
			this.barMenuBonusPoint.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMemberMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMemberTypeMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRaceMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBonusPointAdjustment, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBonusPointRedemption),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnBonusPointTransactionListing, "", true, false, true, 0)});
			this.barMenuBonusPoint.Name = "barMenuBonusPoint";
			this.barMenuBonusPoint.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			resources.ApplyResources(this.barBtnMemberMaintenance, "barBtnMemberMaintenance");
			this.barBtnMemberMaintenance.Id = 318;
			this.barBtnMemberMaintenance.Name = "barBtnMemberMaintenance";
			this.barBtnMemberMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMemberMaintenance_ItemClick);
			resources.ApplyResources(this.barBtnMemberTypeMaintenance, "barBtnMemberTypeMaintenance");
			this.barBtnMemberTypeMaintenance.Id = 319;
			this.barBtnMemberTypeMaintenance.Name = "barBtnMemberTypeMaintenance";
			this.barBtnMemberTypeMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMemberTypeMaintenance_ItemClick);
			resources.ApplyResources(this.barBtnRaceMaintenance, "barBtnRaceMaintenance");
			this.barBtnRaceMaintenance.Id = 320;
			this.barBtnRaceMaintenance.Name = "barBtnRaceMaintenance";
			this.barBtnRaceMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRaceMaintenance_ItemClick);
			resources.ApplyResources(this.barBtnBonusPointAdjustment, "barBtnBonusPointAdjustment");
			this.barBtnBonusPointAdjustment.Id = 334;
			this.barBtnBonusPointAdjustment.Name = "barBtnBonusPointAdjustment";
			this.barBtnBonusPointAdjustment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBonusPointAdjustment_ItemClick);
			resources.ApplyResources(this.barBtnBonusPointRedemption, "barBtnBonusPointRedemption");
			this.barBtnBonusPointRedemption.Id = 210;
			this.barBtnBonusPointRedemption.Name = "barBtnBonusPointRedemption";
			this.barBtnBonusPointRedemption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBonusPointRedemption_ItemClick);
			resources.ApplyResources(this.barBtnBonusPointTransactionListing, "barBtnBonusPointTransactionListing");
			this.barBtnBonusPointTransactionListing.Id = 201;
			this.barBtnBonusPointTransactionListing.Name = "barBtnBonusPointTransactionListing";
			this.barBtnBonusPointTransactionListing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBonusPointTransactionListing_ItemClick);
			resources.ApplyResources(this.barMenuBusinessFlow, "barMenuBusinessFlow");
			this.barMenuBusinessFlow.Id = 217;
			this.barMenuBusinessFlow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSalesOrderProcessing),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPurchaseRequestProcessing, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDeliveryRequestProcessing),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAssemblyOrderProcessing, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAssemblyOrderRequestProcessing, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAssemblyProcessing)});
			this.barMenuBusinessFlow.Name = "barMenuBusinessFlow";
			this.barMenuBusinessFlow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			resources.ApplyResources(this.barBtnSalesOrderProcessing, "barBtnSalesOrderProcessing");
			this.barBtnSalesOrderProcessing.Id = 218;
			this.barBtnSalesOrderProcessing.Name = "barBtnSalesOrderProcessing";
			this.barBtnSalesOrderProcessing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSalesOrderProcessing_ItemClick);
			resources.ApplyResources(this.barBtnPurchaseRequestProcessing, "barBtnPurchaseRequestProcessing");
			this.barBtnPurchaseRequestProcessing.Id = 219;
			this.barBtnPurchaseRequestProcessing.Name = "barBtnPurchaseRequestProcessing";
			this.barBtnPurchaseRequestProcessing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPurchaseRequestProcessing_ItemClick);
			resources.ApplyResources(this.barBtnDeliveryRequestProcessing, "barBtnDeliveryRequestProcessing");
			this.barBtnDeliveryRequestProcessing.Id = 220;
			this.barBtnDeliveryRequestProcessing.Name = "barBtnDeliveryRequestProcessing";
			this.barBtnDeliveryRequestProcessing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDeliveryRequestProcessing_ItemClick);
			resources.ApplyResources(this.barBtnAssemblyOrderProcessing, "barBtnAssemblyOrderProcessing");
			this.barBtnAssemblyOrderProcessing.Id = 222;
			this.barBtnAssemblyOrderProcessing.Name = "barBtnAssemblyOrderProcessing";
			this.barBtnAssemblyOrderProcessing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAssemblyOrderProcessing_ItemClick);
			resources.ApplyResources(this.barBtnAssemblyOrderRequestProcessing, "barBtnAssemblyOrderRequestProcessing");
			this.barBtnAssemblyOrderRequestProcessing.Id = 221;
			this.barBtnAssemblyOrderRequestProcessing.Name = "barBtnAssemblyOrderRequestProcessing";
			this.barBtnAssemblyOrderRequestProcessing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAssemblyOrderRequestProcessing_ItemClick);
			resources.ApplyResources(this.barBtnAssemblyProcessing, "barBtnAssemblyProcessing");
			this.barBtnAssemblyProcessing.Id = 223;
			this.barBtnAssemblyProcessing.Name = "barBtnAssemblyProcessing";
			this.barBtnAssemblyProcessing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAssemblyProcessing_ItemClick);
			resources.ApplyResources(this.barMenuGeneralMaintenance, "barMenuGeneralMaintenance");
			this.barMenuGeneralMaintenance.Id = 4;
			this.barMenuGeneralMaintenance.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCompanyProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnUserMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetPassword),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnAccountTypeMaintenance, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAddressMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAreaMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnCNTypeMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCreditTermMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnCreditorTypeMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCurrencyMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnDNTypeMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnDebtorTypeMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDepartmentMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnDocumentNumberingFormatMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnFooterMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnJournalTypeMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLYBalance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPaymentMethodMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPostingAccountGroupMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnPriceCategoryMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnProjectMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPurchaseAgentMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSalesAgentMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnShippingMethodMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnUDLMaintenance, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnWithholdingTaxMaintenance)});
			this.barMenuGeneralMaintenance.Name = "barMenuGeneralMaintenance";
			resources.ApplyResources(this.barBtnCompanyProfile, "barBtnCompanyProfile");
			this.barBtnCompanyProfile.Id = 23;
			this.barBtnCompanyProfile.Name = "barBtnCompanyProfile";
			this.barBtnCompanyProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick);
			resources.ApplyResources(this.barBtnUserMaintenance, "barBtnUserMaintenance");
			this.barBtnUserMaintenance.Id = 93;
			this.barBtnUserMaintenance.Name = "barBtnUserMaintenance";
			this.barBtnUserMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonUsersMaintenance_ItemClick);
			resources.ApplyResources(this.barBtnSetPassword, "barBtnSetPassword");
			this.barBtnSetPassword.Id = 141;
			this.barBtnSetPassword.Name = "barBtnSetPassword";
			this.barBtnSetPassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetPassword_ItemClick);
			resources.ApplyResources(this.barBtnAccountTypeMaintenance, "barBtnAccountTypeMaintenance");
			this.barBtnAccountTypeMaintenance.Id = 29;
			this.barBtnAccountTypeMaintenance.Name = "barBtnAccountTypeMaintenance";
			this.barBtnAccountTypeMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem21_ItemClick);
			resources.ApplyResources(this.barBtnAddressMaintenance, "barBtnAddressMaintenance");
			this.barBtnAddressMaintenance.Id = 325;
			this.barBtnAddressMaintenance.Name = "barBtnAddressMaintenance";
			this.barBtnAddressMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAddressMaintenance_ItemClick);
			resources.ApplyResources(this.barBtnAreaMaintenance, "barBtnAreaMaintenance");
			this.barBtnAreaMaintenance.Id = 7;
			this.barBtnAreaMaintenance.Name = "barBtnAreaMaintenance";
			this.barBtnAreaMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
			resources.ApplyResources(this.barBtnCNTypeMaintenance, "barBtnCNTypeMaintenance");
			this.barBtnCNTypeMaintenance.Id = 69;
			this.barBtnCNTypeMaintenance.Name = "barBtnCNTypeMaintenance";
			this.barBtnCNTypeMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem60_ItemClick);
			resources.ApplyResources(this.barBtnCreditTermMaintenance, "barBtnCreditTermMaintenance");
			this.barBtnCreditTermMaintenance.Id = 31;
			this.barBtnCreditTermMaintenance.Name = "barBtnCreditTermMaintenance";
			this.barBtnCreditTermMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem22_ItemClick);
			resources.ApplyResources(this.barBtnCreditorTypeMaintenance, "barBtnCreditorTypeMaintenance");
			this.barBtnCreditorTypeMaintenance.Id = 46;
			this.barBtnCreditorTypeMaintenance.Name = "barBtnCreditorTypeMaintenance";
			this.barBtnCreditorTypeMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem37_ItemClick);
			resources.ApplyResources(this.barBtnCurrencyMaintenance, "barBtnCurrencyMaintenance");
			this.barBtnCurrencyMaintenance.Id = 8;
			this.barBtnCurrencyMaintenance.Name = "barBtnCurrencyMaintenance";
			this.barBtnCurrencyMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
			resources.ApplyResources(this.barBtnDNTypeMaintenance, "barBtnDNTypeMaintenance");
			this.barBtnDNTypeMaintenance.Id = 70;
			this.barBtnDNTypeMaintenance.Name = "barBtnDNTypeMaintenance";
			this.barBtnDNTypeMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem61_ItemClick);
			resources.ApplyResources(this.barBtnDebtorTypeMaintenance, "barBtnDebtorTypeMaintenance");
			this.barBtnDebtorTypeMaintenance.Id = 45;
			this.barBtnDebtorTypeMaintenance.Name = "barBtnDebtorTypeMaintenance";
			this.barBtnDebtorTypeMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem36_ItemClick);
			resources.ApplyResources(this.barBtnDepartmentMaintenance, "barBtnDepartmentMaintenance");
			this.barBtnDepartmentMaintenance.Id = 22;
			this.barBtnDepartmentMaintenance.Name = "barBtnDepartmentMaintenance";
			this.barBtnDepartmentMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDepartmentMaintenance_ItemClick);
			resources.ApplyResources(this.barBtnDocumentNumberingFormatMaintenance, "barBtnDocumentNumberingFormatMaintenance");
			this.barBtnDocumentNumberingFormatMaintenance.Id = 27;
			this.barBtnDocumentNumberingFormatMaintenance.Name = "barBtnDocumentNumberingFormatMaintenance";
			this.barBtnDocumentNumberingFormatMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem19_ItemClick);
			resources.ApplyResources(this.barBtnFooterMaintenance, "barBtnFooterMaintenance");
			this.barBtnFooterMaintenance.Id = 24;
			this.barBtnFooterMaintenance.Name = "barBtnFooterMaintenance";
			this.barBtnFooterMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFooterMaintenance_ItemClick);
			resources.ApplyResources(this.barBtnJournalTypeMaintenance, "barBtnJournalTypeMaintenance");
			this.barBtnJournalTypeMaintenance.Id = 6;
			this.barBtnJournalTypeMaintenance.Name = "barBtnJournalTypeMaintenance";
			this.barBtnJournalTypeMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
			resources.ApplyResources(this.barBtnLYBalance, "barBtnLYBalance");
			this.barBtnLYBalance.Id = 233;
			this.barBtnLYBalance.Name = "barBtnLYBalance";
			this.barBtnLYBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnLYBalance_ItemClick);
			resources.ApplyResources(this.barBtnPaymentMethodMaintenance, "barBtnPaymentMethodMaintenance");
			this.barBtnPaymentMethodMaintenance.Id = 50;
			this.barBtnPaymentMethodMaintenance.Name = "barBtnPaymentMethodMaintenance";
			this.barBtnPaymentMethodMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem41_ItemClick);
			resources.ApplyResources(this.barBtnPostingAccountGroupMaintenance, "barBtnPostingAccountGroupMaintenance");
			this.barBtnPostingAccountGroupMaintenance.Id = 232;
			this.barBtnPostingAccountGroupMaintenance.Name = "barBtnPostingAccountGroupMaintenance";
			this.barBtnPostingAccountGroupMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPostingAccountGroupMaintenance_ItemClick);
			resources.ApplyResources(this.barBtnPriceCategoryMaintenance, "barBtnPriceCategoryMaintenance");
			this.barBtnPriceCategoryMaintenance.Id = 109;
			this.barBtnPriceCategoryMaintenance.Name = "barBtnPriceCategoryMaintenance";
			this.barBtnPriceCategoryMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPriceCategory_ItemClick);
			resources.ApplyResources(this.barBtnProjectMaintenance, "barBtnProjectMaintenance");
			this.barBtnProjectMaintenance.Id = 21;
			this.barBtnProjectMaintenance.Name = "barBtnProjectMaintenance";
			this.barBtnProjectMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnProjectMaintenance_ItemClick);
			resources.ApplyResources(this.barBtnPurchaseAgentMaintenance, "barBtnPurchaseAgentMaintenance");
			this.barBtnPurchaseAgentMaintenance.Id = 43;
			this.barBtnPurchaseAgentMaintenance.Name = "barBtnPurchaseAgentMaintenance";
			this.barBtnPurchaseAgentMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem34_ItemClick);
			resources.ApplyResources(this.barBtnSalesAgentMaintenance, "barBtnSalesAgentMaintenance");
			this.barBtnSalesAgentMaintenance.Id = 13;
			this.barBtnSalesAgentMaintenance.Name = "barBtnSalesAgentMaintenance";
			this.barBtnSalesAgentMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
			resources.ApplyResources(this.barBtnShippingMethodMaintenance, "barBtnShippingMethodMaintenance");
			this.barBtnShippingMethodMaintenance.Id = 167;
			this.barBtnShippingMethodMaintenance.Name = "barBtnShippingMethodMaintenance";
			this.barBtnShippingMethodMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnShippingMethodMaintenance_ItemClick);
		}


	}
}
