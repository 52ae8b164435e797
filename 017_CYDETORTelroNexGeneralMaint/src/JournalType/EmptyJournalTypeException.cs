/*
 * Signals an empty journal type with an application exception whose message is the localized text
 * for that error.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.JournalType
{
    [Serializable]
    public class EmptyJournalTypeException : StandardApplicationException
    {
        public EmptyJournalTypeException() : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyJournalType)) { }
        /// <summary>
        /// Deserialization constructor: hands the stored data to the base class so a serialized
        /// instance can be rebuilt.
        /// </summary>
        public EmptyJournalTypeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
