/*
 * Exception type whose text is the localized ErrorMessage_ExtraDiscountAmtMustPositive string,
 * filled with the item code.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class ExtraDiscountAmountMustPositiveException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// itemCode goes to Localizer.GetString unchanged and is the only value inserted into the
        /// text.
        /// </summary>
        public ExtraDiscountAmountMustPositiveException(string itemCode)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_ExtraDiscountAmtMustPositive, itemCode))        
        {
        }

        /// <summary>
        /// Protected constructor for .NET deserialization; the empty body only relies on the base.
        /// </summary>
        protected ExtraDiscountAmountMustPositiveException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
