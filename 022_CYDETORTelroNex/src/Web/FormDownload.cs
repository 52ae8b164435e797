/*
 * Runs a Downloader on a background thread started when the window is shown. Its progress,
 * completion and error callbacks are brought back to the UI thread through BeginInvoke, where
 * setting DialogResult ends the window. Closing the window for any other reason aborts the thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Web
{
    /// <summary>
    /// A download window over Downloader (it exists nowhere in the tree; plain layout): a progress
    /// bar and Cancel. It closes with OK when the file is complete, with Cancel when the user
    /// stops it, and with Abort after an error (the message is shown). restart = true starts the
    /// file over; false resumes from the bytes already at the path.
    /// </summary>
    public class FormDownload : DevExpress.XtraEditors.XtraForm
    {
        private readonly string myUrl;
        private readonly string myPath;
        private readonly bool myRestart;
        private readonly ProgressBar myProgress = new ProgressBar();
        private readonly Label myStatus = new Label();
        /// <summary>
        /// Set by Start and cleared by Stop, so a second Stop does nothing.
        /// </summary>
        private Thread myThread;

        public FormDownload(string url, string path, bool restart)
        {
            myUrl = url;
            myPath = path;
            myRestart = restart;
            Text = "Download";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Width = 420;
            Height = 150;
            myStatus.Dock = DockStyle.Top;
            myStatus.Text = url;
            myProgress.Dock = DockStyle.Top;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Dock = DockStyle.Bottom;
            cancel.DialogResult = DialogResult.Cancel;
            CancelButton = cancel;
            Controls.Add(myProgress);
            Controls.Add(myStatus);
            Controls.Add(cancel);
            // Start waits for Shown so the window handle exists for the BeginInvoke calls the
            // callbacks make.
            Shown += (s, e) => Start();
            FormClosing += (s, e) => Stop();
        }

        public string Url { get { return myUrl; } }
        public string Path { get { return myPath; } }

        private void Start()
        {
            long startPoint = 0;
            if (myRestart)
            {
                if (File.Exists(myPath))
                    File.Delete(myPath);
            }
            else if (File.Exists(myPath))
            {
                // Resuming begins at the existing file size: 40000 bytes on disk gives a
                // startPoint of 40000.
                startPoint = new FileInfo(myPath).Length;
            }

            Downloader downloader = new Downloader(myUrl, myPath, startPoint, () => Finish(DialogResult.OK, null));
            // The percent is clamped to 0–100, the bar's range, because ProgressBar.Value throws
            // outside it.
            downloader.UpdateProgressEventHandle = (read, total, percent) => OnUi(() => { myProgress.Value = Math.Max(0, Math.Min(100, percent)); });
            downloader.ErrorMessageEventHandle = message => Finish(DialogResult.Abort, message);
            myThread = new Thread(downloader.Download);
            // A background thread does not keep the process running after the window is gone.
            myThread.IsBackground = true;
            myThread.Start();
        }

        private void Finish(DialogResult result, string message)
        {
            OnUi(() =>
            {
                if (message != null)
                    CYDETOR.Application.AppMessage.ShowErrorMessage(message);
                DialogResult = result;
            });
        }

        private void OnUi(Action action)
        {
            // Callbacks that arrive after the window is disposed are dropped, because BeginInvoke
            // needs a live handle.
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke(action);
        }

        private void Stop()
        {
            Thread t = myThread;
            myThread = null;
            // A finished download (OK) is left alone; Abort may be unsupported by the runtime,
            // which the catch absorbs.
            if (t != null && t.IsAlive && DialogResult != DialogResult.OK)
            {
                try { t.Abort(); } catch (ThreadStateException) { } catch (PlatformNotSupportedException) { }
            }
        }
    }
}
