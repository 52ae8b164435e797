using System;
using System.Runtime.Serialization;

using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions
{
	/// <summary>
	/// Exception to be raised when the ARCN record is not found.
	/// </summary>
	[Serializable]
	public class ARCNRecordNotFoundException : StandardApplicationException
	{
		#region Constructor

		/// <summary>
		/// ARCNRecordNotFoundException's constructor
		/// </summary>
		/// <param name="errmsg">Error message.</param>
		public ARCNRecordNotFoundException(string errmsg) : base(errmsg) { }

		/// <summary>
		/// ARCNRecordNotFoundException's constructor
		/// </summary>
		protected ARCNRecordNotFoundException (SerializationInfo info, StreamingContext ctxt) : base (info, ctxt) {}
		#endregion	
	}
}
