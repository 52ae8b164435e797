using System;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions {
	/// <summary>
	/// The exception is throw if the AR Invoice with SST On Payment (SST_TransferToNext = 'T')
	/// is to be deleted. 
	/// It is a standard TelroNex exception and should be catch by the caller
	/// and use for the message display.
	/// </summary>
	[Serializable]
	public class SSTOnPaymentNotAllowToDeleteException : AppException {
		/// <summary>
		/// Creates an instance of exception throw when AR invoice with SST on payment 
		/// (SST_TransferToNext = 'T' and PaymentMethodChargeGST is checked)
		/// is to be deleted.  It is a standard TelroNex exception and should be catch by the caller
		/// and use for the message display.
		/// </summary>
		public SSTOnPaymentNotAllowToDeleteException() :
			base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableDeleteCauseSSTOnPayment)) {
		}

		/// <summary>
		/// An internal .NET constructor to be used for serialization/deserialization of the
		/// exception object.  Application code should not use it directly.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected SSTOnPaymentNotAllowToDeleteException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)	: base(info, ctxt) {
		}
	}
}
