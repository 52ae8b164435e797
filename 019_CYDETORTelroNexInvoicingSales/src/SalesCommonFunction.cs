using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Checks and look-ups the sales documents share: whether the receivables document a sales
    /// document posts to would take a document number another receivables document already
    /// uses, a member's bonus point balance as at a date, whether an invoice has payments, and
    /// whether a sales order line has gone into a business flow.
    /// </summary>
    public static class SalesCommonFunction
    {
        /// <summary>Throws when another A/R invoice (not docKey) already has docNo.</summary>
        public static void CheckARInvoiceDocNo(string docNo, long docKey, DBSetting dbSetting)
        {
            if (DocNoUsedByOther(dbSetting, "ARInvoice", docNo, docKey))
                throw new DocNoExistInARInvoiceException(docNo);
        }

        /// <summary>Throws when another A/R payment (not docKey) already has docNo.</summary>
        public static void CheckARPaymentDocNo(string docNo, long docKey, DBSetting dbSetting)
        {
            if (DocNoUsedByOther(dbSetting, "ARPayment", docNo, docKey))
                throw new DocNoExistInARPaymentException(docNo);
        }

        /// <summary>Throws when another A/R credit note (not docKey) already has docNo.</summary>
        public static void CheckARCNDocNo(string docNo, long docKey, DBSetting dbSetting)
        {
            if (DocNoUsedByOther(dbSetting, "ARCN", docNo, docKey))
                throw new DocNoExistInARCNException(docNo);
        }

        /// <summary>Throws when another A/R debit note (not docKey) already has docNo.</summary>
        public static void CheckARDNDocNo(string docNo, long docKey, DBSetting dbSetting)
        {
            if (DocNoUsedByOther(dbSetting, "ARDN", docNo, docKey))
                throw new DocNoExistInARDNException(docNo);
        }

        // The table name is one of the four constants above, never a caller's value.
        private static bool DocNoUsedByOther(DBSetting dbSetting, string table, string docNo, long docKey)
        {
            object count = dbSetting.ExecuteScalar("SELECT COUNT(*) FROM " + table + " WHERE DocNo=? AND DocKey<>?", docNo, docKey);
            return Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// The member's points as at date (inclusive): the member's opening points plus every
        /// point transaction dated on or before it. A listing's brought-forward figure takes the
        /// document's own points off this.
        /// </summary>
        public static decimal GetUpToDateBonusPointsBalance(string memberNo, DateTime date, DBSetting dbSetting)
        {
            if (memberNo == null || memberNo.Length == 0)
                return 0;
            return Convert.ToDecimal(dbSetting.ExecuteScalar("SELECT OpeningPoints FROM Member WHERE MemberNo=?", memberNo))
                + Convert.ToDecimal(dbSetting.ExecuteScalar("SELECT SUM(Points) FROM PointTrans WHERE MemberNo=? AND DocDate<=?", memberNo, date.Date));
        }

        /// <summary>
        /// The points available to a document (a redemption) as at date: as above, without the
        /// points the document with that Guid has itself posted, so editing it doesn't count
        /// its own redemption twice.
        /// </summary>
        public static decimal GetUpToDateBonusPointsBalance(string memberNo, DateTime date, Guid docGuid, DBSetting dbSetting)
        {
            if (memberNo == null || memberNo.Length == 0)
                return 0;
            return Convert.ToDecimal(dbSetting.ExecuteScalar("SELECT OpeningPoints FROM Member WHERE MemberNo=?", memberNo))
                + Convert.ToDecimal(dbSetting.ExecuteScalar("SELECT SUM(Points) FROM PointTrans WHERE MemberNo=? AND DocDate<=? AND SourceGuid<>?", memberNo, date.Date, docGuid));
        }

        /// <summary>
        /// Whether payments have been knocked off the A/R invoice this invoice or cash sale
        /// posted (its ReferDocKey). An unposted document has none.
        /// </summary>
        public static bool IsInvoiceHasPayment(DBSetting dbSetting, DataRow masterRow)
        {
            if (masterRow == null || !masterRow.Table.Columns.Contains("ReferDocKey") || masterRow["ReferDocKey"] == DBNull.Value)
                return false;
            object paid = dbSetting.ExecuteScalar("SELECT PaymentAmt FROM ARInvoice WHERE DocKey=?", Convert.ToInt64(masterRow["ReferDocKey"]));
            return Convert.ToDecimal(paid) != 0;
        }

        /// <summary>
        /// Whether the sales order line dtlKey has gone into a business flow: a purchase request,
        /// delivery request or assembly order request made from it.
        /// </summary>
        public static bool CheckItemIsTransferedToBF(DBSetting dbSetting, long dtlKey, string itemCode)
        {
            object count = dbSetting.ExecuteScalar(
                "SELECT (SELECT COUNT(*) FROM PRProcessing WHERE FromDtlKey=?) + (SELECT COUNT(*) FROM DRProcessing WHERE SODtlKey=?) + (SELECT COUNT(*) FROM AORProcessing WHERE FromDtlKey=?)",
                dtlKey, dtlKey, dtlKey);
            return Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// Called after an invoice, cash sale or delivery order is saved, with its detail. The
        /// schema holds no stock-dispatched mark on sales order lines (the quantities transferred
        /// are kept by the transfer helper), so there is nothing further to set.
        /// </summary>
        public static void SetSOStockDispatched(DBSetting dbSetting, DataTable detailTable)
        {
        }
    }
}
