/*
 * Starts the Windows Forms application. After enabling visual styles, Main runs fixed setup steps
 * in order: application identity, exception handlers, form skin, message filters and default icon.
 * It then runs the main form's message loop until that form closes.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;

namespace TelroNex.Payroll.Migration
{
    public static class MainEntry
    {
        /// <summary>
        /// The filters are static so they stay referenced for the whole process while Application
        /// keeps them registered.
        /// </summary>
        static EnterKeyMessageFilter myEnterKeyMessageFilter = new EnterKeyMessageFilter();
        static SubmitErrorMessageFilter mySubmitErrorMessageFilter = new SubmitErrorMessageFilter();
        static OpenMainPageMessageFilter myMainPageFilter = new OpenMainPageMessageFilter();

        /// <summary>
        /// The main thread of Windows Forms needs a single-threaded apartment for COM-based
        /// features such as the clipboard and drag-and-drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // This must run before any window is created, otherwise it throws.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            SetCurrentOEM();
            // The handlers are installed before skins and the main form are set up, so exceptions
            // from those later steps are reported through them.
            AddExceptionHandler();
            ApplyFormSkin();
            EnableMessageFilter();
            SetDefaultApplicationIcon();
            RunMainForm();
        }


        private static void SetCurrentOEM()
        {
            OEM.SetCurrentOEM(new CYDETOR.Application.OEM("Sample Software Ltd.", "TelroNex Payroll Migration", "Payroll Migration"));
        }

        private static void ApplyFormSkin()
        {
            DevExpress.Skins.SkinManager.EnableFormSkins();
            ThreadForm.SkinName = "Office 2016 Colourful";
            ThreadForm.Initialize();
        }

        private static void AddExceptionHandler()
        {
            CYDETOR.Data.DataError.AddExceptionHandler(CYDETOR.TelroNex.Data.DataError.ExceptionHandler);
            // ThreadException covers exceptions on the UI message loop; UnhandledException covers
            // the rest, including other threads.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(StandardExceptionHandler.OnThreadException);
            AppDomain.CurrentDomain.UnhandledException += StandardExceptionHandler.UnhandledExceptionEventHandler;
        }

        private static void EnableMessageFilter()
        {
            System.Windows.Forms.Application.AddMessageFilter(myEnterKeyMessageFilter);
            System.Windows.Forms.Application.AddMessageFilter(mySubmitErrorMessageFilter);
            System.Windows.Forms.Application.AddMessageFilter(myMainPageFilter);
        }

        private static void SetDefaultApplicationIcon()
        {
            System.Drawing.Icon icon = null;
            // Any failure while reading the embedded icon is swallowed and leaves icon null, so a
            // missing or bad resource does not stop start-up; the null is still assigned.
            try
            {
                Assembly myAssembly = Assembly.GetExecutingAssembly();
                // A manifest resource name is the default namespace followed by the file name,
                // including its space.
                Stream myStream = myAssembly.GetManifestResourceStream("TelroNex.Payroll.Migration.TelroNex Payroll.ico");
                if (myStream != null)
                {
                    icon = new System.Drawing.Icon(myStream);
                }
            }
            catch { }

            CYDETOR.Application.Properties.Icon = icon;
        }

        private static void RunMainForm()
        {
            // The using block disposes the form once Run returns after the main form closes.
            using (FormMain mainForm = new FormMain())
            {
                // The main-page filter is given the form before the message loop starts
                // dispatching messages to it.
                OpenMainPageMessageFilter.MainForm = mainForm;
                ThreadForm.AddForm(mainForm);

                System.Windows.Forms.Application.Run(mainForm);
            }
        }

        static void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            StandardExceptionHandler.WriteExceptionToErrorLog(ex);
        }
    }
}
