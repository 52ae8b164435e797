/*
 * Runs a dialog that collects a journal entry document number, an optional number format and a
 * one-letter supply choice. The letter is "N" for non-taxable, "B" for both, and "T" otherwise.
 * Before showing the dialog, the caller sets JEDocNo, JEDate and ReferATMSJEIsNonTaxableSupply.
 * Load copies these into the controls, and the OK click copies them back along with DocNoFormat.
 * When the format lookup is visible and the number reads "<<New>>", the caption previews the next
 * "JE" document number for the chosen format and date.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public partial class FormSetATMSJEDocNo : DevExpress.XtraEditors.XtraForm
    {
        string myJEDocNo = string.Empty;
        string myDocNoFormat = string.Empty;
        /// <summary>
        /// Defaults to "T", which Load shows as the taxable-supply choice.
        /// </summary>
        string myReferATMSJEIsNonTaxableSupply ="T";

        DBSetting myDBSetting;
        DateTime myJEDate;

        public DateTime JEDate
        {
            get { return myJEDate; }
            // Keeps only the date part, so a value with a time of day still gives the same number
            // preview.
            set { myJEDate = value.Date; }
        }

        public string JEDocNo
        {
            get { return myJEDocNo;}
            set {myJEDocNo = value ;}
        }

        /// <summary>
        /// Has no setter. It stays empty until OK is clicked, and then holds the lookup's display
        /// text.
        /// </summary>
        public string DocNoFormat
        {
            get { return myDocNoFormat; }
        }
        public String ReferATMSJEIsNonTaxableSupply
        {
            get { return myReferATMSJEIsNonTaxableSupply; }
            set { myReferATMSJEIsNonTaxableSupply = value; }
        }

        public FormSetATMSJEDocNo(DBSetting dbSetting, bool showDocNoFormat)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            this.Icon = TelroNex.Application.Icon;
            // The visibility set here also controls whether SetWindowCaption changes the caption
            // at all.
            lookUpEditDocNoFormat.Visible = showDocNoFormat;
        }

        private void FormSetATMSJEDocNo_Load(object sender, EventArgs e)
        {
            textEditDocNo.EditValue = myJEDocNo;
            // Any value other than "N" or "B", including null, selects the taxable choice. The
            // three check edits share radio group 0.
            if (myReferATMSJEIsNonTaxableSupply == "N")
            {
                chkJENonTaxableSupply.Checked = true;
            }
            else if (myReferATMSJEIsNonTaxableSupply == "B")
            {
                chkJEBoth.Checked = true;
            }
            else
            {
                chkJETaxableSupply.Checked = true;
            }
            // The format lookup is filled here, after the controls have their values.
            // SetWindowCaption runs last so the caption reflects the loaded state.
            DefaultLookupEditBuilder lookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            lookupEditBuilder.JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);

            SetWindowCaption();
        }

        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The OK button has DialogResult OK, so setting None here keeps the dialog open when
            // the number is empty.
            if (textEditDocNo.Visible && textEditDocNo.Text.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterDocumentNo));
                textEditDocNo.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            myJEDocNo = textEditDocNo.Text;
            myDocNoFormat = lookUpEditDocNoFormat.Text;

            // Exactly one box is checked in the shared radio group. If neither N nor B is checked,
            // the value falls back to "T".
            if(chkJENonTaxableSupply.Checked)
            {
                myReferATMSJEIsNonTaxableSupply = "N";
            }
            else if (chkJEBoth.Checked)
            {
                myReferATMSJEIsNonTaxableSupply = "B";
            }
            else
            {
                myReferATMSJEIsNonTaxableSupply = "T";
            }
        }

        private void SetWindowCaption()
        {
            // Without the format lookup, the caption keeps whatever text it already has.
            if (!lookUpEditDocNoFormat.Visible) return;
            String windowCaption = Localizer.GetString(ARAPStringId.Code_JournalEntryForATMS);
            // The comparison ignores case, so "<<new>>" also triggers the preview.
            if (0 == string.Compare(textEditDocNo.Text, "<<New>>", true))
            {
                string docNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).GetDocumentNo("JE", lookUpEditDocNoFormat.Text, myJEDate);
                windowCaption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, windowCaption, docNo);
            }
            this.Text = windowCaption;
        }

    }
}
