/*
 * Thrown when a widget's criteria type has no public parameterless constructor to build default
 * criteria from.
 */
using System;
using System.Runtime.Serialization;

namespace CYDETOR.TelroNex.Widget
{
	/// <summary>
	/// Exception: Unable to find default constructor.
	/// </summary>
	[Serializable()]
	public class CannotFindDefaultConstructorException : Exception
	{
		public CannotFindDefaultConstructorException() : base() { }
		public CannotFindDefaultConstructorException(string message) : base(message) { }
		public CannotFindDefaultConstructorException(string message, Exception innerException) : base(message, innerException) { }
		/// <summary>
		/// Lets the runtime rebuild the exception when it is deserialized.
		/// </summary>
		protected CannotFindDefaultConstructorException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

}
