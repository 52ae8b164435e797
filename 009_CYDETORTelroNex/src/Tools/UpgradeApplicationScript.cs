using System;

namespace CYDETOR.TelroNex.Tools
{
	/// <summary>
	/// Fixes an application script (UserScript) of an older version. An application script is not
	/// bound to a report or document, so its settings come from the book the program is logged in
	/// to: CYDETOR.TelroNex.Application.DBSetting, fully qualified so that a script importing
	/// System.Windows.Forms does not read it as that namespace's Application.
	/// </summary>
	public class UpgradeApplicationScript : UpgradeScript
	{
		private const string ApplicationDBSetting = "CYDETOR.TelroNex.Application.DBSetting";

		/// <summary>
		/// Returns the fixed codes of the script; nothing is declared after its using lines.
		/// </summary>
		public string FixApplicationScript(ScriptLanguage language, string codes)
		{
			return FixScript(language, codes, false);
		}

		protected override string GetDBSetting()
		{
			return ApplicationDBSetting;
		}

		protected override string GetDecimalSetting()
		{
			return "CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(" + ApplicationDBSetting + ")";
		}

		protected override string GetGeneralSetting()
		{
			return "CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(" + ApplicationDBSetting + ")";
		}

		protected override string GetUserAuthentication()
		{
			return "CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(" + ApplicationDBSetting + ")";
		}
	}
}
