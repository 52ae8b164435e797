/*
 * Defines a serializable exception that carries only a message, which it passes unchanged to the
 * base application exception.
 */
using System;
using System.Security;
using System.Runtime.Serialization;

namespace CYDETOR.TelroNex.ARAP.Contra.Exceptions
{
    [Serializable()]
    public class ContraRecordNotFoundException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public ContraRecordNotFoundException(string errmsg)
            : base(errmsg)
        {
        }

        /// <summary>
        /// Used by serialization to rebuild the exception, with all state restored through the base
        /// constructor.
        /// </summary>
        protected ContraRecordNotFoundException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
