/*
 * Exception type whose text is the localized ErrorMessage_UnableDeleteCauseLastDetail string,
 * filled with a description and an item code.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class ItemPacakgeDeleteLastDetailException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// description and goingToDeleteItemCode go to Localizer.GetString in that order, which
        /// must match the placeholders of the localized string.
        /// </summary>
        public ItemPacakgeDeleteLastDetailException(string description, string goingToDeleteItemCode)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableDeleteCauseLastDetail, description, goingToDeleteItemCode))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected ItemPacakgeDeleteLastDetailException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
