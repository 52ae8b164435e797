/*
 * Shows one report name as a hyperlink-style label. A click passes the stored name to the report
 * execute delegate, and hovering switches the label to green and underlined.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.HomePage
{
    public class ReportLinkUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        private Execute myReportLinkExecute;
        private string myLinkName;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelReportLink;
        private DevExpress.XtraEditors.PictureEdit picIcon;

        // Constructor
        public ReportLinkUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name stored here is the value passed to the delegate on each click. A null delegate
        /// makes clicks do nothing.
        /// </summary>
        public void Initialize(string linkName, Execute reportLinkExecute)
        {
            myLinkName = linkName;
            labelReportLink.Text = linkName;
            myReportLinkExecute = reportLinkExecute;
        }

        private void labelReportLink_Click(object sender, EventArgs e)
        {
            if (myReportLinkExecute != null)
            {
                myReportLinkExecute(myLinkName);
            }
        }

        private void labelReportLink_MouseEnter(object sender, EventArgs e)
        {
            labelReportLink.ForeColor = Color.FromArgb(105, 145, 41);
            // Builds a new Font from the current one with only its style replaced.
            labelReportLink.Font = new Font(labelReportLink.Font, FontStyle.Underline);
        }

        private void labelReportLink_MouseLeave(object sender, EventArgs e)
        {
            // Restores the blue foreground that InitializeComponent sets.
            labelReportLink.ForeColor = Color.FromArgb(6, 125, 255);
            labelReportLink.Font = new Font(labelReportLink.Font, FontStyle.Regular);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportLinkUserControl));
            this.labelReportLink = new System.Windows.Forms.Label();
            this.picIcon = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelReportLink
            // 
            resources.ApplyResources(this.labelReportLink, "labelReportLink");
            this.labelReportLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelReportLink.ForeColor = System.Drawing.Color.FromArgb(6, 125, 255);
            this.labelReportLink.Name = "labelReportLink";
            this.labelReportLink.Click += new System.EventHandler(this.labelReportLink_Click);
            this.labelReportLink.MouseEnter += new System.EventHandler(this.labelReportLink_MouseEnter);
            this.labelReportLink.MouseLeave += new System.EventHandler(this.labelReportLink_MouseLeave);
            // 
            // picIcon
            // 
            resources.ApplyResources(this.picIcon, "picIcon");
            this.picIcon.Name = "picIcon";
            this.picIcon.Properties.AllowFocused = false;
            this.picIcon.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("picIcon.Properties.Appearance.BackColor")));
            this.picIcon.Properties.Appearance.Options.UseBackColor = true;
            this.picIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picIcon.Properties.ReadOnly = true;
            this.picIcon.Properties.ShowMenu = false;
            this.picIcon.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            // 
            // ReportLinkUserControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ReportLinkUserControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.labelReportLink);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = true;
            this.Name = "ReportLinkUserControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
