/*
 * A modal dialog that replaces a user's stored password hash. The constructor loads the user
 * record through myData.EditUser and reads the required strength level from the database registry.
 * The static SetPassword helpers show the dialog and report whether it closed with OK.
 * btnSave_Click runs its checks in a fixed order: old password (only in owner mode), confirmation
 * match, difference from the current password, minimum length, then strength. Only after all of
 * them pass does it hash, stamp and save the record. The two EditValueChanged handlers keep the
 * strength and mismatch labels current while the user types.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID.Security;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Application;

#endregion Using Directives

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    public partial class FormSetPassword : XtraForm
    {
        #region Private Members
        private String myUserID;
        private UsersMaintenance myData;
        private Users myUser;
        private bool bSetOwnerPassword;
        /// <summary>
        /// The required strength level, clamped to the registry range 0..2. It decides both
        /// upper-casing and which computed strengths btnSave_Click rejects.
        /// </summary>
        private PasswordHelper.PasswordStrength myPasswordStrength;
        /// <summary>
        /// Assigned only after a successful save. A cancelled or failed dialog leaves it null.
        /// </summary>
        private string myNewPassword;
        #endregion Private Members

        public FormSetPassword(UsersMaintenance DataAccess, String aUserID, bool aSetOwnerPassword)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = Application.Icon;
            myUserID = aUserID;
            myData = DataAccess;
            myUser = myData.EditUser(aUserID);
            this.bSetOwnerPassword = aSetOwnerPassword;

            // Clamps the registry value before casting it to the enum, so an out-of-range setting
            // still yields a defined level: 5 becomes 2 and -1 becomes 0.
            int strength = DBRegistry.Create(myData.myDBSetting).GetInt32(new PasswordStrength());
            if (strength < 0)
            {
                strength = 0;
            }

            if (strength > 2)
            {
                strength = 2;
            }

            this.myPasswordStrength = (PasswordHelper.PasswordStrength)strength;

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Set_Password.htm");
        }

        #region Public Static Methods
        /// <summary>
        /// Both helpers pass false for owner mode, so the old-password box is hidden and never
        /// verified on this path.
        /// </summary>
        public static bool SetPassword(DBSetting dbSetting, String userID)
        {
            using (FormSetPassword frmSetPassword = new FormSetPassword(UsersMaintenance.Create(dbSetting), userID, false))
            {
                return frmSetPassword.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// The out value is read after ShowDialog returns. On OK it holds the saved text,
        /// upper-cased when the level is NotSpecified; otherwise it is null.
        /// </summary>
        public static bool SetPassword(DBSetting dbSetting, String userID, out string newPassword)
        {
            using (FormSetPassword frmSetPassword = new FormSetPassword(UsersMaintenance.Create(dbSetting), userID, false))
            {
                DialogResult result = frmSetPassword.ShowDialog();
                newPassword = frmSetPassword.myNewPassword;
                return result == DialogResult.OK;
            }
        }

        #endregion Public Static Methods

        #region Private Event Handlers
        private void FormSetPassword_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;
            // A null user ID closes the dialog straight away.
            if (myUserID == null)
                this.Close();

            lblUserID.Text = lblUserID.Text + "  " + myUserID;
            // The old-password row appears only when the user sets their own password.
            if (!bSetOwnerPassword)
            {
                this.txtOldPassword.Visible = false;
                this.lblOldPasswd.Visible = false;
                this.txtOldPassword.Focus();
            }
            else
            {
                this.txtNewPassword.Focus();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The same failure text is shown for a wrong old password and for a confirmation
            // mismatch.
            String strPwdFailed = Localizer.GetString(GeneralMaintStringId.UsersMaint_PasswordVerificationFailed);
            if (bSetOwnerPassword)
            {
                try
                {
                    var str = txtOldPassword.Text;
                    // At the NotSpecified level, text is upper-cased both here and before hashing
                    // below. That makes "abc" and "ABC" the same input at that level.
                    if (myPasswordStrength == PasswordHelper.PasswordStrength.NotSpecified)
                    {
                        str = str.ToUpperInvariant();
                    }

                    if (!PasswordHelper.VerifyPassword(myUser.Password, str))
                    {
                        AppMessage.ShowErrorMessage(strPwdFailed);
                        txtOldPassword.Reset();
                        txtOldPassword.Focus();
                        return;
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // A range exception raised during verification is shown to the user and leaves
                    // the dialog open.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
            }

            // Compares the raw typed text, before any upper-casing.
            if (txtNewPassword.Text != txtConfirmPasswd.Text)
            {
                AppMessage.ShowErrorMessage(strPwdFailed);
                txtNewPassword.Reset();
                txtConfirmPasswd.Reset();
                txtNewPassword.Focus();
                return;
            }

            string passwd = txtNewPassword.Text;
            if (myPasswordStrength == PasswordHelper.PasswordStrength.NotSpecified)
            {
                passwd = passwd.ToUpperInvariant();
            }

            // Rejects a new password whose prepared form matches the current stored hash.
            if (PasswordHelper.VerifyPassword(myUser.Password, passwd))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.UsersMaint_InvalidNewPwrd));
                this.txtNewPassword.Focus();
                return;
            }

            // The length check uses the raw text. With a minimum of 6, "abc12" (5 characters) is
            // rejected.
            int minLength = DBRegistry.Create(this.myData.myDBSetting).GetInt32(new MinimumPasswordCharID());
            if (this.txtNewPassword.Text.Length < minLength)
            {
                string message = Localizer.GetString(GeneralMaintStringId.UsersMaint_InvalidPwrdLength, minLength);
                AppMessage.ShowErrorMessage(this, message);
                this.txtNewPassword.Focus();
                return;
            }

            // Strength is computed on the raw text. At level Medium only a NotSpecified result is
            // refused. At Strong, NotSpecified and Medium results are refused. At NotSpecified any
            // result passes.
            PasswordHelper.PasswordStrength newPwdStrength = PasswordHelper.GetPasswordStrength(this.txtNewPassword.Text);
            if (this.myPasswordStrength == PasswordHelper.PasswordStrength.Medium)
            {
                if (newPwdStrength == PasswordHelper.PasswordStrength.NotSpecified)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.UsersMaint_PasswordStrengthMediumWeak));
                    this.txtNewPassword.Focus();
                    return;
                }
            }
            else if (this.myPasswordStrength == PasswordHelper.PasswordStrength.Strong)
            {
                if (newPwdStrength == PasswordHelper.PasswordStrength.NotSpecified)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.UsersMaint_PasswordStrengthStrongWeak));
                    this.txtNewPassword.Focus();
                    return;
                }
                else if (newPwdStrength == PasswordHelper.PasswordStrength.Medium)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.UsersMaint_PasswordStrengthStrongMedium));
                    this.txtNewPassword.Focus();
                    return;
                }
            }

            // These fields change the in-memory record before Save. If Save throws an
            // AppException, the message is shown and the dialog stays open, but the record keeps
            // the new values.
            myUser.Password = PasswordHelper.ComputePasswordHash(passwd);
            myUser.LastPasswordDate = DateTime.Today;
            myUser.ActivityStreamDescription = Localizer.GetString(GeneralMaintStringId.Code_PasswordWasChanged, myUserID);
            try
            {
                myUser.Save();
                // Stored only once Save has succeeded, so callers never receive a password that
                // was not persisted.
                this.myNewPassword = passwd;
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Only NotSpecified and Medium have their own branches. Every other computed level is
        /// labelled strong.
        /// </summary>
        private void txtNewPassword_EditValueChanged(object sender, EventArgs e)
        {
            PasswordHelper.PasswordStrength lvl = PasswordHelper.GetPasswordStrength(this.txtNewPassword.Text);
            if (lvl == PasswordHelper.PasswordStrength.NotSpecified)
            {
                this.lblPasswordStrength.Text = Localizer.GetString(GeneralMaintStringId.Code_WeakPasswordStrength);
                this.lblPasswordStrength.ForeColor = Color.ForestGreen;
            }
            else if (lvl == PasswordHelper.PasswordStrength.Medium)
            {
                this.lblPasswordStrength.Text = Localizer.GetString(GeneralMaintStringId.Code_MediumPasswordStrength);
                this.lblPasswordStrength.ForeColor = Color.Maroon;
            }
            else
            {
                this.lblPasswordStrength.Text = Localizer.GetString(GeneralMaintStringId.Code_StrongPasswordStrength);
                this.lblPasswordStrength.ForeColor = Color.Red;
            }
        }

        private void txtConfirmPasswd_EditValueChanged(object sender, EventArgs e)
        {
            // The mismatch warning shows only while the two boxes differ. It is recalculated only
            // when the confirmation box changes.
            lblErrPasswd.Visible = txtNewPassword.Text != txtConfirmPasswd.Text;
        }
        #endregion Private Events Handlers
    }
}
