namespace CYDETOR.TelroNex.GSTProcessor
{
    partial class FormBankReconRemind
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBankReconRemind));
            this.chkDoNotShowBankReconRemindMessage = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.lblBankReconRemindMessage = new System.Windows.Forms.Label();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkDoNotShowBankReconRemindMessage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkDoNotShowBankReconRemindMessage
            // 
            resources.ApplyResources(this.chkDoNotShowBankReconRemindMessage, "chkDoNotShowBankReconRemindMessage");
            this.chkDoNotShowBankReconRemindMessage.Name = "chkDoNotShowBankReconRemindMessage";
            this.chkDoNotShowBankReconRemindMessage.Properties.Caption = resources.GetString("chkDoNotShowBankReconRemindMessage.Properties.Caption");
            this.chkDoNotShowBankReconRemindMessage.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // lblBankReconRemindMessage
            // 
            resources.ApplyResources(this.lblBankReconRemindMessage, "lblBankReconRemindMessage");
            this.lblBankReconRemindMessage.Name = "lblBankReconRemindMessage";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // FormBankReconRemind
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblBankReconRemindMessage);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.chkDoNotShowBankReconRemindMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBankReconRemind";
            ((System.ComponentModel.ISupportInitialize)(this.chkDoNotShowBankReconRemindMessage.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.CheckEdit chkDoNotShowBankReconRemindMessage;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label lblBankReconRemindMessage;
        private DevExpress.XtraEditors.LabelControl lblDescription;
    }
}
