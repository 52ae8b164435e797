/*
 * Serializable application exception carrying the localized message that a document number format
 * must be set. The protected constructor rebuilds it during deserialization.
 */
#region Name Space

using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

#endregion

namespace CYDETOR.TelroNex.GL.BankRecon
{
    [Serializable]
    public class FailGetDocNoException : StandardApplicationException
    {
        public FailGetDocNoException()
            : base(Localizer.GetString(BankReconStringId.ErrorMessage_SetDocumentNoFormat))
        {
        }

        protected FailGetDocNoException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
