/*
 * Collects the credit note details in a fixed dialog whose editors are stacked by AddRow, with the
 * lookups filled on Load from DefaultLookupEditBuilder. Callers set and read the values through
 * the CN properties, while DocNoFormat can only be read. The numbering format lookup is enabled
 * and filled only when the constructor's newDocNo is true, and the number box is always read-only.
 * OK keeps the dialog open until a date is entered.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    /// <summary>
    /// Asked while saving a receive payment that gives a cash discount: the date, number, reason
    /// and tax code of the A/R credit note the discount is booked through. For a new credit note
    /// the number shows "&lt;&lt;New&gt;&gt;" and a numbering format can be chosen (DocNoFormat);
    /// an existing note keeps its number. OK needs a date. The designer half is not part of the
    /// project: the plainest layout.
    /// </summary>
    public class FormSetCNDocDate : XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly bool myNewDocNo;
        private readonly DateEdit dateEditCNDate;
        private readonly TextEdit textEditCNDocNo;
        private readonly TextEdit textEditReason;
        private readonly LookUpEdit lookUpEditTaxCode;
        private readonly LookUpEdit lookUpEditDocNoFormat;

        /// <summary>
        /// newDocNo decides both whether the format lookup can be used and whether Load fills it.
        /// </summary>
        public FormSetCNDocDate(DBSetting dbSetting, bool newDocNo)
        {
            myDBSetting = dbSetting;
            myNewDocNo = newDocNo;
            Text = "Credit Note of the Discount";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            // top is the y position of the next row, and each AddRow adds 28. Five rows starting
            // at 12 end at 152, so the buttons sit at 158 and the client height becomes 192.
            int top = 12;
            dateEditCNDate = new DateEdit();
            AddRow("CN Date", dateEditCNDate, ref top);
            lookUpEditDocNoFormat = new LookUpEdit();
            AddRow("Numbering Format", lookUpEditDocNoFormat, ref top);
            textEditCNDocNo = new TextEdit();
            AddRow("CN No.", textEditCNDocNo, ref top);
            textEditReason = new TextEdit();
            AddRow("Reason", textEditReason, ref top);
            lookUpEditTaxCode = new LookUpEdit();
            AddRow("Tax Code", lookUpEditTaxCode, ref top);

            SimpleButton okButton = new SimpleButton();
            okButton.Text = "OK";
            okButton.SetBounds(196, top + 6, 75, 23);
            okButton.DialogResult = DialogResult.OK;
            okButton.Click += new EventHandler(okButton_Click);
            SimpleButton cancelButton = new SimpleButton();
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(280, top + 6, 75, 23);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(370, top + 40);

            lookUpEditDocNoFormat.Enabled = newDocNo;
            // The number is never typed here; callers put it in through CNDocNo.
            textEditCNDocNo.Properties.ReadOnly = true;
            Load += new EventHandler(FormSetCNDocDate_Load);
        }

        /// <summary>
        /// Places the caption at x 12 and its editor at x 130 on the same row, then moves top down
        /// for the next row.
        /// </summary>
        private void AddRow(string caption, Control editor, ref int top)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.SetBounds(12, top + 3, 110, 20);
            editor.SetBounds(130, top, 225, 22);
            Controls.Add(label);
            Controls.Add(editor);
            top += 28;
        }

        private void FormSetCNDocDate_Load(object sender, EventArgs e)
        {
            try
            {
                // The tax code list is always built, but the numbering formats only for a new
                // note, matching the format lookup's Enabled state.
                DefaultLookupEditBuilder builder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
                builder.TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(lookUpEditTaxCode.Properties, myDBSetting);
                if (myNewDocNo)
                    builder.CreditNoteDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
            }
            catch (Exception ex)
            {
                // A load error is shown but the dialog stays open, with the lookups that failed
                // left empty.
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // An empty date, either null or DBNull, focuses the date box and resets DialogResult
            // to None, so the OK button does not close the dialog.
            if (dateEditCNDate.EditValue == null || dateEditCNDate.EditValue == DBNull.Value)
            {
                dateEditCNDate.Focus();
                DialogResult = DialogResult.None;
            }
        }

        public DateTime CNDate
        {
            // Reads the editor's DateTime value; because OK demands a date, a caller reading this
            // after OK gets the entered date.
            get { return dateEditCNDate.DateTime; }
            set { dateEditCNDate.DateTime = value; }
        }

        public string CNDocNo
        {
            get { return textEditCNDocNo.Text; }
            set { textEditCNDocNo.Text = value; }
        }

        public string CNReason
        {
            get { return textEditReason.Text; }
            set { textEditReason.Text = value; }
        }

        public string CNTaxCode
        {
            // An empty lookup gives an empty string rather than null.
            get { return lookUpEditTaxCode.EditValue == null ? "" : lookUpEditTaxCode.EditValue.ToString(); }
            set { lookUpEditTaxCode.EditValue = value; }
        }

        /// <summary>The numbering format chosen for a new credit note; empty for the default.</summary>
        public string DocNoFormat
        {
            // Stays empty when no format is picked, which includes every time the lookup is
            // disabled for an existing note.
            get { return lookUpEditDocNoFormat.EditValue == null ? "" : lookUpEditDocNoFormat.EditValue.ToString(); }
        }
    }
}
