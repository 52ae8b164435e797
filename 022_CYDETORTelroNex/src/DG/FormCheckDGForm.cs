/*
 * Full-screen, borderless, topmost window that polls a detection delegate until it reports
 * Success. A WinForms timer is started on Load and ticks every 2000 ms on the UI thread. Each tick
 * stops the timer and calls myDetectDG. On Success it calls myFoundDG and closes; otherwise it
 * sets the red label to the text for that status and restarts the timer. Dispose releases the
 * timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.DG
{
    /// <summary>
    /// Shown while the USB key is missing or wrong. It asks DetectDG again every two seconds; on
    /// Success it calls FoundDG and closes. The message follows the last status. Exit ends the
    /// process, as FormDGUsedByOthers does, so there is no way on without a key.
    /// </summary>
    internal class FormCheckDG : Form
    {
        private readonly DetectDGDelegate myDetectDG;
        private readonly FoundDGDelegate myFoundDG;
        private Label myLabel;
        private Button myExitButton;
        private Timer myTimer;

        /// <summary>
        /// Both delegates are required; null throws before any control is built.
        /// </summary>
        public FormCheckDG(DetectDGDelegate detectDG, FoundDGDelegate foundDG)
        {
            if (detectDG == null)
                throw new ArgumentNullException("detectDG");
            if (foundDG == null)
                throw new ArgumentNullException("foundDG");

            myDetectDG = detectDG;
            myFoundDG = foundDG;

            myLabel = new Label();
            myLabel.AutoSize = false;
            myLabel.Dock = DockStyle.Fill;
            myLabel.TextAlign = ContentAlignment.MiddleCenter;
            myLabel.ForeColor = Color.Red;
            myLabel.Text = Localizer.GetString(FormCheckDGStringId.DongleNotFound);

            myExitButton = new Button();
            myExitButton.Text = "Exit";
            myExitButton.Dock = DockStyle.Bottom;
            myExitButton.Click += new EventHandler(ExitButton_Click);

            // The label fills whatever space the bottom-docked Exit button leaves.
            this.Controls.Add(myLabel);
            this.Controls.Add(myExitButton);
            this.BackColor = Color.WhiteSmoke;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            // Maximized with no border, the form covers the screen, and TopMost keeps it above
            // other windows.
            this.WindowState = FormWindowState.Maximized;

            myTimer = new Timer();
            myTimer.Interval = 2000;
            myTimer.Tick += new EventHandler(Timer_Tick);
            this.Load += new EventHandler(FormCheckDG_Load);
        }

        private void FormCheckDG_Load(object sender, EventArgs e)
        {
            myTimer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so that a check lasting longer than two seconds cannot
            // queue another tick. It is restarted only when the check fails.
            myTimer.Stop();
            DetectDGStatus status = myDetectDG();
            if (status == DetectDGStatus.Success)
            {
                // The success callback runs before Close, and the timer stays stopped.
                myFoundDG();
                Close();
                return;
            }

            // Any status other than Success, InvalidSerial or InvalidDLL shows the not-found text.
            if (status == DetectDGStatus.InvalidSerial)
                myLabel.Text = Localizer.GetString(FormCheckDGStringId.InvalidSerial);
            else if (status == DetectDGStatus.InvalidDLL)
                myLabel.Text = Localizer.GetString(FormCheckDGStringId.InvalidDLL);
            else
                myLabel.Text = Localizer.GetString(FormCheckDGStringId.DongleNotFound);
            myTimer.Start();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            // Ends the whole process with exit code 0; control never returns to the caller.
            Environment.Exit(0);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is released only on a managed dispose. Nulling it lets a repeated Dispose
            // skip it.
            if (disposing && myTimer != null)
            {
                myTimer.Dispose();
                myTimer = null;
            }
            base.Dispose(disposing);
        }
    }
}
