/*
 * An ApplicationException subtype that carries only a message.
 */
using System;

namespace CYDETOR.Misc
{
    public class CSVReaderException : System.ApplicationException
    {
        public CSVReaderException(string message)
            : base(message)
        {

        }
    }
}
