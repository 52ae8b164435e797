/*
 * A stateless exception type whose four constructors forward directly to Exception, so callers can
 * throw and catch it apart from other failures.
 */
using System;
using System.Runtime.Serialization;

namespace CYDETOR.LCP
{
    [Serializable]
    public class InvalidLCPDecryptFileException : Exception
    {
        public InvalidLCPDecryptFileException()
        {
        }

        public InvalidLCPDecryptFileException(string message) : base(message)
        {
        }

        public InvalidLCPDecryptFileException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Pairs with the Serializable attribute to restore instances from serialized data.
        /// </summary>
        protected InvalidLCPDecryptFileException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
