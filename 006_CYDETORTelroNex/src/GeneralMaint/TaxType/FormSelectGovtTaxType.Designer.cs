namespace CYDETOR.TelroNex.GeneralMaint.TaxType
{
    partial class FormSelectGovtTaxType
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectGovtTaxType));
            this.leTaxCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.leTaxCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // leTaxCode
            // 
            resources.ApplyResources(this.leTaxCode, "leTaxCode");
            this.leTaxCode.Name = "leTaxCode";
            this.leTaxCode.Properties.AccessibleDescription = resources.GetString("leTaxCode.Properties.AccessibleDescription");
            this.leTaxCode.Properties.AccessibleName = resources.GetString("leTaxCode.Properties.AccessibleName");
            this.leTaxCode.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.leTaxCode.Properties.AutoHeight = ((bool)(resources.GetObject("leTaxCode.Properties.AutoHeight")));
            this.leTaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("leTaxCode.Properties.Buttons"))))});
            this.leTaxCode.Properties.HotTrackItems = false;
            this.leTaxCode.Properties.NullText = resources.GetString("leTaxCode.Properties.NullText");
            this.leTaxCode.Properties.NullValuePrompt = resources.GetString("leTaxCode.Properties.NullValuePrompt");
            this.leTaxCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("leTaxCode.Properties.NullValuePromptShowForEmptyValue")));
            this.leTaxCode.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.leTaxCode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.leTaxCode.Properties.UseCtrlScroll = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // FormSelectGovtTaxType
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.leTaxCode);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectGovtTaxType";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormSelectGovtTaxType_Load);
            ((System.ComponentModel.ISupportInitialize)(this.leTaxCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LookUpEdit leTaxCode;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
    }
}
