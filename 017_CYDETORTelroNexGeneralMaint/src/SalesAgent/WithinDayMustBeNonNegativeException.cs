/*
 * Serializable application exception whose message is fetched from the localizer by string ID when
 * constructed; only that message key sets it apart from the empty-sales-agent exception.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;
using System.Runtime.Serialization;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    [Serializable]
    public class WithinDayMustBeNonNegativeException : StandardApplicationException
    {
        public WithinDayMustBeNonNegativeException()
            : base(Localizer.GetString(GeneralMaintStringId.ErrorMsg_WithinDayMustBeNonNegativeValue))
        {
        }

        /// <summary>
        /// Lets serialization restore the exception from its stored data.
        /// </summary>
        protected WithinDayMustBeNonNegativeException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
