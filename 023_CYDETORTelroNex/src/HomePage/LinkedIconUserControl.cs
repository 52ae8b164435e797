/*
 * Shows one function icon as a picture above a title. Clicking the picture or its surrounding
 * panel runs the new-function delegate, and clicking the title runs the list delegate, both with
 * the icon's title. Each path has its own timestamp, so a click closer than 800 ms to the previous
 * click on the same path is ignored. Hovering highlights the part under the pointer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.HomePage
{
    public class LinkedIconUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Background colour used while the pointer is over the picture area or the title.
        /// </summary>
        private Color myHighlightColor = Color.FromArgb(218, 233, 243);

        private LinkedIcon myLinkedIcon;

        /// <summary>
        /// Both timestamps start at MinValue so that the first click on each path always passes the
        /// 800 ms check.
        /// </summary>
        private DateTime myLastNewFunctionTime = DateTime.MinValue;
        private DateTime myLastListFunctionTime = DateTime.MinValue;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PictureEdit picIcon;
        private System.Windows.Forms.Label txtTitle;
        private System.Windows.Forms.Panel panIcon;

        // Constructor
        public LinkedIconUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before any click, because the click handlers read myLinkedIcon.
        /// </summary>
        public void Initialize(LinkedIcon linkedIcon)
        {
            myLinkedIcon = linkedIcon;

            picIcon.Image = myLinkedIcon.IconImage;
            txtTitle.Text = myLinkedIcon.Title;
            // The tooltip is the localized New string formatted with this icon's title.
            picIcon.ToolTip = CYDETOR.Localization.Localizer.GetString(MainEntryStringId.New, myLinkedIcon.Title);
        }

        private void wholeIcon_setFocus()
        {
            this.panIcon.BackColor = Color.FromArgb(238, 238, 238); 
            this.txtTitle.BackColor = Color.FromArgb(238, 238, 238);
        }

        private void wholeIcon_lostFocus()
        {
            this.panIcon.BackColor = Color.Transparent;
            this.txtTitle.BackColor = System.Drawing.Color.White;
        }

        private void panIcon_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the picture area sets it to white.
            this.panIcon.BackColor = System.Drawing.Color.White;
        }

        private void panIcon_MouseEnter(object sender, EventArgs e)
        {
            this.panIcon.BackColor = myHighlightColor;
        }

        private void picIcon_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            TimeSpan span = now.Subtract(myLastNewFunctionTime);
            // The timestamp is updated even when the click is ignored. Clicks at 0, 500 and 1400
            // ms therefore fire at 0 and 1400 only, because 1400 is 900 ms after the ignored
            // click.
            myLastNewFunctionTime = now;

            if (span.Ticks > 800 * TimeSpan.TicksPerMillisecond)
            {
                ExecuteNew();
            }
        }

        private void ExecuteNew()
        {
            // A null delegate makes the click do nothing.
            if (myLinkedIcon.ExecuteNewDelegate != null)
            {
                myLinkedIcon.ExecuteNewDelegate(myLinkedIcon.Title);
            }
        }

        private void ExecuteList()
        {
            if (myLinkedIcon.ExecuteListDelegate != null)
            {
                myLinkedIcon.ExecuteListDelegate(myLinkedIcon.Title);
            }
        }

        private void txtTitle_MouseEnter(object sender, EventArgs e)
        {
            this.txtTitle.BackColor = myHighlightColor;
        }

        private void txtTitle_MouseLeave(object sender, EventArgs e)
        {
            this.txtTitle.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Both Click and DoubleClick on the title come here, and the 800 ms check stops a quick
        /// double-click from running the list delegate twice.
        /// </summary>
        private void txtTitle_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            TimeSpan span = now.Subtract(myLastListFunctionTime);
            myLastListFunctionTime = now;

            if (span.Ticks > 800 * TimeSpan.TicksPerMillisecond)
            {
                ExecuteList();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture and its panel share the same click and hover handlers, so the whole picture
        /// area acts as one target.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkedIconUserControl));
            this.picIcon = new DevExpress.XtraEditors.PictureEdit();
            this.panIcon = new System.Windows.Forms.Panel();
            this.txtTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).BeginInit();
            this.panIcon.SuspendLayout();
            this.SuspendLayout();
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
            this.picIcon.Click += new System.EventHandler(this.picIcon_Click);
            this.picIcon.MouseEnter += new System.EventHandler(this.panIcon_MouseEnter);
            this.picIcon.MouseLeave += new System.EventHandler(this.panIcon_MouseLeave);
            // 
            // panIcon
            // 
            this.panIcon.Controls.Add(this.picIcon);
            resources.ApplyResources(this.panIcon, "panIcon");
            this.panIcon.Name = "panIcon";
            this.panIcon.Click += new System.EventHandler(this.picIcon_Click);
            this.panIcon.MouseEnter += new System.EventHandler(this.panIcon_MouseEnter);
            this.panIcon.MouseLeave += new System.EventHandler(this.panIcon_MouseLeave);
            // 
            // txtTitle
            // 
            this.txtTitle.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.ForeColor = System.Drawing.Color.Black;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Click += new System.EventHandler(this.txtTitle_Click);
            this.txtTitle.DoubleClick += new System.EventHandler(this.txtTitle_Click);
            this.txtTitle.MouseEnter += new System.EventHandler(this.txtTitle_MouseEnter);
            this.txtTitle.MouseLeave += new System.EventHandler(this.txtTitle_MouseLeave);
            // 
            // LinkedIconUserControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("LinkedIconUserControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.panIcon);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "LinkedIconUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).EndInit();
            this.panIcon.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
