using System.Windows.Forms;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// The export option the GST processor asks before writing the ATS attachment B(0) to Excel (the
    /// window exists nowhere in the tree; plain layout): whether the company's name, address and
    /// GST number head the sheet. OK keeps the choice.
    /// </summary>
    public class FormGSTAttachmentB_0_ATSOption : DevExpress.XtraEditors.XtraForm
    {
        private readonly CheckBox myCompanyInfo = new CheckBox();

        public FormGSTAttachmentB_0_ATSOption()
        {
            Text = "ATS Attachment B(0) Options";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            Width = 320;
            Height = 140;
            myCompanyInfo.Text = "Include company info";
            myCompanyInfo.AutoSize = true;
            myCompanyInfo.Location = new System.Drawing.Point(12, 12);
            Controls.Add(myCompanyInfo);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new System.Drawing.Point(130, 60);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new System.Drawing.Point(215, 60);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(ok);
            Controls.Add(cancel);
        }

        public bool IncludeCompanyInfo
        {
            get { return myCompanyInfo.Checked; }
            set { myCompanyInfo.Checked = value; }
        }
    }
}
