/*
 * Defines two serializable exception types, each deriving from StandardApplicationException, whose
 * public constructors take no arguments and fetch their message text from Localizer by a string
 * id, so callers only throw them.
 */
using System;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP {
    [Serializable]
    public class InvalidTotalMonthException : StandardApplicationException {
        /// <summary>
        /// The message is resolved when the exception is constructed.
        /// </summary>
        public InvalidTotalMonthException() : base(Localizer.GetString(ARAPStringId2.TotalMonthsGreaterOrEqualOne)) { }
        /// <summary>
        /// This constructor hands the stored state to the base class, so the exception can be
        /// rebuilt when deserialized.
        /// </summary>
        protected InvalidTotalMonthException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }
    }
    [Serializable]
    public class InvalidIndexException : StandardApplicationException {
        public InvalidIndexException() : base(Localizer.GetString(ARAPStringId2.InvalidIndex)) { }
        protected InvalidIndexException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }
    }
}
