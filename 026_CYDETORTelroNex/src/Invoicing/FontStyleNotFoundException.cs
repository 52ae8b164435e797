/*
 * Exception type whose text is the localized ErrorMessage_FontStyleNotFound string, resolved once
 * when the instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class FontStyleNotFoundException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the missing style is not named in the text.
        /// </summary>
        public FontStyleNotFoundException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_FontStyleNotFound))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected FontStyleNotFoundException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
