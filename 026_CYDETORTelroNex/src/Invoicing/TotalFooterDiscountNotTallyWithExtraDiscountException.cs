/*
 * Exception type whose text is the localized
 * ErrorMessage_TotalFooterDiscountNotTallyWithExtraDiscount string, resolved when the instance is
 * created and passed to the base.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class TotalFooterDiscountNotTallyWithExtraDiscountException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so neither of the two compared amounts appears in the text.
        /// </summary>
        public TotalFooterDiscountNotTallyWithExtraDiscountException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_TotalFooterDiscountNotTallyWithExtraDiscount))
        {
        }

        /// <summary>
        /// Deserialization constructor used by .NET serialization; it forwards to the base.
        /// </summary>
        protected TotalFooterDiscountNotTallyWithExtraDiscountException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
