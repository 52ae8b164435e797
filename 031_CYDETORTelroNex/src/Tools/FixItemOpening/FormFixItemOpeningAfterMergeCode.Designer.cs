namespace CYDETOR.TelroNex.Tools.FixItemOpening
{
	partial class FormFixItemOpeningAfterMergeCode
	{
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
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixItemOpeningAfterMergeCode));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.sbtnFix = new DevExpress.XtraEditors.SimpleButton();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkedtRecalculate = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRecalculate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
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
            // sbtnFix
            // 
            resources.ApplyResources(this.sbtnFix, "sbtnFix");
            this.sbtnFix.Name = "sbtnFix";
            this.sbtnFix.Click += new System.EventHandler(this.sbtnFix_Click);
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkedtRecalculate
            // 
            resources.ApplyResources(this.chkedtRecalculate, "chkedtRecalculate");
            this.chkedtRecalculate.Name = "chkedtRecalculate";
            this.chkedtRecalculate.Properties.AccessibleDescription = resources.GetString("chkedtRecalculate.Properties.AccessibleDescription");
            this.chkedtRecalculate.Properties.AccessibleName = resources.GetString("chkedtRecalculate.Properties.AccessibleName");
            this.chkedtRecalculate.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtRecalculate.Properties.AutoHeight")));
            this.chkedtRecalculate.Properties.Caption = resources.GetString("chkedtRecalculate.Properties.Caption");
            this.chkedtRecalculate.Properties.DisplayValueChecked = resources.GetString("chkedtRecalculate.Properties.DisplayValueChecked");
            this.chkedtRecalculate.Properties.DisplayValueGrayed = resources.GetString("chkedtRecalculate.Properties.DisplayValueGrayed");
            this.chkedtRecalculate.Properties.DisplayValueUnchecked = resources.GetString("chkedtRecalculate.Properties.DisplayValueUnchecked");
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
            this.labelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.ForeColor")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
            this.labelControl1.Name = "labelControl1";
            // 
            // FormFixItemOpeningAfterMergeCode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.chkedtRecalculate);
            this.Controls.Add(this.lblRecordCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sbtnFix);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixItemOpeningAfterMergeCode";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormFixItemOpeningAfterMergeCode_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRecalculate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.CheckEdit chkedtRecalculate;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnFix;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRecordCount;


    }
}
