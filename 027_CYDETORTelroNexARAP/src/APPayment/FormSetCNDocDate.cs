// FormSetCNDocDate: asks for the date, number (or "<<New>>" and a number format), reason and tax
// code of the credit note FormAPPaymentEdit raises with a payment. It exists nowhere in the tree;
// written from its caller with a plain layout. OK copies the entries back; an empty number is
// refused.
using System;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    /// <summary>
    /// Dialog for the date, number, numbering format, reason and tax code of a credit note. The
    /// caller sets the CN properties before showing it, Load copies them into the editors, and OK
    /// copies the editors back. After Cancel the properties keep the values the caller set.
    /// </summary>
    public class FormSetCNDocDate : DevExpress.XtraEditors.XtraForm
    {
        private readonly CYDETOR.Data.DBSetting myDBSetting;
        private readonly DevExpress.XtraEditors.DateEdit dateEditCNDate = new DevExpress.XtraEditors.DateEdit();
        private readonly DevExpress.XtraEditors.TextEdit textEditDocNo = new DevExpress.XtraEditors.TextEdit();
        private readonly DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
        private readonly DevExpress.XtraEditors.TextEdit textEditReason = new DevExpress.XtraEditors.TextEdit();
        private readonly DevExpress.XtraEditors.TextEdit textEditTaxCode = new DevExpress.XtraEditors.TextEdit();
        /// <summary>
        /// These fields carry values between the caller and the editors. The editors read them only
        /// in the Load handler, so a property set after the form has loaded is not shown.
        /// </summary>
        private DateTime myCNDate = DateTime.Today;
        private string myCNDocNo = string.Empty;
        private string myCNReason = string.Empty;
        private string myCNTaxCode = string.Empty;
        /// <summary>
        /// It has no setter and only OK fills it, so it stays empty until the user confirms.
        /// </summary>
        private string myDocNoFormat = string.Empty;

        public FormSetCNDocDate(CYDETOR.Data.DBSetting dbSetting, bool showDocNoFormat)
        {
            myDBSetting = dbSetting;
            Text = Localizer.GetString(ARAPStringId.Code_APCreditNote);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(380, 190);
            // Rows are 28 pixels apart, starting 8 from the top. AddRow drops each caption 3
            // pixels to line its text up with the editor.
            AddRow("Date", dateEditCNDate, 8);
            AddRow("Credit Note No.", textEditDocNo, 36);
            AddRow("Number Format", lookUpEditDocNoFormat, 64);
            AddRow("Reason", textEditReason, 92);
            AddRow("Tax Code", textEditTaxCode, 120);
            // When the format is not wanted, the lookup is hidden and Load skips filling its list.
            lookUpEditDocNoFormat.Visible = showDocNoFormat;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 200, Top = 156, Width = 80 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 288, Top = 156, Width = 80 };
            ok.Click += okButton_Click;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // This runs when the form first loads, so it shows whatever the caller set through the
            // properties beforehand.
            Load += delegate
            {
                dateEditCNDate.DateTime = myCNDate;
                textEditDocNo.Text = myCNDocNo;
                textEditReason.Text = myCNReason;
                textEditTaxCode.Text = myCNTaxCode;
                if (lookUpEditDocNoFormat.Visible)
                    new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("PC").BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
            };
        }

        /// <summary>
        /// The setters normalise their input: the date loses its time part, and a null string
        /// becomes empty, so callers never read null back.
        /// </summary>
        public DateTime CNDate { get { return myCNDate; } set { myCNDate = value.Date; } }
        public string CNDocNo { get { return myCNDocNo; } set { myCNDocNo = value ?? string.Empty; } }
        public string CNReason { get { return myCNReason; } set { myCNReason = value ?? string.Empty; } }
        public string CNTaxCode { get { return myCNTaxCode; } set { myCNTaxCode = value ?? string.Empty; } }
        public string DocNoFormat { get { return myDocNoFormat; } }

        /// <summary>
        /// Captions sit at left 8, 110 wide, and editors at left 120, 250 wide and 20 high, so the
        /// label never overlaps its editor.
        /// </summary>
        private void AddRow(string caption, Control editor, int top)
        {
            Controls.Add(new Label { Text = caption, Left = 8, Top = top + 3, Width = 110 });
            editor.SetBounds(120, top, 250, 20);
            Controls.Add(editor);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to None overrides the OK button's own result, which keeps the
            // dialog open until a number is entered.
            if (textEditDocNo.Text.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterDocumentNo));
                DialogResult = DialogResult.None;
                return;
            }
            // The values are copied only after the check passes. The button's OK result then
            // closes the form.
            myCNDate = dateEditCNDate.DateTime.Date;
            myCNDocNo = textEditDocNo.Text;
            myCNReason = textEditReason.Text;
            myCNTaxCode = textEditTaxCode.Text;
            myDocNoFormat = lookUpEditDocNoFormat.Text;
        }
    }
}
