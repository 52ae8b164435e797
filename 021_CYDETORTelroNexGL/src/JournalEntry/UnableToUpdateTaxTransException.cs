/*
 * Exception that carries only a localized message, read through the localizer when constructed,
 * and adds no state of its own.
 */
using System;
using System.Text;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    [Serializable]
    public class UnableToUpdateTaxTransException : ContextException.StandardApplicationException
    {
        public UnableToUpdateTaxTransException()
            : base(Localizer.GetString(JournalEntryStringId.ErrorMessage_UnableToUpdateTaxTrans)) { }
    }
}
