namespace CYDETOR.TelroNex.HomePage
{
    partial class FormOverdueARInvoiceCriteria
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOverdueARInvoiceCriteria));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.panCurrency = new DevExpress.XtraEditors.PanelControl();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowPostDatedCheque = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.panCurrencyCode = new DevExpress.XtraEditors.PanelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.dateReportDate = new DevExpress.XtraEditors.DateEdit();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
            this.groupBoxOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).BeginInit();
            this.panCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedCheque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).BeginInit();
            this.panCurrencyCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.sBtnCancel);
            this.panelCriteria.Controls.Add(this.sBtnOK);
            this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // groupBoxOtherOptions
            // 
            resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
            this.groupBoxOtherOptions.Controls.Add(this.panCurrency);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowPostDatedCheque);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowGroupCompany);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowSubCompany);
            this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            // 
            // panCurrency
            // 
            resources.ApplyResources(this.panCurrency, "panCurrency");
            this.panCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrency.Controls.Add(this.ucLocalCurrency1);
            this.panCurrency.Controls.Add(this.chkedtShowLocalCurrency);
            this.panCurrency.Name = "panCurrency";
            // 
            // ucLocalCurrency1
            // 
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.IsSaveSetting = true;
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.AccessibleDescription = resources.GetString("chkedtShowLocalCurrency.Properties.AccessibleDescription");
            this.chkedtShowLocalCurrency.Properties.AccessibleName = resources.GetString("chkedtShowLocalCurrency.Properties.AccessibleName");
            this.chkedtShowLocalCurrency.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowLocalCurrency.Properties.AutoHeight")));
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            this.chkedtShowLocalCurrency.Properties.DisplayValueChecked = resources.GetString("chkedtShowLocalCurrency.Properties.DisplayValueChecked");
            this.chkedtShowLocalCurrency.Properties.DisplayValueGrayed = resources.GetString("chkedtShowLocalCurrency.Properties.DisplayValueGrayed");
            this.chkedtShowLocalCurrency.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowLocalCurrency.Properties.DisplayValueUnchecked");
            this.chkedtShowLocalCurrency.CheckedChanged += new System.EventHandler(this.chkedtShowLocalCurrency_CheckedChanged);
            // 
            // chkedtShowPostDatedCheque
            // 
            resources.ApplyResources(this.chkedtShowPostDatedCheque, "chkedtShowPostDatedCheque");
            this.chkedtShowPostDatedCheque.Name = "chkedtShowPostDatedCheque";
            this.chkedtShowPostDatedCheque.Properties.AccessibleDescription = resources.GetString("chkedtShowPostDatedCheque.Properties.AccessibleDescription");
            this.chkedtShowPostDatedCheque.Properties.AccessibleName = resources.GetString("chkedtShowPostDatedCheque.Properties.AccessibleName");
            this.chkedtShowPostDatedCheque.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowPostDatedCheque.Properties.AutoHeight")));
            this.chkedtShowPostDatedCheque.Properties.Caption = resources.GetString("chkedtShowPostDatedCheque.Properties.Caption");
            this.chkedtShowPostDatedCheque.Properties.DisplayValueChecked = resources.GetString("chkedtShowPostDatedCheque.Properties.DisplayValueChecked");
            this.chkedtShowPostDatedCheque.Properties.DisplayValueGrayed = resources.GetString("chkedtShowPostDatedCheque.Properties.DisplayValueGrayed");
            this.chkedtShowPostDatedCheque.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowPostDatedCheque.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.AccessibleDescription = resources.GetString("chkedtShowGroupCompany.Properties.AccessibleDescription");
            this.chkedtShowGroupCompany.Properties.AccessibleName = resources.GetString("chkedtShowGroupCompany.Properties.AccessibleName");
            this.chkedtShowGroupCompany.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowGroupCompany.Properties.AutoHeight")));
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.Properties.DisplayValueChecked = resources.GetString("chkedtShowGroupCompany.Properties.DisplayValueChecked");
            this.chkedtShowGroupCompany.Properties.DisplayValueGrayed = resources.GetString("chkedtShowGroupCompany.Properties.DisplayValueGrayed");
            this.chkedtShowGroupCompany.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowGroupCompany.Properties.DisplayValueUnchecked");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.AccessibleDescription = resources.GetString("chkedtShowSubCompany.Properties.AccessibleDescription");
            this.chkedtShowSubCompany.Properties.AccessibleName = resources.GetString("chkedtShowSubCompany.Properties.AccessibleName");
            this.chkedtShowSubCompany.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowSubCompany.Properties.AutoHeight")));
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            this.chkedtShowSubCompany.Properties.DisplayValueChecked = resources.GetString("chkedtShowSubCompany.Properties.DisplayValueChecked");
            this.chkedtShowSubCompany.Properties.DisplayValueGrayed = resources.GetString("chkedtShowSubCompany.Properties.DisplayValueGrayed");
            this.chkedtShowSubCompany.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowSubCompany.Properties.DisplayValueUnchecked");
            // 
            // groupBoxFilterOptions
            // 
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Controls.Add(this.panCurrencyCode);
            this.groupBoxFilterOptions.Controls.Add(this.ucDebtorTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            this.groupBoxFilterOptions.Controls.Add(this.ucDebtorSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label6);
            this.groupBoxFilterOptions.Controls.Add(this.label2);
            this.groupBoxFilterOptions.Controls.Add(this.ucSalesAgentSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label3);
            this.groupBoxFilterOptions.Controls.Add(this.dateReportDate);
            this.groupBoxFilterOptions.Controls.Add(this.ucAreaSelector1);
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // panCurrencyCode
            // 
            resources.ApplyResources(this.panCurrencyCode, "panCurrencyCode");
            this.panCurrencyCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrencyCode.Controls.Add(this.label5);
            this.panCurrencyCode.Controls.Add(this.ucCurrencySelector1);
            this.panCurrencyCode.Name = "panCurrencyCode";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // ucDebtorTypeSelector1
            // 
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
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dateReportDate
            // 
            resources.ApplyResources(this.dateReportDate, "dateReportDate");
            this.dateReportDate.Name = "dateReportDate";
            this.dateReportDate.Properties.AccessibleDescription = resources.GetString("dateReportDate.Properties.AccessibleDescription");
            this.dateReportDate.Properties.AccessibleName = resources.GetString("dateReportDate.Properties.AccessibleName");
            this.dateReportDate.Properties.AutoHeight = ((bool)(resources.GetObject("dateReportDate.Properties.AutoHeight")));
            this.dateReportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDate.Properties.Buttons"))))});
            this.dateReportDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateReportDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateReportDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateReportDate.Properties.CalendarTimeProperties.AccessibleName");
            this.dateReportDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateReportDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateReportDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateReportDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateReportDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateReportDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateReportDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateReportDate.Properties.Mask.AutoComplete")));
            this.dateReportDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.BeepOnError")));
            this.dateReportDate.Properties.Mask.EditMask = resources.GetString("dateReportDate.Properties.Mask.EditMask");
            this.dateReportDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.IgnoreMaskBlank")));
            this.dateReportDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateReportDate.Properties.Mask.MaskType")));
            this.dateReportDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateReportDate.Properties.Mask.PlaceHolder")));
            this.dateReportDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.SaveLiteral")));
            this.dateReportDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.ShowPlaceHolders")));
            this.dateReportDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateReportDate.Properties.NullValuePrompt = resources.GetString("dateReportDate.Properties.NullValuePrompt");
            this.dateReportDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateReportDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // FormOverdueARInvoiceCriteria
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnCancel;
            this.Controls.Add(this.panelCriteria);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOverdueARInvoiceCriteria";
            this.Load += new System.EventHandler(this.FormOverdueARInvoice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
            this.groupBoxOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).EndInit();
            this.panCurrency.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedCheque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).EndInit();
            this.panCurrencyCode.ResumeLayout(false);
            this.panCurrencyCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowPostDatedCheque;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.DateEdit dateReportDate;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
        private DevExpress.XtraEditors.PanelControl panCurrency;
        private DevExpress.XtraEditors.PanelControl panCurrencyCode;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
    }
}
