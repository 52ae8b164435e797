/*
 * Dialog that edits a RemoteUSBKeySetting passed in by the caller. The constructor copies the
 * setting's flag, server and port into the editors. The OK handler checks them and writes them
 * back into the stored setting. OK is the AcceptButton and carries DialogResult.OK, so each failed
 * check resets DialogResult to None to keep the dialog open.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.AccountBookControl;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormRemoteUSBKeySetting : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private RemoteUSBKeySetting myRemoteUSBKeySetting;

        public FormRemoteUSBKeySetting(DBSetting dbSetting, RemoteUSBKeySetting setting)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            myDBSetting = dbSetting;
            myRemoteUSBKeySetting = setting;
            ckEdtUseRemoteUSBKeySetting.Checked = setting.UseRemoteUSBKeySetting;
            edtServer.Text = setting.RemoteUSBKeyServer;
            edtPort.Text = setting.RemoteUSBKeyPort.ToString();
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            int port;

            // When the remote option is unchecked, this default is saved as the port whatever the
            // port box holds, and the server text is saved as typed without checks.
            port = 9560;

            if (ckEdtUseRemoteUSBKeySetting.Checked)
            {
                // The check uses Length, so a server name made only of spaces passes.
                if (edtServer.Text.Length == 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(FormRemoteUSBKeySettingStringId.ErrorMessage_EmptyServerName));
                    edtServer.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }

                try
                {
                    port = int.Parse(edtPort.Text.Trim());
                    // The range is 0..65535 inclusive. For example, "70000" parses but fails here,
                    // while "abc" or an empty box makes Parse throw and ends in the catch below.
                    if (port < 0 || port > 65535)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(FormRemoteUSBKeySettingStringId.ErrorMessage_InvalidPortNumber));
                        edtPort.Focus();
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(FormRemoteUSBKeySettingStringId.ErrorMessage_InvalidPortNumber));
                    edtPort.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // The setting is written only after every check has passed, so a rejected entry leaves
            // it unchanged.
            myRemoteUSBKeySetting.UseRemoteUSBKeySetting = ckEdtUseRemoteUSBKeySetting.Checked;
            myRemoteUSBKeySetting.RemoteUSBKeyServer = edtServer.Text;
            myRemoteUSBKeySetting.RemoteUSBKeyPort = port;
        }
    }
}
