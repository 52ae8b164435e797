/*
 * Exception type whose text is the localized ErrorMessage_DuplicateFontStyleName string, resolved
 * once when the instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class DuplicateFontStyleException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the duplicate name itself is not part of the text.
        /// </summary>
        public DuplicateFontStyleException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_DuplicateFontStyleName))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected DuplicateFontStyleException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
