using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// The sales order's questions whether its lines went on outside the invoicing documents:
    /// purchase orders name a sales order line by FromSODtlKey, assembly orders by FromDocType
    /// 'SO' and FromDocDtlKey, and the business flow processing tables by FromDtlKey or SODtlKey.
    /// (Whether a document went on to other invoicing documents is asked in 026's part.)
    /// </summary>
    public static partial class DocumentTransferHelper
    {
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
