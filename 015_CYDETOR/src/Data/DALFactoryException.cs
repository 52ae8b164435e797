/*
 * An exception type with no state of its own; every constructor passes its arguments unchanged to
 * the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CYDETOR.Data
{
   [Serializable]
    public class DALFactoryException : Exception
    {
        public DALFactoryException()
        {
        }

        public DALFactoryException(string message)
            : base(message)
        {
        }

        public DALFactoryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used by the runtime to rebuild the exception from serialized data.
        /// </summary>
        protected DALFactoryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
