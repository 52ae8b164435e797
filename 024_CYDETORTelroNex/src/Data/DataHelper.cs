/*
 * Turns a short table code taken from a database constraint name into a localized, readable table
 * name for error messages, such as the missing-master-data text built by DataError. The lookup is
 * one chain of case-insensitive whole-string comparisons, each returning the DataErrorStringId
 * text for one table. A header code such as "IV" and its detail table "IVDTL" have separate
 * entries and separate strings. The first match returns at once. A code not in the chain comes
 * back unchanged, so the caller still has something to display.
 */
using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Data
{
    /// <summary>
    /// Stateless static helper with no fields, so GetDisplayName needs no setup or instance and
    /// gives the same answer for the same code under the same localization. Adding a table means
    /// adding one more comparison to the chain, and a matching DataErrorStringId value if a
    /// localized name is wanted.
    /// </summary>
    public class DataHelper
    {
        /// <summary>
        /// tableName should be the bare table code, not a whole constraint name. DataError passes
        /// the second underscore-separated segment of an "FK_..." name, so "FK_PODTL_Item" arrives
        /// here as "PODTL" and returns the PurchaseOrderDetail text. Every earlier comparison runs
        /// before a match is found, so cost grows with the code's position in the chain. An empty
        /// string matches nothing and is returned as "".
        /// </summary>
        public static string GetDisplayName(string tableName)
        {
            // string.Compare with ignoreCase set makes "ivdtl", "IvDtl" and "IVDTL" all resolve to
            // the InvoiceDetail text. Apart from case the match is exact, so "IVDTL " with a
            // trailing space falls through. Most detail codes end in "DTL", but the entries ASMTL,
            // CSGNTL and SupplierCSGNTL end in "TL", and only those exact spellings match. Order
            // does not affect results, because no two entries are equal ignoring case.
            if (string.Compare(tableName, "BankRecon", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.BankReconciliation);
            else if (string.Compare(tableName, "BankTrans", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.BankTransaction);
            else if (string.Compare(tableName, "CurrRate", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CurrencyRate); 
            else if (string.Compare(tableName, "PBalance", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.PeriodBalance);
            else if (string.Compare(tableName, "OBalance", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.OpeningBalance);
            else if (string.Compare(tableName, "TaxType", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.TaxType);
            else if (string.Compare(tableName, "ARDeposit", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARDeposit);
            else if (string.Compare(tableName, "ARDepositDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARDepositDetail);
            else if (string.Compare(tableName, "ARRefundDepositDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARDepositRefundDetail);
            else if (string.Compare(tableName, "APDeposit", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APDeposit);
            else if (string.Compare(tableName, "APDepositDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APDepositDetail);
            else if (string.Compare(tableName, "APRefundDepositDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APDepositRefundDetail);            
            else if (string.Compare(tableName, "ARInvoice", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARInvoice);
            else if (string.Compare(tableName, "ARInvoiceDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARInvoiceDetail);
            else if (string.Compare(tableName, "ARDN", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARDebitNote);
            else if (string.Compare(tableName, "ARDNDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARDebitNoteDetail);
            else if (string.Compare(tableName, "ARPayment", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARPayment);
            else if (string.Compare(tableName, "ARPaymentDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARPaymentDetail);
            else if (string.Compare(tableName, "ARCN", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARCreditNote);
            else if (string.Compare(tableName, "ARCNDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARCreditNoteDetail);
            else if (string.Compare(tableName, "ARRefund", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARRefund);
            else if (string.Compare(tableName, "ARRefundDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARRefundDetail);
            else if (string.Compare(tableName, "ARAPContra", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ARAPContra);
            else if (string.Compare(tableName, "APInvoice", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APInvoice);
            else if (string.Compare(tableName, "APInvoiceDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APInvoiceDetail);
            else if (string.Compare(tableName, "APDN", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APDebitNote);
            else if (string.Compare(tableName, "APDNDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APDebitNoteDetail);
            else if (string.Compare(tableName, "APPayment", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APPayment);
            else if (string.Compare(tableName, "APPaymentDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APPaymentDetail);
            else if (string.Compare(tableName, "APCN", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APCreditNote);
            else if (string.Compare(tableName, "APCNDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APCreditNoteDetail);
            else if (string.Compare(tableName, "APRefund", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APRefund);
            else if (string.Compare(tableName, "APRefundDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.APRefundDetail);
            else if (string.Compare(tableName, "GLMAST", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.AccountMaster);
            else if (string.Compare(tableName, "GLDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.GLDetail);
            else if (string.Compare(tableName, "QT", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.Quotation);
            else if (string.Compare(tableName, "QTDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.QuotationDetail);
            else if (string.Compare(tableName, "SO", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.SalesOrder);
            else if (string.Compare(tableName, "SODTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.SalesOrderDetail);
            else if (string.Compare(tableName, "DO", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.DeliveryOrder);
            else if (string.Compare(tableName, "DODTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.DeliveryOrderDetail);
            else if (string.Compare(tableName, "IV", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.Invoice);
            else if (string.Compare(tableName, "IVDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.InvoiceDetail);
            else if (string.Compare(tableName, "CS", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CashSale);
            else if (string.Compare(tableName, "CSDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CashSaleDetail);
            else if (string.Compare(tableName, "DN", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.DebitNote);
            else if (string.Compare(tableName, "DNDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.DebitNoteDetail);
            else if (string.Compare(tableName, "CN", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CreditNote);
            else if (string.Compare(tableName, "CNDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CreditNoteDetail);
            else if (string.Compare(tableName, "XS", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CancelSO);
            else if (string.Compare(tableName, "XSDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CancelSODetail);
            else if (string.Compare(tableName, "DR", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.DeliveryReturn);
            else if (string.Compare(tableName, "DRDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.DeliveryReturnDetail);
            else if (string.Compare(tableName, "RQ", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.RequestQuotation);
            else if (string.Compare(tableName, "RQDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.RequestQuotationDetail);
            else if (string.Compare(tableName, "PO", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.PurchaseOrder);
            else if (string.Compare(tableName, "PODTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.PurchaseOrderDetail);
            else if (string.Compare(tableName, "GR", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.GoodsReceive);
            else if (string.Compare(tableName, "GRDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.GoodsReceiveDetail);
            else if (string.Compare(tableName, "PI", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.PurchaseInvoice);
            else if (string.Compare(tableName, "PIDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.PurchaseInvoiceDetail);
            else if (string.Compare(tableName, "CP", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CashPurchase);
            else if (string.Compare(tableName, "CPDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CashPurchaseDetail);
            else if (string.Compare(tableName, "PR", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.PurchaseReturn);
            else if (string.Compare(tableName, "PRDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.PurchaseReturnDetail);
            else if (string.Compare(tableName, "XP", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CancelPO);
            else if (string.Compare(tableName, "XPDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CancelPODetail);
            else if (string.Compare(tableName, "GT", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.GoodsReturn);
            else if (string.Compare(tableName, "GTDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.GoodsReturnDetail);
            else if (string.Compare(tableName, "XFER", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockTransfer);
            else if (string.Compare(tableName, "XFERDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockTransferDetail);
            else if (string.Compare(tableName, "ADJ", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockAdjustment);
            else if (string.Compare(tableName, "ADJDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockAdjustmentDetail);
            else if (string.Compare(tableName, "ISS", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockIssue);
            else if (string.Compare(tableName, "ISSDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockIssueDetail);
            else if (string.Compare(tableName, "RCV", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockReceive);
            else if (string.Compare(tableName, "RCVDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockReceiveDetail);
            else if (string.Compare(tableName, "WOFF", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockWriteOff);
            else if (string.Compare(tableName, "WOFFDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockWriteOffDetail);
            else if (string.Compare(tableName, "UOMConv", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockUOMConversion);
            else if (string.Compare(tableName, "UOMConvDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockUOMConversionDetail);
            else if (string.Compare(tableName, "UpdateCost", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockUpdateCost);
            else if (string.Compare(tableName, "UpdateCostDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockUpdateCostDetail);
            else if (string.Compare(tableName, "ASM", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockAssembly);
            else if (string.Compare(tableName, "ASMTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockAssemblyDetail);
            else if (string.Compare(tableName, "CSGN", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.Consignment);
            else if (string.Compare(tableName, "CSGNTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.ConsignmentDetail);
            else if (string.Compare(tableName, "SupplierCSGN", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.SupplierConsignment);
            else if (string.Compare(tableName, "SupplierCSGNTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.SupplierConsignmentDetail);
            else if (string.Compare(tableName, "StockDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.StockDetail);
            else if (string.Compare(tableName, "CB", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CashBook);
            else if (string.Compare(tableName, "CBDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CashBookDetail);
            else if (string.Compare(tableName, "CBPaymentDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.CashBookPaymentDetail);
            else if (string.Compare(tableName, "JE", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.JournalEntry);
            else if (string.Compare(tableName, "JEDTL", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.JournalEntryDetail);
            else if (string.Compare(tableName, "PaymentMethod", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.PaymentMethod);
            else if (string.Compare(tableName, "TaxTrans", true) == 0)
                return Localizer.GetString((Enum)DataErrorStringId.TaxTransaction);
            // Fallback for any code without an entry: the input is returned as given, in its
            // original case. So "Debtor" yields "Debtor", and the error still names the table,
            // just unlocalized. string.Compare treats null as less than any string, so a null
            // argument matches no branch and comes back as null. DataError's Split never produces
            // null segments.
            return tableName;
        }

    }
}
