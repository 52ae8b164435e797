/*
 * Shows a cash payment dialog for a sales or purchase document: the constructor fills read-only
 * total fields from the caller's figures, and the user types the cash received. Leaving the cash
 * field recomputes the change, and the OK handler checks the entry before the dialog can close
 * with OK. Pressing F5 enters the exact amount due and runs the same OK path. Afterwards the
 * caller reads the outcome through the CashAmount, Change and DoNoPrintReceipt properties.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing
{
    public partial class FormCashPayment : DevExpress.XtraEditors.XtraForm
    {
        private bool myIsSales;
        /// <summary>
        /// Net total plus rounding adjustment, fixed at construction; it drives the change figure,
        /// the F5 shortcut and the full-amount hint.
        /// </summary>
        private decimal myFinalTotal;
        private DBSetting myDBSetting;

        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        public FormCashPayment(decimal netTotal, decimal roundingAdj, decimal cashAmount, string currencyCode, bool isView, bool isSales, bool isRoundAdj, PrintOptionAfterSave printOption, DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            this.myIsSales = isSales;

            // For example, a net total of 99.98 with a rounding adjustment of 0.02 gives 100.00.
            myFinalTotal = netTotal + roundingAdj;

            this.labelCurrency.Text = currencyCode;
            this.edtTotal.Text = netTotal.ToString();
            this.edtRounding.Text = roundingAdj.ToString();
            this.edtFinalTotal.Text = myFinalTotal.ToString();

            this.edtCash.Text = cashAmount.ToString();
            
            this.edtCash.Enabled = !isView;

            if (isRoundAdj)
            {
                panelRounding.Visible = true;
            }
            else
            {
                panelRounding.Visible = false;
                // Without this, the hidden rounding panel would leave a blank strip, so the form
                // shrinks by the panel's height.
                this.Height = this.Height - this.panelRounding.Size.Height;
            }

            if (printOption == PrintOptionAfterSave.Preview)
            {
                this.chkPrintReceipt.Text = Localizer.GetString(InvoicingStringId.Code_PreviewReceipt);
            }
            else if (printOption == PrintOptionAfterSave.Print)
            {
                this.chkPrintReceipt.Text = Localizer.GetString(InvoicingStringId.Code_PrintReceipt);
            }
            else
            {
                this.chkPrintReceipt.Visible = false;
                // Unchecking the hidden box keeps DoNoPrintReceipt false when the print option is
                // neither Preview nor Print.
                this.chkPrintReceipt.Checked = false;
            }

            // Applies the same currency editor setup to each of the five amount fields before
            // InitControls processes the whole form.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.SetupRepositoryItem(this.edtCash.Properties, "Currency");
            formControlUtil.SetupRepositoryItem(this.edtTotal.Properties, "Currency");
            formControlUtil.SetupRepositoryItem(this.editChange.Properties, "Currency");
            formControlUtil.SetupRepositoryItem(this.edtRounding.Properties, "Currency");
            formControlUtil.SetupRepositoryItem(this.edtFinalTotal.Properties, "Currency");

            formControlUtil.InitControls(this);

            // The hint label shows the final total formatted as currency, the same amount the F5
            // shortcut enters.
            this.labelPaymentFullAmount.Text = Localizer.GetString(InvoicingStringId.KeyDownPay, myDecimalSetting.FormatCurrency(myFinalTotal));
        }

        private void edtCash_Validated(object sender, EventArgs e)
        {
            // Input that cannot be converted leaves cash at zero, so the change then shows the
            // negative final total.
            decimal cashAmount = new decimal();

            try
            {
                cashAmount = CYDETOR.Data.Convert.ToDecimal(this.edtCash.EditValue);
            }
            catch { }

            cashAmount = myDecimalSetting.RoundCurrency(cashAmount);

            // This equals cash minus final total, e.g. cash 120.00 against 100.00 gives 20.00,
            // while an underpayment yields a negative value.
            decimal change = -(myFinalTotal - cashAmount);

            this.editChange.Text = change.ToString();

        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // sbtnOK carries DialogResult.OK, so each failed check sets DialogResult back to None
            // to keep the dialog open and returns focus to the cash field.
            if (edtCash.Text.Length == 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.ShowMessage_EnterCashAmount));
                edtCash.Focus();
                DialogResult = DialogResult.None;return;
            }
            if (this.CashAmount < 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.ShowMessage_PaymentLessThanZero));
                edtCash.Focus();
                DialogResult = DialogResult.None;return;
            }

            // Paying less than the final total is allowed only with the access right for the
            // document side, sales or purchase.
            bool isAccessible = false;

            if (myIsSales)
            {
                isAccessible = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_ACCEPT_LESS_PAYMENT", false);
            }
            else
            {
                isAccessible = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_ACCEPT_LESS_PAYMENT", false);
            }

            decimal finalTotal = CYDETOR.Data.Convert.ToDecimal(this.edtFinalTotal.EditValue);

            if (this.CashAmount < finalTotal && isAccessible == false)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.ShowMessage_PaymentCannotSmallerThanFinalTotal));
                edtCash.Focus();
                DialogResult = DialogResult.None;
                return;
            }
        }

        private void FormCashPayment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // KeyPreview is on, so F5 is caught from any control; PerformClick then runs the
                // same checks against the amount just entered.
                this.edtCash.EditValue = myFinalTotal;
                this.sbtnOK.PerformClick();
            }
        }


    }

}
