using System;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions
{
	/// <summary>
	/// The exception is throw if the tax transaction cannot be updated during the delete operation.
	/// It is a standard TelroNex exception and should be catch by the caller
	/// and use for the message display.
	/// </summary>
	[Serializable]
	public class UnableToUpdateTaxTransException : AppException
	{
		/// <summary>
		/// Creates an instance of exception throw when tax transaction failed to update during the document
		/// delete operation.  It is a standard TelroNex exception and should be catch by the caller
		/// and use for the message display.
		/// </summary>
		public UnableToUpdateTaxTransException() :
			base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans)) 
		{
		}

		/// <summary>
		/// An internal .NET constructor to be used for serialization/deserialization of the
		/// exception object.  Application code should not use it directly.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected UnableToUpdateTaxTransException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{ }
	}
}
