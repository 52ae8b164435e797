/*
 * Defines an AppException subtype with the usual constructors. The protected constructor taking
 * SerializationInfo and StreamingContext, together with the Serializable attribute, is what lets
 * instances be deserialized.
 */
using System;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Scripting
{
	/// <summary>
	/// Exception for Script Executor.
	/// </summary>
	[Serializable]
	public class ScriptException : AppException
	{
		public ScriptException()
		{
		}

		public ScriptException(string message)
			: base(message)
		{
		}

		public ScriptException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected ScriptException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
