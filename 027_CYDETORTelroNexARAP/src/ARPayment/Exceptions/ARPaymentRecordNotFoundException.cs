/*
 * Signals that an AR payment record could not be found, with a caller-supplied message; the
 * protected constructor rebuilds it during deserialization.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.ARPayment.Exceptions
{
	[Serializable]
	public class ARPaymentRecordNotFoundException : StandardApplicationException
	{
		public ARPaymentRecordNotFoundException(string errmsg) : base(errmsg)
		{
		}

		protected ARPaymentRecordNotFoundException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
	}
}
