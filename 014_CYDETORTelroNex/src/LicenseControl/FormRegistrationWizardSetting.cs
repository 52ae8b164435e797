/*
 * Edits the registration status refresh interval and collects a user ID and password in a dialog.
 * The interval is stored in milliseconds in a serializable settings object and shown in seconds.
 * The OK handler checks that the seconds lie between 10 and 600, writes them back as milliseconds,
 * copies both text boxes into UserID and Password, and saves the settings object under
 * "RegInternetRequest.setting". Callers read Setting, UserID and Password once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.LicenseControl
{
    public class FormRegistrationWizardSetting : DevExpress.XtraEditors.XtraForm
    {
        private RegistrationInternetRequestSetting mySetting;
        private string myUserID = "";
        private string myPassword = "";

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spedtTime;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.TextEdit txtedtPassword;
        private DevExpress.XtraEditors.TextEdit txtedtUserID;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;

        public RegistrationInternetRequestSetting Setting { get { return mySetting; } }
        /// <summary>
        /// The setter also fills the text box, so it works only after the constructor has created
        /// the controls.
        /// </summary>
        public string UserID { get { return myUserID; } set { myUserID = value; txtedtUserID.Text = value; } }
        public string Password { get { return myPassword; } set { myPassword = value; txtedtPassword.Text = value; } }

        public FormRegistrationWizardSetting(RegistrationInternetRequestSetting setting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            mySetting = setting;
            // Converts milliseconds to whole seconds with integer division, so the default 30000
            // shows as 30 and 30500 also shows as 30.
            spedtTime.Value = mySetting.TimeRefreshStatus / 1000;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The bounds are in seconds; an error message is shown and nothing is saved or copied.
            if (spedtTime.Value > 600)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(SettingStringId.ErrorMessage_MaxValue));
                return;
            }
            if (spedtTime.Value < 10)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(SettingStringId.ErrorMessage_MinValue));
                return;
            }
            // Converts back to milliseconds, so 45 seconds is stored as 45000.
            mySetting.TimeRefreshStatus = (int)spedtTime.Value * 1000;

            // The credentials are kept only in the fields and are not part of the saved settings.
            myUserID = txtedtUserID.Text;
            myPassword = txtedtPassword.Text;
            PersistenceUtil.SaveUserSetting(mySetting, "RegInternetRequest.setting");
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void XtraFormSetting_Load(object sender, EventArgs e)
        {
            Icon = Application.Icon;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRegistrationWizardSetting));
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            spedtTime = new DevExpress.XtraEditors.SpinEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            label12 = new System.Windows.Forms.Label();
            txtedtPassword = new DevExpress.XtraEditors.TextEdit();
            txtedtUserID = new DevExpress.XtraEditors.TextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)spedtTime.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtedtPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtedtUserID.Properties).BeginInit();
            SuspendLayout();
            // labelControl1
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // spedtTime
            resources.ApplyResources(spedtTime, "spedtTime");
            spedtTime.Name = "spedtTime";
            spedtTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton() });
            spedtTime.Properties.IsFloatValue = false;
            spedtTime.Properties.Mask.EditMask = resources.GetString("spedtTime.Properties.Mask.EditMask");
            spedtTime.Properties.MaxValue = new decimal(new int[] { 255, 0, 0, 0 });
            // labelControl2
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            // simpleButton1
            simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(simpleButton1, "simpleButton1");
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Click += new System.EventHandler(simpleButton1_Click);
            // simpleButton2
            simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(simpleButton2, "simpleButton2");
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Click += new System.EventHandler(simpleButton2_Click);
            // label12
            label12.ForeColor = System.Drawing.Color.DodgerBlue;
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // txtedtPassword
            resources.ApplyResources(txtedtPassword, "txtedtPassword");
            txtedtPassword.Name = "txtedtPassword";
            txtedtPassword.Properties.PasswordChar = '*';
            // txtedtUserID
            resources.ApplyResources(txtedtUserID, "txtedtUserID");
            txtedtUserID.Name = "txtedtUserID";
            // labelControl3
            resources.ApplyResources(labelControl3, "labelControl3");
            labelControl3.Name = "labelControl3";
            // labelControl4
            resources.ApplyResources(labelControl4, "labelControl4");
            labelControl4.Name = "labelControl4";
            // FormRegistrationWizardSetting
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(label12);
            Controls.Add(txtedtPassword);
            Controls.Add(txtedtUserID);
            Controls.Add(labelControl3);
            Controls.Add(labelControl4);
            Controls.Add(simpleButton2);
            Controls.Add(simpleButton1);
            Controls.Add(labelControl2);
            Controls.Add(spedtTime);
            Controls.Add(labelControl1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormRegistrationWizardSetting";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Load += new System.EventHandler(XtraFormSetting_Load);
            ((System.ComponentModel.ISupportInitialize)spedtTime.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtedtPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtedtUserID.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    [Serializable]
    public class RegistrationInternetRequestSetting
    {
        private int myTimeRefreshStatus;

        public int TimeRefreshStatus { get { return myTimeRefreshStatus; } set { myTimeRefreshStatus = value; } }
        public RegistrationInternetRequestSetting()
        {
            // The default of 30000 ms is 30 seconds, which is inside the 10 to 600 second range
            // the dialog accepts.
            TimeRefreshStatus = 30000;
        }
    }
}
