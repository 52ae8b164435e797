using System;

namespace CYDETOR.Localization
{
	/// <summary>
	/// SqlManagement String
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("CYDETOR.Util.ResXToEnum", "1.4.0.0")]
	public enum CYDETORStringId
	{
		/// <summary>
		/// Miscellaneous string that Data Package uses
		/// </summary>
		/// <remarks>
		/// Beginning 0x0000
		/// </remarks>
		Misc_Begin = 0x0000,
		//////////////////////////////////////////////////////////////////////////
		// DDLFactory
		//////////////////////////////////////////////////////////////////////////
		/// <summary>DDLFactory : The DDL file you specified is invalid. Try again after specifing valid DDL file.</summary>
		InvalidDDLFile,
		/// <summary>DDLFactory : '{0}' is invalid DDL statement or not supported.\n{1}.</summary>
		InvalidDDLStatement,

		/// <summary>
		/// Error strings
		/// </summary>
		/// <remarks>
		/// Beginning 0x1000
		/// </remarks>
		Error_Begin = 0x0FFF,

		/// <summary>
		/// Debug string
		/// </summary>
		/// <remarks>
		/// Beginning 0x2000
		/// </remarks>
		Debug_Begin = 0x1FFF,
	}
}
