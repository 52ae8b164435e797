/*
 * Defines the exception types raised by AR invoice handling. Three of them carry a fixed localized
 * message, and ARInvoiceRecordNotFoundException takes the caller's text. DeleteARInvoiceException
 * instead gathers one exception per document key and builds its message when Message is read.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Text;

using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions
{
	[Serializable]
	public class ARInvoiceRecordNotFoundException : StandardApplicationException
	{
		public ARInvoiceRecordNotFoundException(string errmsg)
			: base(errmsg)
		{
		}

		/// <summary>
		/// Deserialization constructor, used when a serialized instance is rebuilt.
		/// </summary>
		protected ARInvoiceRecordNotFoundException(SerializationInfo info,StreamingContext ctxt)
			: base(info,ctxt)
		{
		}
	}	
	
	public class DeleteARInvoiceException : ApplicationException
	{
		private Hashtable err = new Hashtable();

		public DeleteARInvoiceException()
			: base()
		{
		}

        /// <summary>
        /// Returns the live table, so callers can add entries directly; each key must be a boxed
        /// long, or the loop in Message throws.
        /// </summary>
        public Hashtable Error
		{
			get { return err; }			
        }

        /// <summary>
        /// A repeated docKey replaces the earlier exception, so each document keeps only its latest
        /// error.
        /// </summary>
        public void SetError(long docKey, Exception ex)
		{
			if (err.ContainsKey(docKey))
				err[docKey] = ex;
			else
				err.Add(docKey, ex);
		}

		/// <summary>
		/// Starts with the localized header and appends one numbered entry per stored error,
		/// counting from 1. Hashtable keys come in no fixed order, so the numbering can differ from
		/// insertion order. With no errors, only the header is returned.
		/// </summary>
		public override string Message
		{
			get 
			{
				StringBuilder str = new StringBuilder();

                str.Append(Localizer.GetString(ARInvoiceString.TheFollowingErrorAreFound));
				
				int count = 0;
				foreach(long docKey in err.Keys)
				{
					Exception _err = ((Exception)err[docKey]);

					str.Append(Localizer.GetString(ARInvoiceString.DocKeyException, ++count, docKey, _err.Message));

				}
				
				return str.ToString();
			}
		}
	}
	
	[Serializable]
	public class ARInvoiceKnockOffOverFlowException : StandardApplicationException
	{

		public ARInvoiceKnockOffOverFlowException()
            : base(Localizer.GetString(ARInvoiceString.KOAmtLargerThanNetAmtInDtl))
		{
		}

		protected ARInvoiceKnockOffOverFlowException(SerializationInfo info,StreamingContext ctxt)
			: base(info,ctxt)
		{
		}
	}	

	[Serializable]
	public class CancelARInvoiceWithPaymentException : StandardApplicationException
	{

		public CancelARInvoiceWithPaymentException()
			: base(Localizer.GetString(ARInvoiceString.UnableCancelIVHasPayment))
		{
		}

		protected CancelARInvoiceWithPaymentException(SerializationInfo info,StreamingContext ctxt)
			: base(info,ctxt)
		{
		}
	}

    [Serializable]
    public class UnableToUpdateTaxTransException : CYDETOR.Application.AppException
    {
        public UnableToUpdateTaxTransException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {
        }

        protected UnableToUpdateTaxTransException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
