/*
 * Defines an application exception for an empty debtor type, whose message comes from a localized
 * string.
 */
#pragma warning disable
using System;

namespace CYDETOR.TelroNex.GeneralMaint.DebtorType
{
    [Serializable]
    public class EmptyDebtorTypeException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The message is looked up through the localizer at construction, so it follows the
        /// current localization.
        /// </summary>
        public EmptyDebtorTypeException()
            : base(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyDebtorType))
        {
        }
        /// <summary>
        /// Passes serialized data to the base class so the exception can be rebuilt when
        /// deserialized.
        /// </summary>
        public EmptyDebtorTypeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }
    }
}
#pragma warning restore
