using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Options page "Security Policy": the minutes of idleness after which the login expires
    /// (UserSecurityPolicy, kept in the user's settings; at least one minute).
    /// </summary>
    public class FormOptionSecurity : XtraForm
    {
        private DBSetting myDBSetting;
        private PanelControl pnlSecurity;
        private SpinEdit spinLoginExpiredMinute;
        private UserSecurityPolicy myPolicy;
        private bool myModified;
        private bool myLoaded;

        public FormOptionSecurity(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            pnlSecurity = new PanelControl();
            pnlSecurity.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlSecurity.Dock = DockStyle.Fill;
            Label label = new Label();
            label.Text = "Login expires after idle (minutes)";
            label.AutoSize = true;
            label.Location = new Point(12, 16);
            spinLoginExpiredMinute = new SpinEdit();
            spinLoginExpiredMinute.Name = "spinLoginExpiredMinute";
            spinLoginExpiredMinute.Location = new Point(240, 12);
            spinLoginExpiredMinute.Width = 80;
            spinLoginExpiredMinute.EditValueChanged += new EventHandler(Modified);
            pnlSecurity.Controls.Add(label);
            pnlSecurity.Controls.Add(spinLoginExpiredMinute);
            Controls.Add(pnlSecurity);
        }

        public PanelControl OptionPanel { get { return pnlSecurity; } }

        public bool IsModified { get { return myModified; } }

        public bool IsValid
        {
            get
            {
                if (!myLoaded || spinLoginExpiredMinute.Value >= 1)
                    return true;
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(OptionStringId.ErrorMessage_InvalidValue));
                return false;
            }
        }

        public void LoadData()
        {
            if (myLoaded)
                return;
            myPolicy = UserSecurityPolicy.LoadUserSecurityPolicy();
            spinLoginExpiredMinute.Value = myPolicy.LoginExpiredMinute;
            myLoaded = true;
            myModified = false;
        }

        public void SaveData()
        {
            if (!myModified)
                return;
            myPolicy.LoginExpiredMinute = (int)spinLoginExpiredMinute.Value;
            myPolicy.Save();
            myModified = false;
        }

        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }
    }
}
