using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.CommonForms
{
    /// <summary>
    /// Shows one text field of one row (a rich text field such as FurtherDescription or Note) in
    /// a rich text box, titled with the caption. rowIndex is the row's index in the table's
    /// default view, as a grid's data source row index is (the same as in Rows while the view is
    /// neither sorted nor filtered). When editable, OK writes the text back into the field, as RTF
    /// if the field held RTF or nothing, else as plain text; without edit rights the box is read
    /// only and only Close is offered.
    /// </summary>
    public class FormRichTextEditor : Form
    {
        private DBSetting myDBSetting;
        private DataRow myRow;
        private string myFieldName;
        private bool myEditable;
        private bool myIsRtf;
        private RichTextBox myRichText;

        public FormRichTextEditor(DBSetting dbSetting, DataTable table, int rowIndex, string fieldName, string caption, bool editable)
        {
            myDBSetting = dbSetting;
            myFieldName = fieldName;
            myEditable = editable;
            if (table != null && rowIndex >= 0)
            {
                if (rowIndex < table.DefaultView.Count)
                    myRow = table.DefaultView[rowIndex].Row;
                else if (rowIndex < table.Rows.Count)
                    myRow = table.Rows[rowIndex];
            }

            myRichText = new RichTextBox();
            myRichText.Dock = DockStyle.Fill;
            myRichText.ReadOnly = !editable;
            string text = myRow == null || myRow[fieldName] == DBNull.Value ? "" : myRow[fieldName].ToString();
            myIsRtf = text.Length == 0 || text.StartsWith(@"{\rtf", StringComparison.Ordinal);
            if (text.Length > 0 && myIsRtf)
            {
                try
                {
                    myRichText.Rtf = text;
                }
                catch (ArgumentException)
                {
                    myRichText.Text = text;
                }
            }
            else
                myRichText.Text = text;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;

            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = editable ? "Cancel" : "Close";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.SetBounds(buttons.Width - 83, 7, 75, 23);
            buttons.Controls.Add(btnCancel);
            CancelButton = btnCancel;

            if (editable && myRow != null)
            {
                SimpleButton btnOK = new SimpleButton();
                btnOK.Text = "OK";
                btnOK.DialogResult = DialogResult.OK;
                btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                btnOK.SetBounds(buttons.Width - 164, 7, 75, 23);
                btnOK.Click += new EventHandler(btnOK_Click);
                buttons.Controls.Add(btnOK);
            }

            Controls.Add(myRichText);
            Controls.Add(buttons);
            Text = caption;
            ClientSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (myRow == null || !myEditable)
                return;
            myRow[myFieldName] = myIsRtf ? myRichText.Rtf : myRichText.Text;
        }
    }
}
