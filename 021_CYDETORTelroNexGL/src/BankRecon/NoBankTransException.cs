/*
 * Serializable application exception carrying the localized message that no bank transaction was
 * selected. The protected constructor supports deserialization.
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
    public class NoBankTransException : StandardApplicationException
    {
        public NoBankTransException(): base(Localizer.GetString(BankReconStringId.ErrorMessage_NoBankTransactionSelected))
        {
        }

        protected NoBankTransException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
