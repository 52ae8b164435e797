namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    partial class FormAfterRestoreAction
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAfterRestoreAction));
            this.chkedtSetRemark = new DevExpress.XtraEditors.CheckEdit();
            this.radiogrpAction = new DevExpress.XtraEditors.RadioGroup();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSetRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiogrpAction.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkedtSetRemark
            // 
            resources.ApplyResources(this.chkedtSetRemark, "chkedtSetRemark");
            this.chkedtSetRemark.Name = "chkedtSetRemark";
            this.chkedtSetRemark.Properties.Caption = resources.GetString("chkedtSetRemark.Properties.Caption");
            // 
            // radiogrpAction
            // 
            resources.ApplyResources(this.radiogrpAction, "radiogrpAction");
            this.radiogrpAction.Name = "radiogrpAction";
            this.radiogrpAction.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radiogrpAction.Properties.Items"), resources.GetString("radiogrpAction.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radiogrpAction.Properties.Items2"), resources.GetString("radiogrpAction.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radiogrpAction.Properties.Items4"), resources.GetString("radiogrpAction.Properties.Items5"))});
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            // 
            // FormAfterRestoreAction
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.radiogrpAction);
            this.Controls.Add(this.chkedtSetRemark);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAfterRestoreAction";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSetRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiogrpAction.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.CheckEdit chkedtSetRemark;
        private DevExpress.XtraEditors.RadioGroup radiogrpAction;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
    }
}
