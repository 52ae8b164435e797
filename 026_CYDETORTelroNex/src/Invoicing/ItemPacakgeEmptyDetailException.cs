/*
 * Exception type whose text is the localized ErrorMessage_UnableSaveCauseNothingDetail string,
 * filled with a description.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class ItemPacakgeEmptyDetailException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// description is the only value passed to Localizer along with the string id.
        /// </summary>
        public ItemPacakgeEmptyDetailException(string description)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableSaveCauseNothingDetail, description))
        {
        }

        /// <summary>
        /// Protected constructor for .NET deserialization; it forwards to the base.
        /// </summary>
        protected ItemPacakgeEmptyDetailException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
