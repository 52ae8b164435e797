using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.UDF.UI
{
	/// <summary>
	/// Management Studio's Export UDF and Scripting: writes the book's UDF, lists, layouts and
	/// scripts to a solution file (UDFSolution).
	/// </summary>
	public class FormExportUDFCmd : FormUDFSolutionFileCmd
	{
		public FormExportUDFCmd(DBSetting dbSetting)
			: base(dbSetting, "Export UDF and Scripting", "Export", true)
		{
		}

		protected override string GetFilter()
		{
			return Filter(Localizer.GetString(FormExportUDFCmdStringId.UDFScriptingSolutionFiles), Localizer.GetString(FormExportUDFCmdStringId.AllFiles));
		}

		protected override bool Execute(string fileName)
		{
			UDFSolution.Export(myDBSetting).Save(fileName);
			AppMessage.ShowMessage(this, Localizer.GetString(FormExportUDFCmdStringId.UDFScriptingExported));
			return true;
		}
	}
}
