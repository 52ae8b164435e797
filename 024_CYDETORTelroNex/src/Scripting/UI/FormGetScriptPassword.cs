using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Scripting.UI
{
    /// <summary>
    /// Asks for the password that lets an upgrade go on although some application scripts or
    /// user reports fail (FormScriptResult). Its designer half and the password it checks are not
    /// in the project, so the layout is plain and no password is accepted: OK says so and keeps
    /// the window open; Cancel closes it, and the upgrade does not go on.
    /// </summary>
    public class FormGetScriptPassword : XtraForm
    {
        private readonly TextBox myPasswordText;

        public FormGetScriptPassword()
        {
            Text = "Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(330, 100);

            Label passwordLabel = new Label();
            passwordLabel.Text = "Password";
            passwordLabel.SetBounds(10, 20, 80, 20);
            myPasswordText = new TextBox();
            myPasswordText.UseSystemPasswordChar = true;
            myPasswordText.SetBounds(100, 18, 220, 20);

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.SetBounds(160, 65, 75, 25);
            okButton.Click += new EventHandler(okButton_Click);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(245, 65, 75, 25);

            Controls.AddRange(new Control[] { passwordLabel, myPasswordText, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            AppMessage.ShowErrorMessage("Incorrect password.");
            myPasswordText.SelectAll();
            myPasswordText.Focus();
        }
    }
}
