namespace CYDETOR.TelroNex.Stock.OldItem
{
    partial class FormCopyUOM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCopyUOM));
            this.luedtTo = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtDelete = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.luedtFrom = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDelete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // luedtTo
            // 
            resources.ApplyResources(this.luedtTo, "luedtTo");
            this.luedtTo.Name = "luedtTo";
            this.luedtTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtTo.Properties.Buttons"))))});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // chkedtDelete
            // 
            resources.ApplyResources(this.chkedtDelete, "chkedtDelete");
            this.chkedtDelete.Name = "chkedtDelete";
            this.chkedtDelete.Properties.Caption = resources.GetString("chkedtDelete.Properties.Caption");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // luedtFrom
            // 
            resources.ApplyResources(this.luedtFrom, "luedtFrom");
            this.luedtFrom.Name = "luedtFrom";
            this.luedtFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtFrom.Properties.Buttons"))))});
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.sbtnOk);
            this.panelControl1.Controls.Add(this.luedtTo);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.luedtFrom);
            this.panelControl1.Controls.Add(this.chkedtDelete);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormCopyUOM
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormCopyUOM";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormCopyUOM_Load);
            ((System.ComponentModel.ISupportInitialize)(this.luedtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDelete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit luedtTo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOk;
        private DevExpress.XtraEditors.CheckEdit chkedtDelete;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LookUpEdit luedtFrom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
