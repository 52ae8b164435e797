/*
 * Lets the user choose and save the GST control account number. The constructor fills the account
 * lookup and loads the stored value through the GST setting command. OK checks that an account is
 * chosen, saves it through the same command and closes with DialogResult.OK. The hyperlink opens
 * the account maintenance form when the user holds the GL_ACC_OPEN right, and each activation
 * refreshes the lookup.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.GL.GSTSetting
{
    public partial class FormGSTControlAccNoSetting : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private GSTSettingCommand myCommand;
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        public FormGSTControlAccNoSetting(DBSetting dbSetting)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            // One command object serves both for reading the initial value and for writing the
            // chosen value on OK.
            myCommand = GSTSettingCommand.Create(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            InitializeUserControls();
        }

        private void InitializeUserControls()
        {
            // The lookup is set up before the stored value is assigned to it on the next line.
            GSTCtrlLookupEdit.BuildLookupEdit(this.luEdtGSTControlAccNo.Properties, myDBSetting);

            this.luEdtGSTControlAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTControlAccNo);
        }

        private bool CheckEmptyAccNo()
        {
            // Both null and an empty string count as empty; a value of only spaces passes.
            if (this.luEdtGSTControlAccNo.EditValue == null || this.luEdtGSTControlAccNo.EditValue.ToString() == string.Empty)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GSTControlAccNoSettingStringId.GSTControlAccountNoCannotBeEmpty));
                this.luEdtGSTControlAccNo.Focus();
                return false;
            }
            return true;
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (!this.CheckEmptyAccNo())
            {
                // Setting DialogResult back to None keeps the modal dialog open so the user can
                // pick an account.
                this.DialogResult = DialogResult.None;
                return;
            }

            string gstSettingValue = this.luEdtGSTControlAccNo.EditValue == null ? string.Empty : this.luEdtGSTControlAccNo.EditValue.ToString();
            // Stores the account number as a string under the GSTControlAccNo setting name.
            myCommand.SetGSTSetting(GSTSettingName.GSTControlAccNo, gstSettingValue);
            this.DialogResult = DialogResult.OK;
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private NormalAccountLookupEditBuilder GSTCtrlLookupEdit = new NormalAccountLookupEditBuilder();

        private void hylinkEditOpenAccountMaint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Without the GL_ACC_OPEN right the link does nothing.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_ACC_OPEN", true))
            {
                return;
            }

            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.AccountMaintenance.FormAccountMaintenance).AssemblyQualifiedName);
        }

        public void LaunchAppForm(string className)
        {
            // Builds the named form through a constructor that takes this form's DBSetting, using
            // the runtime type of myDBSetting.
            ThreadForm threadForm = new ThreadForm(className, new Type[] { this.myDBSetting.GetType() }, new Object[] { this.myDBSetting }, ThreadForm.DefaultInitFormFunc);
            threadForm.Show();
        }

        private void FormGSTControlAccNoSetting_Activated(object sender, EventArgs e)
        {
            // This also runs when focus comes back from a window opened through the link.
            GSTCtrlLookupEdit.Refresh(this.luEdtGSTControlAccNo.Properties);
        }
    }
}
