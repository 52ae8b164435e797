using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// Shown when the program starts with no account book: the user picks what to do first
    /// (create, attach, restore an account book or install the sample one). DMFHelper reads
    /// StartAction after OK and runs that action. Written from its callers (023 DMFHelper).
    /// </summary>
    public class FormFirstTimeStart : DevExpress.XtraEditors.XtraForm
    {
        private readonly RadioButton[] myOptions;

        public FormFirstTimeStart()
        {
            Text = "Welcome";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 176);
            Label lblPrompt = new Label { Text = "There is no account book yet. What would you like to do?" };
            lblPrompt.SetBounds(12, 12, 296, 32);
            // One option per FirstTimeAction, in the enum's order; creating one is the default.
            string[] captions = { "Create a new account book", "Attach an existing account book", "Restore an account book from backup", "Install the sample account book" };
            myOptions = new RadioButton[captions.Length];
            for (int i = 0; i < captions.Length; i++)
            {
                myOptions[i] = new RadioButton { Text = captions[i] };
                myOptions[i].SetBounds(24, 48 + i * 22, 284, 20);
                Controls.Add(myOptions[i]);
            }
            myOptions[0].Checked = true;
            Button btnOK = new Button { Text = "Next", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Exit", DialogResult = DialogResult.Cancel };
            btnOK.SetBounds(152, 144, 75, 24);
            btnCancel.SetBounds(233, 144, 75, 24);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblPrompt, btnOK, btnCancel });
        }

        /// <summary>
        /// The chosen action.
        /// </summary>
        public FirstTimeAction StartAction
        {
            get
            {
                for (int i = 0; i < myOptions.Length; i++)
                    if (myOptions[i].Checked) return (FirstTimeAction)i;
                return FirstTimeAction.CreateAccountBook;
            }
            set { myOptions[(int)value].Checked = true; }
        }
    }
}
