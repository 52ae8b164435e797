/*
 * Defines a serializable application exception that carries only a message and adds no fields or
 * behavior of its own beyond its base class.
 */
using System;

using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [Serializable]
    public class UnableToUndoARBDRContainsBDRRException : StandardApplicationException
    {
        public UnableToUndoARBDRContainsBDRRException(string errmsg)
            : base(errmsg) { }

        /// <summary>
        /// Runtime serialization calls this constructor, not application code, to rebuild the
        /// exception from stored data held by the base class.
        /// </summary>
        protected UnableToUndoARBDRContainsBDRRException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }
}
