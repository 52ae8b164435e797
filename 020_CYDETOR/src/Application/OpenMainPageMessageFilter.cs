/*
 * Watches keyboard messages in the application's message loop for Ctrl+Alt shortcuts. Ctrl+Alt+5
 * calls a stored delegate, and Ctrl+Alt+M brings a stored form forward. Both targets are static,
 * so they are shared by all instances and do nothing until assigned.
 */
using System.Windows.Forms;

namespace CYDETOR.Application 
{
    public class OpenMainPageMessageFilter : IMessageFilter 
    {
        // Flag and constants used in the PreFilterMessage method.
        private const int WM_KEYDOWN = 0x100;
        private const int VK_G = 0x47;
        private const int VK_5 = 0x35;
        private const int VK_M = 0x4D;

        private static Form myMainForm = null ;
        private static MethodInvoker myOpenGSTInstantInfoDelegate = null ;

        public OpenMainPageMessageFilter() 
        {
        }
        
        public static Form MainForm
        {
            set { myMainForm = value ; }
        }

        public static MethodInvoker OpenGSTInstantInfoDelegate
        {
            get { return myOpenGSTInstantInfoDelegate; }
            set { myOpenGSTInstantInfoDelegate = value; }
        }

        public bool PreFilterMessage(ref Message m) 
        {
            // The mask keeps only the Control and Alt bits, so a held Shift still matches.
            if (m.Msg == WM_KEYDOWN && (Control.ModifierKeys & (Keys.Control | Keys.Alt)) == (Keys.Control | Keys.Alt))
            {
                // For WM_KEYDOWN, WParam carries the virtual-key code.
                int keyDownCode = m.WParam.ToInt32();

                if (keyDownCode == VK_5 )
                {
                    // With no delegate set, Ctrl+Alt+5 is left unhandled and reaches the focused
                    // control.
                    if (myOpenGSTInstantInfoDelegate != null)
                    {
                        myOpenGSTInstantInfoDelegate();
                        // Indicate that the message was handled.
                        return true;
                    }
                    
                }
                
                if (keyDownCode == VK_M && myMainForm != null )
                {
                    // BeginInvoke queues Activate on the form's thread rather than running it
                    // inside the filter.
                    myMainForm.BeginInvoke(new MethodInvoker(myMainForm.Activate));
                    // Indicate that the message was handled.
                    return true;
                }
            }

            // Indicate that the message was not handled.
            return false;
        }

    }
}
