/*
 * Prepares the database management file (.dmf) at startup and runs the first-run choice of how to
 * obtain an account book. InitializeDefaultDatabaseManagementFile loads the default file through
 * DatabaseManagement.Default. Only when its AppConfig has no entries does it go further: it may
 * ask for an edition, creates A2006.dmf in the common application data folder, registers that file
 * and loads again. FirstTimeCreateAccountBook saves the current database manager and then opens a
 * dialog whose choice leads to the create, attach, restore or sample-install wizard. Access and
 * I/O failures are reported as warning messages rather than thrown.
 */
using System;
using System.Text;
using System.IO;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Tools.BackupRestore;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.Controller;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Tools.AccountBookInstaller;

namespace CYDETOR.TelroNex.MainEntry
{
    class DMFHelper
    {
        /// <summary>
        /// Create or modify Database Management File (*.dmf)
        /// </summary>
        /// <returns></returns>
        internal static bool InitializeDefaultDatabaseManagementFile()
        {
            //Load the default DMF if found in %AppData%
            #region create/update default DMF in %AppData%

            DatabaseManagement.Default.LoadDefaultDatabaseManagementFile();

            // An empty AppConfig means no DMF has been registered yet; any entry counts as
            // configured, and the method returns true at once.
            if (DatabaseManagement.Default.AppConfig.Count == 0)
            {
                //create/update default DMF in %AppData%
                Startup.Default.DisposeSplashScreen();
                // Only a changeable edition prompts the user. The edition is first reset to
                // Original, and that value is passed in as the dialog's starting edition.
                if (CurrentApplicationEdition.CanChangeEdition)
                {
                    //must choose an edition
                    CurrentApplicationEdition.Edition = ApplicationEdition.Original;
                    using (FormChooseEdition f = new FormChooseEdition(CurrentApplicationEdition.Edition))
                    {
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // Assigning the chosen edition can raise access or I/O errors.
                            // Permission errors show the localized message and I/O errors show
                            // their own text; either way the method returns false, as it does when
                            // the dialog is cancelled.
                            string message = Localizer.GetString(MainEntryStringId.CreateDeniedToEdition);
                            try
                            {
                                CurrentApplicationEdition.Edition = f.SelectedEdition;
                            }
                            catch (UnauthorizedAccessException)
                            {
                                AppMessage.ShowWarningMessage(message);
                                return false;
                            }
                            catch (System.Security.SecurityException)
                            {
                                AppMessage.ShowWarningMessage(message);
                                return false;
                            }
                            catch (IOException ex)
                            {
                                AppMessage.ShowWarningMessage(ex.Message);
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                string createMsg = Localizer.GetString(MainEntryStringId.CreateDeniedToDMF);
                //create a default Dmf File
                try
                {
                    // An existing A2006.dmf is kept; only a missing one is written from the
                    // current DatabaseManager.
                    string defaultAccountBookFile = PathHelper.CommonApplicationDataPath + Path.DirectorySeparatorChar + "A2006.dmf";
                    if (!File.Exists(defaultAccountBookFile))
                    {
                        DatabaseManagement.Default.DatabaseManager.Save(defaultAccountBookFile);
                    }
                    //put into AppData
                    DatabaseManagement.Default.AppConfig.AddConfigInfo(
                        "File", defaultAccountBookFile);
                    // The path is registered under the "File" key and the config is saved before
                    // the reload, whose result becomes the method's return value.
                    DatabaseManagement.Default.SaveAppConfig();
                }
                catch (UnauthorizedAccessException)
                {
                    AppMessage.ShowWarningMessage(createMsg);
                    return false;
                }
                catch (System.Security.SecurityException)
                {
                    AppMessage.ShowWarningMessage(createMsg);
                    return false;
                }
                catch (IOException ex)
                {
                    AppMessage.ShowWarningMessage(ex.Message);
                    return false;
                }

                //now load it
                return DatabaseManagement.Default.LoadDefaultDatabaseManagementFile();
            }
            else
            {
                return true;
            }

            #endregion
        }

        /// <summary>
        /// Saves the DatabaseManager before anything else. If that fails with an access or I/O
        /// error, a warning is shown and no dialog appears. Otherwise the splash screen is closed
        /// and the first-time dialog is shown, and cancelling it does nothing more.
        /// </summary>
        internal static void FirstTimeCreateAccountBook()
        {
            try
            {
                DatabaseManagement.Default.DatabaseManager.Save();
            }
            catch (UnauthorizedAccessException)
            {
                AppMessage.ShowWarningMessage(Localizer.GetString(MainEntryStringId.ModifyDeniedToDMF));
                return;
            }
            catch (System.Security.SecurityException)
            {
                AppMessage.ShowWarningMessage(Localizer.GetString(MainEntryStringId.ModifyDeniedToDMF));
                return;
            }
            catch (IOException ex)
            {
                AppMessage.ShowWarningMessage(ex.Message);
                return;
            }
            Startup.Default.DisposeSplashScreen();
            using (FormFirstTimeStart formFirstTimeStart = new FormFirstTimeStart())
            {
                if (formFirstTimeStart.ShowDialog() == DialogResult.OK)
                {
                    FirstTimeAction action = formFirstTimeStart.StartAction;
                    if (action == FirstTimeAction.CreateAccountBook)
                    {
                        CreateAccountBook();
                    }
                    else if (action == FirstTimeAction.AttachAccountBook)
                    {
                        AttachAccountBook();
                    }
                    else if (action == FirstTimeAction.RestoreAccountBook)
                    {
                        RestoreAccountBook();
                    }
                    else
                    {
                        // Any action other than create, attach or restore installs the sample
                        // account book.
                        InstallSampleAccountBook();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the creation wizard with a null argument and its own taskbar entry. Unlike the
        /// other dialog helpers it is internal, so other code in the assembly can call it too.
        /// </summary>
        internal static void CreateAccountBook()
        {
            using (FormCreateAccountBookWizard f = new FormCreateAccountBookWizard(null))
            {
                f.ShowInTaskbar = true;
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Disposes the form in a finally block, which has the same effect as the using blocks
        /// around the other dialogs.
        /// </summary>
        private static void AttachAccountBook()
        {
            FormAttachAccountBook f = new FormAttachAccountBook();
            try
            {
                f.ShowInTaskbar = true;
                f.ShowDialog();
            }            
            finally
            {
                f.Dispose();
            }
        }

        private static void RestoreAccountBook()
        {
            using (FormRestoreWizard f = new FormRestoreWizard(null))
            {
                // In this first-run path, the restore wizard is set not to show its after-restore
                // dialog.
                f.ShowAfterRestoreDialog = false;
                f.ShowDialog();
            }
        }

        private static void InstallSampleAccountBook()
        {
            using (FormInstallerOption f = new FormInstallerOption(null))
            {
                f.ShowDialog();
            }
        }
    }
}
