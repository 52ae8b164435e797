/*
 * Builds the dialog that tells the user their session has ended and asks how to go on. It shows
 * the given message and two localized buttons, and always closes with a result of either Yes (log
 * in again) or No (exit). The caller reads that result after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// The IDs of the form's three texts, which are read through Localizer.GetString. The ampersand
    /// in each DefaultString marks the mnemonic key, so Alt+L means Log In Again and Alt+X means
    /// Exit.
    /// </summary>
    [LocalizableString]
    public enum FormLogoutMessageStringId
    {
        [DefaultString("Session Expired")]
        Caption,
        [DefaultString("&Log In Again")]
        LogInAgain,
        [DefaultString("E&xit")]
        Exit
    }

    /// <summary>
    /// Shown by NetworkController when the licence server has dropped this session: the reason,
    /// and a choice between logging in again (DialogResult.Yes) and leaving the program
    /// (DialogResult.No, also when the dialog is closed).
    /// </summary>
    public class FormLogoutMessage : Form
    {
        private Label myLabelMessage;
        private Button myButtonLogin;
        private Button myButtonExit;

        public FormLogoutMessage(string message)
        {
            myLabelMessage = new Label();
            myButtonLogin = new Button();
            myButtonExit = new Button();
            // Layout is held back while the controls are set up. ResumeLayout(false) at the end
            // releases it without forcing an immediate layout pass.
            SuspendLayout();

            myLabelMessage.Location = new Point(12, 12);
            myLabelMessage.Size = new Size(376, 80);
            myLabelMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            // A null message shows as an empty label instead of failing.
            myLabelMessage.Text = message ?? "";
            myLabelMessage.Name = "labelMessage";

            myButtonLogin.Text = Localizer.GetString(FormLogoutMessageStringId.LogInAgain);
            // When the form is shown modally, clicking this button sets the form's DialogResult to
            // Yes and closes it. The exit button does the same with No.
            myButtonLogin.DialogResult = DialogResult.Yes;
            myButtonLogin.Location = new Point(182, 100);
            myButtonLogin.Size = new Size(110, 25);
            myButtonLogin.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            myButtonLogin.Name = "buttonLogin";

            myButtonExit.Text = Localizer.GetString(FormLogoutMessageStringId.Exit);
            myButtonExit.DialogResult = DialogResult.No;
            myButtonExit.Location = new Point(298, 100);
            myButtonExit.Size = new Size(90, 25);
            myButtonExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            myButtonExit.Name = "buttonExit";

            // Enter presses Log In Again and Esc presses Exit, so the keyboard alone gives one of
            // the two results.
            AcceptButton = myButtonLogin;
            CancelButton = myButtonExit;
            ClientSize = new Size(400, 137);
            Controls.Add(myLabelMessage);
            Controls.Add(myButtonLogin);
            Controls.Add(myButtonExit);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // TopMost keeps the notice above the program's other windows.
            TopMost = true;
            Text = Localizer.GetString(FormLogoutMessageStringId.Caption);
            Name = "FormLogoutMessage";
            ResumeLayout(false);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the window any other way counts as Exit.
            if (DialogResult != DialogResult.Yes)
                DialogResult = DialogResult.No;
            // The base call comes after the result is fixed, so FormClosing handlers see only Yes
            // or No.
            base.OnFormClosing(e);
        }
    }
}
