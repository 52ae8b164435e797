/*
 * Lets the user edit a list of strings as text, one item per line. The Lines setter joins the
 * items with the platform newline into the memo. The Lines getter splits the memo text again and
 * drops blank lines, so a blank item does not survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.XtraUtils
{
    /// <summary>
    /// Edits a most-recently-used list as text, one item per line. Lines gives back the items
    /// without blank lines.
    /// </summary>
    public class FormMRUItemsEdit : Form
    {
        private MemoEdit myMemoEdit;

        public FormMRUItemsEdit()
        {
            Label label = new Label();
            label.Text = "One item per line:";
            label.AutoSize = true;
            label.Location = new Point(12, 12);

            myMemoEdit = new MemoEdit();
            myMemoEdit.SetBounds(12, 30, 336, 200);
            myMemoEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(192, 240, 75, 23);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(273, 240, 75, 23);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.Add(label);
            Controls.Add(myMemoEdit);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // No AcceptButton: Enter starts a new line in the memo.
            CancelButton = btnCancel;

            Text = "Edit Items";
            ClientSize = new Size(360, 275);
            MinimumSize = new Size(240, 200);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// The items, one per line; lines that are empty or only spaces are left out.
        /// </summary>
        public string[] Lines
        {
            get
            {
                List<string> list = new List<string>();
                // Turns CRLF and lone CR into LF so one Split covers every line ending. For
                // example, "a\r\n\r\n  b \r" becomes "a\n\n  b \n" and splits into "a", "", "  b
                // ", "".
                string text = myMemoEdit.Text.Replace("\r\n", "\n").Replace('\r', '\n');
                foreach (string line in text.Split('\n'))
                {
                    // Blank entries are dropped, but kept lines are not trimmed: the example gives
                    // "a" and "  b ".
                    if (line.Trim().Length > 0)
                        list.Add(line);
                }
                return list.ToArray();
            }
            set
            {
                // Writes through EditValue while the getter reads Text. A null array clears the
                // memo.
                myMemoEdit.EditValue = value == null ? "" : string.Join(Environment.NewLine, value);
            }
        }
    }
}
