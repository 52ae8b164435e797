using System;
using System.Runtime.Serialization;
using CYDETOR.Application;

namespace CYDETOR.Data
{
	/// <summary>
	/// A database operation failed. DataError.HandleSqlException gives this for SQL Server errors
	/// that are not key violations; code also throws it for concurrency conflicts. It is an
	/// AppException, so its message is shown to the user as it is.
	/// </summary>
	[Serializable]
	public class DataAccessException : AppException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DataAccessException()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Message shown to the user</param>
		public DataAccessException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Message shown to the user</param>
		/// <param name="innerException">The exception that caused this one</param>
		public DataAccessException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		protected DataAccessException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
