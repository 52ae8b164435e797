/*
 * Hooks accounting-specific behaviour into the shared UDF and scripting machinery when the class
 * is first used. The static constructor runs StaticInitialize, which does three things in order.
 * It subscribes BuildLookupEdit to UDFUtil's lookup-edit building event, then declares a fixed
 * list of extra UDF tables to SupportedUDF, then declares a longer list of script names to
 * Scripting.SupportedScript. A single static flag makes later StaticInitialize calls return early.
 * BuildLookupEdit later receives a database setting, a DevExpress lookup editor and a field, reads
 * the field's custom data type string, and passes the editor to the matching builder held by
 * DefaultLookupEditBuilder.
 */
using System;
using System.Collections.Generic;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.UDF
{
    /// <summary>
    /// The class is static and holds no instance state. The runtime runs its static constructor
    /// before the first access to any member, so the registrations happen even when no caller
    /// invokes StaticInitialize directly.
    /// </summary>
    public static class AccountingUDFUtil
    {
        /// <summary>
        /// Records that the handler has been subscribed. It turns true right after the subscription
        /// and before the table and script lists are added, so once set, every later
        /// StaticInitialize call returns without touching either list again.
        /// </summary>
        private static bool myBuildLookupEditEventHandler = false;

        /// <summary>
        /// Runs once per application domain, before the first use of any member of this class.
        /// </summary>
        static AccountingUDFUtil()
        {
            // The static constructor runs before any static method body. So an outside call to
            // StaticInitialize first lands here and performs the whole setup; the outside call
            // itself then finds the flag already true and returns at once.
            AccountingUDFUtil.StaticInitialize();
        }

        /// <summary>
        /// Public so start-up code can force the registrations. Because of the flag, the outcome is
        /// the same whether this is the first call or a later one: the handler, tables and script
        /// names are each declared once.
        /// </summary>
        public static void StaticInitialize()
        {
            // Without this guard, a repeat call would subscribe BuildLookupEdit again and pass
            // every table and script name below a second time.
            if (myBuildLookupEditEventHandler)
                return;

            // Subscribes the dispatcher. The class never calls BuildLookupEdit itself; it is only
            // reached through the handler handed to UDFUtil here.
            UDFUtil.AddBuildLookupEditEventHandler(BuildLookupEdit);

            // Set only after the subscription returns, so if AddBuildLookupEditEventHandler
            // throws, the flag stays false and a later call tries again. If either Add method
            // below throws, the flag is already true, and later calls skip whatever was left
            // undeclared.
            myBuildLookupEditEventHandler = true;

            // Declares the UDF table entries first, then the script names.
            AddOtherUDFTables();
            // Only calls AddSupportedScriptName and reads nothing produced by the table step
            // above.
            AddOtherScriptNames();
        }

        /// <summary>
        /// Declares eleven tables to SupportedUDF. Each call passes three values: the table name, a
        /// category string shared by related entries (Maintenance, Bonus Point or Manufacturing),
        /// and a readable caption.
        /// </summary>
        private static void AddOtherUDFTables()
        {
            // Member and MemberType are declared as two entries, one per table, under the same
            // Maintenance category.
            SupportedUDF.AddSupportedUDFTable("Member", "Maintenance", "Member");
            SupportedUDF.AddSupportedUDFTable("MemberType", "Maintenance", "Member Type");
            // The name Branch is captioned Debtor/Creditor Branch, which shows that the caption
            // need not repeat the table name.
            SupportedUDF.AddSupportedUDFTable("Branch", "Maintenance", "Debtor/Creditor Branch");
            // Header and detail tables are separate entries. Each DTL table follows the table it
            // details, and both sit under Bonus Point.
            SupportedUDF.AddSupportedUDFTable("BonusPointADJ", "Bonus Point", "Bonus Point Adjustment");
            SupportedUDF.AddSupportedUDFTable("BonusPointADJDTL", "Bonus Point", "Bonus Point Adjustment Detail");
            SupportedUDF.AddSupportedUDFTable("BonusPointRedemption", "Bonus Point", "Bonus Point Redemption");
            SupportedUDF.AddSupportedUDFTable("BonusPointRedemptionDTL", "Bonus Point", "Bonus Point Redemption Detail");
            // BOMOptional and BOMOptionalDtl are the only entries under Manufacturing. The detail
            // suffix is written Dtl here rather than DTL, and each name is passed exactly as
            // written.
            SupportedUDF.AddSupportedUDFTable("BOMOptional", "Manufacturing", "BOM Optional");
            SupportedUDF.AddSupportedUDFTable("BOMOptionalDtl", "Manufacturing", "BOM Optional Detail");
            // ItemBatch and Tariff close the list under Maintenance. Tariff is also given as a
            // script name in AddOtherScriptNames, through the separate SupportedScript call.
            SupportedUDF.AddSupportedUDFTable("ItemBatch", "Maintenance", "Item Batch");
            SupportedUDF.AddSupportedUDFTable("Tariff", "Maintenance", "Tariff");
        }

        /// <summary>
        /// Declares script names to Scripting.SupportedScript in the same three-part form as the
        /// tables: name, category, caption. The categories used are Report, Maintenance, Others,
        /// Stock, Sales, Purchase, Invoicing, Bonus Point and Application. Entries are grouped by
        /// feature; the blank lines only separate those groups.
        /// </summary>
        private static void AddOtherScriptNames()
        {
            // Report entries are spread across the method rather than kept together. They appear
            // here, again from OutstandingSalesOrderListing onward, and in the receivables and
            // payables blocks near the end.
            Scripting.SupportedScript.AddSupportedScriptName("PrintBarCode", "Report", "Print Bar Code");
            Scripting.SupportedScript.AddSupportedScriptName("Ledger", "Report", "Print Ledger Form");
            // SalesAgent and SalesAgentEditForm are separate names; the edit form gets its own
            // entry rather than sharing the name of its record type.
            Scripting.SupportedScript.AddSupportedScriptName("SalesAgent", "Maintenance", "Sales Agent");
            Scripting.SupportedScript.AddSupportedScriptName("SalesAgentEditForm", "Maintenance", "Sales Agent Edit Form");
            // This detail listing sits apart from its summary counterpart,
            // OutstandingSalesOrderListing, which is added further down with the other outstanding
            // listings.
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingSalesOrderDetailListing", "Report", "Outstanding Sales Order Detail Listing");
            // RemoteCreditControl is the only entry filed under Others.
            Scripting.SupportedScript.AddSupportedScriptName("RemoteCreditControl", "Others", "Remote Credit Control");
            // Stock documents come in Find and Search pairs, one entry each. There are seven kinds
            // (adjustment, issue, receive, transfer, UOM conversion, update cost and write off),
            // which makes fourteen names.
            Scripting.SupportedScript.AddSupportedScriptName("StockAdjustmentFind", "Stock", "Stock Adjustment Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockAdjustmentSearch", "Stock", "Stock Adjustment Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockIssueFind", "Stock", "Stock Issue Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockIssueSearch", "Stock", "Stock Issue Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockReceiveFind", "Stock", "Stock Receive Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockReceiveSearch", "Stock", "Stock Receive Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockTransferFind", "Stock", "Stock Transfer Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockTransferSearch", "Stock", "Stock Transfer Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockUOMConversionFind", "Stock", "Stock UOM Conversion Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockUOMConversionSearch", "Stock", "Stock UOM Conversion Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockUpdateCostFind", "Stock", "Stock Update Cost Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockUpdateCostSearch", "Stock", "Stock Update Cost Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockWriteOffFind", "Stock", "Stock Write Off Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("StockWriteOffSearch", "Stock", "Stock Write Off Search Form");
            // Sales documents follow the same Find and Search pairing. There are ten kinds
            // (quotation, sales order, delivery order, invoice, cash sale, credit note, debit
            // note, cancel SO, delivery return and consignment), giving twenty names up to
            // ConsignmentSearch.
            Scripting.SupportedScript.AddSupportedScriptName("QuotationFind", "Sales", "Quotation Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("QuotationSearch", "Sales", "Quotation Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("SalesOrderFind", "Sales", "Sales Order Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("SalesOrderSearch", "Sales", "Sales Order Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("DeliveryOrderFind", "Sales", "Delivery Order Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("DeliveryOrderSearch", "Sales", "Delivery Order Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("InvoiceFind", "Sales", "Invoice Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("InvoiceSearch", "Sales", "Invoice Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("CashSaleFind", "Sales", "Cash Sale Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("CashSaleSearch", "Sales", "Cash Sale Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("CreditNoteFind", "Sales", "Credit Note Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("CreditNoteSearch", "Sales", "Credit Note Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("DebitNoteFind", "Sales", "Debit Note Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("DebitNoteSearch", "Sales", "Debit Note Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("CancelSOFind", "Sales", "Cancel SO Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("CancelSOSearch", "Sales", "Cancel SO Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("DeliveryReturnFind", "Sales", "Delivery Return Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("DeliveryReturnSearch", "Sales", "Delivery Return Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("ConsignmentFind", "Sales", "Consignment Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("ConsignmentSearch", "Sales", "Consignment Search Form");
            // Purchase documents repeat the pairing for nine document kinds, giving eighteen names
            // that end at SupplierConsignmentSearch.
            Scripting.SupportedScript.AddSupportedScriptName("RequestQuotationFind", "Purchase", "Request Quotation Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("RequestQuotationSearch", "Purchase", "Request Quotation Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("PurchaseOrderFind", "Purchase", "Purchase Order Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("PurchaseOrderSearch", "Purchase", "Purchase Order Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("GoodsReceivedNoteFind", "Purchase", "Goods Received Note Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("GoodsReceivedNoteSearch", "Purchase", "Goods Received Note Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("PurchaseInvoiceFind", "Purchase", "Purchase Invoice Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("PurchaseInvoiceSearch", "Purchase", "Purchase Invoice Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("CashPurchaseFind", "Purchase", "Cash Purchase Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("CashPurchaseSearch", "Purchase", "Cash Purchase Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("PurchaseReturnFind", "Purchase", "Purchase Return Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("PurchaseReturnSearch", "Purchase", "Purchase Return Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("CancelPOFind", "Purchase", "Cancel PO Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("CancelPOSearch", "Purchase", "Cancel PO Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("GoodsReturnFind", "Purchase", "Goods Return Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("GoodsReturnSearch", "Purchase", "Goods Return Search Form");
            Scripting.SupportedScript.AddSupportedScriptName("SupplierConsignmentFind", "Purchase", "Supplier Consignment Find Form");
            Scripting.SupportedScript.AddSupportedScriptName("SupplierConsignmentSearch", "Purchase", "Supplier Consignment Search Form");
            // The Invoicing block lists price, back order, batch balance, costing, image and stock
            // level views. Three of them come as a pair in which one name adds ByUOM or
            // ByLocation, and each variant is its own entry.
            Scripting.SupportedScript.AddSupportedScriptName("PriceHistory", "Invoicing", "Price History");
            Scripting.SupportedScript.AddSupportedScriptName("PurchasePriceHistory", "Invoicing", "Purchase Price History");
            Scripting.SupportedScript.AddSupportedScriptName("BackOrderByUOM", "Invoicing", "Back Order By UOM");
            Scripting.SupportedScript.AddSupportedScriptName("BackOrder", "Invoicing", "Back Order");
            Scripting.SupportedScript.AddSupportedScriptName("ItemBatchBalanceByLocation", "Invoicing", "Item Batch Balance By Location");
            Scripting.SupportedScript.AddSupportedScriptName("ItemBatchBalance", "Invoicing", "Item Batch Balance");
            Scripting.SupportedScript.AddSupportedScriptName("UTDCosting", "Invoicing", "UTD Costing");
            Scripting.SupportedScript.AddSupportedScriptName("Pricing", "Invoicing", "Pricing");
            Scripting.SupportedScript.AddSupportedScriptName("StockImageInfo", "Invoicing", "Stock Image Info");
            Scripting.SupportedScript.AddSupportedScriptName("StockImage", "Invoicing", "Stock Image");
            Scripting.SupportedScript.AddSupportedScriptName("StockItemReplacement", "Invoicing", "Stock Item Replacement");
            Scripting.SupportedScript.AddSupportedScriptName("StockLevelByUOM", "Invoicing", "Stock Level By UOM");
            Scripting.SupportedScript.AddSupportedScriptName("StockLevel", "Invoicing", "Stock Level");
            // Outstanding listings come as summary and Detail pairs for sales orders, quotations,
            // delivery orders, request quotations, purchase orders and goods received notes. The
            // sales order detail entry is the one placed near the start of the method.
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingSalesOrderListing", "Report", "Outstanding Sales Order Listing");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingQuotationDetailListing", "Report", "Outstanding Quotation Detail Listing");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingQuotationListing", "Report", "Outstanding Quotation Listing");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingDeliveryOrderDetailListing", "Report", "Outstanding Delivery Order Detail Listing");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingDeliveryOrderListing", "Report", "Outstanding Delivery Order Listing");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingRequestQuotationDetailListing", "Report", "Outstanding RequestQuotation Detail Listing");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingRequestQuotationListing", "Report", "Outstanding Request Quotation Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingPurchaseOrderDetailListing", "Report", "Outstanding Purchase Order Detail Listing");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingPurchaseOrderListing", "Report", "Outstanding Purchase Order Listing");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingGoodsReceivedNoteDetailListing", "Report", "Outstanding Goods Received Note Detail Listing");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingGoodsReceivedNoteListing", "Report", "Outstanding Goods Received Note Listing");
            // PriceHistoryReport is a different name from PriceHistory, which is filed under
            // Invoicing rather than Report.
            Scripting.SupportedScript.AddSupportedScriptName("PriceHistoryReport", "Report", "Price History Report");

            // Inventory, sales and purchase analysis reports, all under Report. Sales and purchase
            // versions of the same report, such as MonthlySalesAnalysis and
            // MonthlyPurchaseAnalysis, are separate names.
            Scripting.SupportedScript.AddSupportedScriptName("DocumentItemTransactionListing", "Report", "Document Item Transaction Listing");
            Scripting.SupportedScript.AddSupportedScriptName("ExpiredItemBatch", "Report", "Expired Item Batch");
            Scripting.SupportedScript.AddSupportedScriptName("InventoryPhysicalWorksheet", "Report", "Inventory Physical Worksheet");
            Scripting.SupportedScript.AddSupportedScriptName("InventoryPhysicalWorksheetByConsignment", "Report", "Inventory Physical Worksheet By Consignment");
            Scripting.SupportedScript.AddSupportedScriptName("ItemProfitMargin", "Report", "Item Profit Margin");
            Scripting.SupportedScript.AddSupportedScriptName("StockAging", "Report", "Stock Aging");
            Scripting.SupportedScript.AddSupportedScriptName("StockBalance", "Report", "Stock Balance");
            Scripting.SupportedScript.AddSupportedScriptName("StockBalanceByLocation", "Report", "Stock Balance By Location");
            Scripting.SupportedScript.AddSupportedScriptName("StockCard", "Report", "Stock Card");
            Scripting.SupportedScript.AddSupportedScriptName("StockMovement", "Report", "Stock Movement");
            Scripting.SupportedScript.AddSupportedScriptName("StockStatus", "Report", "Stock Status");
            Scripting.SupportedScript.AddSupportedScriptName("CustomerPriceList", "Report", "Customer Price List");
            Scripting.SupportedScript.AddSupportedScriptName("FocQuantityAnalysisByDocument", "Report", "FOC Quantity Analysis By Document");
            Scripting.SupportedScript.AddSupportedScriptName("MonthlySalesAnalysis", "Report", "Monthly Sales Analysis");
            Scripting.SupportedScript.AddSupportedScriptName("MultiDimensionalSalesAnalysis", "Report", "Multi Dimensional Sales Analysis");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingConsignment", "Report", "Outstanding Consignment");
            Scripting.SupportedScript.AddSupportedScriptName("ProfitLossOfDocument", "Report", "Profit Loss Of Document");
            Scripting.SupportedScript.AddSupportedScriptName("SalesAnalysisByDocument", "Report", "Sales Analysis By Document");
            Scripting.SupportedScript.AddSupportedScriptName("TopBottomSalesRanking", "Report", "Top Bottom Sales Ranking");
            Scripting.SupportedScript.AddSupportedScriptName("MonthlyPurchaseAnalysis", "Report", "Monthly Purchase Analysis");
            Scripting.SupportedScript.AddSupportedScriptName("MultiDimensionalPurchaseAnalysis", "Report", "Multi Dimensional Purchase Analysis");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingSupplierConsignment", "Report", "Outstanding Supplier Consignment");
            Scripting.SupportedScript.AddSupportedScriptName("PurchaseAnalysisByDocument", "Report", "Purchase Analysis By Document");
            Scripting.SupportedScript.AddSupportedScriptName("SupplierPriceList", "Report", "Supplier Price List");
            Scripting.SupportedScript.AddSupportedScriptName("TopBottomPurchaseRanking", "Report", "Top Bottom Purchase Ranking");


            // Stock item maintenance entries. Each Old name, such as OldItemDataAccess, is a
            // separate entry from the name without the prefix.
            Scripting.SupportedScript.AddSupportedScriptName("ItemDataAccess", "Maintenance", "Stock Item Data Access");
            Scripting.SupportedScript.AddSupportedScriptName("OldItemDataAccess", "Maintenance", "Old Stock Item Data Access");
            Scripting.SupportedScript.AddSupportedScriptName("OldItemCommand", "Maintenance", "Old Stock Item Command Form");
            // The command form, data access and edit form for one record type are each declared on
            // their own, so a caller using a different kind of form names a different entry.
            Scripting.SupportedScript.AddSupportedScriptName("OldItemEditForm", "Maintenance", "Old Stock Item Edit Form");
            
            // PastRecordsEditForm is filed under Invoicing, while the other edit forms in this
            // list sit under Maintenance or Bonus Point.
            Scripting.SupportedScript.AddSupportedScriptName("PastRecordsEditForm", "Invoicing", "Past Records Edit Form");
            
            // Group and item type entries register only a command form, with no edit form or data
            // access entry beside them.
            Scripting.SupportedScript.AddSupportedScriptName("ItemGroupCommand", "Maintenance", "Stock Group Command Form");
            Scripting.SupportedScript.AddSupportedScriptName("ItemTypeCommand", "Maintenance", "Stock Item Type Command Form");


            // Tariff and Member reuse names already given to SupportedUDF in AddOtherUDFTables;
            // here they go to the script list through a separate call.
            Scripting.SupportedScript.AddSupportedScriptName("Tariff", "Maintenance", "Tariff");
            Scripting.SupportedScript.AddSupportedScriptName("Member", "Maintenance", "Member");
            Scripting.SupportedScript.AddSupportedScriptName("MemberCommand", "Maintenance", "Member Command Form"); // Member Command Form
            Scripting.SupportedScript.AddSupportedScriptName("MemberEditForm", "Maintenance", "Member Edit Form"); // Member Edit Form


            // The adjustment listing, find and search names end in Form. The redemption block
            // below uses Listing, Find and Search without that suffix, even though its captions
            // still say Form. Each name is passed exactly as written.
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointAdjustment", "Bonus Point", "Bonus Point Adjustment"); // Bonus Point Adjustment
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointAdjustmentCommandForm", "Bonus Point", "Bonus Point Adjustment Command Form"); // Bonus Point Adjustment Command Form
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointAdjustmentEditForm", "Bonus Point", "Bonus Point Adjustment Edit Form"); // Bonus Point Adjustment Edit Form
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointAdjustmentListingForm", "Bonus Point", "Print Bonus Point Adjustment Listing Form"); // Print Bonus Point Adjustment Listing Form
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointAdjustmentDetailListingForm", "Bonus Point", "Print Bonus Point Adjustment Detail Listing Form"); // Print Bonus Point Adjustment Detail Listing Form
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointAdjustmentFindForm", "Bonus Point", "Bonus Point Adjustment Find Form"); // Bonus Point Adjustment Find Form
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointAdjustmentSearchForm", "Bonus Point", "Bonus Point Adjustment Search Form"); // Bonus Point Adjustment Search Form
            
            // BonusPointRedemption pairs with the BonusPointRedemption table declared in
            // AddOtherUDFTables, and shares its category string.
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointRedemption", "Bonus Point", "Bonus Point Redemption"); // Bonus Point Redemption
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointRedemptionCommandForm", "Bonus Point", "Bonus Point Redemption Command Form"); // Bonus Point Redemption Command Form
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointRedemptionListing", "Bonus Point", "Print Bonus Point Redemption Listing Form"); // Print Bonus Point Redemption Listing Form
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointRedemptionDetailListing", "Bonus Point", "Print Bonus Point Redemption Detail Listing Form"); // Print Bonus Point Redemption Detail Listing Form
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointRedemptionFind", "Bonus Point", "Bonus Point Redemption Find Form"); // Bonus Point Redemption Find Form
            Scripting.SupportedScript.AddSupportedScriptName("BonusPointRedemptionSearch", "Bonus Point", "Bonus Point Redemption Search Form"); // Bonus Point Redemption Search Form

            // Command form entries for creditors and debtors, both under Maintenance.
            Scripting.SupportedScript.AddSupportedScriptName("CreditorCommandForm", "Maintenance", "Creditor Command Form");
            Scripting.SupportedScript.AddSupportedScriptName("DebtorCommandForm", "Maintenance", "Debtor Command Form");

            // Receivables reports: cheque listings, debtor statement and aging, outstanding
            // invoices and deposits, AR print listings, collection commission and overdue letters.
            // The AR print-listing names share the PrintListingReport suffix.
            Scripting.SupportedScript.AddSupportedScriptName("ChequeListingReport", "Report", "Print Cheque Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("ReturnedChequeListingReport", "Report", "Print Returned Cheque Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("DebtorStatementReport", "Report", "Debtor Statement");
            Scripting.SupportedScript.AddSupportedScriptName("DebtorAgingReport", "Report", "Debtor Aging");
            Scripting.SupportedScript.AddSupportedScriptName("DebtorAgingByAgentReport", "Report", "Debtor Aging By Agent");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingARInvoiceReport", "Report", "Outstanding AR Invoice");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingARDepositReport", "Report", "Outstanding AR Deposit");
            Scripting.SupportedScript.AddSupportedScriptName("ARCNPrintListingReport", "Report", "Print AR Credit Note Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("ARDNPrintListingReport", "Report", "Print AR Debit Note Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("ARDepositPrintListingReport", "Report", "Print AR Deposit Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("ARInvoicePrintListingReport", "Report", "Print AR Invoice Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("ARPaymentPrintListingReport", "Report", "Print AR Payment Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("ARRefundPrintListingReport", "Report", "Print AR Refund Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("CommissionByCollectionReport", "Report", "Commission By Collection");
            Scripting.SupportedScript.AddSupportedScriptName("OverdueLetterReport", "Report", "Overdue Letter");

            // Payables reports mirror the debtor statement, aging, outstanding and print-listing
            // names, with Creditor in place of Debtor and AP in place of AR.
            // ARAPContraPrintListingReport is added last for contra entries.
            Scripting.SupportedScript.AddSupportedScriptName("CreditorStatementReport", "Report", "Creditor Statement");
            Scripting.SupportedScript.AddSupportedScriptName("CreditorAgingReport", "Report", "Creditor Aging");
            Scripting.SupportedScript.AddSupportedScriptName("CreditorAgingByAgentReport", "Report", "Creditor Aging By Agent");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingAPInvoiceReport", "Report", "Outstanding AP Invoice");
            Scripting.SupportedScript.AddSupportedScriptName("OutstandingAPDepositReport", "Report", "Outstanding AP Deposit");
            Scripting.SupportedScript.AddSupportedScriptName("APCNPrintListingReport", "Report", "Print AP Credit Note Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("APDNPrintListingReport", "Report", "Print AP Debit Note Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("APDepositPrintListingReport", "Report", "Print AP Deposit Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("APInvoicePrintListingReport", "Report", "Print AP Invoice Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("APPaymentPrintListingReport", "Report", "Print AP Payment Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("APRefundPrintListingReport", "Report", "Print AP Refund Listing Form");
            Scripting.SupportedScript.AddSupportedScriptName("ARAPContraPrintListingReport", "Report", "Print ARAP Contra Listing Form");

            // Application-wide entries close the list under Application, covering the report tool,
            // start-up, decimal settings, the bar code scan control and the main form.
            Scripting.SupportedScript.AddSupportedScriptName("ReportTool", "Application", "Report Tool");
            Scripting.SupportedScript.AddSupportedScriptName("Startup", "Application", "Application Startup");
            Scripting.SupportedScript.AddSupportedScriptName("DecimalSetting", "Application", "Decimal Setting");
            Scripting.SupportedScript.AddSupportedScriptName("ScanBarCodeControl", "Application", "Scan Bar Code Control");
            Scripting.SupportedScript.AddSupportedScriptName("MainForm", "Application", "Main Form");
        }

        /// <summary>
        /// Reached through the handler subscribed in StaticInitialize. It fills in a lookup editor
        /// for a user-defined field whose custom data type names a system record type. If the type
        /// matches none of the twenty-one branches, the editor is left as it arrived.
        /// </summary>
        private static void BuildLookupEdit(DBSetting myDBSetting, RepositoryItemLookUpEdit item, Field field)
        {
            // The custom type string is compared case-sensitively with the ToString form of each
            // SystemType member in turn, and the first match wins. For example, "CreditTerm" goes
            // to DisplayTermLookupEditBuilder, "ItemCode" to ItemLookupEditBuilder and "Account"
            // to NormalAccountLookupEditBuilder, so builder names do not always follow the type
            // name. The matching branch fetches the builder set through
            // DefaultLookupEditBuilder.GetOrCreate for this setting and passes it the editor and
            // the setting. A null or unknown type fails every comparison, so nothing is built.
            string systemDataType = field.SystemProperties.CustomDataType;
            // Account
            if (systemDataType == SystemType.Account.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // Area
            else if (systemDataType == SystemType.AreaCode.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).AreaLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // CNType
            else if (systemDataType == SystemType.CNType.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CNTypeLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // Creditor
            else if (systemDataType == SystemType.Creditor.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // CreditorType
            else if (systemDataType == SystemType.CreditorType.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorTypeLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // DisplayTerm
            else if (systemDataType == SystemType.CreditTerm.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(item, myDBSetting);
            
            // Currency
            else if (systemDataType == SystemType.Currency.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // Debtor
            else if (systemDataType == SystemType.Debtor.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // DebtorType
            else if (systemDataType == SystemType.DebtorType.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorTypeLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // Department
            else if (systemDataType == SystemType.Department.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // DNType
            else if (systemDataType == SystemType.DNType.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DNTypeLookupEditBuilder.BuildLookupEdit(item, myDBSetting);
            
            // Item
            else if (systemDataType == SystemType.ItemCode.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(item, myDBSetting);                
            
            // ItemGroup
            else if (systemDataType == SystemType.ItemGroup.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // ItemType
            else if (systemDataType == SystemType.ItemType.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // Location
            else if (systemDataType == SystemType.Location.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // PaymentMethod
            else if (systemDataType == SystemType.PaymentMethod.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // PriceCategory
            else if (systemDataType == SystemType.PriceCategory.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // Project
            else if (systemDataType == SystemType.Project.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // PurchaseAgent
            else if (systemDataType == SystemType.PurchaseAgent.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // SalesAgent
            else if (systemDataType == SystemType.SalesAgent.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(item, myDBSetting);

            // ShippingMethod
            else if (systemDataType == SystemType.ShippingMethod.ToString())
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(item, myDBSetting);
        }
    }
}
