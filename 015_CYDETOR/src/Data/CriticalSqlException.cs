using System;
using System.Runtime.Serialization;

namespace CYDETOR.Data
{
	/// <summary>
	/// The database server could not be reached, with the SqlException as InnerException. Callers
	/// that reach another server (a POS sync HQ database, a bank's account book) catch it to warn
	/// and carry on. Written from its callers (parts 014 and 021); DBSetting itself still lets the
	/// SqlException through (callers such as ModuleControl catch that), so code that wants this one
	/// throws it.
	/// </summary>
	[Serializable]
	public class CriticalSqlException : DataAccessException
	{
		public CriticalSqlException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected CriticalSqlException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
