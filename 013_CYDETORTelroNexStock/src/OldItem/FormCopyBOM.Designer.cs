namespace CYDETOR.TelroNex.Stock.OldItem
{
    partial class FormCopyBOM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCopyBOM));
            this.label1 = new System.Windows.Forms.Label();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.luedtCopyFromOtherBOM = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCopyFromOtherBOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOk
            // 
            resources.ApplyResources(this.sbtnOk, "sbtnOk");
            this.sbtnOk.Name = "sbtnOk";
            this.sbtnOk.Click += new System.EventHandler(this.sbtnOk_Click);
            // 
            // luedtCopyFromOtherBOM
            // 
            resources.ApplyResources(this.luedtCopyFromOtherBOM, "luedtCopyFromOtherBOM");
            this.luedtCopyFromOtherBOM.Name = "luedtCopyFromOtherBOM";
            this.luedtCopyFromOtherBOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtCopyFromOtherBOM.Properties.Buttons"))))});
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.luedtCopyFromOtherBOM);
            this.panelControl1.Controls.Add(this.sbtnOk);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormCopyBOM
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FormCopyBOM.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormCopyBOM";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormCopyBOM_Load);
            ((System.ComponentModel.ISupportInitialize)(this.luedtCopyFromOtherBOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOk;
        private DevExpress.XtraEditors.LookUpEdit luedtCopyFromOtherBOM;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
