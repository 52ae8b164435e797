namespace CYDETOR.TelroNex.Option {
    partial class FormOptionHelpFile {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionHelpFile));
            this.ckEdtDefault = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtLocalHelp = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtWebHelp = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.lblHelpFileStatus = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlMisc = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtLocalHelp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtWebHelp.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlMisc.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckEdtDefault
            // 
            resources.ApplyResources(this.ckEdtDefault, "ckEdtDefault");
            this.ckEdtDefault.Name = "ckEdtDefault";
            this.ckEdtDefault.Properties.Caption = resources.GetString("ckEdtDefault.Properties.Caption");
            this.ckEdtDefault.Properties.RadioGroupIndex = 0;
            this.ckEdtDefault.TabStop = false;
            this.ckEdtDefault.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtLocalHelp
            // 
            resources.ApplyResources(this.ckEdtLocalHelp, "ckEdtLocalHelp");
            this.ckEdtLocalHelp.Name = "ckEdtLocalHelp";
            this.ckEdtLocalHelp.Properties.Caption = resources.GetString("ckEdtLocalHelp.Properties.Caption");
            this.ckEdtLocalHelp.Properties.RadioGroupIndex = 0;
            this.ckEdtLocalHelp.TabStop = false;
            this.ckEdtLocalHelp.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtWebHelp
            // 
            resources.ApplyResources(this.ckEdtWebHelp, "ckEdtWebHelp");
            this.ckEdtWebHelp.Name = "ckEdtWebHelp";
            this.ckEdtWebHelp.Properties.Caption = resources.GetString("ckEdtWebHelp.Properties.Caption");
            this.ckEdtWebHelp.Properties.RadioGroupIndex = 0;
            this.ckEdtWebHelp.TabStop = false;
            this.ckEdtWebHelp.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // sbtnDownload
            // 
            resources.ApplyResources(this.sbtnDownload, "sbtnDownload");
            this.sbtnDownload.Name = "sbtnDownload";
            this.sbtnDownload.Click += new System.EventHandler(this.sbtnDownload_Click);
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblHelpFileStatus
            // 
            this.lblHelpFileStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblHelpFileStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblHelpFileStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblHelpFileStatus.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.lblHelpFileStatus, "lblHelpFileStatus");
            this.lblHelpFileStatus.Name = "lblHelpFileStatus";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblHelpFileStatus);
            this.groupBox1.Controls.Add(this.sbtnDownload);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ckEdtLocalHelp);
            this.groupBox1.Controls.Add(this.ckEdtWebHelp);
            this.groupBox1.Controls.Add(this.ckEdtDefault);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // pnlMisc
            // 
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Controls.Add(this.groupBox1);
            this.pnlMisc.Name = "pnlMisc";
            // 
            // FormOptionHelpFile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOptionHelpFile";
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtLocalHelp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtWebHelp.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlMisc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit ckEdtDefault;
        private DevExpress.XtraEditors.CheckEdit ckEdtLocalHelp;
        private DevExpress.XtraEditors.CheckEdit ckEdtWebHelp;
        private DevExpress.XtraEditors.SimpleButton sbtnDownload;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.LabelControl lblHelpFileStatus;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlMisc;






    }
}
