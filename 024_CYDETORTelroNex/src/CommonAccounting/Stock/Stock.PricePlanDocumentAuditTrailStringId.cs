/*
 * Lists audit-trail text ids for price plan documents as a plain internal enum with no
 * localization attributes; its members take the values 0 to 9 in order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonAccounting.Stock
{
    #region PricePlanDocumentAuditTrailStringId
    enum PricePlanDocumentAuditTrailStringId
    {
        True,
        False,
        Delete,
        Add,
        Edit,
        EditKeyValue,
        NewKeyValue,
        CancelKeyValue,
        UncancelKeyValue,
        DeleteKeyValue,
    }
    #endregion
}
