/*
 * Defines an application exception whose message is looked up through the localizer at
 * construction, with a deserialization constructor that lets serialized instances be rebuilt.
 */
using System;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GeneralMaint.Project
{
    [Serializable]
    public class EmptyProjDeptNoException : StandardApplicationException
    {
        /// <summary>
        /// The message is localized when the exception is created, not when it is thrown or shown.
        /// </summary>
        public EmptyProjDeptNoException()
            : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyProjectMaintCode))
        {
        }

        /// <summary>
        /// Used by the runtime to rebuild the exception from serialized data.
        /// </summary>
        protected EmptyProjDeptNoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
