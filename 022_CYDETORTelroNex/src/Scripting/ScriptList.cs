using System;
using System.Data;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting.Data;

namespace CYDETOR.TelroNex.Scripting
{
	/// <summary>
	/// List of script.
	/// </summary>
	public class ScriptList
	{
		private DBSetting myDBSetting;
		
		/// <summary>
		/// Create script list.
		/// </summary>
		public ScriptList(DBSetting dbSetting)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("dbSetting");

			myDBSetting = dbSetting;
		}
		
		/// <summary>
		/// Get User Script related.
		/// </summary>
		public string[] GetNames()
		{
			// Names are returned in whatever order ScriptDA gives them.
			DataTable table = ScriptDA.Create(myDBSetting).GetScriptNames();
			ArrayList names = new ArrayList();
			
			foreach (DataRow row in table.Rows)
			{
				names.Add(row["ScriptName"].ToString());
			}
			
			return (string[])names.ToArray(typeof(string));
		}
		
		/// <summary>
		/// Start a new user script creation.
		/// </summary>
		public Script NewScript()
		{
			// The new script exists only in memory until Save is called.
			return new Script(myDBSetting);
		}
		
		/// <summary>
		/// Get User Script, null if not found.
		/// </summary>
		public Script GetScript(string scriptName)
		{
			if (scriptName == null)
				throw new ArgumentNullException("scriptName");
			
			DataTable table = ScriptDA.Create(myDBSetting).GetUserScript(scriptName);
			// An unknown name yields null rather than an exception.
			if (table.Rows.Count == 0)
				return null;
			// The script wraps the returned row itself, so Save writes through that row's table.
			return new Script(table.Rows[0], myDBSetting);
		}
		
		/// <summary>
		/// Delete User Script.
		/// </summary>
		public bool DeleteScript(string scriptName)
		{
			if (scriptName == null)
				throw new ArgumentNullException("scriptName");
			
			// Returns false when no row was deleted, for example when the name does not exist.
			return ScriptDA.Create(myDBSetting).DeleteUserScript(scriptName) > 0;
		}
	}
}
