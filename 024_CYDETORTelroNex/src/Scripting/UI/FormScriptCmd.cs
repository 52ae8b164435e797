/*
 * Lets the user browse, edit, compile-check, search and save one database's named scripts through
 * a name list, a language combo and a code box. myScript holds the script on screen, and
 * ShowScript sets it together with the enabled state of the editing controls. Before another name
 * is opened, a new script is started or the window closes, AskSave compares the screen with the
 * script and may save it or keep the user where they are. Code is shown with \r\n line ends but
 * compared and stored with bare \n.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF.UI;

namespace CYDETOR.TelroNex.Scripting.UI
{
	/// <summary>
	/// Management Studio's Scripting window (LaunchAppForm, DBSetting only): the book's user
	/// scripts (ScriptList). Choosing a script shows its language and code; New starts one
	/// (Script.IsValidScriptName), Delete removes one, Check compiles the code as ScriptManager
	/// does (EditScriptFormStringId: error found / no error), Find looks for a text in the code,
	/// Save stores it (Script.Save raises LastUpdate, so ScriptManager recompiles it). Written from
	/// FormStudio's call, the Scripting classes and the string ids in Messages.cs.
	/// </summary>
	public class FormScriptCmd : DevExpress.XtraEditors.XtraForm
	{
		private readonly DBSetting myDBSetting;
		private readonly ScriptList myScriptList;
		/// <summary>
		/// Null when no script is shown; ShowScript then disables the editing controls.
		/// </summary>
		private Script myScript;

		private readonly ListBox lstScripts = new ListBox();
		private readonly ComboBox cbLanguage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly TextBox txtCodes = new TextBox();
		private readonly Button btnDelete = new Button { Text = "Delete" };
		private readonly Button btnCheck = new Button { Text = "Check" };
		private readonly Button btnFind = new Button { Text = "Find" };
		private readonly Button btnSave = new Button { Text = "Save" };

		public FormScriptCmd(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myScriptList = new ScriptList(dbSetting);
			Text = "Scripting";
			Icon = CYDETOR.TelroNex.Application.Icon;
			ClientSize = new System.Drawing.Size(720, 480);

			lstScripts.SetBounds(12, 12, 170, 424);
			Label lblLanguage = new Label { Text = "Language:", AutoSize = true };
			lblLanguage.SetBounds(190, 15, 65, 20);
			cbLanguage.SetBounds(260, 12, 80, 21);
			// The items are the enum names, so SelectedLanguage can parse the selected item back
			// with Enum.Parse.
			cbLanguage.Items.AddRange(Enum.GetNames(typeof(ScriptLanguage)));
			txtCodes.SetBounds(190, 40, 518, 396);
			txtCodes.Multiline = true;
			txtCodes.AcceptsReturn = txtCodes.AcceptsTab = true;
			txtCodes.ScrollBars = ScrollBars.Both;
			txtCodes.WordWrap = false;
			txtCodes.HideSelection = false;
			txtCodes.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f);
			lstScripts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			txtCodes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Button btnNew = new Button { Text = "New" };
			Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
			Button[] left = { btnNew, btnDelete, btnCheck, btnFind };
			for (int i = 0; i < left.Length; i++)
			{
				left[i].SetBounds(12 + i * 81, 446, 75, 24);
				left[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			}
			btnSave.SetBounds(552, 446, 75, 24);
			btnClose.SetBounds(633, 446, 75, 24);
			btnSave.Anchor = btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			// Selection changes made by this form's own code also land here; OpenScript's early
			// return on the current name keeps them from reloading or prompting.
			lstScripts.SelectedIndexChanged += delegate { OpenScript(lstScripts.SelectedItem as string); };
			btnNew.Click += delegate { NewScript(); };
			btnDelete.Click += delegate { DeleteScript(); };
			btnCheck.Click += delegate { Check(); };
			btnFind.Click += delegate { Find(); };
			btnSave.Click += delegate { if (myScript != null) Save(); };
			btnClose.Click += delegate { Close(); };
			// Closing is cancelled when AskSave returns false, so Cancel in the save prompt or a
			// failed save keeps the window open.
			FormClosing += delegate(object sender, FormClosingEventArgs e) { e.Cancel = !AskSave(); };
			CancelButton = btnClose;
			Controls.AddRange(new Control[] { lstScripts, lblLanguage, cbLanguage, txtCodes, btnNew, btnDelete, btnCheck, btnFind, btnSave, btnClose });
			FillNames(null);
		}

		private void FillNames(string select)
		{
			lstScripts.Items.Clear();
			string[] names = myScriptList.GetNames();
			// Ordinal, case-insensitive order, so "alpha", "Beta" and "gamma" list in that order
			// whatever their case.
			Array.Sort(names, StringComparer.OrdinalIgnoreCase);
			lstScripts.Items.AddRange(names);
			// With an empty list no selection event follows, so ShowScript(null) is called
			// directly to clear the editors.
			if (select != null && lstScripts.Items.Contains(select))
				lstScripts.SelectedItem = select;
			else if (lstScripts.Items.Count > 0)
				lstScripts.SelectedIndex = 0;
			else
				ShowScript(null);
		}

		private void OpenScript(string name)
		{
			if (name == null || (myScript != null && myScript.ScriptName == name))
				return;
			if (!AskSave())
			{
				// AskSave returns false only with a script shown, so myScript is not null here;
				// putting the list back raises the event again, which stops at the name check.
				lstScripts.SelectedItem = myScript.ScriptName;
				return;
			}
			ShowScript(myScriptList.GetScript(name));
		}

		private void ShowScript(Script script)
		{
			myScript = script;
			cbLanguage.Enabled = txtCodes.Enabled = btnDelete.Enabled = btnCheck.Enabled = btnFind.Enabled = btnSave.Enabled = script != null;
			cbLanguage.SelectedItem = script == null ? null : script.Language.ToString();
			// Normalises any mix of line ends for the multiline TextBox: "a\r\nb\nc" first becomes
			// "a\nb\nc", then "a\r\nb\r\nc".
			txtCodes.Text = script == null ? "" : script.Codes.Replace("\r\n", "\n").Replace("\n", "\r\n");
		}

		private ScriptLanguage SelectedLanguage
		{
			// Relies on ShowScript having selected the shown script's language; with nothing
			// selected the cast gives null and Enum.Parse throws.
			get { return (ScriptLanguage)Enum.Parse(typeof(ScriptLanguage), (string)cbLanguage.SelectedItem); }
		}

		/// <summary>
		/// The code as typed, with the line ends ScriptManager splits on.
		/// </summary>
		private string Codes
		{
			get { return txtCodes.Text.Replace("\r\n", "\n"); }
		}

		private void NewScript()
		{
			string name = TextPrompt.Ask(this, "New script name", 60);
			// AskSave runs only after a name was given, so cancelling the prompt leaves the
			// current script untouched.
			if (name == null || !AskSave())
				return;
			if (!Script.IsValidScriptName(name))
			{
				AppMessage.ShowErrorMessage(this, "Invalid name: " + name);
				return;
			}
			foreach (string existing in myScriptList.GetNames())
			{
				if (string.Compare(existing, name, true) == 0)
				{
					AppMessage.ShowErrorMessage(this, "Script already exists: " + existing);
					return;
				}
			}
			Script script = myScriptList.NewScript();
			script.ScriptName = name;
			ShowScript(script);
			// Added after ShowScript, so the selection event it raises finds the name already
			// current and returns.
			lstScripts.Items.Add(name);
			lstScripts.SelectedItem = name;
		}

		private void DeleteScript()
		{
			if (myScript == null || !AppMessage.ShowConfirmMessage(this, "Delete script " + myScript.ScriptName + "?"))
				return;
			try
			{
				myScriptList.DeleteScript(myScript.ScriptName);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}
			// Cleared before FillNames so that opening the next name does not ask to save the
			// deleted script.
			myScript = null;
			FillNames(null);
		}

		/// <summary>
		/// Compiles the code on screen as ScriptManager compiles a stored script, without caching
		/// or running it.
		/// </summary>
		private void Check()
		{
			if (ScriptManager.CompileScript(myScript.ScriptName, SelectedLanguage, Codes).Errors.HasErrors)
				AppMessage.ShowErrorMessage(this, Localizer.GetString(EditScriptFormStringId.ShowMessage_ErrorFound));
			else
				AppMessage.ShowMessage(this, Localizer.GetString(EditScriptFormStringId.ShowMessage_NoError));
		}

		/// <summary>
		/// Finds the text from the caret on, case-insensitively, then from the top.
		/// </summary>
		private void Find()
		{
			string text = TextPrompt.Ask(this, "Find", 0);
			if (text == null)
				return;
			// Starts after the current selection, so searching again for the same text moves to
			// the next match; Math.Min keeps the start within the text.
			int start = txtCodes.SelectionStart + txtCodes.SelectionLength;
			int index = txtCodes.Text.IndexOf(text, Math.Min(start, txtCodes.Text.Length), StringComparison.OrdinalIgnoreCase);
			if (index < 0)
				index = txtCodes.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase);
			if (index < 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(EditScriptFormStringId.ShowMessage_SearchTextNotFound));
				return;
			}
			txtCodes.Select(index, text.Length);
			txtCodes.ScrollToCaret();
			txtCodes.Focus();
		}

		/// <summary>
		/// A new script, or one whose code or language was changed on screen, is saved, dropped or
		/// kept on screen as the user answers; false when the user stays.
		/// </summary>
		private bool AskSave()
		{
			// No prompt when nothing is shown, or when a script with LastUpdate above zero matches
			// the screen in code and language; any other shown script prompts.
			if (myScript == null || (myScript.LastUpdate > 0 && myScript.Codes.Replace("\r\n", "\n") == Codes && myScript.Language == SelectedLanguage))
				return true;
			DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
			if (result == DialogResult.Cancel)
				return false;
			// Yes saves and returns Save's result, so a failed save also keeps the user where they
			// are.
			return result == DialogResult.No || Save();
		}

		private bool Save()
		{
			try
			{
				// Only changed properties are written; if Save throws, myScript keeps the new
				// values and false is returned.
				if (myScript.Language != SelectedLanguage)
					myScript.Language = SelectedLanguage;
				if (myScript.Codes.Replace("\r\n", "\n") != Codes)
					myScript.Codes = Codes;
				myScript.Save();
				return true;
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				return false;
			}
		}
	}
}
