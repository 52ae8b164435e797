/*
 * Serializable application exception whose parameterless constructor fetches its message from the
 * localizer by string ID when the exception is created.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;
using System.Runtime.Serialization;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    [Serializable]
    public class EmptySalesAgentException : StandardApplicationException
    {
        public EmptySalesAgentException()
            : base(Localizer.GetString(GeneralMaintStringId.ErrorMsg_EmptySalesAgent))
        {
        }

        /// <summary>
        /// Deserialization constructor; it passes the stored exception data to the base class
        /// unchanged.
        /// </summary>
        protected EmptySalesAgentException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
