/*
 * An exception that carries only a message and derives from StandardApplicationException, marked
 * serializable so it can be rebuilt from serialized data.
 */
using System;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.Stock.Item
{
    [System.Serializable]
    public class ItemValidationException : StandardApplicationException
    {
        public ItemValidationException(string message) : base(message) { }
        /// <summary>
        /// The runtime serializer calls this when rebuilding the exception, and it passes the
        /// stored data to the base class.
        /// </summary>
        protected ItemValidationException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
