/*
 * Default texts for an audit-trail change line and for a null value.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Common
{
    [LocalizableString]
    internal enum AuditTrailStringId
    {
        [DefaultString("{0}: {1} to {2}\r\n")]
        FromTo,

        [DefaultString("NULL")]
        Null
    }
}
