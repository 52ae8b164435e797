using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions
{
	/// <summary>
	/// The exception is throw if the CN record is not found in the database.
	/// It is a standard TelroNex exception and should be catch by the caller
	/// and use for the message display.
	/// </summary>
	[Serializable]
	public class ARCNRecordNotFoundException : StandardApplicationException
	{
		/// <summary>
		/// Creates an instance of exception throw when ARCN record is not found in the database.  
		/// It is a standard TelroNex exception and should be catch by the caller
		/// and use for the message display.
		/// </summary>
		/// <param name="errmsg">The error message to be show</param>
		public ARCNRecordNotFoundException(string errmsg): base(errmsg) 
		{
		}

		/// <summary>
		/// An internal .NET constructor to be used for serialization/deserialization of the
		/// exception object.  Application code should not use it directly.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected ARCNRecordNotFoundException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{ }
	}
}
