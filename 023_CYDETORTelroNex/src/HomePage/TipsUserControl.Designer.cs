namespace CYDETOR.TelroNex.HomePage
{
    partial class TipsUserControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipsUserControl));
            this.linkURL = new System.Windows.Forms.LinkLabel();
            this.lblTips = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblCreatedDate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkURL
            // 
            resources.ApplyResources(this.linkURL, "linkURL");
            this.linkURL.Name = "linkURL";
            this.linkURL.TabStop = true;
            // 
            // lblTips
            // 
            resources.ApplyResources(this.lblTips, "lblTips");
            this.lblTips.Name = "lblTips";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // lblCreatedDate
            // 
            resources.ApplyResources(this.lblCreatedDate, "lblCreatedDate");
            this.lblCreatedDate.Name = "lblCreatedDate";
            // 
            // TipsUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblCreatedDate);
            this.Controls.Add(this.linkURL);
            this.Name = "TipsUserControl";
            this.Load += new System.EventHandler(this.TipsUserControl_Load);
            this.SizeChanged += new System.EventHandler(this.TipsUserControl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkURL;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblCreatedDate;
    }
}
