/*
 * Declares a serializable exception, derived from StandardApplicationException, that is built from
 * just a message string.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    #region UnableToUndoAPBDRContainsBDRRException
    [Serializable]
    public class UnableToUndoAPBDRContainsBDRRException : StandardApplicationException
    {
        public UnableToUndoAPBDRContainsBDRRException(string errmsg) : base(errmsg) { }
            
        /// <summary>
        /// Deserialization calls this constructor to rebuild the exception, and it hands all stored
        /// state to the base class.
        /// </summary>
        protected UnableToUndoAPBDRContainsBDRRException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
    #endregion
 
}
