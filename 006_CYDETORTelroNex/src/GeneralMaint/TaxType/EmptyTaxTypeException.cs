using System;
using System.Runtime.Serialization;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType
{
    /// <summary>Thrown by TaxTypeCommand.SaveTaxType when the tax code is left empty.</summary>
    [Serializable]
    public class EmptyTaxTypeException : StandardApplicationException
    {
        public EmptyTaxTypeException() : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyTaxType)) { }

        /// <summary>
        /// Needed so that [Serializable] holds: the runtime uses it to rebuild the exception when
        /// deserializing.
        /// </summary>
        protected EmptyTaxTypeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
