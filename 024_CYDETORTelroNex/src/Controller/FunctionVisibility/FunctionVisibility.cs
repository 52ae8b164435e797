/*
 * Two classes each answer a set of yes/no questions about whether a sales or purchase function
 * should be shown, one method per menu entry, document or report. Every method combines three
 * kinds of inherited check: CanShow with a fixed key string, Enable or Has flags read from
 * myModuleController, and IsStockNetworkUserType. The methods share no state of their own, and
 * none calls another in this file, so callers may ask them in any order. Because each chain uses
 * && or nested ifs, later checks are evaluated only when the earlier ones pass; CanShow comes
 * first wherever it appears, and IsStockNetworkUserType comes last wherever it appears.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    /// <summary>
    /// Sales-side visibility rules; apart from the constructor, every member reads only what
    /// BaseFunctionVisibility exposes and returns a bool without changing anything.
    /// </summary>
    public class Sales : BaseFunctionVisibility
    {
        /// <summary>
        /// Hands dbSetting straight to the base class and keeps nothing itself, so every check
        /// below depends entirely on what the base class sets up from it.
        /// </summary>
        public Sales(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Decides the whole sales menu without any CanShow key: it needs either the Sales or the
        /// MultiDimensionalAnalysis module, plus the user-type check. For example, with Sales off
        /// but MultiDimensionalAnalysis on, the menu can still appear, and only the
        /// multi-dimensional entries below can then pass.
        /// </summary>
        public bool IsSalesMenuVisible()
        {
            return (myModuleController.Sales.Enable || myModuleController.MultiDimensionalAnalysis.Enable) && IsStockNetworkUserType();
        }

        /// <summary>
        /// Unlike the other sales checks, this one never calls IsStockNetworkUserType, and it shows
        /// the debtor screen only while both the AR and POSAccount modules are off and Sales is on.
        /// Turning on either AR or POSAccount hides it even when the CanShow key passes.
        /// </summary>
        public bool IsDebtorMaintenanceVisible()
        {
            return CanShow("AR_DEBTOR_MAINTENANCE_SHOW") && !myModuleController.AR.Enable && !myModuleController.POSAccount.Enable && myModuleController.Sales.Enable;
        }

        /// <summary>
        /// The plain document pattern: the CanShow key, then the Sales module, then the user type.
        /// If any link is false, the result is false, and the later calls are skipped.
        /// </summary>
        public bool IsQuotationVisible()
        {
            return CanShow("INV_SALES_QT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsSalesOrderVisible()
        {
            // Adds a negated ExpressEdition.Has test, so sales orders are hidden in the express
            // edition whatever the key and module settings. Cancel SO and delivery return below
            // use the same extra condition.
            return CanShow("INV_SALES_SO_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsDeliveryOrderVisible()
        {
            return CanShow("INV_SALES_DO_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsInvoiceVisible()
        {
            return CanShow("INV_SALES_IV_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsCashSaleVisible()
        {
            return CanShow("INV_SALES_CS_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsCreditNoteVisible()
        {
            return CanShow("INV_SALES_CN_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsDebitNoteVisible()
        {
            return CanShow("INV_SALES_DN_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsCancelSOVisible()
        {
            return CanShow("INV_SALES_XS_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsDeliveryReturnVisible()
        {
            return CanShow("INV_SALES_DR_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsConsignmentVisible()
        {
            // Consignment needs two modules at once, Sales and Consignment; either one being off
            // hides the entry.
            return CanShow("INV_SALES_CSGN_SHOW") && myModuleController.Sales.Enable && myModuleController.Consignment.Enable && IsStockNetworkUserType();
        }

        public bool IsPriceHistoryVisible()
        {
            // The nested ifs act like an && chain whose middle term is an OR: the result is
            // IsStockNetworkUserType only when the key passes and Sales or Purchase is on, and
            // false otherwise. It uses the same key as IsPurchasePriceHistoryVisible in the
            // Purchase class. When Sales is on, only this version can be true. With Sales off and
            // only Purchase on, both versions can be true.
            if (CanShow("INV_REPORT_PRICEHIST_SHOW"))
                if (myModuleController.Sales.Enable || myModuleController.Purchase.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsMonthlySalesAnalysisVisible()
        {
            // The sales report checks that follow reuse the document pattern with their own keys,
            // some adding the express-edition or consignment conditions.
            return CanShow("INV_SALES_REPORT_MONTHLY_SALES_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsOutstandingConsignmentVisible()
        {
            return CanShow("INV_SALES_REPORT_OUTCSGN_SHOW") && myModuleController.Sales.Enable && myModuleController.Consignment.Enable && IsStockNetworkUserType();
        }

        public bool IsProfitLossOfDocumentVisible()
        {
            // In the express edition, this report also needs the Stock module; outside it, Stock
            // is not consulted. Traced: key passes, Sales on, ExpressEdition.Has true, Stock off
            // gives false. The same case with Stock on reaches IsStockNetworkUserType.
            if (CanShow("INV_SALES_REPORT_PROFT_LOSS_SHOW") && myModuleController.Sales.Enable)
                if (!myModuleController.ExpressEdition.Has || myModuleController.Stock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsSalesAnalysisByDocumentVisible()
        {
            return CanShow("INV_SALES_REPORT_SALESANALYSIS_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsCustomerPriceListVisible()
        {
            return CanShow("INV_SALES_REPORT_PRICELIST_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsMultiDimensionalSalesAnalysisVisible()
        {
            // Gated by the MultiDimensionalAnalysis module instead of Sales, so it can be true
            // with the Sales module off. This matches the second alternative in
            // IsSalesMenuVisible.
            return CanShow("INV_SALES_MDSA_SHOW") && myModuleController.MultiDimensionalAnalysis.Enable && IsStockNetworkUserType();
        }

        public bool IsSalesAgentContributionVisible()
        {
            return CanShow("INV_SALES_AGENT_CONTRIBUTION_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsTopBottomSalesRankingVisible()
        {
            return CanShow("INV_SALES_RANKING_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsMultiDimensionalPriceBookVisible()
        {
            // Depends only on the MultiDimensionalPriceBook module besides the key and user type;
            // the Sales flag is not read.
            return CanShow("INV_SALES_MDPB_SHOW") && myModuleController.MultiDimensionalPriceBook.Enable && IsStockNetworkUserType();
        }

        public bool IsFOCQtyAnalysisByDocumentVisible()
        {
            // Gated by the FOC module rather than Sales; the Sales flag is not read here either.
            return CanShow("INV_SALES_REPORT_FOC_QTY_SHOW") && myModuleController.FOC.Enable && IsStockNetworkUserType();
        }

        public bool IsQuotationListingVisible()
        {
            // Summary listing reports follow the document pattern without the express-edition
            // test, so they remain visible in the express edition.
            return CanShow("INV_SALES_QT_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsQuotationDetailListingVisible()
        {
            // Each detail listing adds the negated ExpressEdition.Has test to its summary
            // counterpart, so the express edition shows only the summary listing. The same pairing
            // repeats for every sales document type below.
            return CanShow("INV_SALES_QT_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsOutstandingQuotationListingVisible()
        {
            return CanShow("INV_SALES_QT_OUTLIST_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsOutstandingQuotationDetailListingVisible()
        {
            return CanShow("INV_SALES_QT_OUTDTL_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsSalesOrderListingVisible()
        {
            // The sales order summary listing stays available in the express edition even though
            // IsSalesOrderVisible hides the sales order document itself there. The cancel-SO and
            // delivery-return listings below follow the same split.
            return CanShow("INV_SALES_SO_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsSalesOrderDetailListingVisible()
        {
            return CanShow("INV_SALES_SO_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsOutstandingSalesOrderListingVisible()
        {
            return CanShow("INV_SALES_SO_OUTLIST_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsOutstandingSalesOrderDetailListingVisible()
        {
            return CanShow("INV_SALES_SO_OUTDTL_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsDeliveryOrderListingVisible()
        {
            return CanShow("INV_SALES_DO_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsDeliveryOrderDetailListingVisible()
        {
            return CanShow("INV_SALES_DO_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsOutstandingDeliveryOrderListingVisible()
        {
            return CanShow("INV_SALES_DO_OUTLIST_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsOutstandingDeliveryOrderDetailListingVisible()
        {
            return CanShow("INV_SALES_DO_OUTDTL_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsInvoiceListingVisible()
        {
            return CanShow("INV_SALES_IV_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsInvoiceDetailListingVisible()
        {
            return CanShow("INV_SALES_IV_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsCashSaleListingVisible()
        {
            return CanShow("INV_SALES_CS_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsCashSaleDetailListingVisible()
        {
            return CanShow("INV_SALES_CS_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsCreditNoteListingVisible()
        {
            return CanShow("INV_SALES_CN_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsCreditNoteDetailListingVisible()
        {
            return CanShow("INV_SALES_CN_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsDebitNoteListingVisible()
        {
            return CanShow("INV_SALES_DN_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsDebitNoteDetailListingVisible()
        {
            return CanShow("INV_SALES_DN_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsCancelSOListingVisible()
        {
            // Like the other summary listings, this has no express-edition test, while
            // IsCancelSOVisible does.
            return CanShow("INV_SALES_XS_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsCancelSODetailListingVisible()
        {
            return CanShow("INV_SALES_XS_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsDeliveryReturnListingVisible()
        {
            return CanShow("INV_SALES_DR_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && IsStockNetworkUserType();
        }

        public bool IsDeliveryReturnDetailListingVisible()
        {
            return CanShow("INV_SALES_DR_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsConsignmentListingVisible()
        {
            // Consignment listings keep the two-module rule of IsConsignmentVisible.
            return CanShow("INV_SALES_CSGN_LISTING_REPORT_SHOW") && myModuleController.Sales.Enable && myModuleController.Consignment.Enable && IsStockNetworkUserType();
        }

        public bool IsConsignmentDetailListingVisible()
        {
            // The strictest sales check, with five conditions: key, Sales, Consignment, not the
            // express edition, and the user type. All five must pass.
            return CanShow("INV_SALES_CSGN_DTLLIST_REPORT_SHOW") && myModuleController.Sales.Enable && myModuleController.Consignment.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }
    }

    /// <summary>
    /// Purchase-side visibility rules, built the same way as Sales. Many entries here also accept
    /// the POSStock module as a substitute for Purchase.
    /// </summary>
    public class Purchase : BaseFunctionVisibility
    {
        /// <summary>
        /// Forwards dbSetting to the base class and stores nothing locally.
        /// </summary>
        public Purchase(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        public bool IsPurchaseMenuVisible()
        {
            // The menu appears when any one of Purchase, POSStock or MultiDimensionalAnalysis is
            // on and the user-type check passes. No CanShow key is consulted.
            return (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable || myModuleController.MultiDimensionalAnalysis.Enable) && IsStockNetworkUserType();
        }

        public bool IsCreditorMaintenanceVisible()
        {
            // Like debtor maintenance, this skips IsStockNetworkUserType. It requires both AP and
            // POSAccount to be off and either POSStock or Purchase to be on; with AP enabled, the
            // entry is hidden regardless of the key.
            return CanShow("AP_CREDITOR_MAINTENANCE_SHOW") && !myModuleController.AP.Enable && !myModuleController.POSAccount.Enable && (myModuleController.POSStock.Enable || myModuleController.Purchase.Enable);
        }

        public bool IsRequestQuotationVisible()
        {
            // Request quotation needs the Purchase module itself and is hidden in the express
            // edition. POSStock alone is not enough.
            return CanShow("INV_PURCHASE_RQ_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsPurchaseOrderVisible()
        {
            // Purchase order, goods receive note, purchase invoice, cash purchase and purchase
            // return all use this nested form. The key must pass and either Purchase or POSStock
            // must be on; only then is the user type returned, and any failing outer test gives
            // false. None of these five checks ExpressEdition.Has.
            if (CanShow("INV_PURCHASE_PO_SHOW"))
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsGoodsReceiveNoteVisible()
        {
            if (CanShow("INV_PURCHASE_GR_SHOW"))
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsPurchaseInvoiceVisible()
        {
            if (CanShow("INV_PURCHASE_PI_SHOW"))
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsCashPurchaseVisible()
        {
            if (CanShow("INV_PURCHASE_CP_SHOW"))
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsPurchaseReturnVisible()
        {
            if (CanShow("INV_PURCHASE_PR_SHOW"))
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsCancelPOVisible()
        {
            // Cancel PO and goods return accept only the Purchase module, not POSStock, and
            // exclude the express edition.
            return CanShow("INV_PURCHASE_XP_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsGoodsReturnVisible()
        {
            return CanShow("INV_PURCHASE_GT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsSupplierConsignmentVisible()
        {
            // Supplier consignment needs both the Purchase and Consignment modules, mirroring the
            // sales consignment rule.
            return CanShow("INV_PURCHASE_CSGN_SHOW") && myModuleController.Purchase.Enable && myModuleController.Consignment.Enable && IsStockNetworkUserType();
        }

        public bool IsMonthlyPurchaseAnalysisVisible()
        {
            // The monthly analysis report takes the POSStock alternative, so it can be shown when
            // only POSStock is on.
            if (CanShow("INV_PURCHASE_REPORT_MTHANALYSIS_SHOW"))
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        /// <summary>
        /// Analysis by document requires the Purchase module and a non-express edition. Unlike the
        /// monthly analysis, POSStock does not substitute here.
        /// </summary>
        public bool IsPurchaseAnalysisByDocumentVisible()
        {
            return CanShow("INV_PURCHASE_REPORT_BYDOC_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsOutstandingSupplierConsignmentVisible()
        {
            return CanShow("INV_PURCHASE_REPORT_OUTCSGN_SHOW") && myModuleController.Purchase.Enable && myModuleController.Consignment.Enable && IsStockNetworkUserType();
        }

        public bool IsSupplierPriceListVisible()
        {
            return CanShow("INV_PURCHASE_REPORT_PRICELIST_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsMultiDimensionalPurchaseAnalysisVisible()
        {
            // Depends on MultiDimensionalAnalysis rather than Purchase, matching the third
            // alternative in IsPurchaseMenuVisible.
            return CanShow("INV_PURCHASE_MDPA_SHOW") && myModuleController.MultiDimensionalAnalysis.Enable && IsStockNetworkUserType();
        }

        public bool IsRequestQuotationListingVisible()
        {
            // Unlike the sales listings, the request quotation summary and outstanding listings
            // also exclude the express edition, so all four request quotation reports share
            // identical module conditions.
            return CanShow("INV_PURCHASE_RQ_LISTING_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsRequestQuotationDetailListingVisible()
        {
            return CanShow("INV_PURCHASE_RQ_DTLLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsOutstandingRequestQuotationListingVisible()
        {
            return CanShow("INV_PURCHASE_RQ_OUTLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsOutstandingRequestQuotationDetailListingVisible()
        {
            return CanShow("INV_PURCHASE_RQ_OUTDTL_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsPurchaseOrderListingVisible()
        {
            // Only the purchase order summary and outstanding summary listings, and the purchase
            // invoice summary listing, accept POSStock. Their detail counterparts need Purchase
            // and a non-express edition.
            if (CanShow("INV_PURCHASE_PO_LISTING_REPORT_SHOW"))
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsPurchaseOrderDetailListingVisible()
        {
            // With only POSStock on, IsPurchaseOrderListingVisible can be true while this detail
            // listing is false, because Purchase is required here.
            return CanShow("INV_PURCHASE_PO_DTLLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsOutstandingPurchaseOrderListingVisible()
        {
            if (CanShow("INV_PURCHASE_PO_OUTLIST_REPORT_SHOW"))
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsOutstandingPurchaseOrderDetailListingVisible()
        {
            return CanShow("INV_PURCHASE_PO_OUTDTL_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        /// <summary>
        /// Goods received note listings, both summary and detail, need Purchase and a non-express
        /// edition, although IsGoodsReceiveNoteVisible accepts POSStock.
        /// </summary>
        public bool IsGoodsReceivedNoteListingVisible()
        {
            return CanShow("INV_PURCHASE_GR_LISTING_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsGoodsReceivedNoteDetailListingVisible()
        {
            return CanShow("INV_PURCHASE_GR_DTLLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsOutstandingGoodsReceivedNoteListingVisible()
        {
            return CanShow("INV_PURCHASE_GR_OUTLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsOutstandingGoodsReceivedNoteDetailListingVisible()
        {
            return CanShow("INV_PURCHASE_GR_OUTDTL_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsPurchaseInvoiceListingVisible()
        {
            if (CanShow("INV_PURCHASE_PI_LISTING_REPORT_SHOW"))
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsPurchaseInvoiceDetailListingVisible()
        {
            return CanShow("INV_PURCHASE_PI_DTLLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsCashPurchaseListingVisible()
        {
            // Cash purchase summary listing needs Purchase but has no express-edition test and
            // does not accept POSStock. It differs from IsCashPurchaseVisible, which accepts
            // POSStock, and from its detail listing, which excludes express.
            return CanShow("INV_PURCHASE_CP_LISTING_REPORT_SHOW") && myModuleController.Purchase.Enable && IsStockNetworkUserType();
        }

        public bool IsCashPurchaseDetailListingVisible()
        {
            return CanShow("INV_PURCHASE_CP_DTLLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsPurchaseReturnListingVisible()
        {
            // Purchase return listings exclude the express edition and need the Purchase module,
            // while IsPurchaseReturnVisible does neither.
            return CanShow("INV_PURCHASE_PR_LISTING_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsPurchaseReturnDetailListingVisible()
        {
            return CanShow("INV_PURCHASE_PR_DTLLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsCancelPOListingVisible()
        {
            // The remaining listings through goods return use the same Purchase plus non-express
            // rule for both summary and detail.
            return CanShow("INV_PURCHASE_XP_LISTING_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsCancelPODetailListingVisible()
        {
            return CanShow("INV_PURCHASE_XP_DTLLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsGoodsReturnListingVisible()
        {
            return CanShow("INV_PURCHASE_GT_LISTING_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsGoodsReturnDetailListingVisible()
        {
            return CanShow("INV_PURCHASE_GT_DTLLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsSupplierConsignmentListingVisible()
        {
            // Supplier consignment listings keep the two-module rule; the detail version adds the
            // express exclusion.
            return CanShow("INV_PURCHASE_CSGN_LISTING_REPORT_SHOW") && myModuleController.Purchase.Enable && myModuleController.Consignment.Enable && IsStockNetworkUserType();
        }

        public bool IsSupplierConsignmentDetailListingVisible()
        {
            // The strictest purchase check: the key, Purchase, Consignment, a non-express edition
            // and the user type must all pass.
            return CanShow("INV_PURCHASE_CSGN_DTLLIST_REPORT_SHOW") && myModuleController.Purchase.Enable && myModuleController.Consignment.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsTopBottomPurchaseRankingVisible()
        {
            // The express-edition exclusion applies only to the Purchase path. POSStock on its own
            // satisfies the middle test even in the express edition. Traced: express edition with
            // Purchase on and POSStock off gives false; the same edition with POSStock on reaches
            // IsStockNetworkUserType.
            if (CanShow("INV_PURCHASE_RANKING_SHOW"))
                if ((myModuleController.Purchase.Enable && !myModuleController.ExpressEdition.Has) || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }

        public bool IsPurchasePriceHistoryVisible()
        {
            // Shares its key with IsPriceHistoryVisible but applies only while Sales is off. Then
            // either Purchase or POSStock is enough. For example, with Sales off and POSStock on,
            // this can be true while the sales version is false, since that one does not look at
            // POSStock.
            if (CanShow("INV_REPORT_PRICEHIST_SHOW") && !myModuleController.Sales.Enable)
                if (myModuleController.Purchase.Enable || myModuleController.POSStock.Enable)
                    return IsStockNetworkUserType();

            return false;
        }
    }
}
