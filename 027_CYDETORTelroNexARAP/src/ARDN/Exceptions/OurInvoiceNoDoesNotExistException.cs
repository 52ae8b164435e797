/*
 * Defines a serializable AppException whose message comes from Localizer for one string id
 * combined with the invoice number the caller passes.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARDN.Exceptions
{
	[Serializable]
	public class OurInvoiceNoDoesNotExistException : AppException
	{
        /// <summary>
        /// The invoice number is handed to Localizer.GetString as an extra argument alongside the
        /// string id.
        /// </summary>
        public OurInvoiceNoDoesNotExistException(string ourInvoiceNo) : base(Localizer.GetString(ARAPStringId.ErrorMessage_OurIVNoDoesNotExist, ourInvoiceNo)) { }
		protected OurInvoiceNoDoesNotExistException(SerializationInfo info, StreamingContext ctxt):base(info, ctxt){}
	}
}
