/*
 * Exception type whose text is the localized ErrorMessage_NotAllowChange string, passed to the
 * base at construction.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class ItemCodeOfTransferRowNotAllowToChangeException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Uses the general not-allowed-to-change id, so the text does not mention the item code or
        /// the transfer row.
        /// </summary>
        public ItemCodeOfTransferRowNotAllowToChangeException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_NotAllowChange))
        {
        }

        /// <summary>
        /// Protected constructor for .NET deserialization; it forwards to the base.
        /// </summary>
        protected ItemCodeOfTransferRowNotAllowToChangeException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
