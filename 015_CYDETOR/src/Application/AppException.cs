using System;
using System.Runtime.Serialization;

namespace CYDETOR.Application
{
	/// <summary>
	/// Base of the exceptions whose message is meant for the user. The standard exception handler
	/// shows such a message as it is, without the technical details, so pass text that is already
	/// localized.
	/// </summary>
	[Serializable]
	public class AppException : Exception
	{
		/// <summary>
		/// Constructor with the default message of Exception.
		/// </summary>
		public AppException()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Message shown to the user</param>
		public AppException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Message shown to the user</param>
		/// <param name="innerException">The exception that caused this one</param>
		public AppException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization constructor; without it, deserializing the exception or a subclass fails.
		/// </summary>
		protected AppException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
