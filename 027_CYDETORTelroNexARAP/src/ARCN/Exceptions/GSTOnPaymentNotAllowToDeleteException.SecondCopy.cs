using System;
using System.Runtime.Serialization;

using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions
{
	/// <summary>
	/// Exception to be raised when the given credit note has related GST on Payment.
	/// </summary>
	[Serializable]
	public class GSTOnPaymentNotAllowToDeleteException : AppException
	{
        #region Constructor

		/// <summary>
		/// GSTOnPaymentNotAllowToDeleteException's constructor
		/// </summary>
		public GSTOnPaymentNotAllowToDeleteException() : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableDeleteCauseGSTOnPayment)) { }

		/// <summary>
		/// GSTOnPaymentNotAllowToDeleteException's constructor
		/// </summary>
		protected GSTOnPaymentNotAllowToDeleteException(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt) {}
		#endregion	
	}
}
