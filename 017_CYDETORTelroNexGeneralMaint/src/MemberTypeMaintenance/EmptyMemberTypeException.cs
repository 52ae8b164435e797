/*
 * Exception raised when a member type is saved with an empty or whitespace-only key. Its message
 * is a localized string, and the second constructor restores it during deserialization.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GeneralMaint.MemberTypeMaintenance
{
	[Serializable] 
	public class EmptyMemberTypeException : CYDETOR.TelroNex.ContextException.StandardApplicationException
	{
        public EmptyMemberTypeException()
            : base(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyMemberType))
        {
        }
		public EmptyMemberTypeException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

	}
}
