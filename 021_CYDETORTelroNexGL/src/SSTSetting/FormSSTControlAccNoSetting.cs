/*
 * Dialog for viewing and changing the stored SST control account number. The constructor sets up a
 * settings command and user authentication from the given DBSetting, fills the account lookup and
 * preloads the saved value. OK refuses an empty choice and keeps the dialog open; otherwise it
 * writes the value through the same command object. The hyperlink opens account maintenance in its
 * own thread form when the user has access, and the lookup list is refreshed each time the dialog
 * is activated again.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.GL.AccountMaintenance;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.GL.SSTSetting {
    public partial class FormSSTControlAccNoSetting : DevExpress.XtraEditors.XtraForm {

        private DBSetting myDBSetting;
        private SSTSettingCommand myCommand;
        private UserAuthentication myUserAuthentication;
        private NormalAccountLookupEditBuilder SSTCtrlLookupEdit = new NormalAccountLookupEditBuilder();

        public FormSSTControlAccNoSetting(DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting       = dbSetting;
            myCommand         = SSTSettingCommand.Create(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            InitializeUserControls();
        }

        private void InitializeUserControls() {
            SSTCtrlLookupEdit.BuildLookupEdit(luEdtSSTControlAccNo.Properties, myDBSetting);

            // Runs after BuildLookupEdit, so the saved number is set on an editor that already has
            // its account list.
            luEdtSSTControlAccNo.EditValue      = myCommand.GetSSTSettingInString(SSTSettingName.SSTControlAccNo);
        }

        private bool CheckEmptyAccNo() {
            // Both a null value and an empty string count as no account chosen.
            if (luEdtSSTControlAccNo.EditValue == null || luEdtSSTControlAccNo.EditValue.ToString() == string.Empty) {
                AppMessage.ShowMessage(this, Localizer.GetString(SSTControlAccNoSettingStringId.SSTControlAccountNoCannotBeEmpty));
                luEdtSSTControlAccNo.Focus();
                return false;
            }

            return true;
        }

        private void sbtnOK_Click(object sender, EventArgs e) {
            if (!CheckEmptyAccNo()) {
                // Setting None keeps the dialog open so the user can pick an account.
                this.DialogResult = DialogResult.None;
                return;
            }

            string accNo = (luEdtSSTControlAccNo.EditValue == null) ? string.Empty : luEdtSSTControlAccNo.EditValue.ToString();
            myCommand.SetSSTSetting(SSTSettingName.SSTControlAccNo, accNo);

            this.DialogResult    = DialogResult.OK;
        }

        private void sbtnCancel_Click(object sender, EventArgs e) {
            this.DialogResult   = DialogResult.Cancel;
        }

        private void hylinkEditOpenAccountMaint_OpenLink(object sender, OpenLinkEventArgs e) {
            // Without the access right, clicking the link does nothing.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_OPEN", true))
                return;
            
            LaunchAppForm(typeof(FormAccountMaintenance).AssemblyQualifiedName);
        }

        public void LaunchAppForm(string className) {
            // Passes this form's DBSetting as the single argument, with its runtime type as the
            // parameter type.
            Type[] paramTypes = new Type[] { myDBSetting.GetType() };
            Object[] paramObjs = new Object[] { myDBSetting };
            new ThreadForm(className, paramTypes, paramObjs, ThreadForm.DefaultInitFormFunc).Show();
        }

        private void FormSSTControlAccNoSetting_Activated(object sender, EventArgs e) {
            SSTCtrlLookupEdit.Refresh(luEdtSSTControlAccNo.Properties);
        }


    }

}
