using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.Data
{
	/// <summary>
	/// DDL file is invalid
	/// </summary>
	[Serializable]
	public class InvalidDDLFileException : AppException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public InvalidDDLFileException()
			: base(Localizer.GetString(CYDETORStringId.InvalidDDLFile)) { }

		/// <summary>
		/// Serialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected InvalidDDLFileException(SerializationInfo info, StreamingContext context)
			: base(info, context) { }
	}
}
