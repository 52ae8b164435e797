/*
 * Dialog shown after a setup file has been downloaded, offering to reveal it in Explorer or run
 * it. The constructor stores the full path, and both button handlers check again that the file
 * still exists before acting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormDownloadSuccessfulActions : DevExpress.XtraEditors.XtraForm
	{
        private string myFileName;
        private string myAccSetupFile;

        public FormDownloadSuccessfulActions(string accSetupFile)
		{
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            myAccSetupFile = accSetupFile;
            // Keeps the text after the last backslash, so C:\Temp\setup.exe gives setup.exe; with
            // no backslash LastIndexOf returns -1 and the whole path is kept.
            myFileName = myAccSetupFile.Substring(myAccSetupFile.LastIndexOf("\\") + 1);
            lblTitle.Text = string.Format("The setup program {0} was downloaded successful. You may choose the following further actions to continue.", myFileName);
		}

        private void showInFolderButton_Click(object sender, EventArgs e)
        {
            if (File.Exists(myAccSetupFile))
            {
                try
                {
                    // The /select switch makes Explorer open the containing folder with the file
                    // highlighted; launch failures are ignored.
                    Process.Start("explorer.exe", string.Format("/select,\"{0}\"", myAccSetupFile));
                }
                catch { }
            }
            else
                AppMessage.ShowErrorMessage("The setup file does not exist.");
        }

        private void runButton_Click(object sender, EventArgs e)
        {
            if (File.Exists(myAccSetupFile))
            {
                try
                {
                    Process.Start(myAccSetupFile);
                }
                catch { }
            }
            else
            {
                AppMessage.ShowErrorMessage("The setup file does not exist.");
                // The run button's DialogResult is OK, so clearing it keeps the dialog open after
                // the error.
                this.DialogResult = DialogResult.None;
            }
        }
    }
}
