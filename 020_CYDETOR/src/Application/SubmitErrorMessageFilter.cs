/*
 * Message filter that lets a user open a manual error-report dialog with Ctrl+Shift+Alt+F12. On
 * that key-down it captures the screen and builds a report from the StandardExceptionHandler
 * helpers (system info, loaded assemblies and open forms, with no exception section), then shows
 * it modally.
 */
using System.Drawing;
using System.Windows.Forms;

using System.Text;

namespace CYDETOR.Application
{
    public class SubmitErrorMessageFilter : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int VK_F12 = 0x7B;

        public SubmitErrorMessageFilter()
        {
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN)
            {
                if (m.WParam.ToInt32() == VK_F12)
                {
                    const Keys keys = Keys.Shift | Keys.Control | Keys.Alt;

                    if ((Control.ModifierKeys & keys) == keys)
                    {
                        using (Bitmap bmp = Win32.Helper.CaptureScreen())
                        {
                            StringBuilder sb = new StringBuilder(10240);

                            sb.AppendLine("This error is submitted by user.");
                            sb.AppendLine();

                            StandardExceptionHandler.AppendApplicationCompleteInfo(sb);
                            StandardExceptionHandler.AppendLoadedAssembliesInfo(sb);
                            StandardExceptionHandler.AppendAllOpenForms(sb);

                            using (FormSendErrorReport2 f = new FormSendErrorReport2(sb.ToString(), bmp))
                            {
                                f.ShowDialog();
                            }
                            // Returning true consumes this F12 key-down, so no control receives
                            // it; every other message returns false and passes on.
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
