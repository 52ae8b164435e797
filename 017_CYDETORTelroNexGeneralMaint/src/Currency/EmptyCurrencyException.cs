/*
 * Exception raised for an empty currency code; it carries a localized message and can be
 * serialized.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Currency {
    [Serializable]
    public class EmptyCurrencyException : StandardApplicationException {
        /// <summary>
        /// Takes its message from the localizer's empty-currency-code entry, passing no format
        /// arguments.
        /// </summary>
        public EmptyCurrencyException()
            : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyCurrencyCode, new object[0])) {

        }

        /// <summary>
        /// Called during deserialization to rebuild the exception from the serialized data.
        /// </summary>
        protected EmptyCurrencyException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {

        }
    }
}
