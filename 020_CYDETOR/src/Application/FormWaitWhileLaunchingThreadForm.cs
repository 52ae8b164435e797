using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.Application
{
    /// <summary>
    /// Small borderless notice shown by ThreadForm while a window is being created on its new
    /// thread; ThreadForm disposes it once the window is ready. FormHelper skips it by Name when
    /// choosing unique window captions.
    /// </summary>
    public class FormWaitWhileLaunchingThreadForm : Form
    {
        public FormWaitWhileLaunchingThreadForm()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.BorderStyle = BorderStyle.FixedSingle;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "Please wait while the window is opening...";

            Name = "FormWaitWhileLaunchingThreadForm";
            Text = "Please Wait";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(300, 60);
            Controls.Add(label);
        }
    }
}
