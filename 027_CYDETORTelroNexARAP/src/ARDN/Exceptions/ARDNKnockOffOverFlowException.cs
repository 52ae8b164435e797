/*
 * Defines a serializable exception derived from StandardApplicationException whose message comes
 * from Localizer for one fixed string id.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.ARDN.Exceptions {
    [Serializable]
    public class ARDNKnockOffOverFlowException: StandardApplicationException
    {
        public ARDNKnockOffOverFlowException() : base(Localizer.GetString(ARDNString.KOAmtLargerThanNetAmtInDtl)) { }

        /// <summary>
        /// Serialization constructor that passes the serialized data straight to the base
        /// constructor.
        /// </summary>
        protected ARDNKnockOffOverFlowException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
