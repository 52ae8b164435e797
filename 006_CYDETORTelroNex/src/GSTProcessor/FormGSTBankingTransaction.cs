/*
 * Pays a GST amount through CIMB online banking and books the payment. The constructor reads CIMB
 * credentials, the debit account, the payment method and the GST control account from GST
 * settings, and fills read-only fields with the registration number, filing period and amount.
 * Submit makes two bank calls in order: InitiatePayment to verify the registration number, then,
 * after user confirmation, ExecutePayment. On success it either creates a payment voucher and
 * links it with UpdateCIMBRefNo, or updates with -1 when a cash book key was supplied. Every
 * failed step resets DialogResult so the dialog stays open for another try.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Globalization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.GL.CashBook;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [CYDETOR.Application.SingleInstanceThreadForm()]
    public class FormGSTBankingTransaction : XtraForm
    {
        private GSTProcessorCommand myCommand;
        private string myCorporateID;
        private string mySystemID;
        private string myAuthorizationKey;
        private string myDebitAccNo;
        private string myGSTAccNo;
        private string myReturnRefNo;
        private string myFillingDate;
        private string myCIMBPaymentMethod;
        private string myGSTControlAccNo;
        private decimal myGSTAmountPayable;
        private long myGSTKey;
        /// <summary>
        /// Null or -1 means no cash book document exists yet, so Submit asks for voucher details
        /// and creates one; any other value skips voucher creation.
        /// </summary>
        private object myCBKey;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.TextEdit textEditBankRefNo;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEditGSTAmount;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit memoEditStatus;
        private DevExpress.XtraEditors.SimpleButton btnSubmit;
        private DevExpress.XtraEditors.TextEdit textEditCompanyName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit textEditGSTRegisterNo;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEditFillingPeriod;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit textEditFillingMediaNo;
        private DevExpress.XtraEditors.LabelControl labelControl7;

        /// <summary>
        /// Holds the bank's return reference after ExecutePayment; it is set to an empty string
        /// just before that call and stays null if Submit never reaches it.
        /// </summary>
        public string ReturnRefNo
        {
            get
            {
                return myReturnRefNo;
            }
        }

        public FormGSTBankingTransaction(GSTProcessorCommand command, GSTSettingCommand gstSettingCommand, long gstKey, string fillingDate, decimal taxAmount, object cbKey)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myCommand = command;
            myCorporateID = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CIMBCorporateID);
            mySystemID = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CIMBSystemID);
            myAuthorizationKey = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CIMBAuthorizationKey);
            myDebitAccNo=gstSettingCommand.GetGSTSettingInString(GSTSettingName.CIMBBankAccNo);
            myCIMBPaymentMethod = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CIMBPaymentMethod);
            myGSTControlAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.GSTControlAccNo);

            // The same registration number is shown to the user and passed to both bank calls.
            myGSTAccNo = myCommand.GetTaxRegistrationNo();
            textEditGSTRegisterNo.Text = myGSTAccNo;

            textEditFillingPeriod.Text = fillingDate;
            myGSTKey = gstKey;

            myFillingDate = fillingDate;
            textEditGSTAmount.EditValue = taxAmount;
            // The amount is kept in a field as well as the edit; the voucher uses the field, while
            // ExecutePayment reads the edit's value.
            myGSTAmountPayable = taxAmount;

            myCBKey = cbKey;

            // Gives the read-only amount edit the database's currency display format and the
            // shared parse handler.
            DecimalNumberFormatInfo currencyFormat = DecimalSetting.GetOrCreate(myCommand.DBSetting).GetCurrencyDisplayFormatInfo();
            SetupNullableTextEdit(textEditGSTAmount.Properties, currencyFormat);
        }

        /// <summary>
        /// Submit carries DialogResult OK, so each early exit sets DialogResult to None; without
        /// that the form would close after any validation or bank failure.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {

            try
            {
                if (myCIMBPaymentMethod == "")
                {
                    AppMessage.ShowInformationMessage(CYDETOR.Localization.Localizer.GetString(GSTProcessorString.ShowMsg_ConfigureCIMBPaymentMethod));
                    this.DialogResult = DialogResult.None;
                    return;
                }

                DateTime pvDocDate = DateTime.Today;
                string pvDocNo = "<<New>>";
                string docNoFormat = "PV Default";

                //Ask and set PV Doc No and Date
                if (myCBKey== null || CYDETOR.Data.Convert.ToInt64(myCBKey) == -1)
                {
                    // Cancelling this dialog aborts Submit before any bank call, leaving the GST
                    // dialog open.
                    using (FormSetPVDocDate form = new FormSetPVDocDate(myCommand.DBSetting))
                    {
                        form.PVDate = pvDocDate;

                        form.PVDocNo = pvDocNo;
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            pvDocDate = form.PVDate;
                            pvDocNo = form.PVDocNo;

                            docNoFormat = form.DocNoFormat;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }

                DBRegistry registry = DBRegistry.Create(myCommand.DBSetting);
                // The initiation number is today's date in yyyyMMdd form followed by the next
                // global unique key, so each bank request carries a fresh, date-prefixed number.
                string iniNumber = DateTime.Now.Date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());

                string companyName = "";
                string bankTransID = "";
                string statusCode = "";
                string statusDesc = "";

                CIMBGSTPayment.InitiatePayment(myCorporateID, mySystemID, myAuthorizationKey, iniNumber, myGSTAccNo, ref companyName, ref bankTransID, ref statusCode, ref statusDesc);
                textEditCompanyName.Text = companyName;
                // The status memo shows the bank's code and description even on failure, so the
                // user can see why the check stopped.
                memoEditStatus.Text = CYDETOR.Localization.Localizer.GetString(GSTBankingTransactionStringId.MemoStatus1, statusCode, statusDesc, companyName, bankTransID);

                // Initiation accepts either "00" or "0" as success; anything else stops here
                // before any money moves.
                if (statusCode != "00" && statusCode != "0")
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (!AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(GSTBankingTransactionStringId.ConfirmMessage_SubmitGST)))
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // The pay date uses ddMMyyyy order, unlike the yyyyMMdd prefix of the initiation
                // number.
                string payDate = DateTime.Now.Date.ToString("ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture);

                myReturnRefNo = "";
                string dealerReceiptNo = "";
                string paymentStatus = "";
                string paymentSummary = "";

                // A new initiation number is drawn so the execute request does not reuse the one
                // sent for initiation.
                iniNumber = DateTime.Now.Date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                CIMBGSTPayment.ExecutePayment(myCorporateID, mySystemID, myAuthorizationKey, iniNumber, myGSTAccNo, textEditFillingMediaNo.Text, myFillingDate, CYDETOR.Data.Convert.ToDecimal(textEditGSTAmount.EditValue),
                                myDebitAccNo, payDate, ref myReturnRefNo, ref dealerReceiptNo, ref paymentStatus, ref paymentSummary);
                textEditBankRefNo.Text = myReturnRefNo;

                memoEditStatus.Text = CYDETOR.Localization.Localizer.GetString(GSTBankingTransactionStringId.MemoStatus2, paymentStatus, paymentSummary, myReturnRefNo, dealerReceiptNo);

                // Execution is judged only by "00"; on any other status no voucher is created and
                // the CIMB reference is not stored.
                if (paymentStatus != "00")
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Repeats the earlier test, so the voucher uses the doc number, date and format
                // chosen in the PV dialog.
                if (myCBKey == null || CYDETOR.Data.Convert.ToInt64(myCBKey) == -1)
                {

                    // The voucher gets one payment line and one detail line, both for the full
                    // payable amount against the GST control account, so both sides carry the same
                    // total.
                    CashBook cb = CashBookCommand.Create(myCommand.DBSetting).AddNew(CashBookType.PaymentVoucher);
                    cb.DocNo = pvDocNo;
                    cb.DocNoFormatName = docNoFormat;
                    cb.DocDate = pvDocDate;
                    cb.DealWith = "CIMB Online";
                    cb.Description = CYDETOR.Localization.Localizer.GetString(GSTBankingTransactionStringId.PaymentForGSTFillingPeriod,textEditFillingPeriod.Text);

                    CashBookPaymentDetail pd = cb.AddPaymentDetail();
                    pd.PaymentMethod = myCIMBPaymentMethod;
                    pd.PaymentAmount = myGSTAmountPayable;
                    pd.BankChargeTaxType = System.DBNull.Value;
                                        
                    CashBookDetail detail = cb.AddDetail();
                    detail.AccNo = myGSTControlAccNo;
                    detail.Amount = myGSTAmountPayable;
                    detail.TaxType = System.DBNull.Value;
                    // The voucher is saved before its DocKey is passed to UpdateCIMBRefNo.
                    cb.Save();

                    myCommand.UpdateCIMBRefNo(myGSTKey, myReturnRefNo, textEditFillingMediaNo.Text, cb.DocKey);
                }
                else
                {
                    // An existing cash book document is not touched; -1 is passed in place of a
                    // new document key.
                    myCommand.UpdateCIMBRefNo(myGSTKey, myReturnRefNo, textEditFillingMediaNo.Text,-1);
                }

                // Closing here keeps the OK result set by the Submit button, which the caller can
                // pair with ReturnRefNo.
                this.Close();
            }
            catch (Exception exp)
            {
                // Any exception, from the bank calls or from saving, is shown as a message and
                // keeps the dialog open.
                this.DialogResult = DialogResult.None;
                AppMessage.ShowErrorMessage(exp.Message);
            }
        }

        /// <summary>
        /// Right-aligns the edit, applies the decimal format, selects all text on click, and routes
        /// typed input through ParseTextEditValue.
        /// </summary>
        protected static void SetupNullableTextEdit(DevExpress.XtraEditors.Repository.RepositoryItem r, DecimalNumberFormatInfo format)
        {
            r.Appearance.Options.UseTextOptions = true;
            r.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            r.DisplayFormat.Format = format;
            r.Click += new EventHandler(TextEdit_Click);
            r.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(ParseTextEditValue);
        }

        private static void TextEdit_Click(object sender, EventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;

            if (textEdit != null)
            {
                textEdit.SelectAll();
            }
        }

        /// <summary>
        /// Converts edited text back to a value: empty input becomes DBNull, and numbers are
        /// rounded by the edit's own DecimalNumberFormatInfo; an int input stays an int after
        /// rounding.
        /// </summary>
        private static void ParseTextEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            e.Handled = false;

            if (e.Value == null || e.Value.ToString().Length == 0)
            {
                e.Value = System.DBNull.Value;
                e.Handled = true;
                return;
            }

            try
            {
                TextEdit textEdit = sender as TextEdit;

                if (textEdit != null)
                {
                    // When the display format is not a DecimalNumberFormatInfo, Handled stays
                    // false and the editor's default parsing applies.
                    DecimalNumberFormatInfo nf = textEdit.Properties.DisplayFormat.Format as DecimalNumberFormatInfo;
                    if (nf != null)
                    {
                        decimal value = CYDETOR.Data.Convert.ToDecimal(e.Value);
                        value = nf.Round(value);

                        if (e.Value.GetType() == typeof(int))
                        {
                            e.Value = (int)value;
                        }
                        else
                        {
                            e.Value = value;
                        }

                        e.Handled = true;
                    }
                }
            }
            catch (Exception)
            {
                // A failed conversion sets the value to zero but leaves Handled false.
                e.Value = decimal.Zero;
            }
        }

        /// <summary>
        /// Releases the designer container's components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the bank reference, amount, company name, registration number and
        /// filing period edits are read-only; the filing media number edit, limited to 15
        /// characters, is the user input. Cancel is the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTBankingTransaction));
            this.textEditBankRefNo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEditGSTAmount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.memoEditStatus = new DevExpress.XtraEditors.MemoEdit();
            this.btnSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.textEditCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.textEditGSTRegisterNo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEditFillingPeriod = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEditFillingMediaNo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBankRefNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGSTAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGSTRegisterNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFillingPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFillingMediaNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditBankRefNo
            // 
            resources.ApplyResources(this.textEditBankRefNo, "textEditBankRefNo");
            this.textEditBankRefNo.Name = "textEditBankRefNo";
            this.textEditBankRefNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEditBankRefNo.Properties.Appearance.BackColor")));
            this.textEditBankRefNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditBankRefNo.Properties.Appearance.Font")));
            this.textEditBankRefNo.Properties.Appearance.Options.UseBackColor = true;
            this.textEditBankRefNo.Properties.Appearance.Options.UseFont = true;
            this.textEditBankRefNo.Properties.MaxLength = 32;
            this.textEditBankRefNo.Properties.ReadOnly = true;
            this.textEditBankRefNo.TabStop = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // textEditGSTAmount
            // 
            resources.ApplyResources(this.textEditGSTAmount, "textEditGSTAmount");
            this.textEditGSTAmount.Name = "textEditGSTAmount";
            this.textEditGSTAmount.Properties.ReadOnly = true;
            this.textEditGSTAmount.TabStop = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // memoEditStatus
            // 
            resources.ApplyResources(this.memoEditStatus, "memoEditStatus");
            this.memoEditStatus.Name = "memoEditStatus";
            this.memoEditStatus.TabStop = false;
            this.memoEditStatus.UseOptimizedRendering = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // textEditCompanyName
            // 
            resources.ApplyResources(this.textEditCompanyName, "textEditCompanyName");
            this.textEditCompanyName.Name = "textEditCompanyName";
            this.textEditCompanyName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEditCompanyName.Properties.Appearance.BackColor")));
            this.textEditCompanyName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditCompanyName.Properties.Appearance.Font")));
            this.textEditCompanyName.Properties.Appearance.Options.UseBackColor = true;
            this.textEditCompanyName.Properties.Appearance.Options.UseFont = true;
            this.textEditCompanyName.Properties.MaxLength = 32;
            this.textEditCompanyName.Properties.ReadOnly = true;
            this.textEditCompanyName.TabStop = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textEditGSTRegisterNo
            // 
            resources.ApplyResources(this.textEditGSTRegisterNo, "textEditGSTRegisterNo");
            this.textEditGSTRegisterNo.Name = "textEditGSTRegisterNo";
            this.textEditGSTRegisterNo.Properties.ReadOnly = true;
            this.textEditGSTRegisterNo.TabStop = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // textEditFillingPeriod
            // 
            resources.ApplyResources(this.textEditFillingPeriod, "textEditFillingPeriod");
            this.textEditFillingPeriod.Name = "textEditFillingPeriod";
            this.textEditFillingPeriod.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditFillingPeriod.Properties.Appearance.Font")));
            this.textEditFillingPeriod.Properties.Appearance.Options.UseFont = true;
            this.textEditFillingPeriod.Properties.MaxLength = 32;
            this.textEditFillingPeriod.Properties.ReadOnly = true;
            this.textEditFillingPeriod.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // textEditFillingMediaNo
            // 
            resources.ApplyResources(this.textEditFillingMediaNo, "textEditFillingMediaNo");
            this.textEditFillingMediaNo.Name = "textEditFillingMediaNo";
            this.textEditFillingMediaNo.Properties.MaxLength = 15;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl7.Appearance.Font")));
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // FormGSTBankingTransaction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.textEditFillingMediaNo);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.textEditFillingPeriod);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textEditGSTRegisterNo);
            this.Controls.Add(this.textEditBankRefNo);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.textEditGSTAmount);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.memoEditStatus);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.textEditCompanyName);
            this.Controls.Add(this.labelControl2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGSTBankingTransaction";
            ((System.ComponentModel.ISupportInitialize)(this.textEditBankRefNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGSTAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGSTRegisterNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFillingPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFillingMediaNo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
