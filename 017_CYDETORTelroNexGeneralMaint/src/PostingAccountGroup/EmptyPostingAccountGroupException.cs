/*
 * Defines a serializable application exception whose message is a localized string fetched by id
 * when it is constructed.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup
{
    [Serializable()]
    public class EmptyPostingAccountGroupException : StandardApplicationException
    {
        public EmptyPostingAccountGroupException() : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyPostAcctGroup)) { }

        /// <summary>
        /// Used during deserialization; hands the stored state to the base constructor so the
        /// exception can be rebuilt.
        /// </summary>
        public EmptyPostingAccountGroupException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
