/*
 * Starts the desktop management studio. It reads an optional case-insensitive "-dmf:" argument and
 * asks one of two startup routines for a database setting. It opens the studio window only when a
 * setting comes back and the logged-in user is ADMIN.
 */
using System;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.MainEntry;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// 2006 Management Studio
    /// </summary>
    public class A2006ManagementStudio
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // Stays empty unless an argument matches, and only the second startup route uses it.
            string dmfFile = "";
            foreach (string arg in args)
            {
                // The first five characters are compared case-insensitively and the first match
                // wins, so "-DMF:books.dmf" yields "books.dmf". Shorter arguments simply fail the
                // comparison.
                if (string.Compare(arg, 0, "-dmf:", 0, 5, true) == 0)
                {
                    dmfFile = arg.Substring(5);
                    break;
                }
            }

            // A null setting from either route means startup produced no database, so Main returns
            // and the process ends without a window.
            if (CYDETORUseStartup.CheckCYDETORUse())
            {
                CYDETORUseStartup startup = CYDETORUseStartup.InitDefaultCYDETORUse();
                startup.ProgramStartupArgs = args;
                DBSetting dbSetting = startup.StartCYDETORUseManagementStudio();
                if (dbSetting != null) RunManagementStudioForm(dbSetting);

            }

            else
            {
                Startup.Default.ProgramStartupArgs = args;
                DBSetting dbSetting = Startup.Default.ManagementStudioStartup(dmfFile);
                if (dbSetting != null)
                {
                    RunManagementStudioForm(dbSetting);
                }
            }
        }
        static private void RunManagementStudioForm(DBSetting dbSetting)
        {
            // The user ID is compared case-insensitively, so "admin" also passes. Anyone else sees
            // the message, is logged out and gets no studio.
            if (string.Compare(UserAuthentication.GetOrCreate(dbSetting).LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowMessage(Localizer.GetString(A2006ManagementStudioStringId.ShowMessage_OnlyAdminAllowToUse,
                    OEM.GetCurrentOEM().ProductName));
                UserAuthentication.GetOrCreate(dbSetting).Logout();
                return;
            }
            CYDETOR.TelroNex.Studio.FormStudio studio = new CYDETOR.TelroNex.Studio.FormStudio(dbSetting);
            // The static MainForm is assigned before the filter is registered, so the filter
            // already refers to the studio when messages start arriving.
            CYDETOR.Application.OpenMainPageMessageFilter.MainForm = studio;
            System.Windows.Forms.Application.AddMessageFilter(new CYDETOR.Application.OpenMainPageMessageFilter());
            ThreadForm.AddForm(studio);
            // This blocks until the studio closes.
            System.Windows.Forms.Application.Run(studio);
        }
    }
}
