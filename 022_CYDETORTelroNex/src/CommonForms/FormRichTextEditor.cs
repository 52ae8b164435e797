using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.CommonForms
{
    /// <summary>
    /// Shows one text field of one row (a rich text field such as FurtherDescription or Note) in
    /// a rich text box, titled "Edit {caption}" or "View {caption} - [ Read Only ]". rowIndex is
    /// the row's index in the table's default view, as a grid's data source row index is (the same
    /// as in Rows while the view is neither sorted nor filtered). When editable, Save writes the
    /// text back into the field and closes with OK, as RTF if the field held RTF or nothing, else
    /// as plain text; closing otherwise with changes asks whether to save them. Without edit
    /// rights the box is read only.
    /// </summary>
    public class FormRichTextEditor : Form
    {
        private DBSetting myDBSetting;
        private DataRow myRow;
        private string myFieldName;
        private bool myEditable;
        private bool myIsRtf;
        private bool mySaved;
        private RichTextBox myRichText;

        public FormRichTextEditor(DBSetting dbSetting, DataTable table, int rowIndex, string fieldName, string caption, bool editable)
            : this(dbSetting, table == null ? null : table.DefaultView, rowIndex, fieldName, caption, editable)
        {
        }

        /// <summary>Edits the field of the view's row at rowIndex (a grid's data source row index).</summary>
        public FormRichTextEditor(DBSetting dbSetting, DataView view, int rowIndex, string fieldName, string caption, bool editable)
        {
            myDBSetting = dbSetting;
            myFieldName = fieldName;
            if (view != null && rowIndex >= 0)
            {
                if (rowIndex < view.Count)
                    myRow = view[rowIndex].Row;
                else if (view.Table != null && rowIndex < view.Table.Rows.Count)
                    myRow = view.Table.Rows[rowIndex];
            }
            myEditable = editable && myRow != null;

            myRichText = new RichTextBox();
            myRichText.Dock = DockStyle.Fill;
            myRichText.ReadOnly = !myEditable;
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
            myRichText.Modified = false;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.Width = 600;

            SimpleButton btnClose = new SimpleButton();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.SetBounds(buttons.Width - 83, 7, 75, 23);
            buttons.Controls.Add(btnClose);
            CancelButton = btnClose;

            if (myEditable)
            {
                SimpleButton btnSave = new SimpleButton();
                btnSave.Text = Localizer.GetString(FormRichTextEditorStringId.Save);
                btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                btnSave.SetBounds(buttons.Width - 164, 7, 75, 23);
                btnSave.Click += delegate
                {
                    Save();
                    DialogResult = DialogResult.OK;
                };
                buttons.Controls.Add(btnSave);
            }

            Controls.Add(myRichText);
            Controls.Add(buttons);
            Text = Localizer.GetString(myEditable ? FormRichTextEditorStringId.EditCaption : FormRichTextEditorStringId.ViewCaption, caption);
            ClientSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        private void Save()
        {
            myRow[myFieldName] = myIsRtf ? myRichText.Rtf : myRichText.Text;
            myRichText.Modified = false;
            mySaved = true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (myEditable && !mySaved && myRichText.Modified && DialogResult != DialogResult.OK)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormRichTextEditorStringId.DataModified)))
                {
                    Save();
                    DialogResult = DialogResult.OK;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
