using System;
using System.Runtime.Serialization;

using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions
{
	/// <summary>
	/// Exception to be raised when the Our Document No does not exist.
	/// </summary>
	[Serializable]
	public class OurInvoiceNoDoesNotExistException: AppException
	{
		#region Constructor

		/// <summary>
		/// OurInvoiceNoDoesNotExistException's constructor
		/// </summary>
		/// <param name="ourInvoiceNo">Our Document No does not exist.</param>
		public OurInvoiceNoDoesNotExistException(string ourInvoiceNo) : base(Localizer.GetString(ARAPStringId.ErrorMessage_OurIVNoDoesNotExist, ourInvoiceNo)) { }

		/// <summary>
		/// OurInvoiceNoDoesNotExistException's constructor
		/// </summary>
		protected OurInvoiceNoDoesNotExistException(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt) {}
		#endregion	

	}
}
