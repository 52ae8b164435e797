using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.UDF.UI
{
	/// <summary>
	/// Management Studio's Import UDF and Scripting: after the user agrees that the import
	/// replaces the existing UDF and script, the book's UDF, lists, layouts and scripts become the
	/// solution file's (UDFSolution.Import).
	/// </summary>
	public class FormImportUDFCmd : FormUDFSolutionFileCmd
	{
		public FormImportUDFCmd(DBSetting dbSetting)
			: base(dbSetting, "Import UDF and Scripting", "Import", false)
		{
		}

		protected override string GetFilter()
		{
			return Filter(Localizer.GetString(FormImportUDFCmdStringId.UDFScriptingSolutionFiles), Localizer.GetString(FormImportUDFCmdStringId.AllFiles));
		}

		protected override bool Execute(string fileName)
		{
			// The file is read before asking, so a file that is not a solution is refused first.
			UDFSolution solution = UDFSolution.Load(fileName);
			if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormImportUDFCmdStringId.ReplaceExistingUDFAndScript)))
				return false;
			solution.Import(myDBSetting);
			AppMessage.ShowMessage(this, Localizer.GetString(FormImportUDFCmdStringId.UDFScriptingImported));
			return true;
		}
	}
}
