using System;

using CYDETOR.TelroNex.MainEntry;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// The main program's start. It goes the way Management Studio's start does (031 Program.cs):
    /// an installation marked by a ForXXX file beside the program starts through CYDETORUseStartup,
    /// any other through Startup.Default; both show the splash and the account-book login, and
    /// after a successful login run FormMain until it closes.
    /// </summary>
    public class A2006
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // "-dmf:<file>" (prefix without case, first one only) names the Database Management
            // File to open instead of the default one.
            string dmfFile = "";
            foreach (string arg in args)
            {
                if (string.Compare(arg, 0, "-dmf:", 0, 5, true) == 0)
                {
                    dmfFile = arg.Substring(5);
                    break;
                }
            }

            if (CYDETORUseStartup.CheckCYDETORUse())
            {
                CYDETORUseStartup startup = CYDETORUseStartup.InitDefaultCYDETORUse();
                startup.ProgramStartupArgs = args;
                startup.StartCYDETORUse();
            }
            else
            {
                Startup.Default.ProgramStartupArgs = args;
                // The main program is the one that may open an account book in upgrade mode.
                Startup.Default.Start(dmfFile, true);
            }
        }
    }
}
