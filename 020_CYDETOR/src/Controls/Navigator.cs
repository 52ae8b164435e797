/*
 * A four-button navigator control that reports clicks on its First, Prev, Next and Last buttons
 * through one ButtonClick event, tagged with which button was pressed, and stretches the buttons
 * to equal widths whenever the control is resized. InitializeComponent creates the buttons and
 * wires their handlers, and OnSizeChanged then overrides their designer positions from the current
 * size.
 */
namespace CYDETOR.Controls {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Navigator : DevExpress.XtraEditors.XtraUserControl {
        private IContainer components;
        private DevExpress.XtraEditors.SimpleButton sbtnFirst;
        private DevExpress.XtraEditors.SimpleButton sbtnLast;
        private DevExpress.XtraEditors.SimpleButton sbtnNext;
        private DevExpress.XtraEditors.SimpleButton sbtnPrev;
        private ImageList imageList;

        public Navigator() {
            InitializeComponent();
        }

        #region Navigator Button Events
        /// <summary>
        /// Occurs whenever any of the button is clicked.
        /// </summary>
        [Category("User Control"), Description("Occurs whenever any of the button is clicked.")]
        public event NavigatorButtonClickEventHandler ButtonClick;

        private void sbtnFirst_Click(object sender, EventArgs e) {
            // With no subscriber the click is dropped; the button, not the navigator, is passed on
            // as sender.
            if (ButtonClick != null) {
                ButtonClick(sender, new NavigatorButtonClickEventArgs(NavigatorButtonType.First));
            }
        }

        private void sbtnPrev_Click(object sender, EventArgs e) {
            if (ButtonClick != null) {
                ButtonClick(sender, new NavigatorButtonClickEventArgs(NavigatorButtonType.Prev));
            }
        }

        private void sbtnNext_Click(object sender, EventArgs e) {
            if (ButtonClick != null) {
                ButtonClick(sender, new NavigatorButtonClickEventArgs(NavigatorButtonType.Next));
            }
        }

        private void sbtnLast_Click(object sender, EventArgs e) {
            if (ButtonClick != null) {
                ButtonClick(sender, new NavigatorButtonClickEventArgs(NavigatorButtonType.Last));
            }
        }

        #endregion

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);

            // Shifting right by two divides by four and drops the remainder: at width 94 each
            // button is 23 wide, leaving 2 pixels empty at the right edge.
            int buttonWidth = this.Width >> 2;

            this.sbtnFirst.Left = 0;
            this.sbtnFirst.Width = buttonWidth;
            this.sbtnFirst.Height = this.Height;

            this.sbtnPrev.Left = buttonWidth;
            this.sbtnPrev.Width = buttonWidth;
            this.sbtnPrev.Height = this.Height;

            // Shifting left by one doubles the width, so Next starts in the third slot.
            this.sbtnNext.Left = buttonWidth << 1;
            this.sbtnNext.Width = buttonWidth;
            this.sbtnNext.Height = this.Height;

            // Last starts where Next ends, three button widths from the left.
            this.sbtnLast.Left = this.sbtnNext.Left + buttonWidth;
            this.sbtnLast.Width = buttonWidth;
            this.sbtnLast.Height = this.Height;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Image indexes 0 to 3 give each button its image from the resource stream, in First,
        /// Prev, Next, Last order.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Navigator));
            this.sbtnFirst = new DevExpress.XtraEditors.SimpleButton();
            this.imageList = new ImageList();
            this.sbtnPrev = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNext = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnLast = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // sbtnFirst
            // 
            this.sbtnFirst.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.sbtnFirst.ImageIndex = 0;
            this.sbtnFirst.ImageList = this.imageList;
            this.sbtnFirst.Location = new Point(0, 0);
            this.sbtnFirst.Name = "sbtnFirst";
            this.sbtnFirst.Size = new Size(23, 23);
            this.sbtnFirst.TabIndex = 0;
            this.sbtnFirst.Click += new EventHandler(this.sbtnFirst_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            // 
            // sbtnPrev
            // 
            this.sbtnPrev.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.sbtnPrev.ImageIndex = 1;
            this.sbtnPrev.ImageList = this.imageList;
            this.sbtnPrev.Location = new Point(23, 0);
            this.sbtnPrev.Name = "sbtnPrev";
            this.sbtnPrev.Size = new Size(23, 23);
            this.sbtnPrev.TabIndex = 1;
            this.sbtnPrev.Click += new EventHandler(this.sbtnPrev_Click);
            // 
            // sbtnNext
            // 
            this.sbtnNext.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.sbtnNext.ImageIndex = 2;
            this.sbtnNext.ImageList = this.imageList;
            this.sbtnNext.Location = new Point(46, 0);
            this.sbtnNext.Name = "sbtnNext";
            this.sbtnNext.Size = new Size(23, 23);
            this.sbtnNext.TabIndex = 2;
            this.sbtnNext.Click += new EventHandler(this.sbtnNext_Click);
            // 
            // sbtnLast
            // 
            this.sbtnLast.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.sbtnLast.ImageIndex = 3;
            this.sbtnLast.ImageList = this.imageList;
            this.sbtnLast.Location = new Point(69, 0);
            this.sbtnLast.Name = "sbtnLast";
            this.sbtnLast.Size = new Size(23, 23);
            this.sbtnLast.TabIndex = 3;
            this.sbtnLast.Click += new EventHandler(this.sbtnLast_Click);
            // 
            // Navigator
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.sbtnLast);
            this.Controls.Add(this.sbtnNext);
            this.Controls.Add(this.sbtnPrev);
            this.Controls.Add(this.sbtnFirst);
            this.Name = "Navigator";
            this.Size = new Size(92, 23);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
