/*
 * Thrown when a payment cannot be deleted because of GST on it; the localized message is fixed at
 * construction, and the protected constructor supports deserialization.
 */
using System;
using CYDETOR.Localization;
using System.Runtime.Serialization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.ARPayment.Exceptions
{
	[Serializable]
	public class GSTOnPaymentNotAllowToDeleteException : AppException
	{
		public GSTOnPaymentNotAllowToDeleteException() : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableDeleteCauseGSTOnPayment))
		{
		}

		protected GSTOnPaymentNotAllowToDeleteException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
	}
}
