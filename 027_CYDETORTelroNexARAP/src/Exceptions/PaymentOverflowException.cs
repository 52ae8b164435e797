/*
 * Serializable exception whose fixed, unlocalized message says a payment amount exceeds the
 * outstanding amount for a given document. The document number is also kept in DocNo.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.Exceptions
{
	[Serializable()]
	public class PaymentOverflowException : StandardApplicationException
	{
		private string myDocNo;
		
		public string DocNo
		{
			get
			{
				return myDocNo;
			}
		}

		/// <summary>
		/// For a docNo of X, the message reads "PaymentAmt &gt; Outstanding in X".
		/// </summary>
		public PaymentOverflowException(string docNo)
			: base("PaymentAmt > Outstanding" + " in " + docNo)
		{
			this.myDocNo = docNo;
		}

		protected PaymentOverflowException(
			SerializationInfo info, 
			StreamingContext ctxt)
			: base(info, ctxt)
		{
		}
	}

}
