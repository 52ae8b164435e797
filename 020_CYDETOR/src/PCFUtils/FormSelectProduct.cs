/*
 * Builds one radio button for each product type from two parallel arrays, storing the type in the
 * button's Tag, and later reads the choice back from whichever button is checked. While building,
 * it asks PCF.GetPCFPath for each type in array order and checks the first one that returns a
 * nonempty path. When none does, the first button is checked. OK and Cancel only set DialogResult,
 * so a caller reads TelroNexProductType after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.PCFUtils
{
    /// <summary>
    /// Asks which installed product's package configuration file to use. On OK,
    /// TelroNexProductType holds the choice; the first product with a PCF path on this machine is
    /// preselected.
    /// </summary>
    public class FormSelectProduct : Form
    {
        /// <summary>
        /// This order sets both the order on screen and the preference for preselection. myCaptions
        /// must keep the same length and order, because index i pairs the two arrays.
        /// </summary>
        private static readonly TelroNexProductType[] myTypes = new TelroNexProductType[] {
            TelroNexProductType.Plus, TelroNexProductType.Pro, TelroNexProductType.P30,
            TelroNexProductType.XP, TelroNexProductType.P35 };

        private static readonly string[] myCaptions = new string[] {
            "TelroNex &Plus (Accounting 2000)", "TelroNex P&ro", "TelroNex Premier &3.0",
            "TelroNex &XP", "TelroNex Premier 3.&5" };

        private RadioButton[] myRadioButtons;

        public FormSelectProduct()
        {
            Label label = new Label();
            label.Text = "Select the product whose account books you want to use:";
            label.AutoSize = true;
            label.Location = new Point(12, 12);
            Controls.Add(label);

            myRadioButtons = new RadioButton[myTypes.Length];
            int selected = -1;
            for (int i = 0; i < myTypes.Length; i++)
            {
                RadioButton rb = new RadioButton();
                rb.Text = myCaptions[i];
                rb.AutoSize = true;
                // Starting at y=38 with 24 pixels between buttons, the fifth (i=4) sits at 134,
                // above the buttons at 168.
                rb.Location = new Point(24, 38 + i * 24);
                rb.Tag = myTypes[i];
                myRadioButtons[i] = rb;
                Controls.Add(rb);
                // Once a match is found, the short-circuit skips GetPCFPath for the later types.
                // For example, if Plus has no path and Pro has one, selected becomes 1 and Pro is
                // checked.
                if (selected < 0 && PCF.GetPCFPath(myTypes[i]).Length > 0)
                    selected = i;
            }
            // Radio buttons in one container exclude each other, so exactly one is checked when
            // the form opens.
            myRadioButtons[selected < 0 ? 0 : selected].Checked = true;

            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(152, 168, 75, 23);

            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(233, 168, 75, 23);

            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Text = "Select Product";
            ClientSize = new Size(320, 203);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// The checked product; None if none is checked.
        /// </summary>
        public TelroNexProductType TelroNexProductType
        {
            get
            {
                foreach (RadioButton rb in myRadioButtons)
                {
                    if (rb.Checked)
                        return (TelroNexProductType)rb.Tag;
                }
                // Fallback for the case where no button is checked.
                return TelroNexProductType.None;
            }
        }
    }
}
