/*
 * Holds the settings for a document item transaction inquiry and fills a DataTable through queries
 * for each document type. Create picks the concrete class from the database server type and
 * attaches the connection setting. Inquire copies its dates, filters and cancelled-document option
 * into protected fields, replaces the result table, and calls QuerySales, QueryPurchase or
 * QueryStock once for each enabled document type. The query methods read those fields instead of
 * taking parameters, so the fields must be assigned before any query runs, which Inquire does.
 */
using System;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.DocumentItemTransaction
{
    public class DocumentItemTransaction
    {
        /// <summary>
        /// Assigned by Create after the instance is constructed, not through a constructor.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Replaced with a new empty table named "Master" at the start of every Inquire call, so
        /// rows from an earlier inquiry never carry over into the new one.
        /// </summary>
        protected DataTable myDocumentItemTransactionTable;

        /// <summary>
        /// Document-number filters for the sales types; Inquire stores each one before it calls the
        /// query for the matching document code.
        /// </summary>
        protected Filter myDeliveryOrderNoFilter;
        protected Filter myInvoiceNoFilter;
        protected Filter myCashSaleNoFilter;
        protected Filter myCreditNoteNoFilter;
        protected Filter myDebitNoteNoFilter;
        protected Filter myDeliveryReturnNoFilter;
        
        protected Filter myGoodsReceivedNoteNoFilter;
        protected Filter myPurchaseInvoiceNoFilter;
        protected Filter myCashPurchaseNoFilter;
        protected Filter myPurchaseReturnNoFilter;
        protected Filter myGoodsReturnNoFilter;
        
        protected Filter myAdjustmentNoFilter;
        protected Filter myIssueNoFilter;
        protected Filter myReceiveNoFilter;
        protected Filter myTransferNoFilter;
        protected Filter myUOMConversionNoFilter;
        protected Filter myWriteOffNoFilter;

        /// <summary>
        /// Project, department, item, item group, item type and location filters, which Inquire
        /// stores in the same call that sets the document-number filters.
        /// </summary>
        protected Filter myProjectFilter;
        protected Filter myDeptFilter;
        protected Filter myItemFilter;
        protected Filter myItemGroupFilter;
        protected Filter myItemTypeFilter;
        protected Filter myLocationFilter;

        protected DateTime myFromDate;
        protected DateTime myEndDate;

        protected CancelledDocumentOption myIsPrintCancelled;

        /// <summary>
        /// Returns the table built by the last Inquire; in this class it stays null until Inquire
        /// has run once.
        /// </summary>
        public DataTable DocumentItemTransactionTable { get { return myDocumentItemTransactionTable; } }

        /// <summary>
        /// Returns the SQL implementation when dbSetting.ServerType is DBServerType.SQL; for any
        /// other server type it passes control to dbSetting.ThrowServerTypeNotSupportedException
        /// instead of building an object.
        /// </summary>
        public static DocumentItemTransaction Create(DBSetting dbSetting)
        {
            DocumentItemTransaction trans = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                trans = new DocumentItemTransactionSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // The setting is attached after construction, so an instance made with new instead of
            // Create starts with a null myDBSetting.
            trans.myDBSetting = dbSetting;
            return trans;
        }

        /// <summary>
        /// Each bool selects one document type by its code (DO, IV, CS and so on). A false flag
        /// skips that type's query entirely, even when its document-number filter is set.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime endDate,
            Filter deliveryOrderFilter, Filter invoiceFilter, Filter cashSaleFilter, Filter creditNoteFilter, Filter debitNoteFilter, Filter deliveryReturnFilter,
            Filter goodsReceivedNoteFilter, Filter purchaseInvoiceFilter, Filter cashPurchaseFilter, Filter purchaseReturnFilter, Filter goodsReturnFilter,
            Filter adjustmentFilter, Filter issueFilter, Filter receiveFilter, Filter transferFilter, Filter UOMConversionFilter, Filter writeOffFilter,
            Filter projectFilter, Filter deptFilter, Filter itemFilter, Filter itemGroupFilter, Filter itemTypeFilter, Filter locationFilter,
            CancelledDocumentOption isPrintCancelled, bool DO, bool IV, bool CS, bool CN, bool DN, bool DR, bool GR, bool PI, bool CP, bool PR, 
            bool GT, bool ADJ, bool ISS, bool RCV, bool XFER, bool UOMConv, bool WOFF)
        {
            // A fresh table on each call. In this class the query methods are empty, so unless a
            // subclass overrides them the result is a table with no columns or rows.
            myDocumentItemTransactionTable = new DataTable("Master");
            myFromDate = fromDate;
            myEndDate = endDate;

            myDeliveryOrderNoFilter = deliveryOrderFilter;
            myInvoiceNoFilter = invoiceFilter;
            myCashSaleNoFilter = cashSaleFilter;
            myCreditNoteNoFilter = creditNoteFilter;
            myDebitNoteNoFilter = debitNoteFilter;
            myDeliveryReturnNoFilter = deliveryReturnFilter;

            myGoodsReceivedNoteNoFilter = goodsReceivedNoteFilter;
            myPurchaseInvoiceNoFilter = purchaseInvoiceFilter;
            myCashPurchaseNoFilter = cashPurchaseFilter;
            myPurchaseReturnNoFilter = purchaseReturnFilter;
            myGoodsReturnNoFilter = goodsReturnFilter;

            myAdjustmentNoFilter = adjustmentFilter;
            myIssueNoFilter = issueFilter;
            myReceiveNoFilter = receiveFilter;
            myTransferNoFilter = transferFilter;
            myUOMConversionNoFilter = UOMConversionFilter;
            myWriteOffNoFilter = writeOffFilter;

            myProjectFilter = projectFilter;
            myDeptFilter = deptFilter;
            myItemFilter = itemFilter;
            myItemGroupFilter = itemGroupFilter;
            myItemTypeFilter = itemTypeFilter;
            myLocationFilter = locationFilter;

            myIsPrintCancelled = isPrintCancelled;

            // Queries run in a fixed order: sales codes first, then purchase codes, then stock
            // codes. Each call passes a literal code string that tells the override which document
            // type to handle.
            if (DO) { QuerySales("DO"); }
            if (IV) { QuerySales("IV"); }
            if (CS) { QuerySales("CS"); }
            if (CN) { QuerySales("CN"); }
            if (DN) { QuerySales("DN"); }
            if (DR) { QuerySales("DR"); }

            if (GR) { QueryPurchase("GR"); }
            if (PI) { QueryPurchase("PI"); }
            if (CP) { QueryPurchase("CP"); }
            if (PR) { QueryPurchase("PR"); }
            if (GT) { QueryPurchase("GT"); }

            if (ADJ) { QueryStock("ADJ"); }
            if (ISS) { QueryStock("ISS"); }
            if (RCV) { QueryStock("RCV"); }
            if (XFER) { QueryStock("XFER"); }
            if (UOMConv) { QueryStock("UOMConv"); }
            if (WOFF) { QueryStock("WOFF"); }
        }

        /// <summary>
        /// Empty hooks. A subclass overrides them to query the single document type named by
        /// docType, using the fields Inquire has just set.
        /// </summary>
        protected virtual void QuerySales(string docType)
        {
        }

        protected virtual void QueryPurchase(string docType)
        {
        }

        protected virtual void QueryStock(string docType)
        {
        } 
    }

}
