using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// The sales documents' questions whether a whole document went on to other documents: a
    /// full transfer sets the source's ToDocKey; a partial one leaves target lines that name a
    /// source line by FromDocType and FromDocDtlKey (purchase orders name a sales order line by
    /// FromSODtlKey, assembly orders by FromDocType 'SO' and FromDocDtlKey, and the business flow
    /// processing tables by FromDtlKey or SODtlKey). Only target documents that are not
    /// cancelled count.
    /// </summary>
    public static partial class DocumentTransferHelper
    {
        public static bool IsQTTransfered(DBSetting dbSetting, long docKey) { return IsSalesDocumentTransfered(dbSetting, "QT", docKey); }
        public static bool IsSOTransfered(DBSetting dbSetting, long docKey) { return IsSalesDocumentTransfered(dbSetting, "SO", docKey); }
        public static bool IsDOTransfered(DBSetting dbSetting, long docKey) { return IsSalesDocumentTransfered(dbSetting, "DO", docKey); }
        public static bool IsIVTransfered(DBSetting dbSetting, long docKey) { return IsSalesDocumentTransfered(dbSetting, "IV", docKey); }

        /// <summary>A cash sale goes on only to credit notes, line by line.</summary>
        public static bool IsCSTransfered(DBSetting dbSetting, long docKey)
        {
            return CountTargetLines(dbSetting, "CS", "CN", docKey) > 0;
        }

        /// <summary>
        /// True when the document was fully transferred (its ToDocKey is set) or any of its
        /// lines was transferred to a document kind GetPartialTransferTargets names.
        /// </summary>
        public static bool IsSalesDocumentTransfered(DBSetting dbSetting, string docType, long docKey)
        {
            // docType is one of the fixed kinds above: it names tables, never a user's value.
            if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM " + docType + " WHERE DocKey = ? AND ToDocKey IS NOT NULL", docKey)) > 0)
                return true;
            foreach (string target in GetPartialTransferTargets(docType))
            {
                if (CountTargetLines(dbSetting, docType, target, docKey) > 0)
                    return true;
            }
            return false;
        }

        private static int CountTargetLines(DBSetting dbSetting, string docType, string target, long docKey)
        {
            string sql = string.Format("SELECT COUNT(*) FROM {1} A INNER JOIN {1}DTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN {0}DTL C ON B.FromDocDtlKey = C.DtlKey WHERE C.DocKey = ? AND B.FromDocType = ? AND A.Cancelled = 'F'", docType, target);
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(sql, docKey, docType));
        }

        /// <summary>True when a purchase order line was made from a line of the sales order.</summary>
        public static bool IsSOPartialTransferedToPO(DBSetting dbSetting, long docKey)
        {
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM PO A INNER JOIN PODTL B ON A.DocKey = B.DocKey INNER JOIN SODTL C ON B.FromSODtlKey = C.DtlKey " +
                "WHERE C.DocKey = ? AND A.Cancelled = 'F'", docKey)) > 0;
        }

        /// <summary>True when an assembly order was made from a line of the sales order.</summary>
        public static bool IsSOPartialTransferedToAO(DBSetting dbSetting, long docKey)
        {
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM ASMOrder A INNER JOIN SODTL C ON A.FromDocDtlKey = C.DtlKey WHERE A.FromDocType = 'SO' AND C.DocKey = ?", docKey)) > 0;
        }

        /// <summary>True when a line of the sales order went into purchase request processing.</summary>
        public static bool IsSOTransferedToPurchaseRequest(DBSetting dbSetting, long docKey)
        {
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM PRProcessing A INNER JOIN SODTL C ON A.FromDtlKey = C.DtlKey WHERE C.DocKey = ?", docKey)) > 0;
        }

        /// <summary>True when a line of the sales order went into delivery request processing.</summary>
        public static bool IsSOTransferedToDeliveryRequest(DBSetting dbSetting, long docKey)
        {
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM DRProcessing A INNER JOIN SODTL C ON A.SODtlKey = C.DtlKey WHERE C.DocKey = ?", docKey)) > 0;
        }

        /// <summary>True when a line of the sales order went into assembly order request processing.</summary>
        public static bool IsSOTransferedToAssemblyOrderRequest(DBSetting dbSetting, long docKey)
        {
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM AORProcessing A INNER JOIN SODTL C ON A.FromDtlKey = C.DtlKey WHERE C.DocKey = ?", docKey)) > 0;
        }
    }
}
