/*
 * Options dialog for the login screen, built around the DatabaseInfo passed in. It exposes
 * server-name grouping and skin name as properties. On load it fills the UI language list from the
 * satellite-resource folders beside the program, and it turns the chosen entry back into a
 * language ID. The list always starts with System Default and English, so both directions treat
 * index 0 and 1 as those two and handle later entries separately. OK saves settings through
 * ThreadForm before closing, and the link opens a password-reset dialog.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormLoginOptions : XtraForm
    {
        /// <summary>
        /// Used only to build the connection for the password-reset dialog.
        /// </summary>
        private CYDETOR.Configuration.DatabaseInfo myDatabaseInfo;

        public FormLoginOptions(CYDETOR.Configuration.DatabaseInfo info)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent((Form)this);
            this.Icon = Application.Icon;
            myDatabaseInfo = info;
        }

        public bool GroupByServerName
        {
            get { return ckEdtGroupByServerName.Checked; }
            set { ckEdtGroupByServerName.Checked = value; }
        }

        /// <summary>
        /// Text of the skin combo, whose items come from the form resources.
        /// </summary>
        public string SkinName
        {
            get { return comboBoxEdit1.Text; }
            set { comboBoxEdit1.Text = value; }
        }

        /// <summary>
        /// Maps the selection to a language ID. The two fixed positions are checked by index, and
        /// the rest by comparing the shown text with each language's localized name. An entry
        /// matching none of these yields an empty string.
        /// </summary>
        public String GetSelectedUILanguage()
        {
            String result = "";
            if (cbEdtUILanguage.SelectedIndex == 0)
            {
                result = SupportedLanguageHelper.GetLanguageID(SupportedLanguage.SystemDefault);
            }
            else if (cbEdtUILanguage.SelectedIndex == 1)
            {
                result = SupportedLanguageHelper.GetLanguageID(SupportedLanguage.English);
            }
            else if (cbEdtUILanguage.Text == Localizer.GetString(SupportedLanguage.ZHTW))
            {
                result = SupportedLanguageHelper.GetLanguageID(SupportedLanguage.ZHTW);
            }
            else if (cbEdtUILanguage.Text == Localizer.GetString(SupportedLanguage.ZHCN))
            {
                result = SupportedLanguageHelper.GetLanguageID(SupportedLanguage.ZHCN);
            }
            else if (cbEdtUILanguage.Text == Localizer.GetString(SupportedLanguage.ID))
            {
                result = SupportedLanguageHelper.GetLanguageID(SupportedLanguage.ID);
            }
            else if (cbEdtUILanguage.Text == Localizer.GetString(SupportedLanguage.Thai))
            {
                result = SupportedLanguageHelper.GetLanguageID(SupportedLanguage.Thai);
            }
            else if (cbEdtUILanguage.Text == Localizer.GetString(SupportedLanguage.FR))
            {
                result = SupportedLanguageHelper.GetLanguageID(SupportedLanguage.FR);
            }
            return result;
        }

        private void lblForgetADMINPassword_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Builds an MSSQL DBSetting from the stored server, SA credentials and database name;
            // the dialog is disposed once it closes.
            using (FormResetADMINPassword f = new FormResetADMINPassword(new DBSetting(DBServerType.MSSQL, myDatabaseInfo.ServerName, myDatabaseInfo.SAName, myDatabaseInfo.SAPassword, myDatabaseInfo.DatabaseName, false)))
            {
                f.ShowDialog(this);
            }
        }

        private static string[] GetAvailableUILanguages()
        {
            // Each subfolder of the startup path that holds CYDETOR.TelroNex.resources.dll counts
            // as an available language, named by the folder.
            string[] dirs = Directory.GetDirectories(PathHelper.GetStartupFile(""));
            List<string> list = new List<string>();
            foreach (string s in dirs)
            {
                if (File.Exists(Path.Combine(s, "CYDETOR.TelroNex.resources.dll")))
                {
                    list.Add(Path.GetFileName(s));
                }
            }
            return list.ToArray();
        }

        private void FormLoginOptions_Load(object sender, EventArgs e)
        {
            string[] languages = GetAvailableUILanguages();
            cbEdtUILanguage.Properties.Items.Clear();
            cbEdtUILanguage.Properties.Items.Add(Localizer.GetString(SupportedLanguage.SystemDefault));
            cbEdtUILanguage.Properties.Items.Add(Localizer.GetString(SupportedLanguage.English));
            foreach (string l in languages)
            {
                SupportedLanguage sl = SupportedLanguageHelper.GetSupportedLanguage(l);
                // System Default and English are already at the top of the list, so they are
                // skipped here to avoid duplicates.
                if (sl != SupportedLanguage.SystemDefault && sl != SupportedLanguage.English)
                {
                    cbEdtUILanguage.Properties.Items.Add(Localizer.GetString(sl));
                }
            }

            SupportedLanguage att = SupportedLanguageHelper.GetSupportedLanguage(ThreadForm.UILanguage);
            if (att == SupportedLanguage.SystemDefault)
            {
                cbEdtUILanguage.SelectedIndex = 0;
                return;
            }
            if (att == SupportedLanguage.English)
            {
                cbEdtUILanguage.SelectedIndex = 1;
                return;
            }
            // Other languages are located by finding their folder name in the scanned list; i + 2
            // steps past the two fixed entries.
            String selectedLang = SupportedLanguageHelper.GetLanguageID(att);
            bool found = false;
            for (int i = 0; i < languages.Length; i++)
            {
                if (languages[i] == selectedLang)
                {
                    cbEdtUILanguage.SelectedIndex = i + 2;
                    found = true;
                    break;
                }
            }
            // Falls back to System Default when the current language has no resource folder.
            if (!found)
            {
                cbEdtUILanguage.SelectedIndex = 0;
            }
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Runs before the OK button's DialogResult closes the form.
            ThreadForm.SaveSetting();
        }
    }
}
