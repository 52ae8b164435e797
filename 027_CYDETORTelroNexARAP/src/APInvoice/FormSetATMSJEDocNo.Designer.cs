namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    partial class FormSetATMSJEDocNo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetATMSJEDocNo));
            this.chkJETaxableSupply = new DevExpress.XtraEditors.CheckEdit();
            this.textEditDocNo = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.chkJENonTaxableSupply = new DevExpress.XtraEditors.CheckEdit();
            this.chkJEBoth = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJETaxableSupply.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJENonTaxableSupply.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJEBoth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkJETaxableSupply
            // 
            resources.ApplyResources(this.chkJETaxableSupply, "chkJETaxableSupply");
            this.chkJETaxableSupply.Name = "chkJETaxableSupply";
            this.chkJETaxableSupply.Properties.Caption = resources.GetString("chkJENonTaxableSupply.Properties.Caption");
            this.chkJETaxableSupply.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkJETaxableSupply.Properties.RadioGroupIndex = 0;
            // 
            // textEditDocNo
            // 
            resources.ApplyResources(this.textEditDocNo, "textEditDocNo");
            this.textEditDocNo.Name = "textEditDocNo";
            this.textEditDocNo.Properties.MaxLength = 20;
            this.textEditDocNo.EditValueChanged += new System.EventHandler(this.textEditDocNo_EditValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // lookUpEditDocNoFormat
            // 
            resources.ApplyResources(this.lookUpEditDocNoFormat, "lookUpEditDocNoFormat");
            this.lookUpEditDocNoFormat.Name = "lookUpEditDocNoFormat";
            this.lookUpEditDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDocNoFormat.Properties.Buttons"))))});
            this.lookUpEditDocNoFormat.Properties.NullText = resources.GetString("lookUpEditDocNoFormat.Properties.NullText");
            this.lookUpEditDocNoFormat.TabStop = false;
            this.lookUpEditDocNoFormat.EditValueChanged += new System.EventHandler(this.lookUpEditDocNoFormat_EditValueChanged);
            // 
            // chkJENonTaxableSupply
            // 
            resources.ApplyResources(this.chkJENonTaxableSupply, "chkJENonTaxableSupply");
            this.chkJENonTaxableSupply.Name = "chkJENonTaxableSupply";
            this.chkJENonTaxableSupply.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.chkJENonTaxableSupply.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkJENonTaxableSupply.Properties.RadioGroupIndex = 0;
            // 
            // chkJEBoth
            // 
            resources.ApplyResources(this.chkJEBoth, "chkJEBoth");
            this.chkJEBoth.Name = "chkJEBoth";
            this.chkJEBoth.Properties.Caption = resources.GetString("checkEdit2.Properties.Caption");
            this.chkJEBoth.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkJEBoth.Properties.RadioGroupIndex = 0;
            // 
            // FormSetATMSJEDocNo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.chkJEBoth);
            this.Controls.Add(this.chkJENonTaxableSupply);
            this.Controls.Add(this.chkJETaxableSupply);
            this.Controls.Add(this.textEditDocNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.lookUpEditDocNoFormat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetATMSJEDocNo";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormSetATMSJEDocNo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkJETaxableSupply.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJENonTaxableSupply.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJEBoth.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.CheckEdit chkJETaxableSupply;
        private DevExpress.XtraEditors.TextEdit textEditDocNo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat;
        private DevExpress.XtraEditors.CheckEdit chkJENonTaxableSupply;
        private DevExpress.XtraEditors.CheckEdit chkJEBoth;
    }
}
