using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting.Data;

namespace CYDETOR.TelroNex.Scripting
{
	/// <summary>
	/// User Script.
	/// </summary>
	public class Script
	{
		private DataRow myRow;
		private DBSetting myDBSetting;
		
		/// <summary>
		/// Script name - unique, max length 60, sting format: [A-Za-z][A-Za-z0-9]*
		/// </summary>
		public string ScriptName
		{
			get { return myRow["ScriptName"].ToString(); }
			set
			{
				if (!IsValidScriptName(value))
					throw new ArgumentException("Invalid name: " + value);
				myRow["ScriptName"] = value;
			}
		}
		
		/// <summary>
		/// Script language - CS or VB.
		/// </summary>
		public ScriptLanguage Language
		{
			// Throws if the stored text is not an exact ScriptLanguage name; Enum.Parse is
			// case-sensitive here.
			get { return (ScriptLanguage)Enum.Parse(typeof(ScriptLanguage), myRow["Language"].ToString()); }
			set { myRow["Language"] = value.ToString(); }
		}
		
		/// <summary>
		/// Script codes.
		/// </summary>
		public string Codes
		{
			get { return myRow["Script"].ToString(); }
			set 
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myRow["Script"] = value; 
			}
		}
		
		/// <summary>
		/// Version number that increased every time the script is saved. 
		/// </summary>
		public int LastUpdate
		{
			// The cast needs a non-null int; DBNull would throw InvalidCastException.
			get { return (int)myRow["LastUpdate"]; }
		}
		
		internal Script(DBSetting dbSetting)
		{
			DataTable table = new DataTable();
			// The 60-character limit matches the one enforced by IsValidScriptName.
			table.Columns.Add("ScriptName", typeof(string)).MaxLength = 60;
			table.Columns.Add("Language", typeof(string)).MaxLength = 5;
			table.Columns.Add("Script", typeof(string));
			table.Columns.Add("LastUpdate", typeof(int));
			
			DataRow row = table.NewRow();
			row["ScriptName"] = "Script1";
			row["Language"] = ScriptLanguage.CS.ToString();
			row["LastUpdate"] = 0;
			table.Rows.Add(row);
			
			myRow = row;
			myDBSetting = dbSetting;
		}
		
		internal Script(DataRow row, DBSetting dbSetting)
		{
			myRow = row;
			myDBSetting = dbSetting;
		}
		
		/// <summary>
		/// Test whether the string is a valid script name.
		/// </summary>
		public static bool IsValidScriptName(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			
			// A valid name has 1 to 60 characters, starts with a letter and contains only ASCII
			// letters and digits. For example, "Cost2" passes, while "2Cost", "Cost_2" and names
			// with non-ASCII letters fail.
			if (name.Length > 0  &&  name.Length <= 60  &&  char.IsLetter(name[0]))
			{
				//Check all char are character "A-Za-z0-9"
				for (int i = 0; i < name.Length; i++)
				{
					char c = name[i];
					if ((c >= '0'  &&  c <= '9')  ||
						(c >= 'A'  &&  c <= 'Z')  ||
						(c >= 'a'  &&  c <= 'z'))
						;
					else
						return false;
				}
				return true;
			}
			else
				return false;
		}
		
		/// <summary>
		/// Save this script.
		/// </summary>
		public void Save()
		{
			// An unchanged row is skipped, so LastUpdate only grows when something changed. A new
			// script's row is Added, so it is always saved.
			if (myRow.RowState == DataRowState.Unchanged)
				return;

			// The version is bumped before saving so the stored row carries it, for example 3
			// becomes 4.
			myRow["LastUpdate"] = (int)myRow["LastUpdate"] + 1;
			ScriptDA.Create(myDBSetting).SaveUserScript(myRow.Table);
			// Marks the row Unchanged, so calling Save again without edits does nothing.
			myRow.AcceptChanges();
		}
	}
}
