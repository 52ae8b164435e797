/*
 * Defines a serializable application error for an empty address name, whose message comes from the
 * localizer.
 */
using System;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Address
{
	[Serializable]
	public class EmptyAddressNameException : StandardApplicationException
	{
		/// <summary>
		/// Takes no arguments; the message text is looked up when the exception is constructed.
		/// </summary>
		public EmptyAddressNameException()
			: base(Localizer.GetString(GeneralMaintStringId.ErrorMsg_EmptyAddressName))
		{
		}
		/// <summary>
		/// Serialization constructor that rebuilds the exception from stored data.
		/// </summary>
		protected EmptyAddressNameException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{
		}
	}
}
