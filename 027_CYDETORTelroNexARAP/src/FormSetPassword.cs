using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// Sets the password that overrides a blocked document type of the debtor's and creditor's
    /// credit control (one registry password per document type, or several at once). The password
    /// is typed twice; it is kept as PasswordHelper's hash of the upper-cased text, the form the
    /// data upgrade (004 UpgradeControlPassword) stores, and an empty password clears it.
    /// </summary>
    public class FormSetPassword : XtraForm
    {
        private readonly BaseRegistryID[] myIDs;
        private readonly DBSetting myDBSetting;
        private TextEdit textEditPassword;
        private TextEdit textEditConfirm;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public FormSetPassword(string caption, BaseRegistryID id, DBSetting dbSetting)
            : this(caption, new BaseRegistryID[] { id }, dbSetting)
        {
        }

        public FormSetPassword(string caption, BaseRegistryID[] ids, DBSetting dbSetting)
        {
            myIDs = ids;
            myDBSetting = dbSetting;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            LabelControl label1 = new LabelControl();
            label1.Text = "Password";
            label1.SetBounds(12, 15, 110, 20);
            LabelControl label2 = new LabelControl();
            label2.Text = "Confirm Password";
            label2.SetBounds(12, 41, 110, 20);
            textEditPassword = new TextEdit();
            textEditPassword.Properties.PasswordChar = '*';
            textEditPassword.SetBounds(130, 12, 180, 20);
            textEditConfirm = new TextEdit();
            textEditConfirm.Properties.PasswordChar = '*';
            textEditConfirm.SetBounds(130, 38, 180, 20);
            okButton = new SimpleButton();
            okButton.Text = "OK";
            okButton.SetBounds(154, 72, 75, 23);
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton = new SimpleButton();
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(235, 72, 75, 23);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label1, label2, textEditPassword, textEditConfirm, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(322, 107);
        }

        /// <summary>
        /// The value stored for a typed password: "" for none, else the hash of its upper-cased text.
        /// </summary>
        public static string StoredValue(string password)
        {
            return password.Length == 0 ? "" : PasswordHelper.ComputePasswordHash(password.ToUpper());
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (textEditPassword.Text != textEditConfirm.Text)
            {
                AppMessage.ShowErrorMessage(this, "The passwords do not match.");
                textEditConfirm.Focus();
                return;
            }
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            foreach (BaseRegistryID id in myIDs)
            {
                id.NewValue = StoredValue(textEditPassword.Text);
                registry.SetValue(id);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
