using System.Windows.Forms;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// The progress window the start-up shows while its data upgrade runs the fix of documents
    /// transferred to cancelled documents: the step in progress and how far the fix has come.
    /// The fix calls UpdateProgress back as it goes.
    /// </summary>
    public class FormFixTransferToCancelledDocument : DevExpress.XtraEditors.XtraForm
    {
        private readonly Label lblAction = new Label();
        private readonly Label lblRecordCount = new Label();
        private readonly DevExpress.XtraEditors.ProgressBarControl progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();

        public FormFixTransferToCancelledDocument()
        {
            lblAction.SetBounds(12, 12, 376, 20);
            progressBarControl1.SetBounds(12, 40, 376, 20);
            lblRecordCount.SetBounds(12, 68, 376, 20);
            Controls.AddRange(new Control[] { lblAction, progressBarControl1, lblRecordCount });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(400, 100);
            Name = "FormFixTransferToCancelledDocument";
            Text = "Upgrading Data";
            Icon = Application.Icon;
        }

        public void UpdateProgress(int pos, int total, string action)
        {
            lblAction.Text = action;
            progressBarControl1.Properties.Maximum = total;
            progressBarControl1.Position = pos;
            lblRecordCount.Text = string.Format("{0} / {1}", pos, total);
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
