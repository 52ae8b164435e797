/*
 * Defines a serializable AppException whose public constructor takes no arguments and uses the
 * Localizer text for one fixed string id.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARDN.Exceptions
{
	[Serializable]
	public class OurInvoiceNoCannotBeEmptyException : AppException
	{
        public OurInvoiceNoCannotBeEmptyException() : base(Localizer.GetString(ARAPStringId.ErrorMessage_OurIVNoCannotBeEmpty)) { }
		/// <summary>
		/// Used when the exception is deserialized.
		/// </summary>
		protected OurInvoiceNoCannotBeEmptyException(SerializationInfo info, StreamingContext ctxt):base(info, ctxt){}
	}
}
