using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.Utils.Controls
{
    /// <summary>
    /// A panel that tells why a background load failed: AsyncSetErrorMessage, callable from the
    /// loading thread, shows it with the message.
    /// </summary>
    public class ErrorRetry : XtraUserControl
    {
        private readonly Label myMessage = new Label();

        public ErrorRetry()
        {
            Visible = false;
            myMessage.Dock = DockStyle.Fill;
            myMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(myMessage);
        }

        public string ErrorMessage
        {
            get { return myMessage.Text; }
        }

        public void AsyncSetErrorMessage(string message)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(delegate { AsyncSetErrorMessage(message); }));
                return;
            }
            myMessage.Text = message;
            Visible = true;
            BringToFront();
        }
    }
}
