/*
 * An application exception whose message is a localized string looked up by identifier; a second
 * constructor rebuilds an instance from serialized data.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Common;
using System.Runtime.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.PurchaseAgent
{
    [Serializable]
    public class EmptyPurchaseAgentException : StandardApplicationException
    {
        public EmptyPurchaseAgentException()
            : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyPurchaseAgent))
        {
        }

        /// <summary>
        /// Deserialization constructor that hands the stored state to the base class, so the
        /// serialized exception can be recreated.
        /// </summary>
        public EmptyPurchaseAgentException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
