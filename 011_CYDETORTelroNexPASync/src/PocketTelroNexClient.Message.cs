/*
 * Serializable application exception for synchronization failures, with an empty or message
 * constructor.
 */
using System;

namespace CYDETOR.TelroNex.PASync
{
    [Serializable()]
    public class PocketSyncException : System.ApplicationException
    {
        public PocketSyncException() : base() { }

        public PocketSyncException(string message)
            : base(message)
        {
        }
    }

}
