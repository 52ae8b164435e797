/*
 * Defines an application exception carrying the localized message that a fixed asset cannot be
 * empty, plus a deserialization constructor.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.FADisposal {
    [Serializable]
    public class EmptyFAAccNoException:StandardApplicationException {
        public EmptyFAAccNoException() : base(Localizer.GetString(FADisposalStringId.ErrorMessage_FixedAssetCannotEmpty)) { }
        /// <summary>
        /// Rebuilds a serialized instance by handing its stored data to the base constructor.
        /// </summary>
        protected EmptyFAAccNoException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
