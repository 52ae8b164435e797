using System;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions
{
	/// <summary>
	/// The exception is throw if the AR Invoice record is queried by the specificed
	/// ourInvoiceNo (as for cross reference) is not found in the database.
	/// It is a standard TelroNex exception and should be catch by the caller
	/// and use for the message display.
	/// </summary>
	[Serializable]
	public class OurInvoiceNoDoesNotExistException : AppException
	{
		/// <summary>
		/// Creates an instance of exception throw when AR Invoice record is not found in the database.  
		/// queried by the specified ourInvoiceNo field contents.  
		/// It is a standard TelroNex exception and should be catch by the caller
		/// and use for the message display.  
		/// </summary>
		/// <param name="ourInvoiceNo">The OurIVNo that was searched and could not be found.</param>
		public OurInvoiceNoDoesNotExistException(string ourInvoiceNo): 
			base(Localizer.GetString(ARAPStringId.ErrorMessage_OurIVNoDoesNotExist, ourInvoiceNo)) 
		{
		}

		/// <summary>
		/// An internal .NET constructor to be used for serialization/deserialization of the
		/// exception object.  Application code should not use it directly.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected OurInvoiceNoDoesNotExistException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{ }
	}
}
