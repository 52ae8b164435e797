/*
 * Keeps a process-wide, in-memory catalogue of script names, each with a category and a
 * description, in one static DataTable keyed on ScriptName. The static constructor creates the
 * columns and key and loads the built-in rows, so the defaults exist before any other member runs.
 * AddSupportedScriptName extends the catalogue without replacing existing entries.
 * GetScriptDescription looks a name up by key, while SupportedScriptNameCount and
 * GetSupportedScriptNameInfo let callers walk the rows by position in insertion order.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Scripting
{
    public class SupportedScript
    {
        /// <summary>
        /// Shared by every caller for the life of the process. Inside this class rows are only ever
        /// added, never removed or edited.
        /// </summary>
        private static DataTable mySupportedScriptTable;

        /// <summary>
        /// Runs once, before the first access to any static member. If any default row throws, for
        /// example on a repeated key, type initialisation fails and every later use of
        /// SupportedScript throws TypeInitializationException.
        /// </summary>
        static SupportedScript()
        {
            mySupportedScriptTable = new DataTable();
            // Columns added by name alone get type string, so ToString on their values returns the
            // stored text as is.
            mySupportedScriptTable.Columns.Add("Category");
            mySupportedScriptTable.Columns.Add("ScriptName");
            mySupportedScriptTable.Columns.Add("Description");
            // Keying on ScriptName is what lets Rows.Find work, and it makes Rows.Add throw
            // ConstraintException on a repeated name. A standalone DataTable compares strings
            // case-insensitively by default, so "application" and "Application" count as the same
            // key.
            mySupportedScriptTable.PrimaryKey = new DataColumn[] { mySupportedScriptTable.Columns["ScriptName"] };

            AddDefaultScriptNames();
        }

        private static void AddDefaultScriptNames()
        {
            // This is only a local alias; rows go straight into the shared table. Every array
            // below is in column order Category, ScriptName, Description. Exactly 219 rows are
            // added, so SupportedScriptNameCount reads 219 before any AddSupportedScriptName call.
            DataTable tbl = mySupportedScriptTable;

            // This row sits at index 0, so GetSupportedScriptNameInfo(0, ...) yields scriptName
            // "Application", category "Others" and description "Application".
            tbl.Rows.Add(new object[] { "Others", "Application", "Application" });
            // The three SerialNumber rows share a category and differ only in name and
            // description.
            tbl.Rows.Add(new object[] { "SerialNumber", "SerialNoEntryForm", "Serial Number Entry Form" });
            tbl.Rows.Add(new object[] { "SerialNumber", "SerialNoEntrySAForm", "Serial Number Entry Form For Item Opening" });
            tbl.Rows.Add(new object[] { "SerialNumber", "SerialNoEntryTransferForm", "Serial Number Entry Form For Document Transfer" });
            // The Inquiry, InstantInfo and Report rows are single entries, with no companion
            // command, edit or listing names.
            tbl.Rows.Add(new object[] { "Inquiry", "ItemInquiry", "Stock Item Inquiry" });
            tbl.Rows.Add(new object[] { "Inquiry", "AccountInquiry", "Account Inquiry" });
            tbl.Rows.Add(new object[] { "InstantInfo", "UCInquiry", "Invoicing Instant Info" });
            tbl.Rows.Add(new object[] { "InstantInfo", "UCInquiryCSGN", "Instant Info with Consignment Info" });
            tbl.Rows.Add(new object[] { "InstantInfo", "UCInquiryStock", "Stock Instant Info" });
            tbl.Rows.Add(new object[] { "Report", "ReorderAdvice", "Reorder Advice" });
            tbl.Rows.Add(new object[] { "Report", "PrintBarCode", "Print Bar Code" });
            // Most Maintenance rows are one per master record. Item, ItemPackage and ItemBOM are
            // followed by form names such as ItemCommand or ItemBOMCommandForm, which are separate
            // keys with their own descriptions. These 28 rows run through PaymentMethod.
            tbl.Rows.Add(new object[] { "Maintenance", "Debtor", "Debtor" });
            tbl.Rows.Add(new object[] { "Maintenance", "Creditor", "Creditor" });
            tbl.Rows.Add(new object[] { "Maintenance", "DebtorType", "Debtor Type" });
            tbl.Rows.Add(new object[] { "Maintenance", "CreditorType", "Creditor Type" });
            tbl.Rows.Add(new object[] { "Maintenance", "Item", "Stock Item" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemCommand", "Stock Item Command Form" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemListing", "Print Stock Item Listing Form" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemEditForm", "Stock Item Edit Form" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemSearch", "Stock Item Search Form" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemGroup", "Stock Group" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemType", "Stock Item Type" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemPackage", "Item Package" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemPackageCommandForm", "Item Package Command Form" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemPackageEntry", "Item Package Edit Form" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemPackagePrintListing", "Print Item Package Listing Form" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemBOM", "Item BOM" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemBOMCommandForm", "Item BOM Command Form" });
            tbl.Rows.Add(new object[] { "Maintenance", "ItemBOMEditForm", "Item BOM Edit Form" });
            tbl.Rows.Add(new object[] { "Maintenance", "Project", "Project" });
            tbl.Rows.Add(new object[] { "Maintenance", "Department", "Department" });
            tbl.Rows.Add(new object[] { "Maintenance", "PriceCategory", "Price Category" });
            tbl.Rows.Add(new object[] { "Maintenance", "TaxType", "Tax Type" });
            // Descriptions may contain slashes, as in "D/N Type". They are stored verbatim, and
            // only ScriptName takes part in lookups.
            tbl.Rows.Add(new object[] { "Maintenance", "DNType", "D/N Type" });
            tbl.Rows.Add(new object[] { "Maintenance", "CNType", "C/N Type" });
            tbl.Rows.Add(new object[] { "Maintenance", "Currency", "Currency" });
            tbl.Rows.Add(new object[] { "Maintenance", "CurrRate", "Currency Rate" });
            tbl.Rows.Add(new object[] { "Maintenance", "Journal", "Journal Type" });
            tbl.Rows.Add(new object[] { "Maintenance", "PaymentMethod", "Payment Method" });
            // Stock rows follow a five-row pattern: a short document code, then its CommandForm,
            // EditForm, Listing and DetailListing names. Here GetScriptDescription("ADJ") returns
            // "Stock Adjustment". The form names use a spelled-out stem, StockAdjustment, rather
            // than the code.
            tbl.Rows.Add(new object[] { "Stock", "ADJ", "Stock Adjustment" });
            tbl.Rows.Add(new object[] { "Stock", "StockAdjustmentCommandForm", "Stock Adjustment Command Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockAdjustmentEditForm", "Stock Adjustment Edit Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockAdjustmentListing", "Print Stock Adjustment Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockAdjustmentDetailListing", "Print Stock Adjustment Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "ISS", "Stock Issue" });
            tbl.Rows.Add(new object[] { "Stock", "StockIssueCommandForm", "Stock Issue Command Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockIssueEditForm", "Stock Issue Edit Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockIssueListing", "Print Stock Issue Listing Form" });
            // Listing and DetailListing are separate keys, so each has its own description and can
            // be found on its own.
            tbl.Rows.Add(new object[] { "Stock", "StockIssueDetailListing", "Print Stock Issue Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "RCV", "Stock Receive" });
            tbl.Rows.Add(new object[] { "Stock", "StockReceiveCommandForm", "Stock Receive Command Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockReceiveEditForm", "Stock Receive Edit Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockReceiveListing", "Print Stock Receive Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockReceiveDetailListing", "Print Stock Receive Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "WOFF", "Stock Write-Off" });
            tbl.Rows.Add(new object[] { "Stock", "StockWriteOffCommandForm", "Stock Write Off Command Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockWriteOffEditForm", "Stock Write Off Edit Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockWriteOffListing", "Print Stock Write Off Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockWriteOffDetailListing", "Print Stock Write Off Detail Listing Form" });
            // UOMCONV and UPDATECOST keep the same five-row shape. Their stems, StockUOMConversion
            // and StockUpdateCost, cannot be derived from the codes, so each name must be used
            // exactly as listed.
            tbl.Rows.Add(new object[] { "Stock", "UOMCONV", "Stock UOM Conversion" });
            tbl.Rows.Add(new object[] { "Stock", "StockUOMConversionCommandForm", "Stock UOM Conversion Command Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockUOMConversionEditForm", "Stock UOM Conversion Edit Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockUOMConversionListing", "Print Stock UOM Conversion Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockUOMConversionDetailListing", "Print Stock UOM Conversion Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "UPDATECOST", "Stock Update Cost" });
            tbl.Rows.Add(new object[] { "Stock", "StockUpdateCostCommandForm", "Stock Update Cost Command Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockUpdateCostEditForm", "Stock Update Cost Edit Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockUpdateCostListing", "Print Stock Update Cost Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockUpdateCostDetailListing", "Print Stock Update Cost Detail Listing Form" });
            // XFER closes the Stock group. Seven codes times five rows make the 35 Stock entries.
            tbl.Rows.Add(new object[] { "Stock", "XFER", "Stock Transfer" });
            tbl.Rows.Add(new object[] { "Stock", "StockTransferCommandForm", "Stock Transfer Command Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockTransferEditForm", "Stock Transfer Edit Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockTransferListing", "Print Stock Transfer Listing Form" });
            tbl.Rows.Add(new object[] { "Stock", "StockTransferDetailListing", "Print Stock Transfer Detail Listing Form" });
            // Manufacturing reuses the five-row pattern for ASM and ASMORDER, giving ten rows.
            tbl.Rows.Add(new object[] { "Manufacturing", "ASM", "Stock Assembly" });
            tbl.Rows.Add(new object[] { "Manufacturing", "StockAssemblyCommandForm", "Stock Assembly Command Form" });
            tbl.Rows.Add(new object[] { "Manufacturing", "StockAssemblyEditForm", "Stock Assembly Edit Form" });
            tbl.Rows.Add(new object[] { "Manufacturing", "StockAssemblyListing", "Print Stock Assembly Listing Form" });
            tbl.Rows.Add(new object[] { "Manufacturing", "StockAssemblyDetailListing", "Print Stock Assembly Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Manufacturing", "ASMORDER", "Stock Assembly Order" });
            tbl.Rows.Add(new object[] { "Manufacturing", "StockAssemblyOrderCommandForm", "Stock Assembly Order Command Form" });
            tbl.Rows.Add(new object[] { "Manufacturing", "StockAssemblyOrderEditForm", "Stock Assembly Order Edit Form" });
            tbl.Rows.Add(new object[] { "Manufacturing", "StockAssemblyOrderListing", "Print Stock Assembly Order Listing Form" });
            tbl.Rows.Add(new object[] { "Manufacturing", "StockAssemblyOrderDetailListing", "Print Stock Assembly Order Detail Listing Form" });
            // G/L rows break the Stock pattern. CB and JE each have a CommandForm, a Listing and
            // an EditForm, in that order, with no DetailListing.
            tbl.Rows.Add(new object[] { "G/L", "CB", "Cash Book Entry" });
            tbl.Rows.Add(new object[] { "G/L", "CashBookCommandForm", "Cash Book Command Form" });
            tbl.Rows.Add(new object[] { "G/L", "CashBookListing", "Print Cash Book Listing Form" });
            tbl.Rows.Add(new object[] { "G/L", "CashBookEditForm", "Cash Book Edit Form" });
            tbl.Rows.Add(new object[] { "G/L", "JE", "Journal Entry" });
            tbl.Rows.Add(new object[] { "G/L", "JournalEntryCommandForm", "Journal Entry Command Form" });
            tbl.Rows.Add(new object[] { "G/L", "JournalEntryListing", "Print Journal Entry Listing Form" });
            tbl.Rows.Add(new object[] { "G/L", "JournalEntryEditForm", "Journal Entry Edit Form" });
            // BankRecon has only command and edit form rows, with no listing row.
            tbl.Rows.Add(new object[] { "G/L", "BankRecon", "Bank Reconciliation" });
            tbl.Rows.Add(new object[] { "G/L", "BankReconCommandForm", "Bank Reconciliation Command Form" });
            tbl.Rows.Add(new object[] { "G/L", "BankReconEditForm", "Bank Reconciliation Edit Form" });
            // Each A/R document code is paired with a CommandForm row. ARAnalysisByDocument stands
            // alone, giving 15 rows in all.
            tbl.Rows.Add(new object[] { "A/R", "ARInvoice", "A/R Invoice" });
            tbl.Rows.Add(new object[] { "A/R", "ARInvoiceCommandForm", "A/R Invoice Command Form" });
            tbl.Rows.Add(new object[] { "A/R", "ARDN", "A/R Debit Note" });
            tbl.Rows.Add(new object[] { "A/R", "ARDNCommandForm", "A/R Debit Note Command Form" });
            tbl.Rows.Add(new object[] { "A/R", "ARCN", "A/R Credit Note" });
            tbl.Rows.Add(new object[] { "A/R", "ARCNCommandForm", "A/R Credit Note Command Form" });
            tbl.Rows.Add(new object[] { "A/R", "ARPayment", "A/R Payment" });
            tbl.Rows.Add(new object[] { "A/R", "ARPaymentCommandForm", "A/R Payment Command Form" });
            tbl.Rows.Add(new object[] { "A/R", "ARRefund", "A/R Refund" });
            tbl.Rows.Add(new object[] { "A/R", "ARRefundCommandForm", "A/R Refund Command Form" });
            // ARAPContra is filed under A/R only; the A/P group has no contra row.
            tbl.Rows.Add(new object[] { "A/R", "ARAPContra", "A/R and A/P Contra" });
            tbl.Rows.Add(new object[] { "A/R", "ARAPContraCommandForm", "A/R and A/P Contra Command Form" });
            tbl.Rows.Add(new object[] { "A/R", "ARDeposit", "A/R Deposit" });
            tbl.Rows.Add(new object[] { "A/R", "ARDepositCommandForm", "A/R Deposit Command Form" });
            tbl.Rows.Add(new object[] { "A/R", "ARAnalysisByDocument", "A/R Analysis By Document" });
            // A/P repeats the A/R pairing with an AP prefix: six code and CommandForm pairs plus
            // APAnalysisByDocument, 13 rows.
            tbl.Rows.Add(new object[] { "A/P", "APInvoice", "A/P Invoice" });
            tbl.Rows.Add(new object[] { "A/P", "APInvoiceCommandForm", "A/P Invoice Command Form" });
            tbl.Rows.Add(new object[] { "A/P", "APDN", "A/P Debit Note" });
            tbl.Rows.Add(new object[] { "A/P", "APDNCommandForm", "A/P Debit Note Command Form" });
            tbl.Rows.Add(new object[] { "A/P", "APCN", "A/P Credit Note" });
            tbl.Rows.Add(new object[] { "A/P", "APCNCommandForm", "A/P Credit Note Command Form" });
            tbl.Rows.Add(new object[] { "A/P", "APPayment", "A/P Payment" });
            tbl.Rows.Add(new object[] { "A/P", "APPaymentCommandForm", "A/P Payment Command Form" });
            tbl.Rows.Add(new object[] { "A/P", "APRefund", "A/P Refund" });
            tbl.Rows.Add(new object[] { "A/P", "APRefundCommandForm", "A/P Refund Command Form" });
            tbl.Rows.Add(new object[] { "A/P", "APDeposit", "A/P Deposit" });
            tbl.Rows.Add(new object[] { "A/P", "APDepositCommandForm", "A/P Deposit Command Form" });
            tbl.Rows.Add(new object[] { "A/P", "APAnalysisByDocument", "A/P Analysis By Document" });
            // Sales uses the five-row pattern for QT, SO, DO, IV, CS, DN, CN, XS, DR and CSGN.
            tbl.Rows.Add(new object[] { "Sales", "QT", "Quotation" });
            tbl.Rows.Add(new object[] { "Sales", "QuotationCommandForm", "Quotation Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "QuotationEditForm", "Quotation Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "QuotationListing", "Print Quotation Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "QuotationDetailListing", "Print Quotation Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "SO", "Sales Order" });
            tbl.Rows.Add(new object[] { "Sales", "SalesOrderCommandForm", "Sales Order Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "SalesOrderEditForm", "Sales Order Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "SalesOrderListing", "Print Sales Order Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "SalesOrderDetailListing", "Print Sales Order Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "DO", "Delivery Order" });
            tbl.Rows.Add(new object[] { "Sales", "DeliveryOrderCommandForm", "Delivery Order Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "DeliveryOrderEditForm", "Delivery Order Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "DeliveryOrderListing", "Print Delivery Order Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "DeliveryOrderDetailListing", "Print Delivery Order Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "IV", "Invoice" });
            tbl.Rows.Add(new object[] { "Sales", "InvoiceCommandForm", "Invoice Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "InvoiceEditForm", "Invoice Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "InvoiceListing", "Print Invoice Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "InvoiceDetailListing", "Print Invoice Detail Listing Form" });
            // Cash sale is the only Sales document with six rows. POSCashSaleEditForm is a second
            // edit form name beside CashSaleEditForm, which brings Sales to 51 rows.
            tbl.Rows.Add(new object[] { "Sales", "CS", "Cash Sale" });
            tbl.Rows.Add(new object[] { "Sales", "CashSaleCommandForm", "Cash Sale Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "POSCashSaleEditForm", "POS Cash Sale Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "CashSaleEditForm", "Cash Sale Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "CashSaleListing", "Print Cash Sale Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "CashSaleDetailListing", "Print Cash Sale Detail Listing Form" });
            // The Sales keys DN and CN are distinct from ARDN, APDN, DNType and other names that
            // contain them, because Find matches whole keys only.
            tbl.Rows.Add(new object[] { "Sales", "DN", "Debit Note" });
            tbl.Rows.Add(new object[] { "Sales", "DebitNoteCommandForm", "Debit Note Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "DebitNoteEditForm", "Debit Note Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "DebitNoteListing", "Print Debit Note Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "DebitNoteDetailListing", "Print Debit Note Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "CN", "Credit Note" });
            tbl.Rows.Add(new object[] { "Sales", "CreditNoteCommandForm", "Credit Note Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "CreditNoteEditForm", "Credit Note Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "CreditNoteListing", "Print Credit Note Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "CreditNoteDetailListing", "Print Credit Note Detail Listing Form" });
            // XS is described as "Cancel S/O", and its forms use the stem CancelSO, so the code
            // and the form names share no text.
            tbl.Rows.Add(new object[] { "Sales", "XS", "Cancel S/O" });
            tbl.Rows.Add(new object[] { "Sales", "CancelSOCommandForm", "Cancel S/O Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "CancelSOEditForm", "Cancel S/O Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "CancelSOListing", "Print Cancel S/O Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "CancelSODetailListing", "Print Cancel S/O Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "DR", "Delivery Return" });
            tbl.Rows.Add(new object[] { "Sales", "DeliveryReturnCommandForm", "Delivery Return Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "DeliveryReturnEditForm", "Delivery Return Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "DeliveryReturnListing", "Print Delivery Return Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "DeliveryReturnDetailListing", "Print Delivery Return Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "CSGN", "Consignment" });
            tbl.Rows.Add(new object[] { "Sales", "ConsignmentCommandForm", "Consignment Command Form" });
            tbl.Rows.Add(new object[] { "Sales", "ConsignmentEditForm", "Consignment Edit Form" });
            tbl.Rows.Add(new object[] { "Sales", "ConsignmentListing", "Print Consignment Listing Form" });
            tbl.Rows.Add(new object[] { "Sales", "ConsignmentDetailListing", "Print Consignment Detail Listing Form" });
            // Purchase uses the five-row pattern for RQ, PO, GR, PI, CP, PR, XP, GT and
            // SupplierCSGN, 45 rows.
            tbl.Rows.Add(new object[] { "Purchase", "RQ", "Request for Quotation" });
            tbl.Rows.Add(new object[] { "Purchase", "RequestQuotationCommandForm", "Request Quotation Command Form" });
            tbl.Rows.Add(new object[] { "Purchase", "RequestQuotationEditForm", "Request Quotation Edit Form" });
            tbl.Rows.Add(new object[] { "Purchase", "RequestQuotationListing", "Print Request Quotation Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "RequestQuotationDetailListing", "Print Request Quotation Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PO", "Purchase Order" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseOrderCommandForm", "Purchase Order Command Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseOrderEditForm", "Purchase Order Edit Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseOrderListing", "Print Purchase Order Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseOrderDetailListing", "Print Purchase Order Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "GR", "Goods Received Note" });
            tbl.Rows.Add(new object[] { "Purchase", "GoodsReceivedNoteCommandForm", "Goods Received Note Command Form" });
            tbl.Rows.Add(new object[] { "Purchase", "GoodsReceivedNoteEditForm", "Goods Received Note Edit Form" });
            tbl.Rows.Add(new object[] { "Purchase", "GoodsReceivedNoteListing", "Print Goods Received Note Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "GoodsReceivedNoteDetailListing", "Print Goods Received Note Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PI", "Purchase Invoice" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseInvoiceCommandForm", "Purchase Invoice Command Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseInvoiceEditForm", "Purchase Invoice Edit Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseInvoiceListing", "Print Purchase Invoice Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseInvoiceDetailListing", "Print Purchase Invoice Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "CP", "Cash Purchase" });
            tbl.Rows.Add(new object[] { "Purchase", "CashPurchaseCommandForm", "Cash Purchase Command Form" });
            tbl.Rows.Add(new object[] { "Purchase", "CashPurchaseEditForm", "Cash Purchase Edit Form" });
            tbl.Rows.Add(new object[] { "Purchase", "CashPurchaseListing", "Print Cash Purchase Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "CashPurchaseDetailListing", "Print Cash Purchase Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PR", "Purchase Return" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseReturnCommandForm", "Purchase Return Command Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseReturnEditForm", "Purchase Return Edit Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseReturnListing", "Print Purchase Return Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "PurchaseReturnDetailListing", "Print Purchase Return Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "XP", "Cancel P/O" });
            tbl.Rows.Add(new object[] { "Purchase", "CancelPOCommandForm", "Cancel P/O Command Form" });
            tbl.Rows.Add(new object[] { "Purchase", "CancelPOEditForm", "Cancel P/O Edit Form" });
            tbl.Rows.Add(new object[] { "Purchase", "CancelPOListing", "Print Cancel P/O Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "CancelPODetailListing", "Print Cancel P/O Detail Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "GT", "Goods Return" });
            tbl.Rows.Add(new object[] { "Purchase", "GoodsReturnCommandForm", "Goods Return Command Form" });
            tbl.Rows.Add(new object[] { "Purchase", "GoodsReturnEditForm", "Goods Return Edit Form" });
            tbl.Rows.Add(new object[] { "Purchase", "GoodsReturnListing", "Print Goods Return Listing Form" });
            tbl.Rows.Add(new object[] { "Purchase", "GoodsReturnDetailListing", "Print Goods Return Detail Listing Form" });
            // SupplierCSGN is a different key from the Sales CSGN row, so both exist side by side
            // under the unique key.
            tbl.Rows.Add(new object[] { "Purchase", "SupplierCSGN", "Supplier Consignment" });
            tbl.Rows.Add(new object[] { "Purchase", "SupplierConsignmentCommandForm", "Supplier Consignment Command Form" });
            tbl.Rows.Add(new object[] { "Purchase", "SupplierConsignmentEditForm", "Supplier Consignment Edit Form" });
            tbl.Rows.Add(new object[] { "Purchase", "SupplierConsignmentListing", "Print Supplier Consignment Listing Form" });
            // This is the last default row, at index 218. Names added later land at index 219 and
            // above.
            tbl.Rows.Add(new object[] { "Purchase", "SupplierConsignmentDetailListing", "Print Supplier Consignment Detail Listing Form" });
        }

        /// <summary>
        /// Adds a row only when the name is not already a key. A repeat call, or one naming a
        /// built-in script, is ignored and leaves the existing category and description as they
        /// were. Example: on a fresh catalogue, AddSupportedScriptName("MyForm", "Custom", "My
        /// Form") adds a row at index 219 and the count becomes 220; a second identical call
        /// changes nothing.
        /// </summary>
        public static void AddSupportedScriptName(string scriptName, string category, string description)
        {
            if (mySupportedScriptTable.Rows.Find(scriptName) == null)
            {
                // The array follows column order, so category comes before scriptName even though
                // the parameters list scriptName first.
                mySupportedScriptTable.Rows.Add(new object[] { category, scriptName, description });
            }
        }

        /// <summary>
        /// Counts both built-in and added rows. Valid indices for GetSupportedScriptNameInfo run
        /// from 0 to this value minus one.
        /// </summary>
        public static int SupportedScriptNameCount
        {
            get { return mySupportedScriptTable.Rows.Count; }
        }

        /// <summary>
        /// Looks the name up through the primary key. An unknown name returns an empty string
        /// rather than null or an exception, so an empty result cannot be told apart from an empty
        /// description.
        /// </summary>
        public static string GetScriptDescription(string scriptName)
        {
            DataRow row = mySupportedScriptTable.Rows.Find(scriptName);
            if (row != null)
            {
                return row["Description"].ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Reads by position in insertion order. An index outside 0 to SupportedScriptNameCount
        /// minus one throws from the row indexer. Example: index 1 gives "SerialNoEntryForm",
        /// "SerialNumber", "Serial Number Entry Form".
        /// </summary>
        public static void GetSupportedScriptNameInfo(int index, out string scriptName, out string category, out string description)
        {
            DataRow row = mySupportedScriptTable.Rows[index];
            scriptName = row["ScriptName"].ToString();
            category = row["Category"].ToString();
            description = row["Description"].ToString();
        }
    }
}
