/*
 * Prompts for the tax account and tax percentage of one tax code and returns them through TaxAccNo
 * and TaxRate. The constructor builds the controls and then fills the account lookup from the
 * database setting. Clicking OK tests, in order, a missing account, a blank rate, an unparsable
 * rate and a negative rate. Only the first failure is reported, and its control gets focus while
 * the dialog stays open.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport
{
    /// <summary>
    /// Modal prompt for the tax account and tax percentage of a tax code the import creates on
    /// the fly. OK succeeds only when an account is chosen and the percentage is zero or more.
    /// </summary>
    public class FormTaxType : XtraForm
    {
        private DBSetting myDBSetting;
        private Label lblMessage;
        private LabelControl lblTaxAccNo;
        private LabelControl lblTaxRate;
        private LookUpEdit luTaxAccNo;
        private TextEdit txtTaxRate;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;

        public string TaxAccNo
        {
            // A null selection becomes "", so the OK check can treat "no account chosen" as length
            // zero.
            get { return luTaxAccNo.EditValue == null ? "" : luTaxAccNo.EditValue.ToString(); }
        }

        public decimal TaxRate
        {
            get { return Convert.ToDecimal(txtTaxRate.EditValue); }
        }

        public FormTaxType(string message, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            lblMessage.Text = message;
            // This must come after InitializeComponent, because luTaxAccNo has to exist before its
            // list is built from myDBSetting.
            new AllAccountLookupEditBuilder().BuildLookupEdit(luTaxAccNo.Properties, myDBSetting);
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            decimal rate;
            // The else-if chain leaves at most one error, and wrong is set with it, so Focus below
            // is never reached on null.
            Control wrong = null;
            string error = null;
            if (TaxAccNo.Length == 0)
            {
                error = Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNo);
                wrong = luTaxAccNo;
            }
            else if (txtTaxRate.EditValue == null || txtTaxRate.EditValue.ToString().Trim().Length == 0)
            {
                // Whitespace-only input such as "  " is treated as not entered, not as a parse
                // failure.
                error = Localizer.GetString(ImportExportStringId.ErrorMessage_EnterNewTaxPercentage);
                wrong = txtTaxRate;
            }
            else if (!decimal.TryParse(txtTaxRate.EditValue.ToString(), out rate))
            {
                error = Localizer.GetString(ImportExportStringId.ErrorMessage_EnterCorrectValue);
                wrong = txtTaxRate;
            }
            else if (rate < 0)
            {
                // A value is only rejected here when it is below zero; for example, -5 fails while
                // 0 is accepted as a percentage.
                error = Localizer.GetString(ImportExportStringId.ErrorMessage_TaxPercentageRateMustPositiveValue);
                wrong = txtTaxRate;
            }
            if (error != null)
            {
                AppMessage.ShowErrorMessage(this, error);
                wrong.Focus();
                // This cancels the OK button's DialogResult.OK, so the modal form remains open
                // until the input is corrected.
                this.DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            lblMessage = new Label { Left = 12, Top = 12, Width = 360, Height = 40 };
            lblTaxAccNo = new LabelControl { Left = 12, Top = 62, Text = "Tax Account No." };
            luTaxAccNo = new LookUpEdit { Left = 140, Top = 58, Width = 200 };
            lblTaxRate = new LabelControl { Left = 12, Top = 92, Text = "Tax Percentage" };
            txtTaxRate = new TextEdit { Left = 140, Top = 88, Width = 120 };
            sbtnOK = new SimpleButton { Left = 212, Top = 126, Width = 75, Text = "OK", DialogResult = DialogResult.OK };
            sbtnCancel = new SimpleButton { Left = 297, Top = 126, Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel };
            sbtnOK.Click += new EventHandler(sbtnOK_Click);
            Controls.AddRange(new Control[] { lblMessage, lblTaxAccNo, luTaxAccNo, lblTaxRate, txtTaxRate, sbtnOK, sbtnCancel });
            AcceptButton = sbtnOK;
            CancelButton = sbtnCancel;
            ClientSize = new System.Drawing.Size(384, 162);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormTaxType";
            Text = "Tax Code";
        }
    }
}
