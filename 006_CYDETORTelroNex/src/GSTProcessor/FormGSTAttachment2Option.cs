using System.Windows.Forms;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// The export options the GST processor asks before writing GST attachment 2 (Lampiran 2) to
    /// Excel (the window exists nowhere in the tree; plain layout): whether lines with zero input
    /// tax, zero output tax, and blocked input tax (BL, TX-NC) are listed. OK keeps the choices.
    /// </summary>
    public class FormGSTAttachment2Option : DevExpress.XtraEditors.XtraForm
    {
        private readonly CheckBox myZeroInput = new CheckBox();
        private readonly CheckBox myZeroOutput = new CheckBox();
        private readonly CheckBox myBLTax = new CheckBox();

        public FormGSTAttachment2Option()
        {
            Text = "GST Attachment 2 Options";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            Width = 340;
            Height = 200;
            Setup(myZeroInput, "Include zero input tax", 12);
            Setup(myZeroOutput, "Include zero output tax", 40);
            Setup(myBLTax, "Include blocked input tax (BL, TX-NC)", 68);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new System.Drawing.Point(150, 110);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new System.Drawing.Point(235, 110);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(ok);
            Controls.Add(cancel);
        }

        private void Setup(CheckBox box, string caption, int top)
        {
            box.Text = caption;
            box.AutoSize = true;
            box.Location = new System.Drawing.Point(12, top);
            Controls.Add(box);
        }

        public bool IncludeZeroInputTax
        {
            get { return myZeroInput.Checked; }
            set { myZeroInput.Checked = value; }
        }

        public bool IncludeZeroOutputTax
        {
            get { return myZeroOutput.Checked; }
            set { myZeroOutput.Checked = value; }
        }

        public bool IncludeBLTax
        {
            get { return myBLTax.Checked; }
            set { myBLTax.Checked = value; }
        }
    }
}
