/*
 * Rewrites a report's script so that a typed __report field is declared and set before printing,
 * then passes it to the inherited script upgrade. FixReportScript strips any existing declaration
 * and assignment, puts the assignment at the start of the registered BeforePrint handler or
 * appends a new one, and calls FixScript.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace CYDETOR.TelroNex.Tools
{
	public class UpgradeReportScript : UpgradeScript
	{
		/// <summary>
		/// Set by FixReportScript and read by Add__report during the replacement.
		/// </summary>
		private bool alreadyHas__report;

		public string FixReportScript(CYDETOR.TelroNex.Report.BaseReport report)
		{
			if (report.ScriptLanguage == DevExpress.XtraReports.ScriptLanguage.JScript)
				throw new InvalidOperationException("The report script language of JScript is not supported.");

			string script;

			script = report.ScriptsSource;

			// Checked before the next line removes the declaration, which would erase the
			// evidence.
			alreadyHas__report = Regex.IsMatch(script, @"\s*private\s+CYDETOR.TelroNex.Report.BaseReport\s+__report;");
			script = Regex.Replace(script, @"\s*private\s+CYDETOR.TelroNex.Report.BaseReport\s+__report;", "");
			script = Regex.Replace(script, @"\s*__report\s*=\s*Report\s+as\s+CYDETOR.TelroNex.Report.BaseReport;", "");

			bool foundBeforePrint = false;
			if ((report.Scripts.OnBeforePrint != null) && (report.Scripts.OnBeforePrint.Length > 0))
			{
				// Matches the handler header up to its opening brace, so the assignment becomes
				// its first statement.
				Regex beforePrintRegex = new Regex(@"private\s+void\s+" + report.Scripts.OnBeforePrint + @"\s*\(\s*object\s+sender\s*,\s*System\.Drawing\.Printing\.PrintEventArgs\s+e\s*\)\s*{");
				if (beforePrintRegex.IsMatch(script))
				{
					script = beforePrintRegex.Replace(script, new MatchEvaluator(Add__report));
					foundBeforePrint = true;
				}
			}

			// With no handler name or no matching method, a new Report_BeforePrint is appended and
			// registered.
			if (!foundBeforePrint)
			{
				StringBuilder addScript = new StringBuilder(200);

				if (script.Length > 0)
					addScript.AppendLine();
				addScript.AppendLine(@"private void Report_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)");
				addScript.AppendLine(@"{");
				addScript.AppendLine(@"    __report = Report as CYDETOR.TelroNex.Report.BaseReport;");
				addScript.AppendLine(@"}");

				script += addScript.ToString();

				report.Scripts.OnBeforePrint = "Report_BeforePrint";
			}

			ScriptLanguage sl = ScriptLanguage.CS;
			if (report.ScriptLanguage == DevExpress.XtraReports.ScriptLanguage.VisualBasic)
				sl = ScriptLanguage.VB;

			return base.FixScript(sl, script, true);
		}

		private string Add__report(Match m)
		{
			StringBuilder sb = new StringBuilder(m.Length + 100);

			sb.Append(m.ToString());
			sb.AppendLine();
			sb.Append("    __report = Report as CYDETOR.TelroNex.Report.BaseReport;");
			// The line break is added only when the script had no declaration of its own.
			if (!alreadyHas__report)
				sb.AppendLine();

			return sb.ToString();
		}

		/// <summary>
		/// Restores the declaration FixReportScript stripped, after a blank line when sb already
		/// has text.
		/// </summary>
		protected override void AppendAfterUsings(StringBuilder sb)
		{
			if (sb.Length > 0)
				sb.AppendLine();

			sb.AppendLine("private CYDETOR.TelroNex.Report.BaseReport __report;");
		}

		/// <summary>
		/// Settings are returned as expressions read through __report.
		/// </summary>
		protected override string GetDBSetting()
		{
			return "__report.DBSetting";
		}

		protected override string GetDecimalSetting()
		{
			return "__report.DecimalSetting";
		}

		protected override string GetGeneralSetting()
		{
			return "__report.GeneralSetting";
		}

		protected override string GetUserAuthentication()
		{
			return "__report.UserAuthentication";
		}
	}
}
