/*
 * Exception for a lookup that found no record, carrying whatever message the caller passes in.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.APCN.Exceptions
{
    [Serializable]
    public class APCNRecordNotFoundException : StandardApplicationException
    {
        public APCNRecordNotFoundException(string errmsg) : base(errmsg) { }

        /// <summary>
        /// Deserialization constructor, needed so the [Serializable] type can be rebuilt from
        /// serialized data.
        /// </summary>
        protected APCNRecordNotFoundException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
}
