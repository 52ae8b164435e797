using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Asks (Yes/No) whether to change a line of a purchase document that was already transferred
    /// on (the message names why), with a "do not show this message again" box: the entry forms
    /// stop asking for the rest of the session once it is ticked, whatever the answer.
    /// </summary>
    public class FormConfirmModify : DevExpress.XtraEditors.XtraForm
    {
        private readonly CheckBox myChkNoShowAgain = new CheckBox();

        public FormConfirmModify(string message)
        {
            Text = System.Windows.Forms.Application.ProductName;
            ClientSize = new Size(420, 150);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            Label label = new Label();
            label.Text = message;
            label.SetBounds(12, 12, 396, 72);

            myChkNoShowAgain.Text = "Do not show this message again";
            myChkNoShowAgain.SetBounds(12, 90, 396, 20);

            Button yes = new Button();
            yes.Text = "&Yes";
            yes.SetBounds(240, 116, 80, 24);
            yes.DialogResult = DialogResult.Yes;
            Button no = new Button();
            no.Text = "&No";
            no.SetBounds(328, 116, 80, 24);
            no.DialogResult = DialogResult.No;
            AcceptButton = yes;
            CancelButton = no;
            Controls.AddRange(new Control[] { label, myChkNoShowAgain, yes, no });
        }

        /// <summary>
        /// True when the user ticked "do not show this message again".
        /// </summary>
        public bool IsNoShowThisMessageAgain
        {
            get { return myChkNoShowAgain.Checked; }
        }
    }
}
