/*
 * Edits and tests the code of one stored script, with the loaded script object and the code box as
 * the state all buttons share. Check compiles the box's text in the script's language through
 * CheckScript, lists the errors it keeps and reports the outcome. Save copies the text into the
 * script, stores it and closes with OK. Close or Escape closes with Cancel and saves nothing.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Scripting.UI
{
    /// <summary>
    /// Edits the code of one user application script (table UserScript): Check compiles the code
    /// as the script manager does (leading using lines become imports, the rest the members of a
    /// class) and says whether errors were found, listing them; Save stores the code; Close
    /// leaves. Its designer half is not in the project, so the layout is plain.
    /// </summary>
    public class FormEditScript : XtraForm
    {
        /// <summary>
        /// Set once in the constructor and never null after it; Check reads its Language and Save
        /// writes its Codes.
        /// </summary>
        private readonly Script myScript;
        private readonly TextBox myCodeText;
        private readonly TextBox myErrorText;

        public FormEditScript(DBSetting dbSetting, string scriptName, string scriptDesc)
        {
            myScript = new ScriptList(dbSetting).GetScript(scriptName);
            // A missing script stops the form from opening at all, so the handlers never meet a
            // null script.
            if (myScript == null)
                throw new ArgumentException("There is no script named " + scriptName + ".", "scriptName");

            Text = scriptDesc + " (" + scriptName + ")";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(760, 540);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myCodeText = new TextBox();
            myCodeText.Multiline = true;
            myCodeText.ScrollBars = ScrollBars.Both;
            myCodeText.WordWrap = false;
            myCodeText.AcceptsTab = true;
            myCodeText.Font = new System.Drawing.Font("Courier New", 9f);
            // Line ends become CRLF, which a multiline text box needs to show breaks: CRLF is
            // first cut to LF so it is not doubled, e.g. "a\nb\r\nc" becomes "a\r\nb\r\nc"; null
            // code shows as empty.
            myCodeText.Text = (myScript.Codes ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            myCodeText.SetBounds(8, 8, 744, 400);
            myCodeText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            myErrorText = new TextBox();
            myErrorText.Multiline = true;
            myErrorText.ReadOnly = true;
            myErrorText.ScrollBars = ScrollBars.Vertical;
            myErrorText.SetBounds(8, 414, 744, 82);
            // Anchored to the bottom, not the top, so it stays below the code box, which takes up
            // any change of height.
            myErrorText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            Button checkButton = NewButton("Check", 514);
            checkButton.Click += new EventHandler(checkButton_Click);
            Button saveButton = NewButton("Save", 594);
            saveButton.Click += new EventHandler(saveButton_Click);
            Button closeButton = NewButton("Close", 674);
            // No handler: the Cancel result closes the modal form, and as CancelButton it answers
            // Escape too.
            closeButton.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { myCodeText, myErrorText, checkButton, saveButton, closeButton });
            CancelButton = closeButton;
        }

        private static Button NewButton(string text, int left)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(left, 504, 75, 27);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            return button;
        }

        /// <summary>The compile errors of the code as the script manager would compile it; empty when none.</summary>
        public static CompilerErrorCollection CheckScript(ScriptLanguage language, string code)
        {
            CompilerErrorCollection errors = new CompilerErrorCollection();
            foreach (CompilerError error in ScriptManager.CompileScript("Temp", language, code ?? "").Errors)
            {
                // Warnings are dropped, so code that compiles with warnings only gives an empty
                // collection.
                if (!error.IsWarning)
                    errors.Add(error);
            }
            return errors;
        }

        private void checkButton_Click(object sender, EventArgs e)
        {
            CompilerErrorCollection errors = CheckScript(myScript.Language, myCodeText.Text);
            List<string> texts = new List<string>();
            foreach (CompilerError error in errors)
                texts.Add(string.Format("({0},{1}) {2}: {3}", error.Line, error.Column, error.ErrorNumber, error.ErrorText));
            // An empty list joins to an empty string, so a clean check clears the errors of an
            // earlier one.
            myErrorText.Text = string.Join(Environment.NewLine, texts.ToArray());
            if (errors.Count > 0)
                AppMessage.ShowErrorMessage(Localizer.GetString(EditScriptFormStringId.ShowMessage_ErrorFound));
            else
                AppMessage.ShowMessage(Localizer.GetString(EditScriptFormStringId.ShowMessage_NoError));
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            myScript.Codes = myCodeText.Text;
            myScript.Save();
            // Setting the result closes the modal dialog; the text is saved with the CRLF ends the
            // box holds.
            DialogResult = DialogResult.OK;
        }
    }
}
