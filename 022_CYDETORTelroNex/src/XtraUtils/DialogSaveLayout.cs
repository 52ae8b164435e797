/*
 * Builds a modal prompt in code with an editable combo of existing titles and a default check box.
 * The result is exposed through LayoutName and SaveAsDefault, and OnFormClosing requires a
 * non-blank title before OK can close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// Asks for the title to save a layout under. The titles already saved for the view (the
    /// Title column of LayoutMaintenance.LoadLayoutList) are offered in the list, so picking one
    /// overwrites it. OK is refused while the title is blank.
    /// </summary>
    public class DialogSaveLayout : Form
    {
        /// <summary>
        /// The combo uses ComboBox's default DropDown style, so a new title can be typed as well as
        /// an existing one picked.
        /// </summary>
        private ComboBox myComboTitle;
        private CheckBox myCheckDefault;

        public DialogSaveLayout(DataTable layoutList)
        {
            Label labelTitle = new Label();
            labelTitle.Text = "Layout &name:";
            labelTitle.AutoSize = true;
            labelTitle.Location = new Point(12, 15);

            myComboTitle = new ComboBox();
            myComboTitle.SetBounds(100, 12, 248, 21);
            if (layoutList != null)
            {
                foreach (DataRow row in layoutList.Rows)
                {
                    // Deleted rows are skipped, since their fields cannot be read.
                    if (row.RowState != DataRowState.Deleted)
                        myComboTitle.Items.Add(row["Title"].ToString());
                }
            }

            // Starts unchecked, so a layout is not marked as default unless the user ticks the
            // box.
            myCheckDefault = new CheckBox();
            myCheckDefault.Text = "Save as &default layout";
            myCheckDefault.AutoSize = true;
            myCheckDefault.Location = new Point(100, 42);

            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(192, 72, 75, 23);

            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(273, 72, 75, 23);

            Controls.Add(labelTitle);
            Controls.Add(myComboTitle);
            Controls.Add(myCheckDefault);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Text = "Save Layout";
            ClientSize = new Size(360, 107);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Checks the trimmed LayoutName, so a title of only spaces counts as blank: "   "
            // trims to "", OK is refused and focus goes back to the combo. Cancel is never
            // blocked.
            if (DialogResult == DialogResult.OK && LayoutName.Length == 0)
            {
                e.Cancel = true;
                myComboTitle.Focus();
            }
            base.OnFormClosing(e);
        }

        /// <summary>The title typed or picked, without surrounding blanks.</summary>
        public string LayoutName
        {
            get { return myComboTitle.Text.Trim(); }
        }

        /// <summary>
        /// True when the default check box is ticked at the time of reading.
        /// </summary>
        public bool SaveAsDefault
        {
            get { return myCheckDefault.Checked; }
        }
    }
}
