/*
 * Thrown when tax transactions cannot be updated, with a localized message looked up at
 * construction; the protected constructor restores it during deserialization.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARPayment.Exceptions
{
	[Serializable]
    public class UnableToUpdateTaxTransException: AppException
	{
		public UnableToUpdateTaxTransException() : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans))
		{
		}

		protected UnableToUpdateTaxTransException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
	}
}
