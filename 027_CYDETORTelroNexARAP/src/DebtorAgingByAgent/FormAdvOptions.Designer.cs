namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    partial class FormAdvOptions
    {
        private System.ComponentModel.IContainer components
 = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.lblSaleAgent = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.gbGripOption = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowDebtorCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.cbedtAgingMonths = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtMultiCurrencyByUserDefine = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByUserDefineOnly = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.gbLocalCurrencyByUserDefine = new DevExpress.XtraEditors.GroupControl();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDebtorCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByDoc = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbGripOption)).BeginInit();
            this.gbGripOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDebtorCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtAgingMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMultiCurrencyByUserDefine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUserDefineOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLocalCurrencyByUserDefine)).BeginInit();
            this.gbLocalCurrencyByUserDefine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucDebtorTypeSelector1);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
            this.gbFilter.Controls.Add(this.lblSaleAgent);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucDebtorTypeSelector1
            // 
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucSalesAgentSelector1
            // 
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // lblSaleAgent
            // 
            resources.ApplyResources(this.lblSaleAgent, "lblSaleAgent");
            this.lblSaleAgent.Name = "lblSaleAgent";
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // gbGripOption
            // 
            this.gbGripOption.Controls.Add(this.chkedtShowLocalCurrency);
            this.gbGripOption.Controls.Add(this.chkedtShowDebtorCurrency);
            this.gbGripOption.Controls.Add(this.cbedtAgingMonths);
            this.gbGripOption.Controls.Add(this.label7);
            resources.ApplyResources(this.gbGripOption, "gbGripOption");
            this.gbGripOption.Name = "gbGripOption";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            // 
            // chkedtShowDebtorCurrency
            // 
            resources.ApplyResources(this.chkedtShowDebtorCurrency, "chkedtShowDebtorCurrency");
            this.chkedtShowDebtorCurrency.Name = "chkedtShowDebtorCurrency";
            this.chkedtShowDebtorCurrency.Properties.Caption = resources.GetString("chkedtShowDebtorCurrency.Properties.Caption");
            // 
            // cbedtAgingMonths
            // 
            resources.ApplyResources(this.cbedtAgingMonths, "cbedtAgingMonths");
            this.cbedtAgingMonths.Name = "cbedtAgingMonths";
            this.cbedtAgingMonths.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtAgingMonths.Properties.Buttons"))))});
            this.cbedtAgingMonths.Properties.Items.AddRange(new object[] {
            resources.GetString("cbedtAgingMonths.Properties.Items"),
            resources.GetString("cbedtAgingMonths.Properties.Items1")});
            this.cbedtAgingMonths.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtMultiCurrencyByUserDefine);
            this.gbOther.Controls.Add(this.chkedtZeroBalance);
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByUserDefineOnly);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.gbLocalCurrencyByUserDefine);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            this.gbOther.Controls.Add(this.chkedtDebtorCurrency);
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByDoc);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtMultiCurrencyByUserDefine
            // 
            resources.ApplyResources(this.chkedtMultiCurrencyByUserDefine, "chkedtMultiCurrencyByUserDefine");
            this.chkedtMultiCurrencyByUserDefine.Name = "chkedtMultiCurrencyByUserDefine";
            this.chkedtMultiCurrencyByUserDefine.Properties.Caption = resources.GetString("chkedtMultiCurrencyByUserDefine.Properties.Caption");
            this.chkedtMultiCurrencyByUserDefine.Properties.RadioGroupIndex = 0;
            this.chkedtMultiCurrencyByUserDefine.TabStop = false;
            this.chkedtMultiCurrencyByUserDefine.CheckedChanged += new System.EventHandler(this.chkedtLocalCurrencyByUser_CheckedChanged);
            // 
            // chkedtZeroBalance
            // 
            resources.ApplyResources(this.chkedtZeroBalance, "chkedtZeroBalance");
            this.chkedtZeroBalance.Name = "chkedtZeroBalance";
            this.chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // chkedtLocalCurrencyByUserDefineOnly
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByUserDefineOnly, "chkedtLocalCurrencyByUserDefineOnly");
            this.chkedtLocalCurrencyByUserDefineOnly.Name = "chkedtLocalCurrencyByUserDefineOnly";
            this.chkedtLocalCurrencyByUserDefineOnly.Properties.Caption = resources.GetString("chkedtLocalCurrencyByUserDefineOnly.Properties.Caption");
            this.chkedtLocalCurrencyByUserDefineOnly.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByUserDefineOnly.TabStop = false;
            this.chkedtLocalCurrencyByUserDefineOnly.CheckedChanged += new System.EventHandler(this.chkedtLocalCurrencyByUser_CheckedChanged);
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // gbLocalCurrencyByUserDefine
            // 
            this.gbLocalCurrencyByUserDefine.Controls.Add(this.ucLocalCurrency1);
            resources.ApplyResources(this.gbLocalCurrencyByUserDefine, "gbLocalCurrencyByUserDefine");
            this.gbLocalCurrencyByUserDefine.Name = "gbLocalCurrencyByUserDefine";
            // 
            // ucLocalCurrency1
            // 
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // chkedtDebtorCurrency
            // 
            resources.ApplyResources(this.chkedtDebtorCurrency, "chkedtDebtorCurrency");
            this.chkedtDebtorCurrency.Name = "chkedtDebtorCurrency";
            this.chkedtDebtorCurrency.Properties.Caption = resources.GetString("chkedtDebtorCurrency.Properties.Caption");
            this.chkedtDebtorCurrency.Properties.RadioGroupIndex = 0;
            this.chkedtDebtorCurrency.TabStop = false;
            // 
            // chkedtLocalCurrencyByDoc
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByDoc, "chkedtLocalCurrencyByDoc");
            this.chkedtLocalCurrencyByDoc.Name = "chkedtLocalCurrencyByDoc";
            this.chkedtLocalCurrencyByDoc.Properties.Caption = resources.GetString("chkedtLocalCurrencyByDoc.Properties.Caption");
            this.chkedtLocalCurrencyByDoc.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByDoc.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.gbGripOption);
            this.panel1.Controls.Add(this.gbOther);
            this.panel1.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnOK);
            this.pnBottom.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // FormAdvOptions
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbGripOption)).EndInit();
            this.gbGripOption.ResumeLayout(false);
            this.gbGripOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDebtorCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtAgingMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMultiCurrencyByUserDefine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUserDefineOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLocalCurrencyByUserDefine)).EndInit();
            this.gbLocalCurrencyByUserDefine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByUserDefineOnly;
        private DevExpress.XtraEditors.CheckEdit chkedtMultiCurrencyByUserDefine;
        private DevExpress.XtraEditors.CheckEdit chkedtDebtorCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByDoc;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtAgingMonths;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbGripOption;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.GroupControl gbLocalCurrencyByUserDefine;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblSaleAgent;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowDebtorCurrency;
    }
}
