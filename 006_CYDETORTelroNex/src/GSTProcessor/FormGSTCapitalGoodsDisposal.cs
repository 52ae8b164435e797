/*
 * Collects a disposal date, a lost flag, an amount and a tax figure in a fixed-size modal dialog,
 * and keeps the dialog open until those inputs pass checks against limits the caller supplies. The
 * constructor stores the incurred date and the two maxima, then sets up the editors. The OK click
 * handler reads the values back through the public properties and validates them. Because the OK
 * button carries DialogResult.OK, the dialog closes with OK unless the handler resets the result
 * to None. Callers read the four properties after the dialog closes.
 */
using System;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class FormGSTCapitalGoodsDisposal : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used to build the editor setup helper and to load the decimal setting that formats limit
        /// messages.
        /// </summary>
        private DBSetting myDBSetting;
        private DateTime    myIncurredDate;
        /// <summary>
        /// Upper bounds checked on OK, and shown formatted as currency when exceeded.
        /// </summary>
        private decimal     myMaxAmount;
        private decimal     myMaxTax;
        private DecimalSetting myDecimalSetting;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.CheckEdit chkIsLost;
        private DevExpress.XtraEditors.DateEdit dateEdit_DisposalDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit textEdit_Tax;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit textEdit_Amount;

        public DateTime DisposalDate
        {
            get { return CYDETOR.Data.Convert.ToDateTime(this.dateEdit_DisposalDate.EditValue); }
            set { this.dateEdit_DisposalDate.EditValue = value; }
        }

        public bool IsLost
        {
            get { return this.chkIsLost.Checked; }
            set { this.chkIsLost.Checked = value; }
        }

        public decimal Amount
        {
            get { return CYDETOR.Data.Convert.ToDecimal(this.textEdit_Amount.EditValue); }
            set { this.textEdit_Amount.EditValue = value; }
        }

        public decimal Tax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(this.textEdit_Tax.EditValue); }
            set { this.textEdit_Tax.EditValue = value; }
        }

        public FormGSTCapitalGoodsDisposal(DBSetting dbSetting
            , DateTime incurredDate
            , decimal maxAmount
            , decimal maxTax)
        {
            // InitializeComponent must run before InitForm, because InitForm configures editors
            // that InitializeComponent creates.
            InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = dbSetting;
            this.myIncurredDate = incurredDate;
            this.myMaxAmount =maxAmount;
            this.myMaxTax = maxTax;
            // Cached so the limit messages format currency with this database's decimal settings.
            this.myDecimalSetting = DecimalSetting.GetOrCreate(this.myDBSetting);

            this.InitForm();
        }

        private void InitForm()
        {
            FormControlUtil helper = new FormControlUtil(this.myDBSetting);

            helper.SetupRepositoryItem(this.dateEdit_DisposalDate.Properties, "Date");
            helper.SetupRepositoryItem(this.textEdit_Amount.Properties, "Currency");
            helper.SetupRepositoryItem(this.textEdit_Tax.Properties, "Currency");
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so each click shows at most
        /// one message. Setting DialogResult to None cancels the close that okButton's OK result
        /// would otherwise cause.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Equal dates also fail: an incurred date of 1 March and a disposal date of 1 March
            // give CompareTo 0, which is rejected.
            if (this.DisposalDate.CompareTo(this.myIncurredDate) <= 0) 
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalDateMustAfterIncurredDate));
                this.DialogResult = DialogResult.None;
                return;
            }

            // Zero passes; only negative values are rejected.
            if (this.Amount < 0) 
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalAmountMustPositive));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.Tax < 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalTaxAmountMustPositive));
                this.DialogResult = DialogResult.None;
                return;
            }

            // A value equal to the maximum passes: with a maximum of 500, an amount of 500 is
            // accepted and 500.01 is not.
            if (this.Amount > this.myMaxAmount)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FormGSTCapitalGoodsDisposalStringId.ErrorMessage_DisposalAmountCannotGreaterThanMaxAmount
                    , myDecimalSetting.FormatCurrency(myMaxAmount)));

                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.Tax > this.myMaxTax)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FormGSTCapitalGoodsDisposalStringId.ErrorMessage_DisposalTaxAmountCannotGreaterThanMaxTax
                    , myDecimalSetting.FormatCurrency(myMaxTax)));

                this.DialogResult = DialogResult.None;
                return;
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
        /// AcceptButton lets Enter trigger okButton, and CancelButton lets Escape close with
        /// Cancel. The check box stores "T" or "F" as its edit value, while IsLost reads Checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTCapitalGoodsDisposal));
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.chkIsLost = new DevExpress.XtraEditors.CheckEdit();
            this.dateEdit_DisposalDate = new DevExpress.XtraEditors.DateEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textEdit_Tax = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.textEdit_Amount = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsLost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_DisposalDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_DisposalDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Tax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Amount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // chkIsLost
            // 
            resources.ApplyResources(this.chkIsLost, "chkIsLost");
            this.chkIsLost.Name = "chkIsLost";
            this.chkIsLost.Properties.Caption = resources.GetString("chkIsLost.Properties.Caption");
            this.chkIsLost.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkIsLost.Properties.ValueChecked = "T";
            this.chkIsLost.Properties.ValueUnchecked = "F";
            // 
            // dateEdit_DisposalDate
            // 
            resources.ApplyResources(this.dateEdit_DisposalDate, "dateEdit_DisposalDate");
            this.dateEdit_DisposalDate.Name = "dateEdit_DisposalDate";
            this.dateEdit_DisposalDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dateEdit_DisposalDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit_DisposalDate.Properties.Buttons"))))});
            this.dateEdit_DisposalDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit_DisposalDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdit_DisposalDate.Properties.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
            this.dateEdit_DisposalDate.Properties.MinValue = new System.DateTime(1973, 1, 1, 0, 0, 0, 0);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // textEdit_Tax
            // 
            resources.ApplyResources(this.textEdit_Tax, "textEdit_Tax");
            this.textEdit_Tax.Name = "textEdit_Tax";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // textEdit_Amount
            // 
            resources.ApplyResources(this.textEdit_Amount, "textEdit_Amount");
            this.textEdit_Amount.Name = "textEdit_Amount";
            // 
            // FormGSTCapitalGoodsDisposal
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textEdit_Tax);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textEdit_Amount);
            this.Controls.Add(this.chkIsLost);
            this.Controls.Add(this.dateEdit_DisposalDate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGSTCapitalGoodsDisposal";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.chkIsLost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_DisposalDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_DisposalDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Tax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Amount.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
