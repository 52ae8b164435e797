using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
	#region Documentation
	/// <summary>
	/// Represents the error that occur when duplicate <i>Your PO No.</i> exist in the <i>Sales system</i>.
	/// </summary>
	[Serializable]
	public class DuplicateYourPONoException : CYDETOR.Application.AppException
	{
		/// <summary>
		/// Initializes the <b>DuplicateYourPONoException</b> class, with the specified parameters.
		/// </summary>
		/// <param name="yourPONo">The Your PO No. that has been duplicated.</param>
		/// <param name="docNo">The document that has caused the duplication.</param>
		public DuplicateYourPONoException(string yourPONo, string docNo)
			: base(Localizer.GetString(CommonStringId.ExceptionDuplicateYourPONo, yourPONo, docNo))
		{ }

		/// <summary>
		/// Initializes the <b>DuplicateYourPONoException</b> class, with the specified serialization information
		/// and the streaming context.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="ctxt">The contextual information about the source or destination.</param>
		protected DuplicateYourPONoException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{ }
	}
	#endregion//DuplicateYourPONoException

	#region Documentation
	/// <summary>
	/// Represents the error that occur when <i>Our Invoice No.</i> does not exist in the <i>Sales system</i>.
	/// </summary>
	[Serializable]
	public class OurInvoiceNoDoesNotExistException : CYDETOR.Application.AppException
	{
		/// <summary>
		/// Initializes the <b>OurInvoiceNoDoesNotExistException</b> class, with the specified parameters.
		/// </summary>
		/// <param name="ourInvoiceNo">The <i>Our Invoice No.</i> that does not exist.</param>
		public OurInvoiceNoDoesNotExistException(string ourInvoiceNo)
			: base(Localizer.GetString(CommonStringId.ExceptionOurInvoiceNoDoesNotExist, ourInvoiceNo))
		{ }

		/// <summary>
		/// Initializes the <b>OurInvoiceNoDoesNotExistException</b> class, with the specified serialization information
		/// and the streaming context.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="ctxt">The contextual information about the source or destination.</param>
		protected OurInvoiceNoDoesNotExistException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{ }
	}
	#endregion//OurInvoiceNoDoesNotExistException

	#region Documentation
	/// <summary>
	/// Represents the error that <i>Our Invoice No.</i> contains empty value when a sales invoice is posted.
	/// </summary>
	[Serializable]
	public class OurInvoiceNoCannotBeEmptyException : CYDETOR.Application.AppException
	{
		/// <summary>
		/// Initializes the <b>OurInvoiceNoCannotBeEmptyException</b> class.
		/// </summary>
		public OurInvoiceNoCannotBeEmptyException()
			: base(Localizer.GetString(CommonStringId.ExceptionOurInvoiceNoCannotBeEmpty))
		{ }

		/// <summary>
		/// Initializes the <b>OurInvoiceNoCannotBeEmptyException</b> class, with the specified serialization information
		/// and the streaming context.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="ctxt">The contextual information about the source or destination.</param>
		protected OurInvoiceNoCannotBeEmptyException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{ }
	}
	#endregion//OurInvoiceNoCannotBeEmptyException
}
