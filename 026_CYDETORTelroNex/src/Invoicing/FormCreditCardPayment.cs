/*
 * Shows a modal dialog that collects a credit card payment for either a sale or a purchase and
 * exposes the entered values through read-only properties for the caller to read after it closes.
 * The constructor loads credit card payment methods into a lookup, fills in the totals and a
 * default amount, and preselects an account. That account comes from the caller, else from the
 * last saved choice, else from the first loaded row. Access rights decide whether the card number
 * may be typed. The OK handler checks the inputs and, only when they pass, saves the chosen
 * account for the next dialog of the same kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing
{
    public class FormCreditCardPayment : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Keys under which the last chosen account is saved and restored, one for sales and one
        /// for purchases, so the two remember their accounts separately.
        /// </summary>
        const string SALES_SETTING_NAME = "CashSaleCashPayment";
        const string PURCHASE_SETTING_NAME = "CashPurchaseCashPayment";

        private bool myIsSales = false;
        private DBSetting myDBSetting;
        /// <summary>
        /// Read once from the registry in the constructor; when true, the Activated handler leaves
        /// focus on the form's first control instead of the payment amount.
        /// </summary>
        private bool myAlwaysFocusOnFirstControlInCreditCardPaymentWindow = false;
        /// <summary>
        /// Rows of credit card payment methods; the lookup's data source and, when nothing is
        /// saved, the source of the default account.
        /// </summary>
        private DataTable dtPaymentAcc;
        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit chkPrintReceipt;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCCAccount;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit edtApprovalCode;
        private DevExpress.XtraEditors.TextEdit edtCardNo;
        private DevExpress.XtraEditors.TextEdit edtFinalTotal;
        private DevExpress.XtraEditors.TextEdit edtPaymentAmount;
        private DevExpress.XtraEditors.TextEdit edtRounding;
        private DevExpress.XtraEditors.TextEdit edtTotal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelNetTotal;
        private System.Windows.Forms.Panel panelPayment;
        private System.Windows.Forms.Panel panelRounding;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelCardNoHint;
        private System.Windows.Forms.Label labelCurrency;

        /// <summary>
        /// Returns the lookup's value member, which InitializeComponent sets to the PaymentMethod
        /// column.
        /// </summary>
        public string AccountNo
        {
            get { return lookUpEditCCAccount.EditValue.ToString(); }
        }

        public string CreditCardNo
        {
            get { return edtCardNo.Text; }
        }

        public decimal PaymentAmt
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(edtPaymentAmount.EditValue);
            }
        }

        /// <summary>
        /// Returns the state of the chkPrintReceipt check box as it stands.
        /// </summary>
        public bool DoNoPrintReceipt
        {
            get { return chkPrintReceipt.Checked; }
        }

        public string ApprovalCode
        {
            get { return edtApprovalCode.Text; }
        }

        public FormCreditCardPayment(decimal netTotal, decimal roundingAdj, decimal paymentAmt, 
            string ccNo, string approvalCode, 
            string ccAccount, string currencyCode, DBSetting dbSetting, bool isView, 
            bool isSales, bool isRoundAdj)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = Application.Icon;
            
            myIsSales = isSales;
            myDBSetting = dbSetting;

            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            DBRegistry aDBRegistry = DBRegistry.Create(dbSetting);

            myAlwaysFocusOnFirstControlInCreditCardPaymentWindow = aDBRegistry.GetBoolean(new RegistryID.CashSale.AlwaysFocusOnFirstControlInCreditCardPaymentWindow());

            // Must run before the account preselection below, which reads dtPaymentAcc.
            BuildCCAcountLookUpEdit();

            edtTotal.Text = netTotal.ToString();
            edtRounding.Text = roundingAdj.ToString();

            // Example: netTotal 100.00 and roundingAdj -0.02 give 99.98, which also becomes the
            // payment amount when paymentAmt is 0.
            decimal finalTotal = netTotal + roundingAdj;
            edtFinalTotal.Text = finalTotal.ToString();
            if (paymentAmt == 0)
            {              
                edtPaymentAmount.Text = finalTotal.ToString();
            }
            else
            {
                edtPaymentAmount.Text = paymentAmt.ToString();
            }

            // Preselects an account only when no card number was passed in; ccAccount, checked
            // further down, overrides whatever is chosen here.
            if (ccNo.Length == 0)
            {
                CreditAccountSetting setting;

                if (myIsSales == true)
                {
                    setting = (CreditAccountSetting)PersistenceUtil.LoadCriteriaData(myDBSetting, SALES_SETTING_NAME);
                }
                else
                {
                    setting = (CreditAccountSetting)PersistenceUtil.LoadCriteriaData(myDBSetting, PURCHASE_SETTING_NAME);
                }

                if (setting != null)
                {
                    lookUpEditCCAccount.EditValue = setting.Device;
                }
                else
                {
                    if (dtPaymentAcc != null && dtPaymentAcc.Rows.Count > 0)
                    {
                        lookUpEditCCAccount.EditValue = dtPaymentAcc.Rows[0][lookUpEditCCAccount.Properties.ValueMember];
                    }
                }
            }

            if (approvalCode.Length > 0)
            {
                edtApprovalCode.Text = approvalCode;
            }

            if (ccAccount.Length > 0)
            {
                lookUpEditCCAccount.EditValue = ccAccount;
            }

            if (ccNo.Length > 0)
            {
                edtCardNo.Text = ccNo;
            }

            this.labelCurrency.Text = currencyCode;
            this.edtApprovalCode.Enabled = edtCardNo.Enabled = !isView;

            if (isRoundAdj == true)
            {
                panelRounding.Visible = true; 
            }
            else
            {
                panelRounding.Visible = false;
                // Shrinks the form by the hidden panel's height so no empty gap is left where the
                // rounding rows were.
                this.Height = Height - panelRounding.Size.Height;
            }
            
            var aFormControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDBSetting);
            aFormControlUtil.SetupRepositoryItem(this.edtPaymentAmount.Properties, "Currency");
            aFormControlUtil.SetupRepositoryItem(this.edtTotal.Properties, "Currency");
            aFormControlUtil.SetupRepositoryItem(this.edtRounding.Properties, "Currency");
            aFormControlUtil.SetupRepositoryItem(this.edtFinalTotal.Properties, "Currency");

            // Runs after the four currency editors are set up, so they are configured before the
            // controls are initialised.
            aFormControlUtil.InitControls(this);

            // After this switch, card number editing follows the user's access right only,
            // replacing the value assigned from isView above.
            switch (myIsSales)
            {
                case true:
                    edtCardNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_ENTER_CC", false);
                    break;
                case false:
                    edtCardNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_ENTER_CC", false);
                    break;
            }

            // The hint is shown exactly when the card number box is disabled.
            this.labelCardNoHint.Visible = !edtCardNo.Enabled;
        }

        private void BuildCCAcountLookUpEdit()
        {
            // Only payment methods whose PaymentType is 'Credit Card' can be chosen.
            string aSQL = "Select * From PaymentMethod WHERE PaymentType = 'Credit Card'";            
            
            dtPaymentAcc = myDBSetting.GetDataTable(aSQL,false);

            lookUpEditCCAccount.Properties.DataSource = dtPaymentAcc;
        }

        /// <summary>
        /// sbtnOK has DialogResult.OK, so the dialog closes as OK unless a check sets DialogResult
        /// to None. Checks run in order, and the first failure shows a message, focuses the field
        /// and stops.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (lookUpEditCCAccount.EditValue == null || lookUpEditCCAccount.Text.Length == 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.ShowMessage_SelectAccount));
                lookUpEditCCAccount.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            if (edtPaymentAmount.Text.Length == 0 )
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.ShowMessage_EnterPaymentAmount));
                edtPaymentAmount.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            if (edtApprovalCode.Text.Length == 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.ShowMessage_EnterApprovalCode));
                edtApprovalCode.Focus();
                this.DialogResult = DialogResult.None;
                return;
                
            }

            // Zero and negative amounts are rejected; PaymentAmt converts the editor's value.
            if (this.PaymentAmt <= 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.ShowMessage_PaymentLessThanZero));
                edtPaymentAmount.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            decimal finalTotal = CYDETOR.Data.Convert.ToDecimal(edtFinalTotal.EditValue);
            // Compares against the final total shown in the form, which is net total plus
            // rounding.
            if (this.PaymentAmt > finalTotal)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.ShowMessage_PaymentCannotLargerThanFinalTotal));
                edtPaymentAmount.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            var acceptLessPayment = false;

            switch (myIsSales)
            {
                case true:
                    acceptLessPayment = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_ACCEPT_LESS_PAYMENT", false);
                    break;
                case false:
                    acceptLessPayment = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_ACCEPT_LESS_PAYMENT", false);
                    break;
            }

            // Example: final total 99.98 and payment 50.00 pass only if the user holds the
            // accept-less-payment right for the current mode; an amount equal to the total always
            // passes this check.
            if (this.PaymentAmt < finalTotal && acceptLessPayment == false)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.ShowMessage_PaymentCannotSmallerThanFinalTotal));
                edtPaymentAmount.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            // Reached only after every check passes, so a cancelled or rejected attempt leaves the
            // saved account unchanged.
            CreditAccountSetting setting = new CreditAccountSetting();
            setting.Device = lookUpEditCCAccount.EditValue;

            if (myIsSales == true)
            {
                PersistenceUtil.SaveCriteriaData(myDBSetting, setting, SALES_SETTING_NAME);
            }
            else
            {
                PersistenceUtil.SaveCriteriaData(myDBSetting, setting, PURCHASE_SETTING_NAME);
            }
        }

        /// <summary>
        /// Runs each time the form is activated, not just on first show.
        /// </summary>
        private void FormCreditCardPayment_Activated(object sender, EventArgs e)
        {
            // Moves focus to the payment amount only when an account is already selected and the
            // registry flag does not ask for focus on the first control.
            if (lookUpEditCCAccount.EditValue != null && lookUpEditCCAccount.EditValue.ToString().Length > 0 &&
                !myAlwaysFocusOnFirstControlInCreditCardPaymentWindow)
            {
                edtPaymentAmount.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with most sizes, texts and fonts coming from the form's resources.
        /// Both the display member and the value member of the account lookup are the PaymentMethod
        /// column. OK is wired to sbtnOK_Click, Cancel is the form's cancel button, and the
        /// Activated handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreditCardPayment));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.edtCardNo = new DevExpress.XtraEditors.TextEdit();
            this.edtApprovalCode = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label5 = new System.Windows.Forms.Label();
            this.lookUpEditCCAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelPayment = new System.Windows.Forms.Panel();
            this.labelCardNoHint = new System.Windows.Forms.Label();
            this.edtPaymentAmount = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.chkPrintReceipt = new DevExpress.XtraEditors.CheckEdit();
            this.panelRounding = new System.Windows.Forms.Panel();
            this.edtFinalTotal = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.edtRounding = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.panelNetTotal = new System.Windows.Forms.Panel();
            this.edtTotal = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCardNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtApprovalCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCCAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.panelPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPaymentAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintReceipt.Properties)).BeginInit();
            this.panelRounding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFinalTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRounding.Properties)).BeginInit();
            this.panelNetTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTotal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelCurrency
            // 
            resources.ApplyResources(this.labelCurrency, "labelCurrency");
            this.labelCurrency.Name = "labelCurrency";
            // 
            // edtCardNo
            // 
            resources.ApplyResources(this.edtCardNo, "edtCardNo");
            this.edtCardNo.Name = "edtCardNo";
            this.edtCardNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtCardNo.Properties.Appearance.Font")));
            this.edtCardNo.Properties.Appearance.Options.UseFont = true;
            this.edtCardNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtCardNo.Properties.Mask.BeepOnError")));
            this.edtCardNo.Properties.Mask.EditMask = resources.GetString("edtCardNo.Properties.Mask.EditMask");
            this.edtCardNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtCardNo.Properties.Mask.MaskType")));
            // 
            // edtApprovalCode
            // 
            resources.ApplyResources(this.edtApprovalCode, "edtApprovalCode");
            this.edtApprovalCode.Name = "edtApprovalCode";
            this.edtApprovalCode.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtApprovalCode.Properties.Appearance.Font")));
            this.edtApprovalCode.Properties.Appearance.Options.UseFont = true;
            // 
            // sbtnOK
            // 
            this.sbtnOK.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnOK.Appearance.Font")));
            this.sbtnOK.Appearance.Options.UseFont = true;
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("sbtnCancel.Appearance.Font")));
            this.sbtnCancel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnCancel.Appearance.ForeColor")));
            this.sbtnCancel.Appearance.Options.UseFont = true;
            this.sbtnCancel.Appearance.Options.UseForeColor = true;
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lookUpEditCCAccount
            // 
            resources.ApplyResources(this.lookUpEditCCAccount, "lookUpEditCCAccount");
            this.lookUpEditCCAccount.Name = "lookUpEditCCAccount";
            this.lookUpEditCCAccount.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpEditCCAccount.Properties.Appearance.Font")));
            this.lookUpEditCCAccount.Properties.Appearance.Options.UseFont = true;
            this.lookUpEditCCAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCCAccount.Properties.Buttons"))))});
            this.lookUpEditCCAccount.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditCCAccount.Properties.Columns"), ((int)(resources.GetObject("lookUpEditCCAccount.Properties.Columns1"))), resources.GetString("lookUpEditCCAccount.Properties.Columns2")),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditCCAccount.Properties.Columns3"), ((int)(resources.GetObject("lookUpEditCCAccount.Properties.Columns4"))), resources.GetString("lookUpEditCCAccount.Properties.Columns5"))});
            this.lookUpEditCCAccount.Properties.DisplayMember = "PaymentMethod";
            this.lookUpEditCCAccount.Properties.NullText = resources.GetString("lookUpEditCCAccount.Properties.NullText");
            this.lookUpEditCCAccount.Properties.PopupWidth = 270;
            this.lookUpEditCCAccount.Properties.ValueMember = "PaymentMethod";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.labelCurrency);
            this.panelControl1.Controls.Add(this.panelPayment);
            this.panelControl1.Controls.Add(this.panelRounding);
            this.panelControl1.Controls.Add(this.panelNetTotal);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelPayment
            // 
            this.panelPayment.Controls.Add(this.labelCardNoHint);
            this.panelPayment.Controls.Add(this.sbtnOK);
            this.panelPayment.Controls.Add(this.edtPaymentAmount);
            this.panelPayment.Controls.Add(this.edtApprovalCode);
            this.panelPayment.Controls.Add(this.label4);
            this.panelPayment.Controls.Add(this.edtCardNo);
            this.panelPayment.Controls.Add(this.chkPrintReceipt);
            this.panelPayment.Controls.Add(this.label2);
            this.panelPayment.Controls.Add(this.label3);
            this.panelPayment.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelPayment, "panelPayment");
            this.panelPayment.Name = "panelPayment";
            // 
            // labelCardNoHint
            // 
            resources.ApplyResources(this.labelCardNoHint, "labelCardNoHint");
            this.labelCardNoHint.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelCardNoHint.Name = "labelCardNoHint";
            // 
            // edtPaymentAmount
            // 
            resources.ApplyResources(this.edtPaymentAmount, "edtPaymentAmount");
            this.edtPaymentAmount.Name = "edtPaymentAmount";
            this.edtPaymentAmount.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtPaymentAmount.Properties.Appearance.Font")));
            this.edtPaymentAmount.Properties.Appearance.Options.UseFont = true;
            this.edtPaymentAmount.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("edtPaymentAmount.Properties.AppearanceDisabled.BackColor")));
            this.edtPaymentAmount.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtPaymentAmount.Properties.AppearanceDisabled.ForeColor")));
            this.edtPaymentAmount.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.edtPaymentAmount.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.edtPaymentAmount.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.edtPaymentAmount.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkPrintReceipt
            // 
            resources.ApplyResources(this.chkPrintReceipt, "chkPrintReceipt");
            this.chkPrintReceipt.Name = "chkPrintReceipt";
            this.chkPrintReceipt.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkPrintReceipt.Properties.Appearance.Font")));
            this.chkPrintReceipt.Properties.Appearance.Options.UseFont = true;
            this.chkPrintReceipt.Properties.Caption = resources.GetString("chkPrintReceipt.Properties.Caption");
            // 
            // panelRounding
            // 
            this.panelRounding.Controls.Add(this.edtFinalTotal);
            this.panelRounding.Controls.Add(this.label7);
            this.panelRounding.Controls.Add(this.edtRounding);
            this.panelRounding.Controls.Add(this.label6);
            resources.ApplyResources(this.panelRounding, "panelRounding");
            this.panelRounding.Name = "panelRounding";
            // 
            // edtFinalTotal
            // 
            resources.ApplyResources(this.edtFinalTotal, "edtFinalTotal");
            this.edtFinalTotal.Name = "edtFinalTotal";
            this.edtFinalTotal.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtFinalTotal.Properties.Appearance.Font")));
            this.edtFinalTotal.Properties.Appearance.Options.UseFont = true;
            this.edtFinalTotal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("edtFinalTotal.Properties.AppearanceDisabled.BackColor")));
            this.edtFinalTotal.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtFinalTotal.Properties.AppearanceDisabled.ForeColor")));
            this.edtFinalTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.edtFinalTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.edtFinalTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.edtFinalTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtFinalTotal.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // edtRounding
            // 
            resources.ApplyResources(this.edtRounding, "edtRounding");
            this.edtRounding.Name = "edtRounding";
            this.edtRounding.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtRounding.Properties.Appearance.Font")));
            this.edtRounding.Properties.Appearance.Options.UseFont = true;
            this.edtRounding.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("edtRounding.Properties.AppearanceDisabled.BackColor")));
            this.edtRounding.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtRounding.Properties.AppearanceDisabled.ForeColor")));
            this.edtRounding.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.edtRounding.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.edtRounding.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.edtRounding.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtRounding.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panelNetTotal
            // 
            this.panelNetTotal.Controls.Add(this.edtTotal);
            this.panelNetTotal.Controls.Add(this.lookUpEditCCAccount);
            this.panelNetTotal.Controls.Add(this.label1);
            resources.ApplyResources(this.panelNetTotal, "panelNetTotal");
            this.panelNetTotal.Name = "panelNetTotal";
            // 
            // edtTotal
            // 
            resources.ApplyResources(this.edtTotal, "edtTotal");
            this.edtTotal.Name = "edtTotal";
            this.edtTotal.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtTotal.Properties.Appearance.Font")));
            this.edtTotal.Properties.Appearance.Options.UseFont = true;
            this.edtTotal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("edtTotal.Properties.AppearanceDisabled.BackColor")));
            this.edtTotal.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("edtTotal.Properties.AppearanceDisabled.ForeColor")));
            this.edtTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.edtTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.edtTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.edtTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtTotal.TabStop = false;
            // 
            // FormCreditCardPayment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreditCardPayment";
            this.Activated += new System.EventHandler(this.FormCreditCardPayment_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.edtCardNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtApprovalCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCCAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.panelPayment.ResumeLayout(false);
            this.panelPayment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPaymentAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintReceipt.Properties)).EndInit();
            this.panelRounding.ResumeLayout(false);
            this.panelRounding.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFinalTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRounding.Properties)).EndInit();
            this.panelNetTotal.ResumeLayout(false);
            this.panelNetTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTotal.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
