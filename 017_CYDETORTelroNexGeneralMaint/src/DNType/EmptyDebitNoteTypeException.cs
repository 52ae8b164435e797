/*
 * Exception for an empty debit note type, whose message is looked up by string id when it is
 * created; it can also be rebuilt through serialization.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GeneralMaint.DNType
{
    [Serializable]
    public class EmptyDebitNoteTypeException : StandardApplicationException
    {
        public EmptyDebitNoteTypeException() : base(Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyDebitNoteType)) { }

        /// <summary>
        /// Serialization rebuilds the exception through this constructor.
        /// </summary>
        public EmptyDebitNoteTypeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }
}
