/*
 * Serializable application exception carrying the localized "not allowed to save" message. The
 * protected constructor restores it from serialized data.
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
    public class InvalidBankTransDateException : StandardApplicationException
    {
        public InvalidBankTransDateException()
            : base(Localizer.GetString(BankReconStringId.ErrorMessage_NotAllowSave))
        {
        }

        protected InvalidBankTransDateException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
