using System;
using System.Text;
using System.Text.RegularExpressions;

namespace CYDETOR.TelroNex.Tools
{
	/// <summary>
	/// Brings user scripts (application scripts and report scripts) written for an older version up
	/// to date. Older scripts reached the logged-in book's settings through the process-wide
	/// Application.DBSetting, Application.DecimalSetting, Application.GeneralSetting and
	/// Application.UserAuthentication, with or without the CYDETOR.TelroNex prefix; each is rewritten
	/// to the expression the derived class gives for the script's own context (a report's own book,
	/// or the program's). The using (Imports) lines at the top stay first; a derived class may add
	/// declarations right after them.
	/// </summary>
	public abstract class UpgradeScript
	{
		/// <summary>
		/// Language of the script being fixed. CS and VB are other names of CSharp and VBNet.
		/// </summary>
		public enum ScriptLanguage
		{
			CSharp,
			VBNet,
			CS = CSharp,
			VB = VBNet,
		}

		/// <summary>
		/// Rewrites the old references of the script and, when appendAfterUsings is true, puts what
		/// AppendAfterUsings writes right after the leading using (Imports) lines. VB is matched
		/// without case, as the language reads it. A null script is taken as empty.
		/// </summary>
		protected string FixScript(ScriptLanguage language, string script, bool appendAfterUsings)
		{
			if (script == null)
				script = "";

			RegexOptions options = language == ScriptLanguage.VBNet ? RegexOptions.IgnoreCase : RegexOptions.None;
			script = ReplaceReference(script, "DBSetting", GetDBSetting(), options);
			script = ReplaceReference(script, "DecimalSetting", GetDecimalSetting(), options);
			script = ReplaceReference(script, "GeneralSetting", GetGeneralSetting(), options);
			script = ReplaceReference(script, "UserAuthentication", GetUserAuthentication(), options);

			if (!appendAfterUsings)
				return script;

			string usings;
			string rest;
			SplitUsings(language, script, out usings, out rest);

			StringBuilder sb = new StringBuilder(script.Length + 200);
			sb.Append(usings);
			AppendAfterUsings(sb);
			if (rest.Length > 0)
			{
				if (sb.Length > 0 && sb[sb.Length - 1] != '\n')
					sb.AppendLine();
				sb.Append(rest);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Replaces Application.name (alone or as CYDETOR.TelroNex.Application.name) where it is not
		/// part of a longer name.
		/// </summary>
		private static string ReplaceReference(string script, string name, string replacement, RegexOptions options)
		{
			string pattern = @"(?<![\w.])(CYDETOR\s*\.\s*TelroNex\s*\.\s*)?Application\s*\.\s*" + name + @"(?!\w)";
			return Regex.Replace(script, pattern, replacement.Replace("$", "$$"), options);
		}

		/// <summary>
		/// Splits off the leading lines that are blank, comments or using (C#) / Imports (VB)
		/// directives, up to the last directive; usings is empty when the script starts with none.
		/// Trailing line breaks of the directives stay with rest.
		/// </summary>
		internal static void SplitUsings(ScriptLanguage language, string script, out string usings, out string rest)
		{
			Regex directive = language == ScriptLanguage.VBNet
				? new Regex(@"^\s*Imports\s+[\w.=\s]+$", RegexOptions.IgnoreCase)
				: new Regex(@"^\s*using\s+[\w.=\s]+;\s*$");
			string comment = language == ScriptLanguage.VBNet ? "'" : "//";

			int pos = 0;
			int end = 0;
			while (pos < script.Length)
			{
				int next = script.IndexOf('\n', pos);
				int lineEnd = next < 0 ? script.Length : next;
				string line = script.Substring(pos, lineEnd - pos).TrimEnd('\r');
				string trimmed = line.Trim();
				if (directive.IsMatch(line))
					end = pos + line.Length;
				else if (trimmed.Length > 0 && !trimmed.StartsWith(comment))
					break;
				if (next < 0)
					break;
				pos = next + 1;
			}

			usings = script.Substring(0, end);
			rest = script.Substring(end).TrimStart('\r', '\n');
		}

		/// <summary>
		/// Writes the declarations the fixed script needs after its using lines; nothing by default.
		/// sb holds the using lines so far (empty when there are none).
		/// </summary>
		protected virtual void AppendAfterUsings(StringBuilder sb)
		{
		}

		/// <summary>The expression the script uses for the account book's DBSetting.</summary>
		protected abstract string GetDBSetting();

		/// <summary>The expression the script uses for the book's DecimalSetting.</summary>
		protected abstract string GetDecimalSetting();

		/// <summary>The expression the script uses for the book's GeneralSetting.</summary>
		protected abstract string GetGeneralSetting();

		/// <summary>The expression the script uses for the logged-in UserAuthentication.</summary>
		protected abstract string GetUserAuthentication();
	}
}
