/*
 * Collects a user ID and password in a dialog whose OK button has DialogResult OK. Its click
 * handler copies both boxes into private fields and closes the form, and callers then read them
 * through UserID and Password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// FormDealerLogin
    /// </summary>
    public partial class FormDealerLogin : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays null unless OK is clicked, so closing the form any other way leaves both
        /// properties null.
        /// </summary>
        string myUserID;
        string myPassword;

        /// <summary>
        /// UserID
        /// </summary>
        public string UserID
        {
            get { return myUserID; }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get { return myPassword; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public FormDealerLogin()
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            // Cleared after both setup calls, so both boxes start empty whatever those set.
            txtedtUserID.Text = string.Empty;
            txtedtPassword.Text = string.Empty;
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // Copied before Close so the values stay readable after the form closes.
            myUserID = txtedtUserID.Text;
            myPassword = txtedtPassword.Text;
            this.Close();
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void XtraFormDealerLogin_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;
        }

    }
}
