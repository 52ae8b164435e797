/*
 * Collects a directory path in a modal dialog, typed or picked with a folder browser, and closes
 * with OK only after BackupRestoreHelper reports that the path exists. The validate link runs the
 * same check without closing, so a path can be tested first. Callers read the trimmed path through
 * NewDirectory once the dialog returns.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    public partial class FormNewDirectory : DevExpress.XtraEditors.XtraForm
    {
        public string NewDirectory
        {
            // Leading and trailing spaces are removed, so callers get the path without them.
            get { return txtNewDir.Text.Trim(); }
        }

        /// <summary>
        /// Write-only; it replaces the title passed to the constructor.
        /// </summary>
        public string SetTitle
        {
            set { lblTitle.Text = value; }
        }

        public FormNewDirectory(string title)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            lblTitle.Text = title;
        }

        private void sbtnBrowse_Click(object sender, EventArgs e)
        {

            // Cancelling the browser leaves the typed text as it was.
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtNewDir.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void lnkValidatePath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!BackupRestoreHelper.IsDirectoryExist(txtNewDir.Text))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_InvalidNewDirectory));
                txtNewDir.Focus();
            }
            else
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(ToolsStringId.ShowMessage_NewDirectoryCorrect));
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open and focus goes back to the text box.
            if (!BackupRestoreHelper.IsDirectoryExist(txtNewDir.Text))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_InvalidNewDirectory));
                txtNewDir.Focus();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void FormNewDirectory_Load(object sender, EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

    }
}
