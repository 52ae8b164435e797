/*
 * Exception type whose text is the localized ErrorMessage_QtyMustPositiveOrNegativeValue string,
 * passed to the base at construction.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class QtyAndFOCQtyMustHaveSameSignException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so neither quantity appears in the text; the id is named differently
        /// from the class.
        /// </summary>
        public QtyAndFOCQtyMustHaveSameSignException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_QtyMustPositiveOrNegativeValue))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected QtyAndFOCQtyMustHaveSameSignException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
