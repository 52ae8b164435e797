using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.Data
{
	/// <summary>
	/// DDL '{0}' is invalid <br/> Message : {1}
	/// </summary>
	/// <remarks>{0} : statement, {1} : error message</remarks>
	[Serializable]
	public class InvalidDDLStatementException : AppException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="DDL">DDL statement</param>
		/// <param name="errormsg">error message</param>
		public InvalidDDLStatementException(string DDL, string errormsg)
			: base(Localizer.GetString(CYDETORStringId.InvalidDDLStatement, DDL, errormsg)) { }

		/// <summary>
		/// Serialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected InvalidDDLStatementException(SerializationInfo info, StreamingContext context)
			: base(info, context) { }
	}
}
