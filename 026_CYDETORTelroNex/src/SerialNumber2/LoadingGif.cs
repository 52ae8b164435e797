/*
 * A busy spinner control that is hidden until Start. A Windows Forms timer advances a step counter
 * every 100 ms and repaints, and OnPaint draws twelve spokes shaded by how far each one lies
 * behind that step. Start and Stop pass themselves to the UI thread with BeginInvoke when called
 * from another thread, so the change happens later and not before they return.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.Controls
{
    /// <summary>
    /// A "loading" indicator shown over a panel while data loads on another thread: Start shows
    /// it turning, Stop hides it. Both may be called from any thread.
    /// </summary>
    public class LoadingGif : Control
    {
        private readonly Timer myTimer = new Timer();
        /// <summary>
        /// Index of the darkest spoke, from 0 to 11.
        /// </summary>
        private int myStep;

        public LoadingGif()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Size = new Size(48, 48);
            Visible = false;
            myTimer.Interval = 100;
            // One full turn takes 12 ticks of 100 ms, which is 1.2 seconds.
            myTimer.Tick += delegate { myStep = (myStep + 1) % 12; Invalidate(); };
        }

        public void Start()
        {
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(Start)); return; }
            Visible = true;
            BringToFront();
            myTimer.Start();
        }

        public void Stop()
        {
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(Stop)); return; }
            myTimer.Stop();
            Visible = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Twelve spokes, the current one darkest.
            int size = Math.Min(Width, Height);
            float radius = size / 2f - 4f;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < 12; i++)
            {
                // The spoke at myStep gets shade 60 and is the darkest; each spoke after it is 15
                // lighter, up to 60 + 11 * 15 = 225. Spokes are 30 degrees apart and run from half
                // the radius out to the full radius, which is 20 pixels on the default 48 x 48
                // control.
                int shade = 60 + ((i - myStep + 12) % 12) * 15;
                double angle = i * Math.PI / 6;
                using (Pen pen = new Pen(Color.FromArgb(shade, shade, shade), 3f))
                {
                    e.Graphics.DrawLine(pen,
                        centre.X + (float)Math.Cos(angle) * radius / 2, centre.Y + (float)Math.Sin(angle) * radius / 2,
                        centre.X + (float)Math.Cos(angle) * radius, centre.Y + (float)Math.Sin(angle) * radius);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is disposed only when called from Dispose, not from the finalizer.
            if (disposing) myTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
