using System;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions
{
	/// <summary>
	/// The exception is throw if the AR Invoice with GST On Payment (GST_TransferToNext = 'T')
	/// is to be deleted. 
	/// It is a standard TelroNex exception and should be catch by the caller
	/// and use for the message display.
	/// </summary>
	[Serializable]
	public class GSTOnPaymentNotAllowToDeleteException : AppException
	{
		/// <summary>
		/// Creates an instance of exception throw when AR invoice with GST on payment 
		/// (GST_TransferToNext = 'T' and PaymentMethodChargeGST is checked)
		/// is to be deleted.  It is a standard TelroNex exception and should be catch by the caller
		/// and use for the message display.
		/// </summary>
		public GSTOnPaymentNotAllowToDeleteException() :
			base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableDeleteCauseGSTOnPayment)) 
		{
		}

		/// <summary>
		/// An internal .NET constructor to be used for serialization/deserialization of the
		/// exception object.  Application code should not use it directly.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected GSTOnPaymentNotAllowToDeleteException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{ }
	}
}
