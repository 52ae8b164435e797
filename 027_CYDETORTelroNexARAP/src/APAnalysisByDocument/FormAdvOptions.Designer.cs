namespace CYDETOR.TelroNex.ARAP.APAnalysisByDocument
{
    partial class FormAdvOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).BeginInit();
            this.pnOtherBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.gbOther);
            this.panelBottom.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtZeroBalance);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            this.gbOther.Controls.Add(this.pnOtherBottom);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtZeroBalance
            // 
            resources.ApplyResources(this.chkedtZeroBalance, "chkedtZeroBalance");
            this.chkedtZeroBalance.Name = "chkedtZeroBalance";
            this.chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // pnOtherBottom
            // 
            this.pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOtherBottom.Controls.Add(this.chkedtShowLocalCurrency);
            resources.ApplyResources(this.pnOtherBottom, "pnOtherBottom");
            this.pnOtherBottom.Name = "pnOtherBottom";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucCreditorTypeSelector1);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.ucPurchaseAgentSelector1);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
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
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            // 
            // FormAdvOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).EndInit();
            this.pnOtherBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl pnOtherBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCurrency;
    }
}
