/*
 * Defines a serializable application exception for an empty member number, with its message taken
 * from localized strings.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using System.Runtime.Serialization;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance {
	#region Exceptions
	[Serializable]
	public class EmptyMemberNoException : StandardApplicationException {
		public EmptyMemberNoException() : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyMemberNo)) { }

		/// <summary>
		/// Rebuilds the exception from serialized data so it survives serialization round trips.
		/// </summary>
		public EmptyMemberNoException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}
	#endregion
}
