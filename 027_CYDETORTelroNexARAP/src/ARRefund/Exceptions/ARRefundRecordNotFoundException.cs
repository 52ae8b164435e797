/*
 * Serializable application exception whose message comes from the caller and is handed unchanged
 * to StandardApplicationException.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.ARRefund.Exceptions
{
    [Serializable]
    public class ARRefundRecordNotFoundException : StandardApplicationException
    {
        public ARRefundRecordNotFoundException(string errmsg)
            : base(errmsg)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data through the base class.
        /// </summary>
        protected ARRefundRecordNotFoundException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
