/*
 * Builds a fixed-size dialog with three labelled editors (date, document number, numbering
 * format), an optional check box and OK/Cancel buttons. Subclasses fill and read the editors
 * through DocDate and DocNo, which are protected, and through DocNoFormat and UseCancelDoc, which
 * are public. Each property reads or writes its editor directly. The dialog itself validates
 * nothing.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// The plainest dialog of the bad debt windows (FormManageARBadDebt, FormManageAPBadDebt) for
    /// the document they are about to post: its date, its number ("&lt;&lt;New&gt;&gt;" = the next
    /// number of the format), the numbering format, and whether cancelled documents' numbers are
    /// used again (shown only when the caller offers it). The callers' last argument (ignoreDate /
    /// isShowAgingMonth) keeps the date as given.
    /// </summary>
    public class FormSetDocNoFormat : XtraForm
    {
        protected readonly DBSetting myDBSetting;
        private DateEdit dateEditDocDate;
        private TextEdit textEditDocNo;
        private TextEdit textEditDocNoFormat;
        private CheckEdit checkEditUseCancelDoc;

        /// <summary>
        /// keepDate disables the date editor, so only DocDate can change the date. allowEditDocNo
        /// false makes the number read-only to the user, but DocNo still sets it. showUseCancelDoc
        /// false only hides the check box; UseCancelDoc still reads and writes its Checked state.
        /// </summary>
        protected FormSetDocNoFormat(DBSetting dbSetting, string caption, bool allowEditDocNo, bool showUseCancelDoc, bool keepDate)
        {
            myDBSetting = dbSetting;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            dateEditDocDate = new DateEdit();
            dateEditDocDate.Enabled = !keepDate;
            textEditDocNo = new TextEdit();
            textEditDocNo.Properties.ReadOnly = !allowEditDocNo;
            textEditDocNoFormat = new TextEdit();
            checkEditUseCancelDoc = new CheckEdit();
            checkEditUseCancelDoc.Text = "Use cancelled document numbers";
            checkEditUseCancelDoc.Visible = showUseCancelDoc;
            string[] captions = { "Date", "Document No", "Numbering Format" };
            Control[] editors = { dateEditDocDate, textEditDocNo, textEditDocNoFormat };
            for (int i = 0; i < editors.Length; i++)
            {
                LabelControl label = new LabelControl();
                label.Text = captions[i];
                // Row i puts its label at 15 + i*26 and its editor at 12 + i*26, so the editors
                // sit at 12, 38 and 64. The check box at 90 continues the same 26-pixel step.
                label.SetBounds(12, 15 + i * 26, 110, 20);
                editors[i].SetBounds(130, 12 + i * 26, 180, 20);
                Controls.Add(label);
                Controls.Add(editors[i]);
            }
            checkEditUseCancelDoc.SetBounds(130, 90, 200, 20);
            SimpleButton okButton = new SimpleButton();
            okButton.Text = "OK";
            okButton.SetBounds(154, 120, 75, 23);
            // OK closes the dialog through DialogResult without any check, so callers must
            // validate the values after ShowDialog returns OK.
            okButton.DialogResult = DialogResult.OK;
            SimpleButton cancelButton = new SimpleButton();
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(235, 120, 75, 23);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { checkEditUseCancelDoc, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // The height of 155 leaves room below the buttons, whose bottom edge is at 120 + 23 =
            // 143.
            ClientSize = new System.Drawing.Size(322, 155);
        }

        protected DateTime DocDate
        {
            // This returns the editor's full DateTime, time part included; callers that need only
            // the date must strip the time themselves.
            get { return dateEditDocDate.DateTime; }
            set { dateEditDocDate.DateTime = value; }
        }

        protected string DocNo
        {
            get { return textEditDocNo.Text; }
            set { textEditDocNo.Text = value; }
        }

        public string DocNoFormat
        {
            get { return textEditDocNoFormat.Text; }
            set { textEditDocNoFormat.Text = value; }
        }

        public bool UseCancelDoc
        {
            get { return checkEditUseCancelDoc.Checked; }
            set { checkEditUseCancelDoc.Checked = value; }
        }
    }
}
