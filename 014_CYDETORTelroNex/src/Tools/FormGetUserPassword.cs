using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Authentication
{
    /// <summary>
    /// Asks for a password (and, with the user ID box filled in, whose) before a guarded tool runs:
    /// change code, year-end closing, GST processor reset. The caller authenticates UserID and
    /// Password itself. Without arguments it asks for the logged-in user's password. Written from its
    /// callers (parts 014, 031, 006).
    /// </summary>
    public class FormGetUserPassword : DevExpress.XtraEditors.XtraForm
    {
        private Label lblDescription = new Label();
        private TextBox edtUserID = new TextBox();
        private TextBox edtPassword = new TextBox();

        public FormGetUserPassword()
            : this("Password", "Please enter your password.", null)
        {
        }

        /// <summary>
        /// userID fills the user ID box, which the user cannot change; null hides the box.
        /// </summary>
        public FormGetUserPassword(string caption, string description, string userID)
        {
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 140);
            lblDescription.Text = description;
            lblDescription.SetBounds(8, 8, 304, 32);
            Label lblUserID = new Label { Text = "User ID" };
            Label lblPassword = new Label { Text = "Password" };
            lblUserID.SetBounds(8, 46, 80, 20);
            edtUserID.SetBounds(96, 44, 216, 20);
            lblPassword.SetBounds(8, 74, 80, 20);
            edtPassword.SetBounds(96, 72, 216, 20);
            edtPassword.UseSystemPasswordChar = true;
            edtUserID.Text = userID ?? "";
            edtUserID.ReadOnly = true;
            lblUserID.Visible = edtUserID.Visible = userID != null;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(156, 108, 75, 24);
            cancel.SetBounds(237, 108, 75, 24);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { lblDescription, lblUserID, edtUserID, lblPassword, edtPassword, ok, cancel });
            ActiveControl = edtPassword;
        }

        public string UserID
        {
            get { return edtUserID.Text; }
        }

        public string Password
        {
            get { return edtPassword.Text; }
        }
    }
}
