/*
 * Builds the edition choice dialog in code, with one radio button for each ApplicationEdition
 * value, in the order Enum.GetValues returns them. Buttons stack 24 pixels apart, and the OK and
 * Cancel row and the window height follow from the count. CheckedChanged keeps the chosen value
 * and a has-choice flag, and OK closes the dialog only when the flag is set.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Lets the user choose the application edition (one radio button an ApplicationEdition,
    /// the current one checked). It only returns the choice in SelectedEdition; the callers apply it
    /// through CurrentApplicationEdition, which keeps its own checks. OK without a choice shows
    /// "Please choose an edition." and keeps the dialog open. Written from its callers (023).
    /// </summary>
    public class FormChooseEdition : DevExpress.XtraEditors.XtraForm
    {
        private ApplicationEdition mySelectedEdition;
        /// <summary>
        /// False only when currentEdition is not a defined value, such as an integer cast to the
        /// enum. No button is then checked until the user clicks one.
        /// </summary>
        private bool myHasSelection;
        private RadioButton[] myButtons;

        public FormChooseEdition(ApplicationEdition currentEdition)
        {
            Text = "Choose Edition";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            Array editions = Enum.GetValues(typeof(ApplicationEdition));
            myButtons = new RadioButton[editions.Length];
            int top = 8;
            for (int i = 0; i < editions.Length; i++)
            {
                ApplicationEdition edition = (ApplicationEdition)editions.GetValue(i);
                RadioButton button = new RadioButton();
                button.Text = edition.ToString();
                button.Tag = edition;
                button.SetBounds(16, top, 200, 22);
                // Checked is set before the handler is attached, so the handler does not run here.
                // The starting value is set directly below instead.
                button.Checked = edition == currentEdition;
                button.CheckedChanged += new EventHandler(Edition_CheckedChanged);
                myButtons[i] = button;
                Controls.Add(button);
                // With three editions the buttons sit at 8, 32 and 56, and top ends at 80. OK and
                // Cancel then sit at 88, and the client height is 122.
                top += 24;
            }
            mySelectedEdition = currentEdition;
            myHasSelection = Enum.IsDefined(typeof(ApplicationEdition), currentEdition);
            Button ok = new Button { Text = "OK" };
            // Cancel closes the dialog through its own DialogResult. OK has none, so ok_Click
            // alone decides whether the dialog closes.
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(64, top + 8, 75, 24);
            cancel.SetBounds(145, top + 8, 75, 24);
            ok.Click += new EventHandler(ok_Click);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(ok);
            Controls.Add(cancel);
            ClientSize = new System.Drawing.Size(232, top + 42);
        }

        public ApplicationEdition SelectedEdition
        {
            get { return mySelectedEdition; }
        }

        private void Edition_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            // Each change also raises the event on the button being unchecked; returning here lets
            // only the newly checked one update the choice.
            if (!button.Checked)
                return;
            // Tag holds the enum value set when the button was built.
            mySelectedEdition = (ApplicationEdition)button.Tag;
            myHasSelection = true;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (!myHasSelection)
            {
                AppMessage.ShowMessage(Localizer.GetString(FormChooseEditionStringId.ChooseAnEdition));
                return;
            }
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
