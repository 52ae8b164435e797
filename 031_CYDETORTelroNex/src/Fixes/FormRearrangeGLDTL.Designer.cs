namespace CYDETOR.TelroNex.Fixes {
    partial class FormRearrangeGLDTL {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRearrangeGLDTL));
            this.sbtnStart = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblUpdateDescriptionInfo = new System.Windows.Forms.Label();
            this.ckEdtUpdateDescription = new DevExpress.XtraEditors.CheckEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnStart
            // 
            resources.ApplyResources(this.sbtnStart, "sbtnStart");
            this.sbtnStart.Name = "sbtnStart";
            this.sbtnStart.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.AccessibleDescription = resources.GetString("progressBarControl1.Properties.AccessibleDescription");
            this.progressBarControl1.Properties.AccessibleName = resources.GetString("progressBarControl1.Properties.AccessibleName");
            this.progressBarControl1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.Appearance.GradientMode")));
            this.progressBarControl1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.Appearance.Image")));
            this.progressBarControl1.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.GradientMode")));
            this.progressBarControl1.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.Image")));
            this.progressBarControl1.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.GradientMode")));
            this.progressBarControl1.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.Image")));
            this.progressBarControl1.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.GradientMode")));
            this.progressBarControl1.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.Image")));
            this.progressBarControl1.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControl1.Properties.AutoHeight")));
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.lblUpdateDescriptionInfo);
            this.panelControl1.Controls.Add(this.ckEdtUpdateDescription);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.sbtnStart);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Name = "panelControl1";
            // 
            // lblUpdateDescriptionInfo
            // 
            resources.ApplyResources(this.lblUpdateDescriptionInfo, "lblUpdateDescriptionInfo");
            this.lblUpdateDescriptionInfo.ForeColor = System.Drawing.Color.Black;
            this.lblUpdateDescriptionInfo.Name = "lblUpdateDescriptionInfo";
            // 
            // ckEdtUpdateDescription
            // 
            resources.ApplyResources(this.ckEdtUpdateDescription, "ckEdtUpdateDescription");
            this.ckEdtUpdateDescription.Name = "ckEdtUpdateDescription";
            this.ckEdtUpdateDescription.Properties.AccessibleDescription = resources.GetString("ckEdtUpdateDescription.Properties.AccessibleDescription");
            this.ckEdtUpdateDescription.Properties.AccessibleName = resources.GetString("ckEdtUpdateDescription.Properties.AccessibleName");
            this.ckEdtUpdateDescription.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtUpdateDescription.Properties.AutoHeight")));
            this.ckEdtUpdateDescription.Properties.Caption = resources.GetString("ckEdtUpdateDescription.Properties.Caption");
            this.ckEdtUpdateDescription.Properties.DisplayValueChecked = resources.GetString("ckEdtUpdateDescription.Properties.DisplayValueChecked");
            this.ckEdtUpdateDescription.Properties.DisplayValueGrayed = resources.GetString("ckEdtUpdateDescription.Properties.DisplayValueGrayed");
            this.ckEdtUpdateDescription.Properties.DisplayValueUnchecked = resources.GetString("ckEdtUpdateDescription.Properties.DisplayValueUnchecked");
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormRearrangeGLDTL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRearrangeGLDTL";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton sbtnStart;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit ckEdtUpdateDescription;
        private System.Windows.Forms.Label lblUpdateDescriptionInfo;
        private Controls.PanelHeader panelHeader1;
    }
}
