namespace CYDETOR.TelroNex.Tools
{
    partial class FormUserReportConverterLink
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUserReportConverterLink));
            this.label1 = new System.Windows.Forms.Label();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.hylinkEditDownloadLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.hylinkEditDownloadLink.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            // 
            // hylinkEditDownloadLink
            // 
            resources.ApplyResources(this.hylinkEditDownloadLink, "hylinkEditDownloadLink");
            this.hylinkEditDownloadLink.Name = "hylinkEditDownloadLink";
            this.hylinkEditDownloadLink.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hylinkEditDownloadLink.Properties.Appearance.BackColor")));
            this.hylinkEditDownloadLink.Properties.Appearance.Options.UseBackColor = true;
            this.hylinkEditDownloadLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hylinkEditDownloadLink.Tag = "";
            this.hylinkEditDownloadLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hylinkEditDownloadLink_OpenLink);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormUserReportConverterLink
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.hylinkEditDownloadLink);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUserReportConverterLink";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.hylinkEditDownloadLink.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.HyperLinkEdit hylinkEditDownloadLink;
        private System.Windows.Forms.Label label2;


    }
}
