/*
 * Two serializable exceptions: one carries a caller-supplied message, and the other always takes
 * its message from the localizer.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.APRefund.Exceptions
{
    [Serializable]
	public class APRefundRecordNotFoundException : StandardApplicationException
	{
		public APRefundRecordNotFoundException(string errmsg) : base(errmsg){}

		/// <summary>
		/// Used by serialization to rebuild the exception from stored data.
		/// </summary>
		protected APRefundRecordNotFoundException(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt){}
	}
}

namespace CYDETOR.TelroNex.ARAP.APRefund.Exceptions
{
    [Serializable]
    public class UnableToUpdateTaxTransException : AppException
    {
        /// <summary>
        /// The message is looked up through the localizer each time one is constructed.
        /// </summary>
        public UnableToUpdateTaxTransException()
            :
            base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {
        }

        /// <summary>
        /// Same deserialization path as the record-not-found exception.
        /// </summary>
        protected UnableToUpdateTaxTransException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }
}
