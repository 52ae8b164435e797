using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Controls
{
    /// <summary>
    /// Small popup shown above the taskbar (bottom right of the screen's working area) with a
    /// message, e.g. "You have new notification". It does not take the focus, stays while the
    /// mouse is over it and closes by itself a few seconds after (or when its close mark is
    /// clicked). With ContentClickable the message acts as a link: it takes HoverContentColor
    /// under the mouse and a click raises ContentClick and closes the popup.
    /// </summary>
    public class TaskbarNotifier : Form
    {
        /// <summary>How long the popup stays, in milliseconds, once the mouse is not over it.</summary>
        public const int DefaultVisibleMilliseconds = 5000;

        private Label myLabelTitle;
        private Label myLabelClose;
        private Label myLabelContent;
        private Timer myTimer;
        private Color myNormalContentColor = SystemColors.ControlText;
        private Color myHoverContentColor = SystemColors.HotTrack;
        private bool myContentClickable;

        /// <summary>Raised when a clickable message is clicked.</summary>
        public event EventHandler ContentClick;

        public TaskbarNotifier()
        {
            myLabelTitle = new Label();
            myLabelClose = new Label();
            myLabelContent = new Label();
            myTimer = new Timer();
            SuspendLayout();

            myLabelTitle.Dock = DockStyle.Top;
            myLabelTitle.Height = 20;
            myLabelTitle.TextAlign = ContentAlignment.MiddleLeft;
            myLabelTitle.Padding = new Padding(6, 0, 24, 0);
            myLabelTitle.Text = System.Windows.Forms.Application.ProductName;
            myLabelTitle.Name = "labelTitle";

            myLabelClose.Text = "x";
            myLabelClose.TextAlign = ContentAlignment.MiddleCenter;
            myLabelClose.Size = new Size(18, 18);
            myLabelClose.Cursor = Cursors.Hand;
            myLabelClose.Name = "labelClose";
            myLabelClose.Click += new EventHandler(labelClose_Click);

            myLabelContent.Dock = DockStyle.Fill;
            myLabelContent.TextAlign = ContentAlignment.MiddleCenter;
            myLabelContent.Padding = new Padding(8);
            myLabelContent.Name = "labelContent";
            myLabelContent.Click += new EventHandler(labelContent_Click);
            myLabelContent.MouseEnter += new EventHandler(labelContent_MouseEnter);
            myLabelContent.MouseLeave += new EventHandler(labelContent_MouseLeave);

            myTimer.Interval = DefaultVisibleMilliseconds;
            myTimer.Tick += new EventHandler(timer_Tick);

            ClientSize = new Size(240, 110);
            myLabelClose.Location = new Point(ClientSize.Width - 20, 1);
            myLabelClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(myLabelContent);
            Controls.Add(myLabelClose);
            Controls.Add(myLabelTitle);
            myLabelClose.BringToFront();
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Name = "TaskbarNotifier";
            ResumeLayout(false);
        }

        /// <summary>When true the message is shown as a link and raises ContentClick.</summary>
        public bool ContentClickable
        {
            get { return myContentClickable; }
            set
            {
                myContentClickable = value;
                myLabelContent.Cursor = value ? Cursors.Hand : Cursors.Default;
            }
        }

        /// <summary>Colour of a clickable message under the mouse.</summary>
        public Color HoverContentColor
        {
            get { return myHoverContentColor; }
            set { myHoverContentColor = value; }
        }

        /// <summary>Colour of the message otherwise.</summary>
        public Color NormalContentColor
        {
            get { return myNormalContentColor; }
            set
            {
                myNormalContentColor = value;
                myLabelContent.ForeColor = value;
            }
        }

        /// <summary>The product's look: white body, blue title bar.</summary>
        public void SetTelroNexStyle()
        {
            BackColor = Color.White;
            myLabelTitle.BackColor = Color.FromArgb(0, 84, 166);
            myLabelTitle.ForeColor = Color.White;
            myLabelTitle.Font = new Font(Font, FontStyle.Bold);
            myLabelClose.BackColor = myLabelTitle.BackColor;
            myLabelClose.ForeColor = Color.White;
            NormalContentColor = Color.Black;
        }

        /// <summary>Shows the message in the popup without taking the focus.</summary>
        public void Show(string content)
        {
            myLabelContent.Text = content ?? "";
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 4, area.Bottom - Height - 4);
            if (!Visible)
                base.Show();
            myTimer.Stop();
            myTimer.Start();
        }

        /// <summary>Shows a message in a new popup of the product's style.</summary>
        public static void ShowStatic(string content)
        {
            TaskbarNotifier notifier = new TaskbarNotifier();
            notifier.SetTelroNexStyle();
            notifier.Show(content);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            myTimer.Stop();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            myTimer.Start();
            base.OnMouseLeave(e);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Kept while the mouse is over the popup.
            if (Bounds.Contains(Cursor.Position))
                return;
            myTimer.Stop();
            Close();
        }

        private void labelClose_Click(object sender, EventArgs e)
        {
            myTimer.Stop();
            Close();
        }

        private void labelContent_Click(object sender, EventArgs e)
        {
            if (!myContentClickable)
                return;
            myTimer.Stop();
            if (ContentClick != null)
                ContentClick(this, EventArgs.Empty);
            Close();
        }

        private void labelContent_MouseEnter(object sender, EventArgs e)
        {
            myTimer.Stop();
            if (myContentClickable)
            {
                myLabelContent.ForeColor = myHoverContentColor;
                myLabelContent.Font = new Font(myLabelContent.Font, FontStyle.Underline);
            }
        }

        private void labelContent_MouseLeave(object sender, EventArgs e)
        {
            myTimer.Start();
            if (myContentClickable)
            {
                myLabelContent.ForeColor = myNormalContentColor;
                myLabelContent.Font = new Font(myLabelContent.Font, FontStyle.Regular);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            myTimer.Dispose();
            base.OnFormClosed(e);
            // Shown without an owner, so nothing else disposes it.
            BeginInvoke(new MethodInvoker(Dispose));
        }
    }
}
