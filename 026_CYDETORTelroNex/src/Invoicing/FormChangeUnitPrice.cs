/*
 * Builds a fixed-size dialog in code where a user enters a new unit price and approves it with a
 * user ID and password. The constructor fills the price box and sets the approver to the logged-in
 * user. btnOK_Click then checks the price, authenticates the typed user, and checks that user's
 * access right to myCmdID, in that order. Only when all three pass are the price and approver
 * stored and the dialog closed with OK; any failure shows an error and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Changes a cash document line's unit price under the command's access right (e.g.
    /// INV_SALES_CS_CHANGE_UNITPRICE): a user who holds it approves by typing the password, the
    /// logged-in user by default, another user (a supervisor) otherwise. NewUnitPrice and
    /// ApprovedUserID are read by the caller for the line and its audit. Plain layout: the
    /// designer half exists nowhere.
    /// </summary>
    public class FormChangeUnitPrice : Form
    {
        private readonly DBSetting myDBSetting;
        /// <summary>
        /// The command ID whose access right the approver must hold; it is checked against the
        /// typed user, not the logged-in one.
        /// </summary>
        private readonly string myCmdID;
        private readonly TextBox txtUnitPrice = new TextBox();
        private readonly TextBox txtUserID = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        /// <summary>
        /// Starts as the price passed in, so reading NewUnitPrice after Cancel gives the unchanged
        /// price; only an approved OK overwrites it.
        /// </summary>
        private decimal myNewUnitPrice;
        /// <summary>
        /// Stays empty unless OK succeeds, so an empty value means nobody approved.
        /// </summary>
        private string myApprovedUserID = "";

        public FormChangeUnitPrice(DBSetting dbSetting, decimal unitPrice, string cmdID)
        {
            myDBSetting = dbSetting;
            myCmdID = cmdID;
            myNewUnitPrice = unitPrice;

            Text = "Change Unit Price";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 150);

            Label lblOld = new Label { Text = "Unit Price: " + unitPrice.ToString(), Location = new Point(10, 10), AutoSize = true };
            Label lblNew = new Label { Text = "New Unit Price", Location = new Point(10, 38), AutoSize = true };
            txtUnitPrice.SetBounds(110, 35, 180, 20);
            txtUnitPrice.Text = unitPrice.ToString();
            Label lblUser = new Label { Text = "Approved by", Location = new Point(10, 66), AutoSize = true };
            txtUserID.SetBounds(110, 63, 180, 20);
            // Defaults to the logged-in user; typing another ID lets a supervisor approve instead.
            txtUserID.Text = UserAuthentication.GetOrCreate(dbSetting).LoginUserID;
            Label lblPassword = new Label { Text = "Password", Location = new Point(10, 94), AutoSize = true };
            txtPassword.SetBounds(110, 91, 180, 20);
            txtPassword.UseSystemPasswordChar = true;
            Button btnOK = new Button { Text = "OK", Location = new Point(134, 120) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 120) };
            // OK has no DialogResult of its own, so the dialog stays open until btnOK_Click sets
            // one after every check passes.
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { lblOld, lblNew, txtUnitPrice, lblUser, txtUserID, lblPassword, txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public decimal NewUnitPrice
        {
            get { return myNewUnitPrice; }
        }

        /// <summary>The user whose password approved the change.</summary>
        public string ApprovedUserID
        {
            get { return myApprovedUserID; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal price;
            // Rejects text that does not parse as a decimal in the current culture, and rejects
            // any negative value; zero is accepted. For example, "12.50" gives 12.50, while "-1"
            // and "abc" both show the error.
            if (!decimal.TryParse(txtUnitPrice.Text, out price) || price < 0)
            {
                AppMessage.ShowErrorMessage(this, "Enter a unit price that is zero or more.");
                txtUnitPrice.Focus();
                return;
            }
            // Trimmed so spaces around the ID do not break the lookup; the password is used
            // exactly as typed.
            string userID = txtUserID.Text.Trim();
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            // A null result counts as a failed login; the password is selected so it can be
            // retyped at once.
            if (UserAuthentication.Authenticate(myDBSetting, userID, txtPassword.Text) == null)
            {
                AppMessage.ShowErrorMessage(this, "Invalid user ID or password.");
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            // The right is checked for the typed user, so a supervisor who holds it can approve
            // when the logged-in user does not.
            if (!userAuthentication.AccessRight.IsAccessibleByUserID(userID, myCmdID))
            {
                AppMessage.ShowErrorMessage(this, "User " + userID + " has no access right to change the unit price.");
                return;
            }
            myNewUnitPrice = price;
            myApprovedUserID = userID;
            DialogResult = DialogResult.OK;
        }
    }
}
