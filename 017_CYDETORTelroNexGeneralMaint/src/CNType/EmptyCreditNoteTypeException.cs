/*
 * Defines a serializable exception for an empty credit note type, whose message comes from the
 * localized string looked up by its string id.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.CNType {
    [Serializable]
    public class EmptyCreditNoteTypeException : StandardApplicationException {
        public EmptyCreditNoteTypeException() : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyCreditNoteType)) {
        }

        /// <summary>
        /// Serialization constructor, which hands the stored data to the base class to rebuild the
        /// exception.
        /// </summary>
        protected EmptyCreditNoteTypeException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) {
        }
    }
}
