using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Authentication
{
    /// <summary>
    /// The login dialog the main program's start shows when no user ID came on the command line:
    /// it asks for a user ID and password; Startup checks them with UserAuthentication (this form
    /// checks nothing itself). Laid out like FormGetUserPassword beside it; written from its callers
    /// (023 Startup).
    /// </summary>
    public class FormLogin : DevExpress.XtraEditors.XtraForm
    {
        private TextBox edtUserID = new TextBox();
        private TextBox edtPassword = new TextBox();
        private Button btnOK = new Button();

        public FormLogin()
        {
            Text = "Login";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 112);
            Label lblUserID = new Label { Text = "User ID" };
            Label lblPassword = new Label { Text = "Password" };
            lblUserID.SetBounds(8, 14, 80, 20);
            edtUserID.SetBounds(96, 12, 216, 20);
            lblPassword.SetBounds(8, 42, 80, 20);
            edtPassword.SetBounds(96, 40, 216, 20);
            edtPassword.UseSystemPasswordChar = true;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.SetBounds(156, 78, 75, 24);
            cancel.SetBounds(237, 78, 75, 24);
            // OK needs a user ID.
            btnOK.Enabled = false;
            edtUserID.TextChanged += delegate { btnOK.Enabled = edtUserID.Text.Trim().Length > 0; };
            AcceptButton = btnOK;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { lblUserID, edtUserID, lblPassword, edtPassword, btnOK, cancel });
            ActiveControl = edtUserID;
        }

        /// <summary>
        /// The user ID as typed, without surrounding blanks.
        /// </summary>
        public string UserID
        {
            get { return edtUserID.Text.Trim(); }
            set { edtUserID.Text = value ?? ""; if (edtUserID.Text.Length > 0) ActiveControl = edtPassword; }
        }

        public string Password
        {
            get { return edtPassword.Text; }
        }
    }
}
