/*
 * Default texts for document audit-trail entries: True and False for boolean values, and add,
 * edit, delete, new, cancel and un-cancel lines.
 */
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Common
{
    [LocalizableString]
    internal enum DocumentAuditTrailStringId
    {
        [DefaultString("True")]
        True,

        [DefaultString("False")]
        False,

        /// <summary>
        /// Each line text ends in \r\n, so entries appended one after another stay one per line.
        /// </summary>
        [DefaultString("Delete {0}\r\n")]
        Delete,

        [DefaultString("Add {0}\r\n")]
        Add,

        [DefaultString("Edit {0}\r\n")]
        Edit,

        [DefaultString("Edit {0}: {1}\r\n")]
        EditKeyValue,

        [DefaultString("New {0}: {1}\r\n")]
        NewKeyValue,

        [DefaultString("Cancel {0}: {1}\r\n")]
        CancelKeyValue,

        [DefaultString("Un-cancel {0}: {1}\r\n")]
        UncancelKeyValue,

        [DefaultString("Delete {0}: {1}\r\n")]
        DeleteKeyValue

    }
}
