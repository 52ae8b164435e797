/*
 * Declares the localizable message ids of the list edit, UDF export and UDF import forms; each
 * enum numbers its ids explicitly from 0.
 */
namespace CYDETOR.TelroNex.UDF.UI {
	using System.Collections.Generic;
	using CYDETOR.Localization;

	#region FormListEditStringId
	[LocalizableString]
	internal enum FormListEditStringId
	{
		[DefaultString("List name already exist.")]
		ListNameAlreadyExist = 0
	}
	#endregion

	#region FormExportUDFCmdStringId
	[LocalizableString]
	internal enum FormExportUDFCmdStringId
	{
		/// <summary>
		/// The export and import ids share the same captions at 0 and 1 but are separate types, so
		/// one cannot be passed where the other is expected.
		/// </summary>
		[DefaultString("UDF and Scripting Solution Files")]
		UDFScriptingSolutionFiles = 0, 
		[DefaultString("All Files")]
		AllFiles = 1, 
		[DefaultString("UDF and script exported to file.")]
		UDFScriptingExported = 2
	}
	#endregion
		
	#region FormImportUDFCmdStringId
	[LocalizableString]
	internal enum FormImportUDFCmdStringId
	{
		[DefaultString("UDF and Scripting Solution Files")]
		UDFScriptingSolutionFiles = 0, 
		[DefaultString("All Files")]
		AllFiles = 1, 
		[DefaultString("UDF and script imported successfully.")]
		UDFScriptingImported = 2, 
		/// <summary>
		/// This prompt asks the user to confirm a replacing import; its text warns that existing
		/// UDF and script are replaced.
		/// </summary>
		[DefaultString("Importing UDF and script will replace the existing UDF and script, do you want to continue?")]
		ReplaceExistingUDFAndScript = 3
	}
	#endregion
}
