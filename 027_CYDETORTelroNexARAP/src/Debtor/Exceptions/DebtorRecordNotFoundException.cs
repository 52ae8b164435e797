/*
 * Defines a serializable exception for a debtor record that cannot be found; the caller's message
 * goes straight to StandardApplicationException without any Localizer lookup.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Debtor.Exceptions
{
    [Serializable]
    public class DebtorRecordNotFoundException : StandardApplicationException
    {
        public DebtorRecordNotFoundException(string errmsg) : base(errmsg)
        {

        }

        /// <summary>
        /// Deserialization constructor: rebuilds the exception from the stream by passing both
        /// arguments to the base.
        /// </summary>
        protected DebtorRecordNotFoundException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
