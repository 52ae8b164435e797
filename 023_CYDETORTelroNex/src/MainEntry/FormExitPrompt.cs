using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// The prompt FormMain shows on closing when "prompt backup before exit" is on and the user
    /// may back up: Backup opens the backup window for the active account book and then exits,
    /// Exit leaves at once, Cancel (DialogResult.Cancel) keeps the program open. Laid out like
    /// FormLogin; written from its callers (023 FormMain's closing handler).
    /// </summary>
    public class FormExitPrompt : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;

        public FormExitPrompt(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Text = "Exit";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(340, 96);
            Label lblPrompt = new Label { Text = "Do you want to back up the account book before you exit?" };
            lblPrompt.SetBounds(12, 12, 316, 36);
            Button btnBackup = new Button { Text = "Backup" };
            Button btnExit = new Button { Text = "Exit", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnBackup.SetBounds(91, 60, 75, 24);
            btnExit.SetBounds(172, 60, 75, 24);
            btnCancel.SetBounds(253, 60, 75, 24);
            btnBackup.Click += delegate { if (Backup()) DialogResult = DialogResult.OK; };
            AcceptButton = btnBackup;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblPrompt, btnBackup, btnExit, btnCancel });
        }

        /// <summary>
        /// Opens the backup window as MainFormHelper's Backup does; without an active account
        /// book it shows the same error and the prompt stays open.
        /// </summary>
        private bool Backup()
        {
            if (DatabaseManagement.ActiveDatabaseInfo == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ActiveDatabaseInfoIsNotSet));
                return false;
            }
            using (Tools.BackupRestore.FormBackup form = new Tools.BackupRestore.FormBackup(myDBSetting, DatabaseManagement.ActiveDatabaseInfo))
                form.ShowDialog(this);
            return true;
        }
    }
}
