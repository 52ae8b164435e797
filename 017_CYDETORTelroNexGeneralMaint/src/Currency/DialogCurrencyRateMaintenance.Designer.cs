namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
    partial class DialogCurrencyRateMaintenance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogCurrencyRateMaintenance));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.lblToDate = new System.Windows.Forms.Label();
            this.lblCurrencyRate = new System.Windows.Forms.Label();
            this.txtBankBuyRate = new DevExpress.XtraEditors.TextEdit();
            this.datedtToDate = new DevExpress.XtraEditors.DateEdit();
            this.datedtFromDate = new DevExpress.XtraEditors.DateEdit();
            this.txtBankSellRate = new DevExpress.XtraEditors.TextEdit();
            this.lblBankSellRate = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankBuyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtToDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFromDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFromDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankSellRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myOKButton);
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Name = "panel1";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // lblFromDate
            // 
            resources.ApplyResources(this.lblFromDate, "lblFromDate");
            this.lblFromDate.Name = "lblFromDate";
            // 
            // lblToDate
            // 
            resources.ApplyResources(this.lblToDate, "lblToDate");
            this.lblToDate.Name = "lblToDate";
            // 
            // lblCurrencyRate
            // 
            resources.ApplyResources(this.lblCurrencyRate, "lblCurrencyRate");
            this.lblCurrencyRate.Name = "lblCurrencyRate";
            // 
            // txtBankBuyRate
            // 
            resources.ApplyResources(this.txtBankBuyRate, "txtBankBuyRate");
            this.txtBankBuyRate.Name = "txtBankBuyRate";
            this.txtBankBuyRate.Properties.AccessibleDescription = resources.GetString("txtBankBuyRate.Properties.AccessibleDescription");
            this.txtBankBuyRate.Properties.AccessibleName = resources.GetString("txtBankBuyRate.Properties.AccessibleName");
            this.txtBankBuyRate.Properties.AutoHeight = ((bool)(resources.GetObject("txtBankBuyRate.Properties.AutoHeight")));
            this.txtBankBuyRate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtBankBuyRate.Properties.Mask.AutoComplete")));
            this.txtBankBuyRate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtBankBuyRate.Properties.Mask.BeepOnError")));
            this.txtBankBuyRate.Properties.Mask.EditMask = resources.GetString("txtBankBuyRate.Properties.Mask.EditMask");
            this.txtBankBuyRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtBankBuyRate.Properties.Mask.IgnoreMaskBlank")));
            this.txtBankBuyRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtBankBuyRate.Properties.Mask.MaskType")));
            this.txtBankBuyRate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtBankBuyRate.Properties.Mask.PlaceHolder")));
            this.txtBankBuyRate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtBankBuyRate.Properties.Mask.SaveLiteral")));
            this.txtBankBuyRate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtBankBuyRate.Properties.Mask.ShowPlaceHolders")));
            this.txtBankBuyRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtBankBuyRate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtBankBuyRate.Properties.NullValuePrompt = resources.GetString("txtBankBuyRate.Properties.NullValuePrompt");
            this.txtBankBuyRate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtBankBuyRate.Properties.NullValuePromptShowForEmptyValue")));
            this.txtBankBuyRate.EditValueChanged += new System.EventHandler(this.datedtFromDate_EditValueChanged);
            // 
            // datedtToDate
            // 
            resources.ApplyResources(this.datedtToDate, "datedtToDate");
            this.datedtToDate.Name = "datedtToDate";
            this.datedtToDate.Properties.AccessibleDescription = resources.GetString("datedtToDate.Properties.AccessibleDescription");
            this.datedtToDate.Properties.AccessibleName = resources.GetString("datedtToDate.Properties.AccessibleName");
            this.datedtToDate.Properties.AutoHeight = ((bool)(resources.GetObject("datedtToDate.Properties.AutoHeight")));
            this.datedtToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtToDate.Properties.Buttons"))))});
            this.datedtToDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("datedtToDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.datedtToDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("datedtToDate.Properties.CalendarTimeProperties.AccessibleName");
            this.datedtToDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.datedtToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.datedtToDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.datedtToDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.datedtToDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("datedtToDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.datedtToDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.datedtToDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.datedtToDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.datedtToDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.datedtToDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.datedtToDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.datedtToDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("datedtToDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.datedtToDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("datedtToDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.datedtToDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("datedtToDate.Properties.Mask.AutoComplete")));
            this.datedtToDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("datedtToDate.Properties.Mask.BeepOnError")));
            this.datedtToDate.Properties.Mask.EditMask = resources.GetString("datedtToDate.Properties.Mask.EditMask");
            this.datedtToDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("datedtToDate.Properties.Mask.IgnoreMaskBlank")));
            this.datedtToDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("datedtToDate.Properties.Mask.MaskType")));
            this.datedtToDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("datedtToDate.Properties.Mask.PlaceHolder")));
            this.datedtToDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("datedtToDate.Properties.Mask.SaveLiteral")));
            this.datedtToDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("datedtToDate.Properties.Mask.ShowPlaceHolders")));
            this.datedtToDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("datedtToDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.datedtToDate.Properties.NullValuePrompt = resources.GetString("datedtToDate.Properties.NullValuePrompt");
            this.datedtToDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("datedtToDate.Properties.NullValuePromptShowForEmptyValue")));
            this.datedtToDate.EditValueChanged += new System.EventHandler(this.datedtFromDate_EditValueChanged);
            // 
            // datedtFromDate
            // 
            resources.ApplyResources(this.datedtFromDate, "datedtFromDate");
            this.datedtFromDate.Name = "datedtFromDate";
            this.datedtFromDate.Properties.AccessibleDescription = resources.GetString("datedtFromDate.Properties.AccessibleDescription");
            this.datedtFromDate.Properties.AccessibleName = resources.GetString("datedtFromDate.Properties.AccessibleName");
            this.datedtFromDate.Properties.AutoHeight = ((bool)(resources.GetObject("datedtFromDate.Properties.AutoHeight")));
            this.datedtFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtFromDate.Properties.Buttons"))))});
            this.datedtFromDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("datedtFromDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.datedtFromDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("datedtFromDate.Properties.CalendarTimeProperties.AccessibleName");
            this.datedtFromDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.datedtFromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.datedtFromDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.datedtFromDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.datedtFromDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("datedtFromDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.datedtFromDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.datedtFromDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.datedtFromDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.datedtFromDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.datedtFromDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.datedtFromDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.datedtFromDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("datedtFromDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.datedtFromDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("datedtFromDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.datedtFromDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("datedtFromDate.Properties.Mask.AutoComplete")));
            this.datedtFromDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("datedtFromDate.Properties.Mask.BeepOnError")));
            this.datedtFromDate.Properties.Mask.EditMask = resources.GetString("datedtFromDate.Properties.Mask.EditMask");
            this.datedtFromDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("datedtFromDate.Properties.Mask.IgnoreMaskBlank")));
            this.datedtFromDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("datedtFromDate.Properties.Mask.MaskType")));
            this.datedtFromDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("datedtFromDate.Properties.Mask.PlaceHolder")));
            this.datedtFromDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("datedtFromDate.Properties.Mask.SaveLiteral")));
            this.datedtFromDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("datedtFromDate.Properties.Mask.ShowPlaceHolders")));
            this.datedtFromDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("datedtFromDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.datedtFromDate.Properties.NullValuePrompt = resources.GetString("datedtFromDate.Properties.NullValuePrompt");
            this.datedtFromDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("datedtFromDate.Properties.NullValuePromptShowForEmptyValue")));
            this.datedtFromDate.EditValueChanged += new System.EventHandler(this.datedtFromDate_EditValueChanged);
            // 
            // txtBankSellRate
            // 
            resources.ApplyResources(this.txtBankSellRate, "txtBankSellRate");
            this.txtBankSellRate.Name = "txtBankSellRate";
            this.txtBankSellRate.Properties.AccessibleDescription = resources.GetString("txtBankSellRate.Properties.AccessibleDescription");
            this.txtBankSellRate.Properties.AccessibleName = resources.GetString("txtBankSellRate.Properties.AccessibleName");
            this.txtBankSellRate.Properties.AutoHeight = ((bool)(resources.GetObject("txtBankSellRate.Properties.AutoHeight")));
            this.txtBankSellRate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtBankSellRate.Properties.Mask.AutoComplete")));
            this.txtBankSellRate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtBankSellRate.Properties.Mask.BeepOnError")));
            this.txtBankSellRate.Properties.Mask.EditMask = resources.GetString("txtBankSellRate.Properties.Mask.EditMask");
            this.txtBankSellRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtBankSellRate.Properties.Mask.IgnoreMaskBlank")));
            this.txtBankSellRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtBankSellRate.Properties.Mask.MaskType")));
            this.txtBankSellRate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtBankSellRate.Properties.Mask.PlaceHolder")));
            this.txtBankSellRate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtBankSellRate.Properties.Mask.SaveLiteral")));
            this.txtBankSellRate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtBankSellRate.Properties.Mask.ShowPlaceHolders")));
            this.txtBankSellRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtBankSellRate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtBankSellRate.Properties.NullValuePrompt = resources.GetString("txtBankSellRate.Properties.NullValuePrompt");
            this.txtBankSellRate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtBankSellRate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblBankSellRate
            // 
            resources.ApplyResources(this.lblBankSellRate, "lblBankSellRate");
            this.lblBankSellRate.Name = "lblBankSellRate";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.lblFromDate);
            this.panelControl1.Controls.Add(this.lblToDate);
            this.panelControl1.Controls.Add(this.lblCurrencyRate);
            this.panelControl1.Controls.Add(this.txtBankBuyRate);
            this.panelControl1.Controls.Add(this.datedtToDate);
            this.panelControl1.Controls.Add(this.datedtFromDate);
            this.panelControl1.Controls.Add(this.txtBankSellRate);
            this.panelControl1.Controls.Add(this.lblBankSellRate);
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // DialogCurrencyRateMaintenance
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogCurrencyRateMaintenance";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DialogCurrencyRateMaintenance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBankBuyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtToDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFromDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFromDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankSellRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.DateEdit datedtFromDate;
        private DevExpress.XtraEditors.DateEdit datedtToDate;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtBankBuyRate;
        private DevExpress.XtraEditors.TextEdit txtBankSellRate;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Label lblBankSellRate;
        private System.Windows.Forms.Label lblCurrencyRate;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.Label lblToDate;
    }
}
