using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Asks the logged-in user to type the password again before a guarded action (e.g. opening
    /// the cash drawer). OK only when the user still holds the command's access right and the
    /// password matches that user's login; the designer half exists nowhere, so the layout is plain.
    /// </summary>
    public class FormVerifyCurrentPassword : Form
    {
        private readonly UserAuthentication myUserAuthentication;
        private readonly string myCmdID;
        private readonly TextBox txtPassword = new TextBox();

        public FormVerifyCurrentPassword(UserAuthentication userAuthentication, string cmdID, string caption)
        {
            if (userAuthentication == null)
                throw new ArgumentNullException("userAuthentication");
            myUserAuthentication = userAuthentication;
            myCmdID = cmdID;

            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 96);

            Label lblUser = new Label { Text = "User ID: " + userAuthentication.LoginUserID, Location = new Point(10, 10), AutoSize = true };
            Label lblPassword = new Label { Text = "Password", Location = new Point(10, 38), AutoSize = true };
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.SetBounds(90, 35, 200, 20);
            Button btnOK = new Button { Text = "OK", Location = new Point(134, 64) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 64) };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { lblUser, lblPassword, txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>True when the typed password logs the current user in.</summary>
        public bool Verify(string password)
        {
            return UserAuthentication.Authenticate(myUserAuthentication.DBSetting, myUserAuthentication.LoginUserID, password) != null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (myCmdID != null && myCmdID.Length > 0 && !myUserAuthentication.AccessRight.IsAccessible(myCmdID))
            {
                AppMessage.ShowErrorMessage(this, "You have no access right to this function.");
                return;
            }
            if (!Verify(txtPassword.Text))
            {
                AppMessage.ShowErrorMessage(this, "Incorrect password.");
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
