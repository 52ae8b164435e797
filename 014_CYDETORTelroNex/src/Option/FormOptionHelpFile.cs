/*
 * Lets the user choose where help opens from (web, local file or the default) and download the
 * local help file. The form's OptionPanel is what gets embedded elsewhere. LoadData reads the
 * PrimaryHelpSource registry value once and fills the status label. Check-box changes set the
 * modified flag, and SaveData writes the choice back only when that flag is set.
 * UpdateHelpFileStatus also records the online file's timestamp, which the download handler stamps
 * onto the fetched file before moving it into place; if that query never succeeded, the field
 * keeps its construction-time default.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Option
{
    public partial class FormOptionHelpFile : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Timestamp applied to a downloaded help file; it starts as the form's construction time
        /// and is replaced only when the online timestamp query returns a value.
        /// </summary>
        private DateTime myWebFileLastModified = DateTime.Now;

        public FormOptionHelpFile(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Only blocks when the choice was changed and local help is selected and the local file is
        /// missing. If the user confirms the prompt, the download runs modally before returning,
        /// and false is returned whatever its outcome; declining the prompt returns true.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (this.IsModified && ckEdtLocalHelp.Checked)
                {
                    string filePathName = GetLocalHelpFilePath();
                    if (!File.Exists(filePathName) && AppMessage.ShowConfirmMessage(this, Localizer.GetString(OptionStringId.ErrorMessage_LocalHelpFileNotFound, filePathName)))
                    {
                        sbtnDownload.PerformClick();
                        return false;
                    }
                }
                return true;
            }
        }

        public bool IsModified { get { return myModified; } }
        private bool myModified;
        private bool myLoaded;
        private CYDETOR.Data.DBSetting myDBSetting;


        /// <summary>
        /// Loading happens once per instance. Setting a check box below raises CheckedChanged and
        /// so Modified, which is why the flag is cleared afterwards; swapping those two steps would
        /// make an untouched page look changed and be saved.
        /// </summary>
        public void LoadData()
        {
            if (!myLoaded)
            {
                LoadHelpFileSetting();
                UpdateHelpFileStatus();
                myLoaded = true;
                myModified = false;
            }
        }

        public void SaveData()
        {
            if (this.myModified)
            {
                SaveHelpFileSetting();
            }
        }

        public Panel OptionPanel
        {
            get
            {
                return pnlMisc;
            }
        }

        private void LoadHelpFileSetting()
        {
            CYDETOR.Data.DBRegistry r = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.Data.BaseRegistryID rid = new CYDETOR.TelroNex.RegistryID.Misc.PrimaryHelpSource();
            // Stored codes: 1 = web, 2 = local; any other value, including 0, selects the default
            // option. The three check edits share RadioGroupIndex 0, so checking one unchecks the
            // others.
            int value = r.GetInt16(rid);
            if (value == 1)
            {
                ckEdtWebHelp.Checked = true;
            }
            else if (value == 2)
            {
                ckEdtLocalHelp.Checked = true;
            }
            else
            {
                ckEdtDefault.Checked = true;
            }
        }

        private void SaveHelpFileSetting()
        {
            CYDETOR.Data.DBRegistry r = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.Data.BaseRegistryID rid = new CYDETOR.TelroNex.RegistryID.Misc.PrimaryHelpSource();
            // Mirror of the load mapping, checked in the same order; with neither web nor local
            // checked, 0 is written.
            if (ckEdtWebHelp.Checked)
            {
                rid.NewValue = 1;
            } else if (ckEdtLocalHelp.Checked)
            {
                rid.NewValue = 2;
            } else
            {
                rid.NewValue = 0;
            }
            r.SetValue(rid);
        }


        /// <summary>
        /// Validation, the status display and the download target all use this path, so they agree
        /// on which file is meant. When the UI culture's two-letter language name is "id", the file
        /// is taken from an "id" subfolder.
        /// </summary>
        private string GetLocalHelpFilePath()
        {
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "id")
                return CYDETOR.Application.PathHelper.GetStartupFile("id\\Accounting.chm");
            return CYDETOR.Application.PathHelper.GetStartupFile("Accounting.chm");

        }

        private void UpdateHelpFileStatus()
        {
            // Local and online sections each have their own try block, so a failure in one still
            // leaves its own message in the label beside the other section's result.
            StringBuilder text = new StringBuilder();

            try
            {
                string filePathName = GetLocalHelpFilePath();
                if (File.Exists(filePathName))
                {
                    DateTime dt = File.GetLastWriteTime(filePathName);
                    text.AppendLine(Localizer.GetString(OptionHelpFileStringId.LocalHelpFileLastModifiedDT, filePathName, CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).FormatDate(dt), dt.ToString("hh:mm:ss")));
                }
                else
                {
                    text.AppendLine(Localizer.GetString(OptionHelpFileStringId.LocalHelpFileNotFound));
                }
                text.AppendLine("");
            }
            catch
            {
                text.AppendLine(Localizer.GetString(OptionHelpFileStringId.UnableAccessLocalHelpFile));
            }

            try
            {
                CYDETOR.TelroNex.MainEntry.LatestNewsService.cydetorWebservices services = new CYDETOR.TelroNex.MainEntry.LatestNewsService.cydetorWebservices();
                services.Url = "https://helpserver.example/webservices/cydetorWebservices.asmx";
                object o;
                // Uses the same language test as GetLocalHelpFilePath, so the online timestamp
                // belongs to the same language variant as the local file.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "id")
                {
                    o = services.GetOtherLanguageAccountingHelpFileTimeStamp("id");

                }
                else
                {
                    o = services.GetAccountingHelpFileTimeStamp();
                }
                // A null result gives the "unable to locate" line; a result that is not a DateTime
                // fails the cast and falls to the catch below.
                if (o != null)
                {
                    DateTime dt = (DateTime)o;
                    // ToLocalTime leaves a Local-kind value unchanged and treats an Unspecified
                    // one as UTC. The result is in the machine's time zone, like
                    // File.GetLastWriteTime above.
                    dt = dt.ToLocalTime();
                    myWebFileLastModified = dt;
                    text.AppendLine(Localizer.GetString(OptionHelpFileStringId.OnlineHelpFileLastModifiedDT, CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).FormatDate(dt), dt.ToString("hh:mm:ss")));
                } else
                {
                    text.AppendLine(Localizer.GetString(OptionHelpFileStringId.UnableLocateOnlineHelpFile));
                }
            }
            catch
            {
                text.AppendLine(Localizer.GetString(OptionHelpFileStringId.UnableAccessOnlineHelpFile));
            }

            lblHelpFileStatus.Text = text.ToString();
        }


        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }

        private void sbtnDownload_Click(object sender, EventArgs e)
        {
            DialogResult r;
            string myWebHelpFileUrl;

            if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "id")
            {
                myWebHelpFileUrl = "https://helpserver.example/download.aspx?filename=downloads/products/ac_accounting/id/Accounting.chm";
            }
            else
            {
                myWebHelpFileUrl = "https://helpserver.example/download.aspx?filename=downloads/products/ac_accounting/Accounting.chm";
            }
            
            // The download lands in the temp folder first and is moved over the help path only
            // after the dialog returns OK, so a cancelled download does not touch the existing
            // local file.
            string tmpPath = Path.Combine(Path.GetTempPath(), "Accounting.chm");
            string helpPath = GetLocalHelpFilePath();

            using (Web.FormDownload frm = new TelroNex.Web.FormDownload(myWebHelpFileUrl, tmpPath, true))
            {
                r = frm.ShowDialog();
            }
            
            if (r == System.Windows.Forms.DialogResult.OK)
            {
                string errorMessage = "";
                // Up to five attempts, with a 500 ms pause after each failure (at most about 2.5 s
                // of waiting). errorMessage is cleared at the start of each attempt, so it is
                // non-empty after the loop only if all five threw.
                for (int i = 0; i < 5; i ++) {
                    try
                    {
                        errorMessage = "";
                        // Gives the downloaded file the online timestamp recorded by
                        // UpdateHelpFileStatus.
                        File.SetLastWriteTime(tmpPath, myWebFileLastModified);
                    }
                    catch (Exception ex) {
                        errorMessage = ex.Message;
                        System.Threading.Thread.Sleep(500);
                        continue;
                    }
                    break;
                }
                if (errorMessage.Length > 0)
                {
                    AppMessage.ShowErrorMessage(errorMessage);
                    return;
                }

                // Same retry pattern, but only exceptions retry: if the move simply returns false,
                // the failure message is shown and the loop ends.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        errorMessage = "";
                        CYDETOR.Win32.ShellFileOperation fileOp = new CYDETOR.Win32.ShellFileOperation();
                        fileOp.hwnd = this.Handle;
                        fileOp.wFunc = CYDETOR.Win32.ShellFileOperation.FO_Func.FO_MOVE;
                        fileOp.pFrom = tmpPath;
                        fileOp.pTo = helpPath;
                        if (fileOp.Execute())
                        {
                            // Re-reads the moved file's timestamp and queries the service again,
                            // so the label is current before the success message appears.
                            UpdateHelpFileStatus();
                            AppMessage.ShowMessage(Localizer.GetString(OptionHelpFileStringId.ShowMessage_LocalHelpFileDownloaded));
                        }
                        else
                        {
                            AppMessage.ShowMessage(Localizer.GetString(OptionHelpFileStringId.ShowMessage_FailToDownloadLocalHelpFile));
                        }
                    }
                    catch (Exception ex) {
                        errorMessage = ex.Message;
                        System.Threading.Thread.Sleep(500);
                        continue;
                    }
                    break;
                }
                if (errorMessage.Length > 0)
                {
                    AppMessage.ShowErrorMessage(errorMessage);
                    return;
                }

            }  else
            {
                // A download dialog closed with any result other than OK, including a cancel, is
                // reported as a failed download.
                AppMessage.ShowMessage(Localizer.GetString(OptionHelpFileStringId.ShowMessage_FailToDownloadLocalHelpFile));
            }
        }
    }
}
