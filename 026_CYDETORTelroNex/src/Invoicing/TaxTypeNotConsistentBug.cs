/*
 * Exception type, though its name ends in Bug, whose text is the localized
 * ErrorMessage_DiscountAppliedToMultipleType string.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class TaxTypeNotConsistentBug : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input; the text comes only from the string id.
        /// </summary>
        public TaxTypeNotConsistentBug()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_DiscountAppliedToMultipleType))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected TaxTypeNotConsistentBug(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
