/*
 * Determines the visibility of stock maintenance screens, transactions and reports for the current
 * user. Two helpers form the base condition: ShowStockItem requires Stock, Sales or Purchase
 * enabled plus a stock network user, and ShowStockItemWithPOS also accepts POS with a stock
 * network user. Item-level screens build on one of these helpers. Transaction and report methods
 * instead combine a CanShow right string with Stock or POSStock and feature switches such as
 * MultiLocationStock, BOM, AdvancedMultiUOM, BatchNo or Consignment. All state comes from the base
 * class's myModuleController and user-type checks.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class Stock : BaseFunctionVisibility
    {
        public Stock(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// The stock menu has no access-right string of its own; it shows whenever the
        /// POS-inclusive item condition holds.
        /// </summary>
        public bool IsStockMenuVisible()
        {
            return ShowStockItemWithPOS();
        }

        public bool ShowStockItem()
        {
            // Sales or Purchase alone also count here, so an item screen can show without the
            // Stock module being enabled.
            return ((myModuleController.Stock.Enable || myModuleController.Sales.Enable || myModuleController.Purchase.Enable) &&
                    this.IsStockNetworkUserType());
        }

        /// <summary>
        /// Short-circuits on ShowStockItem; otherwise POS must be enabled. Example: with only POS
        /// enabled and a stock network user, the first test is false and the second true, so the
        /// result is true.
        /// </summary>
        public bool ShowStockItemWithPOS()
        {
            return (this.ShowStockItem() || (myModuleController.POS.Enable && this.IsStockNetworkUserType()));
        }

        public bool IsStockGroupVisible()
        {
            return this.CanShow("STK_GROUP_SHOW") && this.ShowStockItemWithPOS();
        }

        public bool IsStockItemTypeVisible()
        {
            return this.CanShow("STK_ITEMTYPE_SHOW") && this.ShowStockItemWithPOS();
        }

        public bool IsStockItemVisible()
        {
            return this.CanShow("STK_ITEM_SHOW") && this.ShowStockItemWithPOS();
        }

        public bool IsItemOpeningBalanceVisible()
        {            
            // Opening balance uses the POS-inclusive helper, so a POS-only stock user can see it.
            return this.CanShow("STK_ITEM_OB_SHOW") && ShowStockItemWithPOS();
        }

        public bool IsItemPriceBookVisible()
        {
            // Uses ShowStockItem, not the POS variant, so a setup with only POS enabled never
            // shows the price book; the express edition hides it too.
            return  this.CanShow("STK_ITEM_PRICEBOOK_SHOW") && this.ShowStockItem() && !myModuleController.ExpressEdition.Has;
        }

        public bool IsItemBOMVisible()
        {
            // Besides the right and the item condition, BOM must be enabled; POS alone does not
            // satisfy ShowStockItem here.
            return this.CanShow("STK_ITEM_BOM_SHOW") && this.ShowStockItem() && this.myModuleController.BOM.Enable;
        }

        public bool IsItemCurrencyPriceVisible()
        {            
            return this.CanShow("STK_ITEM_CURRENCY_PRICE_SHOW") && this.ShowStockItem() && this.myModuleController.MultiCurrency.Enable && !myModuleController.ExpressEdition.Has;
        }

        public bool IsItemLocationPriceVisible()
        {
            // Location prices accept the POS-inclusive item condition, but still need
            // MultiLocationStock and a non-express edition.
            return this.CanShow("STK_ITEM_LOCATION_PRICE_SHOW") && this.ShowStockItemWithPOS() && this.myModuleController.MultiLocationStock.Enable && !myModuleController.ExpressEdition.Has;
        }

        public bool IsStockLocationVisible()
        {
            // Stock locations are not tied to any item helper: the right, MultiLocationStock, a
            // non-express edition and a stock network user suffice.
            return this.CanShow("STK_LOCATION_SHOW") && this.myModuleController.MultiLocationStock.Enable && !myModuleController.ExpressEdition.Has && IsStockNetworkUserType();
        }

        public bool IsItemPackageVisible()
        {            
            // Item packages depend on the ItemPackage module and the user type only, not on any
            // item helper.
            return this.CanShow("STK_ITEMPKG_SHOW") && this.myModuleController.ItemPackage.Enable && IsStockNetworkUserType();
        }

        public bool IsStockAdjustmentVisible()
        {
            // Adjustments accept either Stock or POSStock. Issue, receive, write-off and
            // update-cost below instead need Stock itself and reject the express edition.
            return this.CanShow("STK_ADJ_SHOW") && (myModuleController.Stock.Enable || myModuleController.POSStock.Enable) && IsStockNetworkUserType();
        }

        public bool IsStockAdjustmentListingVisible()
        {            
            return this.CanShow("STK_ADJ_LISTING_REPORT_SHOW") && (myModuleController.Stock.Enable || myModuleController.POSStock.Enable) && IsStockNetworkUserType();
        }

        public bool IsStockAdjustmentDetailListingVisible()
        {
            // Unlike the adjustment screen and its listing, the detail listing needs Stock itself
            // and a non-express edition; POSStock alone is not enough.
            return this.CanShow("STK_ADJ_DTLLIST_REPORT_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockIssueVisible()
        {
            // Issue, receive, write-off and update-cost screens and their listings all share this
            // shape: right, Stock enabled, not express, stock network user.
            return this.CanShow("STK_ISS_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockIssueListingVisible()
        {
            return this.CanShow("STK_ISS_LISTING_REPORT_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockIssueDetailListingVisible()
        {
            return this.CanShow("STK_ISS_DTLLIST_REPORT_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockReceiveVisible()
        {
            return this.CanShow("STK_RCV_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockReceiveListingVisible()
        {
            return this.CanShow("STK_RCV_LISTING_REPORT_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockReceiveDetailListingVisible()
        {
            return this.CanShow("STK_RCV_DTLLIST_REPORT_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockWriteOffVisible()
        {
            return this.CanShow("STK_WOFF_SHOW") && this.myModuleController.Stock.Enable && myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockWriteOffListingVisible()
        {
            return this.CanShow("STK_WOFF_LISTING_REPORT_SHOW") && this.myModuleController.Stock.Enable && myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockWriteOffDetailListingVisible()
        {
            return this.CanShow("STK_WOFF_DTLLIST_REPORT_SHOW") && this.myModuleController.Stock.Enable && myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockUpdateCostVisible()
        {
            return this.CanShow("STK_UCost_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockUpdateCostListingVisible()
        {
            return this.CanShow("STK_UCost_LISTING_REPORT_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockUpdateCostDetailListingVisible()
        {
            return this.CanShow("STK_UCost_DTLLIST_REPORT_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockTransferVisible()
        {
            // Transfers need MultiLocationStock on top of Stock or POSStock.
            return this.CanShow("STK_XFER_SHOW") && (myModuleController.Stock.Enable || myModuleController.POSStock.Enable) && myModuleController.MultiLocationStock.Enable && IsStockNetworkUserType();
        }

        public bool IsStockTransferListingVisible()
        {            
            return this.CanShow("STK_XFER_LISTING_REPORT_SHOW") && (myModuleController.Stock.Enable || myModuleController.POSStock.Enable) && myModuleController.MultiLocationStock.Enable && IsStockNetworkUserType();
        }

        public bool IsStockTransferDetailListingVisible()
        {
            // The transfer detail listing checks Stock only. So POSStock with MultiLocationStock
            // shows the transfer screen and its listing, but not this report.
            return this.CanShow("STK_XFER_DTLLIST_REPORT_SHOW") && this.myModuleController.Stock.Enable && myModuleController.MultiLocationStock.Enable && IsStockNetworkUserType();
        }

        public bool IsStockUOMConversionVisible()
        {
            // UOM conversion screens require AdvancedMultiUOM along with Stock; they have no
            // express-edition check.
            return this.CanShow("STK_UConv_SHOW") && this.myModuleController.Stock.Enable && myModuleController.AdvancedMultiUOM.Enable && IsStockNetworkUserType();
        }

        public bool IsStockUOMConversionListingVisible()
        {
            return this.CanShow("STK_UConv_LISTING_REPORT_SHOW") && this.myModuleController.Stock.Enable && myModuleController.AdvancedMultiUOM.Enable && IsStockNetworkUserType();
        }

        public bool IsStockUOMConversionDetailListingVisible()
        {
            return this.CanShow("STK_UConv_DTLLIST_REPORT_SHOW") && this.myModuleController.Stock.Enable && myModuleController.AdvancedMultiUOM.Enable && IsStockNetworkUserType();
        }

        public bool IsBOMOptionalVisible()
        {
            // Uses an MF_ prefixed right string, and needs both Stock and BOM enabled.
            return this.CanShow("MF_BOPT_SHOW") && this.myModuleController.Stock.Enable && myModuleController.BOM.Enable && IsStockNetworkUserType();
        }

        public bool IsStockAssemblyVisible()
        {
            // Assembly and assembly order both require Stock and BOM; assembly order uses an MF_
            // right.
            return this.CanShow("STK_ASM_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.BOM.Enable && IsStockNetworkUserType();
        }

        public bool IsStockAssemblyOrderVisible()
        {
            return this.CanShow("MF_ASMORDER_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.BOM.Enable && IsStockNetworkUserType();
        }

        public bool IsBOMListingVisible()
        {
            return this.CanShow("STK_REPORT_BOMLISTING_SHOW") && this.myModuleController.Stock.Enable && this.myModuleController.BOM.Enable && IsStockNetworkUserType();
        }

        public bool IsStockMovementVisible()
        {
            // Movement, card, balance and profit margin reports accept Stock or POSStock and have
            // no express-edition check.
            return this.CanShow("STK_REPORT_STKMOVEMENT_SHOW") && (myModuleController.Stock.Enable || myModuleController.POSStock.Enable) && IsStockNetworkUserType();
        }

        public bool IsStockAgingVisible()
        {
            // Aging, reorder advice, physical worksheet, status and document item listing need
            // Stock itself and a non-express edition.
            return this.CanShow("STK_REPORT_STKAGING_SHOW") && this.myModuleController.Stock.Enable && myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockCardVisible()
        {
            return this.CanShow("STK_REPORT_STKCARD_SHOW") && (myModuleController.Stock.Enable || myModuleController.POSStock.Enable) && IsStockNetworkUserType();
        }

        public bool IsStockBalanceVisible()
        {
            return this.CanShow("STK_REPORT_STKBAL_SHOW") && (myModuleController.Stock.Enable || myModuleController.POSStock.Enable) && IsStockNetworkUserType();
        }

        public bool IsStockBalanceByLocationVisible()
        {
            // POSStock alone suffices; with Stock, MultiLocationStock must also be on. Example:
            // Stock on, MultiLocationStock off and POSStock off gives false.
            return this.CanShow("STK_REPORT_STKBAL_BY_LOC_SHOW") && (myModuleController.POSStock.Enable || (myModuleController.Stock.Enable && this.myModuleController.MultiLocationStock.Enable)) && IsStockNetworkUserType();
        }

        public bool IsItemProfitMarginVisible()
        {
            return this.CanShow("STK_REPORT_STKITEMPROFITMARGIN_SHOW") && (myModuleController.Stock.Enable || myModuleController.POSStock.Enable) && IsStockNetworkUserType();
        }

        public bool IsReorderAdviceVisible()
        {
            return this.CanShow("STK_REPORT_STKREORDERADVICE_SHOW") && this.myModuleController.Stock.Enable && myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsInventoryPhysicalWorksheetVisible()
        {
            // == binds before &, and & before &&, so the middle reads Stock.Enable &
            // (ExpressEdition.Has == false). & evaluates both sides, but the truth value matches
            // the && form used elsewhere.
            return this.CanShow("STK_REPORT_STKPHYSICALWORKSHEET_SHOW") && this.myModuleController.Stock.Enable & myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsStockStatusVisible()
        {
            return this.CanShow("STK_REPORT_STATUS_SHOW") && this.myModuleController.Stock.Enable & myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }

        public bool IsExpiredItemBatchVisible()
        {
            // The expired batch report needs BatchNo enabled on top of Stock.
            return this.CanShow("STK_REPORT_EXPIREDBATCH_SHOW") && this.myModuleController.Stock.Enable && myModuleController.BatchNo.Enable && IsStockNetworkUserType();
        }

        public bool IsInventoryPhysicalWorksheetByConsignmentVisible()
        {
            // The consignment worksheet needs the Consignment module as well as Stock.
            return this.CanShow("STK_REPORT_IPW_CONSIGNMENT_SHOW") && this.myModuleController.Stock.Enable && myModuleController.Consignment.Enable && IsStockNetworkUserType();
        }

        public bool IsDocumentItemTransactionVisible()
        {
            // Called without this., but CanShow and myModuleController resolve to the same base
            // members as elsewhere.
            return CanShow("STK_REPORT_DOCITEMLISTING_SHOW") && myModuleController.Stock.Enable && myModuleController.ExpressEdition.Has == false && IsStockNetworkUserType();
        }
    }
}
