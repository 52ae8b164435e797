/*
 * Prompts for the buy and sell rates of one currency and returns them to the caller through
 * BankBuyRate and BankSellRate. Clicking OK runs CheckRate on the buy rate first and then on the
 * sell rate. The first failure is shown, its box gets focus and the dialog stays open. Cancel
 * closes the dialog without any check.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport
{
    /// <summary>
    /// Modal prompt for the bank buy and sell rates of a currency the import creates on the fly.
    /// OK succeeds only when both rates are given and each is 1 or more.
    /// </summary>
    public class FormCurrency : XtraForm
    {
        private DBSetting myDBSetting;
        private Label lblMessage;
        private LabelControl lblBuyRate;
        private LabelControl lblSellRate;
        private TextEdit txtBankBuyRate;
        private TextEdit txtBankSellRate;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;

        public decimal BankBuyRate
        {
            // Only an OK that passed sbtnOK_Click guarantees this text parses to 1 or more, so
            // read it only after OK.
            get { return Convert.ToDecimal(txtBankBuyRate.EditValue); }
        }

        public decimal BankSellRate
        {
            get { return Convert.ToDecimal(txtBankSellRate.EditValue); }
        }

        public FormCurrency(string message, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            InitializeComponent();
            // InitializeComponent must run first so that lblMessage exists before its text is set.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            lblMessage.Text = message;
        }

        /// <summary>Null when the rate is valid, else the message to show.</summary>
        private static string CheckRate(object value, ImportExportStringId missing, ImportExportStringId belowOne)
        {
            // Whitespace counts as missing, so "  " gives the missing message rather than the
            // parse message.
            if (value == null || value.ToString().Trim().Length == 0)
                return Localizer.GetString(missing);
            decimal rate;
            // Parsing uses the current culture, so "abc" or a wrongly separated number gives the
            // correct-value message.
            if (!decimal.TryParse(value.ToString(), out rate))
                return Localizer.GetString(ImportExportStringId.ErrorMessage_EnterCorrectValue);
            // For example, 0.5 gives the below-one message, while exactly 1 passes.
            if (rate < 1)
                return Localizer.GetString(belowOne);
            return null;
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            string error = CheckRate(txtBankBuyRate.EditValue, ImportExportStringId.ErrorMessage_EnterBankBuyRate, ImportExportStringId.ErrorMessage_BankBuyRateMustLargerOrEqualToOne);
            // The box to focus is paired with the error; it switches to the sell box only when the
            // buy rate passed.
            TextEdit wrong = txtBankBuyRate;
            if (error == null)
            {
                error = CheckRate(txtBankSellRate.EditValue, ImportExportStringId.ErrorMessage_EnterBankSellRate, ImportExportStringId.ErrorMessage_BankSellRateMustLargerOrEqualToOne);
                wrong = txtBankSellRate;
            }
            if (error != null)
            {
                AppMessage.ShowErrorMessage(this, error);
                wrong.Focus();
                // This overrides the OK button's DialogResult.OK, so the modal form stays open for
                // correction.
                this.DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            lblMessage = new Label { Left = 12, Top = 12, Width = 360, Height = 40 };
            lblBuyRate = new LabelControl { Left = 12, Top = 62, Text = "Bank Buy Rate" };
            txtBankBuyRate = new TextEdit { Left = 140, Top = 58, Width = 120 };
            lblSellRate = new LabelControl { Left = 12, Top = 92, Text = "Bank Sell Rate" };
            txtBankSellRate = new TextEdit { Left = 140, Top = 88, Width = 120 };
            sbtnOK = new SimpleButton { Left = 212, Top = 126, Width = 75, Text = "OK", DialogResult = DialogResult.OK };
            sbtnCancel = new SimpleButton { Left = 297, Top = 126, Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel };
            sbtnOK.Click += new EventHandler(sbtnOK_Click);
            Controls.AddRange(new Control[] { lblMessage, lblBuyRate, txtBankBuyRate, lblSellRate, txtBankSellRate, sbtnOK, sbtnCancel });
            AcceptButton = sbtnOK;
            CancelButton = sbtnCancel;
            ClientSize = new System.Drawing.Size(384, 162);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormCurrency";
            Text = "Currency";
        }
    }
}
