using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// Lets the user pick the main menu's font size (large Tahoma 12 pt or normal) and the gap
    /// between menu items. Opens with the current settings; FormMain applies and saves them
    /// only when the dialog closes with OK. Written from its callers (023 FormMain).
    /// </summary>
    public class FormCustomizeMenu : DevExpress.XtraEditors.XtraForm
    {
        private CheckBox chkLargeFont = new CheckBox();
        private NumericUpDown spinMenuGap = new NumericUpDown();

        public FormCustomizeMenu(bool useLargeMenuFontSize, int menuGap)
        {
            Text = "Customize Main Menu";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(280, 104);
            chkLargeFont.Text = "Use large menu font size";
            chkLargeFont.SetBounds(12, 12, 256, 20);
            chkLargeFont.Checked = useLargeMenuFontSize;
            Label lblGap = new Label { Text = "Menu gap" };
            lblGap.SetBounds(12, 42, 100, 20);
            spinMenuGap.Minimum = 0;
            spinMenuGap.Maximum = 50;
            spinMenuGap.SetBounds(120, 40, 60, 20);
            spinMenuGap.Value = Math.Max(spinMenuGap.Minimum, Math.Min(spinMenuGap.Maximum, menuGap));
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.SetBounds(112, 72, 75, 24);
            btnCancel.SetBounds(193, 72, 75, 24);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { chkLargeFont, lblGap, spinMenuGap, btnOK, btnCancel });
        }

        public bool UseLargeMenuFontSize
        {
            get { return chkLargeFont.Checked; }
        }

        public int MenuGap
        {
            get { return (int)spinMenuGap.Value; }
        }
    }
}
